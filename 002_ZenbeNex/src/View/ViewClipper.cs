/*
 * Clips drawing geometry to an axis-aligned window held as a min corner and a max corner. A line
 * segment is trimmed in place by a parametric clip against the four sides, after a quick accept
 * when both end outcodes are zero. A polygon is cut against each side in turn, and each pass feeds
 * the next. The window must be set through the constructor or SetBoundingRectangle before
 * clipping.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

namespace ZenbeNex.View
{
    public class ViewClipper
    {
        #region - Constructor -

        public ViewClipper()
        {

        }

        public ViewClipper(Vector2D start, Vector2D end)
        {
            _clipMin = start;
            _clipMax = end;
        }
        #endregion
        #region - Functions -

        /// <summary>
        /// Yields the corners in order min, (maxX, minY), max, (minX, maxY), walking round the
        /// rectangle.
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
            // Always throws; only rectangular windows are handled.
            throw new NotSupportedException("see Capabilities =)");
        }

        #region Cohen-Sutherland algorithm
        /// <summary>
        /// Outcode bits are combined with OR, so a point that is both left and below gets 5.
        /// </summary>
        const int Inside = 0;
        const int Left = 1;
        const int Right = 2;
        const int Bottom = 4;
        const int Top = 8;

        /// <summary>
        /// Side indices used by the polygon clipper's loop over values 0 to 3.
        /// </summary>
        const int WindowEdgeLeft = 0;
        const int WindowEdgeRight = 1;
        const int WindowEdgeBottom = 2;
        const int WindowEdgeTop = 3;

        public bool ClipLine(ref ILineSegment line)
        {
            double x1 = line.X1;
            double y1 = line.Y1;
            double x2 = line.X2;
            double y2 = line.Y2;
            int outCode1 = ComputeOutCode(x1, y1);
            int outCode2 = ComputeOutCode(x2, y2);


            // Two zero outcodes mean both ends are inside, and the line is accepted unchanged.
            // Other lines, including those wholly outside, go through the parametric tests below.
            if ((outCode1 | outCode2) == Inside)
            {
                return true;
            }

            double deltaX, deltaY;
            deltaX = line.X2 - line.X1;
            deltaY = line.Y2 - line.Y1;

            // t runs from 0 at the first end to 1 at the second; each side can only narrow this
            // range.
            double tMinimum = 0.0;
            double tMaximum = 1.0;
            // p is the line's direction along a side's outward normal and q is the start point's
            // distance inside that side. When p is zero the line is parallel to the side and is
            // rejected if it lies outside (q < 0). Otherwise q/p is the crossing parameter: p < 0
            // raises the entry limit, p > 0 lowers the exit limit, and the line is rejected when
            // the range empties.
            ClippingHandler clip = (directedProjection, directedDistance) =>
            {
                if (directedProjection == 0.0)
                {
                    if (directedDistance < 0.0) return false;
                }
                else
                {
                    double location = directedDistance / directedProjection;
                    if (directedProjection < 0.0)
                    {
                        if (location > tMaximum) return false;
                        if (location > tMinimum) tMinimum = location;
                    }
                    else
                    {
                        if (location < tMinimum) return false;
                        if (location < tMaximum) tMaximum = location;
                    }
                }
                return true;
            };

            // Example with a 0 to 10 window and the line (-5, 5) to (5, 5): the left test gives t
            // = -5 / -10 = 0.5, so tMinimum becomes 0.5. The right test gives 1.5, with no change.
            // Both y tests are parallel with q 5 and pass. The result is (0, 5) to (5, 5).
            if (clip(-deltaX, x1 - _clipMin.X))
            {
                if (clip(deltaX, _clipMax.X - x1))
                {
                    if (clip(-deltaY, y1 - _clipMin.Y))
                    {
                        if (clip(deltaY, _clipMax.Y - y1))
                        {
                            // tMaximum is applied first because it needs the unmoved x1 and y1.
                            if (tMaximum < 1.0)
                            {
                                x2 = x1 + tMaximum * deltaX;
                                y2 = y1 + tMaximum * deltaY;
                            }
                            if (tMinimum > 0.0)
                            {
                                x1 += tMinimum * deltaX;
                                y1 += tMinimum * deltaY;
                            }

                            // Writing through the ref parameter changes the caller's segment; a
                            // false result leaves it untouched.
                            line.X1 = x1;
                            line.Y1 = y1;
                            line.X2 = x2;
                            line.Y2 = y2;

                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// For each of the four sides, consecutive points j and j+1 are classified against that
        /// side, and the points kept become the input for the next side. After each side, the first
        /// output point is appended again to close the list.
        /// </summary>
        public PointF[] ClipPolygon(PointD[] polygon)
        {
            var cpoly = polygon.ToList();

            var result = new List<PointD>();
            for (int edge = 0; edge < 4; edge++)
            {
                double x = 0;
                double y = 0;
                int npoly = cpoly.Count; // total poly point count
                int insideCount = 0;

                // Only pairs up to npoly-1 are visited, so the wrap from the last point to the
                // first is clipped only if the caller repeats the first point at the end.
                for (int j = 0; j < npoly - 1; j++)
                {
                    double x1 = cpoly[j].X; // current x
                    double y1 = cpoly[j].Y; // current y
                    double x2 = cpoly[j + 1].X; // next x
                    double y2 = cpoly[j + 1].Y; // next y
                    // Both-inside pairs add both points, so shared vertices appear twice in the
                    // output.
                    int condition = GetCondition(x1, y1, x2, y2, edge);
                    if (condition == 1)
                    {
                        // Cond 1, if (i == s && p == i ) add VertexC1, Vertex2
                        GetIntersection(edge, x1, y1, x2, y2, out x, out y);
                        result.Add(new PointD(x, y));
                        result.Add(new PointD(x2, y2));
                    }
                    else if (condition == 2)
                    {
                        // Cond 2, if (i != s && p == i ) add vertex2
                        result.Add(new PointD(x1, y1));
                        result.Add(new PointD(x2, y2));
                        insideCount++;
                    }
                    else if (condition == 3)
                    {
                        // Cond 3, if (i != s && p != i ) add intersection
                        GetIntersection(edge, x1, y1, x2, y2, out x, out y);
                        result.Add(new PointD(x1, y1));
                        result.Add(new PointD(x, y));
                        
                    }
                    else if (condition == 4)
                    {
                        // Cond 4, if (i ==s && p != i ) add nothing
                    }
                }
                //all edges are inside. no clipping done.
                if (edge == 0 && insideCount == npoly - 1)
                {
                    result.Clear();
                    continue;
                }
                // The closing point is a copy of the first output point.
                if(result.Count > 0) result.Add(new PointD(result[0]));
                cpoly = new List<PointD>(result);
                result.Clear();
            }

            // Coordinates are narrowed to float for drawing.
            var localPts = new List<PointF>();
            foreach (PointD pt in cpoly)
            {
               
                localPts.Add(new PointF((float)pt.X, (float)pt.Y));
            }

            return localPts.ToArray();
        }

    

        #endregion
        #region - Method Overriding -
        /// <summary>
        /// Returns a fixed name for the line clipping method used by ClipLine.
        /// </summary>
        public override string ToString()
        {
            return "Liang-Barsky algorithm";
        }

        #endregion

        #region - Handles -
        private delegate bool ClippingHandler(double p, double q);
        #endregion
        #endregion

        #region
        /// <summary>
        /// Tests a single side with strict comparisons, so a point exactly on it counts as outside.
        /// The bottom case keeps y below max Y, and the final case keeps y above min Y.
        /// </summary>
        bool PointInWindow(double x, double y, int we)
        {
            if(we == WindowEdgeLeft) return x > _clipMin.X;
            if (we == WindowEdgeRight) return x < _clipMax.X;
            if (we == WindowEdgeBottom) return y < _clipMax.Y;
            return y > _clipMin.Y;
        }

        /// <summary>
        /// 1 means outside to inside, 2 both inside, 3 inside to outside, and 4 both outside.
        /// </summary>
        int GetCondition(double x1, double y1, double x2, double y2, int we)
        {
            bool b1 = PointInWindow(x1, y1, we);
            bool b2 = PointInWindow(x2, y2, we);
            if (!b1 && b2) return 1; 
            else if (b1 && b2) return 2; 
            else if (b1 && !b2) return 3; 
            else return 4; 
        }

        /// <summary>
        /// Finds where the segment's line meets one side, using its slope m. For left and right, x
        /// is fixed at the side and y = y1 + m(x - x1). For the other two sides, y is fixed and x =
        /// x1 + (y - y1)/m, or x1 for a vertical segment. For example, (0, 0) to (10, 10) against a
        /// right side at x 8 gives m 1 and y 8.
        /// </summary>
        void GetIntersection(int we, double x1, double y1, double x2, double y2, out double x, out double y)
        {
            double m = 0;
            if (x2 != x1) m = (y2 - y1) / (x2 - x1);

            if (we == WindowEdgeLeft)
            {
                x = _clipMin.X;
                y = y1 + m * (x - x1);
            }
            else if (we == WindowEdgeRight)
            {
                x = _clipMax.X;
                y = y1 + m * (x - x1);
            }
            else if (we == WindowEdgeBottom)
            {
                y = _clipMax.Y;
                if (x1 != x2) x = x1 + ((float)1.0 / m) * (y - y1);
                else x = x1;
            }
            else
            {
                y = _clipMin.Y;
                if (x1 != x2)
                {
                    x = x1 + (1.0 / m) * (y - y1);
                }
                else
                {
                    x = x1;
                }
            }
        }

        #endregion

        #region Private
        /// <summary>
        /// Writes outcodes for the two points in _xs and _ys into _rs, one point per parallel
        /// iteration, with the same tests as ComputeOutCode.
        /// </summary>
        void ParallelComputeOutCode()
        {
            Parallel.For(0, 2, i =>
            {
                var code = Inside;          // initialised as being inside of clip window

                if (_xs[i] < _clipMin.X) code |= Left;      // to the left of clip window
                else if (_xs[i] > _clipMax.X) code |= Right;   // to the right of clip window
                if (_ys[i] < _clipMin.Y) code |= Bottom;       // below the clip window
                else if (_ys[i] > _clipMax.Y) code |= Top;    // above the clip window

                _rs[i] = code;
            });
        }

        /// <summary>
        /// Left and right exclude each other, as do bottom and top, so at most two bits are set.
        /// Points on the border count as inside. For example, x below min X with y above max Y
        /// gives 1 | 8 = 9.
        /// </summary>
        int ComputeOutCode(double x, double y)
        {
            int code = Inside;          // initialised as being inside of clip window

            if (x < _clipMin.X)           // to the left of clip window
                code |= Left;
            else if (x > _clipMax.X)      // to the right of clip window
                code |= Right;
            if (y < _clipMin.Y)           // below the clip window
                code |= Bottom;
            else if (y > _clipMax.Y)      // above the clip window
                code |= Top;

            return code;
        }

        #endregion
        double[] x = new[] { 1d, 1d };
        double[] y = new[] { 1d, 1d };
        /// <summary>
        /// Inputs and results for the parallel outcode routine, one slot for each end point.
        /// </summary>
        readonly double[] _xs = new double[2];
        readonly double[] _ys = new double[2];
        readonly int[] _rs = new int[2];
        #region - Members -
        /// <summary>
        /// The comparisons throughout assume _clipMin holds the smaller coordinate on both axes.
        /// </summary>
        private Vector2D _clipMin;
        private Vector2D _clipMax;
        #endregion
    }

}
