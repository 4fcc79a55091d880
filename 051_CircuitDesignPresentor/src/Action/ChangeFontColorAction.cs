/*
 * Undoably changes a text's FillColor, which serves as its font color, and restores the earlier
 * value on undo.
 */
using System;
using System.Drawing;
using GuiLabs.Undo;
using ZenbeNex.Kernel;

namespace CircuitDesignPresentor.Action
{
    public class ChangeFontColorAction : AbstractAction
    {
        private readonly IText _txt;
        private Color _oldFontColor;
        private Color _newFontColor;

        public ChangeFontColorAction(IText txt, Color fontColor)
        {
             _txt = txt;
             // Captured at construction; any change made between construction and Execute is
             // overwritten by undo.
             _oldFontColor = txt.FillColor;
             _newFontColor = fontColor;
        }
        protected override void ExecuteCore()
        {
              _txt.FillColor = _newFontColor;
        }
        protected override void UnExecuteCore()
        {
              _txt.FillColor = _oldFontColor;
        }
        public Color OldColor
        {
            get { return _oldFontColor; }
        }
        /// <summary>
        /// Setting this before Execute changes the color that Execute applies.
        /// </summary>
        public Color NewColor
        {
            set { _newFontColor = value; }
            get { return _newFontColor; }
        }
    }
}
