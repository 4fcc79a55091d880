/*
 * Lets the user drag a rectangle with the left button and then zooms the view to it. A press snaps
 * the start point. Each move rebuilds the normalized rectangle and redraws the dashed preview.
 * Release fixes the end point, applies the zoom when the box is large enough on screen, and then
 * clears the rectangle. The base class's click counter gates both the preview and the release
 * step.
 */
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex.View;

namespace ZenbeNex.Controller
{
	public class DragZoomAreaController : BaseDrawTool, IController
	{
		private readonly RectangleFigure m_rectFig;
		private readonly Pen m_pen;

		public DragZoomAreaController(ICadPresentor cp)
			: base(cp.SelectionService, cp.FigureContainer, cp.View)
		{
			m_rectFig = new RectangleFigure(0, 0, 0, 0);
			m_pen = GraphicsFactory.GetPen("DragZoomAreaController");
			m_pen.Width = 1.5f;
			m_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			// Complementary to the surface colour so the dashed outline stays visible; OnMouseDown
			// sets it again so a later change of surface colour is followed.
			m_pen.Color = GraphicsHelper.GetComplementaryColor(m_view.SurfaceColor);

			// The cursor is registered once under this name and reused by every later instance.
			if (!GraphicsFactory.ExistCursor("ZoomAreaTool"))
			{
				GraphicsFactory.AddCursor("ZoomAreaTool", new System.IO.MemoryStream(Resource.ZoomAreaTool));
			}
			
			m_view.CurrentCursor = GraphicsFactory.GetCursor("ZoomAreaTool");
		}

		#region IController 멤버
		public void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left) return;
			m_pen.Color = GraphicsHelper.GetComplementaryColor(m_view.SurfaceColor);
			IncreaseClickCounter();

			// After the increment, a counter of 0 marks the press that opens the drag; the end
			// point starts equal to the start so the first preview has zero size.
			if (m_clickCounter == 0)
			{
				Kernel.SnapUtil.SetPoint(m_view, e.Location, ref m_startPoint, false);
				m_endPoint.X = m_startPoint.X;
				m_endPoint.Y = m_startPoint.Y;
			}
		}

		public void OnMouseDoubleDown(System.Windows.Forms.MouseEventArgs e)
		{
		}

		public void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			if (CanDraw)
			{
				MakeFigure(e.Location);
				m_view.UpdateDynamicView();
			}
		}

		public void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			// RenderAll gets true only when ZoomFit actually replaced the viewport.
			if (m_clickCounter == 0)
			{
				InitClickCounter();
				MakeFigure(e.Location, false);
				if (ZoomFit())
				{
					m_view.RenderAll(true);
				}
				else
				{
					m_view.RenderAll(false);
				}
				
				Initialize();
			}
		}

		public void OnKeyDown(KeyEventArgs e)
		{
		}

		public void Update()
		{
		}

		public void Redraw(Graphics graphics)
		{
            if(CanDraw)
			    m_rectFig.HighlightDraw(graphics, m_view.ViewHandler, m_pen, null);
		}
		#endregion

		#region BaseDrawTool 멤버
		protected override void MakeFigure(Point mouseLocation, bool endAction = false)
		{	
			Kernel.SnapUtil.SetPoint(m_view, mouseLocation, ref m_endPoint, endAction);

			m_rectFig.X1 = m_startPoint.X;
			m_rectFig.Y1 = m_startPoint.Y;
			m_rectFig.X2 = m_endPoint.X;
			m_rectFig.Y2 = m_endPoint.Y;

			// Corners are normalized so X1<=X2 and Y1<=Y2 whichever way the drag went; e.g. start
			// (5,8) and end (2,10) give X 2..5 and Y 8..10.
			if (m_startPoint.X > m_endPoint.X)
			{
				m_rectFig.X1 = m_endPoint.X;
				m_rectFig.X2 = m_startPoint.X;
			}
			if (m_startPoint.Y > m_endPoint.Y)
			{
				m_rectFig.Y1 = m_endPoint.Y;
				m_rectFig.Y2 = m_startPoint.Y;
			}
		}

		protected override void Initialize()
		{
			m_rectFig.X1 = 0;
			m_rectFig.Y1 = 0;
			m_rectFig.X2 = 0;
			m_rectFig.Y2 = 0;
		}

		public override bool CanDraw
		{
			get
			{
				return m_clickCounter >= 0;
			}
		}
		#endregion

		#region Method

		/// <summary>
		/// Sets a square viewport whose side is the larger of the box's world width and height,
		/// keeping left edge x1 and top edge y2; returns false and leaves the view alone when the
		/// box spans under 10 pixels in either direction.
		/// </summary>
		private bool ZoomFit()
		{
			double x1 = m_rectFig.X1;
			double x2 = m_rectFig.X1 + m_rectFig.Width;
			double y1 = m_rectFig.Y1;
			double y2 = m_rectFig.Y1 + m_rectFig.Height;

			double width = x2 - x1;
			double height = y2 - y1;
			double max = System.Math.Max(width, height);

			double xMin = m_view.ViewHandler.XPositionToPixel(x1);
			double xMax = m_view.ViewHandler.XPositionToPixel(x2);
			double yMin = m_view.ViewHandler.YPositionToPixel(y1);
			double yMax = m_view.ViewHandler.YPositionToPixel(y2);

			double xWidth = xMax - xMin;
			// yMin minus yMax is positive when pixel Y grows as world Y falls.
			double yHeight = yMin - yMax;

			if (yHeight < 10 || xWidth < 10) return false;

			// Example: X 0..40 and Y 0..10 give max 40 and a viewport of X 0..40, Y -30..10.
			var vp = new ViewPort()
			{ 
				MinX = x1, 
				MaxX = x1 + max,
				MinY = y2 - max,
				MaxY = y2,
			};

			m_view.ViewHandler.SetViewPort(vp);
            return true;
		}
		#endregion
	}
}
