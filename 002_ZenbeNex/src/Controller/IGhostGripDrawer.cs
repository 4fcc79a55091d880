/*
 * Draws and hit-tests the single size grip of a circle, a square centred on its rightmost point at
 * centre X plus radius.
 */
using System.Drawing;

using ZenbeNex.Kernel;
using ZenbeNex.View;

namespace ZenbeNex.Controller
{
    public class CircleGhostGripDrawer : GhostGripDrawer
    {
        // Constructors
        public CircleGhostGripDrawer()
            : base()
        {

        }
        // Interface IGhostGripDrawer
        public override void Draw(Graphics gfx, IViewHandler vh,
            Pen pen, Brush brush, bool draw, float tx, float ty, out HitGripCategory hgc)
        {
            // Both results are reset first, so a missing figure or one that is not a circle
            // reports None.
            hgc = HitGripCategory.None;
            this.m_hgc = HitGripCategory.None;

            if (this.Figure == null)
                return;

            ICircle circle = this.Figure as ICircle;
            if (circle == null)
                return;

            double x = circle.CenterX + circle.Radius;
            double y = circle.CenterY;
            float scrX = (float)vh.XPositionToPixel(x);
            float scrY = (float)vh.YPositionToPixel(y);

            // Shifts by half the grip size so the square is centred on that point.
            scrX = scrX - m_halfGripSize;
            scrY = scrY - m_halfGripSize;

            // With draw set to false, the grip is only hit-tested.
            if (draw)
                gfx.FillRectangle(brush, scrX, scrY, m_gripSize, m_gripSize);

            if (Hit(tx, ty, scrX, scrY))
                this.m_hgc = HitGripCategory.Size;

            hgc = this.m_hgc;
        }
    }
}
