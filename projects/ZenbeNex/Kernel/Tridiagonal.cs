// Written from its callers (Cyclic.Solve) because no file of the tree held it.
using System;

namespace ZenbeNex.Kernel
{
    /// <summary>
    /// Solves a tridiagonal linear system. Row i reads a[i]*x[i-1] + b[i]*x[i] + c[i]*x[i+1] = rhs[i];
    /// a[0] and c[n-1] lie outside the matrix and are not used.
    /// </summary>
    public static class Tridiagonal
    {
        public static double[] Solve(double[] a, double[] b, double[] c, double[] rhs)
        {
            if (a.Length != b.Length || c.Length != b.Length || rhs.Length != b.Length)
                throw new ArgumentException("Diagonal and rhs vectors must have the same size.");

            int n = b.Length;
            double[] x = new double[n];
            if (n == 0)
                return x;

            // Forward sweep (Thomas algorithm); gam keeps the eliminated super-diagonal factors.
            double[] gam = new double[n];
            double bet = b[0];
            if (bet == 0.0)
                throw new ArgumentException("The first diagonal entry must not be zero.");

            x[0] = rhs[0] / bet;
            for (int j = 1; j < n; j++)
            {
                gam[j] = c[j - 1] / bet;
                bet = b[j] - a[j] * gam[j];
                if (bet == 0.0)
                    throw new ArgumentException("The tridiagonal matrix is singular.");
                x[j] = (rhs[j] - a[j] * x[j - 1]) / bet;
            }

            // Back substitution.
            for (int j = n - 2; j >= 0; j--)
                x[j] -= gam[j + 1] * x[j + 1];

            return x;
        }
    }
}
