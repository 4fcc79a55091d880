/*
 * Writes an align-box text figure as a text record by calling WriteSelf with 2 as the third
 * argument, then appends the box corners X1, Y1, X2, Y2 and AlignCategory in machine byte order.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;

namespace CircuitDesignPresentor.IO {
    public class ExpAlignBoxText : ExpText {
        public ExpAlignBoxText(GeomFileExporter gfe) : base(gfe) { }

        public override void Write(List<Byte> bs, IFigure f) {
            this.WriteSelf(bs, f, 2);
            // The as-cast gives null for any other figure type, so the writes below assume that
            // only AlignBoxTextFigure instances are routed here.
            AlignBoxTextFigure aligBoxTextFigure = f as AlignBoxTextFigure;
            bs.AddRange(BitConverter.GetBytes(aligBoxTextFigure.AlignBoxX1));
            bs.AddRange(BitConverter.GetBytes(aligBoxTextFigure.AlignBoxY1));
            bs.AddRange(BitConverter.GetBytes(aligBoxTextFigure.AlignBoxX2));
            bs.AddRange(BitConverter.GetBytes(aligBoxTextFigure.AlignBoxY2));
            bs.AddRange(BitConverter.GetBytes(aligBoxTextFigure.AlignCategory));
        }
    }
}
