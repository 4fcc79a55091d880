/*
 * Represents a 2x2 matrix of doubles stored row-major in a four-entry array. Index 0 is row 0
 * column 0, 1 is row 0 column 1, 2 is row 1 column 0 and 3 is row 1 column 1, and both indexers
 * read the same storage. Constructors and the Make methods fill that array as an identity, zero,
 * diagonal, rotation or outer-product matrix. Arithmetic operators and the transpose-product
 * helpers return new matrices, while Orthonormalize, the Make methods and EigenDecomposition
 * overwrite entries in place. A vector multiplied on the right is treated as a column and on the
 * left as a row.
 */
using System;

namespace Lemonade.Mathmatics
{
    public class Matrix2
    {
        /// <summary>
        /// Static instance with all four entries zero, built through the makeZero constructor.
        /// </summary>
        public static Matrix2 Zero = new Matrix2(true);

        /// <summary>
        /// Row r, column c lives at r*2 + c, the same mapping the two-index indexer uses.
        /// </summary>
        private readonly double[] m_entry = new double[4];

        // construction
        public Matrix2()
        {
            // The parameterless constructor yields the identity, not the zero matrix.
            m_entry[0] = 1;
            m_entry[1] = 0;
            m_entry[2] = 0;
            m_entry[3] = 1;
        }

        /// <summary>
        /// True gives all zeros and false gives the identity.
        /// </summary>
        public Matrix2(bool makeZero)
        {
            if (makeZero)
            {
                MakeZero();
            }
            else
            {
                MakeIdentity();
            } 
        }

        /// <summary>
        /// Arguments come in row order, so m01 is row 0 column 1.
        /// </summary>
        public Matrix2(double m00, double m01, double m10, double m11)
        {
            m_entry[0] = m00;
            m_entry[1] = m01;
            m_entry[2] = m10;
            m_entry[3] = m11;
        }

        /// <summary>
        /// Copies the source's four entries by flat index into this matrix's own array.
        /// </summary>
        public Matrix2(Matrix2 mat)
            : this(mat[0], mat[1], mat[2], mat[3])
        {
        }

        /// <summary>
        /// With rowMajor false the array is read as column-major, so positions 1 and 2 swap:
        /// {1,2,3,4} gives [1 2; 3 4] when rowMajor and [1 3; 2 4] otherwise.
        /// </summary>
        public Matrix2(double[] entry, bool rowMajor)
        {
            if (rowMajor)
            {
                m_entry[0] = entry[0];
                m_entry[1] = entry[1];
                m_entry[2] = entry[2];
                m_entry[3] = entry[3];
            }
            else
            {
                m_entry[0] = entry[0];
                m_entry[1] = entry[2];
                m_entry[2] = entry[1];
                m_entry[3] = entry[3];
            }
        }

        /// <summary>
        /// With columns true, u and v become the first and second columns; otherwise they become
        /// the first and second rows.
        /// </summary>
        public Matrix2(Vector2D u, Vector2D v, bool columns)
        {
            if (columns)
            {
                m_entry[0] = u.X;
                m_entry[1] = v.X;
                m_entry[2] = u.Y;
                m_entry[3] = v.Y;
            }
            else
            {
                m_entry[0] = u.X;
                m_entry[1] = u.Y;
                m_entry[2] = v.X;
                m_entry[3] = v.Y;
            }
        }

        /// <summary>
        /// Same layout rule as the two-vector constructor, reading only elements 0 and 1 of
        /// vectors.
        /// </summary>
        public Matrix2(Vector2D[] vectors, bool columns)
        {
            if (columns)
            {
                m_entry[0] = vectors[0].X;
                m_entry[1] = vectors[1].X;
                m_entry[2] = vectors[0].Y;
                m_entry[3] = vectors[1].Y;
            }
            else
            {
                m_entry[0] = vectors[0].X;
                m_entry[1] = vectors[0].Y;
                m_entry[2] = vectors[1].X;
                m_entry[3] = vectors[1].Y;
            }
        }

        public Matrix2(double m00, double m11)
        {
            m_entry[0] = m00;
            m_entry[1] = 0;
            m_entry[2] = 0;
            m_entry[3] = m11;
        }

        /// <summary>
        /// Builds [cos -sin; sin cos] for an angle in radians, which turns a column vector
        /// counter-clockwise. For pi/2 it gives [0 -1; 1 0], mapping (1,0) to (0,1). Entry 2 is set
        /// first so that entry 1 can copy its negation.
        /// </summary>
        public Matrix2(double angle)
        {
            m_entry[0] = Math.Cos(angle);
            m_entry[2] = Math.Sin(angle);
            m_entry[1] = -m_entry[2];
            m_entry[3] = m_entry[0];
        }

        /// <summary>
        /// Outer product u*v^T: entry (r,c) is component r of u times component c of v, so u=(1,2)
        /// and v=(3,4) give [3 4; 6 8].
        /// </summary>
        public Matrix2(Vector2D u, Vector2D v)
        {
            m_entry[0] = u.X * v.X;
            m_entry[1] = u.X * v.Y;
            m_entry[2] = u.Y * v.X;
            m_entry[3] = u.Y * v.Y;
        }

        public void MakeZero()
        {
            m_entry[0] = 0;
            m_entry[1] = 0;
            m_entry[2] = 0;
            m_entry[3] = 0;
        }

        public void MakeIdentity()
        {
            m_entry[0] = 1;
            m_entry[1] = 0;
            m_entry[2] = 0;
            m_entry[3] = 1;
        }

        public void MakeDiagonal(double m00, double m11)
        {
            m_entry[0] = m00;
            m_entry[1] = 0;
            m_entry[2] = 0;
            m_entry[3] = m11;
        }

        /// <summary>
        /// Same rotation as the angle constructor, but it overwrites this matrix in place.
        /// </summary>
        public void MakeRotation(double angle)
        {
            m_entry[0] = Math.Cos(angle);
            m_entry[2] = Math.Sin(angle);
            m_entry[1] = -m_entry[2];
            m_entry[3] = m_entry[0];
        }

        /// <summary>
        /// In-place form of the outer-product constructor.
        /// </summary>
        public void MakeTensorProduct(Vector2D u, Vector2D v)
        {
            m_entry[0] = u.X*v.X;
            m_entry[1] = u.X*v.Y;
            m_entry[2] = u.Y*v.X;
            m_entry[3] = u.Y*v.Y;
        }

        // member access
        public double this[int index]
        {
            // Flat access by storage position 0 to 3.
            get { return m_entry[index]; }
            set { m_entry[index] = value; }
        }

        public double this[int row, int col]
        {
            // The flat index is row*2 + col, so for example (0,2) addresses the same entry as
            // (1,0).
            get { return m_entry[row*2 + col]; }
            set { m_entry[row*2 + col] = value; }
        }

        // arithmetic operations
        public static Matrix2 operator +(Matrix2 mat0, Matrix2 mat1)
        {
            return new Matrix2(
                mat0[0] + mat1[0], mat0[1] + mat1[1],
                mat0[2] + mat1[2], mat0[3] + mat1[3]);
        }

        public static Matrix2 operator -(Matrix2 mat0, Matrix2 mat1)
        {
            return new Matrix2(
                mat0[0] - mat1[0], mat0[1] - mat1[1],
                mat0[2] - mat1[2], mat0[3] - mat1[3]);
        }

        /// <summary>
        /// Row-by-column product. Entry (0,1), for instance, is row 0 of mat0 dotted with column 1
        /// of mat1: mat0[0]*mat1[1] + mat0[1]*mat1[3].
        /// </summary>
        public static Matrix2 operator *(Matrix2 mat0, Matrix2 mat1)
        {
            return new Matrix2(
                mat0[0]*mat1[0] + mat0[1]*mat1[2],
                mat0[0]*mat1[1] + mat0[1]*mat1[3],
                mat0[2]*mat1[0] + mat0[3]*mat1[2],
                mat0[2]*mat1[1] + mat0[3]*mat1[3]);
        }

        /// <summary>
        /// Scales every entry by the scalar; only the scalar-first order is declared.
        /// </summary>
        public static Matrix2 operator *(double scalar, Matrix2 mat)
        {
            return new Matrix2(scalar*mat[0], scalar*mat[1],
                               scalar*mat[2], scalar*mat[3]);
        }

        /// <summary>
        /// Matrix times column vector.
        /// </summary>
        public static Vector2D operator *(Matrix2 mat, Vector2D vec)
        {
            return new Vector2D(mat[0]*vec.X + mat[1]*vec.Y,
                                mat[2]*vec.X + mat[3]*vec.Y);
        }

        /// <summary>
        /// Row vector times matrix, which equals the transpose of mat applied to vec.
        /// </summary>
        public static Vector2D operator *(Vector2D vec, Matrix2 mat)
        {
            return new Vector2D(vec.X*mat[0] + vec.Y*mat[2],
                                vec.X*mat[1] + vec.Y*mat[3]);
        }

        /// <summary>
        /// The scalar acts as the divisor even though it is written first: each entry of mat is
        /// multiplied by 1/scalar, so 2 / M halves M. A zero scalar returns a matrix with every
        /// entry set to double.MaxValue.
        /// </summary>
        public static Matrix2 operator /(double scalar, Matrix2 mat)
        {
            if (scalar != 0)
            {
                double invScalar = (double)1 / scalar;
                return new Matrix2(invScalar * mat[0], invScalar * mat[1],
                                   invScalar * mat[2], invScalar * mat[3]);
            }

            return new Matrix2(double.MaxValue, double.MaxValue,
                               double.MaxValue, double.MaxValue);
        }

        /// <summary>
        /// Bilinear form u^T*M*v, computed as u dotted with this matrix applied to v.
        /// </summary>
        public double QForm(Vector2D u, Vector2D v)
        {
            return Vector2D.DotProduct(u, this*v);
        }

        /// <summary>
        /// Returns a new matrix with entries 1 and 2 swapped; this matrix is unchanged.
        /// </summary>
        public Matrix2 Transpose()
        {
            return new Matrix2(m_entry[0], m_entry[2],
                               m_entry[1], m_entry[3]);
        }

        /// <summary>
        /// Returns mat0^T*mat1 and reads nothing from this instance.
        /// </summary>
        public Matrix2 TransposeTimes(Matrix2 mat0, Matrix2 mat1)
        {
            return new Matrix2(
                mat0[0]*mat1[0] + mat0[2]*mat1[2],
                mat0[0]*mat1[1] + mat0[2]*mat1[3],
                mat0[1]*mat1[0] + mat0[3]*mat1[2],
                mat0[1]*mat1[1] + mat0[3]*mat1[3]);
        }

        /// <summary>
        /// Returns this^T*mat.
        /// </summary>
        public Matrix2 TransposeTimes(Matrix2 mat)
        {
            return new Matrix2(
                m_entry[0]*mat[0] + m_entry[2]*mat[2],
                m_entry[0]*mat[1] + m_entry[2]*mat[3],
                m_entry[1]*mat[0] + m_entry[3]*mat[2],
                m_entry[1]*mat[1] + m_entry[3]*mat[3]);
        }

        /// <summary>
        /// Returns mat0*mat1^T, independent of this instance.
        /// </summary>
        public Matrix2 TimesTranspose(Matrix2 mat0, Matrix2 mat1)
        {
            return new Matrix2(
                mat0[0]*mat1[0] + mat0[1]*mat1[1],
                mat0[0]*mat1[2] + mat0[1]*mat1[3],
                mat0[2]*mat1[0] + mat0[3]*mat1[1],
                mat0[2]*mat1[2] + mat0[3]*mat1[3]);
        }

        /// <summary>
        /// Returns this*mat^T.
        /// </summary>
        public Matrix2 TimesTranspose(Matrix2 mat)
        {
            return new Matrix2(
                m_entry[0]*mat[0] + m_entry[1]*mat[1],
                m_entry[0]*mat[2] + m_entry[1]*mat[3],
                m_entry[2]*mat[0] + m_entry[3]*mat[1],
                m_entry[2]*mat[2] + m_entry[3]*mat[3]);
        }

        /// <summary>
        /// Returns mat0^T*mat1^T, which equals (mat1*mat0)^T, independent of this instance.
        /// </summary>
        public Matrix2 TransposeTimesTranspose(Matrix2 mat0, Matrix2 mat1)
        {
            return new Matrix2(
                mat0[0]*mat1[0] + mat0[2]*mat1[1],
                mat0[0]*mat1[2] + mat0[2]*mat1[3],
                mat0[1]*mat1[0] + mat0[3]*mat1[1],
                mat0[1]*mat1[2] + mat0[3]*mat1[3]);
        }

        /// <summary>
        /// Returns this^T*mat^T.
        /// </summary>
        public Matrix2 TransposeTimesTranspose(Matrix2 mat)
        {
            return new Matrix2(
                m_entry[0]*mat[0] + m_entry[2]*mat[1],
                m_entry[0]*mat[2] + m_entry[2]*mat[3],
                m_entry[1]*mat[0] + m_entry[3]*mat[1],
                m_entry[1]*mat[2] + m_entry[3]*mat[3]);
        }

        public Matrix2 Inverse()
        {
            var ret = new Matrix2();
            double det = m_entry[0]*m_entry[3] - m_entry[1]*m_entry[2];
            // The threshold 1e-08 is absolute. A determinant at or below it yields the zero matrix
            // rather than an exception. For example, [2 0; 0 4] has det 8 and inverse [0.5 0; 0
            // 0.25].
            if (Math.Abs(det) > 1e-08)
            {
                double invDet = (double)1 / det;
                ret[0] =  m_entry[3]*invDet;
                ret[1] = -m_entry[1]*invDet;
                ret[2] = -m_entry[2]*invDet;
                ret[3] =  m_entry[0]*invDet;
            }
            else
            {
                ret[0] = 0;
                ret[1] = 0;
                ret[2] = 0;
                ret[3] = 0;
            }

            return ret;
        }

        /// <summary>
        /// Swaps the diagonal entries and negates the off-diagonal ones without any division. For
        /// an invertible matrix this equals Determinant() times Inverse().
        /// </summary>
        public Matrix2 Adjoint()
        {
            return new Matrix2(
                m_entry[3], -m_entry[1],
                -m_entry[2], m_entry[0]);
        }

        /// <summary>
        /// Computed as m00*m11 - m01*m10, so [2 1; 1 2] gives 3.
        /// </summary>
        public double Determinant()
        {
            return m_entry[0]*m_entry[3] - m_entry[1]*m_entry[2];
        }

        /// <summary>
        /// Angle of the first column, atan2(m10, m00); for a rotation matrix this recovers its
        /// angle.
        /// </summary>
        private void ExtractAngle(ref double angle)
        {
            angle = Math.Atan2(m_entry[2], m_entry[0]);
        }

        /// <summary>
        /// Overwrites this matrix in place. The columns are the entry pairs (0,2) and (1,3).
        /// </summary>
        public void Orthonormalize()
        {
            // Algorithm uses Gram-Schmidt orthogonalization.  If 'this' matrix is
            // M = [m0|m1], then the orthonormal output matrix is Q = [q0|q1],
            //
            //   q0 = m0/|m0|
            //   q1 = (m1-(q0*m1)q0)/|m1-(q0*m1)q0|
            //
            // where |V| indicates length of vector V and A*B indicates dot
            // product of vectors A and B.

            // compute q0
            double invLength = (double)1 / Math.Sqrt(m_entry[0] * m_entry[0] + m_entry[2] * m_entry[2]);

            // Normalizing the first column before taking the dot product lets dot0 serve directly
            // as the projection length onto q0.
            m_entry[0] *= invLength;
            m_entry[2] *= invLength;

            // compute q1
            double dot0 = m_entry[0] * m_entry[1] + m_entry[2] * m_entry[3];

            // Removes the q0 component from the second column so that it is perpendicular to q0
            // before its own normalization.
            m_entry[1] -= dot0 * m_entry[0];
            m_entry[3] -= dot0 * m_entry[2];

            invLength = (double)1 / Math.Sqrt(m_entry[1] * m_entry[1] + m_entry[3] * m_entry[3]);

            m_entry[1] *= invLength;
            m_entry[3] *= invLength;
        }

        /// <summary>
        /// Writes its results into the caller's rot and diag, which must be existing matrices. Only
        /// entry 1 is read off the diagonal, so the matrix is taken as symmetric.
        /// </summary>
        public void EigenDecomposition(Matrix2 rot, Matrix2 diag)
        {
            // Factor M = R*D*R^T.  The columns of R are the eigenvectors.  The
            // diagonal entries of D are the corresponding eigenvalues.
            double trace = Math.Abs(m_entry[0]) + Math.Abs(m_entry[3]);
            // Adding |m01| to the sum of the absolute diagonal entries leaves it unchanged only
            // when m01 is below rounding precision relative to them. The matrix then counts as
            // already diagonal, so R is the identity and D keeps the diagonal entries in their
            // given order.
            if (Math.Abs(m_entry[1]) + trace == trace)
            {
                rot[0] = 1;
                rot[1] = 0;
                rot[2] = 0;
                rot[3] = 1;
                diag[0] = m_entry[0];
                diag[1] = 0;
                diag[2] = 0;
                diag[3] = m_entry[3];
            }
            else
            {
                // Here a is the trace and c = sqrt((m00-m11)^2 + 4*m01^2) >= 0, so rt1 <= rt2 are
                // the eigenvalues (a ± c)/2. For [2 1; 1 2]: a=4, b=0 and c=2, giving 1 and 3.
                double a = m_entry[0] + m_entry[3];
                double b = m_entry[0] - m_entry[3];
                double c = Math.Sqrt(b * b + 4 * m_entry[1] * m_entry[1]);
                double rt1 = 0.5 * (a - c);
                double rt2 = 0.5 * (a + c);
                diag.MakeDiagonal(rt1, rt2);

                double cs = 0, sn = 0;
                // Both forms give an eigenvector for rt1. Branching on the sign of b keeps the
                // computed component equal to (-|b| - c)/2, a sum of two same-signed terms with no
                // cancellation. For [2 1; 1 2], b=0 gives (1, -1), which normalizes to (0.707,
                // -0.707).
                if (b >= 0)
                {
                    cs = m_entry[1];
                    sn = rt1 - m_entry[0];
                }
                else
                {
                    cs = rt1 - m_entry[3];
                    sn = m_entry[1];
                }

                double invLength = (double)1 / Math.Sqrt(cs*cs + sn*sn);
                cs *= invLength;
                sn *= invLength;
                // The eigenvector (cs, sn) becomes column 0 and its perpendicular (-sn, cs)
                // becomes column 1, matching rt1 and rt2 on D's diagonal.
                rot[0] = cs;
                rot[1] = -sn;
                rot[2] = sn;
                rot[3] = cs;
            }
        }
    }
}
