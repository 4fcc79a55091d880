/*
 * Holds a bundle's length and diameter as an entity tagged TWHT, with value comparison and copying
 * under a new id.
 */
using MsgPack.Serialization;
using System;
using CircuitDesignPackage.Foundation;

namespace CircuitDesignPackage.Entity.MFG
{
    public class WhtBundle : EntityPack
    {
        private double _Length;
        private double _Diameter;

        public WhtBundle()
        {
            this.Length = 0;
            this.Diameter = 0;
            this.Type = numIdxEntType.TWHT
                ;
        }
        public WhtBundle(WhtBundle wb) : base(wb)
        {
            this.Length = wb.Length;
            this.Diameter = wb.Diameter;
            // Type is set to TWHT again after base(wb), so a copy always carries TWHT whatever the
            // source's Type holds.
            this.Type = numIdxEntType.TWHT;
        }

        [MessagePackMember(14)]
        public double Length { get => _Length; set => _Length = value; }
        [MessagePackMember(15)]
        public double Diameter { get => _Diameter; set => _Diameter = value; }

        public override bool Equals(object obj)
        {
            // Any argument that is not a WhtBundle, including null, gives false. Otherwise length
            // and diameter are compared as exact doubles before the base comparison.
            WhtBundle a = obj as WhtBundle;
            if (a == null)
                return false;
            if (this.Length != a.Length)
                return false;
            if (this.Diameter != a.Diameter)
                return false;
            return base.Equals(obj);
        }

        public override EntityPack Copy()
        {
            // Copies every value but assigns a fresh Id.
            return new WhtBundle(this) { Id = Generator.NewId() };
        }
    }
}
