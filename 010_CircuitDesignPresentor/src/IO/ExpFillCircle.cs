/*
 * Serializes a filled circle: type byte 16, ExpBasic's fields, then center, radius and the fill
 * color as a 4-byte ARGB int.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZenbeNex.FileIO;
using ZenbeNex;

namespace CircuitDesignPresentor.IO
{
    public class ExpFillCircle : ExpBasic
    {
        public ExpFillCircle(GeomFileExporter gfe)
            : base(gfe)
        {
        }

        public override void Write(List<byte> bs, IFigure f)
        {
            bs.Add(16);
            base.Write(bs, f);
            FillCircleFigure c = f as FillCircleFigure;
            // If f is not a FillCircleFigure, the record stops after the common fields, with no
            // geometry or color.
            if (c == null) return;
            bs.AddRange(BitConverter.GetBytes(c.CenterX));
            bs.AddRange(BitConverter.GetBytes(c.CenterY));
            bs.AddRange(BitConverter.GetBytes(c.Radius));
            bs.AddRange(BitConverter.GetBytes(c.FillColor.ToArgb()));
        }
    }
}
