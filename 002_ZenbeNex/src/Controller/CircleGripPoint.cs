/*
 * Draws a circular grip handle, filled and outlined, centred on a world point, and hit-tests mouse
 * pixels against it. Draw and Contains both convert the stored centre to pixels through the view
 * handler and subtract the radius to find the top-left corner. The circle therefore keeps a fixed
 * pixel size at any zoom.
 */
using System;
using System.Drawing;
using Lemonade.Mathmatics;
using ZenbeNex.View;

namespace ZenbeNex.Controller
{
	public class CircleGripPoint : IGripPoint
	{
        /// <summary>
        /// Every constructor chains to the four-argument one, so these initial values are always
        /// replaced there, with the radius set to half the diameter.
        /// </summary>
        readonly float m_diameter = 8;
        readonly float m_radius = 4;

        const float m_penWidth = 1.1f;
		
        private RectangleF m_containTestRect;
		private PointD m_centerPoint = new PointD();

		private readonly Pen m_pen;
		private readonly Brush m_brush;

		public CircleGripPoint(float diameter, int tagIndex)
			: this(diameter, tagIndex, GraphicsStyle.GripPenColor, GraphicsStyle.CircleGripColor)
		{ }

		public CircleGripPoint()
			: this(12, 0)
		{ }

		public CircleGripPoint(float diameter, int tagIndex, Color penColor, Color brushColor)
		{
			this.m_diameter = diameter;
			this.m_radius = m_diameter * 0.5f;

			// The pen and brush come from GraphicsFactory by key and are then given this grip's
			// colours and pen width.
			m_pen = GraphicsFactory.GetPen("CircleGripID");
			m_pen.Color = penColor;
			m_pen.Width = m_penWidth;

			this.m_containTestRect = new RectangleF(0, 0, 0, 0);

			m_brush = GraphicsFactory.GetSolidBrush("CircleGripID");
			System.Diagnostics.Debug.Assert(m_brush is SolidBrush, "sb != null");
			SolidBrush sb = m_brush as SolidBrush;

			sb.Color = brushColor;
			TagIndex = tagIndex;
		}

        public void Draw(Graphics graphics, IViewHandler viewHandler)
		{
            float locationX = (float)viewHandler.XPositionToPixel(m_centerPoint.X);
            float locationY = (float)viewHandler.YPositionToPixel(m_centerPoint.Y);
			
            locationX -= m_radius;
            locationY -= m_radius;

			graphics.FillEllipse(m_brush, locationX, locationY, m_diameter, m_diameter);
			graphics.DrawEllipse(m_pen, locationX, locationY, m_diameter, m_diameter);
		}

        public bool Contains(IViewHandler viewHandler, int pixelX, int pixelY)
        {          
            float locationX = (float)viewHandler.XPositionToPixel(m_centerPoint.X);
            float locationY = (float)viewHandler.YPositionToPixel(m_centerPoint.Y);

            locationX -= m_radius;
            locationY -= m_radius;

            // The test uses the bounding square, not the circle. With centre pixel (100, 50) and
            // diameter 12 the square is (94, 44, 12, 12), so corner pixel (95, 45) counts as a
            // hit. Pixel (106, 50) does not, because RectangleF.Contains excludes the right and
            // bottom edges.
            m_containTestRect.X = locationX;
            m_containTestRect.Y = locationY;
            m_containTestRect.Width = m_diameter;
            m_containTestRect.Height = m_diameter;
			return m_containTestRect.Contains((float)pixelX, (float)pixelY);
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

		public void SetCenterPoint(ref PointD point)
		{
			m_centerPoint.X = point.X;
			m_centerPoint.Y = point.Y;
		}

		public int TagIndex
		{
			get;
			set;
		}
	}
}
