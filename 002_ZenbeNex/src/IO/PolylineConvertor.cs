/*
 * Turns DXF 2D polylines and polyface meshes into figures. Polyline vertices are multiplied by the
 * insert's X and Y scales, and the figure type depends on the vertex count. A mesh is placed alone
 * in a scratch DxfModel and exploded into polygon points by the base converter's
 * GetExplodePolygon, which receives the full insert transform. Dispose releases the scratch model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using WW.Cad.Model;
using WW.Cad.Model.Entities;

namespace ZenbeNex.IO
{
    public class PolylineConvertor : EntityConvertor, ICadEntityConvertor, IDisposable
    {
        /// <summary>
        /// One scratch model is reused for every mesh conversion and cleared each time.
        /// </summary>
        DxfModel m_dxf = new DxfModel(DxfVersion.Dxf15);
        public PolylineConvertor(ICadPresentor cp)
            : base(cp)
        { }

        #region ICadEntityConvertor Members

        public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            double sx = iti.SX;
            double sy = iti.SY;

            var polyline = entity as DxfPolyline2D;
            if(polyline != null)
                return GetPolyline(polyline, sx, sy);

            var polyMesh = entity as DxfPolyfaceMesh;
            // Any entity that is not a 2D polyline goes to the mesh path, which returns null when
            // it is not a polyface mesh either.
            return GetPolyFaceMesh(polyMesh, iti);
        }

        #endregion

        BaseFigure GetPolyline(DxfPolyline2D polyline, double sx, double sy)
        {
            // Zero vertices give null, one gives a dot, two give a segment, and three or more give
            // a polyline that keeps the closed flag.
            if (polyline.Vertices.Count == 0)
            {
                return null;
            }
            if (polyline.Vertices.Count == 1)
            {
                return new DotPointFigure(
                    polyline.Vertices[0].X * sx,
                    polyline.Vertices[0].Y * sy
                );
            }
            if (polyline.Vertices.Count == 2)
            {
                return
                    new SegmentFigure(
                        polyline.Vertices[0].X * sx,
                        polyline.Vertices[0].Y * sy,
                        polyline.Vertices[1].X * sx,
                        polyline.Vertices[1].Y * sy
                        );
            }

            // Only scaling is applied here; for example, vertex (2, 4) with SX = SY = 0.5 becomes
            // (1, 2).
            List<PointD> geoms = polyline.Vertices.Select(vtx => new PointD(vtx.X * sx, vtx.Y * sy)).ToList();

            var polylineFigure = new PolylineFigure(geoms.ToArray(), polyline.Closed);
            return polylineFigure;
        }

        BaseFigure GetPolyFaceMesh(DxfPolyfaceMesh polyMesh, InsertTransformInfo iti)
        {
            if (polyMesh == null)
                return null;

            // Clearing first ensures that only this mesh is exploded.
            m_dxf.Entities.Clear();
            m_dxf.Entities.Add(polyMesh);
            PointD[] mgeoms = GetExplodePolygon(m_dxf, iti);
            
            var polylineFigure = new PolylineFigure(mgeoms);
            return polylineFigure;
        }

        #region IDisposable Members

        public void Dispose()
        {
            m_dxf.Dispose();
            // After Dispose the scratch model is null, so a later mesh conversion throws
            // NullReferenceException.
            m_dxf = null;
        }

        #endregion
    }
}
