/*
 * Lets the user drag a dashed clip frame over a view that is also a WinForms Control, then reports
 * that frame in model coordinates. OnMouseDown resets the drag rectangle and records the start
 * point and the view's bounds in screen coordinates. It also starts dragging, but only for the
 * left button. Each OnMouseMove inside those bounds erases the previous reversible frame by
 * drawing it again, normalizes the new rectangle, and draws it. OnMouseUp ends dragging and erases
 * the last frame. ClipRectangle converts the stored screen rectangle back to client pixels and
 * then to positions through the view handler.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
// using ZenbeNex.Document.Figure.Controllable; (no file declares this namespace)
// using ZenbeNex.Document.Figure.Uncontrollable.Base; (no file declares this namespace)
using ZenbeNex.Kernel;
using ZenbeNex.View;
// using Lemonade.Geometry.Geometry2D; (no file declares this namespace)

namespace ZenbeNex.Controller
{
	class FastClipRectDrawTool : IClipRectDraw
	{
		#region ========== 생성자 / 소멸자 ==========
		public FastClipRectDrawTool(IView view)
		{
			m_view = view;
			m_isDragging = false;
			m_drawStyle = FrameStyle.Dashed;
		}
		#endregion
		#region ========== 멤버 함수 ==========
		/// <summary>
		/// Screen corners go back to client pixels before the view handler converts them, because
		/// m_dragRect is held in screen coordinates. The same m_clipRect instance is overwritten
		/// and returned on every read.
		/// </summary>
		public IRectangle2D ClipRectangle
		{
			get
			{
				Control ctl = this.m_view as Control;
				Debug.Assert(ctl != null, "control != null");

				Point ptLeftBottom = ctl.PointToClient(new Point(
					this.m_dragRect.X,
					this.m_dragRect.Y + this.m_dragRect.Height));
				Point ptRightTop = ctl.PointToClient(new Point(
					this.m_dragRect.X + this.m_dragRect.Width,
					this.m_dragRect.Y));

				double left = this.m_view.ViewHandler.XPixelToPosition(ptLeftBottom.X);
				double bottom = this.m_view.ViewHandler.YPixelToPosition(ptLeftBottom.Y);
				double right = this.m_view.ViewHandler.XPixelToPosition(ptRightTop.X);
				double top = this.m_view.ViewHandler.YPixelToPosition(ptRightTop.Y);


				this.m_clipRect.X = left;
				this.m_clipRect.Y = bottom;
				// Width and Height are differences of converted positions, so their sign follows
				// how the view handler maps pixels to positions.
				this.m_clipRect.Width = right - left;
				this.m_clipRect.Height = top - bottom;
				return this.m_clipRect;
			}
		}
		public bool CanDraw { get {return false; } }
		/// <summary>
		/// True only between a left-button down and the next mouse up, because InitAfterMouseUp
		/// clears the flag before the caller can read it.
		/// </summary>
		public bool CanClip { get { return this.m_isDragging; } }
		public void OnMouseDown(MouseEventArgs e)
		{
			// Starting from an empty rectangle makes the first erase in OnMouseMove draw a
			// zero-size frame instead of a frame left from the previous drag.
			this.m_dragRect = new Rectangle(0, 0, 0, 0);
			if (e.Button == MouseButtons.Left) this.m_isDragging = true;
			// Point1 is recorded in client coordinates for any button, even when dragging does not
			// start.
			m_point1.X = e.X;
			m_point1.Y = e.Y;
			this.SetDragStartPoint(e.Location);
			this.SetViewClientRect();
		}
		public void OnMouseMove(MouseEventArgs e)
		{
			if (!this.m_isDragging) return;
			m_point2.X = e.X;
			m_point2.Y = e.Y;
			Control ctl = m_view as Control;
			Debug.Assert(ctl != null, "control != null");
			Point ptCurrentMouseMove = ctl.PointToScreen(new Point(e.X, e.Y));

			// A cursor outside the view leaves the last frame on screen unchanged.
			// Rectangle.Contains excludes the right and bottom edges.
			if (m_isDragging && this.m_viewClientRect.Contains(ptCurrentMouseMove))
			{
				// A reversible frame drawn twice at the same place restores the screen, so the old
				// frame is drawn again before the rectangle changes and the new one is drawn.
				ControlPaint.DrawReversibleFrame(m_dragRect, ctl.BackColor, m_drawStyle);
				this.NormalizeRectangle(ptCurrentMouseMove.X, ptCurrentMouseMove.Y);
				ControlPaint.DrawReversibleFrame(m_dragRect, ctl.BackColor, m_drawStyle);
			}
		}
		public void OnMouseUp(MouseEventArgs e)
		{
			if (!this.m_isDragging) return;
			m_point2.X = e.X;
			m_point2.Y = e.Y;
			// The frame is erased with the rectangle from the last accepted move, and m_dragRect
			// keeps that value so ClipRectangle can still be read afterwards.
			InitAfterMouseUp();
		}
		public void OnKeyDown(KeyEventArgs e)
		{
		}
		public void Update()
		{
		}
		public void Redraw(Graphics graphics)
		{
		}
		public Point Point1 { get { return m_point1; } }
		public Point Point2 { get { return m_point2; } }

        public bool IntersectAndContainsSelect { get; private set; }

        #endregion

        #region ========== 도우미 ==========
        /// <summary>
		/// 마우스 다운 이벤트가 발생할 때 마다 
		/// start porint 를 항상 업데이트 해주어야 한다. 
		/// 드래그 사각형을 그리기 시작하는 점의 좌표를 잡아준다.
		/// </summary>
		private void SetDragStartPoint(Point clickPoint)
		{
			Control ctl = m_view as Control;
			Debug.Assert(ctl != null, "control != null");
			this.m_startPoint = ctl.PointToScreen(clickPoint);
		}
		/// <summary>
		/// 패널 사각형 좌표 갱신
		/// </summary>
		private void SetViewClientRect()
		{
			Control ctl = m_view as Control;
			Debug.Assert(ctl != null, "control != null");
			Point tempPoint = new Point(0, 0);
			// These corners use Width and Height, not the client size, so the bounds include any
			// border of the control.
			Point leftTop = ctl.PointToScreen(tempPoint);
			tempPoint = new Point(ctl.Width, ctl.Height);
			Point rightBottom = ctl.PointToScreen(tempPoint);

			this.m_viewClientRect.X = leftTop.X;
			this.m_viewClientRect.Y = leftTop.Y;
			this.m_viewClientRect.Width = rightBottom.X - leftTop.X;
			this.m_viewClientRect.Height = rightBottom.Y - leftTop.Y;
		}
		private void NormalizeRectangle(int mouseMoveX, int mouseMoveY)
		{
			// 드래그 밑으로만 했을 때에는 m_startPoint.y 의 좌표가 음수가 
			// 될 수가 있다. 바운딩 박스를 이용하여 음수에 그림을 그릴 수가 
			// 없으므로  좌표를 조정해 주어야 한다.
			int left = m_startPoint.X;
			// For example, a start of (100, 50) and a mouse at (80, 70) give left 80, right 100,
			// top 50, bottom 70, which is the rectangle (80, 50, 20, 20).
			int top = m_startPoint.Y;
			int right = mouseMoveX;
			int bottom = mouseMoveY;

			if (mouseMoveX < m_startPoint.X)
			{
				left = mouseMoveX;
				right = m_startPoint.X;
			}
			if (mouseMoveY < m_startPoint.Y)
			{
				top = mouseMoveY;
				bottom = m_startPoint.Y;
			}
			m_dragRect.X = left;
			m_dragRect.Y = top;
			m_dragRect.Width = right - left;
			m_dragRect.Height = bottom - top;
		}
		private void InitAfterMouseUp()
		{
			m_isDragging = false;
			Control ctl = m_view as Control;
			Debug.Assert(ctl != null, "control != null");
			ControlPaint.DrawReversibleFrame(m_dragRect, ctl.BackColor, m_drawStyle);
		}
		#endregion
		#region ========== 필드 ==========
		private readonly IView m_view;
		private readonly Kernel.Rectangle2D m_clipRect = new Kernel.Rectangle2D(0, 0, 0, 0);
		/// <summary>
		/// Held in screen coordinates, since both DrawReversibleFrame and the start point use them.
		/// </summary>
		private Rectangle m_dragRect = Rectangle.Empty;
		private Rectangle m_viewClientRect = Rectangle.Empty;
		private Point m_startPoint = Point.Empty;
		private bool m_isDragging;
		private Point m_point1 = new Point(0, 0);
		private Point m_point2 = new Point(0, 0);
		private readonly FrameStyle m_drawStyle;
        #endregion
    }
}
