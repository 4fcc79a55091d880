/*
 * Dense matrix of doubles, stored twice: as a flat row-major array m_data and as a two-dimensional
 * array m_entry. Both indexers and the SetMatrix, SetSize and AllocateData paths write both
 * stores, so either indexer reads the same value. SetSize and the SetMatrix overloads fix the
 * shape and rebuild storage, and a non-positive dimension gives an empty 0x0 matrix with null
 * arrays. The arithmetic operators and transpose products allocate a new zeroed result and
 * accumulate into it through the indexers. GetInverse runs Gauss-Jordan elimination with full
 * pivoting on a copy and writes the result into the matrix passed in. GVector supplies the row,
 * column and product vectors.
 */
using System;

namespace Lemonade.Mathmatics
{
    public class GMatrix
    {
        private int m_columns = 0;
        /// <summary>
        /// The setters keep this at rows*columns, or 0 for an empty matrix; the elementwise
        /// operators loop up to it.
        /// </summary>
        private int m_quantity = 0;
        /// <summary>
        /// Row-major copy: entry (row, col) sits at row*m_columns+col; the flat indexer and the
        /// elementwise operators use it.
        /// </summary>
        private double[] m_data;
        /// <summary>
        /// Holds the same values as m_data in two-dimensional form; Entry exposes this array
        /// itself.
        /// </summary>
        private double[,] m_entry;
        private int m_rows;

        /// <summary>
        /// Leaves an empty matrix with null storage until SetSize or SetMatrix is called.
        /// </summary>
        public GMatrix()
        {
        }

        /// <summary>
        /// The result is zero-filled; a non-positive dimension gives the empty 0x0 matrix.
        /// </summary>
        public GMatrix(int rows, int columns)
        {
            SetSize(rows, columns);
        }

        /// <summary>
        /// entry is read in row-major order and must hold at least rows*columns values.
        /// </summary>
        public GMatrix(int rows, int columns, double[] entry)
        {
            SetMatrix(rows, columns, entry);
        }

        public GMatrix(int rows, int columns, double[,] matrix)
        {
            SetMatrix(rows, columns, matrix);
        }

        /// <summary>
        /// Copies the values, so the new matrix shares no storage with the source.
        /// </summary>
        public GMatrix(GMatrix matrix)
        {
            SetMatrix(matrix.GetRows(), matrix.GetColumns(), matrix.Entry);
        }

        /// <summary>
        /// index 연산자(index)
        /// </summary>
        public double this[int index]
        {
            // Reads m_data; valid indices run from 0 to GetQuantity()-1.
            get { return m_data[index]; }

            set
            {
                // Maps the flat index back to its position; with 3 columns, index 7 is row 2,
                // column 1.
                int row = index / m_columns;
                int col = index % m_columns;

                m_data[index] = value;
                m_entry[row, col] = value;
            }
        }

        /// <summary>
        /// index 연산자(row, col)
        /// </summary>
        public double this[int row, int col]
        {
            get { return m_entry[row, col]; }

            set
            {
                m_entry[row, col] = value;
                // Keeps the flat copy in step; row*m_columns+col is the row-major index.
                m_data[row * m_columns + col] = value;
            }
        }

        /// <summary>
        /// 행렬 정보를 얻는다.
        /// </summary>
        public void GetSize(ref int rows, ref int columns)
        {
            rows = m_rows;
            columns = m_columns;
        }

        /// <summary>
        /// 행의 수를 얻는다.
        /// </summary>
        public int GetRows()
        {
            return m_rows;
        }

        /// <summary>
        /// 행 벡터를 얻는다.
        /// </summary>
        public GVector GetRow(int row)
        {
            // Returns a new vector holding a copy of the row; a row out of range throws.
            GVector vec;
            if (row < 0 || row >= m_rows)
            {
                throw new System.InvalidOperationException("Invalid index in GetRow()");
            }

            vec = new GVector(m_columns);
            for (int col = 0; col < m_columns; ++col)
            {
                vec[col] = m_entry[row, col];
            }

            return vec;
        }

        /// <summary>
        /// 열 벡터를 얻는다.
        /// </summary>
        public GVector GetColumn(int column)
        {
            GVector vec;
            if (column < 0 || column >= m_columns)
            {
                throw new System.InvalidOperationException("Invalid index in GetColumn");
            }

            vec = new GVector(m_rows);
            for (int row = 0; row < m_rows; ++row)
            {
                vec[row] = m_entry[row, column];
            }

            return vec;
        }

        /// <summary>
        /// 열의 수를 얻는다.
        /// </summary>
        public int GetColumns()
        {
            return m_columns;
        }

        /// <summary>
        /// 행렬 요소의 개수를 얻는다.
        /// </summary>
        public int GetQuantity()
        {
            return m_quantity;
        }

        /// <summary>
        /// columnMajor must hold at least GetQuantity() values; for a 2x3 matrix the order is
        /// (0,0),(1,0),(0,1),(1,1),(0,2),(1,2).
        /// </summary>
        public void GetColumnMajor(double[] columnMajor)
        {
            for (int col = 0, index = 0; col < m_columns; ++col)
            {
                for (int row = 0; row < m_rows; ++row, ++index)
                {
                    // Walks each column top to bottom, so any shape is laid out column by column.
                    columnMajor[index] = m_entry[row, col];
                }
            }
        }

        /// <summary>
        /// 행렬의 크기를 조정한다.(Zero Matrix - 영행렬)
        /// </summary>
        public void SetSize(int rows, int columns)
        {
            // Any existing values are discarded, and the new storage is all zeros.
            if (rows > 0 && columns > 0)
            {
                m_rows = rows;
                m_columns = columns;
                m_quantity = m_rows * m_columns;
                AllocateData(true, null);
            }
            else
            {
                // A zero or negative dimension empties the matrix instead of throwing.
                m_rows = 0;
                m_columns = 0;
                m_quantity = 0;
                m_data = null;
                m_entry = null;
            }
        }

        /// <summary>
        /// 행렬을 설정한다.(1차원 배열)
        /// </summary>
        public void SetMatrix(int rows, int columns, double[] entry)
        {
            if (rows > 0 && columns > 0)
            {
                m_rows = rows;
                m_columns = columns;
                m_quantity = m_rows * m_columns;
                // AllocateData copies entry into m_data and then mirrors it into m_entry.
                AllocateData(false, entry);
            }
            else
            {
                m_rows = 0;
                m_columns = 0;
                m_quantity = 0;
                m_data = null;
                m_entry = null;
            }
        }

        /// <summary>
        /// 행렬을 설정한다.(2차원 배열)
        /// </summary>
        public void SetMatrix(int rows, int columns, double[,] matrix)
        {
            if (rows > 0 && columns > 0)
            {
                m_rows = rows;
                m_columns = columns;
                m_quantity = m_rows * m_columns;
                // Allocates zeroed storage first; the loops then fill both arrays from matrix,
                // which must be at least rows by columns.
                AllocateData(true, null);

                for (int row = 0; row < m_rows; ++row)
                {
                    for (int col = 0; col < m_columns; ++col)
                    {
                        m_entry[row, col] = matrix[row, col];
                        m_data[row * m_columns + col] = matrix[row, col];
                    }
                }
            }
            else
            {
                m_rows = 0;
                m_columns = 0;
                m_quantity = 0;
                m_data = null;
                m_entry = null;
            }
        }

        /// <summary>
        /// index 에 해당 하는 행을 바꾼다.(index to index)
        /// </summary>
        public void SwapRows(int row0, int row1)
        {
            // Both row indices must be in range; equal indices are allowed and leave the matrix
            // unchanged.
            if (0 > row0 || row0 >= m_rows || row1 < 0 || row1 >= m_rows)
            {
                throw new System.InvalidOperationException("Invalid index SwapRows");
            }

            // Both rows are buffered before any write, so neither is overwritten while it is still
            // needed.
            double[] tmp0 = new double[m_columns];
            double[] tmp1 = new double[m_columns];

            for (int col = 0; col < m_columns; ++col)
            {
                tmp0[col] = m_entry[row0, col];
                tmp1[col] = m_entry[row1, col];
            }

            // The indexer writes both m_entry and m_data, so the flat indexer sees the swap.
            for (int col = 0; col < m_columns; ++col)
            {
                this[row0, col] = tmp1[col];
                this[row1, col] = tmp0[col];
            }
        }

        /// <summary>
        /// index 에 해당 하는 행을 설정한다.
        /// </summary>
        public void SetRow(int row, GVector vec)
        {
            // vec must have exactly as many entries as there are columns.
            if (row < 0 || row >= m_rows || vec.GetSize() != m_columns)
            {
                throw new System.InvalidOperationException("Invalid index in SetRow()");
            }

            for (int col = 0; col < m_columns; ++col)
            {
                // The indexer writes both m_entry and m_data so the flat indexer stays in step.
                this[row, col] = vec[col];
            }
        }

        /// <summary>
        /// index 에 해당 하는 열을 설정한다.
        /// </summary>
        public void SetColumn(int column, GVector vec)
        {
            // vec must have exactly as many entries as there are rows.
            if (column < 0 || column >= m_columns || vec.GetSize() != m_rows)
            {
                throw new System.InvalidOperationException("Invalid index in SetColumn()");
            }

            for (int row = 0; row < m_rows; ++row)
            {
                // The indexer writes both m_entry and m_data so the flat indexer stays in step.
                this[row, column] = vec[row];
            }
        }

        /// <summary>
        /// 이차형식을 곱한다. (u^T * A * v)
        /// </summary>
        public double QForm(GVector u, GVector v)
        {
            // u must match the row count and v the column count; the result is u dotted with (A
            // v).
            if (u.GetSize() != m_rows || v.GetSize() != m_columns)
            {
                throw new System.InvalidOperationException("Invalid index in QForm()");
            }
            return u.Dot(this * v);
        }

        /// <summary>
        /// 전치 행렬을 구성한다.
        /// </summary>
        public GMatrix Transpose()
        {
            // Example: a 2x3 matrix gives a 3x2 transpose with transpose[c,r] = this[r,c].
            GMatrix transpose = new GMatrix(m_columns, m_rows);
            for (int row = 0; row < m_rows; ++row)
            {
                for (int col = 0; col < m_columns; ++col)
                {
                    transpose[col, row] = m_entry[row, col];
                }
            }
            return transpose;
        }

        /// <summary>
        /// 전치 행렬과 행렬의 곱을 구한다. (A^T * B)
        /// </summary>
        public GMatrix TransposeTimes(GMatrix mat)
        {
            // Both operands need the same row count; prod is columns(this) by columns(mat).
            if (m_rows != mat.GetRows())
            {
                throw new System.InvalidOperationException("Mismatch in TransposeTimes");
            }

            GMatrix prod = new GMatrix(m_columns, mat.GetColumns());
            for (int row = 0; row < prod.GetRows(); ++row)
            {
                for (int col = 0; col < prod.GetColumns(); ++col)
                {
                    for (int i = 0; i < m_rows; ++i)
                    {
                        // Reading m_entry[i,row] walks a column of this matrix, which is a row of
                        // its transpose, so no transpose is ever built.
                        prod[row, col] += m_entry[i, row] * mat[i, col];
                    }
                }
            }
            return prod;
        }

        /// <summary>
        /// 행렬과 전치 행렬의 곱을 구한다. (A * B^T)
        /// </summary>
        public GMatrix TimesTranspose(GMatrix mat)
        {
            // Both operands need the same column count; prod is rows(this) by rows(mat).
            if (m_columns != mat.GetColumns())
            {
                throw new System.InvalidOperationException("Mismatch in TimesTranspose");
            }

            GMatrix prod = new GMatrix(m_rows, mat.GetRows());
            for (int row = 0; row < prod.GetRows(); ++row)
            {
                for (int col = 0; col < prod.GetColumns(); ++col)
                {
                    for (int i = 0; i < m_columns; ++i)
                    {
                        // mat[col,i] reads a row of mat, which serves as a column of its
                        // transpose.
                        prod[row, col] += m_entry[row, i] * mat[col, i];
                    }
                }
            }
            return prod;
        }

        /// <summary>
        /// 전치 행렬과 전치 행렬의 곱을 구한다. (A^T * B^T)
        /// </summary>
        public GMatrix TransposeTimesTranspose(GMatrix mat)
        {
            // The row count of this matrix must equal mat's column count; prod is columns(this) by
            // rows(mat).
            if (m_rows != mat.GetColumns())
            {
                throw new System.InvalidOperationException("Mismatch in TransposeTimesTranspose");
            }

            GMatrix prod = new GMatrix(m_columns, mat.GetRows());
            for (int row = 0; row < prod.GetRows(); ++row)
            {
                for (int col = 0; col < prod.GetColumns(); ++col)
                {
                    for (int i = 0; i < m_rows; ++i)
                    {
                        prod[row, col] += m_entry[i, row] * mat[col, i];
                    }
                }
            }
            return prod;
        }

        /// <summary>
        /// 행렬의 역행렬(Inverse Matrix)을 구한다.
        /// </summary>
        public bool GetInverse(GMatrix inverse)
        {
            // Only square matrices are inverted. An empty 0x0 matrix passes this check, skips
            // every loop, returns true and leaves the target empty.
            if (GetRows() > 0 && GetRows() != GetColumns())
            {
                return false;
            }

            int size = GetRows();
            // The work is done on a copy, which is written into the caller's matrix only on
            // success.
            GMatrix target = inverse;
            // Reassigning the parameter keeps the caller's object in target; a singular matrix
            // returns false before target is touched.
            inverse = new GMatrix(GetRows(), GetColumns(), Entry);

            int[] temp0 = new int[size];
            int[] temp1 = new int[size];
            bool[] isPivot = new bool[size];

            int row;
            int col;
            int col2 = 0;
            int row2 = 0;
            double temp;

            // One pass per pivot; the inverse is built in the same storage as the elimination.
            for (int i0 = 0; i0 < size; ++i0)
            {
                double maxValue = 0.0f;

                // Searches the rows and columns not yet used as pivots for the entry of largest
                // magnitude, which limits the growth of rounding error.
                for (row = 0; row < size; ++row)
                {
                    if (isPivot[row])
                    {
                        continue;
                    }

                    for (col = 0; col < size; ++col)
                    {
                        if (isPivot[col])
                        {
                            continue;
                        }

                        double absValue = System.Math.Abs(inverse[row, col]);
                        if (absValue > maxValue)
                        {
                            maxValue = absValue;
                            row2 = row;
                            col2 = col;
                        }
                    }
                }

                // If the largest remaining entry is below GeomDefine.Epsilon, the matrix is
                // treated as singular.
                if (System.Math.Abs(maxValue - 0.0f) < GeomDefine.Epsilon)
                {
                    return false;
                }

                // Marking col2 also excludes the row that sits at col2 after the swap below.
                isPivot[col2] = true;

                if (row2 != col2)
                {
                    // Moves the pivot onto the diagonal at (col2, col2); temp0 and temp1 record
                    // the swap so its column effect can be undone at the end.
                    inverse.SwapRows(row2, col2);
                }

                temp0[i0] = row2;
                temp1[i0] = col2;

                // Setting the pivot to 1 before scaling the row leaves 1/pivot in its place, which
                // is how this storage becomes the inverse; for [[4]] the single entry ends as
                // 0.25.
                double scalar = 1.0f / inverse[col2, col2];
                inverse[col2, col2] = 1.0f;

                for (col = 0; col < size; ++col)
                {
                    inverse[col2, col] *= scalar;
                }

                for (row = 0; row < size; ++row)
                {
                    if (row != col2)
                    {
                        // Every other row loses temp times the pivot row, and its entry in the
                        // pivot column ends as -temp/pivot, again the inverse's value.
                        temp = inverse[row, col2];
                        inverse[row, col2] = 0.0f;

                        for (col = 0; col < size; ++col)
                        {
                            inverse[row, col] -= inverse[col2, col] * temp;
                        }
                    }
                }
            }

            // Row swaps made during elimination appear as column swaps in the inverse and are
            // undone here in reverse order. Example: [[0,1],[2,0]] pivots first at (1,0) and swaps
            // rows 1 and 0; after this loop it gives [[0,0.5],[1,0]].
            for (col = size - 1; col >= 0; col--)
            {
                if (temp0[col] == temp1[col])
                {
                    continue;
                }

                for (row = 0; row < size; ++row)
                {
                    temp = inverse[row, temp0[col]];
                    inverse[row, temp0[col]] = inverse[row, temp1[col]];
                    inverse[row, temp1[col]] = temp;
                }
            }

            // Only at this point is the caller's matrix overwritten, with a copy of the result.
            target.SetMatrix(inverse.GetRows(), inverse.GetColumns(), inverse.Entry);
            return true;
        }

        /// <summary>
        /// + 연산자(Matrix + Matrix)
        /// </summary>
        public static GMatrix operator +(GMatrix lhs, GMatrix rhs)
        {
            // The result's size comes from rhs while the loop runs over lhs's GetQuantity(), so
            // both operands are expected to share one shape.
            GMatrix sum = new GMatrix(rhs.GetRows(), rhs.GetColumns());
            for (int i = 0; i < lhs.GetQuantity(); ++i)
            {
                sum[i] = lhs[i] + rhs[i];
            }
            return sum;
        }

        /// <summary>
        /// - 연산자(Matrix - Matrix)
        /// </summary>
        public static GMatrix operator -(GMatrix lhs, GMatrix rhs)
        {
            // As with +, the size comes from rhs and the loop count from lhs.
            GMatrix diff = new GMatrix(rhs.GetRows(), rhs.GetColumns());
            for (int i = 0; i < lhs.GetQuantity(); ++i)
            {
                diff[i] = lhs[i] - rhs[i];
            }
            return diff;
        }

        /// <summary>
        /// * 연산자(Matrix * Matrix)
        /// </summary>
        public static GMatrix operator *(GMatrix lhs, GMatrix rhs)
        {
            if (lhs.GetColumns() != rhs.GetRows())
            {
                throw new System.InvalidOperationException("Mismatch in operator*");
            }

            // prod starts at zero, so the += below sums each lhs row times each rhs column.
            GMatrix prod = new GMatrix(lhs.GetRows(), rhs.GetColumns());

            for (int row = 0; row < prod.GetRows(); ++row)
            {
                for (int col = 0; col < prod.GetColumns(); ++col)
                {
                    for (int i = 0; i < lhs.GetColumns(); ++i)
                    {
                        prod[row, col] += lhs[row, i] * rhs[i, col];
                    }
                }
            }

            return prod;
        }

        /// <summary>
        /// * 연산자(Matrix * Vector)
        /// </summary>
        public static GVector operator *(GMatrix lhs, GVector vec)
        {
            if (lhs.GetColumns() != vec.GetSize())
            {
                throw new System.InvalidOperationException("Mismatch in operator*");
            }

            // GVector's constructor zeroes prod, so += accumulates the dot product of each row
            // with vec.
            GVector prod = new GVector(lhs.GetRows());

            for (int row = 0; row < lhs.GetRows(); ++row)
            {
                for (int col = 0; col < lhs.GetColumns(); ++col)
                {
                    prod[row] += lhs[row, col] * vec[col];
                }
            }

            return prod;
        }

        /// <summary>
        /// * 연산자(Matrix * Scalar)
        /// </summary>
        public static GMatrix operator *(GMatrix lhs, double scalar)
        {
            GMatrix prod = new GMatrix(lhs.GetRows(), lhs.GetColumns());
            for (int i = 0; i < lhs.GetQuantity(); ++i)
            {
                prod[i] = scalar * lhs[i];
            }
            return prod;
        }

        /// <summary>
        /// / 연산자(Matrix / Scalar)
        /// </summary>
        public static GMatrix operator /(GMatrix lhs, double scalar)
        {
            GMatrix quot = new GMatrix(lhs.GetRows(), lhs.GetColumns());

            // A divisor within GeomDefine.Epsilon of zero fills every entry with Double.MaxValue
            // instead of dividing.
            if (System.Math.Abs(scalar - 0.0f) > GeomDefine.Epsilon)
            {
                // One reciprocal then multiplies every entry; for 2.0 each entry is scaled by 0.5.
                scalar = 1.0f / scalar;

                for (int i = 0; i < lhs.GetQuantity(); ++i)
                {
                    quot[i] = scalar * lhs[i];
                }
            }
            else
            {
                for (int i = 0; i < lhs.GetQuantity(); ++i)
                {
                    quot[i] = System.Double.MaxValue;
                }
            }
            return quot;
        }

        /// <summary>
        /// - 연산자(-Matrix)
        /// </summary>
        public static GMatrix operator -(GMatrix lhs)
        {
            GMatrix neg = new GMatrix(lhs.GetRows(), lhs.GetColumns());
            for (int i = 0; i < lhs.GetQuantity(); ++i)
            {
                neg[i] = -lhs[i];
            }
            return neg;
        }

        /// <summary>
        /// * 연산자(Vector * Matrix)
        /// </summary>
        public static GVector operator *(GVector lhs, GMatrix mat)
        {
            // lhs acts as a row vector: its length must equal the row count, and the result has
            // one entry per column.
            if (lhs.GetSize() != mat.GetRows())
            {
                throw new System.InvalidOperationException("Mismatch in operator*");
            }

            GVector prod = new GVector(mat.GetColumns());

            for (int col = 0; col < mat.GetColumns(); ++col)
            {
                for (int row = 0; row < mat.GetRows(); ++row)
                {
                    prod[col] += lhs[row] * mat[row, col];
                }
            }

            return prod;
        }

        /// <summary>
        /// Entry 를 가져온다.
        /// </summary>
        public double[,] Entry
        {
            // Returns the internal array itself; writes through it do not reach m_data, so the
            // flat indexer would not see them.
            get { return m_entry; }
        }

        /// <summary>
        /// 데이터를 할당한다.
        /// </summary>
        private void AllocateData(bool setToZero, double[] entry)
        {
            // m_data is sized from m_quantity, so the shape fields must be set before this call.
            m_data = new double[m_quantity];
            if (setToZero)
            {
                for (int i = 0; i < m_quantity; ++i)
                {
                    m_data[i] = 0.0f;
                }
            }

            // When entry is given, it must hold at least m_quantity values in row-major order.
            if (entry != null)
            {
                for (int i = 0; i < m_quantity; ++i)
                {
                    m_data[i] = entry[i];
                }
            }

            // m_entry is rebuilt from m_data, so both stores start out identical.
            m_entry = new double[m_rows, m_columns];
            for (int row = 0; row < m_rows; ++row)
            {
                for (int col = 0; col < m_columns; ++col)
                {
                    m_entry[row, col] = m_data[row * m_columns + col];
                }
            }
        }
    }
}
