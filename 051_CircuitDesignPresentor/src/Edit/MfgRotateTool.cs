/*
 * Runs an interactive two-click rotation of the current selection. Before the first left click,
 * mouse moves keep the base point on the snapped cursor; the click fixes it. Later moves set a
 * second point, whose angle from the base point rotates copies of every selected figure for a
 * preview. A second click or Enter commits: one change-geometry action per figure is recorded in a
 * single undo transaction, then the view is redrawn and returns to selection mode.
 */
using CircuitDesignPackage;
// using CircuitDesignPackage.Attribute; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.ExCadExternalUI; (no file declares this namespace)
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Helper;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
// using Lemonade.DataComponent.Cad; (no file declares this namespace)
// using Lemonade.Drawing2D; (no file declares this namespace)
// using Lemonade.Drawing2D.Element; (no file declares this namespace)
// using Lemonade.Math; (no file declares this namespace)
// using Lemonade.Math.Complex; (no file declares this namespace)
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
// using static CircuitDesignPresentor.Cache.PresetCacheService; (no file declares this class)

namespace CircuitDesignPresentor.Edit {
	public class MfgRotateTool : BaseDrawTool, IController {
		ICircuitDesign _diagram;
		Color _orgColor;
		Color _gripColor;
		ISnapController _sc;
		List<NoteGraphics> _ngs;

		PointD _rp = new PointD(0, 0);
		PointD _mp = new PointD(0, 0);
		/// <summary>
		/// 0 while the base point is chosen, 1 while the angle is chosen; only the values 1 and 2
		/// trigger work in OnMouseDown, so later clicks do nothing more.
		/// </summary>
		int _clicks = 0;
		List<IFigure> _orgFs = new List<IFigure>();
		/// <summary>
		/// Index-paired with _orgFs: entry i is the rotated copy of _orgFs[i], and Rotate depends
		/// on this pairing.
		/// </summary>
		List<IFigure> _rotFs = new List<IFigure>();
		/// <summary>
		/// Preview line from the base point to the move point, drawn while the angle is being
		/// chosen.
		/// </summary>
		SegmentFigure _rotAxisF = new SegmentFigure(0, 0, 0, 0);

		public MfgRotateTool(ICircuitDesign diagram) :
			base(diagram.Presentor.SelectionService, diagram.Presentor.FigureContainer, diagram.Presentor.View) {
			_diagram = diagram;
			// The selection is copied once here, so later selection changes do not reach this
			// tool.
			_orgFs = new List<IFigure>(diagram.Presentor.SelectionService.SelectionFigures.Values);
			_orgColor = m_defaultPen.Color;
			_gripColor = Color.Red;
			_sc = diagram.Presentor.SnapController;
			// Note graphics are created only when the design belongs to a project.
			if(_diagram.Project != null) _ngs = NoteCreator.Rotate(_diagram.Project.Setting);
		}

		public void OnMouseDown(MouseEventArgs e) {
			if(e.Button != MouseButtons.Left) return;
			_clicks++;
			if(_clicks == 1) SetRotateBasePoint(e.Location);
			if(_clicks == 2) {
				UpdateMovePoint(e.Location);
				Rotate();
			}
		}

		public void OnMouseDoubleDown(MouseEventArgs e) { }

		public void OnMouseMove(MouseEventArgs e) {
			// Snap is checked first, so the point setters below read the snap state for this
			// cursor position.
			_sc.Check(e.Location);
			if(_clicks == 0) SetRotateBasePoint(e.Location);
			else if(_clicks == 1) {
				UpdateMovePoint(e.Location);
				UpdateRotationPreview();
			}
			m_view.UpdateDynamicView();
		}

		public void OnMouseUp(MouseEventArgs e) { }

		public void OnKeyDown(KeyEventArgs e) {
			if(_clicks == 0) return;
			// Escape only restores the pen colour; _clicks is left as it is.
			if(e.KeyCode == Keys.Escape) {
				m_defaultPen.Color = _orgColor;
			}
			// Enter commits using the move point from the last mouse move.
			if(_clicks == 1 && e.KeyCode == Keys.Enter) Rotate();
		}

		public void Update() { }

		public void Redraw(Graphics graphics) {
			EditHelper.DrawNoteGraphics(graphics, _ngs);
			DrawPreviewRotate(graphics);
			DrawRotateBasePoint(graphics);
			DrawSnap(graphics);
		}

		void DrawPreviewRotate(Graphics graphics) {
			// Draws the preview only between the first and second click.
			if(_clicks != 1) return;

			foreach(var f in _rotFs) {
				f.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, Brushes.IndianRed);
			}
			_rotAxisF.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, Brushes.IndianRed);
		}

		void DrawRotateBasePoint(Graphics graphics) {
			// The pen turns red here and gets its original colour back on commit or Escape.
			m_defaultPen.Color = _gripColor;
			var pos = new PointF((float)m_view.ViewHandler.XPositionToPixel(_rp.X), (float)m_view.ViewHandler.YPositionToPixel(_rp.Y));
			// Half of the 12-pixel size, so the square is centred: a base point at pixel (100, 50)
			// gives a square from (94, 44) to (106, 56).
			var offset = new PointF(6, 6);
			var size = new SizeF(12, 12);
			var RectF = new RectangleF(PointF.Subtract(pos, new SizeF(offset)), size);
			graphics.DrawRectangle(m_defaultPen, RectF.Left, RectF.Top, RectF.Width, RectF.Height);
		}

		void DrawSnap(Graphics graphics) {
			_sc.Draw(graphics);
		}

		private void Rotate() {
			// Rebuilt here so the committed geometry matches the final move point.
			UpdateRotationPreview();
			var count = _orgFs.Count;
			List<IAction> actions = new List<IAction>();
			for(int i = 0; i < count; i++) {
				var orgF = _orgFs[i];
				var rotF = _rotFs[i];
				var layer = AppHelper.GetLayer(_diagram, orgF.Category);
				var action = EditHelper.GetChangeGeomAction(_diagram, layer, orgF, rotF);
				actions.Add(action);
			}
			var manager = _diagram.ActionManager;
			// All actions share one transaction, so a single undo restores every figure.
			using(Transaction.Create(manager)) {
				foreach(var act in actions) {
					manager.RecordAction(act);
				}
			}
			m_defaultPen.Color = _orgColor;
			_diagram.Presentor.View.RenderAll(true);
			_diagram.Presentor.View.RestoreSelectionMode();
		}

		private void UpdateRotationPreview() {
			_rotFs.Clear();
			// The angle of the base-to-move line; every figure is rotated by it around the base
			// point.
			double digree = GeometryUtil.GetAngle(_rp.X, _rp.Y, _mp.X, _mp.Y);
			foreach(var f in _orgFs) {
				var newf = f.RotateAt(digree, _rp);
				// The Tag is copied so each rotated figure keeps the same tag as its original.
				newf.Tag = f.Tag;
				_rotFs.Add(newf);
			}
		}

		private void SetRotateBasePoint(Point mouseLocation) {
			_rp.X = m_view.ViewHandler.XPixelToPosition(mouseLocation.X);
			_rp.Y = m_view.ViewHandler.YPixelToPosition(mouseLocation.Y);
			// A snap point, when present, replaces the raw cursor position.
			if(_sc.ExistSnapPoint) {
				_rp.X = _sc.SnapPointX;
				_rp.Y = _sc.SnapPointY;
			}
		}

		private void UpdateMovePoint(Point p) {
			_mp.X = m_view.ViewHandler.XPixelToPosition(p.X);
			_mp.Y = m_view.ViewHandler.YPixelToPosition(p.Y);

			// Holding only Shift collapses the smaller offset, and snap is ignored: a base point
			// (0, 0) and cursor (3, 10) give dx 3 < dy 10, so the move point becomes (0, 10), a
			// vertical line.
			if(Control.ModifierKeys == Keys.Shift) {
				double dx = Math.Abs(_rp.X - _mp.X);
				double dy = Math.Abs(_rp.Y - _mp.Y);
				if(dx < dy) _mp.X = _rp.X;
				else _mp.Y = _rp.Y;
			} else {
				if(_sc.ExistSnapPoint) {
					_mp.X = _sc.SnapPointX;
					_mp.Y = _sc.SnapPointY;
				}
			}

			//draw 
			_rotAxisF.X1 = _rp.X;
			_rotAxisF.Y1 = _rp.Y;
			_rotAxisF.X2 = _mp.X;
			_rotAxisF.Y2 = _mp.Y;
		}
	}
}
