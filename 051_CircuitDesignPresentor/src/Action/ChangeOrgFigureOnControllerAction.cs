/*
 * Undoably replaces the figure a figure controller holds, keeping the previous one for undo; a
 * null controller makes both directions do nothing.
 */
using System;
using GuiLabs.Undo;
using ZenbeNex.Controller;

namespace CircuitDesignPresentor.Action
{
    public class ChangeOrgFigureOnControllerAction : AbstractAction
    {
        private readonly IFigureController _controller;
        private readonly ZenbeNex.IFigure _oldF;
        private readonly ZenbeNex.IFigure _newF;

        public ChangeOrgFigureOnControllerAction(IFigureController controller, ZenbeNex.IFigure newF)
        {
            _controller = controller;
            // Captured at construction, so undo restores the controller's figure as it was then.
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
