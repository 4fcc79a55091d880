/*
 * Computes the eigenvalues and eigenvectors of a symmetric square matrix of size two or more. A
 * constructor copies the input into m_matrix. Solve then moves the matrix into a diagonal
 * (m_diagonal) and a subdiagonal (m_subDiagonal) while turning m_matrix into the accumulated
 * rotation. Next it runs implicit-shift QL sweeps that drive the subdiagonal to zero, and sorts
 * the eigenvalues together with their eigenvector columns. Last, it negates one column if needed
 * so the eigenvector matrix has determinant +1. Before Solve, m_matrix still holds the input and
 * m_diagonal is all zeros; afterwards column i of m_matrix pairs with m_diagonal[i].
 */
namespace Lemonade.Mathmatics
{
    /// <summary>
    /// EigenDecomposition 클래스는 고유값/고유벡터 분해법(Eigenvalue decomposition)를 구현한다.
    /// </summary>
    public class EigenDecomposition
    {   
        /// <summary>
        /// 행렬의 차원
        /// </summary>
        private readonly int m_size;

        /// <summary>
        /// 행렬
        /// </summary>
        private readonly GMatrix m_matrix;

        /// <summary>
        /// 대각 성분
        /// </summary>
        private readonly double[] m_diagonal;

        /// <summary>
        /// 비대각 성분
        /// </summary>
        private readonly double[] m_subDiagonal;

        /// <summary>
        /// 행렬이 회전을 의미하는지 나타낸다.
        /// </summary>
        private bool m_isRotation;

        /// <summary>
        /// EigenDecomposition 클래스의 새 인스턴스를 초기화 한다.(Size 조절)
        /// </summary>
        public EigenDecomposition(int size)
        {
            // Only sizes of two or more are accepted; Solve sends size 2 to Tridiagonal2 and
            // anything larger to TridiagonalN.
            if (size < 2)
            {
                throw new System.InvalidOperationException("Invalid size in EigenDecomposition constructor");
            }

            // Starts as a zero matrix, so the diagonal arrays are only filled by Tridiagonal2 or
            // TridiagonalN before the QL step.
            m_matrix = new GMatrix(size, size);
            m_size = size;
            m_diagonal = new double[m_size];
            m_subDiagonal = new double[m_size];
            // The flag stays false until a tridiagonal step sets it; from then on it tracks
            // whether m_matrix has determinant +1.
            m_isRotation = false;
        }

        /// <summary>
        /// EigenDecomposition 클래스의 새 인스턴스를 초기화 한다.(Matrix2)
        /// </summary>
        public EigenDecomposition(Matrix2 mat)
            : this(2)
        {
            // Copies the 2x2 input into the zero matrix built by the size constructor.
            m_matrix[0, 0] = mat[0, 0];
            m_matrix[0, 1] = mat[0, 1];
            m_matrix[1, 0] = mat[1, 0];
            m_matrix[1, 1] = mat[1, 1];
        }

        /// <summary>
        /// EigenDecomposition 클래스의 새 인스턴스를 초기화 한다.(GMatrix)
        /// </summary>
        public EigenDecomposition(GMatrix mat)
        {
            // The row count becomes the dimension; input that is not square, or is smaller than 2,
            // throws before any array is made.
            m_size = mat.GetRows();
            if (m_size < 2 || mat.GetColumns() != m_size)
            {
                throw new System.InvalidOperationException("Square matrix required in EigenDecomposition constructor");
            }

            // The input is copied, so Solve overwriting m_matrix with eigenvectors leaves the
            // caller's matrix unchanged.
            m_matrix = new GMatrix(mat);
            m_diagonal = new double[m_size];
            m_subDiagonal = new double[m_size];
            m_isRotation = false;
        }

        /// <summary>
        /// QL알고리즘을 통해 대칭행렬의 고유값을 구하고 정규직교 고유벡터를 갖도록 고유 값을 정렬한다.
        /// </summary>
        public void Solve(bool increasingSort)
        {
            // The matrix is first brought to tridiagonal form, which QL works on.
            if (m_size == 2)
            {
                // A 2x2 matrix is already tridiagonal, so its entries only need moving into the
                // arrays.
                Tridiagonal2();
            }
            else
            {
                TridiagonalN();
            }

            // Diagonalizes in place: when every eigenvalue converges, m_diagonal holds the
            // eigenvalues and the columns of m_matrix hold the matching eigenvectors.
            QLAlgorithm();

            if (increasingSort)
            {
                // Sorting swaps eigenvector columns along with values and flips m_isRotation on
                // each swap.
                IncreasingSort();
            }
            else
            {
                DecreasingSort();
            }

            // Must run last, after sorting has fixed the column order and the determinant sign.
            GuaranteeRotation();
        }

        /// <summary>
        /// 고유값을 얻는다.
        /// </summary>
        public double GetEigenvalue(int i)
        {
            if (i < 0 || i >= m_size)
            {
                throw new System.InvalidOperationException("Invalid index in GetEigenvalue");
            }

            return m_diagonal[i];
        }

        /// <summary>
        /// 고유값들을 얻는다.
        /// </summary>
        public double[] GetEigenvalues()
        {
            // Returns the internal array itself, so writes by the caller change this instance's
            // eigenvalues.
            return m_diagonal;
        }

        /// <summary>
        /// 고유값에 대응되는 고유벡터를 얻는다.
        /// </summary>
        public Vector2D GetEigenvector2(int i)
        {
            if (m_size != 2)
            {
                throw new System.InvalidOperationException("Mismatch dimension in GetEigenvector2");
            }
            // Column i, not row i, is the eigenvector for GetEigenvalue(i); an index outside 0..1
            // throws from the underlying array.
            return new Vector2D(m_matrix[0, i], m_matrix[1, i]);
        }

        public Matrix2 GetEigenvectors2()
        {
            if (m_size != 2)
            {
                throw new System.InvalidOperationException("Mismatch dimension in GetEigenvector2");
            }

            // Copies into a new Matrix2, so later changes to this instance do not reach the
            // result.
            Matrix2 mat = new Matrix2();
            for (int r = 0; r < 2; r++)
            {
                for (int c = 0; c < 2; c++)
                {
                    mat[r, c] = m_matrix[r, c];
                }
            }

            return mat;
        }

        /// <summary>
        /// 고유값에 대응되는 고유벡터를 얻는다.
        /// </summary>
        public GVector GetEigenvector(int i)
        {
            // Returns a copy of column i; GetColumn throws for an index outside the column range.
            return m_matrix.GetColumn(i);
        }

        /// <summary>
        /// 고유값에 대응되는 고유벡터를 얻는다.
        /// </summary>
        public GMatrix GetEigenvectors()
        {
            // Returns m_matrix itself, not a copy.
            return m_matrix;
        }

        /// <summary>
        /// [a00 a01;a10 a11] 을 대각/비대각 성분으로 옮기고 행렬을 항등행렬로 초기화한다.
        /// </summary>
        public void Tridiagonal2()
        {
            // Example: [[2,1],[1,2]] gives diagonal (2,2) and subdiagonal (1,0); only a01 is read,
            // so the input is taken as symmetric.
            m_diagonal[0] = m_matrix[0, 0];
            m_diagonal[1] = m_matrix[1, 1];
            m_subDiagonal[0] = m_matrix[0, 1];
            m_subDiagonal[1] = 0.0f;
            // Resetting to identity lets QLAlgorithm accumulate its rotations into m_matrix as
            // eigenvector columns.
            m_matrix[0, 0] = 1.0f; m_matrix[0, 1] = 0.0f;
            m_matrix[1, 0] = 0.0f; m_matrix[1, 1] = 1.0f;
            m_isRotation = true;
        }

        /// <summary>
        /// Brings a symmetric matrix to its diagonal and subdiagonal by plane rotations, and makes
        /// the matrix the product of those rotations.
        /// </summary>
        public void TridiagonalN()
        {
            // Rotations act on the copy a, while m_matrix is reset to identity and receives the
            // same column rotations, ending as the product Q with Q^T A Q tridiagonal.
            GMatrix a = new GMatrix(m_matrix);
            for (int r = 0; r < m_size; ++r)
            {
                for (int c = 0; c < m_size; ++c)
                {
                    m_matrix[r, c] = (r == c) ? 1.0 : 0.0;
                }
            }

            // Each rotation in the plane (j+1, i) zeroes a[i, j] and, by symmetry, a[j, i].
            for (int j = 0; j < m_size - 2; ++j)
            {
                for (int i = j + 2; i < m_size; ++i)
                {
                    // x is the entry just below the diagonal that absorbs y; a zero y needs no
                    // rotation, which also keeps len from being zero.
                    double x = a[j + 1, j], y = a[i, j];
                    if (y == 0.0)
                    {
                        continue;
                    }

                    // Example: x=3 and y=4 give len=5, c=0.6 and s=0.8, and the row update below
                    // turns a[j+1,j] into 5 and a[i,j] into 0.
                    double len = System.Math.Sqrt(x * x + y * y), c = x / len, s = y / len;
                    // This row pass mixes rows j+1 and i; the next loop does the same to columns,
                    // so a stays similar to the input.
                    for (int k = 0; k < m_size; ++k)
                    {
                        double p = a[j + 1, k], q = a[i, k];
                        a[j + 1, k] = c * p + s * q;
                        a[i, k] = c * q - s * p;
                    }
                    for (int k = 0; k < m_size; ++k)
                    {
                        double p = a[k, j + 1], q = a[k, i];
                        a[k, j + 1] = c * p + s * q;
                        a[k, i] = c * q - s * p;
                        // Applying the same column rotation to m_matrix keeps it equal to the
                        // product of all rotations so far.
                        p = m_matrix[k, j + 1];
                        q = m_matrix[k, i];
                        m_matrix[k, j + 1] = c * p + s * q;
                        m_matrix[k, i] = c * q - s * p;
                    }
                }
            }

            for (int i = 0; i < m_size; ++i)
            {
                // The upper entries a[i,i+1] are read as the subdiagonal, which equal the lower
                // ones for symmetric input; the last slot is set to 0.0.
                m_diagonal[i] = a[i, i];
                m_subDiagonal[i] = (i < m_size - 1) ? a[i, i + 1] : 0.0;
            }
            // Plane rotations keep the determinant at +1.
            m_isRotation = true;
        }

        /// <summary>
        /// QL 반복 알고리즘 이용
        /// </summary>
        public bool QLAlgorithm()
        {
            // Each eigenvalue index a gets at most 32 sweeps.
            const int ITER_MAX = 32;
            for (int a = 0; a < m_size; ++a)
            {
                int iter;
                for (iter = 0; iter < ITER_MAX; ++iter)
                {
                    int b;
                    // Finds the first b at or after a whose subdiagonal entry is negligible beside
                    // its two diagonal neighbours; if there is none, b ends at m_size-1 and the
                    // whole window a..b is treated as unreduced.
                    for (b = a; b <= m_size - 2; ++b)
                    {
                        double tmp = System.Math.Abs(m_diagonal[b]) + System.Math.Abs(m_diagonal[b + 1]);
                        // Adding tmp and then subtracting it leaves only the part of |e_b| that
                        // survives rounding at the scale of the diagonals; that remainder is
                        // compared with GeomDefine.Epsilon.
                        if (System.Math.Abs(System.Math.Abs(m_subDiagonal[b]) + tmp - tmp) < GeomDefine.Epsilon)
                        {
                            break;
                        }
                    }

                    // b == a means m_subDiagonal[a] is negligible, so m_diagonal[a] is final.
                    if (b == a)
                    {
                        break;
                    }

                    // The shift comes from the leading 2x2 block of the window. For [[2,1],[1,2]]:
                    // k=(2-2)/2=0, r=1, and k becomes 2-2+1/(0+1)=1.
                    double k = (m_diagonal[a + 1] - m_diagonal[a]) / (2.0f * m_subDiagonal[a]);
                    double r = System.Math.Sqrt(k * k + 1.0f);
                    // Choosing k-r or k+r by the sign of k gives the denominator of larger
                    // magnitude, which avoids cancellation.
                    if (k < 0.0f)
                    {
                        k = m_diagonal[b] - m_diagonal[a] + m_subDiagonal[a] / (k - r);
                    }
                    else
                    {
                        k = m_diagonal[b] - m_diagonal[a] + m_subDiagonal[a] / (k + r);
                    }

                    double s = 1.0f, c = 1.0f, p = 0.0f;
                    // Chases the bulge upward from b-1 to a with one plane rotation per step; in
                    // the 2x2 example the single step yields m_diagonal (1,3) and a zero
                    // subdiagonal.
                    for (int i = b - 1; i >= a; --i)
                    {
                        double f = s * m_subDiagonal[i], g = c * m_subDiagonal[i];
                        // Dividing by the larger of f and k keeps the squared ratio at most 1, so
                        // sqrt(f^2+k^2) is found without overflow; m_subDiagonal[i+1] receives
                        // that length.
                        if (System.Math.Abs(f) >= System.Math.Abs(k))
                        {
                            c = k / f;
                            r = System.Math.Sqrt(c * c + 1.0f);
                            m_subDiagonal[i + 1] = f * r;
                            s = 1.0f / r;
                            c *= s;
                        }
                        else
                        {
                            s = f / k;
                            r = System.Math.Sqrt(s * s + 1.0f);
                            m_subDiagonal[i + 1] = k * r;
                            c = 1.0f / r;
                            s *= c;
                        }

                        k = m_diagonal[i + 1] - p;
                        r = (m_diagonal[i] - k) * s + 2.0f * g * c;
                        p = s * r;
                        m_diagonal[i + 1] = k + p;
                        k = c * r - g;

                        // Applies the step's rotation to columns i and i+1 of m_matrix; in the
                        // example it turns the identity into column (1/sqrt2,-1/sqrt2) for
                        // eigenvalue 1 and column (1/sqrt2,1/sqrt2) for eigenvalue 3.
                        for (int j = 0; j < m_size; ++j)
                        {
                            f = m_matrix[j, i + 1];
                            m_matrix[j, i + 1] = s * m_matrix[j, i] + c * f;
                            m_matrix[j, i] = c * m_matrix[j, i] - s * f;
                        }
                    }

                    // Finishes the sweep: the accumulated shift p goes back into the top diagonal,
                    // and the bottom subdiagonal entry of the window is zeroed.
                    m_diagonal[a] -= p;
                    m_subDiagonal[a] = k;
                    m_subDiagonal[b] = 0.0f;
                }

                // Reaching the cap without converging returns false at once, and later indices are
                // not processed.
                if (iter == ITER_MAX)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 내림차순 정렬
        /// </summary>
        public void DecreasingSort()
        {
            // Selection sort: each pass finds the largest remaining value; an equal value does not
            // replace the current pick, so among ties the first one stays.
            for (int i0 = 0; i0 <= m_size - 2; ++i0)
            {
                int i1 = i0;
                double value = m_diagonal[i1];

                for (int i2 = i0 + 1; i2 < m_size; ++i2)
                {
                    if (m_diagonal[i2] <= value)
                    {
                        continue;
                    }

                    i1 = i2;
                    value = m_diagonal[i1];
                }

                if (i1 != i0)
                {
                    m_diagonal[i1] = m_diagonal[i0];
                    m_diagonal[i0] = value;

                    // The eigenvector column moves with its value, so column i keeps matching
                    // m_diagonal[i].
                    for (int row = 0; row < m_size; ++row)
                    {
                        double val = m_matrix[row, i0];
                        m_matrix[row, i0] = m_matrix[row, i1];
                        m_matrix[row, i1] = val;
                    }

                    // A column swap negates the determinant, so the flag flips to track whether
                    // m_matrix is still a rotation.
                    m_isRotation = !m_isRotation;
                }
            }
        }

        /// <summary>
        /// 오름차순 정렬
        /// </summary>
        public void IncreasingSort()
        {
            // Works like DecreasingSort, but each pass picks the smallest remaining value.
            for (int i0 = 0; i0 <= m_size - 2; ++i0)
            {
                int i1 = i0;
                var value = m_diagonal[i1];

                for (int i2 = i0 + 1; i2 < m_size; ++i2)
                {
                    if (m_diagonal[i2] >= value)
                    {
                        continue;
                    }

                    i1 = i2;
                    value = m_diagonal[i1];
                }

                if (i1 != i0)
                {
                    m_diagonal[i1] = m_diagonal[i0];
                    m_diagonal[i0] = value;

                    for (int row = 0; row < m_size; ++row)
                    {
                        double val = m_matrix[row, i0];
                        m_matrix[row, i0] = m_matrix[row, i1];
                        m_matrix[row, i1] = val;
                    }

                    m_isRotation = !m_isRotation;
                }
            }
        }

        /// <summary>
        /// 회전
        /// </summary>
        public void GuaranteeRotation()
        {
            // When the tracked determinant is -1, negating column 0 restores +1; the negated
            // vector still pairs with the same eigenvalue.
            if (!m_isRotation)
            {
                for (int row = 0; row < m_size; ++row)
                {
                    m_matrix[row, 0] = -m_matrix[row, 0];
                }
            }
        }
    }
}
