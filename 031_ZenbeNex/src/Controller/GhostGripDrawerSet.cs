using ZenbeNex.View;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

using System.Drawing;

namespace ZenbeNex.Controller
{
#if DUPLICATE_COPY // LineSegmentGripGhostDrawer builds from 002_ZenbeNex/src/Controller/GhostGripDrawer.cs
    public class LineSegmentGripGhostDrawer : GhostGripDrawer
    {
        #region IGhostGripDrawer Members
        private PolyPointGhostGripDrawer m_ppg = new PolyPointGhostGripDrawer();

        /// <summary>
        /// Draws the handles and reports which one lies under the point (tx, ty). Passing
        /// draw=false only tests for a hit. Figures that are not line segments are handled as
        /// polypoints.
        /// </summary>
        public override void Draw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush, bool draw, float tx, float ty, out HitGripCategory hgc)
        {
            hgc = HitGripCategory.None;
            // Reset on each call, so the result describes only this pass.
            m_hgc = HitGripCategory.None;
            if (Figure == null) return;

            ILineSegment lse = Figure as ILineSegment;
            if (lse == null)
            {
                m_ppg.Figure = Figure;
                m_ppg.Draw(gfx, vh, pen, brush, draw, 
                    tx, ty, out hgc);
                // Takes the result from the polypoint drawer's HitGrip property, not from its out
                // value.
                hgc = m_ppg.HitGrip;
                return;
            }

            double x1 = lse.X1;
            double y1 = lse.Y1;
            double x2 = lse.X2;
            double y2 = lse.Y2;

            float px1 = (float)vh.XPositionToPixel(x1);
            float py1 = (float)vh.YPositionToPixel(y1);
            float px2 = (float)vh.XPositionToPixel(x2);
            float py2 = (float)vh.YPositionToPixel(y2);

            float cx = px1;
            float cy = py1;
            cx -= m_halfGripSize;
            cy -= m_halfGripSize;
            
            if (draw)
                gfx.FillRectangle(brush, cx, cy, m_gripSize, m_gripSize);

            if (Hit(tx, ty, cx, cy)) m_hgc = HitGripCategory.Size;

            cx = px2;
            cy = py2;
            cx -= m_halfGripSize;
            cy -= m_halfGripSize;
           
            if (draw)
                gfx.FillRectangle(brush, cx, cy, m_gripSize, m_gripSize);

            // Both ends report the same Size category. Neither check clears an earlier hit, so a
            // miss on the second end keeps a hit on the first.
            if (Hit(tx, ty, cx, cy)) m_hgc = HitGripCategory.Size;

            hgc = m_hgc;                      
        }

        #endregion
    }
#endif

#if DUPLICATE_COPY // NullGhostGripDrawer builds from 002_ZenbeNex/src/Controller/NullGhostGripDrawer.cs
    public class NullGhostGripDrawer : GhostGripDrawer
    {
        #region IGhostGripDrawer Members

        public override void Draw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush, bool draw, float tx, float ty, out HitGripCategory hgc)
        {
            hgc = HitGripCategory.None;
        }
        #endregion
    } 
#endif
   
    public class PolyPointGhostGripDrawer : GhostGripDrawer
    {
        #region IGripDrwaer

        public override void Draw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush, bool draw, float tx, float ty, out HitGripCategory hgc)
        {
            hgc = HitGripCategory.None;
            m_hgc = HitGripCategory.None;
            if (Figure == null) return;

            IPolyPoint pp = Figure as IPolyPoint;
            if (pp == null)
            {
                // A rich polyline exposes its points through BasePolyline rather than through
                // IPolyPoint itself.
                RichPolylineFigure rfg = Figure as RichPolylineFigure;
                if (rfg != null) pp = rfg.BasePolyline;
            }

            if (pp == null) return;

            int numPoint = pp.NumOfPoints;
            for (int i = 0; i < numPoint; i ++)
            {
                double x = pp.GetPointX(i);
                double y = pp.GetPointY(i);
                DrawRectangleGrip(gfx, vh, pen, brush, draw, x, y, tx, ty, HitGripCategory.Size);
            }

            hgc = m_hgc;
        }
        #endregion
    }
    
#if DUPLICATE_COPY // RectGhostGripDrawer builds from 002_ZenbeNex/src/Controller/RectGhostGripDrawer.cs
    public class RectGhostGripDrawer : GhostGripDrawer
    {
         private RectangleFigure m_drawRect = new RectangleFigure(0, 0, 0, 0);

        #region IGripDrwaer

        /// <summary>
        /// For figures that are not rectangles, the handles go on the corners of the fit box.
        /// </summary>
        public override void Draw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush, bool draw, float tx, float ty, out HitGripCategory hgc)
        {
            hgc = HitGripCategory.None;
            m_hgc = HitGripCategory.None;
            if (Figure == null) return;

            IRect rfg = Figure as IRect;
            if (rfg == null)
            {
                IRectangle2D rtg = Figure.FitBox;
                m_drawRect.X1 = rtg.Left;
                m_drawRect.X2 = rtg.Right;
                // Y1 is set to the bottom and Y2 to the top, which matches the rectangle
                // convention where Y2 is the top edge.
                m_drawRect.Y1 = rtg.Bottom;
                m_drawRect.Y2 = rtg.Top;
                DrawRect(m_drawRect, gfx, vh, pen, brush, draw, tx, ty);
                hgc = m_hgc;
                return;
            }

            IPolygonBoundary gn = Figure as IPolygonBoundary;
            if (gn != null)
            {
                // Only a positive rotation uses the polygon corners; an angle of 0 or below uses
                // the axis-aligned bounds.
                if (Figure.RotationAngle > 0.0)
                {
                    DrawPolygon(gn, gfx, vh, pen, brush, draw, tx, ty);
                    hgc = m_hgc;
                    return;
                }
            }

            DrawRect(rfg, gfx, vh, pen, brush, draw, tx, ty);
            hgc = m_hgc;            
        }

        private void DrawPolygon(IPolygonBoundary p, Graphics gfx, IViewHandler vh, Pen pen, Brush brush, bool draw, float tx, float ty)
        {
            PointD[] pd = p.BoundaryPolygon.Points;
            int n = pd.Length;

            // Maps polygon corner order to categories. A polygon with more than four points would
            // run past the end of this table.
            var hitCategories = new[]
            {
                HitGripCategory.SizeToplLeft,
                HitGripCategory.SizeTopRight,
                HitGripCategory.SizeBottomRight,
                HitGripCategory.SizeBottomLeft
            };
            
            for (int i = 0; i < n; ++i)
            {
                float x = (float)vh.XPositionToPixel(pd[i].X);
                float y = (float)vh.YPositionToPixel(pd[i].Y);
                x -= m_halfGripSize;
                y -= m_halfGripSize;

                if (draw)
                    gfx.FillRectangle(brush, x, y, m_gripSize, m_gripSize);

                // When handles overlap, the later corner wins because each hit overwrites the one
                // before.
                if (Hit(tx, ty, x, y)) m_hgc = hitCategories[i];
            }
        }

        private void DrawRect(IRect rect, Graphics gfx, IViewHandler vh, Pen pen, Brush brush, bool draw, float tx, float ty)
        {
            double x1 = rect.X1;
            double x2 = rect.X2;
            double y2 = rect.Y2;
            double y1 = rect.Y1;
            float px1 = (float)vh.XPositionToPixel(x1);
            float px2 = (float)vh.XPositionToPixel(x2);
            float py2 = (float)vh.YPositionToPixel(y2);
            float py1 = (float)vh.YPositionToPixel(y1);

            float cx = px1;
            // Y2 is taken as the top, so the first handle is the top-left one. The handles go
            // round clockwise and reuse cx and cy from the step before.
            float cy = py2;
            cx -= m_halfGripSize;
            cy -= m_halfGripSize;
           
            if (draw)
                gfx.FillRectangle(brush, cx, cy, m_gripSize, m_gripSize);

            if (Hit(tx, ty, cx, cy) ) m_hgc = HitGripCategory.SizeToplLeft;

            cx = px2;           
            cx -= m_halfGripSize;            

            if (draw)
                gfx.FillRectangle(brush, cx, cy, m_gripSize, m_gripSize);
                
            if (Hit(tx, ty, cx, cy)) m_hgc = HitGripCategory.SizeTopRight;
            
            // BottomRight
            cy = py1;
            cy -= m_halfGripSize;
            if (draw)
                gfx.FillRectangle(brush, cx, cy, m_gripSize, m_gripSize);

            if (Hit(tx, ty, cx, cy)) m_hgc = HitGripCategory.SizeBottomRight;
            
            cx = px1;       
            cx -= m_halfGripSize;                    
            
            if (draw)
                gfx.FillRectangle(brush, cx, cy, m_gripSize, m_gripSize);

            if (Hit(tx, ty, cx, cy)) m_hgc = HitGripCategory.SizeBottomLeft;         
        }
        #endregion
    }
#endif
}
