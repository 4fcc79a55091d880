/*
 * Exports annotation figures by type. Back-fill text figures go to an ExpBackFillText writer and
 * all other figures to a plain ExpText writer. Both writers share the same GeomFileExporter.
 */
using System.Collections.Generic;
using ZenbeNex;
// using ZenbeNex.Entity; (no file declares this namespace)

namespace CircuitDesignPresentor.IO
{
    public class ExpAnnotation : ExpText
    {
        private readonly ExpText _expT;
        private readonly ExpBackFillText _expB;

        public ExpAnnotation(GeomFileExporter gfe) : base(gfe)
        {
            _expT = new ExpText(gfe);
            _expB = new ExpBackFillText(gfe);
        }

        public override void Write(List<byte> bs, IFigure f)
        {
            BackFillTextFigure bftf = f as BackFillTextFigure;
            if (bftf != null)
                _expB.Write(bs, f);
            else
                _expT.Write(bs, f);
        }

    }
}
