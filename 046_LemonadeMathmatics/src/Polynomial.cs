/*
 * Holds a real polynomial as a coefficient array in which index i is the coefficient of t^i.
 * m_degree gives the highest index in use, and -1 means no coefficients. Arithmetic operators
 * build new polynomials, while Compress, the Degree setter and Divide change existing ones. Divide
 * writes its quotient and remainder into polynomials the caller passes in, resizing them through
 * Degree. GetValue evaluates by Horner's rule.
 */
using System;

namespace Lemonade.Mathmatics
{
    public class Polynomial
    {
        /// <summary>
        /// Highest coefficient index in use; Compress can lower it without shrinking m_coeff.
        /// </summary>
        private int m_degree;
        private double[] m_coeff;

        public Polynomial(int degree)
        {
            if (degree >= 0)
            {
                m_degree = degree;
                m_coeff = new double[m_degree + 1];
            }
            else
            {
                // A negative degree leaves m_coeff null, so the indexer then fails with a
                // NullReferenceException before reaching its range check.
                m_degree = -1;
            }
        }

        /// <summary>
        /// Copies degree+1 coefficients; a degree -1 source gives a copy with an empty array.
        /// </summary>
        public Polynomial(Polynomial poly)
        {
            m_degree = poly.Degree;
            m_coeff = new double[m_degree + 1];
            for (int i = 0; i <= m_degree; i++)
            {
                m_coeff[i] = poly[i];
            }
        }

        /// <summary>
        /// Each term i*c_i*t^(i-1) moves to index i-1, so 3 + 2t + 5t^2 gives 2 + 10t. A constant
        /// gives the degree-0 zero polynomial, and a degree -1 polynomial gives another degree -1
        /// one.
        /// </summary>
        public Polynomial GetDerivative()
        {
            if (m_degree > 0)
            {
                Polynomial result = new Polynomial(m_degree - 1);
                for (int i0 = 0, i1 = 1; i0 < m_degree; i0++, i1++)
                {
                    result[i0] = i1 * m_coeff[i1];
                }

                return result;
            }

            if (m_degree == 0)
            {
                Polynomial result = new Polynomial(0);
                result[0] = 0;
                return result;
            }

            return new Polynomial(-1);
        }

        /// <summary>
        /// Reverses the coefficients, giving t^n*p(1/t): 1 + 2t + 3t^2 becomes 3 + 2t + t^2.
        /// </summary>
        public Polynomial GetInversion()
        {
            Polynomial result = new Polynomial(m_degree);
            for (int i = 0; i <= m_degree; i++)
            {
                result[i] = m_coeff[m_degree - i];
            }

            return result;
        }

        public void Compress(double epsilon)
        {
            int i;

            // Drops leading coefficients whose magnitude is at most epsilon, then divides the rest
            // by the new leading coefficient so that it becomes 1. Coefficients 2, 4, 0 with a
            // small epsilon become 0.5, 1 at degree 1. If every coefficient is dropped, the degree
            // ends at -1 and nothing is scaled.
            for (i = m_degree; i >= 0; i--)
            {
                if (Math.Abs(m_coeff[i]) <= epsilon)
                {
                    m_degree--;
                }
                else
                {
                    break;
                }
            }

            if (m_degree >= 0)
            {
                double invLeading = (double)1 / m_coeff[m_degree];
                m_coeff[m_degree] = 1;
                for (i = 0; i < m_degree; i++)
                {
                    m_coeff[i] *= invLeading;
                }
            }
        }

        public int Degree
        {
            get { return m_degree; }
            // Setting the degree discards every coefficient and allocates a zeroed array, so
            // Degree must be assigned before entries are filled.
            set
            {
                m_degree = value;
                m_coeff = null;
                if (m_degree >= 0)
                {
                    m_coeff = new double[m_degree + 1];
                }
            }
        }

        public double this[int index]
        {
            get
            {
                // Bounds come from the array length, not m_degree, so after Compress lowers the
                // degree the old higher entries stay reachable.
                if (index < 0 || index >= m_coeff.Length) throw new IndexOutOfRangeException();

                return m_coeff[index];
            }

            set
            {
                if (index < 0 || index >= m_coeff.Length) throw new IndexOutOfRangeException();

                m_coeff[index] = value;
            }
        }

        /// <summary>
        /// Polynomial long division of this by divisor. This polynomial is left unchanged, and
        /// quotient and remainder are overwritten. The divisor's leading coefficient must be
        /// nonzero. Example: t^2 - 1 (coefficients -1, 0, 1) divided by t - 1 (coefficients -1, 1)
        /// gives quotient 1 + t and remainder 0.
        /// </summary>
        public void Divide(Polynomial divisor, Polynomial quotient, Polynomial remainder, double epsilon)
        {
            int degLarge = m_degree - divisor.Degree;
            if (degLarge >= 0)
            {
                quotient.Degree = degLarge;

                Polynomial large = new Polynomial(this);
                double invLeading = (double)1 / divisor[divisor.Degree];

                int i0, i1, i2;
                // Works from the highest quotient term down. Each step divides the current top
                // coefficient of large by the divisor's leading coefficient, then subtracts that
                // multiple of the divisor shifted by i2. In the example, the first pass sets
                // quotient[1]=1 and large[1] to 1; the second sets quotient[0]=1 and large[0] to
                // 0.
                for (i2 = degLarge; i2 >= 0; i2--)
                {
                    i1 = divisor.Degree + i2;
                    quotient[i2] = invLeading * large[i1];

                    for (i0 = i1 - 1; i0 >= i2; i0--)
                    {
                        large[i0] -= quotient[i2] * divisor[i0 - i2];
                    }
                }

                // The remainder's degree is below the divisor's, so the scan starts at
                // divisor.Degree - 1 and skips leading entries under epsilon. It stops at index 0,
                // where a near-zero value is stored as exactly 0. With a constant divisor the
                // start index is -1, and the remainder gets degree -1.
                i0 = divisor.Degree - 1;
                while (i0 > 0 && Math.Abs(large[i0]) < epsilon)
                {
                    i0--;
                }

                if (i0 == 0 && Math.Abs(large[0]) < epsilon)
                {
                    large[0] = 0;
                }

                remainder.Degree = i0;
                for (int i = 0; i <= remainder.Degree; i++)
                {
                    remainder[i] = large[i];
                }
            }
            else
            {
                // When this polynomial's degree is below the divisor's, the quotient is the zero
                // constant and the remainder is a copy of this.
                quotient.Degree = 0;
                quotient[0] = 0;
                remainder.Degree = m_degree;
                for (int i = 0; i <= m_degree; i++)
                {
                    remainder[i] = m_coeff[i];
                }
            }
        }

        // arithmetic operations
        public static Polynomial operator +(Polynomial lhsPoly, Polynomial rhsPoly)
        {
            Polynomial result;
            int i;

            // Equal degrees take the else branch. The shorter operand's missing higher terms count
            // as zero, so the result keeps the larger degree even when its leading terms cancel.
            if (lhsPoly.Degree > rhsPoly.Degree)
            {
                result = new Polynomial(lhsPoly.Degree);
                for (i = 0; i <= rhsPoly.Degree; i++)
                {
                    result[i] = lhsPoly[i] + rhsPoly[i];
                }
                for (i = rhsPoly.Degree + 1; i <= lhsPoly.Degree; i++)
                {
                    result[i] = lhsPoly[i];
                }
            }
            else
            {
                result = new Polynomial(rhsPoly.Degree);
                for (i = 0; i <= lhsPoly.Degree; i++)
                {
                    result[i] = lhsPoly[i] + rhsPoly[i];
                }
                for (i = lhsPoly.Degree + 1; i <= rhsPoly.Degree; i++)
                {
                    result[i] = rhsPoly[i];
                }
            }

            return result;
        }

        /// <summary>
        /// Adds the scalar to the constant term only; a polynomial with degree below 0 throws.
        /// </summary>
        public static Polynomial operator +(Polynomial lhs, double scalar)
        {
            if (lhs.Degree < 0)
                throw new InvalidOperationException("Degree is greater than zero!");

            Polynomial result = new Polynomial(lhs.Degree);
            for (int i = 0; i <= lhs.Degree; i++)
            {
                result[i] = lhs[i];
            }
            result[0] += scalar;

            return result;
        }

        public static Polynomial operator -(Polynomial lhsPoly, Polynomial rhsPoly)
        {
            Polynomial result;
            int i;

            if (lhsPoly.Degree > rhsPoly.Degree)
            {
                result = new Polynomial(lhsPoly.Degree);
                for (i = 0; i <= rhsPoly.Degree; i++)
                {
                    result[i] = lhsPoly[i] - rhsPoly[i];
                }
                for (i = rhsPoly.Degree + 1; i <= lhsPoly.Degree; i++)
                {
                    result[i] = lhsPoly[i];
                }
            }
            else
            {
                result = new Polynomial(rhsPoly.Degree);
                for (i = 0; i <= lhsPoly.Degree; i++)
                {
                    result[i] = lhsPoly[i] - rhsPoly[i];
                }
                for (i = lhsPoly.Degree + 1; i <= rhsPoly.Degree; i++)
                {
                    // Higher terms present only in the right operand are negated.
                    result[i] = -rhsPoly[i];
                }
            }

            return result;
        }

        public static Polynomial operator -(Polynomial lhs, double scalar)
        {
            if (lhs.Degree < 0)
                throw new InvalidOperationException("Degree is greater than zero!");

            Polynomial result = new Polynomial(lhs.Degree);
            for (int i = 0; i <= lhs.Degree; i++)
            {
                result[i] = lhs[i];
            }
            result[0] -= scalar;

            return result;
        }

        public static Polynomial operator -(Polynomial lhs)
        {
            if (lhs.Degree < 0)
                throw new InvalidOperationException("Degree is greater than zero!");

            var result = new Polynomial(lhs.Degree);
            for (var i = 0; i <= lhs.Degree; ++i)
            {
                result[i] = -lhs[i];
            }

            return result;
        }

        /// <summary>
        /// The result array starts zeroed, so each product of terms i0 and i1 accumulates into
        /// index i0+i1. For example, (1 + t)(1 - t) gives 1 + 0t - t^2.
        /// </summary>
        public static Polynomial operator *(Polynomial lhsPoly, Polynomial rhsPoly)
        {
            if (lhsPoly.Degree < 0 || rhsPoly.Degree < 0)
                throw new InvalidOperationException("Degrees must be nonnegative in operator");

            Polynomial result = new Polynomial(lhsPoly.Degree + rhsPoly.Degree);
            for (int i0 = 0; i0 <= lhsPoly.Degree; i0++)
            {
                for (int i1 = 0; i1 <= rhsPoly.Degree; i1++)
                {
                    int i2 = i0 + i1;
                    result[i2] += lhsPoly[i0] * rhsPoly[i1];
                }
            }

            return result;
        }

        public static Polynomial operator *(Polynomial lhs, double scalar)
        {
            if (lhs.Degree < 0)
                throw new InvalidOperationException("Degree is greater than zero!");

            Polynomial result = new Polynomial(lhs.Degree);
            for (int i = 0; i <= lhs.Degree; i++)
            {
                result[i] = scalar * lhs[i];
            }

            return result;
        }

        public static Polynomial operator *(double scalar, Polynomial rhs)
        {
            if (rhs.Degree < 0)
                throw new InvalidOperationException("Degree is greater than zero!");

            Polynomial result = new Polynomial(rhs.Degree);
            for (int i = 0; i <= rhs.Degree; i++)
            {
                result[i] = scalar * rhs[i];
            }

            return result;
        }

        /// <summary>
        /// The reciprocal is formed before the check but used only when scalar is farther than
        /// GeomDefine.Epsilon from zero; otherwise every coefficient becomes double.MaxValue.
        /// </summary>
        public static Polynomial operator /(Polynomial lhs, double scalar)
        {
            if (lhs.Degree < 0)
                throw new InvalidOperationException("Degree is greater than zero!");

            double invScalar = (double)1 / scalar;
            Polynomial result = new Polynomial(lhs.Degree);
            if (Math.Abs(scalar- 0) > GeomDefine.Epsilon)
            {
                for (int i = 0; i <= lhs.Degree; i++)
                {
                    result[i] = invScalar*lhs[i];
                }
            }
            else
            {
                for (int i = 0; i <= lhs.Degree; i++)
                {
                    result[i] = double.MaxValue;
                }
            }

            return result;
        }

        // evaluation of the polynomial
        public double GetValue(double t)
        {
            // Horner's rule from the leading coefficient down. For 1 + 2t + 3t^2 at t=2, the
            // running value goes 3, 8, 17.
            if (m_degree < 0)
                throw new InvalidOperationException("Degree must be nonnegative in GetValue()");

            double result = m_coeff[m_degree];
            for (int i = m_degree - 1; i >= 0; i--)
            {
                result *= t;
                result += m_coeff[i];
            }

            return result;
        }
    }
}
