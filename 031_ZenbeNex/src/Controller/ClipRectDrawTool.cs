/*
 * Draws the selection rectangle that appears while the user drags with the left button, and gives
 * its extent in logical units through ClipRectangle. Mouse down records the start point in both
 * pixels and logical units. Mouse move updates the end point, rebuilds the normalized rectangle
 * and sets IntersectAndContainsSelect when the drag runs leftward. Mouse up stops drawing and
 * zeroes the rectangle. Redraw fills the rectangle translucently, outlines it dashed in the
 * intersect color for a leftward drag or solid for a rightward one, and draws a small icon beside
 * the cursor.
 */
using System.Drawing;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System.Windows.Forms;


namespace ZenbeNex.Controller
{
    public class ClipRectDrawTool : IClipRectDraw
    {
        private readonly IView m_view;
        // 描画ツールの矩形の描画に利用するペン。
        private readonly Pen m_pen;
        private readonly SolidBrush m_containsBrush;
        private readonly SolidBrush m_intersectBrush;
        private bool m_canDraw;

        /// <summary>
        /// Size in pixels of the icon rectangle, its offset from the cursor (25 right, 20 down),
        /// and the radius of the icon's circle.
        /// </summary>
        const int Width = 12; // pixel
        const int Height = 10; // pixel
        const int Radius = 3;
        const int DistanceX = 25; // pixel
        const int DistanceY = 20; // pixel

        /// <summary>
        /// ClipRectangle overwrites and returns this same instance on every call, so a caller that
        /// keeps an earlier result will see it change.
        /// </summary>
        private readonly Rectangle2D m_clipRect = new Rectangle2D(0.0, 0.0, 0.0, 0.0);
        private readonly RectangleFigure m_drawRect = new RectangleFigure(0.0, 0.0, 0.0, 0.0);

        /// <summary>
        /// The first two hold logical coordinates for the rectangle; m_point1 and m_point2 hold
        /// pixel positions for the icon.
        /// </summary>
        private PointD m_clickPoint = new PointD(0.0, 0.0);
        private PointD m_movePoint = new PointD(0.0, 0.0);
        private Point m_point1 = new Point(0, 0);
        private Point m_point2 = new Point(0, 0);

        /// <summary>
        /// Alpha 80 gives the translucent rectangle fill; alpha 255 gives the solid icon fill.
        /// </summary>
        private Color m_containsBrushColor80;
        private Color m_containsBrushColor255;

        private Color m_intersectBrushColor80;
        private Color m_intersectBrushColor255;

        public ClipRectDrawTool(IView view)
        {
            m_view = view;
            //判定領域を矩形描画する
            m_pen = GraphicsFactory.GetPen("ClipRectDrawToolID");
            m_pen.Width = 1.2f;


            //ふくまれる描画色
            m_containsBrushColor255 = Color.FromArgb(255, GraphicsStyle.ClipRectBrushColor);
            m_containsBrushColor80 = Color.FromArgb(80, GraphicsStyle.ClipRectBrushColor);
            m_containsBrush = GraphicsFactory.GetSolidBrush("ClipRectDrawToolID");

            //交差する描画領域の色
            m_intersectBrushColor255 = Color.FromArgb(255, GraphicsStyle.ClipRectIntersectColor);
            m_intersectBrushColor80 = Color.FromArgb(80, GraphicsStyle.ClipRectIntersectColor);
            m_intersectBrush = GraphicsFactory.GetSolidBrush("ClipRectIntersectDrawToolID");
        }

        #region IClipRectDraw メンバ

        /// <summary>
        /// Only the left button starts a drag. Both pixel points and both logical points start at
        /// the click, and the mode resets to rightward until movement shows otherwise.
        /// </summary>
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e == null) return;
            if (e.Button != MouseButtons.Left) return;
            m_canDraw = true;
            IntersectAndContainsSelect = false;

            m_point1.X = e.X;
            m_point1.Y = e.Y;

            m_point2.X = e.X;
            m_point2.Y = e.Y;

            m_clickPoint.X = m_view.ViewHandler.XPixelToPosition(e.X);
            m_clickPoint.Y = m_view.ViewHandler.YPixelToPosition(e.Y);

            m_movePoint.X = m_clickPoint.X;
            m_movePoint.Y = m_clickPoint.Y;
        }


        public void OnMouseMove(MouseEventArgs e)
        {
            if (!m_canDraw) return;
            if (e == null) return;

            m_point2.X = e.X;
            m_point2.Y = e.Y;

            m_movePoint.X = m_view.ViewHandler.XPixelToPosition(e.X);
            m_movePoint.Y = m_view.ViewHandler.YPixelToPosition(e.Y);

            // Compares logical X: a start X greater than the current X means a leftward drag, and
            // an equal X counts as rightward.
            if (m_clickPoint.X > m_movePoint.X)//左方向にドラッグ
            {
                IntersectAndContainsSelect = true;
            }
            else
            {
                IntersectAndContainsSelect = false;
            }

            NormalizeDrawRect();
        }



        /// <summary>
        /// Stops drawing, so CanClip turns false, and zeroes the rectangle, so ClipRectangle is
        /// empty afterwards. With no event args the pixel points go to the origin.
        /// </summary>
        public void OnMouseUp(MouseEventArgs e)
        {
            m_canDraw = false;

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

            m_drawRect.X1 = 0.0;
            m_drawRect.X2 = 0.0;
            m_drawRect.Y1 = 0.0;
            m_drawRect.Y2 = 0.0;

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
                RectDrawer drawer = DrawingConverter.GetRectangleDrawer(m_drawRect, m_view.ViewHandler);

                // A rectangle under 2 pixels in either direction is not drawn, so a click with no
                // drag shows nothing.
                if (drawer.Width < 2.0f || drawer.Height < 2.0f) return;

                if (IntersectAndContainsSelect)
                {
                    m_intersectBrush.Color = m_intersectBrushColor80;
                    graphics.FillRectangle(m_intersectBrush, drawer.X, drawer.Y, drawer.Width, drawer.Height);

                    m_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    m_pen.Color = GraphicsStyle.ClipRectIntersectColor;
                    graphics.DrawRectangle(m_pen, drawer.X, drawer.Y, drawer.Width, drawer.Height);

                    // After the outline the pen is switched to the reversed view color and back to
                    // solid, so the icon is drawn with solid lines in a contrasting color.
                    SetPenColor();
                    m_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    DrawIntersectGeometry(graphics, m_point2.X, m_point2.Y);
                }
                else
                {
                    SetPenColor();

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


        /// <summary>
        /// Width and Height are never negative because NormalizeDrawRect keeps X1 at most X2 and Y1
        /// at most Y2. A click at (5, 8) and a move to (2, 3) give X 2, Y 3, Width 3 and Height 5.
        /// </summary>
        public IRectangle2D ClipRectangle
        {
            get
            {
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
        /// Follows the drawing flag only; it is true from mouse down until mouse up.
        /// </summary>
        public bool CanClip
        {
            get
            {
                return m_canDraw;
            }
        }

        #endregion


        /// <summary>
        /// Rebuilds the rectangle from the two logical points and swaps each axis where the start
        /// is the larger value, so the drag may run in any direction.
        /// </summary>
        private void NormalizeDrawRect()
        {
            m_drawRect.X1 = m_clickPoint.X;
            m_drawRect.Y1 = m_clickPoint.Y;
            m_drawRect.X2 = m_movePoint.X;
            m_drawRect.Y2 = m_movePoint.Y;

            if (m_clickPoint.X > m_movePoint.X)
            {
                //swap
                m_drawRect.X1 = m_movePoint.X;
                m_drawRect.X2 = m_clickPoint.X;
            }

            if (m_clickPoint.Y > m_movePoint.Y)
            {
                //swap
                m_drawRect.Y1 = m_movePoint.Y;
                m_drawRect.Y2 = m_clickPoint.Y;
            }


        }


        public Point Point1
        {
            get { return m_point1; }
        }

        public Point Point2
        {
            get { return m_point2; }
        }


        public bool IntersectAndContainsSelect { get; private set; }


        // clip circle
        private void DrawIntersectGeometry(Graphics g, int x, int y)
        {
            int drawX = x + DistanceX;
            int drawY = y + DistanceY;

            Point p = GetClipCirclePosition(drawX, drawY);


            m_intersectBrush.Color = m_intersectBrushColor255;
            g.FillEllipse(m_intersectBrush, p.X - Radius, p.Y - Radius, Radius * 2, Radius * 2);
            g.DrawEllipse(m_pen, p.X - Radius, p.Y - Radius, Radius * 2, Radius * 2);
            g.DrawRectangle(m_pen, drawX, drawY, Width, Height);
        }


        /// <summary>
        /// Draws the contains icon: the same rectangle with the filled circle at its center, (drawX
        /// + 6, drawY + 5), where a radius of 3 keeps it inside the 12 by 10 box.
        /// </summary>
        private void DrawContainsGeometry(Graphics g, int x, int y)
        {
            // rectangle
            int drawX = x + DistanceX;
            int drawY = y + DistanceY;
            g.DrawRectangle(m_pen, drawX, drawY, Width, Height);

            // circle
            int circleX = drawX + 6;
            int circleY = drawY + 5;
            m_containsBrush.Color = m_containsBrushColor255;
            g.FillEllipse(m_containsBrush, circleX - Radius, circleY - Radius, (int)Radius * 2, (int)Radius * 2);
            g.DrawEllipse(m_pen, circleX - Radius, circleY - Radius, (int)Radius * 2, (int)Radius * 2);
        }


        /// <summary>
        /// Returns the middle of the icon rectangle's top edge, since 6 is half of its 12-pixel
        /// width.
        /// </summary>
        private Point GetClipCirclePosition(int x, int y)
        {
            Point point = new Point(0, 0);
            point.X = x + 6;
            point.Y = y;

            return point;
        }


        private void SetPenColor()
        {
            Color color = DrawUtil.ReverseColor(m_view);
            m_pen.Color = color;
        }

    }


}
