/*
 * Sets the stroke color of the selected figures that styles apply to, as one undoable transaction.
 * Run re-derives the figure list from the selection via GraphicsUtil, skips text figures and
 * figures whose effective stroke color already matches, and records a ChangeLineColorAction for
 * each figure left. It then refreshes the toolbars and redraws, and returns false when nothing
 * would change.
 */
using CircuitDesignCommands;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Kernel;
using CircuitDesignPresentor.Action;
using GuiLabs.Undo;
using System;
using System.Collections.Generic;
using CircuitDesignPackage;
using System.Drawing;

namespace CircuitDesignCommands
{
	public class ChangeLineColorCommand : CircuitCommand
	{
		private readonly Color _lineColor;
		
		public ChangeLineColorCommand(ICircuitDesign design, Color lineColor) : base(design)
		{
			_lineColor = lineColor;
		}

		public override bool Run()
		{
			if (_design == null) return false;

			List<IFigure> afs = GraphicsUtil.ReSelectApplyStyleFigures(_design, _design.Presentor.SelectionService.SelectionFigures.Values);
			if (afs.Count == 0)
				return false;

			List<AbstractAction> actions = new List<AbstractAction>();
			foreach (var fig in afs)
			{
				IText text = fig as IText;
				if (text != null)
					continue;
				var orgLineColor = GraphicsUtil.RealStrokeColor(fig);
				// Figures already at the target color add no action, which keeps no-op steps out
				// of undo and makes Run return false when every figure matches.
				if (orgLineColor.Equals(_lineColor))
				{
					continue;
				}
				actions.Add(new ChangeLineColorAction(fig, _lineColor));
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
				_design.App.UpdateToolbarUIs(afs);
				_design.Presentor.View.RenderAll(true);
				return true;
			}
			return false;
		}
	}
}
