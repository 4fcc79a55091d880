using Lemonade;
using Lemonade.Mathmatics;
using System.Collections.Generic;

namespace ZenbeNex
{
    /// <summary>
    /// Orders point/figure pairs by the point's X only. Pairs with equal X compare as equal, and
    /// List.Sort is unstable, so their relative order after a sort is not fixed.
    /// </summary>
    public class HorizontalFigureComparer : IComparer<Pair<PointD, IFigure>>
    {
        public int Compare(Pair<PointD, IFigure> x, Pair<PointD, IFigure> y)
        {
            if (x.FirstItem.X < y.FirstItem.X)
                return -1;
            else if (x.FirstItem.X > y.FirstItem.X)
                return 1;

            return 0;
        }
    }

    /// <summary>
    /// Same rule as the horizontal comparer, but it uses the point's Y.
    /// </summary>
    public class VerticalFigureComparer : IComparer<Pair<PointD, IFigure>>
    {
        public int Compare(Pair<PointD, IFigure> x, Pair<PointD, IFigure> y)
        {
            if (x.FirstItem.Y < y.FirstItem.Y)
                return -1;
            else if (x.FirstItem.Y > y.FirstItem.Y)
                return 1;

            return 0;
        }
    }

    /// <summary>
    /// Orders bare points by Y alone and ignores X.
    /// </summary>
#if DUPLICATE_COPY // VerticalPointComparer builds from 002_ZenbeNex/src/BezierFigure.cs
    public class VerticalPointComparer : IComparer<PointD>
    {
        public int Compare(PointD x, PointD y)
        {
            if (x.Y < y.Y)
                return -1;
            else if (x.Y > y.Y)
                return 1;

            return 0;
        }
    }
#endif
}
