/*
 * Sets one stroke thickness on the selected figures that styles apply to, skipping text and
 * figures already at that thickness. The rest are recorded as a single undoable transaction before
 * the toolbars are updated and the view redrawn. Run returns false when the selection yields no
 * figures or no figure needs a change.
 */
using CircuitDesignCommands;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Kernel;
using CircuitDesignPresentor.Action;
using GuiLabs.Undo;
using System.Collections.Generic;
using CircuitDesignPackage;

namespace CircuitDesignCommands
{
	public class ChangeLineThicknessCommand : CircuitCommand
	{
		private readonly float _lineThickness;
		public ChangeLineThicknessCommand(ICircuitDesign design, float lineThickness) : base(design)
		{
			_lineThickness = lineThickness;
		}

		public override bool Run()
		{
			if (_design == null) return false;

			List<IFigure> afs = GraphicsUtil.ReSelectApplyStyleFigures(_design, _design.Presentor.SelectionService.SelectionFigures.Values);
			if (afs.Count == 0)
				return false;

			List<AbstractAction> actions = new List<AbstractAction>();
			// Thickness is a float, so equality is judged with GraphicsUtil.AreEqual using the
			// Tolerence setting instead of ==.
			float prec = (float)_design.App.Settings.Tolerence;
			foreach (var fig in afs)
			{
				IText text = fig as IText;
				if (text != null)
					continue;
				float orgLineThickness = GraphicsUtil.RealStrokeThickness(fig);
				if (GraphicsUtil.AreEqual(orgLineThickness, _lineThickness, prec) == false)
					actions.Add(new ChangeLineThicknessAction(fig, _lineThickness));
			}
			if (actions.Count > 0)
			{
				using (Transaction.Create(_design.ActionManager))
				{
					ActionManager manager = _design.ActionManager;
					foreach (AbstractAction action in actions)
					{
						manager.RecordAction(action);
					}
				}
				// The toolbars receive the whole re-selected list, including the figures that were
				// skipped.
				_design.App.UpdateToolbarUIs(afs);
				_design.Presentor.View.RenderAll(true);
				return true;
			}
			return false;
		}
	}
}
