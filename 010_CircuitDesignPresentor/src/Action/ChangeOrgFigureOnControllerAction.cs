/*
 * Undoable action that swaps the figure held by a figure controller. Execute installs the new
 * figure and undo puts back the figure captured at construction. A null controller makes both do
 * nothing.
 */
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Controller;
using System;

namespace CircuitDesignPresentor.Action
{
  public class ChangeOrgFigureOnControllerAction : AbstractAction
  {
    readonly IFigureController _controller;
    readonly IFigure _oldF;
    readonly IFigure _newF;

    public ChangeOrgFigureOnControllerAction(IFigureController controller, IFigure newF)
    {
      _controller = controller;
      // The old figure is read when the action is built, not when it runs, so undo restores the
      // figure that was current at that moment.
      if (controller != null)
        _oldF = controller.Figure;
      _newF = newF;
    }

    protected override void ExecuteCore()
    {
      if (_controller != null)
        _controller.Figure = _newF;
    }

    protected override void UnExecuteCore()
    {
      if (_controller != null)
        _controller.Figure = _oldF;
    }        
  }
}
