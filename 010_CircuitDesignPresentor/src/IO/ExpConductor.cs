/*
 * Writes a figure into the byte list. A net segment figure is written with the conductor tag and
 * segment geometry, followed by its arc figure if it has one and then a closing tag. Any other
 * figure is written as a plain segment.
 */
using System.Collections.Generic;
using ZenbeNex;
using CircuitDesignPresentor.ExtendFigure;

namespace CircuitDesignPresentor.IO
{
    public class ExpConductor : ExpSegment
    {
        private ExpArc _expArc;

        public ExpConductor(GeomFileExporter gfe) : base(gfe)
        {
            _expArc = new ExpArc(gfe);
        }

        public override void Write(List<byte> bs, IFigure f)
        {
            if (!IsNet(f))
                base.Write(bs, f);
            else
                WriteSelf(bs, f, ConductorCategory);

            var net = f as NetSegmentFigure;
            if(net != null)
            {
                var arc = net.ArcFigure;
                if (arc != null)
                    _expArc.Write(bs, arc);

                // The close tag is written even when there is no arc, so every conductor record
                // ends with it.
                bs.Add(ConductorCloseTag);
            }
        }

        private bool IsNet(IFigure f)
        {
            if (f is NetSegmentFigure)
                return true;
            return false;
        }
    }
}
