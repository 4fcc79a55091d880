/*
 * Writes a filled ellipse record: the FillEllipseF marker, the common ExpBasic fields, then centre
 * X, centre Y, Major, Minor and the fill colour as a 4-byte ARGB integer.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;

namespace CircuitDesignPresentor.IO {
    public class ExpFillEllipse : ExpBasic {
        public ExpFillEllipse(GeomFileExporter gfe) : base(gfe) { }

        public override void Write(List<Byte> bs, IFigure f) {
            bs.Add((Byte)ExpConst.FillEllipseF);
            base.Write(bs, f);
            var fef = f as FillEllipseFigure;
            bs.AddRange(BitConverter.GetBytes(fef.CenterX));
            bs.AddRange(BitConverter.GetBytes(fef.CenterY));
            bs.AddRange(BitConverter.GetBytes(fef.Major));
            bs.AddRange(BitConverter.GetBytes(fef.Minor));
            bs.AddRange(BitConverter.GetBytes(fef.FillColor.ToArgb()));
        }
    }
}
