/*
 * Writes background-filled text as a text record with 1 passed to WriteSelf, followed by the
 * background colour as a 4-byte ARGB integer.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;

namespace CircuitDesignPresentor.IO {
    public class ExpBackFillText : ExpText {
        public ExpBackFillText(GeomFileExporter gfe) : base(gfe) { }

        public override void Write(List<Byte> bs, IFigure f) {
            this.WriteSelf(bs, f, 1);
            BackFillTextFigure backFillTextFigure = f as BackFillTextFigure;
            bs.AddRange(BitConverter.GetBytes(backFillTextFigure.BackgroundColor.ToArgb()));
        }
    }
}
