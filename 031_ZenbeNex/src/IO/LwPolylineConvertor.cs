/*
 * Converts a lightweight polyline into a figure chosen by its vertex count, scaling each vertex by
 * the insert's SX and SY. An empty polyline yields null and a single vertex yields a dot. Two
 * vertices give a segment, or a filled circle when the polyline is closed. Three or more give a
 * polyline that keeps the closed flag.
 */
namespace ZenbeNex.IO
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using ZenbeNex.Kernel;
    using ZenbeNex.Util;
    using Lemonade.Mathmatics;
    using WW.Cad.Model.Entities;
    using WW.Cad.Model.Tables;

    public class LwPolylineConvertor : EntityConvertor, ICadEntityConvertor
    {
        public LwPolylineConvertor(ICadPresentor cp)
            : base(cp)
        {

        }


        /// <summary>
        /// Returns null when there are no vertices, so callers must be ready for a null figure.
        /// </summary>
        public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            DxfLwPolyline lwPolyline = entity as DxfLwPolyline;
            double sx = iti.SX;
            double sy = iti.SY;

            if (lwPolyline.Vertices.Count == 0)
                return null;
            else if (lwPolyline.Vertices.Count == 1)
            {
                return new DotPointFigure(
                    lwPolyline.Vertices[0].X * sx,
                    lwPolyline.Vertices[0].Y * sy);
            }
            else if (lwPolyline.Vertices.Count == 2)
            {
                // A closed two-vertex polyline becomes a filled circle at the point
                // GeometryUtil.GetCenterPoint gives for the two scaled vertices. Its radius is the
                // constant width, which is not scaled, and it is filled in the entity's stroke
                // color.
                if (lwPolyline.Closed)
                {
                    double radius = lwPolyline.ConstantWidth;
                    Color extenalLineColor = this.GetStrokeColor(lwPolyline);

                    double x1 = lwPolyline.Vertices[0].X * sx;
                    double y1 = lwPolyline.Vertices[0].Y * sy;
                    double x2 = lwPolyline.Vertices[1].X * sx;
                    double y2 = lwPolyline.Vertices[1].Y * sy;
                    PointD center = GeometryUtil.GetCenterPoint(x1, y1, x2, y2);
                    return new FillCircleFigure(center, radius, extenalLineColor);
                }
                else
                    return new SegmentFigure(
                        lwPolyline.Vertices[0].X * sx,
                        lwPolyline.Vertices[0].Y * sy,
                        lwPolyline.Vertices[1].X * sx,
                        lwPolyline.Vertices[1].Y * sy);
            }
            else
            {
                // Only X and Y of each vertex are read on this path; e.g. vertex (1, 2) with SX 3
                // and SY 4 becomes (3, 8).
                var pts = from vtx in lwPolyline.Vertices
                          select new PointD(vtx.X * sx, vtx.Y * sy);
                var list = pts.ToList();

                PolylineFigure polyline = new PolylineFigure(list.ToArray(), lwPolyline.Closed);
                return polyline;
            }
        }
    }
}
