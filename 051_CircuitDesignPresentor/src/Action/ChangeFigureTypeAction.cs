/*
 * Undoably changes a figure's Category, keeping the value read at construction for undo.
 */
using System;
using ZenbeNex;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Action
{
    public class ChangeFigureTypeAction : AbstractAction
    {
        private IFigure _f;
        private int _oldType;
        private int _newType;

        public ChangeFigureTypeAction(IFigure f, int newType)
        {
            _f = f;
            // Read here, so undo restores the category the figure had when the action was built,
            // not when it ran.
            _oldType = f.Category;
            _newType = newType;
        }

        protected override void ExecuteCore()
        {
            _f.Category = _newType;
        }
        protected override void UnExecuteCore()
        {
            _f.Category = _oldType;
        }
    }
}
