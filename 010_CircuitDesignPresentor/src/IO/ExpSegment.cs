/*
 * Serializes segment figures into a byte list. Each record holds a one-byte tag chosen by
 * category, then the base record from ExpBasic, then the endpoint coordinates in X1, Y1, X2, Y2
 * order. Subclasses call WriteSelf with the conductor category to reuse this layout under a
 * different tag.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;

namespace CircuitDesignPresentor.IO
{
    public class ExpSegment : ExpBasic
    {
        protected const int SegmentCategory = 0;
        protected const int ConductorCategory = 1;

        protected const byte SegmentTag = 1;
        protected const byte ConductorTag = 22;
        protected const byte ConductorCloseTag = 154;

        public ExpSegment(GeomFileExporter gfe) : base(gfe) { }

        public override void Write(List<byte> bs, IFigure f)
        {
            WriteSelf(bs, f, SegmentCategory);
        }

        protected void WriteSelf(List<byte> bs, IFigure f, int catg)
        {
            switch (catg)
            {
                case SegmentCategory:
                    bs.Add(SegmentTag);
                    break;
                case ConductorCategory:
                    bs.Add(ConductorTag);
                    break;
                default:
                    // An unknown category throws before any byte is added.
                    throw new InvalidOperationException("This is not valid text type...");
            }

            // The base record sits between the tag and the coordinates, so a reader must expect
            // this order.
            base.Write(bs, f);
            var l = f as SegmentFigure;

            // BitConverter.GetBytes uses the byte order of the machine running the export.
            bs.AddRange(BitConverter.GetBytes(l.X1));
            bs.AddRange(BitConverter.GetBytes(l.Y1));
            bs.AddRange(BitConverter.GetBytes(l.X2));
            bs.AddRange(BitConverter.GetBytes(l.Y2));
        }
    }
}
