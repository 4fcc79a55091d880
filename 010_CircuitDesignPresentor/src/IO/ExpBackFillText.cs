/*
 * Writes a back-fill text figure as the text record with a trailing background color.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZenbeNex.FileIO;
using ZenbeNex;

namespace CircuitDesignPresentor.IO
{
    public class ExpBackFillText : ExpText
    {
        public ExpBackFillText(GeomFileExporter gfe)
            : base(gfe)
        {
        }

        public override void Write(List<byte> bs, IFigure f)
        {
            // f must be a BackFillTextFigure; the color follows as a 4-byte ARGB int from
            // BitConverter.
            WriteSelf(bs, f, 1);
            BackFillTextFigure t = f as BackFillTextFigure;
            bs.AddRange(BitConverter.GetBytes(t.BackgroundColor.ToArgb()));
        }
    }
}
