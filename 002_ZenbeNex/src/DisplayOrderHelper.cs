/*
 * Keeps a figure list's positions and each figure's Order value in step. The list position is the
 * real drawing order: after an insert or append, Reorder runs without sorting and renumbers every
 * figure 1 to n by position, so any Order set beforehand is overwritten. Only a call with resort
 * set sorts by the existing Order values first.
 */
namespace ZenbeNex
{
    using System.Collections.Generic;

    public static class DisplayOrderHelper
    {
        /// <summary>
        /// Negative or out-of-range indexes, and an empty list, return false instead of throwing.
        /// </summary>
        public static bool RemoveAt(List<IFigure> fs, int idx)
        {
            int count = fs.Count;
            if (count == 0)
                return false;

            if (idx >= 0 && idx < count)
            {
                fs.RemoveAt(idx);
                return true;
            }

            return false;
        }

        public static bool InsertAt(List<IFigure> fs, int idx, IFigure f)
        {
            int count = fs.Count;
            // An index equal to Count is accepted and appends at the end.
            if (idx < 0 || idx > count)
                return false;

            if (f.Order < 0)
            {
                int maxOrder = count;
                f.Order = ++maxOrder;
            }

            fs.Insert(idx, f);

            f.Order = idx;

            // Without resort the figure ends with Order idx + 1: inserting at index 2 into three
            // figures gives it 3, and the figure that was third moves to 4.
            Reorder(fs, false); // reorder after insert the specific figure

            return true;
        }

        public static int IndexOf(List<IFigure> fs, IFigure f)
        {
            if (f == null)
                return -1;
            return fs.IndexOf(f);
        }

        public static void AddLast(List<IFigure> fs, IFigure f)
        {
            int count = fs.Count;

            // Count + 1 matches the number Reorder gives the last position, e.g. 4 for a list that
            // held three.
            f.Order = count + 1;

            fs.Add(f);

            Reorder(fs, false);
        }

        public static IFigure GetLast(List<IFigure> fs)
        {
            int count = fs.Count;
            if (count == 0)
                return null;
            return fs[count - 1];
        }

        public static int FigureCount(List<IFigure> fs)
        {
            return fs.Count;
        }

        /// <summary>
        /// Numbers start at 1, not 0. When resort is true the list is first sorted by current
        /// Order; List.Sort is not stable, so figures with equal Order may change places.
        /// </summary>
        public static void Reorder(List<IFigure> fs, bool resort)
        {
            if (resort)
                fs.Sort(SortFigure);

            int idx = 0;
            foreach (IFigure f in fs)
            {
                ++idx;
                f.Order = idx;
            }
        }

        private static int SortFigure(IFigure f1, IFigure f2)
        {
            return f1.Order.CompareTo(f2.Order);
        }
    }
}
