/*
 * Draws a filled circular grip around a logical point and tests whether a pixel falls inside it.
 * Draw and Contains both convert the center to pixels through the view handler and subtract the
 * radius, which gives the top-left of a square whose side is the diameter. Contains tests that
 * square rather than the circle, so a pixel in a corner of the square counts as a hit.
 */
using System.Diagnostics;
using System.Drawing;
using ZenbeNex.View;
using Lemonade.Mathmatics;


namespace ZenbeNex.Controller
{
    // 円の中心や端点をつまみ点で表す。
    public class CircleGripPoint : IGripPoint
    {
        /// <summary>
        /// Reused by every Contains call instead of a new rectangle being made each time.
        /// </summary>
        private RectangleF m_containTestRect;
        private PointD m_centerPoint;
        private readonly Pen m_pen;
        private readonly Brush m_brush;
        private const float m_penWidth = 1.1f;
        /// <summary>
        /// These defaults are replaced by the constructor.
        /// </summary>
        private readonly float m_diameter = 8.0f;
        private readonly float m_radius = 4.0f;

        public CircleGripPoint(float diameter, int tagIndex)
            : this(diameter, tagIndex, GraphicsStyle.GripPenColor, GraphicsStyle.CircleGripColor)
        { }

        public CircleGripPoint()
            : this(12.0f, 0)
        { }

        /// <summary>
        /// The radius is half the diameter: 12 gives 6, so the grip reaches 6 pixels on each side
        /// of its center. The factory brush must be a SolidBrush, because its color is set through
        /// that cast.
        /// </summary>
        public CircleGripPoint(float diameter, int tagIndex, Color penColor, Color brushColor)
        {
            m_centerPoint = new PointD();

            m_diameter = diameter;
            m_radius = m_diameter * 0.5f;
            m_pen = GraphicsFactory.GetPen("CircleGripID");
            m_pen.Color = penColor;
            m_pen.Width = m_penWidth;
            m_containTestRect = new RectangleF(0.0f, 0.0f, 0.0f, 0.0f);

            m_brush = GraphicsFactory.GetSolidBrush("CircleGripID");
            SolidBrush sb = m_brush as SolidBrush;
            Debug.Assert(sb != null, "sb != null");

            sb.Color = brushColor;
            TagIndex = tagIndex;
        }

        /// <summary>
        /// For a center at pixel (100, 50) and a diameter of 12, the ellipse is filled and outlined
        /// in the box at (94, 44) of size 12 by 12.
        /// </summary>
        public void Draw(Graphics graphics, IViewHandler viewHandler)
        {
            float centerPointX = (float)viewHandler.XPositionToPixel(m_centerPoint.X);
            float centerPointY = (float)viewHandler.YPositionToPixel(m_centerPoint.Y);

            centerPointX -= m_radius;
            centerPointY -= m_radius;

            graphics.FillEllipse(m_brush, centerPointX, centerPointY, m_diameter, m_diameter);
            graphics.DrawEllipse(m_pen, centerPointX, centerPointY, m_diameter, m_diameter);
        }


        /// <summary>
        /// RectangleF.Contains includes the left and top edges and excludes the right and bottom
        /// ones, so with the square at x 94 to 106, pixel 94 hits and pixel 106 does not.
        /// </summary>
        public bool Contains(IViewHandler viewHandler, int pixelX, int pixelY)
        {
            float centerPointX = (float)viewHandler.XPositionToPixel(m_centerPoint.X);
            float centerPointY = (float)viewHandler.YPositionToPixel(m_centerPoint.Y);

            centerPointX -= m_radius;
            centerPointY -= m_radius;


            m_containTestRect.X = centerPointX;
            m_containTestRect.Y = centerPointY;
            m_containTestRect.Width = m_diameter;
            m_containTestRect.Height = m_diameter;


            return m_containTestRect.Contains(pixelX, pixelY);
        }

        public double CenterPointX
        {
            get { return m_centerPoint.X; }
            set { m_centerPoint.X = value; }
        }

        public double CenterPointY
        {
            get { return m_centerPoint.Y; }
            set { m_centerPoint.Y = value; }
        }

        /// <summary>
        /// Copies the coordinates, so later changes to the caller's point do not move the grip.
        /// </summary>
        public void SetCenterPoint(ref PointD point)
        {
            m_centerPoint.X = point.X;
            m_centerPoint.Y = point.Y;
        }

        public int TagIndex { get; set; }

    }


}
