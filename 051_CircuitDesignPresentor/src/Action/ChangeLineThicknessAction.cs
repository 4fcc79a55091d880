/*
 * Undoably sets a figure's line thickness and restores, on undo, the thickness RealStrokeThickness
 * reported at construction.
 */
using System;
using CircuitDesignPackage;
using GuiLabs.Undo;
using ZenbeNex;

namespace CircuitDesignPresentor.Action
{
    public class ChangeLineThicknessAction : AbstractAction
    {
        private readonly IFigure _f;
        private readonly float _oldLineThickness;
        private readonly float _newLineThickness;

        public ChangeLineThicknessAction(IFigure f, float lineThickness)
        {
            _f = f;
            // Captured when the action is built, not when Execute runs.
            _oldLineThickness = GraphicsUtil.RealStrokeThickness(f);
            _newLineThickness = lineThickness;
        }

        protected override void ExecuteCore()
        {
            GraphicsUtil.SetLineThickness(_f, _newLineThickness);
        }
        protected override void UnExecuteCore()
        {
            GraphicsUtil.SetLineThickness(_f, _oldLineThickness);
        }
    }
}
