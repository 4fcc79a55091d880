using GuiLabs.Undo;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;

namespace ZenbeNex.Command
{
    /// <summary>
    /// Undoable change of a table cell's bounds. Execute and undo act on the cell passed to the
    /// constructor while its table controller is still registered in the selection service.
    /// </summary>
    public class UpdateCellBoundaryAction : AbstractAction
    {
        private Rectangle2D _oldR;
        private Rectangle2D _newR;
        private string _id;
        private Cell _cell;
        private ISelectionService _svc;

        public UpdateCellBoundaryAction(string id,
            ISelectionService svc,
            Cell cell, Rectangle2D boundary)
        {
            _id = id;
            _svc = svc;
            _cell = cell;
            // A new rectangle is built from the cell's values, so later changes to the cell's own
            // boundary object do not alter the undo state.
            _oldR = new Rectangle2D(
                cell.Boundary.Left,
                cell.Boundary.Bottom,
                cell.Boundary.Width,
                cell.Boundary.Height);
            _newR = boundary;
        }

        protected override void ExecuteCore()
        {
            var cell = GetCurrentCell();
            if (cell != null) cell.Boundary = _newR;
        }

        protected override void UnExecuteCore()
        {
            var cell = GetCurrentCell();
            if (cell != null) cell.Boundary = _oldR;
        }

        /// <summary>
        /// Returns the cell passed to the constructor, or null when the id is not registered or is
        /// not a table. In that case execute and undo do nothing.
        /// </summary>
        private Cell GetCurrentCell()
        {
            if (!_svc.FigureControllers.ContainsKey(_id)) return null;

            var tableController = _svc.FigureControllers[_id] as TableFigureController;
            if (tableController != null)
            {
                // The cell passed to the constructor is changed, not whichever cell is active at
                // undo time.
                return _cell;
            }

            return null;
        }
    }
}
