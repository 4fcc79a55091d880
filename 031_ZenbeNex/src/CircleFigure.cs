/*
 * Models a circle by its centre and radius, drawn and hit-tested through the view handler. The
 * constructors and SetBoundBoxes derive FitBox (the tight square around the circle) and VisibleBox
 * (FitBox scaled by GeomDefine.BoundBoxScale) from the centre and radius. HitTest uses VisibleBox
 * as a quick filter before the exact ring test. Copy, Mirror, ScaleAt and RotateAt never change
 * this figure: they transform only the centre (and the radius when scaling) and build a fresh
 * circle. That new circle carries over the stroke style, a non-empty string Tag and DataId.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using Newtonsoft.Json;
using System;

namespace ZenbeNex
{
    [JsonObject(MemberSerialization.OptIn)]
    public class CircleFigure : BaseFigure, ICircle, ICenter
    {
        /// <summary>
        /// The other constructors all funnel into this one, so every new circle has its Category,
        /// centre, radius and both bound boxes set before any other call.
        /// </summary>
        public CircleFigure(double cx, double cy, double radius)
        {
            Category = -96;
            CenterX = cx;
            CenterY = cy;
            Radius = radius;
            // For centre (5, 5) and radius 2 the corners passed in are (3, 3) and (7, 7), a square
            // with side equal to the diameter.
            FitBox = new Rectangle2D(GeometryUtil.GetFitBoundBox(cx - radius, cy - radius, cx + radius, cy + radius));
            VisibleBox = new Rectangle2D(FitBox);
            VisibleBox.Scale(GeomDefine.BoundBoxScale);
        }


        public CircleFigure(PointD centerPoint, double radius)
            : this(centerPoint.X, centerPoint.Y, radius)
        {
        }

        /// <summary>
        /// The circle must also implement ICenter, or the cast throws InvalidCastException before
        /// any field is set.
        /// </summary>
        public CircleFigure(ICircle circle)
            : this(((ICenter) circle).CenterX, ((ICenter) circle).CenterY, circle.Radius)
        {
        }

        /// <summary>
        /// Gives a zero-radius circle at the origin, whose bound boxes collapse to a point.
        /// </summary>
        public CircleFigure()
            : this(0, 0, 0)
        {
        }


        /// <summary>
        /// Circles smaller on screen than DrawingConverter.MinimumDrawDimension are skipped before
        /// the pen is configured, so tiny circles cost nothing to draw.
        /// </summary>
        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            CircleDrawer drawObj = DrawingConverter.GetCircleDrawer(this, vh);
            if (drawObj.Diameter < DrawingConverter.MinimumDrawDimension) return;
            SetPenProperties(viewInfo, vh);
            viewInfo.RenderGraphics.DrawEllipse(viewInfo.Stroke, drawObj.X, drawObj.Y, drawObj.Diameter, drawObj.Diameter);
        }

        public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            CircleDrawer drawObj = DrawingConverter.GetCircleDrawer(this, vh);
            if (drawObj.Diameter < DrawingConverter.MinimumDrawDimension) return;
            gfx.DrawEllipse(pen, drawObj.X, drawObj.Y, drawObj.Diameter, drawObj.Diameter);
        }

        /// <summary>
        /// Besides the outline, a one-pixel square is filled at the projected centre, so the centre
        /// also paints pixels in the hit-test drawing.
        /// </summary>
        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            HighlightDraw(gfx, vh, pen, brush);
            float x = (float) (vh.XPositionToPixel(CenterX));
            float y = (float) (vh.YPositionToPixel(CenterY));
            gfx.FillRectangle(brush, x - 0.5f, y - 0.5f, 1f, 1f);
        }

        /// <summary>
        /// Unlike Draw, there is no minimum-size check here, and it always returns true.
        /// </summary>
        public override bool PrintDraw(ViewInfo viewInfo, IViewHandler vh)
        {
            CircleDrawer drawObj = DrawingConverter.GetCircleDrawer(this, vh);
            SetPenProperties(viewInfo, vh);
            viewInfo.RenderGraphics.DrawEllipse(viewInfo.Stroke, drawObj.X, drawObj.Y, drawObj.Diameter,
                drawObj.Diameter);
            return true;
        }

        /// <summary>
        /// The centre is tried first and reported as Center; then come the four quadrant points, in
        /// the order top (y + r), bottom (y - r), left and right. The ref outputs hold the last
        /// point tried, even when false is returned.
        /// </summary>
        public override bool IsPointInSnapRectangle(IRectangle2D rect, ref double x, ref double y,
            ref SnapPointCategory snapCatg)
        {
            snapCatg = SnapPointCategory.Center;
            x = CenterX;
            y = CenterY;
            if (rect.Contains(x, y)) return true;

            // From here on a match is reported as Quad; on failure snapCatg also stays Quad.
            snapCatg = SnapPointCategory.Quad;
            y = CenterY + Radius;
            if (rect.Contains(x, y)) return true;
            y = CenterY - Radius;
            if (rect.Contains(x, y)) return true;
            x = CenterX - Radius;
            y = CenterY;
            if (rect.Contains(x, y)) return true;
            x = CenterX + Radius;
            // For centre (0, 0) and radius 5, a rectangle holding only (5, 0) fails the first four
            // checks and matches here with x = 5, y = 0.
            return rect.Contains(x, y);
        }

        public override PointD NearPoint(double x, double y)
        {
            PointD p = GeometryUtil.ClosestPointOnCircle(x, y, CenterX, CenterY, Radius);
            return p;
        }

        public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
        {
            if (!VisibleBox.Contains(hitInfo.WorldPointX, hitInfo.WorldPointY)) return false;
            // The VisibleBox check above only rejects far-away points cheaply; the ring test
            // decides the result.
            return HitTestByLimitRadius(hitInfo);
        }

        public override bool ClipTest(IRectangle2D clipRect, ref PointD[] clipRectPoints)
        {
            // When all four corners of the clip rectangle lie inside the circle, the whole
            // rectangle is inside it and does not reach the outline, so the test fails.
            bool blnLeftBelow = GeometryUtil.IsPointInCircle(clipRect.Left, clipRect.Bottom, CenterX, CenterY, Radius);
            bool blnRightUpper = GeometryUtil.IsPointInCircle(clipRect.Right, clipRect.Top, CenterX, CenterY, Radius);
            bool blnLeftUpper = GeometryUtil.IsPointInCircle(clipRect.Left, clipRect.Top, CenterX, CenterY, Radius);
            bool blnRightBelow = GeometryUtil.IsPointInCircle(clipRect.Right, clipRect.Bottom, CenterX, CenterY, Radius);
            if (blnLeftBelow & blnRightUpper & blnLeftUpper & blnRightBelow) return false;
            // The branches below find the rectangle's side or corner nearest the centre, treating
            // Top as the larger y, and compare its distance with the radius. Because the
            // comparison is strict, a rectangle that only touches the outline returns false.
            double squaredR = Radius*Radius;
            // 将像素视区的四角平移至圆心
            double left = clipRect.Left;
            double right = clipRect.Right;
            double bottom = clipRect.Bottom;
            double top = clipRect.Top;
            left -= CenterX;
            right -= CenterX;
            bottom -= CenterY;
            top -= CenterY;
            // Example: centre (0, 0), radius 5, rectangle x from -10 to -3 and y from -1 to 1. Not
            // all corners are inside, right = -3 < 0, and the y range spans the centre, so the
            // result is |-3| < 5, which is true.
            if (right < 0)
            {
                if (top < 0) return (right*right + top*top) < squaredR;
                if (bottom > 0) return (right*right + bottom*bottom) < squaredR;
                return Math.Abs(right) < Radius;
            }
            if (left > 0)
            {
                if (top < 0) return (left*left + top*top) < squaredR;
                if (bottom > 0) return (left*left + bottom*bottom) < squaredR;
                return left < Radius;
            }
            if (top < 0) return Math.Abs(top) < Radius;
            if (bottom > 0) return bottom < Radius;
            // All four translated edges straddle the centre, so the rectangle contains the centre;
            // the case where it is wholly inside the circle was already rejected above.
            return true;
        }

        /// <summary>
        /// Projects the cursor onto the circle along the angle from the centre, then checks whether
        /// the cursor lies in a collision square of the hit rectangle's width built around that
        /// projected point.
        /// </summary>
        protected bool HitTestByRotatePoint(HitTestInfo hitInfo)
        {
            double rad = GeometryUtil.GetRadian(hitInfo.WorldPointX - CenterX, hitInfo.WorldPointY - CenterY);
            double x = 0, y = 0;
            GeometryUtil.GetRotatePoint(CenterX, CenterY, Radius, rad, ref x, ref y);
            Rectangle2D rangeRect = GeometryUtil.GetPointCollisionRect(x, y, hitInfo.CollisionRectangle.Width);
            return rangeRect.Contains(hitInfo.WorldPointX, hitInfo.WorldPointY);
        }

        /// <summary>
        /// Accepts a point whose distance from the centre lies strictly between radius minus and
        /// radius plus the half-width of the collision rectangle. For radius 10 and half-width 2,
        /// distances from 8 to 12, both ends excluded, hit. When the radius is below the
        /// half-width, the lower bound is negative, so points near the centre hit as well.
        /// </summary>
        protected bool HitTestByLimitRadius(IHitTestInfo hitInfo)
        {
            double minRadius = (Radius - hitInfo.CollisionRectangle.HalfWidth);
            double maxRadius = (Radius + hitInfo.CollisionRectangle.HalfWidth);
            double distance = GeometryUtil.GetDistance(CenterX, CenterY, hitInfo.WorldPointX, hitInfo.WorldPointY);
            if (distance > minRadius && distance < maxRadius) return true;
            return false;
        }

        /// <summary>
        /// Category is set to the fixed value used by the constructor rather than copied; Tag is
        /// copied only when it is a non-empty string.
        /// </summary>
        public override IFigure Copy()
        {
            CircleFigure fig = new CircleFigure(CenterX, CenterY, Radius);
            fig.Category = -96;
            fig.SetStrokeStyle(this);
            var tag = Tag as string;
            if (!string.IsNullOrEmpty(tag))
            {
                fig.Tag = tag;
            }
            fig.DataId = DataId;
            return fig;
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
        /// Only the centre is reflected, because a circle's reflection has the same radius.
        /// </summary>
        public override IFigure Mirror(Axis axis, double baseValue)
        {
            var points = new[] {new PointD(CenterX, CenterY)};
            var res = (axis == Axis.X)
                ? GeometryUtil.GetFlipPointsByAxisX(points, baseValue)
                : GeometryUtil.GetFlipPointsByAxisY(points, baseValue);
            return MirrorFigure(res);
        }

        public override IFigure Mirror(PointD s, PointD e)
        {
            var points = new[] {new PointD(CenterX, CenterY)};
            var res = GeometryUtil.GetReflectionPointAtLine(points, s, e);
            return MirrorFigure(res);
        }

        /// <summary>
        /// Returns null when the reflection helper returned null. Unlike Copy, it keeps this
        /// figure's Category.
        /// </summary>
        private IFigure MirrorFigure(PointD[] mirrorPoints)
        {
            if (mirrorPoints == null) return null;
            var x = mirrorPoints[0].X;
            var y = mirrorPoints[0].Y;
            CircleFigure fig = new CircleFigure(x, y, Radius);
            fig.Category = Category;
            fig.SetStrokeStyle(this);
            var tag = Tag as string;
            if (!string.IsNullOrEmpty(tag))
            {
                fig.Tag = tag;
            }
            fig.DataId = DataId;
            return fig;
        }


        /// <summary>
        /// The radius is multiplied by the factor and the centre is scaled about the given point; a
        /// radius of 4 with a factor of 0.5 becomes 2.
        /// </summary>
        public override IFigure ScaleAt(double factor, PointD at)
        {
            double r = Radius*factor;
            var res = GeometryUtil.GetScaleAtPoints(new[] {new PointD(CenterX, CenterY)}, factor, at);
            var fig = new CircleFigure(res[0].X, res[0].Y, r) {Category = Category};
            fig.SetStrokeStyle(this);
            var tag = Tag as string;
            if (!string.IsNullOrEmpty(tag))
            {
                fig.Tag = tag;
            }
            fig.DataId = DataId;
            return fig;
        }

        /// <summary>
        /// Only the centre moves around the given point; the radius is unchanged.
        /// </summary>
        public override IFigure RotateAt(double angle, PointD at)
        {
            PointD p = GeometryUtil.GetRotatePointByAngle(at, new PointD(CenterX, CenterY), angle);
            double x = p.X;
            double y = p.Y;
            var fig = new CircleFigure(x, y, Radius) {Category = Category};
            fig.SetStrokeStyle(this);
            var tag = Tag as string;
            if (!string.IsNullOrEmpty(tag))
            {
                fig.Tag = tag;
            }
            fig.DataId = DataId;
            return fig;
        }

        /// <summary>
        /// The comparer's parameter count is set first, and slots 0 to 2 are then filled with
        /// centre X, centre Y and radius before Equals is called.
        /// </summary>
        public override bool IsSameGeometry(IFigure other)
        {
            CircleFigure fig = other as CircleFigure;
            if (fig == null) return false;
            GeomParamComparer.NumOfParameter = 3;
            GeomParamComparer.AddCompareParameter(0, CenterX, fig.CenterX);
            GeomParamComparer.AddCompareParameter(1, CenterY, fig.CenterY);
            GeomParamComparer.AddCompareParameter(2, Radius, fig.Radius);
            return GeomParamComparer.Equals();
        }

        /// <summary>
        /// The centre is shifted by the same delta after the base class has handled its part; the
        /// radius is untouched.
        /// </summary>
        public override void Move(Vector2D delta)
        {
            base.Move(delta);
            CenterX += delta.X;
            CenterY += delta.Y;
        }

        /// <summary>
        /// Copies centre, radius and rotation angle from another circle and does nothing for other
        /// figure types. The bound boxes are not recomputed here; SetBoundBoxes derives them from
        /// the new values.
        /// </summary>
        public override void Save(IFigure figure)
        {
            CircleFigure circleFigure = figure as CircleFigure;
            if (circleFigure != null)
            {
                CenterX = circleFigure.CenterX;
                CenterY = circleFigure.CenterY;
                Radius = circleFigure.Radius;
                RotationAngle = circleFigure.RotationAngle;
            }
        }

        /// <summary>
        /// Same derivation as the constructor, so bounds stay consistent after edits.
        /// </summary>
        public override void SetBoundBoxes()
        {
            FitBox = new Rectangle2D(GeometryUtil.GetFitBoundBox(CenterX - Radius, CenterY - Radius, CenterX + Radius,
                CenterY + Radius));
            VisibleBox = new Rectangle2D(FitBox);
            VisibleBox.Scale(GeomDefine.BoundBoxScale);
        }

        /// <summary>
        /// Returns the same value the constructor assigns to Category.
        /// </summary>
        public override int GeomType
        {
            get { return -96; }
        }

        public override int PureGeomType
        {
            get { return 2; }
        }

        /// <summary>
        /// Only members marked JsonProperty are serialized under the opt-in attribute. The
        /// MessagePack keys 10 to 12 fix each value's position in the binary form.
        /// </summary>
        [JsonProperty]
        [MsgPack.Serialization.MessagePackMember(10)]
        public double CenterX { get; set; }

        [JsonProperty]
        [MsgPack.Serialization.MessagePackMember(11)]
        public double CenterY { get; set; }

        [JsonProperty]
        [MsgPack.Serialization.MessagePackMember(12)]
        public double Radius { get; set; }
    }
}
