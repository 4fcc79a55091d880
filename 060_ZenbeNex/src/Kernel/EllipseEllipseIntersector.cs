/*
 * Finds where two ellipses cross and classifies how they relate. Find eliminates x between the two
 * conic equations to get a quartic in y and solves it. For each y root it solves ellipse0's
 * quadratic in x, keeps the candidates that evaluate near zero on both ellipses, and stores them
 * for GetQuantity and GetPoint. GetIntersectClassification works separately: it maps ellipse0 to
 * the unit circle, diagonalises ellipse1's quadratic form there, and compares the squared
 * distances of ellipse1's critical points from the origin with 1, using GetRoots and the bisection
 * helpers. RefinePoint is a standalone Newton-then-bisection search on ellipse0's angle parameter,
 * and both ellipses can be replaced between calls through the properties.
 */
namespace ZenbeNex.Kernel
{
    using System.Diagnostics;
    using System.Collections.Generic;
    using System;
    using ZenbeNex;
    using Lemonade.Mathmatics;
    using Lemonade.Mathmatics.RootSolver;

    public class EllipseEllipseIntersector
    {
        /// <summary>
        /// Relations reported by GetIntersectClassification; containment is decided from the
        /// extreme squared distances, and separation by whether ellipse0's centre lies outside
        /// ellipse1.
        /// </summary>
        public enum Classification
        {
            EC_ELLIPSES_SEPARATED,
            EC_ELLIPSES_INTERSECTING,
            EC_ELLIPSE0_CONTAINS_ELLIPSE1,
            EC_ELLIPSE1_CONTAINS_ELLIPSE0
        };

        private Ellipse2D m_ellipse0;

        private Ellipse2D m_ellipse1;

        /// <summary>
        /// Each of up to four quartic roots in y can yield up to two x values from the quadratic,
        /// so the eight slots hold those candidates that lie on both ellipses.
        /// </summary>
        private readonly Vector2D[] m_points = new Vector2D[8];

        private readonly bool[] m_transverse = new bool[8];

        /// <summary>
        /// Number of leading m_points slots filled by the last Find; it is reset to 0 at the start
        /// of Find, so it stays 0 when the quartic has no roots.
        /// </summary>
        private int m_quantity;

        /// <summary>
        /// Decimal digits requested from the root finders in Find; RefinePoint also uses it to
        /// decide how many bisection steps narrow its angle bracket to about 10^-DIGITS_ACCURACY.
        /// </summary>
        public int DIGITS_ACCURACY = 10;

        /// <summary>
        /// Backing field for IntersectionType; Find writes it only when the quartic has no real
        /// roots, setting it to Empty.
        /// </summary>
        private IntersectionType bp;

        public EllipseEllipseIntersector(Ellipse2D ellipse0, Ellipse2D ellipse1)
        {
            m_ellipse0 = ellipse0;
            m_ellipse1 = ellipse1;
        }

        /// <summary>
        /// Same as Find, including its side effects on the stored points and count.
        /// </summary>
        public bool Test()
        {
            return Find();
        }

        /// <summary>
        /// Returns false only when the quartic has no roots; otherwise it returns true even if no
        /// candidate passes the 1e-6 test, so callers must read GetQuantity for the number of
        /// points.
        /// </summary>
        public bool Find()
        {
            m_quantity = 0;
            // p[k] is the coefficient of y^k; see GetQuartic for how it is built.
            Polynomial polynomial = GetQuartic(m_ellipse0, m_ellipse1);
            FastPolynomialRootFinder polyRoot = new FastPolynomialRootFinder(1E-08);
            polyRoot.FindB(polynomial, DIGITS_ACCURACY);

            int numRoots = polyRoot.Count;
            double[] roots = polyRoot.GetRoots();

            if (numRoots == 0)
            {
                IntersectionType = IntersectionType.Empty;
                return false;
            }

            m_ellipse1.GetExtent(0);
            m_ellipse1.GetExtent(1);
            m_ellipse1.GetAxis(0);
            m_ellipse1.GetAxis(1);
            Vector2D diff = m_ellipse0.Center - m_ellipse1.Center;
            Matrix2 rotScaleMat = new Matrix2();
            m_ellipse1.GetM(ref rotScaleMat);

            Vector2D vector2 = rotScaleMat * diff;
            Vector2D vector3 = rotScaleMat * m_ellipse0.GetAxis(0);
            Vector2D vector4 = rotScaleMat * m_ellipse0.GetAxis(1);
            double[] c = new double[6];
            c[0] = vector2.DotProduct(diff) - 1.0;
            c[1] = 2.0 * m_ellipse0.GetExtent(0) * vector3.DotProduct(diff);
            c[2] = 2.0 * m_ellipse0.GetExtent(1) * vector4.DotProduct(diff);
            c[3] = m_ellipse0.GetExtent(0) * m_ellipse0.GetExtent(0) * vector3.DotProduct(m_ellipse0.GetAxis(0));
            c[4] = 2.0 * m_ellipse0.GetExtent(0) * m_ellipse0.GetExtent(1) * vector3.DotProduct(m_ellipse0.GetAxis(1));
            c[5] = m_ellipse0.GetExtent(1) * m_ellipse0.GetExtent(1) * vector4.DotProduct(m_ellipse0.GetAxis(1));
            double[] c0 = new double[6];
            double[] c1 = new double[6];

            // Conic coefficients in the order the code reads them: [0] constant, [1] x, [2] y, [3]
            // x², [4] xy, [5] y², the same layout RefinePoint's f uses.
            m_ellipse0.ToCoefficients(c0);
            m_ellipse1.ToCoefficients(c1);
            // root => [x,y]
            List<Measurement> measureList = new List<Measurement>(8);
            Vector2D v = new Vector2D();
            // Each real root fixes y; substituting it into ellipse0's conic leaves a quadratic in
            // x whose roots are the candidate x values.
            for (int i = 0; i < numRoots; ++i)
            {
                v.Y = roots[i];
                FastPolynomialRootFinder finder10 = new FastPolynomialRootFinder(1E-08);
                Polynomial p3 = new Polynomial(2);
                // The constant term gathers every part of ellipse0's equation without x, c0 + c2·y
                // + c5·y²; the x term is c1 + c4·y and the x² term is c3.
                p3[0] = c0[0] + v.Y * (c0[2] + v.Y * c0[5]);
                p3[1] = c0[1] + v.Y * c0[4];
                p3[2] = c0[3];
                finder10.FindB(p3, DIGITS_ACCURACY);

                int num5 = finder10.Count;
                double[] array8 = finder10.GetRoots();
                for (int j = 0; j < num5; ++j)
                {
                    v.X = array8[j];
                    // Norm is the Euclidean length of the two Evaluate results at the candidate
                    // point. Only a candidate that lies on both ellipses, with a Norm near zero,
                    // is kept; the other x of ellipse0's quadratic lies on ellipse0 alone.
                    double q0 = m_ellipse0.Evaluate(v);
                    double q1 = m_ellipse1.Evaluate(v);
                    Measurement measurement = new Measurement()
                    {
                        Point = new Vector2D(v.X, v.Y),
                        Q0 = q0,
                        Q1 = q1,
                        Norm = Math.Sqrt(q0 * q0 + q1 * q1),
                        Angle0 = 0.0,
                        IsTransverse = false
                    };
                    if (measurement.Norm < 1E-06)
                        measureList.Add(measurement);
                }
            }

            // Copies the kept points into the fixed eight-slot array; slots at or beyond
            // m_quantity keep whatever an earlier Find left there.
            for (int i = 0; i < measureList.Count;++i)
            {
                m_points[i] = measureList[i].Point;
            }

            m_quantity = measureList.Count;
            return true;
        }

        public int GetQuantity()
        {
            return m_quantity;
        }

        /// <summary>
        /// Meaningful for i from 0 to GetQuantity() − 1 after Find; other indices below 8 return
        /// old or default values, and 8 or more throws IndexOutOfRangeException.
        /// </summary>
        public Vector2D GetPoint(int i)
        {
            return m_points[i];
        }

        /// <summary>
        /// Returns ellipse0 itself, not a computed intersection shape.
        /// </summary>
        public Ellipse2D GetIntersectionEllipse()
        {
            return m_ellipse0;
        }

        public bool IsTransverseIntersection(int i)
        {
            bool bIsTransverseIntersection = m_transverse[i];
            return bIsTransverseIntersection;
        }

        /// <summary>
        /// Independent of Find. It works in the frame where ellipse0 is the unit circle and
        /// diagonalises ellipse1 there; the squared distances from the origin of ellipse1's points
        /// at the roots s decide the result.
        /// </summary>
        public Classification GetIntersectClassification()
        {
            Vector2D ptCenter0 = m_ellipse0.Center;
            Matrix2 mtxAxies0 = new Matrix2(m_ellipse0.Axises, true);
            Vector2D ptCenter1 = m_ellipse1.Center;
            Matrix2 axies1 = new Matrix2(m_ellipse1.Axises, true);
            // Diagonal of ellipse1's inverse squared extents, the matrix of its quadratic form in
            // its own axes.
            Matrix2 mtxExtent1 = new Matrix2(1.0 / (m_ellipse1.GetExtent(0) * m_ellipse1.GetExtent(0)),
                1.0 / (m_ellipse1.GetExtent(1) * m_ellipse1.GetExtent(1)));
            Matrix2 mtxExtent0 = new Matrix2(m_ellipse0.GetExtent(0),
                m_ellipse0.GetExtent(1));
            Matrix2 mtxInvExtent0 = new Matrix2(
                1.0 / m_ellipse0.GetExtent(0),
                1.0 / m_ellipse0.GetExtent(1));
            // Offset of ellipse1's centre from ellipse0's, taken along ellipse0's axes and divided
            // by its extents: ellipse1's centre in the frame where ellipse0 is the unit circle.
            Vector2D vector2d = mtxInvExtent0 * ((ptCenter1 - ptCenter0) * mtxAxies0);

            Matrix2 mtxAD0d1 = axies1.TransposeTimes(mtxAxies0 * mtxExtent0);

            // Ellipse1's quadratic form carried into that frame; the eigen decomposition fills
            // matrix2 with the rotation and matrix3 with the eigenvalues on its diagonal.
            Matrix2 mtxABCD = mtxAD0d1.TransposeTimes(mtxExtent1) * mtxAD0d1;
            Matrix2 matrix2 = new Matrix2();
            Matrix2 matrix3 = new Matrix2();
            mtxABCD.EigenDecomposition(matrix2, matrix3);
            // Centre offset expressed in the eigenvector basis; num3 and num4 are its squared
            // components, and num1 and num2 are the eigenvalues.
            Vector2D vector2d2 = vector2d * matrix2;
            double num1 = matrix3[0, 0];
            double num2 = matrix3[1, 1];
            double num3 = vector2d2.X * vector2d2.X;
            double num4 = vector2d2.Y * vector2d2.Y;
            int numRoots = 0;
            double[] roots = new double[4];
            // The two-pole GetRoots expects its first eigenvalue to be the larger, so components
            // are swapped along with the eigenvalues; equal eigenvalues make ellipse1 a circle in
            // this frame and use the closed form with the squared offset length.
            if (num1 > num2)
            {
                GetRoots(num1, num2, num3, num4, ref numRoots, roots);
            }
            else if (num1 < num2)
            {
                GetRoots(num2, num1, num4, num3, ref numRoots, roots);
            }
            else
            {
                GetRoots(num1, num3 + num4, ref numRoots, roots);
            }
            // minValue starts at the largest double and maxValue at 0, since d is a sum of squares
            // and is never negative.
            double minValue = double.MaxValue;
            double maxValue = 0.0;
            for (int i = 0; i < numRoots; ++i)
            {
                double s = roots[i];
                // x and y are ellipse1's critical points of distance from the origin for
                // multiplier s, and d is their squared distance. Example: num1 = num2 = 1 with
                // offset components (2, 0) gives roots s = −1 and 3, so x = 1 and 3 and d = 1 and
                // 9.
                double x = num1 * vector2d2.X * s / (num1 * s - 1.0);
                double y = num2 * vector2d2.Y * s / (num2 * s - 1.0);
                double d = x * x + y * y;
                if (d < minValue)
                {
                    minValue = d;
                }
                if (d > maxValue)
                {
                    maxValue = d;
                }
            }
            // All critical points lie inside the unit circle, so ellipse1 lies inside ellipse0. In
            // the example, 1 and 9 straddle 1 and fall through to intersecting, which is the
            // tangent case.
            if (maxValue < 1.0)
            {
                return Classification.EC_ELLIPSE0_CONTAINS_ELLIPSE1;
            }
            // All critical points lie outside. num1·num3 + num2·num4 is ellipse1's quadratic
            // evaluated at the origin (ellipse0's centre): above 1 means that centre is outside
            // ellipse1, so the ellipses are separated; otherwise ellipse1 contains ellipse0.
            if (minValue > 1.0)
            {
                if (num1 * num3 + num2 * num4 > 1.0)
                {
                    return Classification.EC_ELLIPSES_SEPARATED;
                }
                return Classification.EC_ELLIPSE1_CONTAINS_ELLIPSE0;
            }
            return Classification.EC_ELLIPSES_INTERSECTING;
        }

        /// <summary>
        /// Eliminates x. With each conic written as A(y)x² + B(y)x + C(y), it returns (A1B0 −
        /// A0B1)(C0B1 − B0C1) − (A0C1 − A1C0)², the negative of their resultant in x. Its real
        /// roots are the y values where both conics share an x root, and p[k] is the coefficient of
        /// y^k.
        /// </summary>
        public Polynomial GetQuartic(Ellipse2D ellipse0, Ellipse2D ellipse1)
        {
            double[] c0 = new double[6];
            double[] c1 = new double[6];

            ellipse0.ToCoefficients(c0);
            ellipse1.ToCoefficients(c1);

            double c00 = c0[0];
            double c01 = c0[1];
            double c02 = c0[2];
            double c03 = c0[3];
            double c04 = c0[4];
            double c05 = c0[5];

            double c10 = c1[0];
            double c11 = c1[1];
            double c12 = c1[2];
            double c13 = c1[3];
            double c14 = c1[4];
            double c15 = c1[5];

            // Cross products grouped by power of y: c42, c22 and c32 are the y⁰, y¹ and y²
            // coefficients of A0C1 − A1C0, and c41 and c43 are the y⁰ and y¹ coefficients of A1B0
            // − A0B1.
            double c40 = c00 * c11 - c01 * c10;
            double c30 = c00 * c14 - c04 * c10;
            double c41 = c01 * c13 - c03 * c11;
            double c21 = c02 * c11 - c01 * c12;
            double c31 = c02 * c14 - c04 * c12;
            double c42 = c03 * c10 - c00 * c13;
            double c22 = c03 * c12 - c02 * c13;
            double c32 = c03 * c15 - c05 * c13;
            double c43 = c04 * c13 - c03 * c14;
            double c56 = c05 * c11 - c01 * c15;
            double c44 = c05 * c14 - c04 * c15;

            // Sums of two cross products that land on the same power: c40, c33, c55 and c44 are
            // the y⁰ to y³ coefficients of C0B1 − B0C1.
            double c33 = c30 + c21;
            double c55 = c31 + c56;

            Polynomial p = new Polynomial(4);
            // Multiplies out the product and subtracts the square term by term, from y⁰ up to y⁴.
            p[0] = c40 * c41 - c42 * c42;
            p[1] = c40 * c43 + c33 * c41 - 2.0 * c42 * c22;
            p[2] = c33 * c43 + c55 * c41 - 2 * c42 * c32 - c22 * c22;
            p[3] = c55 * c43 + c44 * c41 - 2 * c22 * c32;
            p[4] = c44 * c43 - c32 * c32;

            return p;
        }

        /// <summary>
        /// Moves a point toward f = 0 along ellipse0, where f is the conic coeff evaluated at
        /// ellipse0's normalised coordinates (cos θ, sin θ). Up to 32 damped Newton steps in θ look
        /// for a sign change of f, then bisection narrows that bracket. Returns false when no sign
        /// change is found, but still writes point, q0, q1 and angle0.
        /// </summary>
        public bool RefinePoint(double[] coeff,
            ref Vector2D point,
            ref double q0,
            ref double q1,
            ref double angle0)
        {
            Vector2D diff = point - m_ellipse0.Center;
            // Starting coordinates are the point along ellipse0's axes divided by its extents;
            // they need not lie on the unit circle, but every later x and y is the cosine and sine
            // of an angle.
            double x = diff.DotProduct(m_ellipse0.GetAxis(0)) / m_ellipse0.GetExtent(0);
            double y = diff.DotProduct(m_ellipse0.GetAxis(1)) / m_ellipse0.GetExtent(1);
            double angle = Math.Atan2(y, x);
            double f = coeff[0] + coeff[1] * x + coeff[2] * y + coeff[3] * x * x + coeff[4] * x * y + coeff[5] * y * y;
            // fp is df/dθ with x = cos θ and y = sin θ.
            double fp = -coeff[1] * y + coeff[2] * x + 2.0 * (coeff[5] - coeff[3]) * x * y + coeff[4] * (x * x - y * y);
            double newAngle = 0.0;
            const int maxStep = 32;
            int snum;
            for (snum = 0; snum < maxStep; ++snum)
            {
                newAngle = angle - f / fp;
                x = Math.Cos(newAngle);
                y = Math.Sin(newAngle);
                double newF = coeff[0] + coeff[1] * x + coeff[2] * y + coeff[3] * x * x + coeff[4] * x * y + coeff[5] * y * y;
                // A sign change means f = 0 lies between angle and newAngle; that pair becomes the
                // bisection bracket.
                if (f * newF < 0.0)
                {
                    break;
                }
                double newFp = -coeff[1] * y + coeff[2] * x + 2.0 * (coeff[5] - coeff[3]) * x * y + coeff[4] * (x * x - y * y);
                // The slope changed sign, so the step crossed a turning point; doubling fp halves
                // the next step taken from the same angle.
                if (newFp * fp < 0.0)
                {
                    fp *= 2.0;
                }
                else
                {
                    // Only steps that reduce |f| are accepted and become the new base angle.
                    if (Math.Abs(newF) < Math.Abs(f))
                    {
                        angle = newAngle;
                        f = newF;
                        fp = newFp;
                    }
                }
            }

            double root = angle;
            bool bResult;
            if (snum < maxStep)
            {
                // Number of halvings needed to shrink the bracket width |newAngle − angle| to
                // 10^-DIGITS_ACCURACY, which is log2(width·10^D). Example: width 0.01 with 10
                // digits gives (−4.605 + 23.026) / 0.693 ≈ 26.6, rounded to 27. A bracket already
                // narrower than that gives 0 or fewer steps.
                double logOfDiff = Math.Log(Math.Abs(newAngle - angle));
                double logOf10 = DIGITS_ACCURACY * Math.Log(10);
                double numberOfIter = (logOfDiff + logOf10) / Math.Log(2);
                int iterNum = (int)(numberOfIter + 0.5);
                for (int iter = 0; iter < iterNum; ++iter)
                {
                    root = 0.5 * (angle + newAngle);
                    x = Math.Cos(root);
                    y = Math.Sin(root);
                    double testF = coeff[0] + coeff[1] * x + coeff[2] * y + coeff[3] * x * x + coeff[4] * x * y + coeff[5] * y * y;
                    // The end whose f has the same sign as f at angle is replaced; an exact zero
                    // stops the search with root at that angle.
                    double testF0 = f * testF;
                    if (testF0 < 0.0)
                    {
                        newAngle = root;
                    }
                    else if (testF0 > 0.0)
                    {
                        angle = root;
                        f = testF;
                    }
                    else
                    {
                        break;
                    }
                }
                bResult = true;
            }
            else
            {
                bResult = false;
            }
            // Rebuilds the point on ellipse0 from the last x and y: the centre plus each extent
            // times its axis.
            point = m_ellipse0.Center + m_ellipse0.GetExtent(0) * x * m_ellipse0.GetAxis(0) +
                    m_ellipse0.GetExtent(1) * y * m_ellipse0.GetAxis(1);
            q0 = m_ellipse0.Evaluate(point);
            q1 = m_ellipse1.Evaluate(point);
            angle0 = root;
            return bResult;
        }

        /// <summary>
        /// Bisects f(s) = d0c0/(d0·s − 1)² + d1c1/(d1·s − 1)² − 1 between smin and smax, whose f
        /// values must have opposite signs. Only those signs are used, so double.MaxValue works as
        /// a positive marker at a pole. Stops on an exact zero, after 256 halvings, or when the
        /// midpoint no longer falls strictly inside; s holds the last midpoint.
        /// </summary>
        private static void BisectF(
            double d0,
            double d1,
            double d0c0,
            double d1c1,
            double smin,
            double fmin,
            double smax,
            double fmax,
            ref double s,
            ref double f)
        {
            // Records which end is negative, so each midpoint replaces the end that has the same
            // sign.
            bool bNewMinPositive = (fmin < 0.0);
            for (int i = 0; i < 256; ++i)
            {
                s = 0.5 * (smin + smax);
                if (smin < s && s < smax)
                {
                    double t0 = 1.0 / (d0 * s - 1.0);
                    double t1 = 1.0 / (d1 * s - 1.0);
                    double t02 = t0 * t0;
                    double t12 = t1 * t1;
                    f = d0c0 * t02 + d1c1 * t12 - 1.0;
                    if (f < 0.0)
                    {
                        if (bNewMinPositive)
                        {
                            smin = s;
                            fmin = f;
                        }
                        else
                        {
                            smax = s;
                            fmax = f;
                        }
                    }
                    else if (f > 0.0)
                    {
                        if (bNewMinPositive)
                        {
                            smax = s;
                            fmax = f;
                        }
                        else
                        {
                            smin = s;
                            fmin = f;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    // No representable midpoint is left, so s equals one end and that end's f is
                    // reported.
                    f = (smin < s) ? fmax : fmin;
                    break;
                }
            }
        }

        /// <summary>
        /// Finds the minimum of f between the poles 1/d0 and 1/d1 by bisecting its derivative,
        /// −2(d0·d0c0/(d0·s − 1)³ + d1·d1c1/(d1·s − 1)³). A negative derivative moves the left end
        /// and a positive one the right end; the MinValue and MaxValue inputs are only sign
        /// markers.
        /// </summary>
        private static void BisectDF(
            double d0,
            double d1,
            double d0c0,
            double d1c1,
            double smin,
            double dfmin,
            double smax,
            double dfmax,
            ref double s,
            ref double df)
        {
            for (int i = 0; i < 256; ++i)
            {
                s = 0.5 * (smin + smax);
                if (smin < s && s < smax)
                {
                    double t0 = 1.0 / (d0 * s - 1.0);
                    double t1 = 1.0 / (d1 * s - 1.0);
                    double t03 = t0 * t0 * t0;
                    double t13 = t1 * t1 * t1;
                    df = -2.0 * (d0 * d0c0 * t03 + d1 * d1c1 * t13);
                    if (df < 0.0)
                    {
                        smin = s;
                        dfmin = df;
                    }
                    else if (df > 0.0)
                    {
                        smax = s;
                        dfmax = df;
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    df = (smin < s) ? dfmax : dfmin;
                    break;
                }
            }
        }

        /// <summary>
        /// Finds the real roots of f(s) for d0 &gt; d1: one left of the pole 1/d0, none or two
        /// between the poles, and one right of 1/d1. numRoots is therefore 2 or 4, and roots needs
        /// four slots. The endpoint signs of each bracket are checked by Debug.Assert only in debug
        /// builds.
        /// </summary>
        private static void GetRoots(double d0, double d1,
            double c0, double c1, ref int numRoots, double[] roots)
        {
            numRoots = 0;

            double sqrt2 = Math.Sqrt(2.002002002002002);
            double sqrt2mhalf = Math.Sqrt(0.9990009990009991);

            double d0c0 = d0 * c0;
            double d1c1 = d1 * c1;
            double sqrtd0c0 = Math.Sqrt(d0c0);
            double sqrtd1c1 = Math.Sqrt(d1c1);
            double d0inv = 1.0 / d0;
            double d1inv = 1.0 / d1;
            double s = 0.0;
            double f = 0.0;
            // Left end of the first bracket: the smaller of the two candidates, so it lies at or
            // left of both poles.
            double smax = (1.0 - sqrt2 * sqrtd0c0) * d0inv;
            double smaxt1 = (1.0 - sqrt2 * sqrtd1c1) * d1inv;
            if (smax > smaxt1)
            {
                smax = smaxt1;
            }
            double t0 = 1.0 / (d0 * smax - 1.0);
            double t1 = 1.0 / (d1 * smax - 1.0);
            double t02 = t0 * t0;
            double t12 = t1 * t1;
            double fmax = d0c0 * t02 + d1c1 * t12 - 1.0;
            Debug.Assert(fmax < 0.0, "Unexpected condition.\n");

            // Right end of the first bracket, also at or left of 1/d0, where f must be positive.
            double smin1 = (1.0 - sqrt2mhalf * sqrtd0c0) * d0inv;
            t0 = 1.0 / (d0 * smin1 - 1.0);
            t1 = 1.0 / (d1 * smin1 - 1.0);
            t02 = t0 * t0;
            t12 = t1 * t1;
            double fmin1 = d0c0 * t02 + d1c1 * t12 - 1.0;
            Debug.Assert(fmin1 > 0.0, "Unexpected condition.\n");

            BisectF(d0, d1, d0c0, d1c1, smax, fmax, smin1, fmin1, ref s, ref f);
            roots[numRoots++] = s;

            double smid = 0.0;
            double fmid = 0.0;
            BisectDF(d0, d1, d0c0, d1c1, d0inv, double.MinValue, d1inv, double.MaxValue, ref smid, ref fmid);
            t0 = 1.0 / (d0 * smid - 1.0);
            t1 = 1.0 / (d1 * smid - 1.0);
            t02 = t0 * t0;
            t12 = t1 * t1;
            fmax = d0c0 * t02 + d1c1 * t12 - 1.0;
            // fmax now holds f at the minimum between the poles; a negative value means f dips
            // below zero there, giving one root on each side of smid.
            if (fmax < 0.0)
            {
                BisectF(d0, d1, d0c0, d1c1, d0inv, double.MaxValue,
                    smid, fmax, ref s, ref f);
                roots[numRoots++] = s;

                BisectF(d0, d1, d0c0, d1c1, smid, fmax, d1inv, double.MaxValue,
                    ref s, ref f);
                roots[numRoots++] = s;
            }

            // Right end of the last bracket: the larger of the two candidates, at or beyond both
            // poles.
            double smax1 = (1.0 + sqrt2 * sqrtd0c0) * d0inv;
            double smax1d1 = (1.0 + sqrt2 * sqrtd1c1) * d1inv;
            if (smax1 < smax1d1)
            {
                smax1 = smax1d1;
            }
            t0 = 1.0 / (d0 * smax1 - 1.0);
            t1 = 1.0 / (d1 * smax1 - 1.0);
            t02 = t0 * t0;
            t12 = t1 * t1;
            double fmax1 = d0c0 * t02 + d1c1 * t12 - 1.0;
            Debug.Assert(fmax1 < 0.0, "Unexpected condition.\n");

            // Left end of the last bracket, at or right of 1/d1, where f must be positive; s is
            // passed as both this end and the output.
            s = (1.0 + sqrt2mhalf * sqrtd1c1) * d1inv;
            t0 = 1.0 / (d0 * s - 1.0);
            t1 = 1.0 / (d1 * s - 1.0);
            t02 = t0 * t0;
            t12 = t1 * t1;
            double fmin2 = d0c0 * t02 + d1c1 * t12 - 1.0;
            Debug.Assert(fmin2 > 0.0, "Unexpected condition.\n");

            BisectF(d0, d1, d0c0, d1c1, s, fmin2, smax1, fmax1, ref s, ref f);
            roots[numRoots++] = s;
        }

        /// <summary>
        /// Closed form for equal eigenvalues: f(s) = d0c0/(d0·s − 1)² − 1 vanishes where d0·s − 1 =
        /// ±√(d0c0). Example: d0 = 1 and c0 = 4 give −1 and 3.
        /// </summary>
        private static void GetRoots(double d0, double c0,
     ref int numRoots, double[] roots)
        {
            double sqrtd0c0 = Math.Sqrt(d0 * c0);
            double d0inv = 1.0 / d0;
            roots[0] = (1.0 - sqrtd0c0) * d0inv;
            roots[1] = (1.0 + sqrtd0c0) * d0inv;
            numRoots = 2;
        }

        /// <summary>
        /// Replacing an ellipse affects only later calls; points stored by an earlier Find stay
        /// until Find runs again.
        /// </summary>
        public Ellipse2D Ellipse2D0
        {
            get { return m_ellipse0; }
            set { m_ellipse0 = value; }
        }

        public Ellipse2D Ellipse2D1
        {
            get { return m_ellipse1; }
            set { m_ellipse1 = value; }
        }

        public IntersectionType IntersectionType
        {
            get
            {
                return bp;
            }
            set
            {
                bp = value;
            }
        }
    }
}
