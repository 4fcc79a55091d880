/*
 * Undoable change of a text figure's font style, family and height. The constructor snapshots the
 * current values and resolves the new ones. ExecuteCore applies the new set and UnExecuteCore the
 * old, and each ends with SetBoundBoxes so the bounds follow the new size.
 */
using ZenbeNex;
using GuiLabs.Undo;
using System;
using System.Drawing;

namespace CircuitDesignPresentor.Action
{
	public class ChangeFontStyleAction : AbstractAction
	{
		private readonly TextFigure _tf;
		private FontStyle _oldFontStyle;
		private FontStyle _newFontStyle;
        private string _oldFontFamily;
        private string _newFontFamily;
        private double _oldHeight;
        private double _newHeight;

        public ChangeFontStyleAction(TextFigure tf, FontStyle style, string family, double height = 0)
		{
			_tf = tf;
			_oldFontStyle = tf.FontStyle;
			_newFontStyle = style;

            _oldFontFamily = tf.FontFamilyName;
            // A null or empty family, or a height of 0, keeps the current value, so passing only a
            // style changes just the style.
            if (String.IsNullOrEmpty(family))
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
