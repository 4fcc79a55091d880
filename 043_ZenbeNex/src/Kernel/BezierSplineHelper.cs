using System;

using Lemonade.Mathmatics;

namespace ZenbeNex.Kernel
{
    /// <summary>
    /// Open smooth curve through the knots, with matching first and second derivatives at inner
    /// knots and zero second derivative at both ends.
    /// </summary>
    public static class BezierSplineHelper
    {
        public static PointD[] GetBezierSplinePoints(PointD[] knots)
        {
            PointD[] firstControlPoints;
            PointD[] secondControlPoints;
            GetCurveControlPoints(knots, out firstControlPoints, out secondControlPoints);

            // Four points per segment, so n knots give 4(n - 1) points, and each inner knot
            // appears twice. For example, 3 knots give 8 points.
            PointD[] pathPoints = new PointD[(firstControlPoints.Length) * 4];
            for (int i = 0; i < firstControlPoints.Length; i++)
            {
                var index = 4 * i;
                // 0 is being the main knot point.
                pathPoints[index] = new PointD(knots[i]);

                // 1 is the first probable direction.
                pathPoints[index + 1] = new PointD(firstControlPoints[i]);

                // 2 is then second probable direction.
                pathPoints[index + 2] = new PointD(secondControlPoints[i]);

                // 3 is the end point, wich is also the main knot point of the next segment if any.
                pathPoints[index + 3] = new PointD(knots[i + 1]);
            }

            return pathPoints;
        }

        public static void GetCurveControlPoints(PointD[] knots, out PointD[] firstControlPoints, out PointD[] secondControlPoints)
        {
            if (knots == null)
                throw new ArgumentNullException("knots");
            int n = knots.Length - 1;
            if (n < 1)
                throw new ArgumentException("At least two knot points required", "knots");
            // With two knots, the control points sit at 1/3 and 2/3 of the line. For example,
            // (0,0)-(3,0) gives (1,0) and (2,0).
            if (n == 1)
            { // Special case: Bezier curve should be a straight line.
                firstControlPoints = new PointD[1];
                // 3P1 = 2P0 + P3
                firstControlPoints[0].X = (2 * knots[0].X + knots[1].X) / 3;
                firstControlPoints[0].Y = (2 * knots[0].Y + knots[1].Y) / 3;

                secondControlPoints = new PointD[1];
                // P2 = 2P1 P0
                secondControlPoints[0].X = 2 * firstControlPoints[0].X - knots[0].X;
                secondControlPoints[0].Y = 2 * firstControlPoints[0].Y - knots[0].Y;
            }
            else
            {
                // Calculate first Bezier control points
                // Right hand side vector
                var rhs = new double[n];

                // Set right hand side X values
                for (int i = 1; i < n - 1; ++i)
                    rhs[i] = 4 * knots[i].X + 2 * knots[i + 1].X;
                // First row, 2*P1[0] + P1[1] = K0 + 2*K1, comes from zero curvature at the start.
                rhs[0] = knots[0].X + 2 * knots[1].X;
                // Last row is halved from 2*P1[n-2] + 7*P1[n-1] = 8*K[n-1] + K[n], so its
                // sub-diagonal stays 1, matching the 3.5 diagonal in GetFirstControlPoints.
                rhs[n - 1] = (8 * knots[n - 1].X + knots[n].X) / 2.0;
                // Get first control points X-values
                var x = GetFirstControlPoints(rhs);

                // Set right hand side Y values
                for (int i = 1; i < n - 1; ++i)
                    rhs[i] = 4 * knots[i].Y + 2 * knots[i + 1].Y;
                // rhs is reused for Y; x is unaffected because GetFirstControlPoints returns a new
                // array.
                rhs[0] = knots[0].Y + 2 * knots[1].Y;
                rhs[n - 1] = (8 * knots[n - 1].Y + knots[n].Y) / 2.0;
                // Get first control points Y-values
                var y = GetFirstControlPoints(rhs);

                // Fill output arrays.
                firstControlPoints = new PointD[n];
                secondControlPoints = new PointD[n];
                // An inner second point mirrors the next first point through the shared knot, so
                // tangents match. The last one uses the end condition (K[n] + P1[n-1])/2.
                for (int i = 0; i < n; ++i)
                {
                    // First control point
                    firstControlPoints[i] = new PointD(x[i], y[i]);

                    // Second control point
                    if (i < n - 1)
                        secondControlPoints[i] = new PointD(2 * knots[i + 1].X - x[i + 1], 2 * knots[i + 1].Y - y[i + 1]);
                    else
                        secondControlPoints[i] = new PointD((knots[n].X + x[n - 1]) / 2, (knots[n].Y + y[n - 1]) / 2);
                }
            }
        }

        /// <summary>
        /// Thomas algorithm: sub- and super-diagonals are 1, the diagonal is 2 in the first row, 4
        /// inside and 3.5 in the last. Needs n of at least 2.
        /// </summary>
        private static double[] GetFirstControlPoints(double[] rhs)
        {
            int n = rhs.Length;

            var x = new double[n]; // Solutionsulution vector.
            var tmp = new double[n]; // Temp workspace.

            double b = 2.0;
            x[0] = rhs[0] / b;
            for (int i = 1; i < n; ++i) // Decomposition and forward substitution.
            {
                tmp[i] = 1 / b;
                b = (i < n - 1 ? 4.0 : 3.5) - tmp[i];
                x[i] = (rhs[i] - x[i - 1]) / b;
            }
            for (int i = 1; i < n; i++)
                x[n - i - 1] -= tmp[n - i] * x[n - i]; // Backsubstitution.
            return x;
        }

        /// <summary>
        /// Needs four control points. t = 0 gives the first point and t = 1 the last; values
        /// outside [0,1] extrapolate.
        /// </summary>
        public static PointD GetPoint(ref PointD[] ctlPoints, double t)
        {
            double x = GetPoint(ctlPoints[0].X, ctlPoints[1].X, ctlPoints[2].X, ctlPoints[3].X, t);
            double y = GetPoint(ctlPoints[0].Y, ctlPoints[1].Y, ctlPoints[2].Y, ctlPoints[3].Y, t);
            return new PointD(x, y);
        }

        private static double GetPoint(double p1, double p2, double p3, double p4, double t)
        {
            // Bernstein weights; for example, t = 0.5 gives 1/8, 3/8, 3/8, 1/8.
            return ((1 - t) * (1 - t) * (1 - t)) * p1 + 3 * (1 - t) * (1 - t) * t * p2 + 3 * (1 - t) * t * t * p3 + t * t * t * p4;
        }
    }
}
