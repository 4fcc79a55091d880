/*
 * Serializable bundle record with a length and a diameter. Equals compares both before deferring
 * to the base comparison, and Copy clones the bundle under a new Id.
 */
using System;


using Lemonade;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Entity.MFG
{
    public class WhtBundle : EntityPack
    {
        #region Implement
        public WhtBundle()
        {
            Length = 0;
            Diameter = 0;

            Type = -6999;
        }
        public WhtBundle(WhtBundle wb)
            : base(wb)
        {
            Length = wb.Length;
            Diameter = wb.Diameter;

            // The copy constructor sets the fixed Type code instead of copying it, so a copy
            // always carries that code whatever the source held.
            Type = -6999;
        }
        [MessagePackMember(14)]
        public double Length { get; set; }

        [MessagePackMember(15)]
        public double Diameter { get; set; }
        /// <summary>
        /// Doubles are compared for exact equality, so values that differ only by rounding count as
        /// different.
        /// </summary>
        public override bool Equals(object obj)
        {
            WhtBundle wb = obj as WhtBundle;

            if (wb == null) return false;

            if (this.Length != wb.Length) return false;
            if (this.Diameter != wb.Diameter) return false;

            return base.Equals(obj);
        }

        public override EntityPack Copy()
        {
            WhtBundle wb = new WhtBundle(this);
            wb.Id = Generator.NewId();

            return wb;
        }
        #endregion
    }
}
