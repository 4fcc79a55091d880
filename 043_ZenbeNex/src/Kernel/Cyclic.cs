/*
 * Solves a tridiagonal system that also has one wrap-around entry in each corner, alpha
 * bottom-left and beta top-right, using the Sherman–Morrison method. The diagonal is changed at
 * both ends so that Tridiagonal.Solve can handle it. The same changed system is solved twice, once
 * for rhs and once for the vector u. The two solutions are then combined into the answer of the
 * cyclic system.
 */
using System;

namespace ZenbeNex.Kernel
{
    public static class Cyclic
    {
        public static double[] Solve(double[] a, double[] b, double[] c, double alpha, double beta, double[] rhs)
        {
            if (!(a.Length == b.Length && c.Length == b.Length) || !(rhs.Length == b.Length))
                throw new ArgumentException("Diagonal and rhs vectors must have the same size.");
            var n = b.Length;
            if (n <= 2)
                throw new ArgumentException("n too small in Cyclic; must be greater than 2.");
            // gamma = -b[0] doubles the first diagonal entry. With b = 4 and alpha = beta = 1, as
            // in the closed spline, bp[0] = 8 and bp[n-1] = 4 - 1/(-4) = 4.25.
            var gamma = -b[0];
            
            var bp = new double[n];
            bp[0] = b[0] - gamma;
            bp[n - 1] = b[n - 1] - alpha * beta / gamma;
            for (var i = 1; i < n - 1; i++)
                bp[i] = b[i];
            var tmpResult = Tridiagonal.Solve(a, bp, c, rhs);

            var vsol = new double[n];
            for (var i = 0; i < n; i++)
                vsol[i] = tmpResult[i];

            var u = new double[n];
            u[0] = gamma;
            u[n - 1] = alpha;

            for (var i = 1; i < n - 1; i++)
                u[i] = 0.0;

            tmpResult = Tridiagonal.Solve(a, bp, c, u);

            var tmp2 = new double[n];
            for (var i = 0; i < n; i++)
                tmp2[i] = tmpResult[i];

            // This removes the rank-one correction: vsol becomes vsol - factor*z, where z is the
            // second solution.
            var factor = (vsol[0] + beta*vsol[n - 1]/gamma)/(1.0 + tmp2[0] + beta*tmp2[n - 1]/gamma);
            for (var i = 0; i < n; i++)
                vsol[i] -= factor*tmp2[i];

            return vsol;

        }
    }
}
