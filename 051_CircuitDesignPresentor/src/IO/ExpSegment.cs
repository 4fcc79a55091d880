/*
 * Serializes a segment figure into the shared byte list: a leading marker byte chosen by category,
 * the common header written by ExpBasic, then the two endpoint coordinates.
 */
using ZenbeNex;
using System;
using System.Collections.Generic;
using System.Text;

namespace CircuitDesignPresentor.IO
{
    public class ExpSegment : ExpBasic
    {
        public ExpSegment(GeomFileExporter gfe)
            : base(gfe)
        {
        }       

        public override void Write(List<byte> bs, IFigure f)
        {
            WriteSelf(bs, f, 0);
        }

        /// <summary>
        /// Write only ever passes 0. Any category other than 0 or 1 throws before a byte is
        /// appended. The figure must be a SegmentFigure, or the cast yields null and the coordinate
        /// reads throw.
        /// </summary>
        protected void WriteSelf(List<byte> bs, IFigure f, int catg)
        {
            switch (catg)
            {
                case 0:
                    bs.Add((byte)1);
                    break;
                case 1:
                    bs.Add((byte)22);
                    break;
                default:
                    throw new InvalidOperationException("This is not valid text type...");
            }
            base.Write(bs, f);
            SegmentFigure sgf = f as SegmentFigure;
            bs.AddRange(BitConverter.GetBytes(sgf.X1));
            bs.AddRange(BitConverter.GetBytes(sgf.Y1));
            bs.AddRange(BitConverter.GetBytes(sgf.X2));
            bs.AddRange(BitConverter.GetBytes(sgf.Y2));
        }
    }
}
