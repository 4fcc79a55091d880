/*
 * Writes segment figures. Anything that is not a NetSegmentFigure goes through the inherited
 * ExpSegment path unchanged. A net segment is written via WriteSelf with 1, followed by its arc
 * figure as a full arc record when it has one, and then byte 154.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;
using CircuitDesignPresentor.ExtendFigure;

namespace CircuitDesignPresentor.IO {
    public class ExpConductor : ExpSegment {
        private ExpArc _expArc;

        public ExpConductor(GeomFileExporter gfe) : base(gfe) {
            _expArc = new ExpArc(gfe);
        }

        public override void Write(List<Byte> bs, IFigure f) {
            if (!IsNet(f)) {
                base.Write(bs, f);
            } else {
                this.WriteSelf(bs, f, 1);
                NetSegmentFigure netSegmentF = f as NetSegmentFigure;
                if (netSegmentF != null) {
                    IFigure arcFigure = netSegmentF.ArcFigure;
                    // A net segment without an arc still gets byte 154, directly after its own
                    // fields.
                    if (arcFigure != null) {
                        _expArc.Write(bs, arcFigure);
                    }
                    bs.Add((Byte)154);
                }
            }
        }

        /// <summary>
        /// True only for NetSegmentFigure instances and their subclasses; null gives false.
        /// </summary>
        private bool IsNet(IFigure f) {
            var nsf = f as NetSegmentFigure;
            if (nsf != null) return true;
            return false;
        }
    }
}
