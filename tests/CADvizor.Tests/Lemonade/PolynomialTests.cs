/*
 * Poly builds a polynomial whose coefficient at index i belongs to x to the power i, so its degree
 * is one less than the argument count. The tests check the derivative, the reversal of
 * coefficients, normalisation after compressing, division with a remainder, and the cubic solver.
 */
using System.Linq;
using Lemonade.Mathmatics;
using Lemonade.Mathmatics.RootSolver;
using Xunit;

namespace CADvizor.Tests.Lemonade
{
    // Lemonade.Mathmatics polynomial rules that the curve intersection code rests on.
    public class PolynomialTests
    {
        private static Polynomial Poly(params double[] coeff)
        {
            var p = new Polynomial(coeff.Length - 1);
            for (int i = 0; i < coeff.Length; i++) p[i] = coeff[i];
            return p;
        }

        [Fact]
        public void DerivativeInversionAndCompress()
        {
            // The derivative of 3 + 2x + 5x² is 2 + 10x: degree 1, coefficients 2 and 10.
            var d = Poly(3, 2, 5).GetDerivative();
            Assert.Equal(1, d.Degree);
            Assert.Equal(new[] { 2.0, 10.0 }, new[] { d[0], d[1] });

            // A constant's derivative is the zero polynomial, kept at degree 0 rather than going
            // negative.
            Assert.Equal(0, Poly(7).GetDerivative().Degree);
            Assert.Equal(0.0, Poly(7).GetDerivative()[0]);

            // Inversion reverses the coefficient order: 1 + 2x + 3x² becomes 3 + 2x + x².
            var inv = Poly(1, 2, 3).GetInversion();
            Assert.Equal(new[] { 3.0, 2.0, 1.0 }, new[] { inv[0], inv[1], inv[2] });

            var c = Poly(2, 4, 1e-12);
            // The x² coefficient 1e-12 is below the 1e-9 tolerance and is dropped. The rest is
            // divided by the new leading coefficient 4, giving 0.5 + x.
            c.Compress(1e-9);
            Assert.Equal(1, c.Degree);
            Assert.Equal(0.5, c[0], 12);
            Assert.Equal(1.0, c[1], 12);
        }

        [Fact]
        public void DivideGivesQuotientAndRemainder()
        {
            var q = new Polynomial(0);
            var r = new Polynomial(0);
            // (x² − 1) divided by (x − 1) gives the quotient x + 1 and a zero remainder of degree
            // 0.
            Poly(-1, 0, 1).Divide(Poly(-1, 1), q, r, 1e-9);
            Assert.Equal(1, q.Degree);
            Assert.Equal(new[] { 1.0, 1.0 }, new[] { q[0], q[1] });
            Assert.Equal(0, r.Degree);
            Assert.Equal(0.0, r[0]);

            // A divisor of higher degree leaves the quotient 0 and the dividend as remainder.
            Poly(5, 1).Divide(Poly(1, 1, 1), q, r, 1e-9);
            // q and r are reused from the first division, so these checks read the values the
            // second Divide writes into them.
            Assert.Equal(0.0, q[0]);
            Assert.Equal(new[] { 5.0, 1.0 }, new[] { r[0], r[1] });
        }

        [Fact]
        public void CubicSolverFindsThreeOrOneRealRoots()
        {
            // The solver takes coefficients from the highest power down: x³ − 6x² + 11x − 6 = (x −
            // 1)(x − 2)(x − 3). Its output order is not relied on, so the roots are sorted.
            var three = new CubicPolynomialSolver(1, -6, 11, -6).Solve().OrderBy(x => x).ToList();
            Assert.Equal(3, three.Count);
            Assert.Equal(1.0, three[0], 5);
            Assert.Equal(2.0, three[1], 5);
            Assert.Equal(3.0, three[2], 5);

            // x³ + x + 10 = (x + 2)(x² - 2x + 5): one real root.
            var one = new CubicPolynomialSolver(1, 0, 1, 10).Solve();
            // x² − 2x + 5 has discriminant 4 − 20 = −16, so −2 is the only real root.
            Assert.Single(one);
            Assert.Equal(-2.0, one[0], 5);
        }
    }
}
