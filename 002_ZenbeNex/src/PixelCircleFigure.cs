/*
 * Represents a circle whose center lives in model coordinates but whose radius is a fixed size in
 * screen pixels, so it keeps the same on-screen size at any zoom. Drawing and hit testing convert
 * only the center through the view handler and use Radius directly as pixels. Because the radius
 * has no model-space size, the bounding boxes are just a small square of GeomDefine.MinDimension
 * around the center. Mirror, scale and rotate each move only the center and build a new figure
 * with the same pixel radius and copied stroke style. The four public properties are serialized
 * through opt-in JSON and MessagePack members 10 to 13.
 */
using System;
using System.Linq;
using System.Drawing;

using ZenbeNex;
using ZenbeNex.View;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)

using Newtonsoft.Json;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

using MsgPack.Serialization;


namespace ZenbeNex
{
    /// <summary>
    /// 픽셀 좌표계로 생성되는 원이다.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class PixelCircleFigure : BaseFigure, ICircle, ICenter, IVisible
    {
        /// <summary>
        /// Center X in model coordinates, turned into a screen pixel by XPositionToPixel whenever
        /// the circle is drawn or hit tested.
        /// </summary>
        [JsonProperty]
        [MessagePackMember(10)]
        public double CenterX
        {
            get { return m_centerX; }
            set { m_centerX = value; }
        }
        private double m_centerX;

        [JsonProperty]
        [MessagePackMember(11)]
        public double CenterY
        {
            get { return m_centerY; }
            set { m_centerY = value; }
        }
        private double m_centerY;

        /// <summary>
        /// Radius in screen pixels, never converted by the view handler, so zooming does not change
        /// the drawn size.
        /// </summary>
        [JsonProperty]
        [MessagePackMember(12)]
        public double Radius
        {
            get { return m_radius; }
            set { m_radius = value; }
        }
        private double m_radius;

        /// <summary>
        /// When false, Draw returns at once, before touching the shared stroke.
        /// </summary>
        [JsonProperty]
        [MessagePackMember(13)]
        public bool CanSee
        {
            get { return m_bCanSee; }
            set { m_bCanSee = value; }
        }
        private bool m_bCanSee;

        /// <summary>
        /// 픽셀방식의 원을 표시한다.
        /// 픽셀의 반지름 만큼의 원이 표시된다.
        /// </summary>
        /// <param name="pixelRadius">픽셀 크기를 입력하면 표시된다.</param>
        public PixelCircleFigure(double x, double y, double pixelRadius)
        {
            CenterX = x;
            CenterY = y;
            Radius = pixelRadius;
            CanSee = true;
            // The boxes cover only a 2 * MinDimension square around the center, because a pixel
            // radius has no fixed size in model units.
            double minDim = GeomDefine.MinDimension;
            FitBox = new Rectangle2D(x - minDim, y - minDim, minDim * 2, minDim * 2);
            VisibleBox= new Rectangle2D(FitBox);
            // Same value GeomType returns.
            Category = -82;
        }
        public PixelCircleFigure(PointD point, double pixelRadius)
            : this(point.X, point.Y, pixelRadius)
        { }
        public PixelCircleFigure(Vector2D point, double pixelRadius)
            : this(point.X, point.Y, pixelRadius)
        { }

        /// <summary>
        /// Leaves CanSee at its default false and does not set the boxes; SetBoundBoxes builds them
        /// from the center.
        /// </summary>
        public PixelCircleFigure()
        {
            Category = -82;
        }
        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            if (!CanSee) return;

            // Copies this figure's stroke settings into the view's shared pen, then draws the
            // outline through HighlightDraw with no brush.
            viewInfo.Stroke.Color = StrokeColor;
            viewInfo.Stroke.Width = StrokeThickness;
            viewInfo.Stroke.DashStyle = StrokeDashStyle;
            HighlightDraw(viewInfo.RenderGraphics, vh, viewInfo.Stroke, null);
        }
        public override void HighlightDraw(System.Drawing.Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            //원을 만들기 위한 중점 설정
            float x = (float)vh.XPositionToPixel(CenterX);
            float y = (float)vh.YPositionToPixel(CenterY);

            // Turns center and radius into the bounding square DrawEllipse expects; for a pixel
            // center (100, 50) and Radius 5 the square starts at (95, 45) and is 10 by 10.
            float ro = (float)(x - Radius);
            float rt = (float)(y - Radius);
            float rs = (float)(Radius * 2);
            gfx.DrawEllipse(pen, ro, rt, rs, rs);
        }

        public override void HitTestDraw(System.Drawing.Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            float x = (float)vh.XPositionToPixel(CenterX);
            float y = (float)vh.YPositionToPixel(CenterY);

            float ro = (float)(x - Radius);
            float rt = (float)(y - Radius);
            float rs = (float)(Radius * 2);
            gfx.DrawEllipse(pen, ro, rt, rs, rs);

            // Adds a filled square of side 1.2 * Radius, drawn only when 0.6 * Radius is over 1
            // pixel; with Radius 5 it is 6 by 6 at (x - 3, y - 3).
            float circleRadius = (float)(Radius * 0.6);
            if (circleRadius > 1)
            {
                gfx.FillRectangle(brush, x - circleRadius, y - circleRadius, circleRadius * 2, circleRadius * 2);
            }
        }

        /// <summary>
        /// Always reports the center as the snap point and writes it into x and y even when the
        /// rectangle does not contain it.
        /// </summary>
        public override bool IsPointInSnapRectangle(IRectangle2D rect, ref double x, ref double y, ref SnapPointCategory snapCatg)
        {
            snapCatg = SnapPointCategory.Center;
            x = CenterX;
            y = CenterY;
            return rect.Contains(x, y);
        }


        public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
        {
            return HitTest(hitInfo.ScreenPoint, vh);
        }
        public bool HitTest(Point point, IViewHandler vh)
        {
            double x = vh.XPositionToPixel(CenterX);
            double y = vh.YPositionToPixel(CenterY);
            // Works in screen pixels and accepts points up to 3 pixels beyond the radius.
            return GeometryUtil.IsPointInCircle(point.X, point.Y, x, y, Radius + 3);
        }

        public override IFigure Copy()
        {
            // Built through the main constructor, so the copy gets fresh boxes and CanSee set to
            // true.
            PixelCircleFigure figure = new PixelCircleFigure(CenterX, CenterY, Radius);
            figure.Category = -82;
            figure.SetStrokeStyle(this);
            return figure;
        }
        public override IFigure MirrorX(double baseY)
        {
            return Mirror(Axis.X, baseY);
        }
        public override IFigure MirrorY(double baseX)
        {
            return Mirror(Axis.Y, baseX);
        }
        /// <summary>
        /// Only the center is flipped about the base line; the pixel radius carries over unchanged,
        /// and null is returned when the flip helper returns null.
        /// </summary>
        public override IFigure Mirror(Axis axis, double baseValue)
        {
            PointD[] ps = new PointD[] { new PointD(CenterX, CenterY) };
            PointD[] cs = axis == Axis.X ? GeometryUtil.GetFlipPointsByAxisX(ps, baseValue) : GeometryUtil.GetFlipPointsByAxisY(ps, baseValue);
            if (cs == null) return null;
            double cx = cs[0].X;
            double cy = cs[0].Y;
            PixelCircleFigure figure = new PixelCircleFigure(cx, cy, Radius);
            figure.Category = this.Category;
            figure.SetStrokeStyle(this);
            return figure;
        }
        /// <summary>
        /// Scales the center's position about the given point but keeps the pixel radius, since a
        /// screen-size circle does not grow with the model.
        /// </summary>
        public override IFigure ScaleAt(double factor, PointD at)
        {
            PointD[] cs = GeometryUtil.GetScaleAtPoints(new PointD[] { new PointD(CenterX, CenterY) }, factor, at);
            PixelCircleFigure figure = new PixelCircleFigure(cs[0].X, cs[0].Y, Radius);
            figure.Category = this.Category;
            figure.SetStrokeStyle(this);
            return figure;
        }
        /// <summary>
        /// Rotating a circle changes only where its center ends up.
        /// </summary>
        public override IFigure RotateAt(double angle, PointD at)
        {
            PointD np = GeometryUtil.GetRotatePointByAngle(at, new PointD(CenterX, CenterY), angle);
            PixelCircleFigure figure = new PixelCircleFigure(np.X, np.Y, Radius);
            figure.Category = this.Category;
            figure.SetStrokeStyle(this);
            return figure;
        }

        public override bool IsSameGeometry(IFigure other)
        {
            PixelCircleFigure figure = other as PixelCircleFigure;
            if (figure == null) return false;

            // The comparer's parameter count is set before the three value pairs are added, and
            // Equals then compares the pairs.
            GeomParamComparer.NumOfParameter = 3;
            GeomParamComparer.AddCompareParameter(0, CenterX, figure.CenterX);
            GeomParamComparer.AddCompareParameter(1, CenterY, figure.CenterY);
            GeomParamComparer.AddCompareParameter(2, Radius, figure.Radius);

            return GeomParamComparer.Equals();
        }
        /// <summary>
        /// Copies only center, radius and rotation angle from another PixelCircleFigure; any other
        /// figure type leaves this one unchanged.
        /// </summary>
        public override void Save(IFigure figure)
        {
            PixelCircleFigure target = figure as PixelCircleFigure;
            if (target == null) return;
            this.CenterX = target.CenterX;
            this.CenterY = target.CenterY;
            this.Radius = target.Radius;
            this.RotationAngle = target.RotationAngle;
        }

        public override void Move(Vector2D delta)
        {
            // The base move runs first, then the center shifts by the same delta.
            base.Move(delta);

            CenterX += delta.X;
            CenterY += delta.Y;
        }
        /// <summary>
        /// Rebuilds the MinDimension square around the current center.
        /// </summary>
        public override void SetBoundBoxes()
        {
            double minDim = GeomDefine.MinDimension;
            double cx = CenterX;
            double cy = CenterY;
            FitBox = new Rectangle2D(cx - minDim, cy - minDim, minDim * 2, minDim * 2);
            VisibleBox = new Rectangle2D(FitBox);
        }
        public override int GeomType => -82;
    }
}
