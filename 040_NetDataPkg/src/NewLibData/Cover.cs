/*
 * Part subtype for a cover that adds a corrugate size, starting at 0.
 */
using System;

namespace NetDataPkg.NewLibData
{
    [Serializable]
    public class Cover : Part
    {
        public Cover()
            : base()
        {
            CorrugateSize = 0;
        }

        public double CorrugateSize { get; set; }
    }
}
