/*
 * Serializable attachment placed along a bundle between two fractions of its length, with value
 * equality and copying under a new id.
 */
using System;

using Lemonade;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Entity.MFG
{
    public class WhpaBundleAttachment : EntityPack
    {
        #region Implement
        /// <summary>
        /// The defaults span the whole bundle, from ratio 0 to ratio 1.
        /// </summary>
        public WhpaBundleAttachment()
        {
            BeginRatio = 0;
            EndRatio = 1;
        }
        public WhpaBundleAttachment(WhpaBundleAttachment wc) : base(wc)
        {
            BeginRatio = wc.BeginRatio;
            EndRatio = wc.EndRatio;
        }
        [MessagePackMember(14)]
        public double BeginRatio { get; set; }

        [MessagePackMember(15)]
        public double EndRatio { get; set; }

        /// <summary>
        /// Scales both ratios by the bundle length and subtracts. For example, a length of 200 with
        /// ratios 0.25 and 0.75 gives 150 − 50 = 100. An end ratio below the begin ratio gives a
        /// negative length.
        /// </summary>
        public double Length(double bundleLength)
        {
            double realBegin = (bundleLength * BeginRatio);
            double realEnd = (bundleLength * EndRatio);

            double result = realEnd - realBegin;

            return result;
        }
        public override bool Equals(object obj)
        {
            WhpaBundleAttachment wba = obj as WhpaBundleAttachment;
            if (wba == null) return false;
            if (BeginRatio != wba.BeginRatio) return false;
            if (EndRatio != wba.EndRatio) return false;

            return base.Equals(obj);
        }
        /// <summary>
        /// The copy keeps every value but gets a fresh Id.
        /// </summary>
        public override EntityPack Copy()
        {
            WhpaBundleAttachment wba = new WhpaBundleAttachment(this);
            wba.Id = Generator.NewId();

            return wba;
        }
        #endregion
    }
}
