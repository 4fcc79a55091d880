/*
 * Marker point drawn as a one-pixel filled ellipse in its stroke colour, which defaults to red.
 * The brush comes from GraphicsFactory and is recoloured from StrokeColor on every Draw, so
 * changes to StrokeColor show up at the next draw.
 */
using System.Drawing;
using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace ZenbeNex
{
    public class DotPointFigure : PointFigure
    {
        private readonly SolidBrush m_fillBrush;

        public DotPointFigure(double x, double y)
            : base(x, y)
        {
            StrokeColor = Color.Red;
            SolidBrush brush = GraphicsFactory.GetSolidBrush("DotPoint");
            m_fillBrush = brush;
        }

        public DotPointFigure(PointD point)
            : this(point.X, point.Y)
        {
        }

        public DotPointFigure(Vector2D point)
            : this(point.X, point.Y)
        {
        }


        public DotPointFigure()
            : this(0, 0)
        {
        }

        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            // The brush colour is refreshed at each draw instead of being fixed at construction.
            m_fillBrush.Color = StrokeColor;
            float x = (float) (vh.XPositionToPixel(X));
            float y = (float) (vh.YPositionToPixel(Y));
            viewInfo.RenderGraphics.FillEllipse(m_fillBrush, x - 0.5f, y - 0.5f, 1f, 1f);

        }

        public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            // Pixel positions are truncated to integers, and the 2 by 2 ellipse starts one pixel
            // up and left so it surrounds the point.
            int x = (int) (vh.XPositionToPixel(X));
            int y = (int) (vh.YPositionToPixel(Y));
            int ox = x - 1;
            int oy = y - 1;
            gfx.DrawEllipse(pen, ox, oy, 2, 2);
        }

        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            HighlightDraw(gfx, vh, pen, brush);
        }

        /// <summary>
        /// Only Category and stroke style are carried over; the constructor fetches the brush again
        /// and resets the stroke to red before SetStrokeStyle applies this figure's style.
        /// </summary>
        public override IFigure Copy()
        {
            var fig = new DotPointFigure(X, Y) {Category = Category};
            fig.SetStrokeStyle(this);
            return fig;
        }
    }
}
