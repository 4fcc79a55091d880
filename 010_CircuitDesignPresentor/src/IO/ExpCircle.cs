/*
 * Serializes a circle figure: type byte 2, the fields written by ExpBasic, then center X, center Y
 * and radius, in that order.
 */
using System;
using System.Collections.Generic;
using System.Text;
// using ZenbeNex.FileIO; (no file declares this namespace)
using ZenbeNex;

namespace CircuitDesignPresentor.IO
{
    public class ExpCircle : ExpBasic
    {
        public ExpCircle(GeomFileExporter gfe)
            : base(gfe)
        {
        }

        public override void Write(List<byte> bs, IFigure f)
        {
            bs.Add(2);
            base.Write(bs, f);
            // f must be a CircleFigure, or the property reads below fail.
            CircleFigure c = f as CircleFigure;
            bs.AddRange(BitConverter.GetBytes(c.CenterX));
            bs.AddRange(BitConverter.GetBytes(c.CenterY));
            bs.AddRange(BitConverter.GetBytes(c.Radius));
        }
    }
}
