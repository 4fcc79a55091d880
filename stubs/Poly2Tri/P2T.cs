// Stand-in for Poly2Tri (not the real library): P2T.Triangulate, triangulating polygons with holes by ear clipping, written from the calls this project makes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Poly2Tri
{
    /// <summary>
    /// Entry point of the triangulation. Each hole is joined to the outline by a bridge edge
    /// to the nearest outline vertex it can see, which gives one simple ring; the ring is then
    /// cut into triangles by ear clipping. Polygons that cannot be triangulated (crossing
    /// outlines, holes outside the outline) make Triangulate throw.
    /// </summary>
    public static class P2T
    {
        /// <summary>Triangulates every polygon of the set; the result is in each polygon's Triangles.</summary>
        public static void Triangulate(PolygonSet polygonSet)
        {
            if (polygonSet == null)
                throw new ArgumentNullException(nameof(polygonSet));
            foreach (Polygon polygon in polygonSet.Polygons)
                Triangulate(polygon);
        }

        /// <summary>Triangulates one polygon with its holes; the result is in its Triangles.</summary>
        public static void Triangulate(Polygon polygon)
        {
            if (polygon == null)
                throw new ArgumentNullException(nameof(polygon));

            Rect2D box = polygon.BoundingBox;
            double extent = Math.Max(box.MaxX - box.MinX, box.MaxY - box.MinY);
            double epsilon = extent * extent * 1e-12;

            List<TriangulationPoint> ring = CleanRing(polygon.Points, true);
            if (ring.Count < 3)
                throw new InvalidOperationException("The polygon outline has fewer than three distinct points.");

            List<List<TriangulationPoint>> holes = new List<List<TriangulationPoint>>();
            foreach (Polygon hole in polygon.Holes)
            {
                List<TriangulationPoint> holeRing = CleanRing(hole.Points, false);
                if (holeRing.Count >= 3)
                    holes.Add(holeRing);
            }

            // Holes are joined from right to left, so that a bridge never has to cross a hole
            // that is still open.
            holes.Sort((a, b) => a.Max(p => p.X).CompareTo(b.Max(p => p.X)));
            holes.Reverse();
            for (int h = 0; h < holes.Count; h++)
                ring = JoinHole(ring, holes[h], holes.Skip(h + 1).ToList());

            polygon.SetTriangles(ClipEars(ring, epsilon));
        }

        /// <summary>Copies an outline without repeated points, counter-clockwise for an outline and clockwise for a hole.</summary>
        private static List<TriangulationPoint> CleanRing(IEnumerable<PolygonPoint> points, bool counterClockwise)
        {
            List<TriangulationPoint> ring = new List<TriangulationPoint>();
            foreach (PolygonPoint p in points)
            {
                if (ring.Count == 0 || !SamePosition(ring[ring.Count - 1], p))
                    ring.Add(p);
            }
            while (ring.Count > 1 && SamePosition(ring[0], ring[ring.Count - 1]))
                ring.RemoveAt(ring.Count - 1);

            bool isCounterClockwise = SignedArea(ring) > 0;
            if (isCounterClockwise != counterClockwise)
                ring.Reverse();
            return ring;
        }

        /// <summary>
        /// Joins a hole to the ring: ring up to V, the hole starting and ending at its
        /// rightmost point M, then back to V and on. V is the nearest ring vertex that M sees.
        /// </summary>
        private static List<TriangulationPoint> JoinHole(List<TriangulationPoint> ring, List<TriangulationPoint> hole, List<List<TriangulationPoint>> otherHoles)
        {
            int m = 0;
            for (int i = 1; i < hole.Count; i++)
            {
                if (hole[i].X > hole[m].X || (hole[i].X == hole[m].X && hole[i].Y < hole[m].Y))
                    m = i;
            }
            TriangulationPoint mPoint = hole[m];

            List<int> candidates = Enumerable.Range(0, ring.Count)
                .OrderBy(i => Distance2(ring[i], mPoint))
                .ToList();

            foreach (int v in candidates)
            {
                TriangulationPoint vPoint = ring[v];
                if (!IsBridgeClear(mPoint, vPoint, ring) || !IsBridgeClear(mPoint, vPoint, hole))
                    continue;
                if (otherHoles.Any(other => !IsBridgeClear(mPoint, vPoint, other)))
                    continue;

                double midX = (mPoint.X + vPoint.X) / 2;
                double midY = (mPoint.Y + vPoint.Y) / 2;
                if (!SamePosition(mPoint, vPoint) && !IsInside(ring, midX, midY))
                    continue;
                if (otherHoles.Any(other => IsInside(other, midX, midY)))
                    continue;

                List<TriangulationPoint> joined = new List<TriangulationPoint>(ring.Count + hole.Count + 2);
                for (int i = 0; i <= v; i++)
                    joined.Add(ring[i]);
                for (int k = 0; k <= hole.Count; k++)
                    joined.Add(hole[(m + k) % hole.Count]);
                joined.Add(vPoint);
                for (int i = v + 1; i < ring.Count; i++)
                    joined.Add(ring[i]);
                return joined;
            }
            throw new InvalidOperationException("A hole of the polygon cannot be joined to its outline; it may lie outside it or cross it.");
        }

        /// <summary>True when the segment a-b crosses no edge of the ring, apart from edges meeting it at a or b.</summary>
        private static bool IsBridgeClear(TriangulationPoint a, TriangulationPoint b, List<TriangulationPoint> ring)
        {
            for (int i = 0; i < ring.Count; i++)
            {
                TriangulationPoint c = ring[i];
                TriangulationPoint d = ring[(i + 1) % ring.Count];
                if (SamePosition(c, a) || SamePosition(c, b) || SamePosition(d, a) || SamePosition(d, b))
                    continue;
                if (SegmentsTouch(a, b, c, d))
                    return false;
            }
            return true;
        }

        /// <summary>Cuts the ring (counter-clockwise, holes already joined) into triangles.</summary>
        private static List<DelaunayTriangle> ClipEars(List<TriangulationPoint> ring, double epsilon)
        {
            List<DelaunayTriangle> triangles = new List<DelaunayTriangle>();
            List<TriangulationPoint> rest = new List<TriangulationPoint>(ring);

            while (rest.Count > 3)
            {
                bool clipped = false;
                for (int i = 0; i < rest.Count; i++)
                {
                    TriangulationPoint prev = rest[(i + rest.Count - 1) % rest.Count];
                    TriangulationPoint cur = rest[i];
                    TriangulationPoint next = rest[(i + 1) % rest.Count];
                    double cross = Cross(prev, cur, next);

                    if (Math.Abs(cross) <= epsilon && IsBetween(prev, cur, next))
                    {
                        // cur lies on the straight line from prev to next: it adds no area.
                        rest.RemoveAt(i);
                        clipped = true;
                        break;
                    }
                    if (cross > epsilon && IsEar(rest, prev, cur, next))
                    {
                        triangles.Add(new DelaunayTriangle(prev, cur, next));
                        rest.RemoveAt(i);
                        clipped = true;
                        break;
                    }
                }
                if (!clipped)
                    throw new InvalidOperationException("The polygon cannot be triangulated; its outline may cross itself.");
            }

            if (rest.Count == 3 && Cross(rest[0], rest[1], rest[2]) > epsilon)
                triangles.Add(new DelaunayTriangle(rest[0], rest[1], rest[2]));
            return triangles;
        }

        /// <summary>True when no other ring point lies in or on the triangle prev-cur-next.</summary>
        private static bool IsEar(List<TriangulationPoint> ring, TriangulationPoint prev, TriangulationPoint cur, TriangulationPoint next)
        {
            foreach (TriangulationPoint p in ring)
            {
                if (SamePosition(p, prev) || SamePosition(p, cur) || SamePosition(p, next))
                    continue;
                if (Cross(prev, cur, p) >= 0 && Cross(cur, next, p) >= 0 && Cross(next, prev, p) >= 0)
                    return false;
            }
            return true;
        }

        /// <summary>Crossing-number test of a point against a ring.</summary>
        private static bool IsInside(List<TriangulationPoint> ring, double x, double y)
        {
            bool inside = false;
            for (int i = 0, j = ring.Count - 1; i < ring.Count; j = i++)
            {
                TriangulationPoint a = ring[i];
                TriangulationPoint b = ring[j];
                if ((a.Y > y) != (b.Y > y) && x < (b.X - a.X) * (y - a.Y) / (b.Y - a.Y) + a.X)
                    inside = !inside;
            }
            return inside;
        }

        private static bool SegmentsTouch(TriangulationPoint a, TriangulationPoint b, TriangulationPoint c, TriangulationPoint d)
        {
            double d1 = Cross(c, d, a);
            double d2 = Cross(c, d, b);
            double d3 = Cross(a, b, c);
            double d4 = Cross(a, b, d);
            if (((d1 > 0 && d2 < 0) || (d1 < 0 && d2 > 0)) && ((d3 > 0 && d4 < 0) || (d3 < 0 && d4 > 0)))
                return true;
            return (d1 == 0 && IsBetween(c, a, d)) || (d2 == 0 && IsBetween(c, b, d))
                || (d3 == 0 && IsBetween(a, c, b)) || (d4 == 0 && IsBetween(a, d, b));
        }

        /// <summary>True when p lies within the bounding box of a and b (used for points on the line a-b).</summary>
        private static bool IsBetween(TriangulationPoint a, TriangulationPoint p, TriangulationPoint b)
        {
            return p.X >= Math.Min(a.X, b.X) && p.X <= Math.Max(a.X, b.X)
                && p.Y >= Math.Min(a.Y, b.Y) && p.Y <= Math.Max(a.Y, b.Y);
        }

        private static double Cross(TriangulationPoint a, TriangulationPoint b, TriangulationPoint c)
        {
            return (b.X - a.X) * (c.Y - a.Y) - (b.Y - a.Y) * (c.X - a.X);
        }

        private static double SignedArea(List<TriangulationPoint> ring)
        {
            double area = 0;
            for (int i = 0, j = ring.Count - 1; i < ring.Count; j = i++)
                area += (ring[j].X * ring[i].Y) - (ring[i].X * ring[j].Y);
            return area / 2;
        }

        private static double Distance2(TriangulationPoint a, TriangulationPoint b)
        {
            double dx = a.X - b.X;
            double dy = a.Y - b.Y;
            return dx * dx + dy * dy;
        }

        private static bool SamePosition(TriangulationPoint a, TriangulationPoint b)
        {
            return a.X == b.X && a.Y == b.Y;
        }
    }
}
