using CircuitDesignPresentor.ExtendFigure;
using GuiLabs.Undo;
using System;

namespace CircuitDesignPresentor.Action
{
    /// <summary>
    /// Hides a pin only if it was visible when the action was built. If it was already hidden, both
    /// execute and undo do nothing, so undo never shows a pin that was hidden before.
    /// </summary>
#if DUPLICATE_COPY // HidePinFigureAction builds from 010_CircuitDesignPresentor/src/Action/HidePinFigureAction.cs
    public class HidePinFigureAction : AbstractAction
    {
        private PinFigure _pf;
        private bool _initialCanSee;

        public HidePinFigureAction(PinFigure pf)
        {
            _pf = pf;
            if (pf != null)
                _initialCanSee = pf.CanSee;
        }
        protected override void ExecuteCore()
        {
            if (_pf == null) return;
            if (!_initialCanSee) return; //previous is a non-visible.

            _pf.CanSee = false;
        }

        protected override void UnExecuteCore()
        {
            if (_pf == null) return;
            if (!_initialCanSee) return; //previous is a non-visible.

            _pf.CanSee = true;
        }
    }
#endif
    /// <summary>
    /// Mirrors the hide action: it acts only when the pin was hidden at construction, so undo never
    /// hides a pin that was already visible.
    /// </summary>
    public class ShowPinFigureAction : AbstractAction
    {
        private PinFigure _pf;
        private bool _initialCanSee;

        public ShowPinFigureAction(PinFigure pf)
        {
            _pf = pf;
            if (pf != null)
                _initialCanSee = pf.CanSee;
        }
        protected override void ExecuteCore()
        {
            if (_pf == null) return;
            if (_initialCanSee) return; //previous is a visible.

            _pf.CanSee = true;
        }

        protected override void UnExecuteCore()
        {
            if (_pf == null) return;
            if (_initialCanSee) return; //previous is a visible.

            _pf.CanSee = false;
        }
    }
}
