/*
 * Writes a rectangle record: the RectF marker, the common ExpBasic fields, then the corners X1,
 * Y1, X2, Y2.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;

namespace CircuitDesignPresentor.IO {
    /// <summary>
    /// Rect: x1, y1, x2, y2
    /// </summary>
    public class ExpRect : ExpBasic {
        public ExpRect(GeomFileExporter gfe) : base(gfe) { }

        public override void Write(List<Byte> bs, IFigure f) {
            bs.Add((Byte)ExpConst.RectF);
            base.Write(bs, f);
            RectangleFigure rectF = f as RectangleFigure;
            // A non-rectangle figure still gets the marker and the common fields, but no corners.
            if (rectF == null) return;
            bs.AddRange(BitConverter.GetBytes(rectF.X1));
            bs.AddRange(BitConverter.GetBytes(rectF.Y1));
            bs.AddRange(BitConverter.GetBytes(rectF.X2));
            bs.AddRange(BitConverter.GetBytes(rectF.Y2));
        }
    }
}
