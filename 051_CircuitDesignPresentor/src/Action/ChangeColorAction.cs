/*
 * Undoably sets a figure's color through GraphicsUtil.SetColor and restores, on undo, the color
 * read when the action was built.
 */
using System;
using System.Drawing;
using CircuitDesignPackage;
using ZenbeNex;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Action
{
    public class ChangeColorAction : AbstractAction
    {
        private readonly IFigure _f;
        private Color _oldLineColor;
        private Color _newLineColor;

        public ChangeColorAction(IFigure f, Color lineColor)
        {
            _f = f;
            // A CompoundFigure's own StrokeColor is read directly; any other figure goes through
            // RealStrokeColor.
            _oldLineColor = f is CompoundFigure ? (f as CompoundFigure).StrokeColor : GraphicsUtil.RealStrokeColor(f);
            _newLineColor = lineColor;
        }

        protected override void ExecuteCore()
        {
            GraphicsUtil.SetColor(_f, _newLineColor);
        }
        protected override void UnExecuteCore()
        {
            GraphicsUtil.SetColor(_f, _oldLineColor);
        }
        public Color OldColor
        {
            get { return _oldLineColor; }
        }
        /// <summary>
        /// Setting this before Execute changes the color that is applied; the old color stays as
        /// captured.
        /// </summary>
        public Color NewColor
        {
            set { _newLineColor = value; }
            get { return _newLineColor; }
        }
    }
}
