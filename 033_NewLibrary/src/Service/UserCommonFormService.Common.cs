/*
 * Splits a row total into pages of a fixed maximum size and returns the page count and the number
 * of rows on the last page.
 */
using NetDataPkg;

namespace NewLibrary.Service
{
    public partial class UserCommonFormService
    {
        public static int[] ComputePageCount(int totalRowCount,int maxRowCount)
        {
            int[] intReturns = { 0, 0 };

            if (totalRowCount % maxRowCount == 0)
            {
                intReturns[0] = totalRowCount / maxRowCount;
                intReturns[1] = maxRowCount;
            }
            else
            {
                intReturns[0] = totalRowCount / maxRowCount + 1;
                // For 25 rows at 10 per page, this gives 3 pages with 5 rows on the last.
                intReturns[1] = totalRowCount % maxRowCount;
            }

            return intReturns;
        }

    }
}
