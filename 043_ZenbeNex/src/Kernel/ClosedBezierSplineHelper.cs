/*
 * Finds the control points for a closed, periodic cubic Bézier spline through a ring of knots,
 * where the last knot wraps around to the first. It builds one cyclic tridiagonal system and
 * solves it twice with Cyclic.Solve, first for the X values and then for the Y values. It then
 * derives each segment's second control point from the first one.
 */
using ZenbeNex.Util;
using Lemonade.Mathmatics;

namespace ZenbeNex.Kernel
{
    public static class ClosedBezierSplineHelper
    {
        public static void GetCurveControlPoints(PointD[] knots, out PointD[] firstControlPoints,
            out PointD[] secondControlPoints)
        {
            var numKnots = knots.Length;
            // Cyclic.Solve throws for fewer than three unknowns, so two or fewer knots return
            // empty arrays instead.
            if (numKnots <= 2)
            {
                firstControlPoints = new PointD[0];
                secondControlPoints = new PointD[0];
                return;
            }

            // X...
            var a = new double[numKnots];
            var b = new double[numKnots];
            var c = new double[numKnots];
            for (var i = 0; i < numKnots; i++)
            {
                a[i] = 1;
                b[i] = 4;
                c[i] = 1;
            }

            // Row i reads x[i-1] + 4x[i] + x[i+1] = 4K[i] + 2K[i+1], wrapping at both ends. If
            // every knot has X = 5, each row gives 6x = 30, so x = 5.
            var r = new double[numKnots];
            for (var i = 0; i < numKnots; i++)
            {
                var ix2 = (i == numKnots - 1) ? 0 : i + 1;
                r[i] = 4 * knots[i].X + 2 * knots[ix2].X;
            }

            var x = Cyclic.Solve(a, b, c, 1, 1, r);

            // Y...
            for (var i = 0; i < numKnots; i++)
            {
                var ix2 = (i == numKnots - 1) ? 0 : i + 1;
                r[i] = 4 * knots[i].Y + 2 * knots[ix2].Y;
            }

            var y = Cyclic.Solve(a, b, c, 1, 1, r);

            firstControlPoints = new PointD[numKnots];
            secondControlPoints = new PointD[numKnots];
            for (var i = 0; i < numKnots; i++)
            {
                firstControlPoints[i] = new PointD
                    (
                    x[i],
                    y[i]
                    );

                // The second control point mirrors x[i] through knot i, which keeps the tangent
                // continuous at each knot.
                secondControlPoints[i] = new PointD
                    (
                    2*knots[i].X - x[i],
                    2*knots[i].Y - y[i]
                    );
            }           
        }
    }
}
