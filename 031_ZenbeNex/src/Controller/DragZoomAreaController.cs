/*
 * Lets the user drag a rectangle with the left button and then zooms the view to it. A left press
 * snaps the start point. Each move stretches a RectangleFigure to the snapped cursor and redraws
 * the dynamic layer, where Redraw outlines it with a dashed pen. The release that ends the drag
 * turns the rectangle into a square viewport and renders the whole view. The click counter and the
 * start and end points come from BaseDrawTool.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ZenbeNex.Kernel;
// using ZenbeNex.DrawTool; (no file declares this namespace)
using ZenbeNex.View;

namespace ZenbeNex.Controller
{
    public class DragZoomAreaController : BaseDrawTool, IController
    {
        /// <summary>
        /// Dragged rectangle in view coordinates; one instance serves the tool's whole life and
        /// Initialize zeroes it after each zoom.
        /// </summary>
        readonly RectangleFigure m_rectFig;
        readonly Pen m_pen;

        /// <summary>
        /// The pen is styled once, and its colour is set again from the surface colour on each left
        /// press. The zoom cursor is added to GraphicsFactory on first use and then fetched by
        /// name.
        /// </summary>
        public DragZoomAreaController(ICadPresentor cp) : base(cp.SelectionService, cp.FigureContainer, cp.View)
        {
            m_rectFig = new RectangleFigure(0, 0, 0, 0);
            m_pen = GraphicsFactory.GetPen("DragZoomAreaController");
            m_pen.Width = 1.5f;
            m_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            m_pen.Color = GraphicsHelper.GetComplementaryColor(m_view.SurfaceColor);
            if (!GraphicsFactory.ExistCursor("ZoomAreaTool"))
            {
                GraphicsFactory.AddCursor("ZoomAreaTool", new System.IO.MemoryStream(Resource.ZoomAreaTool));
            }
            m_view.CurrentCursor = GraphicsFactory.GetCursor("ZoomAreaTool");
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            m_pen.Color = GraphicsHelper.GetComplementaryColor(m_view.SurfaceColor);
            IncreaseClickCounter();
            // The start point is taken only when the counter reads 0 after the increment. The end
            // point starts equal to it, so the first move grows the rectangle from zero size.
            if (m_clickCounter == 0)
            {
                SnapUtil.SetPoint(m_view, e.Location, ref m_startPoint, false);
                m_endPoint.X = m_startPoint.X;
                m_endPoint.Y = m_startPoint.Y;
            }
        }
        public void OnMouseDoubleDown(MouseEventArgs e) { }
        public void OnMouseMove(MouseEventArgs e)
        {
            if (CanDraw)
            {
                MakeFigure(e.Location, false);
                m_view.UpdateDynamicView();
            }
        }
        public void OnMouseUp(MouseEventArgs e)
        {
            // The zoom runs on the release that ends the drag begun by the press (counter 0). The
            // final mouse position is snapped before the zoom.
            if (m_clickCounter==0)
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
        public void OnKeyDown(KeyEventArgs e) { }
        public void Update() { }
        public void Redraw(Graphics graphics)
        {
            if (CanDraw)
            {
                m_rectFig.HighlightDraw(graphics, m_view.ViewHandler, m_pen, null);
            }
        }

        /// <summary>
        /// Snaps the mouse to the end point, then orders the corners so that X1 &lt;= X2 and Y1
        /// &lt;= Y2. For example, start (10, 5) and end (3, 8) give X1 = 3, X2 = 10, Y1 = 5, Y2 =
        /// 8.
        /// </summary>
        protected override void MakeFigure(Point mouseLocation, bool endAction = false)
        {
            SnapUtil.SetPoint(m_view, mouseLocation, ref m_endPoint, endAction);
            m_rectFig.X1 = m_startPoint.X;
            m_rectFig.Y1 = m_startPoint.Y;
            m_rectFig.X2 = m_endPoint.X;
            m_rectFig.Y2 = m_endPoint.Y;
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

        /// <summary>
        /// Returns false and leaves the view unchanged when the rectangle spans fewer than 10
        /// pixels in width or height, so a plain click does not zoom. Otherwise it uses the longer
        /// side to build a square that keeps X1 as its left edge and Y2 as its top edge. For
        /// example, a rectangle 20 wide and 5 high with X1 = 0 and Y2 = 10 gives X 0..20 and Y
        /// -10..10.
        /// </summary>
        private bool ZoomFit()
        {
            double X1 = m_rectFig.X1;
            double X2 = m_rectFig.X1 + m_rectFig.Width;
            double Y1 = m_rectFig.Y1;
            double Y2 = m_rectFig.Y1 + m_rectFig.Height;
            double rectWidth = X2 - X1;
            double rectHeight = Y2 - Y1;
            double rectSize = Math.Max(rectWidth, rectHeight);
            double pixelX1 = m_view.ViewHandler.XPositionToPixel(X1);
            double pixelX2 = m_view.ViewHandler.XPositionToPixel(X2);
            double pixelY1 = m_view.ViewHandler.YPositionToPixel(Y1);
            double pixelY2 = m_view.ViewHandler.YPositionToPixel(Y2);
            double pixelWidth = pixelX2 - pixelX1;
            // Y1 is taken first because ViewHandler.YPositionToPixel gives smaller pixel values
            // for larger Y.
            double pixelHeight = pixelY1 - pixelY2;
            if (pixelHeight < 10 || pixelWidth < 10)
                return false;
            var viewPort = new ViewPort
            {
                MinX = X1,
                MaxX = X1 + rectSize,
                MinY = Y2 - rectSize,
                MaxY = Y2,
            };
            m_view.ViewHandler.SetViewPort(viewPort);
            return true;
        }
    }
}
