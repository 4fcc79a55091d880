/*
 * Turns a CAD hatch entity into drawable figures: patterned lines, plain filled polygons,
 * triangulated polygons with holes, or per-loop boundary outlines. Convert classifies the hatch
 * with GetHatchType and hands it to one builder. Each builder scales coordinates by the
 * transform's SX and SY; no offset or rotation is applied here. Several builders clear the single
 * shared m_dxf model, put the hatch into it, and ask the CAD library or base-class helpers to
 * expand it. Calls therefore replace each other's model contents and must not overlap. Dispose
 * releases that model, and after that those builders cannot run.
 */
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using Poly2Tri;
using System;
using System.Collections.Generic;
using System.Linq;
using WW.Cad.Drawing;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Drawing;
using WW.Math.Geometry;
using q = WW.Math;

namespace ZenbeNex.IO
{
    public class HatchConvertor : EntityConvertor,
                                  ICadEntityConvertor,
                                  IDisposable
    {
        /// <summary>
        /// Scratch model reused on every call; it holds only the entity currently being expanded.
        /// </summary>
        private DxfModel m_dxf = new DxfModel(DxfVersion.AutoCad2010);

        public HatchConvertor(ICadPresentor cp) : base(cp)
        {
        }

        #region ICadEntityConvertor 成员

        /// <summary>
        /// Callers must pass a DxfHatch, because the cast gives null for anything else and
        /// GetHatchType then dereferences it. Only SX and SY of iti are used, and dbgFigures is
        /// ignored.
        /// </summary>
        public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            DxfHatch hatch = entity as DxfHatch;
            return GetHatch(hatch, iti);
        }

        #endregion

        #region IDisposable 成员

        public void Dispose()
        {
            // After this, m_dxf is null, so any later conversion that goes through the shared
            // model fails.
            m_dxf.Dispose();
            m_dxf = null;
        }

        #endregion

        private IFigure GetHatch(DxfHatch hatch, InsertTransformInfo iti)
        {
            IFigure result = null;
            // Any type not listed falls back to the boundary builder, the same as Boundary.
            switch (GetHatchType(hatch))
            {
            case HatchType.Pattern:
                result = this.GetPatternedHatch(hatch, iti);
                break;
            case HatchType.FillPolygon:
                result = this.GetFillPolygons(hatch, iti);
                break;
            case HatchType.WithHoleFillPolygon:
                result = this.GetTriangulizedWithHoleFillPolygons(hatch, iti);
                break;
            case HatchType.Boundary:
                result = this.GetBoundaryHatch(hatch, iti);
                break;
            default:
                result = this.GetBoundaryHatch(hatch, iti);
                break;
            }
            return result;
        }

        private IFigure GetPatternedHatch(DxfHatch hatch, InsertTransformInfo iti)
        {
            // The classifier only routes hatches that have pattern lines here, so the null return
            // covers direct calls without them. The base helper explodes the hatch in the shared
            // model into segments, scaled by SX and SY.
            if (hatch.Pattern != null)
            {
                double sx = iti.SX;
                double sy = iti.SY;
                if (hatch.Pattern.Lines != null)
                {
                    m_dxf.Entities.Clear();
                    m_dxf.Entities.Add(hatch);
                    return this.GetExplodeSegments(this.m_dxf, null, sx, sy);
                }
            }
            return null;
        }

        private IFigure GetBoundaryHatch(DxfHatch hatch, InsertTransformInfo iti)
        {
            // Builds figures loop by loop, and each loop is handled one of three ways. A loop with
            // neither polyline data nor edges adds nothing, so a hatch made only of such loops
            // yields an empty CompoundFigure.
            List<IFigure> list = new List<IFigure>();
            double sx = iti.SX;
            double sy = iti.SY;
            foreach (var boundaryPath in hatch.BoundaryPaths)
            {
                if (boundaryPath.PolylineData == null)
                {
                    if (boundaryPath.Edges.Count > 0)
                    {
                        // The edge loop is wrapped in a temporary hatch so the shared model holds
                        // just this loop. The polygon helper explodes it, and the temporary hatch
                        // is disposed once its points are taken.
                        DxfHatch hatch2 = new DxfHatch();
                        hatch2.BoundaryPaths.Add(boundaryPath);
                        this.m_dxf.Entities.Clear();
                        this.m_dxf.Entities.Add(hatch2);
                        var color = GetStrokeColor(hatch);
                        PointD[] points = GetExplodePolygon(this.m_dxf, iti);
                        list.Add(new FillPolylineFigure(points, color));
                        hatch2.Dispose();
                        hatch2 = null;
                    }
                }
                else if (this.IsClosedPolygonBoundary(boundaryPath))
                {
                    // Closed polyline loop: the vertices are scaled and filled as one polygon.
                    // Bulges are not read on this path.
                    var points =
                        from v in boundaryPath.PolylineData.Vertices
                        select new PointD(v.X * sx, v.Y * sy);
                    var strokeColor = GetStrokeColor(hatch);
                    list.Add(new FillPolylineFigure(points.ToArray(), strokeColor));
                }
                else
                {
                    // Open polyline loop: each vertex pairs with the next, and the last pairs with
                    // the first, so the closing edge is drawn too. With 3 vertices the pairs are
                    // 0-1, 1-2 and 2-0.
                    int count = boundaryPath.PolylineData.Vertices.Count;
                    for (int i = 0; i < count; i++)
                    {
                        int j = i;
                        int num3 = i + 1;
                        if (num3 >= count)
                        {
                            num3 = 0;
                        }
                        var vertex = boundaryPath.PolylineData.Vertices[j];
                        var vertex2 = boundaryPath.PolylineData.Vertices[num3];
                        PointD start = new PointD(vertex.X * sx, vertex.Y * sy);
                        PointD end = new PointD(vertex2.X * sx, vertex2.Y * sy);
                        // The bulge comes from the start vertex of the pair. A bulge within
                        // tolerance of zero gives a straight segment; otherwise BulgeToArc builds
                        // the arc between the two scaled points.
                        var bulge = vertex.Bulge;
                        if (GeometryUtil.CloseToTolerance(bulge))
                        {
                            var line = new SegmentFigure(
                                new PointD(start.X,
                                             start.Y),
                                new PointD(end.X,
                                             end.Y));
                            list.Add(line);
                        }
                        else
                        {
                            var arc = GeometryUtil.BulgeToArc(start, end, bulge);
                            var arcFigure = new ArcFigure(arc);
                            list.Add(arcFigure);
                        }
                    }
                }
            }
            IFigure result = new CompoundFigure(list);
            return result;
        }

        /// <summary>
        /// True only when every loop is edge-based, meaning it has no polyline data and at least
        /// one edge. A single polyline loop or an empty edge loop makes it false, while a hatch
        /// with no loops gives true.
        /// </summary>
        private bool EnableMultiFillPolgon(DxfHatch hatch)
        {
            foreach (var boundaryPath in hatch.BoundaryPaths)
            {
                if (boundaryPath.PolylineData != null)
                {
                    return false;
                }
                if (!(boundaryPath.Edges.Count > 0))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Classification order matters: pattern lines win first, then edge-only hatches. Only the
        /// second path's IsExternal flag is checked: a second path not marked external is a hole;
        /// otherwise the hatch is drawn as a boundary.
        /// </summary>
        private HatchType GetHatchType(DxfHatch hatch)
        {
            if (hatch.Pattern != null)
            {
                if (hatch.Pattern.Lines != null)
                {
                    return HatchType.Pattern;
                }
            }

            // A hatch with zero loops also lands on FillPolygon, since EnableMultiFillPolgon is
            // true for an empty list.
            if (this.EnableMultiFillPolgon(hatch))
            {
                int num = hatch.BoundaryPaths.Count;
                if (num <= 1)
                {
                    return HatchType.FillPolygon;
                }
                if (num > 1)
                {
                    DxfHatch.BoundaryPath path = hatch.BoundaryPaths[1];
                    if (!path.IsExternal)
                    {
                        return HatchType.WithHoleFillPolygon;
                    }
                }
            }
            return HatchType.Boundary;
        }

        private IFigure GetFillPolygons(DxfHatch hatch, InsertTransformInfo iti)
        {
            // The library expands the hatch into 2D polylines. Each one becomes its own filled
            // polygon in the hatch's stroke color, scaled by SX and SY. An empty expansion yields
            // an empty CompoundFigure.
            double sx = iti.SX;
            double sy = iti.SY;
            List<BaseFigure> list = new List<BaseFigure>();
            var pls = this.GetPolyline2Ds(hatch);
            var color = GetStrokeColor(hatch);
            foreach (Polyline2D polyline2d in pls)
            {
                list.Add(new FillPolylineFigure(
                    (from p in polyline2d select new PointD
                                                    {
                                                        X = p.X * sx,
                                                        Y = p.Y * sy
                                                    }).ToArray(), color));
            }
            IFigure result = new CompoundFigure(list);
            return result;
        }

        private IFigure GetNoneFillPolygons(DxfHatch hatch, double sx, double sy)
        {
            // Uses the same expansion as GetFillPolygons, but each polyline becomes an unfilled
            // outline with no stroke color set, scaled by the given factors.
            var list = new List<BaseFigure>();
            var pls = this.GetPolyline2Ds(hatch);
            foreach (Polyline2D polyline2d in pls)
            {
                list.Add(new PolylineFigure(
                    (from p in polyline2d
                     select new PointD
                     {
                         X = p.X * sx,
                         Y = p.Y * sy
                     }).ToArray()));
            }
            IFigure result = new CompoundFigure(list);
            return result;
        }

        private List<Polyline2D> GetPolyline2Ds(DxfHatch hatch)
        {
            // Replaces the shared model's contents with this hatch and has the library turn it
            // into polylines under a black graphics configuration. Callers scale the returned
            // points themselves.
            m_dxf.Entities.Clear();
            m_dxf.Entities.Add(hatch);
            var pls = PolygonWireframeGraphicsFactory.ConvertModelToPolylines(this.m_dxf, new GraphicsConfig(ArgbColor.FromRgb(0, 0, 0)));
            return pls;
        }

        /// <summary>
        /// Fills a hatch made of an outer loop and holes. With a single loop it is filled
        /// directly. Loops after the first two are added as further holes of the outer one, and
        /// at least one polyline is assumed.
        /// </summary>
        private IFigure GetTriangulizedWithHoleFillPolygons(DxfHatch hatch, InsertTransformInfo iti)
        {
            double sx = iti.SX;
            double sy = iti.SY;
            var list = new List<BaseFigure>();
            // Same expansion as GetPolyline2Ds, done inline.
            m_dxf.Entities.Clear();
            m_dxf.Entities.Add(hatch);
            var pls = PolygonWireframeGraphicsFactory.ConvertModelToPolylines(this.m_dxf, new GraphicsConfig(ArgbColor.FromRgb(0, 0, 0)));
            var color = GetStrokeColor(hatch);
            // A single loop has no hole to cut, so it is filled directly and triangulation is
            // skipped.
            if (pls.Count == 1)
            {
                var pFig = new FillPolylineFigure(
                    (from p in pls[0] select new PointD
                                                    {
                                                        X = p.X * sx,
                                                        Y = p.Y * sy
                                                    }).ToArray(), color);
                return pFig;
            }
            PolygonSet polygonSet = new PolygonSet();
            // Poly2Tri points are built from already scaled coordinates, so the triangles come
            // back in scaled space and are used as is further down.
            Polygon polygon = new Polygon((from p in pls[0]
                                           select new PolygonPoint(p.X * sx, p.Y * sy)).ToArray<PolygonPoint>());
            Polygon polygon2 = new Polygon((from p in pls[1]
                                            select new PolygonPoint(p.X * sx, p.Y * sy)).ToArray<PolygonPoint>());
            // The outer loop is picked by bounding box. If the second loop's box contains the
            // first's, the second is outer and the first becomes its hole; otherwise the first is
            // outer. Example: loop 0 spans 2..4 and loop 1 spans 0..10, so loop 1 is outer.
            bool flag = polygon2.BoundingBox.Contains(polygon.BoundingBox);
            if (flag)
            {
                polygon2.AddHole(polygon);
                polygonSet.Add(polygon2);
            }
            else
            {
                polygon.AddHole(polygon2);
                polygonSet.Add(polygon);
            }
            // Every later loop becomes a hole of whichever loop was chosen as outer, with no
            // containment check.
            for (int i = 2; i < pls.Count; i++)
            {
                (flag ? polygon2 : polygon).AddHole(new Polygon((from p in pls[i]
                                                                  select new PolygonPoint(p.X * sx, p.Y * sy)).ToArray<PolygonPoint>()));
            }
            try
            {
                P2T.Triangulate(polygonSet);
                // The outline figures are added before the triangles. Their indices, 0 to n-1, are
                // passed to WithHoleCompoundFigure as a separate group. These outlines use
                // scaled coordinates, like the triangles.
                foreach (var square in pls)
                {
                    var li = new PolylineFigure(
                        (from p in square select new PointD
                                                        {
                                                            X = p.X * sx,
                                                            Y = p.Y * sy
                                                        }).ToArray());
                    li.StrokeColor = color;
                    list.Add(li);
                }
                List<int> list2 = new List<int>();
                for (int i = 0; i < list.Count; i++)
                {
                    list2.Add(i);
                }
                foreach (Polygon polygon3 in polygonSet.Polygons)
                {
                    foreach (DelaunayTriangle delaunayTriangle in polygon3.Triangles)
                    {
                        // Each triangle becomes a filled three-point polygon in the hatch color,
                        // placed after the outline figures already in the list.
                        list.Add(new FillPolylineFigure((from t in delaunayTriangle.Points
                                                         select new PointD
                                                         {
                                                             X = t.X,
                                                             Y = t.Y
                                                         }).ToArray<PointD>(), color));
                    }
                }
                return new WithHoleCompoundFigure(list, list2);
            }
            catch (Exception)
            {
                // If anything in the try block throws, outlines of every loop are appended without
                // fill or color and returned as a plain CompoundFigure. Anything already in the
                // list stays ahead of them.
                foreach (var square in pls)
                {
                    list.Add(new PolylineFigure((from p in square select new PointD
                                                                            {
                                                                                X = p.X * sx,
                                                                                Y = p.Y * sy
                                                                            }).ToArray<PointD>()));
                }
                return new CompoundFigure(list);
            }
        }
    }
}
