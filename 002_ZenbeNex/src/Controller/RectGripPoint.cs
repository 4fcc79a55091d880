/*
 * Draws a square grip handle and hit-tests it in pixel space, around a center point stored in
 * world coordinates. Draw and Contains both convert the center through the view handler and
 * subtract half the size. Because of this, the filled square, its outline and the clickable area
 * cover the same pixels. The pen and brush come from GraphicsFactory, and the constructor sets
 * their colors.
 */
using System;
using System.Drawing;
using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace ZenbeNex.Controller
{
	public class RectGripPoint : IGripPoint
	{
        private readonly float m_size = 12;
        private readonly float m_halfSize = 6;
        private const float m_penWidth = 1.1f;
        /// <summary>
        /// Reused by every Contains call instead of building a new rectangle each time; its
        /// contents only mean something during that call.
        /// </summary>
        private RectangleF m_containTestRect;
        private PointD m_centerPoint = new PointD(0, 0);
        private readonly Pen m_pen;
        private readonly SolidBrush m_brush;

        public RectGripPoint(float size, int tagIndex)
            :this(size, tagIndex, GraphicsStyle.GripPenColor, GraphicsStyle.RectGripColor)
        {

        }

        /// <summary>
        /// Parameterless form with a 12-pixel square and fixed colors; the other public constructor
        /// takes its colors from GraphicsStyle.
        /// </summary>
        public RectGripPoint()
            :this(12, 0, Color.WhiteSmoke, Color.CornflowerBlue)
        {

        }

        /// <summary>
        /// Both public constructors end here. The half size is recomputed from the given size, so
        /// size 8 gives a 4-pixel offset and replaces the field initializer values.
        /// </summary>
        private RectGripPoint(float size, int tagIndex, Color penColor, Color brushColor)
        {
            m_size = size;
            m_halfSize = m_size * 0.5f;
            m_pen = GraphicsFactory.GetPen("RectGripID");
            m_pen.Color = penColor;
            m_pen.Width = m_penWidth;
            m_brush = GraphicsFactory.GetSolidBrush("RectGripID");
            m_brush.Color = brushColor;
            TagIndex = tagIndex;
        }

        #region IGripPoint Members

        public void Draw(System.Drawing.Graphics graphics, IViewHandler viewHandler)
		{
            float ux = (float)viewHandler.XPositionToPixel(m_centerPoint.X);
            float uy = (float)viewHandler.YPositionToPixel(m_centerPoint.Y);
            ux -= m_halfSize;
            uy -= m_halfSize;
            graphics.FillRectangle(m_brush, ux, uy, m_size, m_size);
            // The outline is drawn after the fill so the border stays on top of it.
            graphics.DrawRectangle(m_pen, ux, uy, m_size, m_size);
        }

        public bool Contains(IViewHandler viewHandler, int pixelX, int pixelY)
		{ 
            float ux = (float)viewHandler.XPositionToPixel(m_centerPoint.X);
            float uy = (float)viewHandler.YPositionToPixel(m_centerPoint.Y);
            ux -= m_halfSize;
            uy -= m_halfSize;

            m_containTestRect.X = ux;
            m_containTestRect.Y = uy;
            m_containTestRect.Width = m_size;
            m_containTestRect.Height = m_size;
			
			// RectangleF.Contains counts the left and top edges as inside and the right and bottom
			// edges as outside. With size 12 and a left edge at pixel 100, pixels 100 to 111 hit.
			return m_containTestRect.Contains(pixelX, pixelY);
		}

        public double CenterPointX
        {
            get
            {
                return m_centerPoint.X;
            }
            set
            {
                m_centerPoint.X = value;
            }
        }

        public double CenterPointY
        {
            get
            {
                return m_centerPoint.Y;
            }
            set
            {
                m_centerPoint.Y = value;
            }
        }

        /// <summary>
        /// Only the X and Y values are copied, so later changes to point do not move the grip.
        /// </summary>
        public void SetCenterPoint(ref PointD point)
        {
            m_centerPoint.X = point.X;
            m_centerPoint.Y = point.Y;
        }

        private int m_tagIndex;
        public int TagIndex
        {
            get
            {
                return m_tagIndex;
            }
            set
            {
                m_tagIndex = value;
            }
        }

        #endregion
	}
}
