/*
 * Represents a manufacturing part entity. It adds part number, manufacturer, a string subtype,
 * quantity with unit, and two group strings to the shared EntityPack fields. Equals first compares
 * the five part fields, then defers to EntityPack.Equals for the Id, field and visibility checks,
 * while the hash stays Id-based. Group and GroupInfo are copied, but they are neither compared nor
 * given MessagePack keys.
 */
using CircuitDesignPackage.Document;
using MsgPack.Serialization;
using System;

namespace CircuitDesignPackage.Entity.MFG
{
    public class Whpa : EntityPack
    {
        public string Group { set; get; } = string.Empty;
        public string GroupInfo { set; get; } = string.Empty;
        /// <summary>
        /// A new part starts as one unit of "EA".
        /// </summary>
        public Whpa() : base()
        {
            PartNumber = string.Empty;
            Manufacturer = string.Empty;
            SubType = string.Empty;
            Qty = 1.0;
            Unit = "EA";
        }
        public Whpa(Whpa whpa) : base(whpa)
        {
            PartNumber = whpa.PartNumber;
            Manufacturer = whpa.Manufacturer;
            SubType = whpa.SubType;
            Qty = whpa.Qty;
            Unit = whpa.Unit;
            this.Group = whpa.Group;
            this.GroupInfo = whpa.GroupInfo;
        }

        /// <summary>
        /// Returns false for null or non-Whpa objects before the base checks run.
        /// </summary>
        public override bool Equals(object obj)
        {
            Whpa w = obj as Whpa;
            if (w == null) return false;
            if (this.PartNumber != w.PartNumber) return false;
            if (this.Manufacturer != w.Manufacturer) return false;
            if (this.SubType != w.SubType) return false;
            // Quantities are compared with exact double equality, so 1.0 and 0.9999999 differ.
            if (this.Qty != w.Qty) return false;
            if (this.Unit != w.Unit) return false;

            return base.Equals(obj);
        }

        public override EntityPack Copy()
        {
            var copied = new Whpa(this);
            copied.Id = Generator.NewId();
            return copied;
        }

        /// <summary>
        /// Keys 14–18 follow the base class's keys 1–13.
        /// </summary>
        [MessagePackMember(14)]
        public string PartNumber { set; get; }
        [MessagePackMember(15)]
        public string Manufacturer { set; get; }
        /// <summary>
        /// A string, unlike the int SubType on pin containers; Whpa is not a PinContainerEntity, so
        /// GetRealType ignores it.
        /// </summary>
        [MessagePackMember(16)]
        public string SubType { set; get; }
        [MessagePackMember(17)]
        public double Qty { set; get; }
        [MessagePackMember(18)]
        public string Unit { set; get; }
    }
}
