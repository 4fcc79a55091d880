/*
 * Represents a circle by its world-space center and radius, and handles drawing, hit testing,
 * snapping, clip testing and transforms for it. Every constructor ends in the (cx, cy, radius)
 * one, which builds FitBox as the circle's bounding square and VisibleBox as an enlarged copy of
 * it. HitTest uses VisibleBox to reject distant points cheaply. Copy, Mirror, ScaleAt and RotateAt
 * leave this instance unchanged and return a new circle with the stroke style and any non-empty
 * string tag carried over, while Move and Save change it in place.
 */
using System;
using System.Drawing;
using ZenbeNex.View;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using MsgPack.Serialization;
using Newtonsoft.Json;

namespace ZenbeNex
{
    /// <summary>
    /// raw CircleFigure implement
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class CircleFigure : BaseFigure, ICircle, ICenter
    {
        /// <summary>
        /// Circle's center point on world X axis position
        /// </summary>
        [JsonProperty]
        [MessagePackMember(10)]
        public double CenterX { get; set; }

        /// <summary>
        /// Circle's center point on world Y axis position
        /// </summary>
        [JsonProperty]
        [MessagePackMember(11)]
        public double CenterY { get; set; }

        /// <summary>
        /// Circle's radius
        /// </summary>
        [JsonProperty]
        [MessagePackMember(12)]
        public double Radius { get; set; }

        /// <summary>
        /// Create CircleFigure with center point and radius
        /// </summary>
        public CircleFigure(double cx, double cy, double radius)
        {
            // Category gets the same fixed value that GeomType returns.
            Category = -96;
            CenterX = cx;
            CenterY = cy;
            Radius = radius;

            // The square spans (cx - r, cy - r) to (cx + r, cy + r), so center (10, 5) with radius
            // 2 gives corners (8, 3) and (12, 7). VisibleBox is scaled from its own copy, so
            // FitBox keeps the exact square.
            FitBox = new Rectangle2D(GeometryUtil.GetFitBoundBox(cx - radius, cy - radius, cx + radius, cy + radius));
            VisibleBox = new Rectangle2D(FitBox);
            VisibleBox.Scale(GeomDefine.BoundBoxScale);
        }

        public CircleFigure(PointD centerPoint, double radius)
            : this(centerPoint.X, centerPoint.Y, radius)
        {
        }

        /// <summary>
        /// Create CircleFigure with ICircle
        /// </summary>
        /// <param name="circle"></param>
        public CircleFigure(ICircle circle)
            : this(circle.CenterX, circle.CenterY, circle.Radius)
        {
        }
        /// <summary>
        /// The parameterless form yields a zero-radius circle at the origin.
        /// </summary>
        public CircleFigure() : this(0, 0, 0)
        {
        }

        #region override figure methods

        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            CircleDrawer drawer = DrawingConverter.GetCircleDrawer(this, vh);

            // Circles whose on-screen diameter is below the minimum are skipped and never reach
            // the pen setup.
            if (drawer.Diameter < DrawingConverter.MinimumDrawDimension) return;

            SetPenProperties(viewInfo, vh);

            viewInfo.RenderGraphics.DrawEllipse(viewInfo.Stroke, drawer.X, drawer.Y, drawer.Diameter, drawer.Diameter);
        }

        public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            CircleDrawer drawer = DrawingConverter.GetCircleDrawer(this, vh);
            if (drawer.Diameter < DrawingConverter.MinimumDrawDimension) return;

            gfx.DrawEllipse(pen, drawer.X, drawer.Y, drawer.Diameter, drawer.Diameter);
        }

        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            HighlightDraw(gfx, vh, pen, brush);
            // After the outline is drawn, the center is converted to pixels and a one-pixel square
            // is filled there, so the center point is marked in the hit-test image too.
            var x = (float)vh.XPositionToPixel(CenterX);
            var y = (float)vh.YPositionToPixel(CenterY);
            gfx.FillRectangle(brush, x - 0.5f, y - 0.5f, 1, 1);
        }

        public override bool PrintDraw(ViewInfo viewInfo, IViewHandler vh)
        {
            // Unlike Draw, there is no minimum-size check here, so every circle is sent to the
            // printer and the method always reports true.
            CircleDrawer drawer = DrawingConverter.GetCircleDrawer(this, vh);

            SetPenProperties(viewInfo, vh);

            viewInfo.RenderGraphics.DrawEllipse(viewInfo.Stroke, drawer.X, drawer.Y, drawer.Diameter, drawer.Diameter);

            return true;
        }

        public override bool IsPointInSnapRectangle(IRectangle2D rect, ref double x, ref double y, ref SnapPointCategory snapCatg)
        {
            // The center is tested first, then the quadrant points (cx, cy + r), (cx, cy - r), (cx
            // - r, cy) and (cx + r, cy). The first point inside rect wins and is left in x, y and
            // snapCatg. On false they hold the last candidate, (cx + r, cy), as QuadrantPoint. For
            // example, center (0, 0) with radius 5 tests (0,0), (0,5), (0,-5), (-5,0) and (5,0) in
            // that order.
            snapCatg = SnapPointCategory.CircleCenter;

            x = CenterX;
            y = CenterY;
            if (rect.Contains(x, y)) return true;

            snapCatg = SnapPointCategory.QuadrantPoint;

            y = CenterY + Radius;
            if (rect.Contains(x, y)) return true;
            y = CenterY - Radius;
            if (rect.Contains(x, y)) return true;
            x = CenterX - Radius;
            y = CenterY;
            if (rect.Contains(x, y)) return true;
            x = CenterX + Radius;
            return rect.Contains(x, y);
        }

        public override PointD NearPoint(double x, double y)
        {
            // The query point is projected onto the circumference, not to the nearest point of the
            // disc's interior.
            PointD materialPoint = GeometryUtil.ClosestPointOnCircle(x, y, CenterX, CenterY, Radius);
            return materialPoint;
        }

        public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
        {

            if (!VisibleBox.Contains(hitInfo.WorldPointX, hitInfo.WorldPointY)) return false;

            // Only the ring around the outline counts, so a click deep inside the circle does not
            // hit it.
            return HitTestByLimitRadius(hitInfo);

        }

        public override bool ClipTest(IRectangle2D clipRect, ref PointD[] clipRectPoints)
        {

            //use method from https://stackoverflow.com/questions/401847/circle-rectangle-collision-detection-intersection

            bool p0IsInCircle = GeometryUtil.IsPointInCircle(clipRect.Left, clipRect.Bottom, CenterX, CenterY, Radius);
            // If all four corners lie inside the circle, the box lies inside it and counts as not
            // touching the outline.
            bool p1IsInCircle = GeometryUtil.IsPointInCircle(clipRect.Right, clipRect.Top, CenterX, CenterY, Radius);
            bool p2IsInCircle = GeometryUtil.IsPointInCircle(clipRect.Left, clipRect.Top, CenterX, CenterY, Radius);
            bool p3IsInCircle = GeometryUtil.IsPointInCircle(clipRect.Right, clipRect.Bottom, CenterX, CenterY, Radius);
            if (p0IsInCircle && p1IsInCircle && p2IsInCircle && p3IsInCircle) return false;

            // Comparing squared distances with r2 avoids square roots for the corner cases.
            double r2 = Radius * Radius;
            double left = clipRect.Left;
            double right = clipRect.Right;
            double bottom = clipRect.Bottom;
            double top = clipRect.Top;
            //move both edge of rect relative to the circle center
            left -= CenterX;
            right -= CenterX;
            bottom -= CenterY;
            top -= CenterY;

            // A rectangle wholly on the negative-x side is nearest the circle at one of its right
            // corners or along its right edge. For example, with radius 5, right = -3 and top = -4
            // give 9 + 16 = 25, which is not below 25, so a rectangle that only touches the circle
            // is not counted.
            if (right < 0)
            {
                if (top < 0)
                {
                    return right * right + top * top < r2;
                }
                if (bottom > 0)
                {
                    return right * right + bottom * bottom < r2;
                }
                //on x axis
                return System.Math.Abs(right) < Radius;
            }
            // This mirrors the previous branch for a rectangle wholly on the positive-x side,
            // measuring from its left edge.
            if (left > 0)
            {
                if (top < 0)
                {
                    return left * left + top * top < r2;
                }
                if (bottom > 0)
                {
                    return left * left + bottom * bottom < r2;
                }
                //on x axis
                return left < Radius;
            }
            // Here the rectangle straddles the center's x, so only the vertical gap to the nearer
            // edge matters.
            if (top < 0)
            {
                //on y axis
                return System.Math.Abs(top) < Radius;
            }
            if (bottom > 0)
            {
                //on y axis
                return bottom < Radius;
            }
            //clipRect covers circle center

            return true;
        }

        /// <summary>
        /// The hit point's angle from the center is used to put a point on the circumference, and a
        /// collision square as wide as the hit rectangle is built there. The test passes when the
        /// original point falls inside that square.
        /// </summary>
        protected bool HitTestByRotatePoint(HitTestInfo hitInfo)
        {
            double radian = GeometryUtil.GetRadian(hitInfo.WorldPointX - CenterX, hitInfo.WorldPointY - CenterY);
            double rotatePointX = 0, rotatePointY = 0;
            GeometryUtil.GetRotatePoint(CenterX, CenterY, Radius, radian, ref rotatePointX, ref rotatePointY);
            var rect = GeometryUtil.GetPointCollisionRect(rotatePointX, rotatePointY, hitInfo.CollisionRectangle.Width);
            return rect.Contains(hitInfo.WorldPointX, hitInfo.WorldPointY);
        }

        protected bool HitTestByLimitRadius(IHitTestInfo hitInfo)
        {
            // The hit counts when the distance from the center lies strictly between r - h and r +
            // h, with h the half-width. For r = 10 and h = 0.5 that is 9.5 < d < 10.5, so d = 10.5
            // misses. When h exceeds r, minRadius goes negative and points right at the center
            // also hit.
            double minRadius = Radius - hitInfo.CollisionRectangle.HalfWidth;
            double maxRadius = Radius + hitInfo.CollisionRectangle.HalfWidth;
            double hitRadius = GeometryUtil.GetDistance(CenterX, CenterY, hitInfo.WorldPointX, hitInfo.WorldPointY);

            if (hitRadius > minRadius && hitRadius < maxRadius) return true;

            return false;
        }

        public override IFigure Copy()
        {
            CircleFigure newFig = new CircleFigure(CenterX, CenterY, Radius);
            // Copy sets the fixed category value, whereas the Mirror, ScaleAt and RotateAt paths
            // copy this instance's Category.
            newFig.Category = -96;
            newFig.SetStrokeStyle(this);

            // Only a non-empty string Tag is carried over. A tag of any other type stays null on
            // the new figure.
            string tag = Tag as string;
            if (!string.IsNullOrEmpty(tag))
            {
                newFig.Tag = tag;
            }

            return newFig;
        }

        public override IFigure MirrorX(double baseY)
        {
            return Mirror(Axis.X, baseY);
        }

        public override IFigure MirrorY(double baseX)
        {
            return Mirror(Axis.Y, baseX);
        }

        public override IFigure Mirror(Axis axis, double baseValue)
        {
            PointD[] pt = new PointD[] { new PointD(CenterX, CenterY) };
            PointD[] ptNew = (axis == Axis.X) ? GeometryUtil.GetFlipPointsByAxisX(pt, baseValue) : GeometryUtil.GetFlipPointsByAxisY(pt, baseValue);
            // A null result from the flip helper is passed back as null. The radius is reused
            // because reflection keeps the size.
            if (ptNew == null) return null;

            double newCenterX = ptNew[0].X;
            double newCenterY = ptNew[0].Y;

            CircleFigure newFig = new CircleFigure(newCenterX, newCenterY, Radius);
            newFig.Category = Category;
            newFig.SetStrokeStyle(this);

            string tag = Tag as string;
            if (!string.IsNullOrEmpty(tag))
            {
                newFig.Tag = tag;
            }

            return newFig;
        }

        public override IFigure ScaleAt(double factor, PointD at)
        {
            // The radius is scaled by the factor, and the center is moved by scaling it about the
            // point at, so radius 3 with factor 2 becomes 6.
            var scaledRadius = Radius * factor;
            PointD[] points = new[] { new PointD(CenterX, CenterY) };
            var scaledAt = GeometryUtil.GetScaleAtPoints(points, factor, at);
            CircleFigure newFig = new CircleFigure(scaledAt[0].X, scaledAt[0].Y, scaledRadius)
            {
                Category = Category
            };
            newFig.SetStrokeStyle(this);

            string tag = Tag as string;
            if (!string.IsNullOrEmpty(tag))
            {
                newFig.Tag = tag;
            }

            return newFig;
        }

        public override IFigure RotateAt(double angle, PointD at)
        {
            // Rotation moves only the center around at. A circle looks the same at any angle, so
            // the radius is unchanged.
            var point = GeometryUtil.GetRotatePointByAngle(at, new PointD(CenterX, CenterY), angle);
            double newCenterY = point.Y;
            double newCenterX = point.X;

            CircleFigure newFig = new CircleFigure(newCenterX, newCenterY, Radius)
            {
                Category = Category
            };
            newFig.SetStrokeStyle(this);

            string tag = Tag as string;
            if (!string.IsNullOrEmpty(tag))
            {
                newFig.Tag = tag;
            }

            return newFig;
        }

        public override bool IsSameGeometry(IFigure other)
        {
            CircleFigure arc = other as CircleFigure;
            if (arc == null) return false;

            // The shared comparer is set to three parameters and its slots 0 to 2 are filled with
            // center x, center y and radius before Equals evaluates them.
            GeomParamComparer.NumOfParameter = 3;
            GeomParamComparer.AddCompareParameter(0, CenterX, arc.CenterX);
            GeomParamComparer.AddCompareParameter(1, CenterY, arc.CenterY);
            GeomParamComparer.AddCompareParameter(2, Radius, arc.Radius);

            return GeomParamComparer.Equals();
        }

        public override void Move(Vector2D delta)
        {
            // The base class moves the state it owns, and then the center is shifted by the same
            // delta. The radius is unaffected.
            base.Move(delta);
            CenterX += delta.X;
            CenterY += delta.Y;
        }

        public override void Save(IFigure figure)
        {
            // Geometry and rotation are copied only from another CircleFigure, and any other
            // figure is ignored. The boxes are not rebuilt here; SetBoundBoxes does that.
            CircleFigure cir = figure as CircleFigure;
            if (cir != null)
            {
                CenterX = cir.CenterX;
                CenterY = cir.CenterY;
                Radius = cir.Radius;
                RotationAngle = cir.RotationAngle;
            }
        }

        public override void SetBoundBoxes()
        {
            // This repeats the constructor's box calculation using the current center and radius.
            FitBox = new Rectangle2D(GeometryUtil.GetFitBoundBox(CenterX - Radius, CenterY - Radius, CenterX + Radius, CenterY + Radius));
            VisibleBox = new Rectangle2D(FitBox);
            VisibleBox.Scale(GeomDefine.BoundBoxScale);
        }

        #endregion

        #region IFigure properties

        public override int GeomType
        {
            get { return -96; }
        }
        public override int PureGeomType
        {
            get { return 2; }
        }
        #endregion

    }
}
