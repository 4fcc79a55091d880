/*
 * Undoable action that moves a figure to the last slot of a display order. The index and figure
 * count are captured once through a BringToAction when the action is built. Undo puts the figure
 * back at that captured index.
 */
using GuiLabs.Undo;

namespace ZenbeNex.Command
{
    public class BringToMostFrontAction : AbstractAction
    {
        BringToAction _ba;
        bool _can;
        public BringToMostFrontAction(IDisplayOrder d, IFigure f)
        {
            _ba = new BringToAction(d, f);
            // The action does nothing when the figure is already last or is the only one; for
            // example, Nums 3 and Order 2 gives false.
            _can = _ba.Order != _ba.Nums - 1 && _ba.Nums > 1;
        }
        protected override void ExecuteCore()
        {
            if (!_can) return;
            IDisplayOrder d = _ba.DisplayOrder;
            IFigure f = _ba.Figure;
            int curIdx = _ba.Order;
            d.RemoveAt(curIdx);
            d.AddLast(f);
        }
        protected override void UnExecuteCore()
        {
            if (!_can) return;
            
            IDisplayOrder d = _ba.DisplayOrder;
            IFigure f = _ba.Figure;
            int initIdx = _ba.Order;
            int curNum = _ba.Nums;
            // Execute appended the figure, so undo takes it from the last slot and reinserts it at
            // the original index; this relies on the count being unchanged since construction.
            d.RemoveAt(curNum - 1);
            d.InsertAt(initIdx, f);
        }
    }
}
