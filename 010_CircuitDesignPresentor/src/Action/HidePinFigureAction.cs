using System;
using GuiLabs.Undo;
using ZenbeNex.Controller;
using CircuitDesignPresentor.ExtendFigure;

namespace CircuitDesignPresentor.Action {
  public class HidePinFigureAction : AbstractAction {

    private PinFigure _pf;
    private bool _initialCanSee;

    /// <summary>
    /// Visibility is read at construction, so the action must be built before any other change to
    /// the pin.
    /// </summary>
    public HidePinFigureAction(PinFigure pf) {
      _pf = pf;
      if (pf != null) _initialCanSee = pf.CanSee;
    }

    protected override void ExecuteCore() {
      if (_pf == null) return;
      // A pin that was already hidden is left unchanged, so undo does not show it.
      if (!_initialCanSee) return;
      _pf.CanSee = false;
    }

    protected override void UnExecuteCore() {
      if (_pf == null) return;
      if (!_initialCanSee) return;
      _pf.CanSee = true;
    }
  }

#if DUPLICATE_COPY // ShowPinFigureAction builds from 051_CircuitDesignPresentor/src/Action/HidePinFigureAction.cs
  public class ShowPinFigureAction : AbstractAction {

    private PinFigure _pf;
    private bool _initialCanSee;

    public ShowPinFigureAction(PinFigure pf) {
      _pf = pf;
      if (pf != null) _initialCanSee = pf.CanSee;
    }

    protected override void ExecuteCore() {
      if (_pf == null) return;
      // A pin that was already visible is left unchanged, so undo does not hide it.
      if (_initialCanSee) return;
      _pf.CanSee = true;
    }

    protected override void UnExecuteCore() {
      if (_pf == null) return;
      if (_initialCanSee) return;
      _pf.CanSee = false;
    }
  }
#endif


}
