/*
 * Moves a symbol pin and the texts that follow it. Mouse down starts a body move when the click
 * hits the pin. With Ctrl held, each mouse move snaps the ghost's box centre to the grid;
 * otherwise the ghost shifts by the raw tick. Mouse up records the move, as the ghost-to-figure
 * centre offset under Ctrl or as a free action, then moves each unselected follow text of the
 * pin's schematic connection by the same vector.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Edit;

namespace CircuitDesignPresentor.Controller.Symbol
{
	public class SymbolPinController : BaseCircuitController
	{
		/// <summary>
		/// Note graphics built once from a new ProjectSetting and drawn on every Redraw.
		/// </summary>
		private List<NoteGraphics> _ngs;

		public SymbolPinController(ICircuitDesign design, IFigure figure) : base(design, figure)
		{
            ProjectSetting setting = new ProjectSetting();
			_ngs = NoteCreator.UpdateSymbolPin(setting);
		}

		#region BaseCircuitController member

		public override void Initialize()
		{
			base.Initialize();
		}

		public override void SetRelationControllers()
		{
			// do nothing
		}

		public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
		{
			Initialize();
			if (IsNotSizeControlling)
			{
				if (HitTest(e.X, e.Y))
				{
					CanBodyMove = true;
				}
			}
		}

		public override void OnMouseMove(MouseEventArgs e)
		{
			if (CanBodyMove)
			{
				if (Control.ModifierKeys == Keys.Control)
				{
					// The tick is turned into the offset from the current centre to the snapped
					// centre. For example, centre X 3.2 with tick 0.5 gives 3.7, and if that snaps
					// to 4 the ghost moves 0.8.
					Vector2D moveDisp = _selService.FigureMoveOffset.OneTickGridLogicalMovement;
					IRectangle2D rc = GhostFigure.FitBox;
					if (rc != null)
					{
						// calc center point of new figure box
						double newPosX = rc.CenterX + moveDisp.X;
						double newPosY = rc.CenterY + moveDisp.Y;
						double newGridX = GeometryUtil.SnapToGrid(newPosX, Grid);
						double newGridY = GeometryUtil.SnapToGrid(newPosY, Grid);
						moveDisp.X = newGridX - rc.CenterX;
						moveDisp.Y = newGridY - rc.CenterY;
						GhostFigure.Move(moveDisp);
					}
				}
				else
				{
					GhostFigure.Move(_selService.FigureMoveOffset.OneTickLogicalMovement);
				}
			}
		}

		public override void OnMouseUp(MouseEventArgs e)
		{
			// Under Ctrl the offset is measured between box centres, so it matches the
			// grid-snapped ghost rather than the raw mouse travel.
			if (Control.ModifierKeys == Keys.Control)
			{
				IRectangle2D baseRc = Figure.FitBox;
				Vector2D vc = new Vector2D(GhostFigure.FitBox.CenterX - baseRc.CenterX, GhostFigure.FitBox.CenterY - baseRc.CenterY);
				AddMoveAction(Figure, vc);
			}
			else
				AddFreeAction();
			// Only body moves carry the follow texts.
			if (CanBodyMove)
			{
				AddTextActions();
			}
		}

		public override void OnKeyDown(KeyEventArgs e)
		{
			// do nothing
		}

		public override void Redraw(Graphics graphics)
		{
			EditHelper.DrawNoteGraphics(graphics, _ngs);
			Figure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _selectPen);
			if (IsControllingTriggered)
			{
				GhostFigure.HighlightDraw(graphics, _view.ViewHandler, _ghostPen);
			}
		}

		public override void Update()
		{
			// do nothing
		}

		#endregion

		#region private & protected method

		private void AddTextActions()
		{
			EntityManager schmEnts = _design.SymDocument.SchematicConnMgr;
			// A pin with no schematic connection has no follow texts to move.
			var figConn = schmEnts.Find<CircuitDesignPackage.Connectivity.SchmConn>(Figure.UniqueName);
			if (figConn == null)
				return;
			Vector2D vc = new Vector2D(0, 0);
			// The vector matches the one used for the pin in OnMouseUp, so texts keep their offset
			// from it.
			if (Control.ModifierKeys == Keys.Control)
			{
				IRectangle2D fitBoxGhost = GhostFigure.FitBox;
				IRectangle2D fitBoxFigure = Figure.FitBox;
				vc = new Vector2D(fitBoxGhost.CenterX - fitBoxFigure.CenterX, fitBoxGhost.CenterY - fitBoxFigure.CenterY);
			}
			else
			{
				vc = new Vector2D(_selService.FigureMoveOffset.TotalLogicalMovement);
			}
			var textConns = figConn.FollowTexts;
			// Selected texts are skipped, as are ids with no figure in the container.
			foreach (string txtId in textConns.Values)
			{
				if (!AppHelper.NotSelected(_design, txtId))
					continue;
				IFigure txt = _design.Presentor.FigureContainer.FindFigure(txtId);
                if (txt == null)
                {
                    continue;
                }
				AddMoveAction(txt, vc);
			}
		}

		#endregion
	}
}
