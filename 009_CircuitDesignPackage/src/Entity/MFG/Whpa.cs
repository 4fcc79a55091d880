/*
 * Extends EntityPack with part-level fields (part number, manufacturer, subtype, quantity and
 * unit), serialized as MessagePack members 14 to 18. Equality compares these five fields before
 * deferring to the base comparison. Copy clones through the copy constructor under a newly
 * generated Id.
 */
using MsgPack.Serialization;

namespace CircuitDesignPackage.Entity.MFG
{
    public class Whpa : EntityPack
    {
        string _partNumber;
        [MessagePackMember(14)]
        public string PartNumber
        {
            get { return _partNumber; }
            set { _partNumber = value; }
        }

        string _manufacturer;
        [MessagePackMember(15)]
        public string Manufacturer
        {
            get { return _manufacturer; }
            set { _manufacturer = value; }
        }

        string _subType;
        [MessagePackMember(16)]
        public string SubType
        {
            get { return _subType; }
            set { _subType = value;}
        }

        double _qty;
        [MessagePackMember(17)]
        public double Qty
        {
            get { return _qty; }
            set { _qty = value; }
        }

        string _unit;
        [MessagePackMember(18)]
        public string Unit
        {
            get { return _unit; }
            set { _unit = value; }
        }

        // grafted from the 052 copy (WHPA.cs): no MessagePackMember number, not compared in Equals
        public string Group { set; get; } = string.Empty;
        public string GroupInfo { set; get; } = string.Empty;

        /// <summary>
        /// New parts start with empty text fields, a quantity of 1 and the unit "EA".
        /// </summary>
        public Whpa()
        {
            PartNumber = string.Empty;
            Manufacturer = string.Empty;
            SubType = string.Empty;
            Qty = 1d;
            Unit = "EA";
        }

        /// <summary>
        /// The base constructor copies the shared EntityPack state first; then all seven fields
        /// declared here are copied, Group and GroupInfo included.
        /// </summary>
        public Whpa(Whpa whpa) : base(whpa)
        {
            PartNumber = whpa.PartNumber;
            Manufacturer = whpa.Manufacturer;
            SubType = whpa.SubType;
            Qty = whpa.Qty;
            Unit = whpa.Unit;
            Group = whpa.Group;
            GroupInfo = whpa.GroupInfo;
        }

        /// <summary>
        /// Any difference in part number, manufacturer, subtype, quantity or unit returns false
        /// before base.Equals runs. Quantities are compared as exact doubles, so 1.0 and 0.9999999
        /// differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            var whpa = obj as Whpa;
            if (whpa == null) return false;
            if (PartNumber != whpa.PartNumber) return false;
            if (Manufacturer != whpa.Manufacturer) return false;
            if (SubType != whpa.SubType) return false;
            if (Qty != whpa.Qty) return false;
            if (Unit != whpa.Unit) return false;

            return base.Equals(obj);
        }

        public override EntityPack Copy()
        {
            // The clone keeps the source's field values but takes its own Id from Generator.NewId.
            return new Whpa(this) { Id = Generator.NewId() };
        }
    }
}
