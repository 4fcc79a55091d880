/*
 * Edits a selected text figure in four ways: moving the whole text, moving its pivot, dragging
 * either corner of its align box, or rotating it with a grip at the end of its visible bottom
 * segment. Update derives that segment and places the grips from the figure. Mouse down picks the
 * grip under the cursor into SizeCatagory and, for rotation, records the radius. Mouse move
 * changes only the ghost figure or the ghost align box. Mouse up queues the matching action on the
 * selection service's AfterMouseUpActions. Redraw draws the segment, the align box, the grips and,
 * while controlling, the highlighted ghost.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ZenbeNex.Command;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using ZenbeNex.Kernel;
using GuiLabs.Undo;

namespace ZenbeNex.Controller
{
	public class TextFigureController : BaseFigureController
	{
		/// <summary>
		/// The start and end of the text's visible bottom segment in model coordinates, filled by
		/// SetTextVisibleSegmentGeometry; the rotate grip sits on the end point.
		/// </summary>
		private PointD m_startPoint = PointD.Empty;
		private PointD m_endPoint = PointD.Empty;

		private readonly IGripPoint m_baseGrip;
		private readonly IGripPoint m_rotateGrip;
		private readonly IGripPoint m_abBaseGrip;
		private readonly IGripPoint m_abRightTopGrip;
		private readonly Dictionary<int, IGripPoint> m_grips;

		/// <summary>
		/// The four corners of the figure's align box; the ghost array holds the preview while a
		/// corner is dragged.
		/// </summary>
		private PointD[] m_abPoints;
		private PointD[] m_abGhostPoints;
		private readonly SolidBrush m_brush;
		/// <summary>
		/// m_rotRadius is the segment length taken at mouse down; m_rotAngle is the snapped angle
		/// applied to the ghost and reused by mouse up.
		/// </summary>
		private double m_rotRadius;
		private double m_rotAngle;

		#region TextController

		public TextFigureController(IView view, IFigureContainer ctner, ISelectionService selSvc, IFigure figure) 
			: base(view, ctner, selSvc, figure)
		{
			var ghostTextFigure = this.m_ghostFigure as TextFigure;
			// The constructor assumes the ghost figure is a TextFigure, because it sets the fill
			// colour without a null check.
			ghostTextFigure.FillColor = Color.White;

			this.m_baseGrip = new RectGripPoint(12, GripType.Pivot);
			var viewReverseColor = view != null ? DrawUtil.ReverseColor(view.SurfaceColor) : GraphicsStyle.CircleGripColor;
			this.m_rotateGrip = new CircleGripPoint(12, GripType.Rotation, viewReverseColor, GraphicsStyle.CircleGripColor);
			this.m_abBaseGrip = new RectGripPoint(12, GripType.AlignBoxPivot);
			this.m_abRightTopGrip = new RectGripPoint(12, GripType.AlignBoxRightTopPoint);

			this.m_abPoints = new []
			{
				new PointD(0, 0), new PointD(0, 0), new PointD(0, 0), new PointD(0, 0)
			};
			this.m_abGhostPoints = new[]
			{
				new PointD(0, 0), new PointD(0, 0), new PointD(0, 0), new PointD(0, 0)
			};

			this.m_brush = GraphicsFactory.GetSolidBrush("HighlightBrushID");
			// The highlight brush takes the default pen's colour at construction time.
			this.m_brush.Color = this.m_defaultPen.Color;

			// The keys mix ControlCategory and TextControlCategory values. Dictionary.Add throws
			// on a duplicate key, so the four values must all be different.
			this.m_grips = new Dictionary<int, IGripPoint>();
			this.m_grips.Add((int)ControlCategory.HorzVertPivotRotate, this.m_rotateGrip);
			this.m_grips.Add((int)TextControlCategory.PivotMove, this.m_baseGrip);
			this.m_grips.Add((int)TextControlCategory.AlignBoxBasePoint, this.m_abBaseGrip);
			this.m_grips.Add((int)TextControlCategory.AlignBoxRightTopPoint, this.m_abRightTopGrip);
		}

		public TextFigureController(ICadPresentor cp, IFigure figure) : this (cp.View, cp.FigureContainer, cp.SelectionService, figure)
		{
		}

		public TextFigureController(IFigure figure) : this (null, null, null, figure)
		{
		}

		/// <summary>
		/// 마우스의 다운 이벤트 발생(Selection 계열에서 notify후 발생)
		/// </summary>
		/// <param name="e">마우스 정보(포인터 값으로 넘어옴)</param>
		public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
		{
			this.Initialize();
			// Update runs before the grip test so the grips sit on the figure's current geometry.
			this.Update();

			// The loop stops at the first grip that contains the pixel point and stores that
			// grip's key as the control category.
			foreach (var item in this.m_grips)
			{
				var grip = item.Value;
				if (grip.Contains(this.m_view.ViewHandler, e.X, e.Y))
				{
					this.SizeCatagory = item.Key;
					break;
				}
			}
			if (this.SizeCatagory == (int)ControlCategory.HorzVertPivotRotate)
			{
				// The radius from segment start to end is kept for UpdateGeometry, which rotates
				// around the start point.
				this.m_rotRadius = GeometryUtil.GetDistance(this.m_startPoint.X, this.m_startPoint.Y, this.m_endPoint.X, this.m_endPoint.Y);
			}

			if (this.IsNotSizeControlling)
			{
				if (this.Figure.HitTest(hitInfo, this.m_view.ViewHandler))
				{
					this.CanBodyMove = true;
				}
			}
			else
			{
				this.OnSizeControlTriggered();
			}
		}

		public override void OnMouseMove(MouseEventArgs e)
		{
			this.UpdateGeometry(e);
		}

		public override void OnMouseUp(MouseEventArgs e)
		{
			this.UpdateGeometry(e, true);
			// When no action may be added, the gesture ends without queuing anything.
			if (!this.CanAddAction) return;

			if (this.CanBodyMove)
			{
				this.AddMoveAction();
				return;
			}

			// The rotate grip's ControlCategory key differs from the three text categories, since
			// the dictionary keys are distinct, so rotation always falls to the default branch.
			var controlCategory = (TextControlCategory)this.SizeCatagory;
			switch (controlCategory)
			{
				case TextControlCategory.PivotMove:
					// Change Text Position.
					var figureText = this.Figure as IText;
					if (figureText != null)
					{
						// The move vector runs from the text's current position to the snapped
						// point; a text at (10, 5) dropped at (13, 9) gives (3, 4).
						var vector2D = new Vector2D(this.m_snapMovePoint.X - figureText.X, this.m_snapMovePoint.Y - figureText.Y);
						MoveAction moveAction = new MoveAction(this.m_figure, vector2D);		
						this.m_selSvc.AfterMouseUpActions.Add(moveAction);
					}
					break;
				case TextControlCategory.AlignBoxBasePoint:
					var patrFigureBase = this.Figure as AlignBoxTextFigure;
					if (patrFigureBase != null)
					{
						TextAlignBoxBasePointUptAction textAlignBoxBasePointUptAction = new TextAlignBoxBasePointUptAction(patrFigureBase, this.m_view.ViewHandler, new PointD(this.m_snapMovePoint));
						this.m_selSvc.AfterMouseUpActions.Add(textAlignBoxBasePointUptAction);
					}
					break;
				case TextControlCategory.AlignBoxRightTopPoint:
					var patrFigureRigth = this.Figure as AlignBoxTextFigure;
					if (patrFigureRigth != null)
					{
						TextAlignBoxRightTopPointUptAction textAlignBoxBasePointUptAction = new TextAlignBoxRightTopPointUptAction(patrFigureRigth, this.m_view.ViewHandler, new PointD(this.m_snapMovePoint));
						this.m_selSvc.AfterMouseUpActions.Add(textAlignBoxBasePointUptAction);
					}
					break;
				default:
					// The angle is snapped again here. A rotation is queued only if the snapped
					// angle differs from the figure's angle by about one degree or more.
					this.MakeOrthogonalRotateAngle();
					if (this.ChangedOneMoreDegreeAngle)
					{
						var rotAction = new RotateTextAction<TextFigure>(this.Figure as TextFigure, this.m_rotAngle, this.m_view.ViewHandler);
						this.m_selSvc.AfterMouseUpActions.Add(rotAction);

						// HitTestPath 속성의 PointD[] 참조를 카피해준다.
						if (rotAction.HitTestPath != null)
						{
							// The ghost gets its own array instead of sharing the action's array
							// reference.
							var hitTestPath = rotAction.HitTestPath;
							var length = hitTestPath.Length;
							var array = new PointD[length];
							hitTestPath.CopyTo(array, 0);
							var ghostTextFigure = this.GhostFigure as TextFigure;
							if (ghostTextFigure != null) ghostTextFigure.PathPoints = array;
						}
					}
					break;
			}			
		}

		/// <summary>
		/// Base 업데이트 메서드(Selection 에서 Notify 받아 객체업데이트시 발생)
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();

			// The ghost's angle restarts from the figure's angle, and the pending rotation is
			// cleared.
			this.GhostFigure.RotationAngle = this.Figure.RotationAngle;
			this.m_rotAngle = 0;
		}

		/// <summary>
		/// 객체의 터치포인트 및 Bound 값 업데이트를 Notify 받아 실행됨
		/// </summary>
		public override void Update()
		{
			// The segment must be computed first, because the rotate grip is placed on m_endPoint
			// at the end of this method.
			this.SetTextVisibleSegmentGeometry();

			var text = this.m_figure as IText;
			if (text != null)
			{
				this.m_baseGrip.CenterPointX = text.X;
				this.m_baseGrip.CenterPointY = text.Y;
			}

			var alignBoxTextFigure = m_figure as AlignBoxTextFigure;
			if (alignBoxTextFigure != null)
			{
				var x1 = alignBoxTextFigure.AlignBoxX1;
				var y1 = alignBoxTextFigure.AlignBoxY1;
				var x2 = alignBoxTextFigure.AlignBoxX2;
				var y2 = alignBoxTextFigure.AlignBoxY2;
				
				this.m_abBaseGrip.CenterPointX = x1;
				this.m_abBaseGrip.CenterPointY = y1;
				this.m_abRightTopGrip.CenterPointX = x2;
				this.m_abRightTopGrip.CenterPointY = y2;

				// The corners are recomputed with the figure's rotation, so the drawn box follows
				// a rotated text.
				GeometryUtil.SetAlignBoxPoints(x1, y1, x2, y2, alignBoxTextFigure.RotationAngle, ref this.m_abPoints);
			}
			this.m_rotateGrip.SetCenterPoint(ref this.m_endPoint);
		}

		/// <summary>
		/// 객체 Draw 메서드(Kernel의 ObjectPrinter에 의해 호출됨)
		/// </summary>
		/// <param name="graphics">Graphics 정보(뷰 정보)</param>
		public override void Redraw(Graphics graphics)
		{
			this.SetDefaultPenColor();
			double startX = this.m_view.ViewHandler.XPositionToPixel(this.m_startPoint.X);
			double startY = this.m_view.ViewHandler.YPositionToPixel(this.m_startPoint.Y);
			double endX = this.m_view.ViewHandler.XPositionToPixel(this.m_endPoint.X);
			double endY = this.m_view.ViewHandler.YPositionToPixel(this.m_endPoint.Y);

			graphics.DrawLine(this.m_defaultPen, (float)startX, (float)startY, (float)endX, (float)endY);


			var alignBoxTextFigure = this.m_figure as AlignBoxTextFigure;
			if (alignBoxTextFigure != null)
			{
				// The dash style is switched only for the align box outline and its grips, and is
				// restored before the other drawing.
				var orgPenDashStyle = this.m_defaultPen.DashStyle;
				this.m_defaultPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
				DrawUtil.DrawPolygon(graphics, this.m_defaultPen, this.m_view.ViewHandler, this.m_abPoints);				
				this.m_abBaseGrip.Draw(graphics, this.m_view.ViewHandler);				
				this.m_abRightTopGrip.Draw(graphics, this.m_view.ViewHandler);
				this.m_defaultPen.DashStyle = orgPenDashStyle;

				// The ghost box is drawn only while one of the two align box corners is being
				// dragged.
				var textControlCategory = (TextControlCategory)this.SizeCatagory;
				if (textControlCategory == TextControlCategory.AlignBoxBasePoint ||
					textControlCategory == TextControlCategory.AlignBoxRightTopPoint)
				{
					DrawUtil.DrawPolygon(graphics, this.m_defaultPen, this.m_view.ViewHandler, this.m_abGhostPoints);
				}
			}

			// The rotate grip is re-centred on the segment end before each draw.
			this.m_rotateGrip.SetCenterPoint(ref this.m_endPoint);
			this.m_rotateGrip.Draw(graphics, this.m_view.ViewHandler);
			this.m_baseGrip.Draw(graphics, this.m_view.ViewHandler);

			if (this.IsControllingTriggered)
			{
				this.m_ghostFigure.HighlightDraw(graphics, this.m_view.ViewHandler, this.m_defaultPen, this.m_brush);
			}
		}

		private void SetTextVisibleSegmentGeometry()
		{
			// unit : Pixel
			double x1, y1, x2, y2;
			var textFigure = this.Figure as TextFigure;
			if (textFigure == null) return;

			// A text counts as rotated when its angle is beyond 0.0001. A rotated text takes the
			// first two path points as the segment; an unrotated one takes the visible box's
			// bottom edge from left to right.
			if ( Math.Abs(textFigure.RotationAngle) > 0.0001f )  // 회전된 글씨의 경우, 회전된 폴리라인 기반의 Visible Segment 값을 가지고 있어야 한다.
			{
				x1 = textFigure.PathPoints[0].X;
				y1 = textFigure.PathPoints[0].Y;
				x2 = textFigure.PathPoints[1].X;
				y2 = textFigure.PathPoints[1].Y;
			}
			else
			{
				// 수평 VisibleSegment에 대한 지오메트리 연산...
				x1 = textFigure.VisibleBox.Left;
				y1 = textFigure.VisibleBox.Bottom;
				x2 = textFigure.VisibleBox.Right;
				y2 = textFigure.VisibleBox.Bottom;
			}

			this.m_startPoint.X = x1;
			this.m_startPoint.Y = y1;
			this.m_endPoint.X = x2;
			this.m_endPoint.Y = y2;
		}

		private void MakeOrthogonalRotateAngle()
		{
			// The ghost angle is rounded through GeometryUtil.GetTextUnitAngle with the argument
			// 5.
			this.m_rotAngle = GeometryUtil.GetTextUnitAngle(this.m_rotAngle, 5);
		}

		private bool ChangedOneMoreDegreeAngle 
		{
			get
			{
				// The threshold is 0.9999: a figure at 30 with a new angle of 31 counts as
				// changed, while a new angle of 30.5 does not.
				if(Math.Abs(this.m_rotAngle - this.Figure.RotationAngle) > 1.0 - 0.0001f) return true;
				return false;
			}
		}

		private void UpdateGhostAlignBox(TextControlCategory tcc, PointD movePoint)
		{
			// Only the dragged corner is replaced; the other corner comes from the figure
			// unchanged.
			var aliBoxFig = this.m_figure as AlignBoxTextFigure;
			if (aliBoxFig == null) return;

			var x1 = aliBoxFig.AlignBoxX1;
			var y1 = aliBoxFig.AlignBoxY1;
			var x2 = aliBoxFig.AlignBoxX2;
			var y2 = aliBoxFig.AlignBoxY2;

			if (tcc == TextControlCategory.AlignBoxBasePoint)
			{
				x1 = movePoint.X;
				y1 = movePoint.Y;
			}
			else
			{
				x2 = movePoint.X;
				y2 = movePoint.Y;
			}

			GeometryUtil.SetAlignBoxPoints(x1, y1, x2, y2, aliBoxFig.RotationAngle, ref this.m_abGhostPoints);
		}

		/// <summary>
		/// 마우스 무브, 업 발생시 객체의 변경을 체크하고 실행부로 체인지 포인터 번호를 넘기는 메서드
		/// </summary>
		private void UpdateGeometry(MouseEventArgs e, bool endAction = false)
		{
			if (this.IsNotControllingTriggered) return;

			if (this.CanBodyMove)
			{
				// Ref : MoveAction
				this.MoveGhost();
			}
			else
			{
				// Ref : RotateTextAction
				this.SetSnapPoint(e.Location, endAction);
				var movePointX = this.m_snapMovePoint.X;
				var movePointY = this.m_snapMovePoint.Y;

				var textControlCategory = (TextControlCategory)this.SizeCatagory;
				if (textControlCategory == TextControlCategory.PivotMove)
				{
					var textFigure = this.GhostFigure as IText;
					if (textFigure != null)
					{
						textFigure.X = movePointX;
						textFigure.Y = movePointY;
					}
				}
				else if (textControlCategory == TextControlCategory.AlignBoxBasePoint)
				{
					this.UpdateGhostAlignBox(textControlCategory, this.m_snapMovePoint);
				}
				else if (textControlCategory == TextControlCategory.AlignBoxRightTopPoint)
				{
					this.UpdateGhostAlignBox(textControlCategory, this.m_snapMovePoint);
				}
				else
				{
					// The angle is measured around the segment start using the mouse-down radius,
					// then snapped and shown on the ghost; the figure itself stays unchanged until
					// mouse up.
					this.m_rotAngle = GeometryUtil.GetCircularRotateAngle(this.m_startPoint.X, this.m_startPoint.Y, this.m_rotRadius, movePointX, movePointY);
					this.MakeOrthogonalRotateAngle();
					this.GhostFigure.RotationAngle = this.m_rotAngle;
				}
			}
		}
		#endregion
	}
}
