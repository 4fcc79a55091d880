// using CircuitDesignPresentor.ExtendFigure.DesignPart; (no file declares this namespace)
using CircuitDesignPresentor.ExtendLayer;
// using CircuitDesignPresentor.Main; (no file declares this namespace)
using ZenbeNex;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using System;
using System.Drawing.Drawing2D;
using System.Text;
using System.Collections.Generic;
// using CircuitDesignPresentor.Utility; (no file declares this namespace)

namespace CircuitDesignPresentor.IO
{
    public class ExpPolyline : ExpBasic
    {
		public ExpPolyline(GeomFileExporter gfe) : base(gfe) { }

        public override void Write(List<byte> bs, IFigure f)
        {
            // Byte 5 precedes the shared data written by base.Write; readers expect this order.
            bs.Add(5);
            base.Write(bs, f);
            var polyline = f as PolylineFigure;
            bs.Add(32);
            int pnum = polyline.Points.Length;
            // Count is a 4-byte int before the coordinates, e.g. 3 points give the count then 6
            // coordinate values.
            bs.AddRange(BitConverter.GetBytes(pnum));
            for (int i = 0; i < pnum; i++)
            {
                var pt = polyline.Points[i];
                bs.AddRange(BitConverter.GetBytes(pt.X));
                bs.AddRange(BitConverter.GetBytes(pt.Y));
            }
            // A bool converts to a single byte, written after all points.
            bs.AddRange(BitConverter.GetBytes(polyline.IsClosed));
        }
    }
}
