/*
 * Finds real roots of a*t^3 + b*t^2 + c*t + d in closed form. Substituting t = x - b/(3a) reduces
 * the cubic to x^3 + Qx + R, and the sign of D = R^2/4 + Q^3/27 selects a triple root, three roots
 * by trigonometry, or one root by Cardano's formula. The coefficients are fixed at construction,
 * and a must be nonzero.
 */
using System;
using System.Collections.Generic;

namespace Lemonade.Mathmatics.RootSolver
{
    public class CubicPolynomialSolver
    {
        private readonly double m_a;
        private readonly double m_b;
        private readonly double m_c;
        private readonly double m_d;
        private const double THIRD = 1 / 3.0;
        private const double ROOT_THREE = 1.7320508075688772;

        public CubicPolynomialSolver(double a, double b, double c, double d)
        {
            m_a = a;
            m_b = b;
            m_c = c;
            m_d = d;
        }

        public List<double> Solve()
        {
            List<double> roots = new List<double>();

            // Q is the linear coefficient and R the constant term of the reduced cubic.
            double Q = (3 * m_c / m_a - Math.Pow(m_b, 2) / Math.Pow(m_a, 2)) / (double)3;
            double R = (2 * Math.Pow(m_b, 3) / Math.Pow(m_a, 3) - 9 * m_b * m_c / Math.Pow(m_a, 2) + 27 * m_d / m_a) / (double)27;
            double D = Math.Pow(R, 2) / (double)4 + Math.Pow(Q, 3) / (double)27;
            double eps = GeomDefine.Epsilon;

            // When all three values are near zero the root is triple and equals -cbrt(d/a).
            if ((Math.Abs(Q) < eps) && (Math.Abs(R) < eps) && (Math.Abs(D) < eps))
            {
                double r = -CubeRoot(m_d / m_a);
                roots.Add(r);
            }
            else if (D <= 0)
            {
                // This branch gives three real roots, some possibly equal, returned unsorted. For
                // t^3 - 6t^2 + 11t - 6: Q = -1, R = 0, D = -1/27, r = 1/sqrt(27), rt = 1/sqrt(3)
                // and zm = pi/2, giving 3, 1 and 2 in that order.
                double r = Math.Pow(Math.Pow(R, 2) / (double)4 - D, 0.5);
                double rt = CubeRoot(r);
                double zm = Math.Acos(-(R / (2 * r)));
                double a = Math.Cos(zm / (double)3);
                double b = ROOT_THREE * Math.Sin(zm / (double)3);
                double c = -(m_b / (3 * m_a));
                roots.Add(2 * rt * a + c);
                roots.Add(-rt * (a + b) + c);
                roots.Add(-rt * (a - b) + c);
            }
            else if (D > 0)
            {
                // Only one real root exists here; the complex pair is not returned.
                double S = -(R / (double)2) + Math.Pow(D, 0.5);
                double rS = CubeRoot(S);
                double T = -(R / (double)2) - Math.Pow(D, 0.5);
                double rT = CubeRoot(T);
                double x = -(m_b / (3 * m_a));
                roots.Add(rS + rT + x);
            }
            return roots;
        }

        /// <summary>
        /// Math.Pow returns NaN for a negative base with a fractional exponent, so the sign is
        /// removed and then restored: CubeRoot(-8) is -2.
        /// </summary>
        private double CubeRoot(double x)
        {
            if (x < 0)
                return -Math.Pow(-x, THIRD);
            return Math.Pow(x, THIRD);
        }
    }
}
