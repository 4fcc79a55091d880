/*
 * Moves a figure one slot lower in the display order and back again on undo. It uses a
 * BringToAction only to look up the order list, the figure and its index.
 */
using GuiLabs.Undo;
using ZenbeNex.Kernel;

namespace ZenbeNex.Command
{
	public class SendToBackAction : AbstractAction
	{
		private BringToAction _ba;
		private bool _can;

		public SendToBackAction(IDisplayOrder d, IFigure f)
		{
			_ba = new BringToAction(d, f);
			// Nothing moves when the figure is at index 0 or is the only figure.
			_can = _ba.Order != 0 && _ba.Nums > 1;
		}

		protected override void ExecuteCore()
		{
			if (!_can) return;

			var da = _ba.DisplayOrder;
			var f = _ba.Figure;
			int order = _ba.Order;
			da.RemoveAt( order);
			da.InsertAt(order - 1, f);
		}

		protected override void UnExecuteCore()
		{
			if (!_can) return;

			var da = _ba.DisplayOrder;
			var f = _ba.Figure;
			int order = _ba.Order;
			da.RemoveAt(order - 1);
			da.InsertAt(order, f);
		}
	}
}
