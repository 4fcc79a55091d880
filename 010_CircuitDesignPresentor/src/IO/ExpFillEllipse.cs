using System;
using System.Collections.Generic;
using System.Text;
using ZenbeNex;
// using ZenbeNex.Entity; (no file declares this namespace)

namespace CircuitDesignPresentor.IO
{
    public class ExpFillEllipse : ExpBasic
    {
        public ExpFillEllipse(GeomFileExporter gfe) : base(gfe) { }

        //#define RFIGUTIL_FEL              21    /* Begin FilledEllipse, Ellipse(21) */
        /*struct et_DbFigEl
                  ULONG   l_Id;           Figure category */
        //begin rfigutil_fel
        /*struct ettb_RFigFel
                  DOUBLE  x1;             x-coordinate of center of ellipse 
                  DOUBLE  y1;             y-coordinate of center of ellipse 
                  DOUBLE  d1;             Major axis related to X-axis (0~180) 
                  DOUBLE  d2;             Minor axis related to perpendicular line of X-axis (0~360) 
                  ULONG   l_Fill;         Fill Color 
        */

        public override void Write(List<byte> bs, IFigure f)
        {
            // The record layout is a tag byte, then the common figure header, then centre X and Y,
            // major and minor as doubles, and fill colour as a 4-byte ARGB value. The order must
            // match the reader.
            bs.Add((byte)GeomFileStatus.FILLED_ELLIPSE);
            base.Write(bs, f);

            // f must be a FillEllipseFigure; anything else fails on the first field read.
            FillEllipseFigure ell = f as FillEllipseFigure;

            bs.AddRange(BitConverter.GetBytes(ell.CenterX));
            bs.AddRange(BitConverter.GetBytes(ell.CenterY));
            bs.AddRange(BitConverter.GetBytes(ell.Major));
            bs.AddRange(BitConverter.GetBytes(ell.Minor));
            bs.AddRange(BitConverter.GetBytes(ell.FillColor.ToArgb()));
        }
    }
}
