// Stand-in for WW.Cad.Drawing of WoutWare CadLib (not the real library): draw contexts and the
// conversion of a model's entities into 2D polylines (arcs, circles, ellipses and splines are
// sampled), written from the calls this project makes.
using System;
using System.Collections.Generic;
using System.Linq;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Drawing;
using WW.Math;
using WW.Math.Geometry;

namespace WW.Cad.Drawing
{
    public class GraphicsConfig
    {
        public GraphicsConfig()
        {
            BackColor = ArgbColor.FromRgb(0, 0, 0);
            ArcSegmentCount = 72;
            SplineSegmentCountPerControlPoint = 8;
        }

        public GraphicsConfig(ArgbColor backColor) : this()
        {
            BackColor = backColor;
        }

        public static GraphicsConfig AcadLikeWithWhiteBackground
        {
            get { return new GraphicsConfig(ArgbColor.FromRgb(255, 255, 255)); }
        }

        public static GraphicsConfig AcadLikeWithBlackBackground
        {
            get { return new GraphicsConfig(ArgbColor.FromRgb(0, 0, 0)); }
        }

        public ArgbColor BackColor { get; set; }
        /// <summary>Number of segments used for a full circle.</summary>
        public int ArcSegmentCount { get; set; }
        public int SplineSegmentCountPerControlPoint { get; set; }
    }

    public class TransformConfig
    {
    }

    public abstract class DrawContext
    {
        protected DrawContext(DxfModel model, GraphicsConfig config, Matrix4D transform, DrawContext parent, DxfEntity insertEntity)
        {
            Model = model;
            Config = config;
            Transform = transform;
            Parent = parent;
            InsertEntity = insertEntity;
        }

        public DxfModel Model { get; private set; }
        public GraphicsConfig Config { get; private set; }
        public Matrix4D Transform { get; private set; }
        public DrawContext Parent { get; private set; }
        /// <summary>The insert whose block is being drawn, or null at model level.</summary>
        public DxfEntity InsertEntity { get; private set; }

        public class Wireframe : DrawContext
        {
            protected Wireframe(DxfModel model, GraphicsConfig config, Matrix4D transform, DrawContext parent, DxfEntity insertEntity)
                : base(model, config, transform, parent, insertEntity)
            {
            }

            /// <summary>Context for the entities of the block of an insert.</summary>
            public Wireframe CreateChildContext(DxfEntity insertEntity, Matrix4D transform)
            {
                return new Wireframe(Model, Config, Transform * transform, this, insertEntity);
            }

            public class ModelSpace : Wireframe
            {
                public ModelSpace(DxfModel model, GraphicsConfig config, Matrix4D transform)
                    : base(model, config, transform, null, null)
                {
                }
            }
        }
    }

    public static class PolygonWireframeGraphicsFactory
    {
        /// <summary>
        /// The outlines of the model's entities as 2D polylines in world coordinates; curves are
        /// sampled, inserts are expanded. Texts, images and OLE frames give no polylines.
        /// </summary>
        public static List<Polyline2D> ConvertModelToPolylines(DxfModel model, GraphicsConfig config)
        {
            List<Polyline2D> result = new List<Polyline2D>();
            if (model == null) return result;
            if (config == null) config = new GraphicsConfig();
            foreach (DxfEntity entity in model.Entities)
                AddEntity(result, entity, Matrix4D.Identity, config, 0);
            return result;
        }

        private static void AddEntity(List<Polyline2D> result, DxfEntity entity, Matrix4D m, GraphicsConfig config, int depth)
        {
            if (entity == null || depth > 32) return;
            int arcSegments = System.Math.Max(8, config.ArcSegmentCount);

            DxfLine line = entity as DxfLine;
            if (line != null)
            {
                Add(result, m, false, line.Start, line.End);
                return;
            }
            DxfCircle circle = entity as DxfCircle;
            if (circle != null)
            {
                // The circle is always sampled in a plane parallel to XY through the center's Z,
                // and the entity's extrusion direction is never read, so in this stub a circle
                // whose normal is not +Z is drawn flat, unlike CadLib, which places circles and
                // arcs in the plane given by the entity's normal.
                AddPoints(result, m, true, Arc(circle.Center, circle.Radius, 0, 2 * System.Math.PI, arcSegments, false));
                return;
            }
            DxfArc arc = entity as DxfArc;
            if (arc != null)
            {
                AddPoints(result, m, false, Arc(arc.Center, arc.Radius, arc.StartAngle, SweepEnd(arc.StartAngle, arc.EndAngle), arcSegments, true));
                return;
            }
            DxfEllipse ellipse = entity as DxfEllipse;
            if (ellipse != null)
            {
                double end = ellipse.EndParameter;
                while (end <= ellipse.StartParameter) end += 2 * System.Math.PI;
                bool full = System.Math.Abs(end - ellipse.StartParameter - 2 * System.Math.PI) < 1e-9;
                AddPoints(result, m, full, Ellipse(ellipse.Center, ellipse.MajorAxisEndPoint, ellipse.MinorToMajorRatio, ellipse.StartParameter, end, arcSegments, !full));
                return;
            }
            DxfLwPolyline lw = entity as DxfLwPolyline;
            if (lw != null)
            {
                List<Point2D> pts = new List<Point2D>();
                List<double> bulges = new List<double>();
                foreach (DxfLwPolyline.Vertex v in lw.Vertices)
                {
                    pts.Add(v.Position);
                    bulges.Add(v.Bulge);
                }
                AddPoints(result, m, lw.Closed, BulgePolyline(pts, bulges, lw.Closed, lw.Elevation, arcSegments));
                return;
            }
            DxfPolyline2DBase pl2 = entity as DxfPolyline2DBase;
            if (pl2 != null)
            {
                List<Point2D> pts = new List<Point2D>();
                List<double> bulges = new List<double>();
                foreach (DxfVertex2D v in pl2.Vertices)
                {
                    pts.Add(v.Position);
                    bulges.Add(v.Bulge);
                }
                AddPoints(result, m, pl2.Closed, BulgePolyline(pts, bulges, pl2.Closed, pl2.Elevation, arcSegments));
                return;
            }
            DxfPolyline3D pl3 = entity as DxfPolyline3D;
            if (pl3 != null)
            {
                List<Point3D> pts = new List<Point3D>();
                foreach (DxfVertex3D v in pl3.Vertices)
                    pts.Add(v.Position);
                AddPoints(result, m, pl3.Closed, pts);
                return;
            }
            DxfPolyfaceMesh mesh = entity as DxfPolyfaceMesh;
            if (mesh != null)
            {
                foreach (int[] face in mesh.Faces)
                {
                    List<Point3D> pts = new List<Point3D>();
                    foreach (int index in face)
                    {
                        int i = System.Math.Abs(index) - 1;
                        if (i >= 0 && i < mesh.Vertices.Count) pts.Add(mesh.Vertices[i]);
                    }
                    AddPoints(result, m, true, pts);
                }
                return;
            }
            DxfPolygonMesh pmesh = entity as DxfPolygonMesh;
            if (pmesh != null)
            {
                int mCount = pmesh.MVertexCount, nCount = pmesh.NVertexCount;
                if (mCount * nCount == pmesh.Vertices.Count)
                {
                    for (int i = 0; i < mCount; i++)
                        AddPoints(result, m, false, pmesh.Vertices.GetRange(i * nCount, nCount));
                    for (int j = 0; j < nCount; j++)
                    {
                        List<Point3D> column = new List<Point3D>();
                        for (int i = 0; i < mCount; i++) column.Add(pmesh.Vertices[i * nCount + j]);
                        AddPoints(result, m, false, column);
                    }
                }
                return;
            }
            DxfSpline spline = entity as DxfSpline;
            if (spline != null)
            {
                AddPoints(result, m, false, SampleSpline(spline, config));
                return;
            }
            DxfSolid solid = entity as DxfSolid;
            if (solid != null)
            {
                AddPoints(result, m, true, SolidOutline(solid.Points));
                return;
            }
            Dxf3DFace face3 = entity as Dxf3DFace;
            if (face3 != null)
            {
                AddPoints(result, m, true, face3.Points);
                return;
            }
            DxfPoint point = entity as DxfPoint;
            if (point != null)
            {
                Add(result, m, false, point.Position);
                return;
            }
            DxfLeader leader = entity as DxfLeader;
            if (leader != null)
            {
                AddPoints(result, m, false, leader.Vertices);
                return;
            }
            DxfMLeader mleader = entity as DxfMLeader;
            if (mleader != null)
            {
                if (mleader.Content != null)
                {
                    foreach (List<Point3D> leaderLine in mleader.Content.LeaderNodes.SelectMany(n => n.LeaderLines))
                        AddPoints(result, m, false, leaderLine);
                }
                return;
            }
            DxfMLine mline = entity as DxfMLine;
            if (mline != null)
            {
                AddMLine(result, m, mline);
                return;
            }
            DxfHatch hatch = entity as DxfHatch;
            if (hatch != null)
            {
                foreach (DxfHatch.BoundaryPath path in hatch.BoundaryPaths)
                    AddPoints(result, m, true, HatchBoundary(path, arcSegments));
                return;
            }
            DxfDimension dimension = entity as DxfDimension;
            if (dimension != null)
            {
                if (dimension.Block != null)
                {
                    foreach (DxfEntity child in dimension.Block.Entities)
                        AddEntity(result, child, m, config, depth + 1);
                }
                return;
            }
            DxfInsert insert = entity as DxfInsert;
            if (insert != null && insert.Block != null)
            {
                foreach (Matrix4D cell in insert.AttributeInsertionTransformations)
                {
                    Matrix4D child = m * cell;
                    foreach (DxfEntity e in insert.Block.Entities)
                    {
                        if (e is DxfAttributeDefinition) continue;
                        AddEntity(result, e, child, config, depth + 1);
                    }
                }
            }
        }

        private static void Add(List<Polyline2D> result, Matrix4D m, bool closed, params Point3D[] points)
        {
            AddPoints(result, m, closed, points);
        }

        private static void AddPoints(List<Polyline2D> result, Matrix4D m, bool closed, IEnumerable<Point3D> points)
        {
            Polyline2D pl = new Polyline2D(closed);
            foreach (Point3D p in points)
            {
                Point3D t = m.Transform(p);
                pl.Add(new Point2D(t.X, t.Y));
            }
            if (pl.Count > 0) result.Add(pl);
        }

        private static double SweepEnd(double start, double end)
        {
            while (end <= start) end += 2 * System.Math.PI;
            return end;
        }

        internal static List<Point3D> Arc(Point3D center, double radius, double start, double end, int fullSegments, bool includeEnd)
        {
            List<Point3D> pts = new List<Point3D>();
            double sweep = end - start;
            int n = System.Math.Max(2, (int)System.Math.Ceiling(fullSegments * System.Math.Abs(sweep) / (2 * System.Math.PI)));
            int last = includeEnd ? n : n - 1;
            for (int i = 0; i <= last; i++)
            {
                double a = start + sweep * i / n;
                pts.Add(new Point3D(center.X + radius * System.Math.Cos(a), center.Y + radius * System.Math.Sin(a), center.Z));
            }
            return pts;
        }

        private static List<Point3D> Ellipse(Point3D center, Vector3D major, double ratio, double start, double end, int fullSegments, bool includeEnd)
        {
            // Minor axis is the major axis turned 90 degrees in the XY plane, scaled by ratio.
            Vector3D minor = new Vector3D(-major.Y * ratio, major.X * ratio, 0);
            List<Point3D> pts = new List<Point3D>();
            double sweep = end - start;
            int n = System.Math.Max(2, (int)System.Math.Ceiling(fullSegments * sweep / (2 * System.Math.PI)));
            int last = includeEnd ? n : n - 1;
            for (int i = 0; i <= last; i++)
            {
                double t = start + sweep * i / n;
                double c = System.Math.Cos(t), s = System.Math.Sin(t);
                pts.Add(new Point3D(center.X + major.X * c + minor.X * s, center.Y + major.Y * c + minor.Y * s, center.Z));
            }
            return pts;
        }

        /// <summary>Points of a polyline whose segments may be arcs given by bulges.</summary>
        internal static List<Point3D> BulgePolyline(IList<Point2D> pts, IList<double> bulges, bool closed, double z, int fullSegments)
        {
            List<Point3D> result = new List<Point3D>();
            int count = pts.Count;
            int segs = closed ? count : count - 1;
            if (count == 1) result.Add(new Point3D(pts[0].X, pts[0].Y, z));
            for (int i = 0; i < segs; i++)
            {
                Point2D a = pts[i];
                Point2D b = pts[(i + 1) % count];
                if (i == 0) result.Add(new Point3D(a.X, a.Y, z));
                double bulge = bulges[i];
                if (System.Math.Abs(bulge) > 1e-12)
                {
                    foreach (Point2D p in BulgeArc(a, b, bulge, fullSegments))
                        result.Add(new Point3D(p.X, p.Y, z));
                }
                if (!(closed && i == segs - 1))
                    result.Add(new Point3D(b.X, b.Y, z));
            }
            return result;
        }

        /// <summary>Inner points of the arc from a to b with the given bulge (tan of a quarter of the included angle).</summary>
        private static List<Point2D> BulgeArc(Point2D a, Point2D b, double bulge, int fullSegments)
        {
            List<Point2D> pts = new List<Point2D>();
            double dx = b.X - a.X, dy = b.Y - a.Y;
            double chord = System.Math.Sqrt(dx * dx + dy * dy);
            if (chord < 1e-12) return pts;
            double theta = 4 * System.Math.Atan(bulge);
            double radius = chord / (2 * System.Math.Sin(System.Math.Abs(theta) / 2));
            double mx = (a.X + b.X) / 2, my = (a.Y + b.Y) / 2;
            double h = radius * System.Math.Cos(theta / 2) * System.Math.Sign(bulge);
            double h2 = (chord / 2) / System.Math.Tan(theta / 2);
            double cx = mx - dy / chord * h2, cy = my + dx / chord * h2;
            double start = System.Math.Atan2(a.Y - cy, a.X - cx);
            int n = System.Math.Max(2, (int)System.Math.Ceiling(fullSegments * System.Math.Abs(theta) / (2 * System.Math.PI)));
            for (int i = 1; i < n; i++)
            {
                double t = start + theta * i / n;
                pts.Add(new Point2D(cx + System.Math.Abs(radius) * System.Math.Cos(t), cy + System.Math.Abs(radius) * System.Math.Sin(t)));
            }
            return pts;
        }

        private static List<Point3D> SampleSpline(DxfSpline spline, GraphicsConfig config)
        {
            List<Point3D> cps = spline.ControlPoints;
            if (cps.Count == 0) return new List<Point3D>(spline.FitPoints);
            int degree = System.Math.Max(1, System.Math.Min(spline.Degree, cps.Count - 1));
            List<double> knots = spline.Knots;
            if (knots.Count != cps.Count + degree + 1)
                knots = new List<double>(BSplineD.CreateDefaultKnotValues(degree, cps.Count, false));
            double t0 = knots[degree], t1 = knots[cps.Count];
            int n = System.Math.Max(8, cps.Count * System.Math.Max(1, config.SplineSegmentCountPerControlPoint));
            List<Point3D> pts = new List<Point3D>();
            for (int i = 0; i <= n; i++)
            {
                double t = t0 + (t1 - t0) * i / n;
                if (i == n) t = t1 - 1e-12 * System.Math.Max(1, System.Math.Abs(t1));
                pts.Add(BSplineD.Evaluate(degree, cps, knots, t));
            }
            if (knots[cps.Count] == knots[cps.Count + degree])
                pts[n] = cps[cps.Count - 1];
            return pts;
        }

        private static List<Point3D> SolidOutline(IList<Point3D> points)
        {
            // DXF stores a solid's corners as 1, 2, 4, 3 in drawing order.
            List<Point3D> pts = new List<Point3D>();
            if (points.Count >= 4)
            {
                pts.Add(points[0]);
                pts.Add(points[1]);
                pts.Add(points[3]);
                if (points[3] != points[2]) pts.Add(points[2]);
            }
            else
            {
                pts.AddRange(points);
            }
            return pts;
        }

        private static void AddMLine(List<Polyline2D> result, Matrix4D m, DxfMLine mline)
        {
            List<double> offsets = new List<double>();
            if (mline.Style != null)
            {
                foreach (DxfMLineStyle.Element e in mline.Style.Elements)
                    offsets.Add(e.Offset);
            }
            if (offsets.Count == 0) offsets.Add(0);
            foreach (double offset in offsets)
            {
                List<Point3D> pts = new List<Point3D>();
                foreach (DxfMLine.Segment s in mline.Segments)
                    pts.Add(s.Position + s.MiterDirection * (offset * mline.ScaleFactor));
                AddPoints(result, m, mline.Closed, pts);
            }
        }

        private static List<Point3D> HatchBoundary(DxfHatch.BoundaryPath path, int arcSegments)
        {
            if (path.PolylineData != null)
            {
                List<Point2D> pts = new List<Point2D>();
                List<double> bulges = new List<double>();
                foreach (DxfHatch.BoundaryPath.Polyline.Vertex v in path.PolylineData.Vertices)
                {
                    pts.Add(v.Position);
                    bulges.Add(v.Bulge);
                }
                return BulgePolyline(pts, bulges, true, 0, arcSegments);
            }
            List<Point3D> result = new List<Point3D>();
            foreach (DxfHatch.BoundaryPath.Edge edge in path.Edges)
            {
                List<Point3D> pts = new List<Point3D>();
                DxfHatch.BoundaryPath.LineEdge le = edge as DxfHatch.BoundaryPath.LineEdge;
                DxfHatch.BoundaryPath.ArcEdge ae = edge as DxfHatch.BoundaryPath.ArcEdge;
                DxfHatch.BoundaryPath.EllipseEdge ee = edge as DxfHatch.BoundaryPath.EllipseEdge;
                if (le != null)
                {
                    pts.Add(new Point3D(le.Start.X, le.Start.Y, 0));
                    pts.Add(new Point3D(le.End.X, le.End.Y, 0));
                }
                else if (ae != null)
                {
                    Point3D c = new Point3D(ae.Center.X, ae.Center.Y, 0);
                    double start = ae.StartAngle, end = ae.EndAngle;
                    bool full = System.Math.Abs(end - start) >= 2 * System.Math.PI - 1e-9;
                    if (!full) end = SweepEnd(start, end);
                    pts = Arc(c, ae.Radius, start, end, arcSegments, !full);
                    if (!ae.CounterClockWise)
                    {
                        // Clockwise edges store angles mirrored about the X axis.
                        for (int i = 0; i < pts.Count; i++)
                            pts[i] = new Point3D(pts[i].X, 2 * c.Y - pts[i].Y, 0);
                    }
                }
                else if (ee != null)
                {
                    Point3D c = new Point3D(ee.Center.X, ee.Center.Y, 0);
                    double end = ee.EndAngle;
                    while (end <= ee.StartAngle) end += 2 * System.Math.PI;
                    pts = Ellipse(c, ee.MajorAxisEndPoint, ee.MinorToMajorRatio, ee.StartAngle, end, arcSegments, true);
                }
                foreach (Point3D p in pts)
                {
                    if (result.Count == 0 || result[result.Count - 1] != p) result.Add(p);
                }
            }
            if (result.Count > 1 && result[0] == result[result.Count - 1])
                result.RemoveAt(result.Count - 1);
            return result;
        }
    }
}
