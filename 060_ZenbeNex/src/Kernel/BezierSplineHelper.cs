using System;

using Lemonade.Mathmatics;

namespace ZenbeNex.Kernel
{
    /// <summary>
    /// Builds an open smooth curve through the knots as a chain of cubic Bezier segments, one
    /// segment per pair of neighbouring knots.
    /// </summary>
    public static class BezierSplineHelper
    {
        #region 生成贝塞尔曲线样条曲线点集

        /// <summary>
        /// 生成贝塞尔曲线样条曲线点集
        /// </summary>
        /// <param name="knots">点集</param>
        /// <returns>样条曲线点集(n*4个点)</returns>
        public static PointD[] GetBezierSplinePoints(PointD[] knots)
        {
            // Calculate Bezier curve control points.

            PointD[] firstControlPoints;
            PointD[] secondControlPoints;
            // Throws for a null array or for fewer than two knots.
            GetCurveControlPoints(knots, out firstControlPoints, out secondControlPoints);

            // Four points per segment: start knot, two control points, end knot. The end knot of
            // one group repeats as the start of the next, so three knots give eight points.
            PointD[] result = new PointD[(firstControlPoints.Length * 4)];
            for (int i = 0; i < firstControlPoints.Length; ++i)
            {
                int j = 4 * i;
                result[j] = new PointD(knots[i]);
                result[j + 1] = new PointD(firstControlPoints[i]);
                result[j + 2] = new PointD(secondControlPoints[i]);
                result[j + 3] = new PointD(knots[i + 1]);
            }
            return result;
        }

        /// <summary>
        /// 生成贝塞尔曲线控制点集
        /// </summary>
        /// <param name="knots">点集</param>
        /// <param name="firstControlPoints">第一曲线控制点集</param>
        /// <param name="secondControlPoints">第二曲线控制点集</param>
        public static void GetCurveControlPoints(PointD[] knots, out PointD[] firstControlPoints, out PointD[] secondControlPoints)
        {
            if (knots == null)
                throw new ArgumentNullException("knots");

            // N 项数
            int n = knots.Length - 1;

            if (n < 1)
                throw new ArgumentException("At least two knot points required", "knots");

            // Two knots: the controls sit at one third and two thirds of the chord, so the curve
            // is the straight line. For (0,0) and (3,0) they are (1,0) and (2,0).
            if (n == 1)
            { // 2-points, special case: 弦
                // Calculate first Bezier control points
                // Right hand side vector
                firstControlPoints = new PointD[1];

                // Set right hand side X values
                firstControlPoints[0].X = (2.0D * knots[0].X + knots[1].X) / 3.0D;

                // Set right hand side Y values
                firstControlPoints[0].Y = (2.0D * knots[0].Y + knots[1].Y) / 3.0D;

                // Calculate second Bezier control points
                secondControlPoints = new PointD[1];
                secondControlPoints[0].X = 2.0D * firstControlPoints[0].X - knots[0].X;
                secondControlPoints[0].Y = 2.0D * firstControlPoints[0].Y - knots[0].Y;

                return;
            }
            else
            {
                // Calculate first Bezier control points
                // Right hand side vector
                double[] rhs = new double[n];

                // Set right hand side X values
                int ix = 1;
                // With two segments this loop is skipped and only the first and last entries are
                // set.
                for (; ix < n - 1; ++ix)
                    rhs[ix] = 4.0D * knots[ix].X + 2.0D * knots[ix + 1].X;

                rhs[0] = knots[0].X + 2.0D * knots[1].X;
                // The first and last rows come from the end conditions of the open curve; the rows
                // between come from matching slope and curvature at the inner knots.
                rhs[n - 1] = (8.0D * knots[n - 1].X + knots[n].X) / 2.0D;

                // Get first control points X-values
                double[] x = GetFirstControlPoints(rhs);
                // Set right hand side Y values
                ix = 1;
                for (; ix < n - 1; ++ix)
                    rhs[ix] = 4.0D * knots[ix].Y + 2.0D * knots[ix + 1].Y;

                rhs[0] = knots[0].Y + 2.0D * knots[1].Y;
                rhs[n - 1] = (8.0D * knots[n - 1].Y + knots[n].Y) / 2.0D;

                // Get first control points Y-values
                double[] y = GetFirstControlPoints(rhs);
                // Fill output arrays.
                firstControlPoints = new PointD[n];
                secondControlPoints = new PointD[n];

                ix = 0;
                for (; ix < n; ++ix)
                {
                    // First control point
                    firstControlPoints[ix] = new PointD(x[ix], y[ix]);

                    // Second control point
                    if (ix < n - 1)
                        secondControlPoints[ix] = new PointD(2.0D * knots[ix + 1].X - x[ix + 1], 2.0 * knots[ix + 1].Y - y[ix + 1]);
                    else
                        secondControlPoints[ix] = new PointD((knots[n].X + x[n - 1]) / 2.0D, (knots[n].Y + y[n - 1]) / 2.0D);
                }
            }
        }
        #endregion

        #region 解线性方程组(点集以及控制点集)

        /// <summary>
        /// 解线性方程组(点集以及控制点集)
        /// </summary>
        /// <param name="rhs">点集</param>
        /// <returns>控制点集</returns>
        private static double[] GetFirstControlPoints(double[] rhs)
        {
            // Solves a tridiagonal system with 1 off the diagonal and 2, 4 ... 4, 3.5 on it, by
            // forward elimination then back substitution. rhs must hold at least one value.
            int n = rhs.Length;
            double[] x = new double[n];
            // Solution vector.
            double[] tmp = new double[n];
            // Temp workspace.

            double b = 2.0D;
            x[0] = rhs[0] / b;
            int i = 1;
            for (; i < n; ++i) // Decomposition and forward substitution.
            {
                tmp[i] = 1 / b;
                b = (i < n - 1 ? 4.0D : 3.5) - tmp[i];
                x[i] = (rhs[i] - x[i - 1]) / b;
            }
            i = 1;
            for (; i < n; ++i)
                x[n - i - 1] -= tmp[n - i] * x[n - i]; // Backsubstitution.

            return x;
        }
        #endregion

        #region 根据贝塞尔控制点生成相应的点坐标
        /// <summary>
        /// ctlPoints needs at least four entries, and only the first four are read. As t runs from
        /// 0 to 1, the result moves from the first point to the fourth.
        /// </summary>
        public static PointD GetPoint(ref PointD[] ctlPoints, double t)
        {
            double x = GetPoint(ctlPoints[0].X, ctlPoints[1].X, ctlPoints[2].X, ctlPoints[3].X, t);
            double y = GetPoint(ctlPoints[0].Y, ctlPoints[1].Y, ctlPoints[2].Y, ctlPoints[3].Y, t);
            return new PointD(x, y);
        }

        private static double GetPoint(double p1, double p2, double p3, double p4, double t)
        {
            // Cubic Bernstein form; at t 0.5 the points are weighted 1/8, 3/8, 3/8 and 1/8.
            return (1 - t) * (1 - t) * (1 - t) * p1 + 3 * (1 - t) * (1 - t) * t * p2 + 3 * (1 - t) * t * t * p3 + t * t * t * p4;
        }
        #endregion
    }
}
