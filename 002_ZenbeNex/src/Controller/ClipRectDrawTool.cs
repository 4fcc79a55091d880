/*
 * Lets the user drag a rubber-band clip rectangle on the view and paints it while the drag is
 * active. OnMouseDown starts a drag and records the press point in both pixel and world
 * coordinates. OnMouseMove updates the cursor point, picks intersect or contains mode from the
 * horizontal drag direction, and rebuilds the ordered world rectangle. Redraw fills and outlines
 * that rectangle and adds a small mode glyph beside the cursor. OnMouseUp ends the drag and zeroes
 * the rectangle, so ClipRectangle has to be read before it runs.
 */
using System.Windows.Forms;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using ZenbeNex.View;
using System.Drawing;

namespace ZenbeNex.Controller
{
    public class ClipRectDrawTool : IClipRectDraw
    {
        /// <summary>
        /// Size in pixels of the glyph rectangle drawn near the cursor; Radius gives a glyph circle
        /// 6 pixels across.
        /// </summary>
        private const int Width = 12;
        private const int Height = 10;
        private const int Radius = 3;

        /// <summary>
        /// Pixel offset of the glyph from the cursor, so it sits below and to the right of the
        /// pointer rather than under it.
        /// </summary>
        private const int DistanceX = 25;
        private const int DistanceY = 20;

        private readonly IView m_view;
        /// <summary>
        /// This one instance is what ClipRectangle returns, and each read rewrites it, so a caller
        /// that keeps the reference sees later values.
        /// </summary>
        private readonly Rectangle2D m_clipRect = new Rectangle2D(0, 0, 0, 0);
        /// <summary>
        /// World-coordinate rectangle that holds X1 &lt;= X2 and Y1 &lt;= Y2 after
        /// NormalizeDrawRect; only mouse moves set it, and mouse up zeroes it.
        /// </summary>
        private readonly RectangleFigure m_drawRect = new RectangleFigure(0, 0, 0, 0);

        private bool m_canDraw; 
        private PointD m_clickPoint = new PointD(0,0);
        private PointD m_movePoint = new PointD(0,0);

        /// <summary>
        /// Pixel positions: m_point1 stays at the press point during a drag, while m_point2 follows
        /// the cursor and anchors the glyph.
        /// </summary>
        private System.Drawing.Point m_point1 = new System.Drawing.Point(0,0);
        private System.Drawing.Point m_point2 = new System.Drawing.Point(0,0);

        private readonly Pen m_pen;
        private readonly SolidBrush m_containsBrush;
        private readonly SolidBrush m_intersectBrush;

        /// <summary>
        /// Each fill color is kept at alpha 80 for the translucent area and at alpha 255 for the
        /// solid glyph circle.
        /// </summary>
        private Color m_containsBrushColor80, m_containsBrushColor255;
        private Color m_intersectBrushColor80, m_intersectBrushColor255;

        public ClipRectDrawTool(IView view)
        {
            m_view = view;
            m_pen = GraphicsFactory.GetPen("ClipRectDrawToolID");
            m_pen.Width = 1.2f;

            //그리기용 브러쉬
            m_containsBrushColor255 = Color.FromArgb(255, GraphicsStyle.ClipRectBrushColor);
            m_containsBrushColor80 = Color.FromArgb(80, GraphicsStyle.ClipRectBrushColor);
            m_containsBrush = GraphicsFactory.GetSolidBrush("ClipRectDrawToolID");

            //교차용 브러쉬
            m_intersectBrushColor255 = Color.FromArgb(255, GraphicsStyle.ClipRectIntersectColor);
            m_intersectBrushColor80 = Color.FromArgb(80, GraphicsStyle.ClipRectIntersectColor);
            m_intersectBrush = GraphicsFactory.GetSolidBrush("ClipRectIntersectDrawToolID");
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            // Only a left press starts a drag; the rectangle keeps its previous value until the
            // first move calls NormalizeDrawRect.
            if (e == null)return;
            if (e.Button != MouseButtons.Left)return;

            m_canDraw = true;

            // Every new drag starts in contains mode until a move shows leftward dragging.
            IntersectAndContainsSelect = false;

            m_point1.X = e.X;
            m_point1.Y = e.Y;
            m_point2.X = e.X;
            m_point2.Y = e.Y;

            // The world point is kept as well as the pixel point because the rectangle is built in
            // world units and converted back to pixels on each paint.
            m_clickPoint.X = m_view.ViewHandler.XPixelToPosition(e.X);
            m_clickPoint.Y = m_view.ViewHandler.YPixelToPosition(e.Y);

            //처음시작은 클릭지점과같게해줌.
            m_movePoint.X = m_clickPoint.X;
            m_movePoint.Y = m_clickPoint.Y;
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            if (!m_canDraw)return;
            if (e == null)return;

            m_point2.X = e.X;
            m_point2.Y = e.Y;

            m_movePoint.X = m_view.ViewHandler.XPixelToPosition(e.X);
            m_movePoint.Y = m_view.ViewHandler.YPixelToPosition(e.Y);

            // Only the X direction chooses the mode: dragging right to left (click X greater than
            // cursor X) selects intersect, left to right selects contains, and vertical movement
            // has no effect.
            if (m_clickPoint.X > m_movePoint.X)
            {
                IntersectAndContainsSelect = true;
            }
            else
            {
                IntersectAndContainsSelect = false;
            }

            NormalizeDrawRect();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
            // Clearing the flag stops Redraw from painting and makes CanClip false.
            m_canDraw = false;

            //// Zoom Window기능에서 호출될 경우에는 PreCalculation을 호출했을 때
            //// Point1와 Point2의 차이 때문에 Zoom Window가 제대로 적용되지 않는다.
            if (e != null)
            {
                m_point1.X = e.X;
                m_point1.Y = e.Y;
                m_point2.X = e.X;
                m_point2.Y = e.Y;
            }
            else
            {
                m_point1.X = 0;
                m_point1.Y = 0;
                m_point2.X = 0;
                m_point2.Y = 0;
            }

            // After this, ClipRectangle reports a zero-size rectangle at the world origin until
            // the next drag moves.
            m_drawRect.X1 = 0;
            m_drawRect.X2 = 0;
            m_drawRect.Y1 = 0;
            m_drawRect.Y2 = 0;
        }

        public void OnKeyDown(KeyEventArgs e)
        {
        }

        public void Update()
        {
        }

        public void Redraw(Graphics graphics)
        {
            if (m_canDraw)
            {
                // The world rectangle is converted to pixels on every paint; anything under 2
                // pixels wide or tall, such as a plain click, is not drawn.
                RectDrawer drawer = DrawingConverter.GetRectangleDrawer(m_drawRect, m_view.ViewHandler);

                if (drawer.Width < 2 || drawer.Height < 2) return;
                if (IntersectAndContainsSelect)
                {
                    m_intersectBrush.Color = m_intersectBrushColor80;
                    graphics.FillRectangle(m_intersectBrush, drawer.X, drawer.Y, drawer.Width, drawer.Height);
                    // Intersect mode outlines with a dashed line in the intersect color. The same
                    // pen then draws the glyph, so it is switched to the background's inverse
                    // color and back to solid first.
                    m_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    m_pen.Color = GraphicsStyle.ClipRectIntersectColor;
                    graphics.DrawRectangle(m_pen, drawer.X, drawer.Y, drawer.Width, drawer.Height);
                    SetPenColor();
                    m_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    DrawIntersectGeometry(graphics, m_point2.X, m_point2.Y);
                }
                else
                {
                    SetPenColor();
                    // Contains mode uses the clip color with a solid outline.
                    m_containsBrush.Color = m_containsBrushColor80;
                    graphics.FillRectangle(m_containsBrush, drawer.X, drawer.Y, drawer.Width, drawer.Height);
                    m_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    m_pen.Color = GraphicsStyle.ClipRectBrushColor;
                    graphics.DrawRectangle(m_pen, drawer.X, drawer.Y, drawer.Width, drawer.Height);
                    SetPenColor();
                    DrawContainsGeometry(graphics, m_point2.X, m_point2.Y);
                }
            }
        }

        public IRectangle2D ClipRectangle
        {
            get
            {
                // Width and height are X2 - X1 and Y2 - Y1, which are never negative after
                // NormalizeDrawRect; corners (4,5) and (10,8) give a 6 by 3 rectangle at (4,5).
                m_clipRect.X = m_drawRect.X1;
                m_clipRect.Y = m_drawRect.Y1;
                m_clipRect.Width = m_drawRect.X2 - m_drawRect.X1;
                m_clipRect.Height = m_drawRect.Y2 - m_drawRect.Y1;
                return m_clipRect;
            }
        }

        public bool CanDraw
        {
            get { return m_canDraw; }
            set { m_canDraw = value; }
        }

        /// <summary>
        /// Reports the same flag as CanDraw, so clipping is available only while a drag is in
        /// progress.
        /// </summary>
        public bool CanClip { get { return m_canDraw; } }

        /// <summary>
        /// Orders the corners on each axis independently; click (10,5) and cursor (4,8) give X1=4,
        /// X2=10, Y1=5, Y2=8.
        /// </summary>
        private void NormalizeDrawRect()
        {
            m_drawRect.X1 = m_clickPoint.X;
            m_drawRect.Y1 = m_clickPoint.Y;
            m_drawRect.X2 = m_movePoint.X;
            m_drawRect.Y2 = m_movePoint.Y;
            if (m_clickPoint.X > m_movePoint.X)
            {
                m_drawRect.X1 = m_movePoint.X;
                m_drawRect.X2 = m_clickPoint.X;
            }
            if (m_clickPoint.Y > m_movePoint.Y)
            {
                m_drawRect.Y1 = m_movePoint.Y;
                m_drawRect.Y2 = m_clickPoint.Y;
            }
        }

        public System.Drawing.Point Point1 { get { return m_point1; } }
        public System.Drawing.Point Point2 { get { return m_point2; } }

        /// <summary>
        /// True while the current drag runs right to left; Redraw picks the fill, the outline style
        /// and the glyph from it.
        /// </summary>
        public bool IntersectAndContainsSelect { get; private set; }

        /// <summary>
        /// Draws the intersect glyph: a 12 by 10 rectangle offset (25,20) from the cursor, with a
        /// filled 6-pixel circle centered on its top edge so the circle crosses the border. For
        /// cursor (100,50) the rectangle sits at (125,70) and the circle center is at (131,70).
        /// </summary>
        private void DrawIntersectGeometry(Graphics g, int x, int y)
        {
            var rectX = x + DistanceX;
            var rectY = y + DistanceY;
            var circlePos = GetClipCirclePosition(rectX, rectY);

            m_intersectBrush.Color = m_intersectBrushColor255;
            g.FillEllipse(m_intersectBrush, circlePos.X - Radius, circlePos.Y - Radius, 6, 6);
            g.DrawEllipse(m_pen, circlePos.X - Radius, circlePos.Y - Radius, 6, 6);
            g.DrawRectangle(m_pen, rectX, rectY, Width, Height);
        }

        /// <summary>
        /// Draws the contains glyph: the same rectangle with the filled circle centered inside it
        /// at (rectX + 6, rectY + 5); for cursor (100,50) that center is (131,75).
        /// </summary>
        private void DrawContainsGeometry(Graphics g, int x, int y)
        {
            var rectX = x + DistanceX;
            var rectY = y + DistanceY;

            g.DrawRectangle(m_pen, rectX, rectY, Width, Height);

            var circleX = rectX + 6;
            var circleY = rectY + 5;

            m_containsBrush.Color = m_containsBrushColor255;
            g.FillEllipse(m_containsBrush, circleX - Radius, circleY - Radius, 6, 6);
            g.DrawEllipse(m_pen, circleX - Radius, circleY - Radius, 6, 6);
        }

        /// <summary>
        /// Returns the midpoint of the glyph rectangle's top edge, since 6 is half of the 12-pixel
        /// width.
        /// </summary>
        System.Drawing.Point GetClipCirclePosition(int x,int y)
        {
            System.Drawing.Point point = new System.Drawing.Point();
            point.X = x + 6;
            point.Y = y;

            return point;
        }

        /// <summary>
        /// Sets the pen to the inverse of the view's background color so the glyph stays visible on
        /// light and dark backgrounds.
        /// </summary>
        void SetPenColor()
        {
            var color = DrawUtil.ReverseColor(m_view);
            m_pen.Color = color;
        }
    }
}
