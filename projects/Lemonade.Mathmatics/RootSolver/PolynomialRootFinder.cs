// Written from its callers (ZenbeNex IntersectionAlgorithm, the ellipse and Bézier intersection)
// because no file of the tree held it.
using System;

namespace Lemonade.Mathmatics.RootSolver
{
    /// <summary>
    /// Finds all real and complex roots of a polynomial with real coefficients. The coefficients
    /// are given from the highest power down: coefficients[0] multiplies x^degree and
    /// coefficients[degree] is the constant term. After Solve, roots 0 .. Degree-1 are read with
    /// GetReal and GetImaginary; Degree is then the degree without leading zero coefficients.
    /// Unlike FastPolynomialRootFinder, complex roots are reported too, so callers keep the roots
    /// whose imaginary part is (nearly) zero.
    /// </summary>
    public class PolynomialRootFinder
    {
        private const int MaxIterations = 500;

        private readonly double[] m_coefficients;
        private double[] m_real = new double[0];
        private double[] m_imaginary = new double[0];
        private int m_degree;

        public PolynomialRootFinder(int degree, double[] coefficients)
        {
            if (coefficients == null) throw new ArgumentNullException("coefficients");
            if (degree < 0 || coefficients.Length < degree + 1)
                throw new ArgumentException("A polynomial of degree n needs n + 1 coefficients.");
            m_coefficients = new double[degree + 1];
            Array.Copy(coefficients, m_coefficients, degree + 1);
            m_degree = degree;
        }

        /// <summary>Number of roots found by Solve (the degree once leading zeros are dropped).</summary>
        public int Degree
        {
            get { return m_degree; }
        }

        public double GetReal(int index)
        {
            return m_real[index];
        }

        public double GetImaginary(int index)
        {
            return m_imaginary[index];
        }

        /// <summary>
        /// Computes the roots with the Aberth-Ehrlich iteration and polishes each one with Newton
        /// steps on the original polynomial. Returns false when the polynomial is constant.
        /// </summary>
        public bool Solve()
        {
            // Leading zero coefficients lower the degree.
            int first = 0;
            while (first < m_coefficients.Length && m_coefficients[first] == 0.0) first++;
            int n = m_coefficients.Length - 1 - first;
            if (n <= 0)
            {
                m_degree = 0;
                m_real = new double[0];
                m_imaginary = new double[0];
                return false;
            }

            m_degree = n;
            m_real = new double[n];
            m_imaginary = new double[n];

            // Trailing zero coefficients are roots at zero.
            int last = m_coefficients.Length - 1;
            int zeroRoots = 0;
            while (m_coefficients[last] == 0.0)
            {
                zeroRoots++;
                last--;
            }
            int m = n - zeroRoots;

            // Monic polynomial of degree m: a[0] = 1 .. a[m].
            double[] a = new double[m + 1];
            for (int i = 0; i <= m; i++) a[i] = m_coefficients[first + i] / m_coefficients[first];

            double[] zr = new double[m];
            double[] zi = new double[m];
            if (m > 0) Aberth(a, zr, zi);

            for (int i = 0; i < m; i++)
            {
                m_real[i] = zr[i];
                m_imaginary[i] = zi[i];
            }
            for (int i = m; i < n; i++)
            {
                m_real[i] = 0.0;
                m_imaginary[i] = 0.0;
            }
            return true;
        }

        private static void Aberth(double[] a, double[] zr, double[] zi)
        {
            int m = a.Length - 1;

            // Start on a circle whose radius is the geometric mean of the root sizes (|a[m]| is
            // their product), the points turned off the real axis so that conjugate roots can be
            // told apart.
            double radius = Math.Pow(Math.Abs(a[m]), 1.0 / m);
            if (!(radius > 0.0) || double.IsInfinity(radius)) radius = 1.0;
            for (int k = 0; k < m; k++)
            {
                double angle = 2.0 * Math.PI * k / m + 0.4;
                zr[k] = radius * Math.Cos(angle);
                zi[k] = radius * Math.Sin(angle);
            }

            for (int iteration = 0; iteration < MaxIterations; iteration++)
            {
                bool converged = true;
                for (int k = 0; k < m; k++)
                {
                    double pr, pi, dr, di;
                    Evaluate(a, zr[k], zi[k], out pr, out pi, out dr, out di);
                    if (pr == 0.0 && pi == 0.0) continue;

                    // ratio = p(z) / p'(z)
                    double rr, ri;
                    if (dr == 0.0 && di == 0.0)
                    {
                        // Flat spot: nudge the point instead of dividing by zero.
                        rr = 1e-3 * (1.0 + Math.Abs(zr[k]));
                        ri = 1e-3 * (1.0 + Math.Abs(zi[k]));
                    }
                    else
                    {
                        Divide(pr, pi, dr, di, out rr, out ri);
                    }

                    // sum = Σ 1 / (z_k - z_j) over the other points
                    double sr = 0.0, si = 0.0;
                    for (int j = 0; j < m; j++)
                    {
                        if (j == k) continue;
                        double qr, qi;
                        double ddr = zr[k] - zr[j], ddi = zi[k] - zi[j];
                        if (ddr == 0.0 && ddi == 0.0) continue;
                        Divide(1.0, 0.0, ddr, ddi, out qr, out qi);
                        sr += qr;
                        si += qi;
                    }

                    // w = ratio / (1 - ratio * sum)
                    double denr = 1.0 - (rr * sr - ri * si);
                    double deni = -(rr * si + ri * sr);
                    double wr, wi;
                    if (denr == 0.0 && deni == 0.0) { wr = rr; wi = ri; }
                    else Divide(rr, ri, denr, deni, out wr, out wi);

                    zr[k] -= wr;
                    zi[k] -= wi;

                    double size = 1.0 + Math.Sqrt(zr[k] * zr[k] + zi[k] * zi[k]);
                    if (Math.Sqrt(wr * wr + wi * wi) > 1e-14 * size) converged = false;
                }
                if (converged) break;
            }

            // A few Newton steps polish each root.
            for (int k = 0; k < m; k++)
            {
                for (int step = 0; step < 3; step++)
                {
                    double pr, pi, dr, di;
                    Evaluate(a, zr[k], zi[k], out pr, out pi, out dr, out di);
                    if (dr == 0.0 && di == 0.0) break;
                    double wr, wi;
                    Divide(pr, pi, dr, di, out wr, out wi);
                    zr[k] -= wr;
                    zi[k] -= wi;
                }
            }
        }

        /// <summary>Horner evaluation of p(z) and p'(z) at a complex point.</summary>
        private static void Evaluate(double[] a, double xr, double xi,
            out double pr, out double pi, out double dr, out double di)
        {
            pr = a[0];
            pi = 0.0;
            dr = 0.0;
            di = 0.0;
            for (int i = 1; i < a.Length; i++)
            {
                // p' = p' * z + p
                double ndr = dr * xr - di * xi + pr;
                double ndi = dr * xi + di * xr + pi;
                dr = ndr;
                di = ndi;
                // p = p * z + a[i]
                double npr = pr * xr - pi * xi + a[i];
                double npi = pr * xi + pi * xr;
                pr = npr;
                pi = npi;
            }
        }

        private static void Divide(double ar, double ai, double br, double bi, out double cr, out double ci)
        {
            if (Math.Abs(br) >= Math.Abs(bi))
            {
                double r = bi / br;
                double d = br + bi * r;
                cr = (ar + ai * r) / d;
                ci = (ai - ar * r) / d;
            }
            else
            {
                double r = br / bi;
                double d = bi + br * r;
                cr = (ar * r + ai) / d;
                ci = (ai * r - ar) / d;
            }
        }
    }
}
