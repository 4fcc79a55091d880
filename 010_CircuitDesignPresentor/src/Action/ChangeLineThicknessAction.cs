/*
 * Wraps a change to a figure's line thickness as an undoable action; both directions go through
 * GraphicsUtil.SetLineThickness.
 */
using System;

using CircuitDesignPackage;
using ZenbeNex;
using ZenbeNex.Kernel;
// using Lemonade.Geometry; (no file declares this namespace)
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Action {
	public class ChangeLineThicknessAction : AbstractAction {
		private readonly IFigure _f;
		private readonly float _oldLineThickness;
		private readonly float _newLineThickness;

		public ChangeLineThicknessAction(IFigure f, float lineThickness) {
			_f = f;
			// The old thickness is read once, at construction, from RealStrokeThickness, and undo
			// writes this value back.
			_oldLineThickness = GraphicsUtil.RealStrokeThickness(f);
			_newLineThickness = lineThickness;
		}
		protected override void ExecuteCore() {
			GraphicsUtil.SetLineThickness(_f, _newLineThickness);
		}
		protected override void UnExecuteCore() {
			GraphicsUtil.SetLineThickness(_f, _oldLineThickness);
		}
	}
}
