/*
 * Variable-length vector of doubles, held in m_tuple with its length in m_size; GMatrix uses it
 * for rows, columns and products. The constructors and SetSize leave an empty vector with no
 * storage when the size is not positive. The binary operators take the result's length from the
 * left operand and index the right one at the same positions, so the right operand must be at
 * least as long.
 */
using System;

namespace Lemonade.Mathmatics
{
    public class GVector
    {
        private int m_size;
        private double[] m_tuple;

        /// <summary>
        /// Leaves size 0 and no storage.
        /// </summary>
        public GVector()
        {
        }

        public GVector(int size)
        {
            // A size of zero or less leaves the vector empty instead of throwing.
            if (size > 0)
            {
                m_size = size;
                m_tuple = new double[m_size];
            }
        }

        /// <summary>
        /// tuple must hold at least size values; they are copied.
        /// </summary>
        public GVector(int size, double[] tuple)
        {
            if (size > 0)
            {
                m_size = size;
                m_tuple = new double[m_size];

                for (int i = 0; i < size; ++i)
                {
                    m_tuple[i] = tuple[i];
                }
            }
        }

        /// <summary>
        /// Copies element by element, so the new vector shares no storage with the source.
        /// </summary>
        public GVector(GVector vector)
        {
            m_size = vector.GetSize();
            if (m_size > 0)
            {
                m_tuple = new double[m_size];
                for (int i = 0; i < m_size; ++i)
                {
                    m_tuple[i] = vector[i];
                }
            }
        }

        public double this[int index]
        {
            get { return m_tuple[index]; }
            set { m_tuple[index] = value; }
        }

        public void SetSize(int size)
        {
            // Old values are discarded, and the new storage is zero-filled.
            m_tuple = null;
            if (size > 0)
            {
                m_size = size;
                m_tuple = new double[m_size];
            }
            else
            {
                m_size = 0;
            }
        }

        public int GetSize()
        {
            return m_size;
        }

        /// <summary>
        /// Euclidean norm: (3,4) gives 5.
        /// </summary>
        public double Length()
        {
            double length = 0.0f;
            for (int i = 0; i < m_size; ++i)
            {
                length += m_tuple[i] * m_tuple[i];
            }
            return System.Math.Sqrt(length);
        }

        public double SquaredLength()
        {
            double squareLength = 0.0f;
            for (int i = 0; i < m_size; ++i)
            {
                squareLength += m_tuple[i] * m_tuple[i];
            }
            return squareLength;
        }

        /// <summary>
        /// Loops over this vector's length, so vec must be at least as long.
        /// </summary>
        public double Dot(GVector vec)
        {
            double sum = 0.0f;

            for (int i = 0; i < m_size; ++i)
            {
                sum += m_tuple[i] * vec[i];
            }

            return sum;
        }

        /// <summary>
        /// Example: (3,4) with a small epsilon becomes (0.6,0.8) and returns 5; a length at or
        /// below epsilon zeroes the vector and returns 0.
        /// </summary>
        public double Normalize(double epsilon)
        {
            double len = Length();
            int j = 0;

            if (len > epsilon)
            {
                double invLength = 1.0f / len;
                for (j = 0; j < m_size; ++j)
                {
                    m_tuple[j] *= invLength;
                }
            }
            else
            {
                len = 0.0f;
                for (j = 0; j < m_size; ++j)
                {
                    m_tuple[j] = 0.0f;
                }
            }

            return len;
        }

        /// <summary>
        /// + 연산자(vec + vec)
        /// </summary>
        public static GVector operator +(GVector lhs, GVector rhs)
        {
            // The result's length comes from lhs.
            GVector sum = new GVector(lhs.GetSize());
            for (int i = 0; i < sum.GetSize(); ++i)
            {
                sum[i] = lhs[i] + rhs[i];
            }
            return sum;
        }

        /// <summary>
        /// - 연산자(vec - vec)
        /// </summary>
        public static GVector operator -(GVector lhs, GVector rhs)
        {
            GVector diff = new GVector(lhs.GetSize());
            for (int i = 0; i < diff.GetSize(); ++i)
            {
                diff[i] = lhs[i] - rhs[i];
            }
            return diff;
        }

        /// <summary>
        /// - 연산자(-vec)
        /// </summary>
        public static GVector operator -(GVector lhs)
        {
            GVector neg = new GVector(lhs.GetSize());
            for (int i = 0; i < neg.GetSize(); ++i)
            {
                neg[i] = -lhs[i];
            }
            return neg;
        }

        /// <summary>
        /// * 연산자(vec * scalar)
        /// </summary>
        public static GVector operator *(GVector lhs, double scalar)
        {
            GVector prod = new GVector(lhs.GetSize());
            for (int i = 0; i < prod.GetSize(); ++i)
            {
                prod[i] = scalar * lhs[i];
            }
            return prod;
        }

        /// <summary>
        /// / 연산자(vec / scalar)
        /// </summary>
        public static GVector operator /(GVector lhs, double scalar)
        {
            GVector quot = new GVector(lhs.GetSize());

            int i = 0;
            // Only an exact zero divisor takes the Double.MaxValue branch, while GMatrix's
            // division uses GeomDefine.Epsilon as its threshold.
            if (scalar != 0.0f)
            {
                double invScalar = 1.0f / scalar;
                for (i = 0; i < lhs.GetSize(); ++i)
                {
                    quot[i] = invScalar * lhs[i];
                }
            }
            else
            {
                for (i = 0; i < lhs.GetSize(); ++i)
                {
                    quot[i] = System.Double.MaxValue;
                }
            }

            return quot;
        }
    }
}
