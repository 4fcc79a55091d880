/*
 * Writes a circle record: the CircleF marker, the common ExpBasic fields, then centre X, centre Y
 * and radius.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;

namespace CircuitDesignPresentor.IO {
    public class ExpCircle : ExpBasic {
        public ExpCircle(GeomFileExporter gfe) : base(gfe) { }

        public override void Write(List<Byte> bs, IFigure f) {
            bs.Add((Byte)ExpConst.CircleF);
            base.Write(bs, f);
            CircleFigure circleF = f as CircleFigure;
            bs.AddRange(BitConverter.GetBytes(circleF.CenterX));
            bs.AddRange(BitConverter.GetBytes(circleF.CenterY));
            bs.AddRange(BitConverter.GetBytes(circleF.Radius));
        }
    }
}
