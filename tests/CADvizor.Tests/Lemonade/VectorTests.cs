/*
 * Four independent facts check 2D vector and point arithmetic, angle and tolerance helpers, and a
 * symmetric eigen decomposition against hand-worked numbers; they share no state, so their order
 * does not matter.
 */
using System.Linq;
using Lemonade.Mathmatics;
using Xunit;

namespace CADvizor.Tests.Lemonade
{
    // Vector and point arithmetic of Lemonade.Mathmatics that the drawing kernel builds on.
    public class VectorTests
    {
        [Fact]
        public void DotCrossLengthAndNormalize()
        {
            var a = new Vector2D(3, 4);
            var b = new Vector2D(-4, 3);
            // b is a turned a quarter turn, so the dot product is 3·-4 + 4·3 = 0, the cross
            // product is 3·3 - 4·-4 = 25, and the length of a is √(9+16) = 5.
            Assert.Equal(0.0, Vector2D.DotProduct(a, b));
            Assert.Equal(25.0, Vector2D.CrossProduct(a, b));
            Assert.Equal(5.0, Vector2D.GetLength(a));
            // Normalizing divides by length 5, giving (0.6, 0.8).
            var n = a.Normalize();
            Assert.Equal(0.6, n.X, 12);
            Assert.Equal(0.8, n.Y, 12);
        }

        [Fact]
        public void PointMinusPointIsVectorAndBack()
        {
            var p = new PointD(1, 2);
            var q = new PointD(4, 6);
            Vector2D v = q - p;
            Assert.Equal(new Vector2D(3, 4), v);
            Assert.True(p + v == q);
        }

        [Fact]
        public void AnglesAndTolerances()
        {
            Assert.Equal(System.Math.PI, MathUtil.DegreeToRadian(180), 12);
            Assert.Equal(90.0, MathUtil.RadianToDegree(System.Math.PI / 2), 12);
            // IsSame accepts a difference of 0.00005 but not 0.001. Truncate cuts digits instead
            // of rounding, so 1.2399 gives 1.23.
            Assert.True(MathUtil.IsSame(1.0, 1.00005));
            Assert.False(MathUtil.IsSame(1.0, 1.001));
            Assert.Equal(1.23, MathUtil.Truncate(1.2399, 2), 12);
            // 30000000.129 scaled by 100 no longer fits in an int.
            Assert.Equal(30000000.12, MathUtil.Truncate(30000000.129, 2), 6);
            Assert.Equal(2, MathUtil.GetMinValue(new[] { 5, 2, 9 }));
        }

        [Fact]
        public void ThreeByThreeSymmetricMatrixGivesItsEigenvaluesAndVectors()
        {
            var m = new GMatrix(3, 3, new double[] { 2, 1, 1, 1, 2, 1, 1, 1, 2 });
            var eigen = new EigenDecomposition(m);
            eigen.Solve(true);
            // A matrix with 2 on the diagonal and 1 elsewhere has eigenvalues 1, 1 and 4; rounding
            // to 9 digits removes floating noise.
            Assert.Equal(new[] { 1.0, 1, 4 }, eigen.GetEigenvalues().Select(v => System.Math.Round(v, 9)));
            for (int i = 0; i < 3; i++)
            {
                // Eigenvalue 1 repeats, so its eigenvectors are not unique; only unit length and
                // M·v = λ·v are checked.
                var v = eigen.GetEigenvector(i);
                var mv = m * v;
                Assert.Equal(1.0, v.Length(), 9);
                for (int r = 0; r < 3; r++)
                    Assert.Equal(eigen.GetEigenvalue(i) * v[r], mv[r], 9);
            }
        }
    }
}
