/*
 * Serializes an arc figure into a byte list: an Arc type tag byte, then the base writer's bytes
 * for the figure, then centre X, centre Y, radius, start angle and end angle, each in
 * BitConverter's machine byte order.
 */
using ZenbeNex;
using ZenbeNex.Helper;
// using Lemonade.Geom; (no file declares this namespace)
using System;
using System.Collections.Generic;
namespace CircuitDesignPresentor.IO
{
    public class ExpArc : ExpBasic
    {
        public ExpArc(GeomFileExporter gfe) : base(gfe)
        {
        }

        public override void Write(List<byte> bs, IFigure f)
        {
            bs.Add((byte)ExportType.Arc);
            base.Write(bs, f);
            var cf = f as ArcFigure;
            bs.AddRange(BitConverter.GetBytes(cf.CenterX));
            bs.AddRange(BitConverter.GetBytes(cf.CenterY));
            bs.AddRange(BitConverter.GetBytes(cf.Radius));
            bs.AddRange(BitConverter.GetBytes(cf.StartAngle));
            bs.AddRange(BitConverter.GetBytes(cf.EndAngle));
        }
    }
}
