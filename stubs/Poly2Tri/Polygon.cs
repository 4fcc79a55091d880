// Stand-in for Poly2Tri (not the real library): Polygon, PolygonSet and DelaunayTriangle, written from the calls this project makes.
using System;
using System.Collections.Generic;

namespace Poly2Tri
{
    /// <summary>One triangle of a triangulation; Points holds its three corners.</summary>
    public class DelaunayTriangle
    {
        internal DelaunayTriangle(TriangulationPoint p1, TriangulationPoint p2, TriangulationPoint p3)
        {
            Points = new[] { p1, p2, p3 };
        }

        public TriangulationPoint[] Points { get; private set; }
    }

    /// <summary>A polygon outline with optional holes; Triangles is filled by P2T.Triangulate.</summary>
    public class Polygon
    {
        private readonly List<PolygonPoint> m_points;
        private readonly List<Polygon> m_holes = new List<Polygon>();
        private readonly List<DelaunayTriangle> m_triangles = new List<DelaunayTriangle>();

        public Polygon(IList<PolygonPoint> points)
        {
            if (points == null)
                throw new ArgumentNullException(nameof(points));
            if (points.Count < 3)
                throw new ArgumentException("A polygon needs at least three points.", nameof(points));
            m_points = new List<PolygonPoint>(points);

            double minX = double.MaxValue, minY = double.MaxValue;
            double maxX = double.MinValue, maxY = double.MinValue;
            foreach (PolygonPoint p in m_points)
            {
                minX = Math.Min(minX, p.X);
                minY = Math.Min(minY, p.Y);
                maxX = Math.Max(maxX, p.X);
                maxY = Math.Max(maxY, p.Y);
            }
            BoundingBox = new Rect2D(minX, minY, maxX, maxY);
        }

        /// <summary>Smallest rectangle holding the outline.</summary>
        public Rect2D BoundingBox { get; private set; }

        internal IList<PolygonPoint> Points
        {
            get { return m_points; }
        }

        internal IList<Polygon> Holes
        {
            get { return m_holes; }
        }

        /// <summary>Triangles covering the polygon minus its holes, after triangulation.</summary>
        public IList<DelaunayTriangle> Triangles
        {
            get { return m_triangles; }
        }

        /// <summary>Adds a hole; it must lie inside the outline.</summary>
        public void AddHole(Polygon hole)
        {
            if (hole == null)
                throw new ArgumentNullException(nameof(hole));
            m_holes.Add(hole);
        }

        internal void SetTriangles(IEnumerable<DelaunayTriangle> triangles)
        {
            m_triangles.Clear();
            m_triangles.AddRange(triangles);
        }
    }

    /// <summary>A group of polygons triangulated together.</summary>
    public class PolygonSet
    {
        private readonly List<Polygon> m_polygons = new List<Polygon>();

        public IEnumerable<Polygon> Polygons
        {
            get { return m_polygons; }
        }

        public void Add(Polygon polygon)
        {
            if (polygon == null)
                throw new ArgumentNullException(nameof(polygon));
            m_polygons.Add(polygon);
        }
    }
}
