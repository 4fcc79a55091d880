/*
 * Undoable command that moves a figure to index 0 of a display order. On undo it takes the figure
 * from index 0 back to its earlier index.
 */
using GuiLabs.Undo;
// using ZenbeNex.Common; (no file declares this namespace)

namespace ZenbeNex.Command
{
    public class SendToMostBackAction : AbstractAction
    {
        private BringToAction _ba;
        private bool _can;
        public SendToMostBackAction(IDisplayOrder d, IFigure f)
        {
            this._ba = new BringToAction(d, f);            
            // This is decided once, at construction. Nothing happens in either direction when the
            // figure is already at index 0 or Nums is 1 or less.
            _can = _ba.Order != 0 && _ba.Nums > 1;// 0index 0 figure가 아무것도 없는 경우 1 
        }
        protected override void ExecuteCore()
        {
            if (!_can) return;            
            IDisplayOrder d = _ba.DisplayOrder;
            IFigure f = _ba.Figure;
            int i = _ba.Order;
            d.RemoveAt(i);
            d.InsertAt(0, f);
        }

        protected override void UnExecuteCore()
        {
            if (!_can) return;   
            IDisplayOrder d = _ba.DisplayOrder;
            IFigure f = _ba.Figure;
            int i = _ba.Order;                        
            // Undo expects the figure to still be at index 0, where execute left it.
            d.RemoveAt(0);
            d.InsertAt(i, f);
        }

    }
}
