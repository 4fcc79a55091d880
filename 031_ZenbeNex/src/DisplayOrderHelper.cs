/*
 * Keeps a figure list and each figure's Order in step, with list position as the display order.
 * Reorder numbers the figures 1..n by position, after an optional sort by their current Order.
 * InsertAt and AddLast then call Reorder without sorting, so position overrides any Order the
 * caller set. RemoveAt, IndexOf, GetLast and FigureCount only read or trim the list and never
 * renumber.
 */
using System;
using System.Collections.Generic;

namespace ZenbeNex
{
    public static class DisplayOrderHelper
    {
        public static bool RemoveAt(List<IFigure> fs, int idx)
        {
            int num = fs.Count;
            if (num == 0)
                return false;
            
            if(idx >=0 && idx < num)
            {
                fs.RemoveAt(idx);
                return true;
            }
            
            return false;
        }

        public static bool InsertAt(List<IFigure> fs, int idx, IFigure f)
        {
            int num = fs.Count;
            // idx may equal the count, which appends at the end.
            if (idx < 0 || idx > num)
                return false;

            if(f.Order<0)
                f.Order = ++num;

            fs.Insert(idx, f);
            f.Order = idx;
            // Renumbers by position, so f ends with Order idx + 1; inserting at 0 into two figures
            // gives 1, 2, 3 with f first.
            Reorder(fs, false);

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
            int num = fs.Count;
            f.Order = num + 1;
            fs.Add(f);

            Reorder(fs, false);
        }

        public static IFigure GetLast(List<IFigure> fs)
        {
            int num = fs.Count;
            if (num == 0)
                return null;

            return fs[num - 1];
        }

        public static int FigureCount(List<IFigure> fs)
        {
            return fs.Count;
        }

        public static void Reorder(List<IFigure> fs,bool resort)
        {
            // List.Sort is unstable, so figures with equal Order may change places.
            if(resort)
                fs.Sort(SortFigure);

            int i = 0;
            foreach(IFigure f in fs)
            {
                i++;
                f.Order = i;
            }
        }

        private static int SortFigure(IFigure f1,IFigure f2)
        {
            return f1.Order.CompareTo(f2.Order);
        }
    }
}
