/*
 * Converts a DXF solid into a filled polyline with scaled corners and the entity's stroke color.
 */
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Drawing;
using WW.Cad.Model.Entities;

namespace ZenbeNex.IO
{
    public class SolidConvertor : EntityConvertor, ICadEntityConvertor
    {
        public SolidConvertor(ICadPresentor cp) : base(cp) { }

        public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            double sx = iti.SX;
            double sy = iti.SY;

            DxfSolid solid = entity as DxfSolid;
            List<PointD> pts = new List<PointD>();
            foreach (var pt in solid.Points)
            {
                pts.Add(new PointD(pt.X * sx, pt.Y * sy));
            }
            // DXF solid corners come in crosswise order, so the third and fourth are swapped to
            // trace the outline: (0,0),(1,0),(0,1),(1,1) becomes (0,0),(1,0),(1,1),(0,1). Solids
            // with fewer than four points keep their order.
            if (solid.Points.Count >= 4)
            {
                PointD pt2 = new PointD(pts[2]);
                PointD pt3 = new PointD(pts[3]);
                pts[2] = pt3;
                pts[3] = pt2;
            }
            Color strokeColor = GetStrokeColor(solid);
            return new FillPolylineFigure(pts.ToArray(), strokeColor, false);
        }
    }
}
