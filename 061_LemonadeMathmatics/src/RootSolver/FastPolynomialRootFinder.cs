/*
 * Finds the distinct real roots of a polynomial in an interval by recursing on derivatives. The
 * roots of P' split the interval into pieces where P is monotone, and bisection finds at most one
 * root in each. Results live in the shared m_root and m_count. The recursive call fills them with
 * the derivative's roots, the caller reads those as bounds, and then replaces them with its own.
 * After FindB, GetRoots and Count report the roots; only the first Count entries of the array are
 * meaningful.
 */
using System;

namespace Lemonade.Mathmatics.RootSolver
{
    public class FastPolynomialRootFinder
    {
        /// <summary>
        /// Epsilon is passed to Compress in GetBound and is the gap below which neighbouring roots
        /// are merged. m_root starts with room for four roots.
        /// </summary>
        public FastPolynomialRootFinder(double epsilon = 1e-8)
        {
            Epsilon = epsilon;
            m_maxRoot = 4;
            m_root = new double[4];
            m_count = 0;
        }

        public bool FindB(Polynomial poly, int digits)
        {
            // GetBound gives 1 + max |a_i / a_n|. For x^2 - 3x + 2 the ratios are 2 and 3, so the
            // search runs over [-4, 4].
            double bound = GetBound(poly);
            return FindB(poly, -bound, bound, digits);
        }

        public bool FindB(Polynomial poly,
            double xMin, double xMax, int digits)
        {
            // The array only grows, to the degree, so a degree-n polynomial has room for n roots.
            if (poly.Degree > m_maxRoot)
            {
                m_maxRoot = poly.Degree;
                m_root = new double[m_maxRoot];
            }

            double root = 0;

            if (poly.Degree == 1)
            {
                if (Bisection(poly, xMin, xMax, digits, ref root))
                {
                    m_count = 1;
                    m_root[0] = root;
                    return true;
                }

                m_count = 0;
                return false;
            }

            // Construct the derivative P'(x), find its roots, then find roots of P(x).
            Polynomial deriv = poly.GetDerivative();
            // This call leaves the derivative's roots in m_root and m_count, and they serve as
            // interval bounds below. P's own roots collect in dRoot, so m_root is not overwritten
            // while it is still being read.
            FindB(deriv, xMin, xMax, digits);

            int rootCount = 0;
            // m_count derivative roots cut the interval into m_count + 1 pieces, each holding at
            // most one root of P.
            double[] dRoot = new double[m_count + 1];

            if (m_count > 0)
            {
                // The xmin interval root, if any, was not included in m_root[].
                if (Bisection(poly, xMin, m_root[0], digits, ref root))
                {
                    dRoot[rootCount++] = root;
                }

                // Find the roots between the extremums.
                for (int i = 0; i <= m_count - 2; i++)
                {
                    if (Bisection(poly, m_root[i], m_root[i + 1], digits, ref root))
                    {
                        dRoot[rootCount++] = root;
                    }
                }

                // The xmax interval root, if any, was not included in m_root[].
                if (Bisection(poly, m_root[m_count - 1], xMax, digits, ref root))
                {
                    dRoot[rootCount++] = root;
                }
            }
            else
            {
                // The polynomial is monotone on [xmin, xmax], has a unique root.
                if (Bisection(poly, xMin, xMax, digits, ref root))
                {
                    dRoot[rootCount++] = root;
                }
            }

            if (rootCount > 0)
            {
                // Make sure the roots are unique.
                m_count = 1;
                m_root[0] = dRoot[0];
                for (int i = 1; i < rootCount; i++)
                {
                    double diff = dRoot[i] - dRoot[i - 1];
                    if (Math.Abs(diff) > Epsilon)
                    {
                        m_root[m_count++] = dRoot[i];
                    }
                }
            }
            else
            {
                m_count = 0;
                return false;
            }

            return m_count > 0;
        }

        private double GetBound(Polynomial poly)
        {
            Polynomial pRem = new Polynomial(poly);
            pRem.Compress(Epsilon);

            int degree = pRem.Degree;
            if (degree < 1)
            {
                // A polynomial of degree below 1 has no bound, and -1 is returned.
                return -1;
            }

            double invLeading = (double)(1) / pRem[degree];
            double maxRatio = 0;
            for (int i = 0; i < degree; i++)
            {
                var ratio = Math.Abs(pRem[i]) * invLeading;
                if (ratio > maxRatio)
                {
                    maxRatio = ratio;
                }
            }

            return 1 + maxRatio;
        }

        private bool Bisection(Polynomial poly, double xMin, double xMax,
            int digits, ref double root)
        {
            var pMin = poly.GetValue(xMin);
            // An endpoint counts as a root when |P| <= 1e-8, a fixed threshold separate from
            // Epsilon.
            if (Math.Abs(pMin) <= 1e-8)
            {
                root = xMin;
                return true;
            }

            var pMax = poly.GetValue(xMax);
            if (Math.Abs(pMax) <= 1e-8)
            {
                root = xMax;
                return true;
            }

            // Endpoints with the same sign give no bracketed root in a monotone piece.
            if (pMin * pMax > 0)
            {
                return false;
            }
            // iMax is round(log2(width * 10^digits)). For width 8 and 6 digits, (0.903 + 6) /
            // 0.301 gives 23 halvings, leaving a bracket near 9.5e-7 wide.
            var logRatio = Math.Log10(xMax - xMin);
            var digExtra = digits * Math.Log10(10);
            var ratio = (logRatio + digExtra) / Math.Log10(2);
            var iMax = (int)(ratio + 0.5);

            for (var i = 0; i < iMax; ++i)
            {
                root = 0.5 * (xMin + xMax);
                var pMid = poly.GetValue(root);
                var product = pMid * pMin;

                if (product < 0)
                {
                    xMax = root;
                    pMax = pMid;
                }
                else if (product > 0)
                {
                    xMin = root;
                    pMin = pMid;
                }
                else
                {
                    // A product of exactly zero means the midpoint is itself a root, so the search
                    // stops there.
                    break;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the stored array itself, whose length can exceed Count.
        /// </summary>
        public double[] GetRoots()
        {
            return m_root;
        }

        double[] m_root;
        int m_count;
        int m_maxRoot;

        public int Count
        {
            get { return m_count; }
            set { m_count = value; }
        }

        public double Epsilon { get; set; }
    }
}
