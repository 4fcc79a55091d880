/*
 * Marks a span of a bundle as two fractions of its length. It turns that span into an absolute
 * length for a given bundle length, compares instances by value, and copies them under a fresh id.
 */
using System;
using MsgPack.Serialization;
using CircuitDesignPackage.Foundation;

namespace CircuitDesignPackage.Entity.MFG
{
    public class WhpaBundleAttachment : EntityPack
    {
        private double _BeginRatio;
        private double _EndRatio;

        public WhpaBundleAttachment()
        {
            // By default the span covers the whole bundle, from fraction 0 to fraction 1.
            this.BeginRatio = 0.0;
            this.EndRatio = 1.0;
        }

        public WhpaBundleAttachment(WhpaBundleAttachment wc) : base(wc)
        {
            this.BeginRatio = wc.BeginRatio;
            this.EndRatio = wc.EndRatio;
        }

        [MessagePackMember(14)]
        public double BeginRatio { get => _BeginRatio; set => _BeginRatio = value; }
        [MessagePackMember(15)]
        public double EndRatio { get => _EndRatio; set => _EndRatio = value; }

        /// <summary>
        /// Scales both fractions by bundleLength and subtracts them. For example, 200 with 0.25 and
        /// 0.75 gives 150 - 50 = 100, and the result is negative when EndRatio is below BeginRatio.
        /// </summary>
        public double Length(double bundleLength)
        {
            double beginRatio = bundleLength * BeginRatio;
            double endRatio = bundleLength * EndRatio;
            return endRatio - beginRatio;
        }

        public override bool Equals(object obj)
        {
            WhpaBundleAttachment wba = obj as WhpaBundleAttachment;
            if (wba == null)
                return false;
            // The ratios are compared as exact doubles, and the base class then compares its own
            // members.
            if (this.BeginRatio != wba.BeginRatio)
                return false;
            if (this.EndRatio != wba.EndRatio)
                return false;
            return base.Equals(obj);
        }

        public override EntityPack Copy()
        {
            // The copy keeps the ratios and the base state but takes a new Id from
            // Generator.NewId.
            return new WhpaBundleAttachment(this) { Id = Generator.NewId() };
        }
    }
}
