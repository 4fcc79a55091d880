/*
 * Undoably sets a figure's line dash style and restores, on undo, the style RealStrokePattern
 * reported at construction.
 */
using System;
using System.Drawing.Drawing2D;
using CircuitDesignPackage;
using GuiLabs.Undo;
using ZenbeNex;

namespace CircuitDesignPresentor.Action
{
    public class ChangeLinePatternAction : AbstractAction
    {
        private readonly IFigure _f;
        private readonly DashStyle _oldLinePattern;
        private readonly DashStyle _newLinePattern;

        public ChangeLinePatternAction(IFigure f, DashStyle linePattern)
        {
            _f = f;
            // Captured when the action is built, not when Execute runs.
            _oldLinePattern = GraphicsUtil.RealStrokePattern(f);
            _newLinePattern = linePattern;
        }

        protected override void ExecuteCore()
        {
            GraphicsUtil.SetLinePattern(_f, _newLinePattern);
        }
        protected override void UnExecuteCore()
        {
            GraphicsUtil.SetLinePattern(_f, _oldLinePattern);
        }
    }
}
