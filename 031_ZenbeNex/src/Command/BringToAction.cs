/*
 * Holds a snapshot of a figure's place in a display order. The constructor reads the figure's
 * current index and the total figure count once, so later changes to the order do not alter Order
 * or Nums.
 */
using System;

using GuiLabs.Undo;

namespace ZenbeNex.Command
{
    public class BringToAction
    {
        private readonly IDisplayOrder _d;
        private readonly IFigure _f;
        private readonly int _order;
        private readonly int _nums;
        
        public BringToAction(IDisplayOrder d, IFigure f)
        {
            _d = d;
            _f = f;
            _order = d.IndexOf(f);
            _nums = d.FigureCount;
        }

        public IDisplayOrder DisplayOrder
        {
            get { return _d; }
        }
        public IFigure Figure
        {
            get { return _f; }
        }
        public int Order
        {
            get { return _order; }
        }
        public int Nums
        {
            get { return _nums; }
        }
    }
}
