/*
 * Converts a DXF hatch entity into figures: Convert passes it to GetHatch, which classifies it
 * with GetHatchType and then builds patterned line segments, filled polygons, triangulated
 * polygons with holes, or boundary outlines. Every branch scales coordinates by the insert's SX
 * and SY. Several branches route the hatch through the shared scratch model m_dxf, clearing it
 * first and letting the CAD library explode or wireframe its contents, so each call replaces
 * whatever the previous one left there. Dispose releases that model and sets the field to null,
 * after which those branches cannot run.
 */
using System;
using System.Collections.Generic;
using WW.Cad.Model.Entities;
using WW.Cad.Model;
using WW.Cad.IO;
using Lemonade.Mathmatics;
using WW.Math.Geometry;
using Poly2Tri;
using WW.Math;
using WW.Drawing;
using WW.Cad.Drawing;
using System.Linq;
using System.Drawing;
using ZenbeNex.Util;

namespace ZenbeNex.IO
{
    public class HatchConvertor : EntityConvertor, ICadEntityConvertor, IDisposable
    {
        public HatchConvertor(ICadPresentor cp)
            : base(cp)
        {
        }

        public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            DxfHatch hatch = entity  as DxfHatch;
            return GetHatch(hatch, iti);
        }

        #region 变量

        /// <summary>
        /// Scratch model reused by every conversion; only its entity list changes from call to
        /// call.
        /// </summary>
        private DxfModel m_dxf = new DxfModel(DxfVersion.AutoCad2014);

        #endregion

        #region 私有方法
        public void Dispose()
        {
            m_dxf.Dispose();
            m_dxf = null;
        }

        private IFigure GetHatch(DxfHatch hatch, InsertTransformInfo iti)
        {
            IFigure figure = null;
            // The order of the checks in GetHatchType decides the branch; whatever is not matched
            // falls back to the boundary conversion.
            switch (GetHatchType(hatch))
            {
                case HatchType.Pattern:
                    figure = GetPatternedHatch(hatch, iti);
                    break;
                case HatchType.FillPolygon:
                    figure = GetFillPolygons(hatch, iti);
                    break;
                case HatchType.WithHoleFillPolygon:
                    figure = GetTriangulizedWithHoleFillPolygons(hatch, iti);
                    break;
                case HatchType.Boundary:
                default:
                    figure = GetBoundaryHatch(hatch, iti);
                    break;
            }
            return figure;
        }

        private IFigure GetPatternedHatch(DxfHatch hatch, InsertTransformInfo iti)
        {
            double sx = iti.SX;
            double sy = iti.SY;

            if (hatch.Pattern != null && hatch.Pattern.Lines != null)
            {
                // The scratch model is emptied first so that only this hatch is exploded into
                // pattern-line segments.
                m_dxf.Entities.Clear();
                m_dxf.Entities.Add(hatch);
                return GetExplodeSegments(
                    m_dxf, null, sx, sy);
            }
            // Reached only when the pattern or its lines are missing, which GetHatchType already
            // routes elsewhere, so this returns null.
            return null;
        }

        private IFigure GetBoundaryHatch(DxfHatch hatch, InsertTransformInfo iti)
        {
            List<IFigure> figureList = new List<IFigure>();

            double sx = iti.SX;
            double sy = iti.SY;

            // Each path becomes its own figure or set of figures, all gathered into one
            // CompoundFigure; a path with neither polyline data nor edges adds nothing.
            foreach (var path in hatch.BoundaryPaths)
            {
                if (path.PolylineData != null)
                {
                    if (IsClosedPolygonBoundary(path))
                    {
                        // 直接图形化为多边形
                        var pointList = (
                            from v in path.PolylineData.Vertices
                            select new PointD(v.X * sx, v.Y * sy));
                        // The fill colour is the hatch's stroke colour, used the same way for
                        // closed polylines and for edge paths.
                        var color = GetStrokeColor(hatch);
                        FillPolylineFigure polyFigure =
                            new FillPolylineFigure(pointList.ToArray(), color);
                        figureList.Add(polyFigure);
                    }
                    else
                    {
                        // Otherwise each vertex is joined to the next, wrapping from the last back
                        // to the first: with 3 vertices the pieces run 0 to 1, 1 to 2 and 2 to 0.
                        int vertexCount = path.PolylineData.Vertices.Count;
                        for (int i = 0; i < vertexCount; i++)
                        {
                            int next = i + 1;
                            if (next >= vertexCount)
                            {
                                next = 0;
                            }
                            var startVertex = path.PolylineData.Vertices[i];
                            var endVertex = path.PolylineData.Vertices[next];
                            var startPt = new PointD(startVertex.X * sx, startVertex.Y * sy);
                            var endPt = new PointD(endVertex.X * sx, endVertex.Y * sy);
                            double bulge = startVertex.Bulge;
                            // A bulge close to zero gives a straight segment; any other bulge,
                            // taken from the start vertex, turns the piece into an arc through
                            // BulgeToArc.
                            if (GeometryUtil.CloseToTolerance(bulge))
                            {
                                figureList.Add(new SegmentFigure(new PointD(startPt.X, startPt.Y), new PointD(endPt.X, endPt.Y)));
                            }
                            else
                            {
                                var arc = GeometryUtil.BulgeToArc(startPt, endPt, bulge);
                                figureList.Add(new ArcFigure(arc));
                            }
                        }
                    }
                }
                else if (path.Edges.Count > 0)
                {
                    // An edge-based path is wrapped in a throw-away hatch holding only this path,
                    // so the scratch model explodes just it into a polygon; the temporary hatch is
                    // disposed afterwards.
                    var tempHatch = new DxfHatch();
                    tempHatch.BoundaryPaths.Add(path);
                    m_dxf.Entities.Clear();
                    m_dxf.Entities.Add(tempHatch);
                    var color = GetStrokeColor(hatch);
                    // Unlike the polyline branch, scaling here is left to GetExplodePolygon, which
                    // receives the whole insert info.
                    PointD[] points = GetExplodePolygon(m_dxf, iti);
                    figureList.Add(new FillPolylineFigure(points, color));
                    tempHatch.Dispose();
                    tempHatch = null;
                }
            }
            // Always a CompoundFigure, empty when no path produced anything.
            return new CompoundFigure(figureList);
        }

        /// <summary>
        /// True only when every path is edge-based with at least one edge; any path with polyline
        /// data or no edges makes it false, and a hatch with no paths returns true.
        /// </summary>
        private bool EnableMultiFillPolgon(DxfHatch hatch)
        {
            foreach (var path in hatch.BoundaryPaths)
            {
                if (path.PolylineData != null)
                {
                    return false;
                }
                else if (path.Edges.Count <= 0)
                {
                    return false;
                }
            }
            return true;
        }

        private HatchType GetHatchType(DxfHatch hatch)
        {
            // A pattern with lines wins over every other kind, whatever the boundary paths look
            // like.
            if (hatch.Pattern != null)
            {
                if (hatch.Pattern.Lines != null)
                {
                    return HatchType.Pattern;
                }
            }
            if (EnableMultiFillPolgon(hatch))
            {
                int pathCount = hatch.BoundaryPaths.Count;
                // One edge-based path, or none, is drawn as plain filled polygons.
                if (pathCount <= 1)
                {
                    return HatchType.FillPolygon;
                }
                else if (pathCount > 1)
                {
                    // Only the second path is checked; when it is not marked external the hatch is
                    // treated as an outer shape with a hole.
                    if (!hatch.BoundaryPaths[1].IsExternal)
                    {
                        return HatchType.WithHoleFillPolygon;
                    }
                }
            }
            // Reached for hatches with a polyline or empty path, and for several edge paths whose
            // second one is external.
            return HatchType.Boundary;
        }

        /// <summary>
        /// Each wireframe outline from the library becomes one filled polygon in the hatch's stroke
        /// colour, scaled by SX and SY; the result is always a CompoundFigure, even for a single
        /// outline.
        /// </summary>
        IFigure GetFillPolygons(DxfHatch hatch, InsertTransformInfo iti)
        {
            List<BaseFigure> polyglonList = new List<BaseFigure>();
            var polylineList = GetPolyline2Ds(hatch);
            double sx = iti.SX;
            double sy = iti.SY;
            Color c = this.GetStrokeColor(hatch);
            foreach (var polyline in polylineList)
            {
                var pointList = (
                    from p in polyline
                    select new PointD(p.X * sx, p.Y * sy));
                FillPolylineFigure polyFigure = new FillPolylineFigure(pointList.ToArray(), c);
                polyglonList.Add(polyFigure);
            }
            return new CompoundFigure(polyglonList);
        }

        /// <summary>
        /// 填充多边形，不带颜色
        /// </summary>
        IFigure GetNoneFillPolygons(DxfHatch hatch, double sx, double sy)
        {
            List<BaseFigure> polyglonList = new List<BaseFigure>();
            var polylineList = GetPolyline2Ds(hatch);
            foreach (var polyline in polylineList)
            {
                var pointList = (
                    from p in polyline
                    select new PointD(p.X * sx, p.Y * sy));
                polyglonList.Add(new PolylineFigure(pointList.ToArray()));
            }
            return new CompoundFigure(polyglonList);
        }

        List<Polyline2D> GetPolyline2Ds(DxfHatch hatch)
        {
            // Clears the scratch model so the library converts this hatch alone into 2D polylines.
            m_dxf.Entities.Clear();
            m_dxf.Entities.Add(hatch);
            // The black GraphicsConfig only drives the library's conversion; the figures' colour
            // comes from GetStrokeColor.
            List<Polyline2D> polylineList =
                PolygonWireframeGraphicsFactory.ConvertModelToPolylines(
                m_dxf, new GraphicsConfig(ArgbColor.FromRgb(0, 0, 0)));
            return polylineList;
        }

      
        // 带孔填充的多边形，进行伸缩
        IFigure GetTriangulizedWithHoleFillPolygons(DxfHatch hatch, InsertTransformInfo iti)
        {               
            List<BaseFigure> polyglonList = new List<BaseFigure>();
            var polylineList = GetPolyline2Ds(hatch);
            double sx = iti.SX;
            double sy = iti.SY;
            Color c = this.GetStrokeColor(hatch);
            // 只有一条直接画线
            if (polylineList.Count == 1)
            {
                // A single outline has no hole, so it is returned as one filled polygon without
                // triangulation.
                var polyline = polylineList[0];
              
                var pointList = (
                       from p in polyline
                       select new PointD(p.X * sx, p.Y * sy));
                var figure = new FillPolylineFigure(pointList.ToArray(), c);
                return figure;
            }
            else
            {    // 面
                var polygonSet = new PolygonSet();

                // Poly2Tri points are built from already scaled coordinates, so the triangles read
                // back later need no further scaling.
                var p1 = new Polygon((
                                    from p in polylineList[0]
                                    select new PolygonPoint(p.X * sx, p.Y * sy)).ToArray());
                var p2 = new Polygon((
                                     from p in polylineList[1]
                                     select new PolygonPoint(p.X * sx, p.Y * sy)).ToArray());
                // Whichever of the first two outlines has the bounding box holding the other
                // becomes the outer shape; any further outlines are added to it as holes.
                bool isP2Rect = p2.BoundingBox.Contains(p1.BoundingBox);
                // When p2's box does not contain p1's, including when neither box contains the
                // other, p1 is taken as the outer shape.
                if (isP2Rect)
                {
                    p2.AddHole(p1);
                    polygonSet.Add(p2);
                }
                else
                {
                    p1.AddHole(p2);
                    polygonSet.Add(p1);
                }
                for (int i = 2; i < polylineList.Count; i++)
                {
                    (isP2Rect ? p2 : p1).AddHole(new Polygon((
                                    from p in polylineList[i]
                                    select new PolygonPoint(p.X * sx, p.Y * sy)).ToArray()));
                }
                   
                try
                {
                    // Triangulation runs before any outline is added to the list, so when it
                    // throws the fallback below starts from an empty list.
                    P2T.Triangulate(polygonSet);
                    // 多个线组                                    
                    foreach (var polyline in polylineList)
                    {
                        var pointList = (
                            from p in polyline
                            select new PointD(p.X * sx, p.Y * sy));
                        var figureLine = new PolylineFigure(pointList.ToArray());
                        figureLine.StrokeColor = c;
                        polyglonList.Add(figureLine);
                    }
                     
                    List<int> withHoleFigureIndexList = new List<int>();
                    // 记录带洞的图形
                    for (int i = 0; i < polyglonList.Count; i++)
                    {
                        withHoleFigureIndexList.Add(i);
                    }

                    foreach (var polygon in polygonSet.Polygons)
                    {
                        // Each triangle becomes a three-point filled polygon in the same colour,
                        // so together they cover the outer shape minus its holes.
                        foreach (var dt in polygon.Triangles)
                        {
                            var trianglePolyLine =
                                from t in dt.Points
                                select new PointD(t.X, t.Y);
                            polyglonList.Add(new FillPolylineFigure(trianglePolyLine.ToArray(), c));
                        }
                    }
                    var fc = new WithHoleCompoundFigure(polyglonList,withHoleFigureIndexList);
                    return fc;
                }
                catch (Exception)
                {                 // 面上有洞
                    // On triangulation failure the outlines are added scaled and with no colour;
                    // any outlines already added to the list stay in it.
                    foreach (var polyline in polylineList)
                    {
                        var pointList = (
                            from p in polyline
                            select new PointD(p.X * sx, p.Y * sy));
                        polyglonList.Add(new PolylineFigure(pointList.ToArray()));
                    }
                
                    return new CompoundFigure(polyglonList);
                }
            }
        }

        
        #endregion
    }
}
