/*
 * Undoable action that sets a figure's line colour and restores the earlier colour on undo.
 */
using System;
using ZenbeNex;
using GuiLabs.Undo;
using System.Drawing;
using ZenbeNex.Command;
using CircuitDesignPackage;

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
            // The old colour is read when the action is built, not when it runs, so undo brings
            // back the colour the figure had at construction.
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

        public Color OldColor { get { return _oldLineColor; } }
        /// <summary>
        /// Setting NewColor changes what a later execute applies; the colour that undo restores is
        /// not affected.
        /// </summary>
        public Color NewColor { get { return _newLineColor; } set { _newLineColor = value; } }

    }
}
