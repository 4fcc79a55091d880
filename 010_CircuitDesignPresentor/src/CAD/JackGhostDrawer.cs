/*
 * Draws the four corner resize grips around a figure's fit box and reports which grip, if any,
 * lies under a test point. Draw copies the fit box into a reusable rectangle and hands it to
 * DrawRect. DrawRect converts the corners to pixels, paints each grip when asked, and records hits
 * in the inherited m_hgc field, which Draw then returns.
 */
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using System.Drawing;
using ZenbeNex.View;

namespace CircuitDesignPresentor.CAD
{
    public class JackGhostDrawer : GhostGripDrawer
    {
        /// <summary>
        /// Reused across Draw calls; its coordinates are overwritten each time.
        /// </summary>
        private RectangleFigure m_drawRect = new RectangleFigure(0, 0, 0, 0);

        public JackGhostDrawer()
        {
        }
        public override void Draw(Graphics gfx, IViewHandler vh,
                                                       Pen pen,
                                                       Brush brush,
                                                       bool draw,
                                                       float tx, float ty,
                                                       out HitGripCategory hgc)
        {
            // Both the out value and the inherited field are reset first, so a null figure or a
            // point away from every corner yields None instead of a stale category.
            hgc = HitGripCategory.None;
            m_hgc = HitGripCategory.None;

            if (Figure == null)
            {
                return;
            }

            IRectangle2D fitBox = Figure.FitBox;

            double left = fitBox.Left;
            double right = fitBox.Right;
            double bottom = fitBox.Bottom;
            double top = fitBox.Top;

            // Y1 takes the bottom and Y2 the top, matching how DrawRect reads them back.
            m_drawRect.X1 = left;
            m_drawRect.X2 = right;
            m_drawRect.Y1 = bottom;
            m_drawRect.Y2 = top;

            DrawRect(m_drawRect, gfx, vh, pen, brush, draw, tx, ty);

            hgc = m_hgc;
        }
        private void DrawRect(IRect rect, Graphics gfx, IViewHandler vh, Pen pen, Brush brush, bool draw, float tx, float ty)
        {
            double left = rect.X1;
            double right = rect.X2;
            double top = rect.Y2;
            double bottom = rect.Y1;

            // Upper left
            float gx1 = (float)vh.XPositionToPixel(left);
            float gx2 = (float)vh.XPositionToPixel(right);
            float gy1 = (float)vh.YPositionToPixel(top);
            float gy2 = (float)vh.YPositionToPixel(bottom);

            // Each grip square starts half a grip size up and left of its corner pixel. For
            // example, a corner at (100, 40) with m_halfGripSize 3 gives a square starting at (97,
            // 37). Corners run top-left, top-right, bottom-right, then bottom-left, each reusing
            // one coordinate from the one before, and a later hit overwrites an earlier one.
            float x = gx1;
            float y = gy1;
            x -= m_halfGripSize;
            y -= m_halfGripSize;
            if (draw) gfx.FillRectangle(brush, x, y, m_gripSize, m_gripSize);
            if (Hit(tx, ty, x, y))
                m_hgc = HitGripCategory.SizeToplLeft;

            // Upper right
            x = gx2;
            x -= m_halfGripSize;
            if (draw) gfx.FillRectangle(brush, x, y, m_gripSize, m_gripSize);
            if (Hit(tx, ty, x, y))
                m_hgc = HitGripCategory.SizeTopRight;

            // Lower right
            y = gy2;
            y -= m_halfGripSize;
            if (draw) gfx.FillRectangle(brush, x, y, m_gripSize, m_gripSize);
            if (Hit(tx, ty, x, y))
                m_hgc = HitGripCategory.SizeBottomRight;

            // Lower left
            x = gx1;
            x -= m_halfGripSize;
            if (draw) gfx.FillRectangle(brush, x, y, m_gripSize, m_gripSize);
            if (Hit(tx, ty, x, y))
                m_hgc = HitGripCategory.SizeBottomLeft;
        }
    }
}
