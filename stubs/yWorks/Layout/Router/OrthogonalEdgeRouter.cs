// Stand-in for yFiles for .NET (not the real library): an orthogonal edge router, written from the calls LayoutAlgorithm makes. Routes are searched on a grid around the node boxes.
using System;
using System.Collections.Generic;
using yWorks.yFiles.Algorithms;
using yWorks.yFiles.Algorithms.Geometry;

namespace yWorks.yFiles.Layout.Router
{
    /// <summary>
    /// Routes every edge of the graph as horizontal and vertical segments that go around the node
    /// boxes. Nodes are not moved and the end points of the edges stay where they are; only the
    /// bends are computed. An edge with a port constraint leaves (or enters) its node on the
    /// constrained side. The search runs over the lines through the end points, the node sides
    /// (and one grid step outside them) and, with GridRouting, the lines of the grid; it prefers
    /// short paths with few bends and, with a monotonic restriction, paths that do not turn back.
    /// </summary>
    public class OrthogonalEdgeRouter : ILayouter
    {
        /// <summary>Most grid lines per axis added to the search besides the lines of the boxes.</summary>
        private const int MaxGridLines = 250;

        public OrthogonalEdgeRouter()
        {
            GridSpacing = 10;
            MinimumDistance = 10;
            MonotonicPathRestriction = MonotonicPathRestriction.None;
        }

        /// <summary>Whether bends lie on the grid lines (multiples of GridSpacing).</summary>
        public bool GridRouting { get; set; }

        public int GridSpacing { get; set; }

        /// <summary>Distance kept between routes and node boxes when GridRouting is off.</summary>
        public double MinimumDistance { get; set; }

        public MonotonicPathRestriction MonotonicPathRestriction { get; set; }

        public bool CanLayout(LayoutGraph graph)
        {
            return graph != null;
        }

        public void DoLayout(LayoutGraph graph)
        {
            if (graph == null) throw new ArgumentNullException(nameof(graph));
            var spc = graph.GetDataProvider(PortConstraintKeys.SourcePortConstraintDpKey);
            var tpc = graph.GetDataProvider(PortConstraintKeys.TargetPortConstraintDpKey);

            var boxes = new List<Box>();
            var boxOf = new Dictionary<Node, Box>();
            foreach (var n in graph.Nodes)
            {
                var p = graph.GetLocation(n);
                var b = new Box(p.X, p.Y, p.X + graph.GetWidth(n), p.Y + graph.GetHeight(n));
                boxes.Add(b);
                boxOf[n] = b;
            }

            var step = GridRouting && GridSpacing > 0 ? GridSpacing : Math.Max(1d, MinimumDistance);
            foreach (var e in graph.Edges)
            {
                var s = graph.GetSourcePointAbs(e);
                var t = graph.GetTargetPointAbs(e);
                var sSide = SideOf(spc, e);
                var tSide = SideOf(tpc, e);
                var route = Route(boxes, boxOf[e.Source], boxOf[e.Target], s, t, sSide, tSide, step);
                graph.SetBends(e, route);
            }
        }

        private static PortSide SideOf(IDataProvider dp, Edge e)
        {
            var pc = dp == null ? null : dp.Get(e) as PortConstraint;
            return pc == null ? PortSide.Any : pc.Side;
        }

        // ---- geometry -------------------------------------------------------------------------

        private sealed class Box
        {
            public readonly double Left, Top, Right, Bottom;

            public Box(double x1, double y1, double x2, double y2)
            {
                Left = Math.Min(x1, x2);
                Right = Math.Max(x1, x2);
                Top = Math.Min(y1, y2);
                Bottom = Math.Max(y1, y2);
            }

            /// <summary>Inside the box; with onSides, a point on its sides counts as inside too.</summary>
            public bool Contains(double x, double y, bool onSides)
            {
                if (onSides)
                    return x >= Left - 1e-9 && x <= Right + 1e-9 && y >= Top - 1e-9 && y <= Bottom + 1e-9;
                return x > Left + 1e-9 && x < Right - 1e-9 && y > Top + 1e-9 && y < Bottom - 1e-9;
            }
        }

        // Directions: 0 = east (+x), 1 = south (+y), 2 = west (-x), 3 = north (-y).
        private static readonly int[] Dx = { 1, 0, -1, 0 };
        private static readonly int[] Dy = { 0, 1, 0, -1 };

        private static int DirOf(PortSide side)
        {
            switch (side)
            {
                case PortSide.East: return 0;
                case PortSide.South: return 1;
                case PortSide.West: return 2;
                case PortSide.North: return 3;
                default: return -1;
            }
        }

        /// <summary>The point one step outside the node box on the given side, in line with p.</summary>
        private static YPoint Stub(YPoint p, Box box, int dir, double step)
        {
            switch (dir)
            {
                case 0: return new YPoint(Math.Max(p.X, box.Right) + step, p.Y);
                case 1: return new YPoint(p.X, Math.Max(p.Y, box.Bottom) + step);
                case 2: return new YPoint(Math.Min(p.X, box.Left) - step, p.Y);
                case 3: return new YPoint(p.X, Math.Min(p.Y, box.Top) - step);
                default: return p;
            }
        }

        /// <summary>The bends of one edge from s to t.</summary>
        private List<YPoint> Route(List<Box> boxes, Box sBox, Box tBox, YPoint s, YPoint t,
            PortSide sSide, PortSide tSide, double step)
        {
            int sDir = DirOf(sSide);
            int tDir = DirOf(tSide);
            var s1 = Stub(s, sBox, sDir, step);
            var t1 = Stub(t, tBox, tDir, step);
            // The last segment runs from t1 into t, opposite to the side it enters.
            int entryDir = tDir < 0 ? -1 : (tDir + 2) % 4;

            var xs = Lines(boxes, s.X, t.X, s1.X, t1.X, step, true);
            var ys = Lines(boxes, s.Y, t.Y, s1.Y, t1.Y, step, false);

            // Routes keep off the sides of the boxes where there is room, else they may run along them.
            var inner = Search(boxes, xs, ys, s1, t1, sDir, entryDir, step, true)
                ?? Search(boxes, xs, ys, s1, t1, sDir, entryDir, step, false);
            if (inner == null)
            {
                // No way around the boxes: a plain orthogonal connection of the two stubs.
                inner = new List<YPoint> { s1 };
                if (s1.X != t1.X && s1.Y != t1.Y)
                {
                    bool horizontalFirst = sDir == 0 || sDir == 2 || (sDir < 0 && Math.Abs(t1.X - s1.X) >= Math.Abs(t1.Y - s1.Y));
                    inner.Add(horizontalFirst ? new YPoint(t1.X, s1.Y) : new YPoint(s1.X, t1.Y));
                }
                inner.Add(t1);
            }

            var all = new List<YPoint> { s };
            all.AddRange(inner);
            all.Add(t);
            // An end point that is not in line with its neighbour gets a corner point.
            Orthogonalize(all);
            Simplify(all);
            all.RemoveAt(all.Count - 1);
            all.RemoveAt(0);
            return all;
        }

        private static List<double> Lines(List<Box> boxes, double a, double b, double c, double d, double step, bool xAxis)
        {
            var set = new SortedSet<double> { a, b, c, d };
            double min = Math.Min(Math.Min(a, b), Math.Min(c, d));
            double max = Math.Max(Math.Max(a, b), Math.Max(c, d));
            foreach (var box in boxes)
            {
                double lo = xAxis ? box.Left : box.Top;
                double hi = xAxis ? box.Right : box.Bottom;
                set.Add(lo);
                set.Add(hi);
                set.Add(lo - step);
                set.Add(hi + step);
                min = Math.Min(min, lo);
                max = Math.Max(max, hi);
            }
            min -= 2 * step;
            max += 2 * step;
            set.Add(min);
            set.Add(max);
            double first = Math.Ceiling(min / step) * step;
            double count = (max - first) / step;
            if (count <= MaxGridLines)
            {
                for (double v = first; v <= max; v += step) set.Add(v);
            }
            return new List<double>(set);
        }

        private sealed class State
        {
            public int Ix, Iy, Dir;
            public double Cost;
            public State Prev;
        }

        private List<YPoint> Search(List<Box> boxes, List<double> xs, List<double> ys, YPoint from, YPoint to,
            int startDir, int entryDir, double step, bool keepOffSides)
        {
            int nx = xs.Count, ny = ys.Count;
            int fx = xs.BinarySearch(from.X), fy = ys.BinarySearch(from.Y);
            int gx = xs.BinarySearch(to.X), gy = ys.BinarySearch(to.Y);
            if (fx < 0 || fy < 0 || gx < 0 || gy < 0) return null;

            double bendCost = 3 * step;
            bool monoX = MonotonicPathRestriction == MonotonicPathRestriction.Horizontal || MonotonicPathRestriction == MonotonicPathRestriction.Both;
            bool monoY = MonotonicPathRestriction == MonotonicPathRestriction.Vertical || MonotonicPathRestriction == MonotonicPathRestriction.Both;

            Func<int, int, bool> blocked = (ix, iy) =>
            {
                if ((ix == fx && iy == fy) || (ix == gx && iy == gy)) return false;
                foreach (var b in boxes) if (b.Contains(xs[ix], ys[iy], keepOffSides)) return true;
                return false;
            };
            Func<int, int, int, int, bool> crosses = (ax, ay, bx, by) =>
            {
                double mx = (xs[ax] + xs[bx]) / 2, my = (ys[ay] + ys[by]) / 2;
                foreach (var b in boxes) if (b.Contains(mx, my, keepOffSides)) return true;
                return false;
            };

            // Direction index 4 stands for "no direction yet".
            var best = new double[nx * ny * 5];
            for (int i = 0; i < best.Length; i++) best[i] = double.PositiveInfinity;
            var heap = new MinHeap<State>();
            int sd = startDir < 0 ? 4 : startDir;
            var start = new State { Ix = fx, Iy = fy, Dir = sd, Cost = 0 };
            best[(fy * nx + fx) * 5 + sd] = 0;
            heap.Push(start, H(xs, ys, fx, fy, gx, gy));

            State goal = null;
            double goalCost = double.PositiveInfinity;
            while (heap.Count > 0)
            {
                double f;
                var cur = heap.Pop(out f);
                if (f >= goalCost) break;
                if (cur.Cost > best[(cur.Iy * nx + cur.Ix) * 5 + cur.Dir]) continue;

                if (cur.Ix == gx && cur.Iy == gy)
                {
                    double total = cur.Cost + (entryDir >= 0 && cur.Dir != 4 && cur.Dir != entryDir ? bendCost : 0);
                    if (entryDir >= 0 && cur.Dir == (entryDir + 2) % 4) total += bendCost;
                    if (total < goalCost)
                    {
                        goalCost = total;
                        goal = cur;
                    }
                    continue;
                }

                for (int d = 0; d < 4; d++)
                {
                    if (cur.Dir != 4 && d == (cur.Dir + 2) % 4) continue;
                    int ix = cur.Ix + Dx[d], iy = cur.Iy + Dy[d];
                    if (ix < 0 || iy < 0 || ix >= nx || iy >= ny) continue;
                    if (blocked(ix, iy) || crosses(cur.Ix, cur.Iy, ix, iy)) continue;

                    double len = Math.Abs(xs[ix] - xs[cur.Ix]) + Math.Abs(ys[iy] - ys[cur.Iy]);
                    double cost = cur.Cost + len;
                    if (cur.Dir != 4 && d != cur.Dir) cost += bendCost;
                    if (monoX && Dx[d] != 0 && Math.Sign(xs[gx] - xs[cur.Ix]) == -Dx[d]) cost += 2 * len;
                    if (monoY && Dy[d] != 0 && Math.Sign(ys[gy] - ys[cur.Iy]) == -Dy[d]) cost += 2 * len;

                    int key = (iy * nx + ix) * 5 + d;
                    if (cost >= best[key]) continue;
                    best[key] = cost;
                    heap.Push(new State { Ix = ix, Iy = iy, Dir = d, Cost = cost, Prev = cur }, cost + H(xs, ys, ix, iy, gx, gy));
                }
            }

            if (goal == null) return null;
            var pts = new List<YPoint>();
            for (var st = goal; st != null; st = st.Prev) pts.Add(new YPoint(xs[st.Ix], ys[st.Iy]));
            pts.Reverse();
            return pts;
        }

        private static double H(List<double> xs, List<double> ys, int ix, int iy, int gx, int gy)
        {
            return Math.Abs(xs[gx] - xs[ix]) + Math.Abs(ys[gy] - ys[iy]);
        }

        private static void Orthogonalize(List<YPoint> pts)
        {
            for (int i = pts.Count - 1; i > 0; i--)
            {
                var a = pts[i - 1];
                var b = pts[i];
                if (a.X != b.X && a.Y != b.Y)
                {
                    // Keeps the segment next to an end point in line with that end point's stub.
                    pts.Insert(i, i == 1 ? new YPoint(b.X, a.Y) : new YPoint(a.X, b.Y));
                }
            }
        }

        /// <summary>Drops repeated points and points in the middle of a straight run.</summary>
        private static void Simplify(List<YPoint> pts)
        {
            for (int i = pts.Count - 2; i > 0; i--)
            {
                if (pts[i].Equals(pts[i + 1]))
                {
                    pts.RemoveAt(i);
                    continue;
                }
                var a = pts[i - 1];
                var b = pts[i];
                var c = pts[i + 1];
                bool straight = (a.X == b.X && b.X == c.X && (b.Y - a.Y) * (c.Y - b.Y) >= 0)
                    || (a.Y == b.Y && b.Y == c.Y && (b.X - a.X) * (c.X - b.X) >= 0);
                if (straight || a.Equals(b)) pts.RemoveAt(i);
            }
        }

        /// <summary>Binary min-heap ordered by a priority.</summary>
        private sealed class MinHeap<T>
        {
            private readonly List<KeyValuePair<double, T>> _items = new List<KeyValuePair<double, T>>();

            public int Count { get { return _items.Count; } }

            public void Push(T item, double priority)
            {
                _items.Add(new KeyValuePair<double, T>(priority, item));
                int i = _items.Count - 1;
                while (i > 0)
                {
                    int parent = (i - 1) / 2;
                    if (_items[parent].Key <= _items[i].Key) break;
                    var tmp = _items[parent];
                    _items[parent] = _items[i];
                    _items[i] = tmp;
                    i = parent;
                }
            }

            public T Pop(out double priority)
            {
                var top = _items[0];
                var last = _items[_items.Count - 1];
                _items.RemoveAt(_items.Count - 1);
                if (_items.Count > 0)
                {
                    _items[0] = last;
                    int i = 0;
                    while (true)
                    {
                        int l = 2 * i + 1, r = l + 1, m = i;
                        if (l < _items.Count && _items[l].Key < _items[m].Key) m = l;
                        if (r < _items.Count && _items[r].Key < _items[m].Key) m = r;
                        if (m == i) break;
                        var tmp = _items[m];
                        _items[m] = _items[i];
                        _items[i] = tmp;
                        i = m;
                    }
                }
                priority = top.Key;
                return top.Value;
            }
        }
    }
}
