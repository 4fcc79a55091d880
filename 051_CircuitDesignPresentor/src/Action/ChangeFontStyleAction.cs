/*
 * Undoably changes a text figure's font family, style and height together, and restores all three
 * on undo.
 */
using System;
using System.Drawing;
using GuiLabs.Undo;
using ZenbeNex;

namespace CircuitDesignPresentor.Action
{
    public class ChangeFontStyleAction : AbstractAction
    {
        private readonly ZenbeNex.TextFigure _tf;
        private FontStyle _oldFontStyle;
        private FontStyle _newFontStyle;
        private string _oldFontFamily;
        private string _newFontFamily;
        private double _oldHeight;
        private double _newHeight;
        
        /// <summary>
        /// An empty family or a height of 0 keeps the figure's current value, so a caller can
        /// change only the style. For example, height 0 on text of height 12 leaves both the old
        /// and new height at 12.
        /// </summary>
        public ChangeFontStyleAction(TextFigure tf, FontStyle style, string family, double height=0)
        {
            _tf = tf;
            _oldFontStyle = tf.FontStyle;
            _newFontStyle = style;

            _oldFontFamily = tf.FontFamilyName;
            if (string.IsNullOrEmpty(family))
                _newFontFamily = _tf.FontFamilyName;
            else
                _newFontFamily = family;

            _oldHeight = tf.Height;
            if (height == 0)
                _newHeight = tf.Height;
            else
                _newHeight = height;
        }

        protected override void ExecuteCore()
        {
            _tf.SetFont(_newFontFamily, _newFontStyle);
            _tf.Height = _newHeight;
            // Recomputed last, so the bounds follow the font and height just applied.
            _tf.SetBoundBoxes();
        }

        protected override void UnExecuteCore()
        {
            _tf.SetFont(_oldFontFamily, _oldFontStyle);
            _tf.Height = _oldHeight;
            _tf.SetBoundBoxes();
        }
    }
}
