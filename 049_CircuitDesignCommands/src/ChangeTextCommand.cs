/*
 * Runs a transform supplied by the caller over a list of text figures and records the resulting
 * changes as one undoable transaction. For each figure it builds the new figure, recomputes its
 * bound box and align-box offset, and collects either the optional annotation actions or a
 * ChangeFigureAction. After recording, it updates the affected text controllers and redraws.
 * Wrapper commands supply only the transform.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using GuiLabs.Undo;
using System;
using System.Collections.Generic;
using CircuitDesignPresentor.Action;

namespace CircuitDesignCommands
{
	public class ChangeTextCommand : CircuitCommand
	{
		private readonly List<IFigure> _otfs;
		ChangeTxtFigure _changeTxtDele; AnnoModelActions _AnnoActionDele;

		public ChangeTextCommand(ICircuitDesign design, List<IFigure> tfs, ChangeTxtFigure deleChangeTxt, AnnoModelActions deleAnnoAction = null) : base(design)
		{
			_otfs = tfs; _changeTxtDele = deleChangeTxt; _AnnoActionDele = deleAnnoAction;
		}
		public override bool Run()
		{
			if (_design == null) return false;
			if (_changeTxtDele == null) throw new ArgumentNullException("_changeTxtDele");

			List<AbstractAction> actions = new List<AbstractAction>();
			List<TextFigureController> txt = new List<TextFigureController>();
			var sel = _design.Presentor.SelectionService;
			var cont = _design.Presentor.FigureContainer;
			var viewHandler = _design.Presentor.View.ViewHandler;
			foreach (var t in _otfs)
			{
				string layerCatg = AppHelper.GetLayerCategory(t);
				ILayer layer = AppHelper.GetLayer(_design, layerCatg);
				// A null result skips the figure; this is how a transform declines a change.
				var ix = _changeTxtDele.Invoke(t);
				if (ix == null) continue;
				// The bound box is recomputed because the transform may have changed the font,
				// height or content.
				var box = FigureItemUtil.GetTextBoundBox(ix as IText, viewHandler);
				ix.SetBoundBoxes(box);

				AlignBoxTextFigure ab = ix as AlignBoxTextFigure;
				if (ab != null)
				{
					double x1 = ab.AlignBoxX1;
					double y1 = ab.AlignBoxY1;
					double x2 = ab.AlignBoxX2;
					double y2 = ab.AlignBoxY2;
					double angle = ab.RotationAngle;
					int aligncatg = ab.AlignCategory;
					Vector2D vec = FigureItemUtil.GetAlignBoxTextMoveVector(ix as IText, viewHandler, x1, y1, x2, y2, angle, aligncatg);
					// Moves only the text so that it stays placed inside its align box after its
					// size changed.
					ab.MoveSelfOnly(vec);
				}

				var c = AppHelper.Controller(_design, t.UniqueName);
				var cx = c as TextFigureController;
				if (cx != null) txt.Add(cx);

				// Any non-null list, even an empty one, replaces the default ChangeFigureAction
				// for this figure.
				List<AbstractAction> oactions = _AnnoActionDele?.Invoke();
				if (oactions != null)
				{
					actions.AddRange(oactions);
				}
				else
				{
					actions.Add(new ChangeFigureAction(t, ix, layer, sel, cont) { ControllerMaintainAction = new ControllerMaintainAction(sel, c, t, ix) });
				}
			}
			using (Transaction.Create(_design.ActionManager))
			{
				ActionManager manager = _design.ActionManager;
				foreach (AbstractAction a in actions)
				{
					manager.RecordAction(a);
				}
			}

			foreach (var tx in txt)
			{
				tx.Update();
			}

			_design.Presentor.View.RenderAll(true);
			// Returns true even when every figure was skipped and nothing was recorded.
			return true;
		}

		public delegate List<AbstractAction> AnnoModelActions();
		public delegate IFigure ChangeTxtFigure(IFigure orgTf);
	}
}
