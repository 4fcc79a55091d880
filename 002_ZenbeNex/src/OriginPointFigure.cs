/*
 * Draws a point figure in red with an extra circle around it. The circle's position and size come
 * from DrawingConverter for the current view handler, and it is used in both normal and hit-test
 * drawing. Copies keep the position, category and stroke style.
 */
using WW.Cad.Model.Entities;
using Lemonade.Mathmatics;
using ZenbeNex.View;
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Geometry.Graphic; (no file declares this namespace)
using System.Drawing;
using ZenbeNex.Kernel;

namespace ZenbeNex
{
    public class OriginPointFigure : PointFigure
    {
        public OriginPointFigure(double x, double y) 
            : base(x, y)
        {
            // Red is only the default; SetStrokeStyle on a copy replaces it with the source
            // figure's stroke.
            StrokeColor = System.Drawing.Color.Red;
        }
        public OriginPointFigure(PointD point) : this(point.X, point.Y) { }
        public OriginPointFigure(Vector2D point) : this(point.X, point.Y) { }
        public OriginPointFigure() : this(0, 0) { }

        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            base.Draw(viewInfo, vh);
            // The circle is drawn after the base point, using the same stroke.
            var cd = DrawingConverter.GetOriginCircleDrawer(this, vh);
            viewInfo.RenderGraphics.DrawEllipse(viewInfo.Stroke, cd.X, cd.Y, cd.Diameter, cd.Diameter);
        }

        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            // Hit-test drawing paints the base figure's highlight and then the circle with the
            // given pen.
            base.HighlightDraw(gfx, vh, pen, brush);

            var cd = DrawingConverter.GetOriginCircleDrawer(this, vh);
            gfx.DrawEllipse(pen, cd.X, cd.Y, cd.Diameter, cd.Diameter);
        }
        public override IFigure Copy()
        {
            OriginPointFigure o = new OriginPointFigure(X, Y);
            o.Category = Category;
            
            // Category and stroke are copied explicitly, because the constructor sets only the
            // position and the red default.
            o.SetStrokeStyle(this);
            return o;
        }
    }
}
