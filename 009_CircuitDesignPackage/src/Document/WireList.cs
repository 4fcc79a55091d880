/*
 * Models one wire list item: its WireName, CSA, Color, Material, PairId, the two WireSide ends,
 * OptionString, isSubWire flag, WireType and AddLength. It is serialized through numbered
 * MessagePack members and stored as an entity keyed by a string Id. The default constructor sets
 * strings to empty, numbers to zero and both sides to new WireSide objects. The copy constructor
 * copies every property except Id, which it generates fresh.
 */
using System;
using MongoRepository;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Document
{
    //This is the model for a single WireList properity item
    public class WireList : ICircuitEntity, IEntity
    {
        //Note: do not change the order, otherwise will mess up the Apps.
        public WireList()
        {
            Id = Generator.NewId();
            WireName = "";
            CSA = 0;
            Color = "";
            Material = "";
            PairId = "";
            F_Side = new WireSide();
            T_Side = new WireSide();
            OptionString = "";
            isSubWire = false;
            WireType = "";
            AddLength = 0;
        }

        public WireList(WireList w)
        {
            // A fresh Id keeps the copy from colliding with its source when both are stored;
            // passing null for w throws NullReferenceException on the first read.
            Id = Generator.NewId();
            WireName = w.WireName;
            CSA = w.CSA;
            Color = w.Color;
            Material = w.Material;
            PairId = w.PairId;
            F_Side = w.F_Side;
            T_Side = w.T_Side;
            OptionString = w.OptionString;
            isSubWire = w.isSubWire;
            WireType = w.WireType;
            AddLength = w.AddLength;
        }

        /// <summary>
        /// Each MessagePackMember number is the key written for its property; changing or reusing
        /// one makes previously packed data load into the wrong property.
        /// </summary>
        [MessagePackMember(1)]
        public string Id { get; set; }

        [MessagePackMember(2)]
        public string WireName { get; set; }

        [MessagePackMember(3)]
        public double CSA { get; set; }

        [MessagePackMember(4)]
        public string Color { get; set; }

        [MessagePackMember(5)]
        public string Material { set; get; }

        [MessagePackMember(6)]
        public string PairId { set; get; }

        [MessagePackMember(7)]
        public WireSide F_Side { set; get; }

        [MessagePackMember(8)]
        public WireSide T_Side { set; get; }

        [MessagePackMember(9)]
        public string OptionString { set; get; }

        [MessagePackMember(10)]
        public bool isSubWire { set; get; }

        [MessagePackMember(11)]
        public string WireType { set; get; }

        [MessagePackMember(12)]
        public Double AddLength { set; get; }

    }
 
}
