/*
 * Orders doubles ascending for sorting; any comparison involving NaN returns 0, because both tests
 * are false.
 */
namespace ZenbeNex.Kernel
{
    using System.Collections.Generic;

    public class RealComparer : IComparer<double>
    {
        public int Compare(double x, double y)
        {
            if (x < y)
            {
                return -1;
            }
            if (x > y)
            {
                return 1;
            }
            return 0;
        }
    }
}
