/*
 * Lets the user move a Bezier spline figure or drag one of its points through grips, previewing
 * every change on a ghost copy. Mouse down resets state, places the grips on the spline's points
 * and finds the grip under the cursor. A grip hit starts size control with that point index;
 * otherwise a hit on the curve starts a body move. Mouse move and mouse up edit the ghost spline
 * through UpdateGeometry, and mouse up then records an action. Redraw draws both grip sets and,
 * while controlling, the highlighted ghost.
 */
using System;
using ZenbeNex.Kernel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex.Command;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using GuiLabs.Undo;

namespace ZenbeNex.Controller
{
	public class SplineFigureController : BaseFigureController
	{
		private BezierSplineFigure m_spline; // 원본 객체
		private BezierSplineFigure m_ghostSpline; // Ghost 복사 객체

		/// <summary>
		/// One checker is built from the spline's point count at construction and shared by the
		/// grip creator, the rect drawer and UpdatePoints. It classifies point indices as first,
		/// last or through points.
		/// </summary>
		private readonly CurveSharePointChecker m_pointChecker;
		private readonly List<IGripPoint> m_controlGrips;
		private readonly List<IGripPoint> m_subControlGrips;
		private IDrawer m_rectGripsDrawer;
		private IDrawer m_circleGripsDrawer;

		private PointD m_movePoint;
		/// <summary>
		/// The spline point index being dragged, or -1 when no grip was hit.
		/// </summary>
		private int m_currentPointIndex;

		#region BezierSplineController

		public SplineFigureController(IView view, IFigureContainer ctner, ISelectionService selSvc, IFigure figure) :
			base(view, ctner, selSvc, figure)
		{
			this.m_spline = this.m_figure as BezierSplineFigure;
			this.m_ghostSpline = this.m_ghostFigure as BezierSplineFigure;

			this.m_movePoint = PointD.Empty;
			this.m_currentPointIndex = -1;

			// The constructor requires m_figure to be a BezierSplineFigure, because m_spline is
			// dereferenced right after this check.
			Debug.Assert(this.m_spline != null, "m_spline != null");

			this.m_pointChecker = new CurveSharePointChecker(this.m_spline.NumOfPoints);

			// Without a view, the grip colour is the reverse of the system window colour.
			var viewReverseColor = DrawUtil.ReverseColor(view != null ? view.SurfaceColor : SystemColors.Window);
			var curveGripCreator = new CurveGripCreator(this.m_spline, this.m_pointChecker, 12, viewReverseColor, GraphicsStyle.CircleGripColor);
			this.m_controlGrips = curveGripCreator.ControlGrips;
			this.m_subControlGrips = curveGripCreator.SubControlGrips;

			this.m_rectGripsDrawer = new SplineRectGripsDrawer(
				this.m_view,
				this.m_spline,
				this.m_pointChecker,
				this.m_controlGrips
			);
			this.m_circleGripsDrawer = new GripsDrawer(this.m_view, this.m_subControlGrips);
		}

		public SplineFigureController(ICadPresentor cp, IFigure figure) : this(cp.View, cp.FigureContainer, cp.SelectionService, figure)
		{
		}

		public SplineFigureController(IFigure figure) : this(null, null, null, figure)
		{
		}

		public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
		{
			// Initialize resets m_currentPointIndex to -1 before a new grip search.
			this.Initialize();

			// The grips are moved onto the current spline points before the hit test, so Contains
			// checks against where the points are now.
			this.SetGripPointsLocation(this.m_spline);
			this.SetSizeCategory(e.Location);

			// The click is stored in model coordinates; the first drag delta in UpdateGeometry is
			// measured from it.
			this.m_clickPoint.X = this.m_view.ViewHandler.XPixelToPosition(e.X);
			this.m_clickPoint.Y = this.m_view.ViewHandler.YPixelToPosition(e.Y);

			if (this.IsNotSizeControlling)
			{
				if (this.m_spline.HitTest(hitInfo, this.m_view.ViewHandler))
				{
					this.CanBodyMove = true;
				}
			}
			else
			{
				this.OnSizeControlTriggered();
			}
		}

		public override void OnKeyDown(KeyEventArgs e)
		{
		}

		public override void OnMouseMove(MouseEventArgs e)
		{
			this.UpdateGeometry(e);
		}

		public override void OnMouseUp(MouseEventArgs e)
		{
			this.UpdateGeometry(e, true);
			this.AddAction();
		}

		public override void Update()
		{
			// Change도중 끊김현상이 발생되므로... 필요한 객체만 다시 할당해줌.
			this.m_spline = this.m_figure as BezierSplineFigure;
			this.m_ghostSpline = this.m_ghostFigure as BezierSplineFigure;

			// The rect drawer keeps its spline reference read-only, so it is rebuilt only when the
			// figure instance has changed. The point checker and grip lists from construction are
			// reused.
			var splineRectGripsDrawer = this.m_rectGripsDrawer as SplineRectGripsDrawer;
			if (splineRectGripsDrawer != null && !splineRectGripsDrawer.Spline.Equals(this.m_spline))
			{
				this.m_rectGripsDrawer = new SplineRectGripsDrawer(
					this.m_view,
					this.m_spline,
					this.m_pointChecker,
					this.m_controlGrips
				);
			}
			this.SetGripPointsLocation(this.m_spline);
		}

		public override void Redraw(Graphics graphics)
		{
			this.SetDefaultPenColor();

			this.m_rectGripsDrawer.Draw(graphics);
			this.m_circleGripsDrawer.Draw(graphics);

			// 선택정보가 있으면 Ghost 객체를 Draw 해준다.
			if (this.IsControllingTriggered)
			{
				// Only the ghost is highlighted; the original spline stays unchanged until the
				// recorded action applies the edit.
				this.m_ghostSpline.HighlightDraw(graphics, this.m_view.ViewHandler, this.m_defaultPen);
			}
		}

		public override void Initialize()
		{
			base.Initialize();
			this.m_currentPointIndex = -1;
		}

		private void SetGripPointsLocation(BezierSplineFigure spline)
		{
			foreach (var grip in this.m_controlGrips)
			{
				this.SetGripPointLocation(grip, spline);
			}
			foreach (var grip in this.m_subControlGrips)
			{
				this.SetGripPointLocation(grip, spline);
			}
		}

		private void SetGripPointLocation(IGripPoint grip, BezierSplineFigure spline)
		{
			// Each grip's TagIndex is the index of the spline point it follows.
			var bezierPoint = spline.GetPointAt(grip.TagIndex);
			grip.SetCenterPoint(ref bezierPoint);
		}

		private void SetSizeCategory(Point clickPoint)
		{
			// Control grips are searched first, so they win over sub-control grips when both
			// contain the click. Any hit sets SizeCatagory to 1. With no hit, the index stays -1
			// and SizeCatagory keeps its Initialize value.
			var tagIndex = this.GetGripTagIndex(this.m_controlGrips, clickPoint);
			if (tagIndex < 0)
			{
				tagIndex = this.GetGripTagIndex(this.m_subControlGrips, clickPoint);
			}
			if (!(tagIndex < 0)) this.SizeCatagory = 1;
			this.m_currentPointIndex = tagIndex;
		}

		private int GetGripTagIndex(IEnumerable<IGripPoint> grips, Point clickPoint)
		{
			foreach (var grip in grips)
			{
                if (grip.Contains(this.m_view.ViewHandler, clickPoint.X, clickPoint.Y)) return grip.TagIndex;
			}

			return -1;
		}

		/// <summary>
		/// First and last points move alone. For a through point marked on its left side, pointIdx
		/// and pointIdx + 1 both take the new position, and the neighbours pointIdx - 1 and
		/// pointIdx + 2 shift by (dx, dy). For example, dragging point 3 by (2, -1) sets points 3
		/// and 4 to the new location and shifts points 2 and 5 by (2, -1) each.
		/// </summary>
		private void UpdatePoints(BezierSplineFigure refSpline, BezierSplineFigure updateSpline, int pointIdx, ref PointD updatePoint, double dx, double dy)
		{
			if (this.m_pointChecker.IsFirstPoint(pointIdx) || this.m_pointChecker.IsLastPoint(pointIdx))
			{
				updateSpline.SetPointAt(updatePoint, pointIdx);
			}
			else
			{
				updateSpline.SetPointAt(updatePoint, pointIdx);
				if (this.m_pointChecker.IsThroughOnLeftSide(pointIdx))
				{
					// 해당 포인트에 인접해 있는 왼쪽/오른쪽 컨트롤 포인트도 같은 업데이트를 적용시킨다.
					updateSpline.SetPointAt(updatePoint, pointIdx + 1);
					
					// The neighbours are read from refSpline after only pointIdx and pointIdx + 1
					// were written. When the same spline is passed twice, these are therefore
					// still their pre-drag values.
					var prevSubPoint = refSpline.GetPointAt(pointIdx - 1);
					var nextSubPoint = refSpline.GetPointAt(pointIdx + 2);

					var updateX = prevSubPoint.X + dx;
					var updateY = prevSubPoint.Y + dy;
					updateSpline.SetPointAt(new PointD(updateX, updateY), pointIdx - 1);

					updateX = nextSubPoint.X + dx;
					updateY = nextSubPoint.Y + dy;
					updateSpline.SetPointAt(new PointD(updateX, updateY), pointIdx + 2);
				}
			}
		}

		private void UpdateGeometry(MouseEventArgs e, bool endAction = false)
		{ // 마우스로 객체의 이동이나 변경이 일어났을 때 실행되는 영역입니다.
			if (this.IsNotControllingTriggered) return; // 객체변경 상태가 정보가 없으면 통과시킵니다.

			if (this.CanBodyMove)
			{
				this.MoveGhost(); // GhostFigure를 이동 시킵니다.
			}
			else
			{ // Body무버가 아니면 객체의 터치포인트 값의 변화에 의한 터치포인트값 추출에 관련된 상세구간입니다.
				this.SetSnapPoint(e.Location, endAction);
				// The delta is measured since the last processed point, not since mouse down,
				// because m_clickPoint moves to the snap point below. The successive deltas
				// therefore add up to the total drag.
				var dx = this.m_snapMovePoint.X - this.m_clickPoint.X;
				var dy = this.m_snapMovePoint.Y - this.m_clickPoint.Y;

				// The ghost spline is both the source of the neighbour points and the target, so
				// only the preview changes during the drag.
				this.UpdatePoints(this.m_ghostSpline, this.m_ghostSpline, this.m_currentPointIndex, ref this.m_snapMovePoint, dx, dy);
				this.m_clickPoint.X = this.m_snapMovePoint.X;
				this.m_clickPoint.Y = this.m_snapMovePoint.Y;
			}
		}
		#endregion
	}
}
