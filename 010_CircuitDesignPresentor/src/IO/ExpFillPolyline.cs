/*
 * Serializes a filled polyline into the exporter's byte list: a type tag, the shared header
 * written by the base class, a marker, the point count followed by each point's X and Y, and
 * finally the fill colour as one ARGB integer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZenbeNex;
// using Lemonade.IO.GeomFile; (no file declares this namespace)
using Lemonade.Mathmatics;


namespace CircuitDesignPresentor.IO
{
    public class ExpFillPolyline : ExpBasic
    {
        public ExpFillPolyline(GeomFileExporter gfe)
            : base(gfe)
        {
        }

        public override void Write(List<byte> bs, IFigure f)
        {
            bs.Add((byte)17);
            base.Write(bs, f);

            // f must be a FillPolylineFigure; any other figure leaves fpl null, and reading Points
            // throws.
            FillPolylineFigure fpl = f as FillPolylineFigure;
            bs.Add((byte)32);
            int count = fpl.Points.Length;
            bs.AddRange(BitConverter.GetBytes(count));
            for (int i = 0; i < count; i++)
            {
                PointD p = fpl.Points[i];
                bs.AddRange(BitConverter.GetBytes(p.X));
                bs.AddRange(BitConverter.GetBytes(p.Y));
            }

            bs.AddRange(BitConverter.GetBytes(fpl.FillColor.ToArgb()));
        }
    }
}
