using GuiLabs.Undo;
using ZenbeNex.Kernel;

namespace ZenbeNex.Command
{
    /// <summary>
    /// Swaps the figure one step down with its neighbour. Order is captured once at construction,
    /// so undo assumes the order list has not changed since.
    /// </summary>
    public class SendToBackAction : AbstractAction
    {
        // 置后 => 后移一层

        private BringToAction _ba;
        private bool _can;

        public SendToBackAction(IDisplayOrder d, IFigure f)
        {
            _ba = new BringToAction(d, f);
            // Has no effect when the figure is already at the bottom or is the only figure.
            _can = _ba.Order != 0 && _ba.Nums > 1;
        }

        protected override void ExecuteCore()
        {
            if (!_can) return;
            IDisplayOrder d = _ba.DisplayOrder;
            IFigure f = _ba.Figure;
            int z = _ba.Order;

            d.RemoveAt(z);
            d.InsertAt(z - 1, f);
        }

        protected override void UnExecuteCore()
        {
            if (!_can) return;
            IDisplayOrder d = _ba.DisplayOrder;
            IFigure f = _ba.Figure;
            int z = _ba.Order;

            // The figure now sits at z-1, so it is removed from there and put back at z.
            d.RemoveAt(z - 1);
            d.InsertAt(z, f);
        }
    }

#if DUPLICATE_COPY // BringToFrontAction builds from 002_ZenbeNex/src/Command/BringToFrontAction.cs
    public class BringToFrontAction : AbstractAction
    {
        // 上移

        private BringToAction _ba;
        private bool _can;

        public BringToFrontAction(IDisplayOrder d, IFigure f)
        {
            _ba = new BringToAction(d, f);
            // Has no effect when the figure is already on top.
            _can = _ba.Order != _ba.Nums - 1 && _ba.Nums > 1;
        }

        protected override void ExecuteCore()
        {
            if (!_can) return;

            IDisplayOrder d = _ba.DisplayOrder;
            IFigure f = _ba.Figure;
            int z = _ba.Order;

            d.RemoveAt(z);
            d.InsertAt(z + 1, f);
        }

        protected override void UnExecuteCore()
        {
            if (!_can) return;
            IDisplayOrder d = _ba.DisplayOrder;
            IFigure f = _ba.Figure;
            int z = _ba.Order;

            // The figure now sits at z+1 after Execute, so undo removes it from there.
            d.RemoveAt(z + 1);
            d.InsertAt(z, f);
        }
    }
#endif
}
