/*
 * Writes a polyline record: the PolylineF marker, the common ExpBasic fields, an Int marker and
 * the point count, each point's X and Y, then the IsClosed flag.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.IO {
    public class ExpPolyline : ExpBasic {
        public ExpPolyline(GeomFileExporter gfe) : base(gfe) { }

        public override void Write(List<Byte> bs, IFigure f) {
            bs.Add((Byte)ExpConst.PolylineF);
            base.Write(bs, f);
            PolylineFigure plf = f as PolylineFigure;
            bs.Add((Byte)ExpConst.Int); // Point Count, Int32
            // For example, 2 points write the count 2 and four coordinates before the IsClosed
            // flag.
            Int32 pointCount = plf.Points.Length;
            bs.AddRange(BitConverter.GetBytes(pointCount));
            for (int idx = 0; idx < pointCount; ++idx) {
                PointD pointD = plf.Points[idx];
                bs.AddRange(BitConverter.GetBytes(pointD.X));
                bs.AddRange(BitConverter.GetBytes(pointD.Y));
            }
            bs.AddRange(BitConverter.GetBytes(plf.IsClosed));
        }
    }
}
