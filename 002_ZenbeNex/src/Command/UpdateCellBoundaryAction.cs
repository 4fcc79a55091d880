using GuiLabs.Undo;
namespace ZenbeNex.Command
{
  /// <summary>
  /// Undoable change of a cell's boundary in the table controller with the given id.
  /// Nothing happens if that controller is gone or is not a table.
  /// </summary>
  public class UpdateCellBoundaryAction : AbstractAction
  {
    private Kernel.Rectangle2D _oldR;
    private Kernel.Rectangle2D _newR;
    private string _id;
    private Controller.Cell _cell;
    private Controller.ISelectionService _svc;
    public UpdateCellBoundaryAction(string id, Controller.ISelectionService svc, Controller.Cell cell, Kernel.Rectangle2D boundary)
    {
      _id = id;
      _svc = svc;
      _cell = cell;
      // The old bounds are copied when the action is built, so later changes to the cell do not
      // alter what undo restores.
      _oldR = new Kernel.Rectangle2D(cell.Boundary.Left, cell.Boundary.Bottom, cell.Boundary.Width, cell.Boundary.Height);
      _newR = boundary;
    }
    protected override void ExecuteCore()
    {
      Controller.Cell cell = GetCurrentCell();
      if (cell != null) cell.Boundary = _newR;
    }

    protected override void UnExecuteCore()
    {
      Controller.Cell cell = GetCurrentCell();
      if (cell != null) cell.Boundary = _oldR;
    }

    private Controller.Cell GetCurrentCell()
    {
      if (!_svc.FigureControllers.ContainsKey(_id)) return null;
      Controller.TableFigureController tableController = _svc.FigureControllers[_id] as Controller.TableFigureController;
      if (tableController != null)
      {
        // The action acts on the cell passed to the constructor, not on whichever cell is active
        // when it runs.
        return _cell;
      }
      return null;
    }
  }
}
