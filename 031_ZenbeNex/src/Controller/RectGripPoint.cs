/*
 * Square grip centred on a point in model coordinates and sized in screen pixels. Draw and
 * Contains both map the centre to pixels through the view handler and offset it by half the size,
 * so the drawn square and the hit area coincide. TagIndex carries the caller's identifier for the
 * grip.
 */
using System;
using System.Drawing;

using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace ZenbeNex.Controller
{  
    public class RectGripPoint : IGripPoint
    {
        public RectGripPoint(float size, int tagIndex) : this(size, tagIndex, GraphicsStyle.GripPenColor, GraphicsStyle.RectGripColor)
        { }

        public RectGripPoint() : this(12f, 0, Color.WhiteSmoke, Color.CornflowerBlue)
        { }

        /// <summary>
        /// The public constructors differ only in colours and tag. The pen and brush come from
        /// GraphicsFactory under one key and get their colours and pen width set here.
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
        
        /// <summary>
        /// These starting values are replaced by the constructor from its size argument.
        /// </summary>
        private readonly float m_size = 12f;
        private readonly float m_halfSize = 6f;
        private RectangleF m_containTestRect = new RectangleF();
        PointD m_centerPoint = new PointD(0, 0);
        private readonly Pen m_pen;
        private readonly SolidBrush m_brush;
        private const float m_penWidth = 1.1f;

        #region IGripPoint Members

        public void Draw(Graphics graphics, IViewHandler viewHandler)
        {
            float cx = (float)viewHandler.XPositionToPixel(m_centerPoint.X);
            float cy = (float)viewHandler.YPositionToPixel(m_centerPoint.Y);

            cx -= m_halfSize;
            cy -= m_halfSize;

            graphics.FillRectangle(m_brush, cx, cy, m_size, m_size);
            graphics.DrawRectangle(m_pen, cx, cy, m_size, m_size);
        }

        /// <summary>
        /// RectangleF.Contains includes the left and top edges but not the right and bottom ones.
        /// With the centre at pixel (100, 50) and size 12, the square spans 94..106 by 44..56, so
        /// (94, 44) hits and (106, 50) misses.
        /// </summary>
        public bool Contains(IViewHandler viewHandler, int pixelX, int pixelY)
        {
            float cx = (float)viewHandler.XPositionToPixel(m_centerPoint.X);
            float cy = (float)viewHandler.YPositionToPixel(m_centerPoint.Y);

            cx -= m_halfSize;
            cy -= m_halfSize;

            m_containTestRect.X = cx;
            m_containTestRect.Y = cy;
            m_containTestRect.Width = m_size;
            m_containTestRect.Height = m_size;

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

        #endregion
    }
}
