/*
 * Draws four square corner grips for a figure's ghost and reports which grip, if any, contains the
 * test point tx, ty. Figures that are not IRect use their axis-aligned FitBox. IRect figures that
 * also expose a boundary polygon and have a positive rotation use the polygon's corners. All other
 * IRect figures use X1, X2, Y1 and Y2. The field m_hgc is reset at the start of each Draw and
 * overwritten by every grip hit, so where grips overlap the last one tested wins. Passing draw as
 * false runs the hit test without painting.
 */
using System.Drawing;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace ZenbeNex.Controller
{
    /// <summary>
    /// Represents a rectangle ghost grip drawer.
    /// </summary>
    public class RectGhostGripDrawer : GhostGripDrawer
    {
        /// <summary>
        /// Scratch rectangle for the FitBox case, overwritten on each Draw instead of being
        /// allocated per call.
        /// </summary>
        RectangleFigure m_drawRect = new RectangleFigure(0, 0, 0, 0);
        // Draw rect ghost grip on actual graphics
        /// <summary>
        /// Draw.
        /// </summary>
        public override void Draw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush, bool draw, float tx, float ty,out HitGripCategory hgc)
        {
            // Both results are reset first, so the early return for a null Figure reports None.
            hgc = HitGripCategory.None;
            m_hgc = HitGripCategory.None;
            if (Figure == null) return;
            IRect rect = Figure as IRect;
            if (rect == null)
            {
                // 默认走AABB逻辑，便于支持更多类型的图上
                IRectangle2D aabbRect = Figure.FitBox;
                m_drawRect.X1 = aabbRect.Left;
                m_drawRect.X2 = aabbRect.Right;
                // Y1 takes Bottom and Y2 takes Top, matching DrawRect, which places the top grips
                // at Y2.
                m_drawRect.Y1 = aabbRect.Bottom;
                m_drawRect.Y2 = aabbRect.Top;
                DrawRect(m_drawRect, gfx, vh, pen, brush, draw, tx, ty);
                hgc = m_hgc;
            }
            else
            {
                IPolygonBoundary polygonBoundary = Figure as IPolygonBoundary;
                if (polygonBoundary!= null)
                {
                    // Only strictly positive angles take the polygon path; zero or negative angles
                    // fall back to the IRect corners.
                    if (Figure.RotationAngle > 0)
                    {
                        DrawPolygon(polygonBoundary,gfx, vh, pen, brush, draw, tx, ty);
                        // angle, AABB包围盒中获取的相对坐标系不是围绕本身旋转后获取的结果
                        hgc = m_hgc;
                        return;
                    }
                }
                DrawRect(rect, gfx, vh, pen, brush, draw, tx, ty);
                hgc = m_hgc;
            }
        }
        
        private void DrawPolygon(IPolygonBoundary p, Graphics gfx, IViewHandler vh, Pen pen, Brush brush, bool draw,
            float tx, float ty)
        {
            PointD[] points = p.BoundaryPolygon.Points;
            int len = points.Length;
            // Grips are labelled by vertex index: 0 top-left, 1 top-right, 2 bottom-right, 3
            // bottom-left. The polygon is therefore expected to list at most four points in that
            // order.
            HitGripCategory[] hgcs = new[]
            {
                HitGripCategory.SizeToplLeft, HitGripCategory.SizeTopRight, HitGripCategory.SizeBottomRight,
                HitGripCategory.SizeBottomLeft
            };
            for (int i = 0; i < len; i++)
            {
                float x = (float) vh.XPositionToPixel(points[i].X);
                float y = (float) vh.YPositionToPixel(points[i].Y);
                // Shifting by half a grip centres the square on the corner pixel. With a grip size
                // of 6, a corner at (100, 50) gives a square starting at (97, 47).
                x = x - m_halfGripSize;
                y = y - m_halfGripSize;
                if (draw) gfx.FillRectangle(brush, x, y, m_gripSize, m_gripSize);
                if (Hit(tx, ty, x, y)) m_hgc = hgcs[i];
            }
        }
        private void DrawRect(IRect rect, Graphics gfx, IViewHandler vh, Pen pen, Brush brush, bool draw, float tx, float ty)
        {
            double x1 = rect.X1;
            double x2 = rect.X2;
            double y2 = rect.Y2;
            double y1 = rect.Y1;
            float ppx1 = (float)vh.XPositionToPixel(x1);
            float ppx2 = (float)vh.XPositionToPixel(x2);
            float ppy2 = (float)vh.YPositionToPixel(y2);
            float ppy1 = (float)vh.YPositionToPixel(y1);

            // The corners are visited top-left, top-right, bottom-right, bottom-left. tempx and
            // tempy are reused, so each step changes only one coordinate.
            float tempx = ppx1;
            float tempy = ppy2;
            // top left
            tempx = tempx - m_halfGripSize;
            tempy = tempy - m_halfGripSize;
            if (draw) gfx.FillRectangle(brush, tempx, tempy, m_gripSize, m_gripSize);
            if (Hit(tx, ty, tempx, tempy)) m_hgc = HitGripCategory.SizeToplLeft;
            // top right
            tempx = ppx2;
            tempx = tempx - m_halfGripSize;
            if (draw) gfx.FillRectangle(brush, tempx, tempy, m_gripSize, m_gripSize);
            if (Hit(tx, ty, tempx, tempy)) m_hgc = HitGripCategory.SizeTopRight;


            // bottom right
            tempy = ppy1;
            tempy = tempy - m_halfGripSize;
            if (draw) gfx.FillRectangle(brush, tempx, tempy, m_gripSize, m_gripSize);
            if (Hit(tx, ty, tempx, tempy)) m_hgc = HitGripCategory.SizeBottomRight;

            // bottom left
            tempx = ppx1;
            tempx = tempx - m_halfGripSize;
            if (draw) gfx.FillRectangle(brush, tempx, tempy, m_gripSize, m_gripSize);
            if (Hit(tx, ty, tempx, tempy)) m_hgc = HitGripCategory.SizeBottomLeft;
        }

    }
}
