/*
 * Applies one dash style to the selected figures that styles apply to, bundling all changes into
 * one transaction. Text figures are excluded, and figures whose effective pattern already equals
 * the target are skipped. If nothing remains Run returns false; otherwise it records the actions,
 * refreshes the toolbars with the figure list and redraws.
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
using System.Drawing.Drawing2D;

namespace CircuitDesignCommands
{
	public class ChangeLinePatternCommand : CircuitCommand
	{
		private readonly DashStyle _linePattern;

		public ChangeLinePatternCommand(ICircuitDesign design, DashStyle linePattern) : base(design)
		{
			_linePattern = linePattern;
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
				var orgLinePattern = GraphicsUtil.RealStrokePattern(fig);
				// Equals on the DashStyle enum compares values, so a figure already drawn as Dash
				// is skipped when the target is Dash.
				if (orgLinePattern.Equals(_linePattern))
				{
					continue;
				}
				actions.Add(new ChangeLinePatternAction(fig, _linePattern));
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
