/*
 * Clips lines and polygons to an axis-aligned rectangle held as two corner vectors. ClipLine
 * accepts a segment at once when both end outcodes are zero; otherwise it clips the segment
 * parametrically against the four edges and edits it in place. ClipPolygon clips a point list
 * against the left, right, bottom and top edges in turn, with each pass feeding the next. The
 * rectangle must be set through the constructor or SetBoundingRectangle before either call.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

using System;
using System.Drawing;
using System.Threading.Tasks;

namespace ZenbeNex.View
{
    public class ViewClipper
    {
        /// <summary>
        /// One edge test in ClipLine: p is the segment's direction component against the edge and q
        /// is the distance of its start from the edge. A false result rejects the segment.
        /// </summary>
        private delegate bool ClippingHandler(double p, double q);

        /// <summary>
        /// _clipMin holds the smaller X and Y and _clipMax the larger, as every edge and outcode
        /// test assumes.
        /// </summary>
        private Vector2D _clipMin, _clipMax;
        private const int Inside = 0;				// 0000
        private const int Left = 1;					// 0001
        private const int Right = 2;				// 0010
        private const int Bottom = 4;				// 0100
        private const int Top = 8;					// 1000

        private const int WindowEdgeLeft = 0;		// 0000
        private const int WindowEdgeRight = 1;		// 0001
        private const int WindowEdgeBottom = 2;		// 0010
        private const int WindowEdgeTop = 3;		// 0011

        private readonly double[] x = {1, 1};
        private readonly double[] y = {1, 1};
        /// <summary>
        /// Scratch arrays for ParallelComputeOutCode: the X and Y of two points, and their
        /// outcodes.
        /// </summary>
        private double[] _xs = new double[2];
        private double[] _ys = new double[2];
        private int[] _rs = new int[2];

        public ViewClipper()
        {
        }
        public ViewClipper(Vector2D start, Vector2D end)
        {
            _clipMin = start;
            _clipMax = end;
        }
        /// <summary>
        /// Yields the corners in this order: min, (max X, min Y), max, (min X, max Y).
        /// </summary>
        public IEnumerable<Vector2D> GetBoundingPolygon()
        {
            yield return _clipMin;
            yield return new Vector2D(_clipMax.X, _clipMin.Y);
            yield return _clipMax;
            yield return new Vector2D(_clipMin.X, _clipMax.Y);
        }
        public void SetBoundingRectangle(Vector2D start, Vector2D end)
        {
            _clipMin = start;
            _clipMax = end;
        }
        public void SetBoundingPolygon(IEnumerable<Vector2D> points)
        {
            // Only rectangular bounds are supported, so this always throws.
            throw new System.NotSupportedException("see Capabilities =)");
        }

        /// <summary>
        /// Returns false and leaves the line untouched when it misses the rectangle. Otherwise it
        /// returns true with the endpoints moved onto the edges they crossed. t0 and t1 start at 0
        /// and 1, and each edge test narrows them through the closure.
        /// </summary>
        public bool ClipLine(ref ILineSegment line)
        {
            double
                t0, t1,
                x0 = line.X1, y0 = line.Y1,
                x1 = line.X2, y1 = line.Y2;

            int outcode0 = ComputeOutCode(x0, y0);
            int outcode1 = ComputeOutCode(x1, y1);


            if (0 == (outcode0 | outcode1))
                return true;

            double dx = line.X2 - line.X1;
            double dy = line.Y2 - line.Y1;
            t0 = 0;
            t1 = 1;
            ClippingHandler clippingHandler = delegate(double p, double q)
                {
                    // A segment parallel to the edge (p = 0) survives only if its start lies on
                    // the inner side (q >= 0).
                    if (p == 0)
                    {
                        if (q < 0)
                            return false;
                    }
                    else
                    {
                        // Entering edges (p < 0) raise t0 and leaving edges (p > 0) lower t1, and
                        // the segment is rejected once t0 would pass t1. For example, with a clip
                        // range of X 0..10 and a segment from X -5 to 5, the left test gives r =
                        // -5 / -10 = 0.5, so the new start is -5 + 0.5 * 10 = 0.
                        var r = q/p;
                        if (p < 0)
                        {
                            if (r > t1) return false;
                            if (r > t0) t0 = r;
                        }
                        else
                        {
                            if (r < t0) return false;
                            if (r < t1) t1 = r;
                        }
                    }
                    return true;
                };
            if (clippingHandler(-dx, line.X1 - _clipMin.X))
            {
                if (clippingHandler(dx, _clipMax.X - line.X1))
                {
                    if (clippingHandler(-dy, line.Y1 - _clipMin.Y))
                    {
                        if (clippingHandler(dy, _clipMax.Y - line.Y1))
                        {
                            // Both new ends are computed from the original X1 and Y1 before either
                            // is written back.
                            if (t1 < 1)
                            {
                                x1 = line.X1 + t1*dx;
                                y1 = line.Y1 + t1*dy;
                            }
                            if (t0 > 0)
                            {
                                x0 = line.X1 + t0*dx;
                                y0 = line.Y1 + t0*dy;
                            }
                            line.X1 = x0;
                            line.Y1 = y0;
                            line.X2 = x1;
                            line.Y2 = y1;
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Each pass walks only the pairs vertex and vertex + 1, so the closing side is clipped
        /// only if the list ends with its first point. Both ends of each kept segment are added, so
        /// the result can repeat points. An empty input gives an empty array.
        /// </summary>
        public PointF[] ClipPolygon(PointD[] polygon)
        {
            var inputPolygon = polygon.ToList();
            var clippingedPolygon = new List<PointD>();
            for (var windowEdgeType = 0; windowEdgeType <= 3; windowEdgeType++)
            {
                double px = 0, py = 0;
                var npoints = inputPolygon.Count;
                var numPointOutOfRange = 0;
                for (var vertex = 0; vertex < npoints - 1; vertex++)
                {
                    var x1 = inputPolygon[vertex].X;
                    var y1 = inputPolygon[vertex].Y;
                    var x2 = inputPolygon[vertex + 1].X;
                    var y2 = inputPolygon[vertex + 1].Y;
                    var condition = GetCondition(x1, y1, x2, y2, windowEdgeType);
                    switch (condition)
                    {
                        case 1:		// Out -> In ; find intersection and add both intersection point and next point
                            GetIntersection(windowEdgeType, x1, y1, x2, y2, out px, out py);
                            clippingedPolygon.Add(new PointD(px, py));
                            clippingedPolygon.Add(new PointD(x2, y2));
                            break;
                        case 2:		// In -> In ; add current and next point
                            clippingedPolygon.Add(new PointD(x1, y1));
                            clippingedPolygon.Add(new PointD(x2, y2));
                            numPointOutOfRange++;
                            break;
                        case 3:		// In -> Out ; find intersection and add current point
                            GetIntersection(windowEdgeType, x1, y1, x2, y2, out px, out py);
                            clippingedPolygon.Add(new PointD(x1, y1));
                            clippingedPolygon.Add(new PointD(px, py));
                            break;
                        case 4:		// Out -> Out ; add nothing
                            break;
                    }
                }
                // On the first pass, when every segment was In to In, the polygon is kept
                // unchanged for this edge and the other edges still clip it.
                if (windowEdgeType == 0 && numPointOutOfRange == npoints - 1)
                {
                    clippingedPolygon.Clear();
                    continue;
                }
                // Appends the first point so that the next pass also clips the side running back
                // from the last point to the first.
                if (clippingedPolygon.Count > 0)
                    clippingedPolygon.Add(new PointD(clippingedPolygon[0]));
                inputPolygon = new List<PointD>(clippingedPolygon);
                clippingedPolygon.Clear();
            }
            var ret = new List<PointF>();
            foreach (var p in inputPolygon)
            {
                ret.Add(new PointF((float)p.X, (float)p.Y));
            }
            return ret.ToArray();

        }
        public override string ToString()
        {
            return "Liang-Barsky algorithm";
        }

        /// <summary>
        /// A point exactly on an edge counts as outside, because every comparison is strict.
        /// </summary>
        private bool PointInWindow(double x, double y, int we)
        {
            if (we == WindowEdgeLeft) return x > _clipMin.X;
            if (we == WindowEdgeRight) return x < _clipMax.X;
            if (we == WindowEdgeBottom) return y < _clipMax.Y;
            return y > _clipMin.Y;
        }

        /// <summary>
        /// Returns 1 for outside to inside, 2 for both inside, 3 for inside to outside and 4 for
        /// both outside.
        /// </summary>
        private int GetCondition(double x1, double y1, double x2, double y2, int we)
        {
            var p1 = PointInWindow(x1, y1, we);
            var p2 = PointInWindow(x2, y2, we);
            if (p1 == false && p2 == true) return 1;
            if (p1 == true && p2 == true) return 2;
            if (p1 == true && p2 == false) return 3;
            return 4;
        }

        /// <summary>
        /// Only segments that straddle the edge reach this method. A vertical segment can straddle
        /// only the bottom or top edge, where it keeps x1. A horizontal segment can straddle only
        /// the left or right edge, where its slope is 0, so y stays at y1.
        /// </summary>
        private void GetIntersection(int we, double x1, double y1, double x2, double y2, out double x, out double y)
        {
            var slope = 0.0;
            if (x2 != x1)	// !=
                slope = (y2 - y1) / (x2 - x1);
            if (we == WindowEdgeLeft)	// left
            {
                x = _clipMin.X;
                y = y1 + slope * (x - x1);
            }
            else if (we == WindowEdgeRight)	// right
            {
                x = _clipMax.X;
                y = y1 + slope * (x - x1);
            }
            else if (we == WindowEdgeBottom)	// bottom
            {
                y = _clipMax.Y;
                if (x1 != x2)
                    x = x1 + (1 / slope) * (y - y1);
                else
                    x = x1;
            }
            else	// top
            {
                y = _clipMin.Y;
                if (x1 != x2)
                {
                    x = x1 + (1 / slope) * (y - y1);
                }
                else
                {
                    x = x1;
                }
            }
        }
        /// <summary>
        /// Computes, in parallel, the outcodes of the two points in _xs and _ys into _rs, using the
        /// same bit rules as ComputeOutCode.
        /// </summary>
        private void ParallelComputeOutCode()
        {
            Parallel.For(0, 2, (i) =>
                {
                    var caseValue = 0;
                    if (_xs[i] < _clipMin.X) caseValue |= Left;
                    else if (_xs[i] > _clipMax.X) caseValue |= Right;
                    if (_ys[i] < _clipMin.Y) caseValue |= Bottom;
                    else if (_ys[i] > _clipMax.Y) caseValue |= Top;
                    _rs[i] = caseValue;
                });
        }

        /// <summary>
        /// Left and Right exclude each other, as do Bottom and Top. With X 0..10 and Y 0..10, the
        /// point (-1, 20) gives Left | Top = 9.
        /// </summary>
        private int ComputeOutCode(double x, double y)
        {
            var caseValue = 0;
            if (x < _clipMin.X) caseValue |= Left;
            else if (x > _clipMax.X) caseValue |= Right;
            if (y < _clipMin.Y) caseValue |= Bottom;
            else if (y > _clipMax.Y) caseValue |= Top;
            return caseValue;
        }
    }
}
