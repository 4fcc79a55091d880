/*
 * Undoable action that moves one figure a single step later in a display order, using the list,
 * figure, order and count captured by BringToAction at construction; undo reverses that step.
 */
namespace ZenbeNex.Command
{
	/// <summary>
	/// 图形前置的图形命令
	/// </summary>
	public class BringToFrontAction : GuiLabs.Undo.AbstractAction
    {
        BringToAction _ba;
        bool _can;

        public BringToFrontAction(IDisplayOrder d, IFigure f)
        {
            _ba = new BringToAction(d, f);
            // Computed once at construction. With Nums 3 and Order 2 the figure is already last,
            // so both execute and undo do nothing.
            _can = (_ba.Order != _ba.Nums - 1) && _ba.Nums > 1;
        }

        protected override void ExecuteCore()
        {
            if (!_can) return;
            var displayOrder = _ba.DisplayOrder;
            var figure = _ba.Figure;
            var order = _ba.Order;

            // Removing first shifts later items down, so inserting at order + 1 puts the figure
            // just after its former next neighbour.
            displayOrder.RemoveAt(order);
            displayOrder.InsertAt(order + 1, figure);
        } // end of ExecuteCore

        protected override void UnExecuteCore()
        {
            if (!_can) return;

            var displayOrder = _ba.DisplayOrder;
            var figure = _ba.Figure;
            var order = _ba.Order;

            // After execute the figure sits at order + 1, so undo takes it from there and puts it
            // back at its original order.
            displayOrder.RemoveAt(order + 1);
            displayOrder.InsertAt(order, figure);
        } // end of UnExecuteCore

    }
}
