/*
 * Edits a rectangular hole boundary in the symbol editor through four corner grips or a body drag.
 * Mouse down places the grips on the figure's box, records the grip hit in SizeCatagory and takes
 * the opposite corner as the fixed pivot; a click elsewhere on the figure starts a move. During a
 * resize, each mouse move rebuilds the ghost rectangle from the pivot to the cursor point; during
 * a move the ghost shifts by one tick. Mouse up records the action and, for a body move, also
 * moves the hole text mapped to this boundary.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;


namespace CircuitDesignPresentor.Controller.Symbol
{
	public class SymbolHoleController : BaseCircuitController
	{
		private RectangleFigure _refRect;
		private PointD _startPoint = PointD.Empty;
		private List<IGripPoint> _rectGrips = new List<IGripPoint>();
		/// <summary>
		/// Maps boundary figure ids to hole text ids. It is filled once at construction and stays
		/// empty when there is no symbol document, in which case no text is moved.
		/// </summary>
		private Dictionary<string, string> _holeBndToCavtyMap = new Dictionary<string, string>();

		public SymbolHoleController(ICircuitDesign design, IFigure figure) : base(design, figure)
		{
			IGripCreator creator = new RectGripCreator(12f);
			_rectGrips = creator.ControlGrips;
			_refRect = new RectangleFigure(0, 0, 0, 0);

			var doc = _design.SymDocument;
			if (doc != null)
				_holeBndToCavtyMap = doc.BoundaryAreaIdToHoleTxtIds();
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
			// The category must be set before the pivot is chosen from it.
			SetSizeControlCategory(e.Location);
			SetStartPivotLocation();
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
			if (IsNotControllingTriggered)
				return;
			if (CanBodyMove)
			{
				if (Control.ModifierKeys == Keys.Shift)
					GhostFigure.Move(_selService.FigureMoveOffset.OneTickGridLogicalMovement);
				else
					GhostFigure.Move(_selService.FigureMoveOffset.OneTickLogicalMovement);
			}
			else
			{
				// Under Shift the cursor point goes through AppHelper.SetSnapPoint, otherwise
				// through AppHelper.SetPoint.
				PointD snapPoint = new PointD(0, 0);
				if (Control.ModifierKeys == Keys.Shift)
					AppHelper.SetSnapPoint(_design, e.Location, ref snapPoint);
				else
					AppHelper.SetPoint(_design, e.Location, ref snapPoint);

				// Corners are ordered so X1<=X2 and Y1<=Y2 whichever side the cursor is on. For
				// example, pivot (10,10) and cursor (4,20) give X1 4, X2 10, Y1 10, Y2 20.
				_refRect = new RectangleFigure(0, 0, 0, 0);
				_refRect.X1 = _startPoint.X;
				_refRect.Y1 = _startPoint.Y;
				_refRect.X2 = snapPoint.X;
				_refRect.Y2 = snapPoint.Y;

				if (_startPoint.X > snapPoint.X)
				{
					_refRect.X1 = snapPoint.X;
					_refRect.X2 = _startPoint.X;
				}
				if (_startPoint.Y > snapPoint.Y)
				{
					_refRect.Y1 = snapPoint.Y;
					_refRect.Y2 = _startPoint.Y;
				}

				// The rebuilt rectangle is stored into the ghost and its boxes refreshed, so
				// drawing sees the new size.
				GhostFigure.Save(_refRect);
				GhostFigure.SetBoundBoxes();
			}
		}

		public override void OnMouseUp(MouseEventArgs e)
		{
			// When IsValidMove is false, nothing is recorded.
			if (!IsValidMove)
				return;
			if (Control.ModifierKeys == Keys.Shift)
				AddGridAction();
			else
				AddFreeAction();
			// Only body moves carry the mapped text along; resizing leaves it in place.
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
			Figure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _selectPen);
			foreach (IGripPoint gp in _rectGrips)
				gp.Draw(graphics, _view.ViewHandler);
			if (IsControllingTriggered)
			{
				GhostFigure.HighlightDraw(graphics, _view.ViewHandler, _ghostPen);
			}
		}

		public override void Update()
		{
			SetGripPointsLocation();
		}

		#endregion

		#region private & protected method

		private void SetSizeControlCategory(Point mouseClickPoint)
		{
			// Grips are refreshed first so the hit test uses the figure's current box.
			SetGripPointsLocation();

			// The first grip containing the point wins; if none does, SizeCatagory is left
			// unchanged.
			for (int i = 0; i < _rectGrips.Count; i++)
			{
				if (_rectGrips[i].Contains(_view.ViewHandler, mouseClickPoint.X, mouseClickPoint.Y))
				{
					SizeCatagory = _rectGrips[i].TagIndex;
					break;
				}
			}
		}

		private void SetGripPointsLocation()
		{
			double left = Figure.FitBox.Left;
			double right = Figure.FitBox.Right;
			double top = Figure.FitBox.Top;
			double bottom = Figure.FitBox.Bottom;

			PointD SL = new PointD(left, top);
			PointD SR = new PointD(right, top);
			PointD ER = new PointD(right, bottom);
			PointD EL = new PointD(left, bottom);

			// The grip order is UpperLeft, UpperRight, LowerRight, LowerLeft.
			// SetStartPivotLocation relies on it, taking the grip opposite the cursor as the pivot.
			_rectGrips[0].SetCenterPoint(ref SL);
			_rectGrips[1].SetCenterPoint(ref SR);
			_rectGrips[2].SetCenterPoint(ref ER);
			_rectGrips[3].SetCenterPoint(ref EL);
		}

		private void SetStartPivotLocation()
		{
			// A value of -1 means no grip was hit, and the pivot is left as it was.
			RectControlCategory category = (RectControlCategory)SizeCatagory;
			if ((int)category == -1)
				return;
			if (category == RectControlCategory.LowerRight)
			{
				_startPoint.X = _rectGrips[0].CenterPointX;
				_startPoint.Y = _rectGrips[0].CenterPointY;
			}
			else if (category == RectControlCategory.LowerLeft)
			{
				_startPoint.X = _rectGrips[1].CenterPointX;
				_startPoint.Y = _rectGrips[1].CenterPointY;
			}
			else if (category == RectControlCategory.UpperLeft)
			{
				_startPoint.X = _rectGrips[2].CenterPointX;
				_startPoint.Y = _rectGrips[2].CenterPointY;
			}
			else if (category == RectControlCategory.UpperRight)
			{
				_startPoint.X = _rectGrips[3].CenterPointX;
				_startPoint.Y = _rectGrips[3].CenterPointY;
			}
		}

		private void AddTextActions()
		{
			// Nothing is moved when the boundary has no mapped text, when that text is itself
			// selected, or when its figure cannot be found.
			if (!_holeBndToCavtyMap.ContainsKey(Figure.UniqueName))
				return;

			string contentId = _holeBndToCavtyMap[Figure.UniqueName];
			if (!AppHelper.NotSelected(_design, contentId))
				return;

			var fig = _design.Presentor.FigureContainer.FindFigure(contentId);
			if (fig == null)
				return;

			Vector2D vc = new Vector2D(0, 0);
			// The text gets the same total offset as the boundary: the grid movement under Shift,
			// matching AddGridAction, otherwise the free movement.
			if (Control.ModifierKeys == Keys.Shift)
				vc = new Vector2D(_selService.FigureMoveOffset.TotalGridLogicalMovement);
			else
				vc = new Vector2D(_selService.FigureMoveOffset.TotalLogicalMovement);
			AddMoveAction(fig, vc);
		}

		#endregion
	}
}
