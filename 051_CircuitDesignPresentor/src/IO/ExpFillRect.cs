/*
 * Writes a filled rectangle record: the FillRectF marker, the common ExpBasic fields, then the
 * corners X1, Y1, X2, Y2 and the fill colour as a 4-byte ARGB integer.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;

namespace CircuitDesignPresentor.IO {
    public class ExpFillRect : ExpBasic {
        public ExpFillRect(GeomFileExporter gfe) : base(gfe) { }

        public override void Write(List<Byte> bs, IFigure f) {
            bs.Add((Byte)ExpConst.FillRectF);
            base.Write(bs, f);
            var frf = f as FillRectFigure;
            bs.AddRange(BitConverter.GetBytes(frf.X1));
            bs.AddRange(BitConverter.GetBytes(frf.Y1));
            bs.AddRange(BitConverter.GetBytes(frf.X2));
            bs.AddRange(BitConverter.GetBytes(frf.Y2));
            bs.AddRange(BitConverter.GetBytes(frf.FillColor.ToArgb()));
        }
    }
}
