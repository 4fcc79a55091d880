/*
 * Writes an align-box text figure to a byte list. The shared text data goes first through
 * WriteSelf with argument 2, followed by the align box corners and category as raw BitConverter
 * bytes in the machine's byte order.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;

namespace CircuitDesignPresentor.IO
{
    public class ExpAlignBoxText : ExpText
    {
        public ExpAlignBoxText(GeomFileExporter gfe)
            : base(gfe)
        {

        }


        public override void Write(List<byte> bs, IFigure f)
        {
            //Write text information
            WriteSelf(bs, f, 2);

            //Write align box information.
            var alignBoxTextFigure = f as AlignBoxTextFigure;
            // The fields follow in the order X1, Y1, X2, Y2, category; a reader must use the same
            // order and types.
            bs.AddRange(BitConverter.GetBytes(alignBoxTextFigure.AlignBoxX1));
            bs.AddRange(BitConverter.GetBytes(alignBoxTextFigure.AlignBoxY1));
            bs.AddRange(BitConverter.GetBytes(alignBoxTextFigure.AlignBoxX2));
            bs.AddRange(BitConverter.GetBytes(alignBoxTextFigure.AlignBoxY2));
            bs.AddRange(BitConverter.GetBytes(alignBoxTextFigure.AlignCategory));
        }
    }
}
