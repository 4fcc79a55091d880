/*
 * Writes a filled circle record: the FillCircleF marker, the common ExpBasic fields, then centre
 * X, centre Y, radius and the fill colour as a 4-byte ARGB integer.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;

namespace CircuitDesignPresentor.IO {
    public class ExpFillCircle : ExpBasic {
        public ExpFillCircle(GeomFileExporter gfe) : base(gfe) { }

        public override void Write(List<Byte> bs, IFigure f) {
            bs.Add((Byte)ExpConst.FillCircleF);
            base.Write(bs, f);
            var fcf = f as FillCircleFigure;
            // For any other figure type, the record ends after the common fields, with no
            // geometry.
            if (fcf == null) return; // help resharper
            bs.AddRange(BitConverter.GetBytes(fcf.CenterX));
            bs.AddRange(BitConverter.GetBytes(fcf.CenterY));
            bs.AddRange(BitConverter.GetBytes(fcf.Radius));
            bs.AddRange(BitConverter.GetBytes(fcf.FillColor.ToArgb()));
        }
    }
}
