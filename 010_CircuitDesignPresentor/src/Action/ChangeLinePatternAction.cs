/*
 * Undoable action that changes a figure's dash style through GraphicsUtil and restores the earlier
 * style on undo.
 */
using System;
using System.Drawing.Drawing2D;
using ZenbeNex;

namespace CircuitDesignPresentor.Action
{
    public class ChangeLinePatternAction : GuiLabs.Undo.AbstractAction
    {
        private readonly IFigure _f;

        private readonly DashStyle _oldLinePattern;
        private readonly DashStyle _newLinePattern;

        public ChangeLinePatternAction(IFigure f, DashStyle linePattern)
        {
            _f = f;
           // The old pattern is read at construction with RealStrokePattern, so undo returns to
           // the style in effect when the action was built.
           _oldLinePattern = CircuitDesignPackage.GraphicsUtil
                .RealStrokePattern(f);
           _newLinePattern = linePattern;
        }

        protected override void ExecuteCore()
        {

           CircuitDesignPackage.GraphicsUtil.SetLinePattern(_f,_newLinePattern);
        }

        protected override void UnExecuteCore()
        {
            CircuitDesignPackage.GraphicsUtil.SetLinePattern(_f,_oldLinePattern);

        }
    }
}
