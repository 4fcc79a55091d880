/*
 * Picks a text exporter per figure: background-filled text goes to ExpBackFillText and any other
 * figure to a plain ExpText. Both helpers are built once and share the same GeomFileExporter.
 */
namespace CircuitDesignPresentor.IO {
    using System;
    using System.Collections.Generic;
    using ZenbeNex;

    public class ExpAnnotation : ExpText {
        private ExpText _expT;
        private ExpBackFillText _expB;

        public ExpAnnotation(GeomFileExporter gfe) : base(gfe) {
            _expT = new ExpText(gfe);
            _expB = new ExpBackFillText(gfe);
        }

        public override void Write(List<Byte> bs, IFigure f) {
            BackFillTextFigure bftf = f as BackFillTextFigure;
            if (bftf != null)
                _expB.Write(bs, f);
            else
                _expT.Write(bs, f);
        }
    }
}
