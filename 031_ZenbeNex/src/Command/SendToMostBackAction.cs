/*
 * Two undoable display-order moves that read the order list, the figure, its index (Order) and the
 * count (Nums) from a BringToAction. One moves the figure to index 0, and the other moves it to
 * the end through AddLast. Whether a move can happen is decided once, in the constructor: nothing
 * happens when the figure is already at that end or is the only figure. Undo reinserts at Order,
 * so the list must be unchanged since construction.
 */
using GuiLabs.Undo;
using ZenbeNex.Kernel;

namespace ZenbeNex.Command
{
    public class SendToMostBackAction : AbstractAction
    {
        // 最底下

        private BringToAction _ba;
        private bool _can;

        public SendToMostBackAction(IDisplayOrder d, IFigure f)
        {
            _ba = new BringToAction(d, f);
            _can = _ba.Order != 0 && _ba.Nums > 1;
        }

        protected override void ExecuteCore()
        {
            if (!_can) return;
            IDisplayOrder d = _ba.DisplayOrder;
            IFigure f = _ba.Figure;
            int z = _ba.Order;

            d.RemoveAt(z);
            d.InsertAt(0, f);
        }

        protected override void UnExecuteCore()
        {
            if (!_can) return;
            IDisplayOrder d = _ba.DisplayOrder;
            IFigure f = _ba.Figure;
            int z = _ba.Order;

            // After execute the figure sits at index 0, so undo removes it from there and
            // reinserts it at z.
            d.RemoveAt(0);
            d.InsertAt(z, f);
        }
    }

    public class BringToMostFrontAction : AbstractAction
    {
        // 置顶

        private BringToAction _ba;
        private bool _can;

        public BringToMostFrontAction(IDisplayOrder d, IFigure f)
        {
            _ba = new BringToAction(d, f);
            _can = _ba.Order != _ba.Nums - 1 && _ba.Nums > 1;
        }

        protected override void ExecuteCore()
        {
            if (!_can) return;
            IDisplayOrder d = _ba.DisplayOrder;
            IFigure f = _ba.Figure;
            int z = _ba.Order;

            d.RemoveAt(z);
            d.AddLast(f);
        }

        protected override void UnExecuteCore()
        {
            if (!_can) return;
            IDisplayOrder d = _ba.DisplayOrder;
            IFigure f = _ba.Figure;
            int z = _ba.Order;
            int nz = _ba.Nums;
            // After AddLast the figure is at Nums-1, provided the count has not changed.
            d.RemoveAt(nz - 1);
            d.InsertAt(z, f);
        }
    }
}
