/*
 * Turns DXF 2D polylines and polyface meshes into figures, scaling coordinates by the insert
 * transform's X and Y factors. 2D polylines map directly by vertex count, while meshes are placed
 * into a private DxfModel and handed to the base class's GetExplodePolygon, whose points become
 * the polyline.
 */
using System.Collections.Generic;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using WW.Cad.Base;
using WW.Cad.Model.Entities;
using System.Linq;

namespace ZenbeNex.IO
{
    public class PolylineConvertor : EntityConvertor, ICadEntityConvertor, System.IDisposable
    {
        WW.Cad.Model.DxfModel m_dxf = new WW.Cad.Model.DxfModel(WW.Cad.Model.DxfVersion.AutoCad2010);
        public PolylineConvertor(ICadPresentor cp) : base(cp) { }

        public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            double sx = iti.SX;
            double sy = iti.SY;

            DxfPolyline2D pline = entity as DxfPolyline2D;
            if (pline != null) return GetPolyline(pline, sx, sy);

            // Any entity that is not a 2D polyline is cast to a polyface mesh; other entity types
            // yield null.
            DxfPolyfaceMesh polyMesh = entity as DxfPolyfaceMesh;
            return GetPolyFaceMesh(polyMesh, iti);
        }

        private BaseFigure GetPolyline(DxfPolyline2D polyline, double sx, double sy)
        {
            // Vertex count picks the figure: none gives null, one a dot, two a segment, three or
            // more a polyline that keeps the Closed flag.
            if (polyline.Vertices.Count == 0)
            {
                return null;
            }
            else if (polyline.Vertices.Count == 1)
            {
                return new DotPointFigure(polyline.Vertices[0].X * sx, polyline.Vertices[0].Y * sy);
            }
            else if (polyline.Vertices.Count == 2)
            {
                return new SegmentFigure(
                    polyline.Vertices[0].X * sx,
                    polyline.Vertices[0].Y * sy,
                    polyline.Vertices[1].X * sx,
                    polyline.Vertices[1].Y * sy
                    );
            }
            else
            {
                var pts = polyline.Vertices.Select(vtx => new PointD(vtx.X * sx, vtx.Y * sy)).ToList();
                PolylineFigure pf = new PolylineFigure(pts.ToArray(), polyline.Closed);
                // Zero thickness leaves the figure's default stroke thickness.
                if (polyline.Thickness != 0d)
                {
                    pf.StrokeThickness = (float)polyline.Thickness;
                }
                return pf;
            }
        }

        private BaseFigure GetPolyFaceMesh(DxfPolyfaceMesh polyMesh, InsertTransformInfo iti)
        {
            if (polyMesh == null) return null;

            // The shared model is cleared before adding, so GetExplodePolygon sees only this mesh;
            // the same model is reused across calls.
            m_dxf.Entities.Clear();
            m_dxf.Entities.Add(polyMesh);

            var pts = GetExplodePolygon(m_dxf, iti);

            return new PolylineFigure(pts);
        }

        public void Dispose()
        {
            m_dxf.Dispose();
            // After Dispose the model field is null, so this instance can no longer convert
            // meshes.
            m_dxf = null;
        }

    }
}
