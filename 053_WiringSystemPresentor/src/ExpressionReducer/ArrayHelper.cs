/*
 * Static helpers over two-dimensional arrays: CopyRow lifts one row out as a new one-dimensional
 * array, and EqualsRowRecord compares two rows of a boolean table cell by cell.
 */
namespace ExpressionReducer
{
    public class ArrayHelper
    {
        public static T[] CopyRow<T>(T[,] arry2D, int iRow)
        {
            int cols = arry2D.GetLength(1);
            var aRow = new T[cols];

            for (int i = 0; i < cols; i++)
            {
                aRow[i] = arry2D[iRow, i];
            }

            return aRow;
        }

        public static bool EqualsRowRecord(bool[,] truthTable, int iRow1, int iRow2)
        {
            // The same index short-cuts to true; otherwise the first differing column returns
            // false.
            if (iRow1 == iRow2)
            {
                return true;
            }
            int cols = truthTable.GetLength(1);
            for (int i = 0; i < cols; i++)
            {
                if (truthTable[iRow1, i] != truthTable[iRow2, i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
