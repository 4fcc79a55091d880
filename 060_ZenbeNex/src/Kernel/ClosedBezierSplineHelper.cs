/*
 * Computes control points for a closed cubic Bezier spline through the knots, where n knots give n
 * first and n second control points and the last knot pairs with the first. The x and y
 * coordinates are solved separately as cyclic systems through Cyclic.Solve, with diagonals 1, 4, 1
 * and corner entries 1.
 */
using Lemonade.Mathmatics;

namespace ZenbeNex.Kernel
{
    /// <summary>
    /// 闭合曲线贝塞尔曲线
    /// </summary>
    public static class ClosedBezierSplineHelper
    {
        public static void GetCurveControlPoints(PointD[] knots, out PointD[] firstControlPoints, out PointD[] secondControlPoints)
        {
            int n = knots.Length;

            // Cyclic.Solve needs more than two unknowns, so two or fewer knots give empty arrays
            // instead of an exception.
            if (n <= 2)
            {
                firstControlPoints = new PointD[0];
                secondControlPoints = new PointD[0];
                return;
            }

            double[] a = new double[n];
            double[] b = new double[n];
            double[] c = new double[n];
            int i = 0;
            for (; i < n; ++i)
            {
                a[i] = 1;
                b[i] = 4;
                c[i] = 1;
            }

            double[] r1 = new double[n];
            i = 0;
            int index;
            for (; i < n; ++i)
            {
                // The index wraps to 0 at the last knot; for example, with n = 4, i = 3 pairs knot
                // 3 with knot 0.
                index = i == (n - 1) ? 0 : i + 1;
                r1[i] = 4 * knots[i].X + 2 * knots[index].X;
            }

            double[] x = Cyclic.Solve(a, b, c, 1, 1, r1);

            i = 0;
            for (; i < n; ++i)
            {
                index = i == (n - 1) ? 0 : i + 1;
                r1[i] = 4 * knots[i].Y + 2 * knots[index].Y;
            }

            double[] y = Cyclic.Solve(a, b, c, 1, 1, r1);

            firstControlPoints = new PointD[n];
            secondControlPoints = new PointD[n];

            i = 0;
            for (; i < n; ++i)
            {
                firstControlPoints[i] = new PointD(x[i], y[i]);
                // The second point is the first one reflected through knot i; for example, knot
                // (2,0) with x,y = (3,1) gives (1,-1).
                secondControlPoints[i] = new PointD(2 * knots[i].X - x[i], 2 * knots[i].Y - y[i]);
            }
        }
    }
}
