/*
 * Writes a Bezier spline record: the BezierSpline marker, the common ExpBasic fields, then an Int
 * marker, the point count and each point's X and Y.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.IO {
    public class ExpBezierSpline : ExpBasic {
        public ExpBezierSpline(GeomFileExporter gfe) : base(gfe) { }

        public override void Write(List<Byte> bs, IFigure f) {
            bs.Add((Byte)ExpConst.BezierSpline);
            base.Write(bs, f);
            BezierSplineFigure bezierSpliF = f as BezierSplineFigure;
            // For example, 4 points write the count 4 followed by 8 coordinate values: X0, Y0, X1,
            // Y1, and so on.
            bs.Add((Byte)ExpConst.Int); // Bezier Point Count, Int32
            Int32 bezierPointCount = bezierSpliF.Points.Length;
            bs.AddRange(BitConverter.GetBytes(bezierPointCount));
            for (int idx = 0; idx < bezierPointCount; ++idx) {
                PointD pointD = bezierSpliF.Points[idx];
                bs.AddRange(BitConverter.GetBytes(pointD.X));
                bs.AddRange(BitConverter.GetBytes(pointD.Y));
            }
        }
    }
}
