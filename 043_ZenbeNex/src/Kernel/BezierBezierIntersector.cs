/*
 * Splits two cubic Bezier curves at the points where they cross. FindIntersections first checks
 * whether the control-point bounding boxes overlap. It then runs RecursivelyIntersect, which
 * halves each curve down to its own depth (taken from the curve's second differences) and
 * intersects the straight chords of the final pieces. The matching parameter pairs go into a 2 by
 * 9 array, ended by -1. Intersect walks these parameters in order and cuts each curve with
 * ParameterSplitSubBeziers. The left piece goes into a result slot, and the curve passed in as
 * pivot is rewritten to hold the remaining right piece, which the next cut works on.
 */
using System;
using System.Collections.Generic;
using Lemonade.Mathmatics;

namespace ZenbeNex.Kernel
{
    #region BEZIER BEZIER INTERSECTION

    /// <summary>
    /// 这个类用来求两条贝塞曲线的交点
    /// </summary>
    public class BezierBezierIntersector
    {
        #region private Fileds

        // 所有边界盒框相交的情况下返回一个两行9列的二维数组，其中
        // 第一行表示的第一条曲线与第二条曲线交点处，第一条曲线所被分割的参数值，
        // 第二行表示的是第二条曲线与第一条曲线，第二条曲线被分割的参数值
        // 如果不存在用-1来表示

        private readonly Bezier m_bezier0;
        private readonly Bezier m_bezier1;
        /// <summary>
        /// Scales the flatness estimate in FindIntersections, so every computed depth grows by the
        /// base-4 logarithm of this factor.
        /// </summary>
        private const long INV_EPS = 16384;

        #endregion

        #region Construction

        /// <summary>
        /// 贝塞曲线求交点的一个类
        /// </summary>
        public BezierBezierIntersector(Bezier bzr0, Bezier bzr1)
        {
            this.m_bezier0 = bzr0;
            this.m_bezier1 = bzr1;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Intersect sets this only when at least one crossing was found, to the crossing count
        /// plus one. With no crossing it keeps its earlier value, which is zero on a new object.
        /// </summary>
        public int NumberOfSubBeziers { get; private set; }

        #endregion

        /// <summary>
        /// Find the intersections in the Bezier Object.
        /// </summary>
        public Bezier[,] Intersect()
        {
            // Two rows of ten slots hold up to nine left pieces cut at crossings, plus the final
            // remainder of each curve.
            var subs = new Bezier[2, 10];

            for (var j = 0; j < 2; j++)
                for (var i = 0; i < 10; i++)
                    subs[j, i] = new Bezier();

            // Row 0 holds the first curve's parameters and row 1 the second's. Both are ordered,
            // and the list ends with -1 when fewer than nine crossings were found.
            var param = FindIntersections(m_bezier0, m_bezier1);
            var ii = 0;

            // Real parameters lie in [0,1] and the end marker is -1, so comparing with -0.5
            // separates them.
            if (param[0, 0] > -0.5)
            {
                // The first cut uses the raw parameter, because the curve still covers [0,1].
                // After it, the stored curve covers [p0,1].
                ParameterSplitSubBeziers(param[0, 0], m_bezier0, subs[0, 0]);
                ParameterSplitSubBeziers(param[1, 0], m_bezier1, subs[1, 0]);

                ii++;

                while ((ii < 9) && (param[0, ii] > -.5))
                {
                    // Konvertiere Parameter
                    var t = (param[0, ii] - param[0, ii - 1]) / (1.0 - param[0, ii - 1]);
                    // The remaining curve covers [p(i-1),1], so the global parameter is rescaled
                    // onto it. For crossings at 0.2 and 0.6, the second cut falls at
                    // (0.6-0.2)/(1-0.2) = 0.5 of the remainder.
                    ParameterSplitSubBeziers(t, m_bezier0, subs[0, ii]);

                    t = (param[1, ii] - param[1, ii - 1]) / (1.0 - param[1, ii - 1]);
                    ParameterSplitSubBeziers(t, m_bezier1, subs[1, ii]);

                    ii++;
                }
            }

            // What is left after the last cut, or the whole curve when there was no crossing,
            // fills the slot after the last left piece.
            subs[0, ii] = m_bezier0;
            subs[1, ii] = m_bezier1;

            if (ii > 0)
                NumberOfSubBeziers = ii + 1;

            return subs;
        }

        #region Private Method list

        /// <summary>
        /// Compares axis-aligned boxes around the four control points of each curve. A cubic lies
        /// inside the hull of its control points, so disjoint boxes prove the curves do not meet.
        /// Boxes that only touch count as overlapping, because the comparison is strict.
        /// </summary>
        private bool IsIntersectBoundBox(Bezier bzr0, Bezier bzr1)
        {
            var minx = new double();              // minimum x Koordinate of all control points of the first curve
            var maxx = new double();              // maximum x Koordinate of all Bezier Points of the first curve

            if (bzr0.P0.X > bzr0.P3.X)
            {
                minx = bzr0.P3.X;
                maxx = bzr0.P0.X;
            }
            else
            {
                minx = bzr0.P0.X;
                maxx = bzr0.P3.X;
            }

            // The endpoints seed the range. An inner control point can extend only one side, since
            // min never exceeds max, so else-if is enough.
            if (bzr0.P2.X < minx) minx = bzr0.P2.X;
            else if (bzr0.P2.X > maxx) maxx = bzr0.P2.X;

            if (bzr0.P1.X < minx) minx = bzr0.P1.X;
            else if (bzr0.P1.X > maxx) maxx = bzr0.P1.X;

            var miny = new double(); // minimum y Bezier Points
            var maxy = new double(); // maximum y Bezier Points

            if (bzr0.P0.Y > bzr0.P3.Y) { miny = bzr0.P3.Y; maxy = bzr0.P0.Y; } else { miny = bzr0.P0.Y; maxy = bzr0.P3.Y; }
            if (bzr0.P2.Y < miny) miny = bzr0.P2.Y;
            else if (bzr0.P2.Y > maxy) maxy = bzr0.P2.Y;
            if (bzr0.P1.Y < miny) miny = bzr0.P1.Y;
            else if (bzr0.P1.Y > maxy) maxy = bzr0.P1.Y;

            // bounding rectangle of Curve 2:
            var xMin2 = new double();         // x-min=xL or xR
            var xMax2 = new double();         // x-max=xL or xR
            if (bzr1.P0.X > bzr1.P3.X) { xMin2 = bzr1.P3.X; xMax2 = bzr1.P0.X; } else { xMin2 = bzr1.P0.X; xMax2 = bzr1.P3.X; }
            if (bzr1.P2.X < xMin2) xMin2 = bzr1.P2.X;
            else if (bzr1.P2.X > xMax2) xMax2 = bzr1.P2.X;
            if (bzr1.P1.X < xMin2) xMin2 = bzr1.P1.X;
            else if (bzr1.P1.X > xMax2) xMax2 = bzr1.P1.X;

            var yMin2 = new double();         // y-min=yL or yR
            var yMax2 = new double();         // y-max=yL or yR
            if (bzr1.P0.Y > bzr1.P3.Y) { yMin2 = bzr1.P3.Y; yMax2 = bzr1.P0.Y; } else { yMin2 = bzr1.P0.Y; yMax2 = bzr1.P3.Y; }
            if (bzr1.P2.Y < yMin2) yMin2 = bzr1.P2.Y;
            else if (bzr1.P2.Y > yMax2) yMax2 = bzr1.P2.Y;
            if (bzr1.P1.Y < yMin2) yMin2 = bzr1.P1.Y;
            else if (bzr1.P1.Y > yMax2) yMax2 = bzr1.P1.Y;

            if (minx > xMax2 || miny > yMax2 || xMin2 > maxx || yMin2 > maxy) return false;
            return true;
        }


        /// <summary>
        /// 通过递归细分两条曲线的方法求交点
        /// </summary>
        private void RecursivelyIntersect(Bezier bzr0, double t0, double t1, int depth, Bezier bzr1, double u0, double u1, int depth_1, double[,] pars, ref int index)
        {
            // [t0,t1] and [u0,u1] are the ranges that bzr0 and bzr1 cover on the original curves,
            // and depth and depth_1 are their remaining split budgets. A curve whose budget is
            // spent is passed on whole while the other keeps halving.
            if (depth > 0)
            {
                // The code pairs subs0[0] with [t0,tmid] and subs0[1] with [tmid,t1].
                var subs0 = bzr0.Split();
                var tmid = (t0 + t1) * 0.5;
                --depth;

                if (depth_1 > 0)
                {
                    var subs1 = bzr1.Split();
                    var umid = (u0 + u1) * 0.5;
                    --depth_1;

                    // All four pairings of halves are tried, and only those whose boxes overlap
                    // recurse. Hits are appended to pars in this visiting order rather than
                    // parameter order, which is why FindIntersections sorts them afterwards.
                    if (IsIntersectBoundBox(subs0[0], subs1[0]))
                        RecursivelyIntersect(subs0[0], t0, tmid, depth, subs1[0], u0, umid, depth_1, pars, ref index);

                    if (IsIntersectBoundBox(subs0[1], subs1[0]))
                        RecursivelyIntersect(subs0[1], tmid, t1, depth, subs1[0], u0, umid, depth_1, pars, ref index);

                    if (IsIntersectBoundBox(subs0[0], subs1[1]))
                        RecursivelyIntersect(subs0[0], t0, tmid, depth, subs1[1], umid, u1, depth_1, pars, ref index);

                    if (IsIntersectBoundBox(subs0[1], subs1[1]))
                        RecursivelyIntersect(subs0[1], tmid, t1, depth, subs1[1], umid, u1, depth_1, pars, ref index);
                }
                else
                {
                    if (IsIntersectBoundBox(subs0[0], bzr1))
                        RecursivelyIntersect(subs0[0], t0, tmid, depth, bzr1, u0, u1, depth_1, pars, ref index);

                    if (IsIntersectBoundBox(subs0[1], bzr1))
                        RecursivelyIntersect(subs0[1], tmid, t1, depth, bzr1, u0, u1, depth_1, pars, ref index);
                }
            }

            else
            {
                // bzr0's budget is spent, so only bzr1 keeps halving until its budget is gone too.
                if (depth_1 > 0)
                {
                    var subs1 = bzr1.Split();
                    var umid = (u0 + u1) * 0.5;
                    --depth_1;

                    if (IsIntersectBoundBox(bzr0, subs1[0]))
                        RecursivelyIntersect(bzr0, t0, t1, depth, subs1[0], u0, umid, depth_1, pars, ref index);

                    if (IsIntersectBoundBox(bzr0, subs1[1]))
                        RecursivelyIntersect(bzr0, t0, t1, depth, subs1[1], umid, u1, depth_1, pars, ref index);
                    return;
                }

                // Both pieces are now treated as straight chords from P0 to P3. Solving P0 + s*a =
                // c0 + t*b by Cramer's rule gives s along the first chord and t along the second.
                var ax = bzr0.P3.X - bzr0.P0.X;            // a = P3 - P0
                var ay = bzr0.P3.Y - bzr0.P0.Y;

                var bx = bzr1.P3.X - bzr1.P0.X;            // b = c3 - c0
                var by = bzr1.P3.Y - bzr1.P0.Y;

                var cx = bzr1.P0.X - bzr0.P0.X;            // c = c0 - P0
                var cy = bzr1.P0.Y - bzr0.P0.Y;

                var denom = bx * ay - by * ax;
                // Near-parallel chords, whose cross product falls below Epsilon, record no point.
                if (Math.Abs(1.0 + denom - 1.0) < Lemonade.Mathmatics.GeomDefine.Epsilon) return;

                var invDenom = 1.0 / denom;
                var s = (bx * cy - by * cx) * invDenom;
                var t = (ax * cy - ay * cx) * invDenom;

                // A hit counts only when it lies on both chord segments, with inclusive bounds.
                if (s < 0.0 || s > 1.0 || t < 0.0 || t > 1.0) return;

                // Maps the local s back to the original curve. For example, with range [0.5,0.75]
                // and s = 0.4 the stored value is 0.5 + 0.4*0.25 = 0.6.
                pars[0, index] = t0 + s * (t1 - t0);
                pars[1, index] = u0 + t * (u1 - u0);
                // index is shared by reference across the whole recursion and counts the hits
                // stored so far.
                ++index;
            }
        }



        /// <summary>
        /// 通过RecursivelyIntersect()方法求出交点处的参数值，存在两行的二维数组中，第一行存第一条曲线的参数值，第二行存第二条曲线的参数值
        /// </summary>
        public double[,] FindIntersections(Bezier bzr0, Bezier bzr1)
        {
            // Nine columns, one per stored hit.
            var parameters = new double[2, 9];
            var index = 0;

            if (IsIntersectBoundBox(bzr0, bzr1))
            {
                var error0 = new Vector2D();
                // The second differences P0-2P1+P2 and P1-2P2+P3 measure how far the control
                // polygon bends away from a straight line.
                error0 = Vector2D.Abs(bzr0.P2 - bzr0.P1 - (bzr0.P1 - bzr0.P0));

                var error1 = new Vector2D();
                error1 = Vector2D.Abs(bzr0.P3 - bzr0.P2 - (bzr0.P2 - bzr0.P1));


                var errorRoot0 = new Vector2D(0, 0);
                errorRoot0.X = error0.X > error1.X ? error0.X : error1.X;
                errorRoot0.Y = error0.Y > error1.Y ? error0.Y : error1.Y;

                var error2 = new Vector2D();
                error2 = Vector2D.Abs(bzr1.P2 - bzr1.P1 - (bzr1.P1 - bzr1.P0));

                var error3 = new Vector2D();
                error3 = Vector2D.Abs(bzr1.P3 - bzr1.P2 - (bzr1.P2 - bzr1.P1));


                var errorRoot1 = new Vector2D(0, 0);
                errorRoot1.X = error2.X > error3.X ? error2.X : error3.X;
                errorRoot1.Y = error2.Y > error3.Y ? error2.Y : error3.Y;


                // The larger coordinate of the componentwise maximum becomes the curve's flatness
                // estimate.
                var error = errorRoot0.X > errorRoot0.Y ? errorRoot0.X : errorRoot0.Y;
                var d025 = Math.Sqrt(2.0);


                int depth0;
                // A curve whose estimate is within Epsilon of zero gets depth 0 and is used as a
                // single chord.
                if (Math.Abs(error * 3.0 / 4.0 * d025 + 1 - 1) < GeomDefine.Epsilon)
                {
                    depth0 = 0;
                }
                else
                {
                    // Each halving cuts second differences by four, so depth is a base-4
                    // logarithm. For error = 1, log4(sqrt(2)*0.75*16384) = log4(17378) ≈ 7.04,
                    // which rounds up to 8, giving up to 256 pieces. A small estimate can give a
                    // zero or negative depth, which RecursivelyIntersect treats like zero.
                    depth0 = (int)Math.Ceiling(Math.Log(d025 * 6.0 / 8.0 * INV_EPS * error, 4));
                }

                error = errorRoot1.X > errorRoot1.Y ? errorRoot1.X : errorRoot1.Y;
                int depth1;
                if (Math.Abs(error * 3.0 / 4.0 * d025 + 1 - 1) < GeomDefine.Epsilon)
                {
                    depth1 = 0;
                }
                else
                {
                    depth1 = (int)Math.Ceiling(Math.Log(d025 * 6.0 / 8.0 * INV_EPS * error, 4));
                }

                // Both curves start out covering [0,1].
                RecursivelyIntersect(bzr0, 0.0, 1.0, depth0, bzr1, 0.0, 1.0, depth1, parameters, ref index);
            }

            // With fewer than nine hits, -1 in both rows marks the end. Nine hits leave no marker,
            // and Intersect stops at its own limit of nine.
            if (index < 9)
            {
                parameters[1, index] = parameters[0, index] = -1.0;
            }

            // Only the first index entries are ordered with RealComparer, so the marker stays in
            // place. Each row is reordered on its own.
            var temPar0 = new List<double>();
            for (var i = 0; i < 9; i++)
                temPar0.Add(parameters[0, i]);
            var comparer = new RealComparer();
            temPar0.Sort(0, index, comparer);
            for (var i = 0; i < 9; i++) parameters[0, i] = temPar0[i];

            var temPar1 = new List<double>();
            for (var i = 0; i < 9; i++)
                temPar1.Add(parameters[1, i]);
            temPar1.Sort(0, index, comparer);
            for (var i = 0; i < 9; i++) parameters[1, i] = temPar1[i];

            return parameters;
        }


        /// <summary>
        /// Split Bezier Curve at the count t and calculate the piece from beg at t.
        /// </summary>
        /// <param name="t">Parameter value in [0,1]. If you want to get a midpoint of a bezier curve just pass 0.5</param>
        /// <param name="pivot">Curve Object to split up.</param>
        /// <param name="left">Left side of curve from p0 to the point on curve at parameter value t.</param>
        private void ParameterSplitSubBeziers(double t, Bezier pivot, Bezier left)
        {
            // This is de Casteljau's method: each level blends neighbouring points of the level
            // above with weights (1-t, t). At t = 0.5 the first level is the midpoints of the
            // control polygon's legs.
            var t1 = 1.0 - t;
            var t2 = t;

            // use the Beziers array to calculate the new points
            var bp = new[]
            {
                new[] {new PointD(pivot.P0), new PointD(pivot.P1), new PointD(pivot.P2), new PointD(pivot.P3)},
                new[] {new PointD(0.0, 0.0), new PointD(0.0, 0.0), new PointD(0.0, 0.0)},
                new[] {new PointD(0.0, 0.0), new PointD(0.0, 0.0)},
                new[] {new PointD(0.0, 0.0)}
            };

            // Calculate all the new points along lines 
            bp[1][0].X = bp[0][0].X * t1 + bp[0][1].X * t2;
            bp[1][0].Y = bp[0][0].Y * t1 + bp[0][1].Y * t2;
            bp[1][1].X = bp[0][1].X * t1 + bp[0][2].X * t2;
            bp[1][1].Y = bp[0][1].Y * t1 + bp[0][2].Y * t2;
            bp[1][2].X = bp[0][2].X * t1 + bp[0][3].X * t2;
            bp[1][2].Y = bp[0][2].Y * t1 + bp[0][3].Y * t2;

            bp[2][0].X = bp[1][0].X * t1 + bp[1][1].X * t2;
            bp[2][0].Y = bp[1][0].Y * t1 + bp[1][1].Y * t2;
            bp[2][1].X = bp[1][1].X * t1 + bp[1][2].X * t2;
            bp[2][1].Y = bp[1][1].Y * t1 + bp[1][2].Y * t2;

            bp[3][0].X = bp[2][0].X * t1 + bp[2][1].X * t2;
            bp[3][0].Y = bp[2][0].Y * t1 + bp[2][1].Y * t2;

            // fill in the left curve with the new points
            left.P0 = new PointD(bp[0][0]);
            // The left piece takes the first point of each level, running from P0 to the point on
            // the curve.
            left.P1 = new PointD(bp[1][0]);
            left.P2 = new PointD(bp[2][0]);
            left.P3 = new PointD(bp[3][0]);

            // fill in the pivot point/curve with the new points
            pivot.P0 = new PointD(bp[3][0]);
            // The curve passed as pivot takes the last point of each level, running from the curve
            // point to the old P3. bp was copied from it beforehand, so overwriting does not
            // disturb the computation.
            pivot.P1 = new PointD(bp[2][1]);
            pivot.P2 = new PointD(bp[1][2]);
            pivot.P3 = new PointD(bp[0][3]);
        }

        #endregion
    }

    #endregion
}
