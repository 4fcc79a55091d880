/*
 * Edits a leader line held as a CompoundFigure. Figures[0] is the first segment, Figures[1] may be
 * a second segment, and a FillPolylineFigure arrow sits at index 1 or 2. Mouse down places three
 * grips from the current figure and picks the one under the cursor, or starts a body drag instead.
 * Mouse move and mouse up reshape the ghost copy through UpdateGeometry, and mouse up then records
 * the action. Endpoint edits are made on two scratch segments and copied back to the ghost only
 * when the arrow can still be drawn.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using ZenbeNex.View;


namespace CircuitDesignPresentor.Controller.MFG
{
	public class LeaderlineController : BaseFigureController
	{
		/// <summary>
		/// Grip tags 0, 1 and 2 become SizeCatagory. They mark the start of the first segment, its
		/// end (the joint), and the end of the second segment.
		/// </summary>
		private List<IGripPoint> _grips = null;
		/// <summary>
		/// Scratch copies of the ghost's segments, edited on each move so that a rejected edit
		/// never reaches the ghost.
		/// </summary>
		private LineSegment _cls1 = null;
		private LineSegment _cls2 = null;

		/// <summary>
		/// Each grip gets 12f and its tag index; the scratch segments start at zero length and are
		/// overwritten before use.
		/// </summary>
		public LeaderlineController(IView view, IFigureContainer ctner, ISelectionService selSvc, IFigure figure)
			: base(view, ctner, selSvc, figure)
		{
			_grips = new List<IGripPoint>()
			{
				new ZenbeNex.Controller.RectGripPoint(12f, 0),
				new ZenbeNex.Controller.RectGripPoint(12f, 1),
				new ZenbeNex.Controller.RectGripPoint(12f, 2),
			};
			_cls1 = new LineSegment(0, 0, 0, 0);
			_cls2 = new LineSegment(0, 0, 0, 0);
		}

		public LeaderlineController(ICadPresentor cp, IFigure figure)
			:this(cp.View, cp.FigureContainer, cp.SelectionService, figure)
		{

		}

		/// <summary>
		/// Passes null for the view, container and selection service.
		/// </summary>
		public LeaderlineController(IFigure figure)
			: this(null, null, null, figure)
		{
		}

		public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
		{
			// Grips are repositioned from the current figure before the hit test so they match
			// what is drawn; the first grip containing the point wins.
			Initialize();
			Update();
			IViewHandler vwHandler = m_view.ViewHandler;
			for (int i = 0; i < _grips.Count; i++)
			{
				if (_grips[i].Contains(vwHandler, e.X, e.Y))
				{
					SizeCatagory = _grips[i].TagIndex;
					break;
				}
			}

			// With no grip hit, a click on the figure body starts a move instead.
			if (IsNotSizeControlling)
			{
				//그림의 몸체에서 시작해 끌기를 실행하려 한다면
				if (m_figure.HitTest(hitInfo, m_view.ViewHandler))
				{
					CanBodyMove = true;
				}
			}
			else
			{
				//크기제어점에서 클해 끌기를 실행하려 한다면
				OnSizeControlTriggered();
			}
		}

		public override void OnKeyDown(KeyEventArgs e)
		{
		}

		public override void OnMouseMove(MouseEventArgs e)
		{
			UpdateGeometry(e, false);
		}

		public override void OnMouseUp(MouseEventArgs e)
		{
			UpdateGeometry(e, true);
			AddAction();
		}

		/// <summary>
		/// Grip 2 first takes the first segment's end, so without a second segment it overlaps grip
		/// 1; a second segment moves it to that segment's end.
		/// </summary>
		public override void Update()
		{
			var cmp = m_figure as CompoundFigure;
			if (cmp == null)
				return;

			var ls = (cmp.Figures[0] as ILineSegment);
			if (ls != null)
			{
				_grips[0].CenterPointX = ls.X1;
				_grips[0].CenterPointY = ls.Y1;
				_grips[1].CenterPointX = ls.X2;
				_grips[1].CenterPointY = ls.Y2;
				_grips[2].CenterPointX = ls.X2;
				_grips[2].CenterPointY = ls.Y2;
			}

			var ls2 = cmp.Figures[1] as ILineSegment;
			if (ls2 != null)
			{
				_grips[2].CenterPointX = ls2.X2;
				_grips[2].CenterPointY = ls2.Y2;
			}
		}

		public override void Redraw(Graphics graphics)
		{
			IViewHandler vwHandler = m_view.ViewHandler;
			foreach (var item in _grips)
			{
				item.Draw(graphics, vwHandler);
			}

			//컨트롤링중일때의 고스트 도면을 그린다.
			if (IsControllingTriggered)
				m_ghostFigure.HighlightDraw(graphics, vwHandler, m_defaultPen);
		}

		//IGripPoint에서 도출된 점을 스냅시김.
		private void UpdateGeometry(MouseEventArgs e, bool endAction = false)
		{
			if (IsNotControllingTriggered)
				return;
			if (CanBodyMove)
			{
				MoveGhost();
			}
			else
			{
				//마우스 위치를 스냅(grid or smart)시킨다. 
				SetSnapPoint(e.Location, endAction);
				var cmp = m_ghostFigure as CompoundFigure;
				if (cmp == null) return;
				// The arrow is scaled by the original figure's ScaleFactor when that figure is a
				// compound, otherwise by the ghost's.
				double oldScaleFactor = cmp.ScaleFactor;
				var old = m_figure as CompoundFigure;
				if (old != null)
					oldScaleFactor = old.ScaleFactor;

				var cls0 = cmp.Figures[0] as ILineSegment;
				if (cls0 == null)
					return;

				// The ghost's segments are copied into the scratch pair; the edits below touch
				// only the scratch copies.
				Set(cls0, _cls1);
				var cls2 = cmp.Figures[1] as ILineSegment;
				bool isShiftModifierExist = Control.ModifierKeys == Keys.Shift;

				Set(cls2, _cls2);
				// Shift makes the dragged end orthogonal. For example, start dragged to (0,3) with
				// end (10,0) gives |dx| 10 > |dy| 3, so Y1 becomes 0 and the segment turns
				// horizontal.
				if (SizeCatagory == 0)
				{
					_cls1.X1 = m_snapMovePoint.X;
					_cls1.Y1 = m_snapMovePoint.Y;
					if (isShiftModifierExist)
					{
						if (CanHorizontalOthogonal(_cls1))
							_cls1.Y1 = _cls1.Y2;
						else
							_cls1.X1 = _cls1.X2;
					}
				}
				if (SizeCatagory == 1)
				{
					_cls1.X2 = m_snapMovePoint.X;
					_cls1.Y2 = m_snapMovePoint.Y;
					if (isShiftModifierExist)
					{
						if (CanHorizontalOthogonal(_cls1))
							_cls1.Y2 = _cls1.Y1;
						else
							_cls1.X2 = _cls1.X1;
					}
					// The second segment's start follows the joint so the two segments stay
					// connected.
					if (cls2 != null)
					{
						_cls2.X1 = _cls1.X2;
						_cls2.Y1 = _cls1.Y2;
					}
				}
				if (SizeCatagory == 2)
				{
					if (cls2 != null)
					{
						_cls2.X2 = m_snapMovePoint.X;
						_cls2.Y2 = m_snapMovePoint.Y;
						if (isShiftModifierExist)
						{
							if (CanHorizontalOthogonal(_cls2))
								_cls2.Y2 = _cls2.Y1;
							else
								_cls2.X2 = _cls2.X1;
						}
					}
				}
				// The arrow is looked for at index 1 and then index 2. Moving the first segment's
				// ends moves the arrow, so the edit is kept only if UpdateArrowGeometry accepts
				// the new length. A segment that is too short leaves the ghost as it was.
				if (SizeCatagory == 0 || SizeCatagory == 1)
				{
					var fpf = cmp.Figures[1] as FillPolylineFigure;
					if (fpf == null)
						fpf = cmp.Figures[2] as FillPolylineFigure;

					if (fpf == null) return;
					if (UpdateArrowGeometry(fpf, oldScaleFactor, _cls1))
					{
						Set(_cls1, cls0);
						Set(_cls2, cls2);
					}
				}
				else
				{
					// Any other category leaves the arrow alone, so the scratch segments are
					// copied back unconditionally.
					Set(_cls1, cls0);
					Set(_cls2, cls2);
				}
			}
		}

		//perspective를 잃지않게 폴리라인 화살표 갱신	
		private bool UpdateArrowGeometry(FillPolylineFigure fpf, double scaleFactor, ILineSegment ls)
		{
			// A zero scale factor is treated as 1.0.
			double factor = 1.0;
			if (scaleFactor != 0)
			{
				factor = scaleFactor;
			}

			// 지시선이 화살표를 그릴 충분한 길이가 있어야만 한다.
			double curLen = ls.Length * 1.001;	//방어 코딩
			double vanillaLen = 2.5 * factor;
			if (curLen < vanillaLen)
				return false;

			// The arrow tip is the segment start, and its base lies vanillaLen along the segment,
			// spread vanillaHalfWid to each side. For example, factor 1 and segment (0,0)-(10,0)
			// give direction (1,0), base centre (2.5,0) and normal (0,1), so the points are (0,0),
			// (2.5,0.425) and (2.5,-0.425).
			double vanillaHalfWid = 0.42500000000000004 * factor;
			double x1 = ls.X1;
			double y1 = ls.Y1;
			Vector2D orgDriation = new Vector2D(ls.X2 - ls.X1, ls.Y2 - ls.Y1);
			orgDriation.ToNormalize();

			double dShortEndX = x1 + orgDriation.X * vanillaLen;
			double dShortEndY = y1 + orgDriation.Y * vanillaLen;
			Vector2D normalVc = new Vector2D(-orgDriation.Y, orgDriation.X);
			Vector2D normalReverseVc = new Vector2D(-normalVc.X, -normalVc.Y);
			double xL = dShortEndX + normalVc.X * vanillaHalfWid;
			double yL = dShortEndY + normalVc.Y * vanillaHalfWid;
			double xR = dShortEndX + normalReverseVc.X * vanillaHalfWid;
			double yR = dShortEndY + normalReverseVc.Y * vanillaHalfWid;

			// The polyline's first three points are overwritten in the order tip, left, right.
			fpf.SetPointAt(new PointD(x1, y1), 0);
			fpf.SetPointAt(new PointD(xL, yL), 1);
			fpf.SetPointAt(new PointD(xR, yR), 2);
			return true;
		}

		/// <summary>
		/// Exposes the same arrow rebuild to callers outside this class.
		/// </summary>
		public bool UpdateArrow(FillPolylineFigure fpf, double scaleFactor, ILineSegment ls)
		{
			bool flag = UpdateArrowGeometry(fpf, scaleFactor, ls);
			return flag;
		}

		//If returns "true, this LineSegment can horizontal orthogon to default. Reverse case returns "false"".
		private bool CanHorizontalOthogonal(ILineSegment ls)
		{
			double deltaX = System.Math.Abs(ls.X2 - ls.X1);
			double deltaY = System.Math.Abs(ls.Y2 - ls.Y1);
			if (deltaY < deltaX)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Copies both endpoints; a null on either side is a no-op, which covers a missing second
		/// segment.
		/// </summary>
		private void Set(ILineSegment src, ILineSegment dst)
		{
			if (src == null || dst == null)
				return;
			dst.X1 = src.X1;
			dst.Y1 = src.Y1;
			dst.X2 = src.X2;
			dst.Y2 = src.Y2;
		}
	}
}
