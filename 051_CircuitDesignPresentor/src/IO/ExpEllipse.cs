/*
 * Writes an ellipse record: the EllipseF marker, the common ExpBasic fields, then centre X, centre
 * Y, the Major value and the Minor value, in that order.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;

namespace CircuitDesignPresentor.IO {
    public class ExpEllipse : ExpBasic {
        public ExpEllipse(GeomFileExporter gfe) : base(gfe) { }

        public override void Write(List<Byte> bs, IFigure f) {
            bs.Add((Byte)ExpConst.EllipseF);
            base.Write(bs, f);
            EllipseFigure ellF = f as EllipseFigure;
            bs.AddRange(BitConverter.GetBytes(ellF.CenterX));
            bs.AddRange(BitConverter.GetBytes(ellF.CenterY));
            bs.AddRange(BitConverter.GetBytes(ellF.Major));
            bs.AddRange(BitConverter.GetBytes(ellF.Minor));
        }
    }
}
