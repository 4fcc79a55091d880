/*
 * Writes a filled polyline record: the FillPolylineF marker, the common ExpBasic fields, an Int
 * marker and the point count, each point's X and Y, and finally the fill colour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ZenbeNex;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.IO {
    public class ExpFillPolyline : ExpBasic {
        public ExpFillPolyline(GeomFileExporter gfe) : base(gfe) { }

        public override void Write(List<Byte> bs, IFigure f) {
            bs.Add((Byte)ExpConst.FillPolylineF);
            base.Write(bs, f);
            var fpf = f as FillPolylineFigure;
            // Three points, for example, write the count 3, then six coordinates, then the 4-byte
            // ARGB fill colour.
            bs.Add((Byte)ExpConst.Int);// Point Count, Int32
            Int32 pointCount = fpf.Points.Length;
            bs.AddRange(BitConverter.GetBytes(pointCount));
            for (int idx = 0; idx < pointCount; ++idx) {
                PointD pointD = fpf.Points[idx];
                bs.AddRange(BitConverter.GetBytes(pointD.X));
                bs.AddRange(BitConverter.GetBytes(pointD.Y));
            }
            bs.AddRange(BitConverter.GetBytes(fpf.FillColor.ToArgb()));
        }
    }
}
