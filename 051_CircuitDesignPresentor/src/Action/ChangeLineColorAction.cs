/*
 * Undoably sets a figure's line color through GraphicsUtil.SetLineColor and restores, on undo, the
 * color RealStrokeColor reported when the action was built.
 */
using System;
using System.Drawing;
using CircuitDesignPackage;
using GuiLabs.Undo;
using ZenbeNex;

namespace CircuitDesignPresentor.Action
{
    public class ChangeLineColorAction : AbstractAction
    {
        private readonly IFigure _f;
        private Color _oldLineColor;
        private Color _newLineColor;

        public ChangeLineColorAction(IFigure f, Color lineColor)
        {
            _f = f;
            // Read once here; undo restores this value even if the figure changed after
            // construction.
            _oldLineColor = GraphicsUtil.RealStrokeColor(f);
            _newLineColor = lineColor; 
        }

        protected override void ExecuteCore()
        {
            GraphicsUtil.SetLineColor(_f, _newLineColor);
        }
        protected override void UnExecuteCore()
        {
            GraphicsUtil.SetLineColor(_f, _oldLineColor);
        }
        public Color OldColor
        {
            get { return _oldLineColor; }
        }
        /// <summary>
        /// Setting this before Execute changes the color that is applied.
        /// </summary>
        public Color NewColor
        {
            set { _newLineColor = value; }
            get { return _newLineColor; }
        }
    }
}
