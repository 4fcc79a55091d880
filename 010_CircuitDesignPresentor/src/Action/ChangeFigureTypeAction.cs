/*
 * Undoable action that sets a figure's integer Category to a new value on execute and puts back
 * the earlier value on undo.
 */
using System;
using ZenbeNex;

namespace CircuitDesignPresentor.Action
{
    public class ChangeFigureTypeAction : GuiLabs.Undo.AbstractAction
    {
        private IFigure _f;
        private int _oldType;
        private int _newType;
        

        public ChangeFigureTypeAction(IFigure f, int newType)
        {
            _f = f;
            // The old Category is read here at construction, so undo restores the value the figure
            // had when the action was built.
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
