/*
 * Two undoable actions that change whether a figure id is listed among the figure container's
 * unvisible ids. Showing removes the id from that list and hiding adds it. Hiding also drops the
 * figure from the selection service's selected figures and controllers, and undoing a hide does
 * not put it back into the selection.
 */
using System;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Controller;
using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor.Action {
  public class ShowFigureAction : AbstractAction {
    private readonly ICircuitDesign _design;
    private readonly String _schmId;
    private bool _unvisibleFirst;

    /// <summary>
    /// The figure's UniqueName is used as the id, so f must be non-null here.
    /// </summary>
    public ShowFigureAction(ICircuitDesign design, IFigure f) : this(design, f.UniqueName) {
    }

    public ShowFigureAction(ICircuitDesign design, String schmId) {
      _design = design;
      _schmId = schmId;
      // Whether the figure was hidden is captured now, so the action must be built before anything
      // else changes the figure's visibility. If the figure was already visible, both execute and
      // undo leave it untouched.
      _unvisibleFirst = _design.Presentor.FigureContainer.UnvisibleFigureIds.ContainsKey(schmId);
    }

    protected override void ExecuteCore() {
      if (_unvisibleFirst) _design.Presentor.FigureContainer.DeleteUnvisibleFigure(_schmId);
    }

    protected override void UnExecuteCore() {
      if (_unvisibleFirst) _design.Presentor.FigureContainer.AddUnvisibleFigure(_schmId);
    }
  }


  public class HideFigureAction : AbstractAction {
    private readonly ICircuitDesign _design;
    private readonly String _schmId;

    public HideFigureAction(ICircuitDesign design, IFigure f) : this(design, f.UniqueName) {
    }

    public HideFigureAction(ICircuitDesign design, String schmId) {
      _design = design;
      _schmId = schmId;
    }

    protected override void ExecuteCore() {
      _design.Presentor.FigureContainer.AddUnvisibleFigure(_schmId);
      //UnSelectFigure
      var selService = _design.Presentor.SelectionService;
      // Both selection maps are keyed by the same figure id, and each removal is guarded so a
      // figure that is not selected is skipped.
      if (selService.SelectionFigures.ContainsKey(_schmId)) selService.SelectionFigures.Remove(_schmId);
      if (selService.FigureControllers.ContainsKey(_schmId)) selService.FigureControllers.Remove(_schmId);
    }

    protected override void UnExecuteCore() {
      _design.Presentor.FigureContainer.DeleteUnvisibleFigure(_schmId);
    }
  }
}
