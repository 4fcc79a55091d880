/*
 * Wraps a change to a text's fill color as an undoable action: the constructor saves the current
 * FillColor, ExecuteCore applies the new color and UnExecuteCore puts the saved one back.
 */
using System;

using System.Drawing;
using CircuitDesignPackage;
using ZenbeNex;
using ZenbeNex.Kernel;
// using Lemonade.Geometry; (no file declares this namespace)
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Action {
	public class ChangeFontColorAction : AbstractAction {
		private readonly IText _txt;
		private Color _oldFontColor;
		private Color _newFontColor;

		public ChangeFontColorAction(IText txt, Color fontColor) {
			_txt = txt;
			// The old color is read when the action is built, so undo restores that color and not
			// the color at execute time.
			_oldFontColor = txt.FillColor;
			_newFontColor = fontColor;
		}

		protected override void ExecuteCore() {
			_txt.FillColor = _newFontColor;
		}
		protected override void UnExecuteCore() {
			_txt.FillColor = _oldFontColor;
		}

		public Color OldColor {
			get { return _oldFontColor; }
		}
		public Color NewColor {
			get { return _newFontColor; }
			// Execute applies whatever value was last set here.
			set { _newFontColor = value; }
		}
	}
}
