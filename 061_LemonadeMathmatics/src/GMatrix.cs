/*
 * A dense matrix of doubles that keeps every value in two synchronized stores: a flat row-major
 * array and a two-dimensional array, so flat-index and row/column access are both direct. The Set
 * methods fix the shape and call AllocateData, which fills the flat array first and then rebuilds
 * the 2D array from it. Both writing indexers update both stores. The products and operators build
 * fresh matrices through the sizing constructor, whose zero fill lets them accumulate sums with
 * +=. GetInverse runs Gauss-Jordan elimination with full pivoting on a working copy and writes
 * into the caller's matrix only on success.
 */
using System;

namespace Lemonade.Mathmatics
{
    public class GMatrix
    {
        /// <summary>
        /// Flat row-major store of m_quantity values: entry (row, col) sits at row * m_columns +
        /// col. It must hold the same values as m_entry.
        /// </summary>
        private double[] m_data;
        /// <summary>
        /// The same values as m_data, indexed [row, col]. Entry hands this array out directly.
        /// </summary>
        private double[,] m_entry;
        private int m_rows;
        private int m_columns = 0;
        /// <summary>
        /// Always m_rows * m_columns, and the length of m_data; 0 for an empty matrix.
        /// </summary>
        private int m_quantity = 0;

        /// <summary>
        /// Leaves the matrix empty: zero size, with both stores null until a Set method runs.
        /// </summary>
        public GMatrix()
        {
        }

        public GMatrix(int rows, int columns)
        {
            SetSize(rows, columns);
        }

        public GMatrix(int rows, int columns, double[] entry)
        {
            SetMatrix(rows, columns, entry);
        }

        public GMatrix(int rows, int columns, double[,] matrix)
        {
            SetMatrix(rows, columns, matrix);
        }

        /// <summary>
        /// Copies element by element through the double[,] overload of SetMatrix, so the new matrix
        /// gets its own stores.
        /// </summary>
        public GMatrix(GMatrix matrix)
        {
            SetMatrix(matrix.GetRows(), matrix.GetColumns(), matrix.Entry);
        }

        public void GetSize(ref int rows, ref int columns)
        {
            rows = m_rows;
            columns = m_columns;
        }

        public int GetRows() { return m_rows; }

        public GVector GetRow(int row)
        {
            if (!(row >= 0 && row < m_rows))
                throw new System.InvalidOperationException("Invalid index in GetRow()");
            GVector vec = new GVector(m_columns);
            for (int i = 0; i < m_columns; i++)
            {
                vec[i] = m_entry[row, i];
            }

            return vec;
        }

        public GVector GetColumn(int column)
        {
            if (!(column >= 0 && column < m_columns))
                throw new System.InvalidOperationException("Invalid index in GetColumn");
            GVector vec = new GVector(m_rows);
            for (int i = 0; i < m_rows; i++)
            {
                vec[i] = m_entry[i, column];
            }
            return vec;
        }

        public int GetColumns()
        {
            return m_columns;
        }

        public int GetQuantity()
        {
            return m_quantity;
        }

        /// <summary>
        /// The caller supplies an array of at least GetQuantity() items. For [[1,2,3],[4,5,6]] it
        /// receives 1,4,2,5,3,6.
        /// </summary>
        public void GetColumnMajor(double[] columnMajor)
        {
            for (int col = 0, i = 0; col < m_columns; col++)
            {
                for (int row = 0; row < m_rows; row++, i++)
                {
                    columnMajor[i] = m_entry[row, col];
                }
            }
        }

        /// <summary>
        /// Positive dimensions allocate a zero-filled matrix. If either dimension is zero or
        /// negative, the matrix becomes empty: both dimensions reset to 0 and both stores become
        /// null.
        /// </summary>
        public void SetSize(int rows, int columns)
        {
            if (rows > 0 && columns > 0)
            {
                m_rows = rows;
                m_columns = columns;
                m_quantity = m_rows * m_columns;
                AllocateData(true);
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
        /// entry is read as row-major, and only its first rows * columns items are used. A shorter
        /// array throws inside AllocateData.
        /// </summary>
        public void SetMatrix(int rows, int columns, double[] entry)
        {
            if (rows > 0 && columns > 0)
            {
                m_rows = rows;
                m_columns = columns;
                m_quantity = m_rows * m_columns;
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
        /// Copies the top-left rows x columns block of matrix into both stores. It takes the same
        /// empty-matrix branch as SetSize for non-positive sizes.
        /// </summary>
        public void SetMatrix(int rows, int columns, double[,] matrix)
        {
            if (rows > 0 && columns > 0)
            {
                m_rows = rows;
                m_columns = columns;
                m_quantity = m_rows * m_columns;
                AllocateData(true);
                for (int row = 0; row < m_rows; row++)
                {
                    for (int col = 0; col < m_columns; col++)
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

        public void SwapRows(int row0, int row1)
        {
            if (!(row0 >= 0 && row0 < m_rows && row1 >= 0 && row1 < m_rows))
                throw new System.InvalidOperationException("Invalid index SwapRows");

            double[] temp0 = new double[m_columns];
            double[] temp1 = new double[m_columns];

            for (int i = 0; i < m_columns; i++)
            {
                temp0[i] = (double)m_entry[row0, i];
                temp1[i] = (double)m_entry[row1, i];
            }

            // Both rows are buffered before any write, so the second row is not read after being
            // overwritten. Writing through the indexer keeps m_data in step; swapping a row with
            // itself leaves it unchanged.
            for (int i = 0; i < m_columns; i++)
            {
                this[row0, i] = temp1[i];
                this[row1, i] = temp0[i];
            }
        }

        public void SetRow(int row, GVector vec)
        {
            if (!(row >= 0 && row < m_rows && vec.GetSize() == m_columns))
                throw new System.InvalidOperationException("Invalid index in SetRow()");
            for (int i = 0; i < m_columns; i++)
            {
                this[row, i] = vec[i];
            }
        }

        public void SetColumn(int column, GVector vec)
        {
            if (!(column >= 0 && column < m_columns && vec.GetSize() == m_rows))
                throw new System.InvalidOperationException("Invalid index in SetColumn()");
            for (int i = 0; i < m_rows; i++)
            {
                this[i, column] = vec[i];
            }
        }

        /// <summary>
        /// Computes u^T * M * v: u must match the row count and v the column count.
        /// </summary>
        public double QForm(GVector u, GVector v)
        {
            if (!(u.GetSize() == m_rows && v.GetSize() == m_columns))
                throw new System.InvalidOperationException("Invalid index in QForm()");
            return u.Dot(this * v);
        }

        public GMatrix Transpose()
        {
            GMatrix matT = new GMatrix(m_columns, m_rows);
            for (int row = 0; row < m_rows; ++row)
            {
                for (int col = 0; col < m_columns; ++col)
                {
                    matT[col, row] = m_entry[row, col];
                }
            }
            return matT;
        }

        /// <summary>
        /// Computes A^T * B without building A^T: entry (row, col) sums A[i,row] * B[i,col] over
        /// the shared row count. A 3x2 by 3x4 call yields 2x4.
        /// </summary>
        public GMatrix TransposeTimes(GMatrix mat)
        {
            if (!(m_rows == mat.GetRows()))
                throw new System.InvalidOperationException("Mismatch in TransposeTimes");
            GMatrix product = new GMatrix(m_columns, mat.GetColumns());
            for (int row = 0; row < product.GetRows(); row++)
            {
                for (int col = 0; col < product.GetColumns(); col++)
                {
                    for (int i = 0; i < m_rows; i++)
                    {
                        product[row, col] += m_entry[i, row] * mat[i, col];
                    }
                }
            }
            return product;
        }

        /// <summary>
        /// Computes A * B^T: entry (row, col) sums A[row,i] * B[col,i], so both operands need the
        /// same column count. The result is rows(A) x rows(B).
        /// </summary>
        public GMatrix TimesTranspose(GMatrix mat)
        {
            if (!(m_columns == mat.GetColumns()))
                throw new System.InvalidOperationException("Mismatch in TimesTranspose");
            GMatrix product = new GMatrix(m_rows, mat.GetRows());
            for (int row = 0; row < product.GetRows(); row++)
            {
                for (int col = 0; col < product.GetColumns(); col++)
                {
                    for (int i = 0; i < m_columns; i++)
                    {
                        product[row, col] += m_entry[row, i] * mat[col, i];
                    }
                }
            }

            return product;
        }

        /// <summary>
        /// Computes A^T * B^T, which needs rows(A) == columns(B). The result is columns(A) x
        /// rows(B).
        /// </summary>
        public GMatrix TransposeTimesTranspose(GMatrix mat)
        {
            if (!(m_rows == mat.GetColumns()))
                throw new System.InvalidOperationException("Mismatch in TransposeTimesTranspose");
            GMatrix product = new GMatrix(m_columns, mat.GetRows());
            for (int row = 0; row < product.GetRows(); row++)
            {
                for (int col = 0; col < product.GetColumns(); col++)
                {
                    for (int i = 0; i < m_rows; i++)
                    {
                        product[row, col] += m_entry[i, row] * mat[col, i];
                    }
                }
            }
            return product;
        }

        /// <summary>
        /// Returns false without touching the argument when the matrix is not square or is
        /// singular. An empty matrix returns true and empties the argument. The caller's object is
        /// remembered in target, and the parameter is then reused for the working copy.
        /// </summary>
        public bool GetInverse(GMatrix inverse)
        {
            // Invert an NxN matrix.
            if (!(GetRows() > 0 ? GetRows() == GetColumns() : true))
                return false;

            int size = GetRows();
            GMatrix target = inverse;
            // Elimination runs in place on this copy, so this matrix keeps its values.
            inverse = new GMatrix(GetRows(), GetColumns(), Entry);
            
            int[] colsave = new int[size];
            int[] rowsave = new int[size];
            bool[] chosen = new bool[size];

            /* Zero out the coloums. */
            int irow = 0, icol = 0;
            // Each pass picks the largest absolute value among rows and columns not yet chosen as
            // the pivot. For diag(2,4), pass 0 picks 4 at (1,1) and pass 1 picks 2 at (0,0),
            // giving diag(0.5,0.25).
            for (int count = 0; count < size; count++)
            {
                double big = 0.0;

                for (int i = 0; i < size; i++)
                {
                    if (chosen[i])
                        continue;
                    for (int j = 0; j < size; j++)
                    {
                        if (chosen[j])
                            continue;
                        double temp = Math.Abs(inverse[i, j]);
                        if (temp > big)
                        {
                            big = temp;
                            irow = i;
                            icol = j;
                        }
                    }
                }

                // If every remaining candidate is below GeomDefine.Epsilon, the matrix is treated
                // as singular and the method stops.
                if (Math.Abs(big - 0) < GeomDefine.Epsilon)
                {
                    return false;
                }

                // Swapping the pivot row onto the diagonal row icol puts the pivot at (icol,
                // icol). The pair is recorded: colsave holds the original row and rowsave the
                // column, so the swap can be undone later.
                chosen[icol] = true;

                if (irow != icol)
                {
                    inverse.SwapRows(irow, icol);
                }
                colsave[count] = irow;
                rowsave[count] = icol;

                // Setting the pivot slot to 1 before scaling makes it end up as 1/pivot. That lets
                // the inverse build up in the same storage as the matrix being reduced.
                double pivotInv = 1.0 / inverse[icol, icol];
                inverse[icol, icol] = 1.0;

                for (int j = 0; j < size; j++) inverse[icol, j] *= pivotInv;

                for (int i = 0; i < size; i++)
                {
                    if (i != icol)
                    {
                        // The same trick as for the pivot: zeroing column icol first leaves
                        // -save/pivot there once the scaled pivot row is subtracted.
                        double save = inverse[i, icol];
                        inverse[i, icol] = 0.0;
                        for (int j = 0; j < size; j++)
                        {
                            inverse[i, j] -= inverse[icol, j] * save;
                        }
                    }
                }
            }

            /* Unscramble the permutation. */
            for (int i = size - 1; i >= 0; --i)
            {
                // Row swaps made during elimination show up as column swaps of the result. They
                // are undone in reverse order of the passes.
                if (colsave[i] != rowsave[i])
                {
                    for (int j = 0; j < size; j++)
                    {
                        double temp = inverse[j, colsave[i]];
                        inverse[j, colsave[i]] = inverse[j, rowsave[i]];
                        inverse[j, rowsave[i]] = temp;
                    }
                }
            }

            // Copies the finished working matrix into the caller's object, which is only reached
            // on success.
            target.SetMatrix(inverse.GetRows(), inverse.GetColumns(), inverse.Entry);
            return true;
        }

        /// <summary>
        /// Combines the operands element by element by flat index over lhs's quantity. The result
        /// takes rhs's shape.
        /// </summary>
        public static GMatrix operator +(GMatrix lhs, GMatrix rhs)
        {
            GMatrix result = new GMatrix(rhs.GetRows(), rhs.GetColumns());
            for (int i = 0; i < lhs.GetQuantity(); i++)
            {
                result[i] = lhs[i] + rhs[i];
            }

            return result;
        }

        public static GMatrix operator -(GMatrix lhs, GMatrix rhs)
        {
            GMatrix result = new GMatrix(rhs.GetRows(), rhs.GetColumns());
            for (int i = 0; i < lhs.GetQuantity(); i++)
            {
                result[i] = lhs[i] - rhs[i];
            }

            return result;
        }

        /// <summary>
        /// The product starts zero-filled from the constructor, so each entry can be summed with
        /// +=.
        /// </summary>
        public static GMatrix operator *(GMatrix lhs, GMatrix rhs)
        {
            if (!(lhs.GetColumns() == rhs.GetRows()))
                throw new System.InvalidOperationException("Mismatch in operator*");
            GMatrix product = new GMatrix(lhs.GetRows(), rhs.GetColumns());
            for (int row = 0; row < product.GetRows(); row++)
            {
                for (int col = 0; col < product.GetColumns(); col++)
                {
                    for (int i = 0; i < lhs.GetColumns(); i++)
                    {
                        product[row, col] += lhs[row, i] * rhs[i, col];
                    }
                }
            }
            return product;
        }

        /// <summary>
        /// Matrix times column vector: product[row] is the dot product of that row with vec.
        /// </summary>
        public static GVector operator *(GMatrix lhs, GVector vec)
        {
            if (!(lhs.GetColumns() == vec.GetSize()))
                throw new System.InvalidOperationException("Mismatch in operator*");
            GVector product = new GVector(lhs.GetRows());
            for (int row = 0; row < lhs.GetRows(); row++)
            {
                for (int col = 0; col < lhs.GetColumns(); col++)
                {
                    product[row] += lhs[row, col] * vec[col];
                }
            }
            return product;
        }

        public static GMatrix operator *(GMatrix lhs, double scalar)
        {
            GMatrix result = new GMatrix(lhs.GetRows(), lhs.GetColumns());
            for (int i = 0; i < lhs.GetQuantity(); i++)
            {
                result[i] = scalar * lhs[i];
            }
            return result;
        }

        /// <summary>
        /// A scalar within GeomDefine.Epsilon of zero fills every entry with double.MaxValue
        /// instead of throwing. Otherwise the matrix is multiplied by the reciprocal: dividing by 4
        /// multiplies by 0.25.
        /// </summary>
        public static GMatrix operator /(GMatrix lhs, double scalar)
        {
            GMatrix result = new GMatrix(lhs.GetRows(), lhs.GetColumns());
            if (Math.Abs(scalar - 0) > GeomDefine.Epsilon)
            {
                double invScalar = 1 / scalar;
                for (int i = 0; i < lhs.GetQuantity(); i++)
                {
                    result[i] = invScalar * lhs[i];
                }
            }
            else
            {
                for (int i = 0; i < lhs.GetQuantity(); i++)
                {
                    result[i] = double.MaxValue;
                }
            }

            return result;
        }

        public static GMatrix operator -(GMatrix lhs)
        {
            GMatrix result = new GMatrix(lhs.GetRows(), lhs.GetColumns());
            for (int i = 0; i < lhs.GetQuantity(); i++)
            {
                result[i] = -lhs[i];
            }

            return result;
        }

        /// <summary>
        /// Row vector times matrix (v^T * M): the loop variable named row walks the matrix columns,
        /// and each result item sums lhs[col] * mat[col, row].
        /// </summary>
        public static GVector operator *(GVector lhs, GMatrix mat)
        {
            if (!(lhs.GetSize() == mat.GetRows()))
                throw new System.InvalidOperationException("Mismatch in operator*");
            GVector product = new GVector(mat.GetColumns());
            for (int row = 0; row < mat.GetColumns(); row++)
            {
                for (int col = 0; col < mat.GetRows(); col++)
                {
                    product[row] += lhs[col] * mat[col, row];
                }
            }

            return product;
        }

        public double this[int index]
        {
            get { return m_data[index]; }
            // The flat index is split back into row and column. With 3 columns, index 5 is (1, 2).
            // On an empty matrix, m_columns is 0, so the integer division throws
            // DivideByZeroException.
            set { int row = index / m_columns; int coloum = index % m_columns; m_data[index] = value; m_entry[row, coloum] = value; }
        }

        public double this[int row, int col]
        {
            get { return m_entry[row, col]; }
            // Writes both stores so that flat reads and [row, col] reads agree.
            set { m_entry[row, col] = value; m_data[row * m_columns + col] = value; }
        }

        /// <summary>
        /// Returns the live m_entry array, not a copy. Changes made through it do not reach m_data
        /// or the flat indexer.
        /// </summary>
        public double[,] Entry
        {
            get { return m_entry; }
        }

        /// <summary>
        /// Needs m_rows, m_columns and m_quantity set first. It fills m_data, optionally from
        /// entry, and then builds m_entry from it, so both stores come from the same source.
        /// </summary>
        void AllocateData(bool setToZero, double[] entry = null)
        {
            m_data = new double[m_quantity];
            if (setToZero)
            {
                for (int i = 0; i < m_quantity; i++)
                {
                    m_data[i] = 0;
                }
            }

            if (entry != null)
            {
                for (int i = 0; i < m_quantity; i++)
                {
                    m_data[i] = entry[i];
                }
            }

            m_entry = new double[m_rows, m_columns];
            for (int row = 0; row < m_rows; row++)
            {
                for (int col = 0; col < m_columns; col++)
                {
                    m_entry[row, col] = (double)m_data[row * m_columns + col];
                }
            }
        }
    }
}
