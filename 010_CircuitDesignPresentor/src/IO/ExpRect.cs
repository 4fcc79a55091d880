/*
 * Writes a rectangle figure as a rect tag, then the shared data from ExpBasic, then its corner
 * coordinates X1, Y1, X2 and Y2.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;

namespace CircuitDesignPresentor.IO
{
    public class ExpRect:ExpBasic
    {
        public ExpRect(GeomFileExporter gfe)
            : base(gfe)
        {
        }

        public override void Write(List<byte> bs, IFigure f)
        {
            bs.Add((byte)GeoFileDef.ObjRect);
            base.Write(bs, f);
            var rf = f as RectangleFigure;
            // A figure that is not a RectangleFigure gets the tag and base data but no
            // coordinates.
            if (null == rf)
                return;
            bs.AddRange(BitConverter.GetBytes(rf.X1));
            bs.AddRange(BitConverter.GetBytes(rf.Y1));
            bs.AddRange(BitConverter.GetBytes(rf.X2));
            bs.AddRange(BitConverter.GetBytes(rf.Y2));
        }
    }
}
