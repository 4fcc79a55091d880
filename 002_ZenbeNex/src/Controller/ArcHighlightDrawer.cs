/*
 * Draws an angle annotation for an arc in screen pixels: two radius lines from the centre to the
 * arc's start and end, a small arrow-capped arc or chord near the centre, and the sweep angle as
 * text. It reuses one pen and brush from the constructor, changing their caps and colour on each
 * Draw.
 */
namespace ZenbeNex.Controller
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using ZenbeNex.View;
    using Lemonade.Mathmatics;
    using PointF = System.Drawing.PointF;

    /// <summary>
    /// 호를 하이라이트해서 그림
    /// </summary>
    public class ArcHighlightDrawer
    {
        private readonly ArcFigure m_arc;
        private readonly Pen m_pen;
        private readonly SolidBrush m_brush;

        public ArcHighlightDrawer(ArcFigure arc, Color stokeColor)
        {
            m_arc = arc;

            this.m_pen = GraphicsFactory.GetPen("ArcHighlightDrawer");
            this.m_pen.Width = 1f;
            this.m_pen.DashStyle = DashStyle.Solid;
            this.m_pen.Color = stokeColor;

            this.m_brush = GraphicsFactory.GetSolidBrush("ArcHighlightDrawerBrush");
        }

        /// <summary>
        /// 호위에 그림을 그림.
        /// </summary>
        public void Draw(Graphics gfx, IViewHandler vh)
        {
            ArcDrawer drawer = DrawingConverter.GetArcDrawer(m_arc, vh);
            // Arcs whose on-screen bounds are under 21 pixels either way get no annotation at all,
            // not even the radius lines.
            if (drawer.Width < 21f || drawer.Height < 21f)
                return;

            this.m_pen.CustomStartCap = GraphicsFactory.CustomArrowCap;
            this.m_pen.CustomEndCap = GraphicsFactory.CustomArrowCap;

            float centerx = (float)vh.XPositionToPixel(m_arc.CenterX);
            float centery = (float)vh.YPositionToPixel(m_arc.CenterY);

            PointD startPoint = m_arc.StartPoint;
            float startX = (float)vh.XPositionToPixel(startPoint.X);
            float startY = (float)vh.YPositionToPixel(startPoint.Y);

            PointD endPoint = m_arc.EndPoint;
            float endationX = (float)vh.XPositionToPixel(endPoint.X);
            float endationY = (float)vh.YPositionToPixel(endPoint.Y);

            // Marker size follows the horizontal pixel distance from centre to end point: a
            // distance of 100 gives delta 10 and w 20, so the marker appears only once that
            // distance exceeds 40 pixels.
            var maxX = System.Math.Abs(endationX - centerx);
            var delta = maxX * 0.1f;
            var w = delta * 2.0f;
            if (w > 8.0f)
            {
                if (drawer.SweepAngle > 70.0f)
                {
                    gfx.DrawArc(m_pen, centerx - delta, centery - delta, w, w, drawer.StartAngle,
                                drawer.SweepAngle);
                }
                else
                {
                    // This reduces to w / Width, so the chord joins the two radii at that fraction
                    // of their length; Width 200 and w 20 give 0.1.
                    float rate = (drawer.Width - (drawer.Width - w)) / drawer.Width;

                    float ax1 = (startX - centerx) * rate;
                    float ay1 = (startY - centery) * rate;

                    float ax2 = (endationX - centerx) * rate;
                    float ay2 = (endationY - centery) * rate;

                    ax1 += centerx;
                    ay1 += centery;

                    ax2 += centerx;
                    ay2 += centery;

                    gfx.DrawLine(m_pen, ax1, ay1, ax2, ay2);
                }
            }

            // Plain caps replace the arrow caps so the radius lines have no arrow heads.
            m_pen.StartCap = LineCap.NoAnchor;
            m_pen.EndCap = LineCap.NoAnchor;
            gfx.DrawLine(m_pen, centerx, centery, startX, startY);
            gfx.DrawLine(m_pen, centerx, centery, endationX, endationY);

            float orgx = centerx / 15.0f;
            float orgy = (centery + 10.0f) / 15.0f;
            Font font = GraphicsFactory.GetFont("Arial");

            this.m_brush.Color = m_pen.Color;
            // With the default prepend order the translation applies before the scale, so the text
            // origin lands at (centerx, centery + 10) in pixels with the font drawn 15 times
            // larger; ResetTransform then clears the whole transform on the Graphics.
            gfx.ScaleTransform(15.0f, 15.0f);
            gfx.TranslateTransform(orgx, orgy);
            gfx.DrawString(m_arc.SweepAngle.ToString("∠0.0˚"), font, m_brush, 0.0f, 0.0f);
            gfx.ResetTransform();
        }
    }
}
