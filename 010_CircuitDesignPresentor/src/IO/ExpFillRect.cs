/*
 * Writes a filled rectangle as its token, the base fields, the corners X1, Y1, X2 and Y2, and then
 * the fill colour as a 32-bit ARGB integer. Each value is in BitConverter's machine byte order.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;

namespace CircuitDesignPresentor.IO
{
    public class ExpFillRect : ExpBasic
    {
        public ExpFillRect(GeomFileExporter gfe) : base(gfe)
        {
        }

        public override void Write(List<byte> bs, IFigure f)
        {
            bs.Add((byte)GeomTokens.FillRectFigure);
            base.Write(bs, f);

            FillRectFigure frf = f as FillRectFigure;
            bs.AddRange(BitConverter.GetBytes(frf.X1));
            bs.AddRange(BitConverter.GetBytes(frf.Y1));
            bs.AddRange(BitConverter.GetBytes(frf.X2));
            bs.AddRange(BitConverter.GetBytes(frf.Y2));
            bs.AddRange(BitConverter.GetBytes(frf.FillColor.ToArgb()));
        }
    }
}
