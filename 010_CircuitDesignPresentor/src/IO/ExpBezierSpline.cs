/*
 * Serializes a Bezier spline figure into the byte stream.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZenbeNex.FileIO;
using ZenbeNex;

namespace CircuitDesignPresentor.IO
{
    public class ExpBezierSpline : ExpBasic
    {
        public ExpBezierSpline(GeomFileExporter gfe)
            : base(gfe)
        {
        }

        public override void Write(List<byte> bs, IFigure f)
        {
            // Type byte 11 leads, then the common fields from ExpBasic, then byte 32 and the point
            // count as a 4-byte int.
            bs.Add(11);
            base.Write(bs, f);
            BezierSplineFigure bsf = f as BezierSplineFigure;
            bs.Add(32);
            int count = bsf.Points.Length;
            bs.AddRange(BitConverter.GetBytes(count));
            // Each point adds its X then its Y, so three points give six coordinate values after
            // the count.
            for (int i = 0; i < count; i++)
            {
                var p = bsf.Points[i];
                bs.AddRange(BitConverter.GetBytes(p.X));
                bs.AddRange(BitConverter.GetBytes(p.Y));
            }
        }
    }
}
