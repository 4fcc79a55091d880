/*
 * Draws the four corner grips of a figure's bounding box and reports which grip lies under a test
 * point. Draw copies the figure's fit box into a reused rectangle. DrawRect turns its corners into
 * pixels, paints each grip when draw is true and hit-tests it with the inherited Hit helper. It
 * leaves the result in the shared m_hgc field, which Draw hands back.
 */
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using System.Drawing;

namespace CircuitDesignPresentor.CAD
{
    public class JackGhostDrawer : GhostGripDrawer
    {
        RectangleFigure m_drawRect = new RectangleFigure(0, 0, 0, 0);

        #region
        public JackGhostDrawer()
        {

        }
        #endregion

        public override void Draw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush, bool draw, float tx, float ty, out HitGripCategory hgc)
        {
            // Both outputs start at NONE, so a missing figure or a miss reports no grip.
            hgc = HitGripCategory.NONE;
            m_hgc = HitGripCategory.NONE;

            if (Figure == null)
                return;

            IRectangle2D rect = Figure.FitBox;

            double left = rect.Left;
            double right = rect.Right;
            double bottom = rect.Bottom;
            double top = rect.Top;

            m_drawRect.X1 = left;
            m_drawRect.X2 = right;
            m_drawRect.Y1 = bottom;
            m_drawRect.Y2 = top;
            
                DrawRect(m_drawRect, gfx, vh, pen, brush, draw, tx, ty);
          

            hgc = m_hgc;
            return;
        }

        private void DrawRect(IRect rect, Graphics gfx, IViewHandler vh, Pen pen, Brush brush, bool draw, float tx, float ty)
        {
            double left = rect.X1;
            double right = rect.X2;
            double top = rect.Y2;
            double bottom = rect.Y1;

            float pixelLeft = (float)vh.XPositionToPixel(left);
            float pixelRight = (float)vh.XPositionToPixel(right);
            float pixelTop = (float)vh.YPositionToPixel(top);
            float pixelBottom = (float)vh.YPositionToPixel(bottom);

            float pixelX = pixelLeft;
            float pixelY = pixelTop;

            // Offsetting by the half grip size centers each square on its corner; e.g. with sizes
            // 8 and 4, a corner at pixel (100, 50) gives a square from (96, 46) to (104, 54).
            pixelX = pixelX - m_halfGripSize;
            pixelY = pixelY - m_halfGripSize;

            if (draw)
                gfx.FillRectangle(brush, pixelX, pixelY, m_gripSize, m_gripSize);
            // Grips are tested left-top, right-top, right-bottom, left-bottom, and each match
            // overwrites m_hgc, so where squares overlap the last match wins.
            if (Hit(tx, ty, pixelX, pixelY))
                m_hgc = HitGripCategory.LEFT_TOP;

            // pixelY still holds the top row here; later the bottom row carries over from the
            // right-bottom grip to the last one.
            pixelX = pixelRight;
            pixelX = pixelX - m_halfGripSize;
            if (draw)
                gfx.FillRectangle(brush, pixelX, pixelY, m_gripSize, m_gripSize);
            if (Hit(tx, ty, pixelX, pixelY))
                m_hgc = HitGripCategory.RIGHT_TOP;

            pixelY = pixelBottom;
            pixelY = pixelY - m_halfGripSize;
            if (draw)
                gfx.FillRectangle(brush, pixelX, pixelY, m_gripSize, m_gripSize);
            if (Hit(tx, ty, pixelX, pixelY))
                m_hgc = HitGripCategory.RIGHT_BOTTOM;

            pixelX = pixelLeft;
            pixelX = pixelX - m_halfGripSize;
            if (draw)
                gfx.FillRectangle(brush, pixelX, pixelY, m_gripSize, m_gripSize);
            if (Hit(tx, ty, pixelX, pixelY))
                m_hgc = HitGripCategory.LEFT_BOTTOM;
        }
    }
}
