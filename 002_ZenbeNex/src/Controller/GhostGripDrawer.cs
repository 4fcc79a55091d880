/*
 * Draws square grip handles at figure points in screen pixels and, in the same pass, records which
 * grip, if any, contains a test point. Each grip routine converts a world coordinate to pixels,
 * centres a 12-pixel square on it, fills it only when asked, and stores its category when the test
 * point falls inside. The line-segment drawer resets the hit state, handles the two endpoints
 * itself, and hands any other figure to a poly-point drawer whose result it copies back.
 */
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System;
using System.Drawing;
using System.Linq;

namespace ZenbeNex.Controller
{
    //fix size
    public abstract class GhostGripDrawer
    {
        /// <summary>
        /// Grip edge in pixels, fixed at 12; the half size is subtracted from a point's pixel
        /// position so the square is centred on it.
        /// </summary>
        protected readonly float m_gripSize;
        protected readonly float m_halfGripSize;
        /// <summary>
        /// Last grip category hit. DrawRectangleGrip only ever sets it, so a Draw override must
        /// reset it to None before testing grips, or a hit from an earlier pass would survive.
        /// </summary>
        protected HitGripCategory m_hgc;
        /// <summary>
        /// Reused by Hit on every test instead of building a new rectangle each time.
        /// </summary>
        private RectangleF m_hitRect;

        private IFigure cm;

        public abstract void Draw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush, bool draw, float tx, float ty, out HitGripCategory hgc);

        protected GhostGripDrawer()
        {
            m_gripSize = 12f;
            m_halfGripSize = m_gripSize / 2f;
            m_hitRect = new RectangleF();
            m_hgc = HitGripCategory.None;
        }

        public IFigure Figure
        {
            get { return cm; }
            set
            {
                cm = value;
            }
        }

        /// <summary>
        /// Example: a point mapping to pixel (100, 50) gives a square at left 94, top 44, 12 by 12,
        /// and a test point (105, 55) lies inside it, so hgc is stored. Hit testing runs even when
        /// draw is false, so callers can probe grips without painting.
        /// </summary>
        protected void DrawRectangleGrip(Graphics gfx, IViewHandler vh, Pen pen, Brush brush, bool draw, double cx, double cy, float tx, float ty, HitGripCategory hgc)
        {
            float l = (float)vh.XPositionToPixel(cx);
            float t = (float)vh.YPositionToPixel(cy);
            l = l - m_halfGripSize;
            t = t - m_halfGripSize;
            if (draw)
                gfx.FillRectangle(brush, l, t, m_gripSize, m_gripSize);
            if (this.Hit(tx, ty, l, t))
                m_hgc = hgc;
        }

        protected void DrawRectangleGrip(Graphics gfx, IViewHandler vh, Pen pen, Brush brush, bool draw, PointD centerPoint, float tx, float ty, HitGripCategory hgc)
        {
            this.DrawRectangleGrip(gfx, vh, pen, brush, draw, centerPoint.X, centerPoint.Y, tx, ty, hgc);
        }

        public HitGripCategory HitGrip { get { return m_hgc; } }

        /// <summary>
        /// RectangleF.Contains includes the left and top edges but excludes the right and bottom
        /// ones, so for l = 94 the accepted x range is 94 up to, but not including, 106.
        /// </summary>
        protected bool Hit(float tx, float ty, float l, float t)
        {
            m_hitRect.X = l;
            m_hitRect.Y = t;
            m_hitRect.Width = m_gripSize;
            m_hitRect.Height = m_gripSize;
            return m_hitRect.Contains(tx, ty);
        }

    }
    public class LineSegmentGripGhostDrawer : GhostGripDrawer
    {
        public LineSegmentGripGhostDrawer() : base() { }

        private PolyPointGhostGripDrawer m_ppg = new PolyPointGhostGripDrawer();

        #region MethodForDraw
        /// <summary>
        /// Both the output and the field start as None, so missing every grip reports None.
        /// </summary>
        public override void Draw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush, bool draw, float tx, float ty, out HitGripCategory hgc)
        {
            hgc = HitGripCategory.None;
            m_hgc = HitGripCategory.None;
            if (this.Figure == null) return;

            var line = this.Figure as ILineSegment;
            if (line == null)
            {
                // Figures that are not segments go to the poly-point drawer, and its HitGrip
                // property then overrides whatever its out argument returned.
                m_ppg.Figure = this.Figure;
                m_ppg.Draw(gfx, vh, pen, brush, draw, tx, ty, out hgc);
                hgc = m_ppg.HitGrip;
            }
            else
            {
                double x1 = line.X1;
                double y1 = line.Y1;
                double x2 = line.X2;
                double y2 = line.Y2;

                float px1 = (float)vh.XPositionToPixel(x1);
                float py1 = (float)vh.YPositionToPixel(y1);
                float px2 = (float)vh.XPositionToPixel(x2);
                float py2 = (float)vh.YPositionToPixel(y2);
                float l, t;
                l = px1 - m_halfGripSize;
                t = py1 - m_halfGripSize;
                if (draw) gfx.FillRectangle(brush, l, t, m_gripSize, m_gripSize);
                // Either endpoint reports Size. When both squares contain the point, as on a very
                // short segment, the result is the same.
                if (this.Hit(tx, ty, l, t)) m_hgc = HitGripCategory.Size;

                l = px2 - m_halfGripSize;
                t = py2 - m_halfGripSize;
                if (draw) gfx.FillRectangle(brush, l, t, m_gripSize, m_gripSize);
                if (this.Hit(tx, ty, l, t)) m_hgc = HitGripCategory.Size;

                hgc = m_hgc;
            }

        }
        #endregion

    }
}
