/*
 * Describes a requested wire between two connectors, given by their ids, with naming, part number,
 * usage code, library id and a type code under MessagePack keys 1–8. UsedImage has no MessagePack
 * key. The copy constructor copies every field including Id, and Copy then assigns a fresh Id.
 */
using MsgPack.Serialization;
using System;
using CircuitDesignPackage.Document;

namespace CircuitDesignPackage.Entity.Request
{
    public class WireRequest :  MongoRepository.IEntity, CircuitDesignPackage.Document.ICircuitEntity
    {
        public WireRequest()
        {
            Id = Generator.NewId();
            FromConnectorId = string.Empty;
            ToConnectorId = string.Empty;
            Name = string.Empty;
            PartNumber = string.Empty;
            Used = UsedCodes.NotUsed;
            LibraryId = string.Empty;
            // -1 is the starting type code before a real one is assigned.
            Type = -1;
            
            UsedImage = null;
        }

        public WireRequest(WireRequest wrq)
        {
            Id = wrq.Id;
            FromConnectorId = wrq.FromConnectorId;
            ToConnectorId = wrq.ToConnectorId;
            Name = wrq.Name;
            PartNumber = wrq.PartNumber;
            Used = wrq.Used;
            LibraryId = wrq.LibraryId;
            Type = wrq.Type;
            // The image reference is shared rather than cloned, so disposing or changing it
            // affects both requests.
            UsedImage = wrq.UsedImage;
        }
        public WireRequest Copy()
        {
            WireRequest copied = new WireRequest(this);
            copied.Id = Generator.NewId();
            return copied;
        }

        [MessagePackMember(1)]
        public string Id { get; set; }
        [MessagePackMember(2)]
        public string FromConnectorId { get; set; }
        [MessagePackMember(3)]
        public string ToConnectorId { get; set; }
        [MessagePackMember(4)]
        public string Name { get; set; }

        [MessagePackMember(5)]
        public string PartNumber { get; set; }
        [MessagePackMember(6)]
        public UsedCodes Used { get; set; }
        [MessagePackMember(7)]
        public string LibraryId { get; set; }
        [MessagePackMember(8)]
        public int Type { get; set; }

        //필터 대상

        public System.Drawing.Image UsedImage { set; get; }
    }
}
