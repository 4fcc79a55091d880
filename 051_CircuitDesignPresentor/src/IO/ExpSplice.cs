/*
 * Exports a figure through one of two owned writers, chosen by runtime type: filled circles go to
 * the fill-circle writer and every other figure to the fill-polyline writer.
 */
using ZenbeNex;
using System.Collections.Generic;

namespace CircuitDesignPresentor.IO
{
    public class ExpSplice : ExpBasic
    {
        private ExpFillCircle _expFC;
        private ExpFillPolyline _expFP;
        public ExpSplice(GeomFileExporter gfe)
            : base(gfe)
        {
            _expFC = new ExpFillCircle(gfe);
            _expFP = new ExpFillPolyline(gfe);
        }       

        public override void Write(List<byte> bs, IFigure f)
        {
            FillCircleFigure fc = f as FillCircleFigure;
            if (fc != null)
            {
                _expFC.Write(bs, f);
            }
            else
            {
                _expFP.Write(bs, f);
            }
        }
    }
}
