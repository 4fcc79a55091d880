/*
 * A point figure drawn with a red stroke and an extra circle from GetOriginCircleDrawer. Every
 * constructor chains to the (x, y) one, so the red stroke is always set.
 */
using System.Drawing;
using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace ZenbeNex
{
    /// <summary>
    /// A kind of point element which has a unique property, which is originality.
    /// There is only one point having a originality.
    /// </summary>
    public class OriginPointFigure : PointFigure
    {
        public OriginPointFigure(double x, double y)
            : base(x, y)
        {
            StrokeColor = Color.Red;
        }

        public OriginPointFigure(PointD point)
            : this(point.X, point.Y)
        {
            
        }

        public OriginPointFigure(Vector2D point)
            : this(point.X, point.Y)
        {
            
        }

        public OriginPointFigure()
            : this(0, 0)
        {

        }

        #region Drawing

        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            // The base point is drawn first, so the circle lands on top of it.
            base.Draw(viewInfo, vh);

            CircleDrawer cd = DrawingConverter.GetOriginCircleDrawer(this, vh);
            viewInfo.RenderGraphics.DrawEllipse(viewInfo.Stroke, cd.X, cd.Y, cd.Diameter, cd.Diameter);
        }

        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            // Uses the base highlight outline rather than the base hit-test fill, plus the circle
            // outlined with the pen. The brush is unused.
            base.HighlightDraw(gfx, vh, pen, brush);

            CircleDrawer cd = DrawingConverter.GetOriginCircleDrawer(this, vh);
            gfx.DrawEllipse(pen, cd.X, cd.Y, cd.Diameter, cd.Diameter);
        }

        #endregion

        public override IFigure Copy()
        {
            // The constructor sets red first; SetStrokeStyle then copies this figure's style over
            // it.
            OriginPointFigure clone = new OriginPointFigure(X, Y);
            clone.Category = this.Category;
            clone.SetStrokeStyle(this);
            return clone;
        }
    }
}
