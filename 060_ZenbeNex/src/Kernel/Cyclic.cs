/*
 * Solves a cyclic tridiagonal system, one whose three diagonals are closed by the corner entries
 * alpha and beta. It changes the diagonal and runs two plain tridiagonal solves with
 * Tridiagonal.Solve, then combines them with a Sherman-Morrison correction.
 */
using System;

namespace ZenbeNex.Kernel
{
    public static class Cyclic
    {
        public static double[] Solve(double[] a, double[] b, double[] c, double alpha, double beta, double[] rhs)
        {
            if (a.Length != b.Length || c.Length != b.Length || rhs.Length != b.Length)
                throw new ArgumentException("Diagonal and rhs vectors must have the same size.");

            int n = b.Length;

            if (n <= 2)
                throw new ArgumentException("n too small in Cyclic; must be greater than 2.");

            // gamma only shifts the first and last diagonal entries. For example, with b all 4 and
            // alpha = beta = 1, gamma = -4, bb[0] = 8 and bb[n-1] = 4 + 1/4 = 4.25.
            double gamma = -b[0];
            double[] bb = new double[n];

            bb[0] = b[0] - gamma;
            bb[n - 1] = b[n - 1] - alpha * beta / gamma;

            int i = 1;
            for (; i < n - 1; i++)
                bb[i] = b[i];

            double[] x = Tridiagonal.Solve(a, bb, c, rhs);
            double[] u = new double[n];

            int index = 0;
            for (; index < n; index++)
                u[index] = x[index];

            double[] z = new double[n];

            z[0] = gamma;
            z[n - 1] = alpha;

            i = 1;
            for (; i < n - 1; i++)
                z[i] = 0;

            x = Tridiagonal.Solve(a, bb, c, z);
            double[] v = new double[n];

            index = 0;
            for (; index < n; index++)
                v[index] = x[index];

            // fact removes the rank-one change that was folded into bb, which leaves the solution
            // of the original system in u.
            double fact = (u[0] + beta * u[n - 1] / gamma) / (1 + v[0] + beta * v[n - 1] / gamma);

            i = 0;
            for (; i < n; i++)
                u[i] -= fact * v[i];

            return u;
        }
    }
}
