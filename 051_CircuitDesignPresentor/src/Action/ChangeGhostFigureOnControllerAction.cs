/*
 * Undoably swaps the ghost figure held by a figure controller, remembering the previous ghost for
 * undo.
 */
using System;
using GuiLabs.Undo;
using ZenbeNex.Controller;

namespace CircuitDesignPresentor.Action
{
    public class ChangeGhostFigureOnControllerAction : AbstractAction
    {
        private readonly IFigureController _controller;
        private readonly ZenbeNex.IFigure _oldF;
        private readonly ZenbeNex.IFigure _newF;

        public ChangeGhostFigureOnControllerAction(IFigureController controller, ZenbeNex.IFigure newF)
        {
            _controller = controller;
            // With a null controller nothing is captured, and both Execute and undo do nothing.
            if (_controller != null)
                _oldF = controller.GhostFigure;
            _newF = newF;
        }

        protected override void ExecuteCore()
        {
            if (_controller != null)
                _controller.GhostFigure = _newF;
        }
        protected override void UnExecuteCore()
        {
            if (_controller != null)
                _controller.GhostFigure = _oldF;
        }
    }
}
