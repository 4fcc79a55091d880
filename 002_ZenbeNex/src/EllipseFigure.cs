/*
 * Ellipse figure defined by a centre, major and minor radii, and a rotation angle in degrees, with
 * drawing, hit testing, snapping, clipping and transforms. The full constructor calls
 * SetBoundBoxes, which samples plot points and derives FitBox and the scaled VisibleBox. Hit and
 * clip tests use those boxes as a quick reject before exact work in pixel or world space. Mirror,
 * ScaleAt, RotateAt and Copy return new figures that carry the stroke style, while Move and Save
 * change this one in place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Lemonade.Mathmatics;
using MsgPack.Serialization;
using Newtonsoft.Json;

namespace ZenbeNex
{
	/// <summary>
	/// With opt-in Json, the members marked JsonProperty below are serialized, and MessagePack
	/// member numbers 10 to 13 fix their binary slots.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
    public class EllipseFigure : BaseFigure, IEllipse, ICenter
	{
        /// <summary>
        /// Sampled outline points from SetBoundBoxes. This is null until that method runs, since
        /// the parameterless constructor skips it.
        /// </summary>
        List<PointD> m_plotPoints;

        public EllipseFigure(double cx, double cy, double major, double minor, double rotateAngle)
        {
            Category = -94;
            CenterX = cx; CenterY = cy; Major = major; Minor = minor;
            RotationAngle = rotateAngle;
            // Bounds are built from the values just set; later property changes do not refresh
            // them on their own.
            SetBoundBoxes();
        }

        public EllipseFigure(double cx, double cy, double major, double minor)
            : this(cx, cy, major, minor, 0)
        {
        }

        public EllipseFigure()
        {
            Category = -94;
        }

        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            SetPenProperties(viewInfo, vh);
            HighlightDraw(viewInfo.RenderGraphics, vh, viewInfo.Stroke, null);
        }

        public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            var ellipseDrawer = DrawingConverter.GetEllipseDrawer(this, vh);
            // Drawing is skipped only when both pixel sizes are under MinimumDrawDimension, so a
            // long thin ellipse still draws.
            if (ellipseDrawer.Width < DrawingConverter.MinimumDrawDimension
                && ellipseDrawer.Height < DrawingConverter.MinimumDrawDimension)
                return;

            //转动图形
            float cx = ellipseDrawer.X + ellipseDrawer.HalfWidth;
            float cy = ellipseDrawer.Y + ellipseDrawer.HalfHeight;
            // Rotates about the ellipse's pixel centre by moving that centre to the origin,
            // rotating, and moving it back. GDI+ turns positive angles clockwise on screen, hence
            // the negated angle.
            gfx.TranslateTransform(cx, cy);
            gfx.RotateTransform(-(float)RotationAngle);
            gfx.TranslateTransform(-cx, -cy);
            gfx.DrawEllipse(pen, ellipseDrawer.X, ellipseDrawer.Y,
                ellipseDrawer.Width, ellipseDrawer.Height);
            // Clears every transform on gfx, including any the caller set before this call.
            gfx.ResetTransform();
        }

        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            HighlightDraw(gfx, vh, pen, brush);
            float cx = (float)vh.XPositionToPixel(CenterX);
            float cy = (float)vh.YPositionToPixel(CenterY);
            // Adds a 6 by 6 square, from centre minus 3 to centre plus 3 pixels, filled with brush
            // to mark the centre.
            gfx.FillRectangle(brush, cx - 3, cy - 3, 6, 6);
        }

        public override bool IsPointInSnapRectangle(IRectangle2D rect, 
            ref double x, ref double y, ref SnapPointCategory snapCatg)
        {
            // The centre is tried first and reports Center. Otherwise the axis ends at parameter
            // angles 0, 90, 180 and 270 degrees are tried in turn and report Node.
            snapCatg = SnapPointCategory.Center;
            x = CenterX; y = CenterY;
            if (rect.Contains(x, y))
                return true;

            double angleRadian = MathUtil.DegreeToRadian(RotationAngle);
            double cx = CenterX;
            double cy = CenterY;
            double majorR = Major;
            double minorR = Minor;
            double angle = UnitAngle.Degree0ToRadian;
            GeometryUtil.GetEllipsePoint(cx, cy, majorR, minorR, angleRadian, angle, ref x, ref y);
            snapCatg = SnapPointCategory.Node;
            if (rect.Contains(x, y))
                return true;

            angle = UnitAngle.Degree90ToRadian;
            GeometryUtil.GetEllipsePoint(cx, cy, majorR, minorR, angleRadian, angle, ref x, ref y);
            if (rect.Contains(x, y))
                return true;

            angle = UnitAngle.Degree180ToRadian;
            GeometryUtil.GetEllipsePoint(cx, cy, majorR, minorR, angleRadian, angle, ref x, ref y);
            if (rect.Contains(x, y))
                return true;

            angle = UnitAngle.Degree270ToRadian;
            GeometryUtil.GetEllipsePoint(cx, cy, majorR, minorR, angleRadian, angle, ref x, ref y);
            // x and y are overwritten by each candidate, so on a miss they hold the 270 degree
            // point and snapCatg stays Node.
            return rect.Contains(x, y);
        }
        
        public override PointD NearPoint(double x, double y)
        {
            double angle = MathUtil.DegreeToRadian(RotationAngle);
            // RotationAngle is stored in degrees and converted to radians; 0.0001 is the tolerance
            // handed to the closest-point search.
            PointD farP = GeometryUtil.ClosestPointOnEllipse(x, y, CenterX, CenterY, Major, Minor, angle, 0.0001);
            return farP;
        }

        public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
        {
            // Cheap world-space reject on VisibleBox before the pixel-level test.
            if (!VisibleBox.Contains(hitInfo.WorldPointX, hitInfo.WorldPointY))
                return false;

            return HitTest(hitInfo.ScreenPoint, vh);
        }

        public override bool ClipTest(IRectangle2D clipRect, ref PointD[] clipRectPoints)
        {
            // Quick reject on FitBox. After it, the result is true only when some edge of the clip
            // polygon meets the outline.
            if (!FitBox.Intersect(clipRect))
                return false;

            double cx = CenterX;
            double cy = CenterY;
            double r1 = Major;
            double r2 = Minor;
            double angle = MathUtil.DegreeToRadian(RotationAngle);
            double ptx1 = 0, pty1 = 0, ptx2 = 0, pty2 = 0;
            int count = clipRectPoints.Length;
            List<PointD> intersectPts;
            // Edges run from point i to i + 1, and the closing edge from index 3 back to 0
            // follows, so the array needs at least four points.
            for (int i = 0; i < count - 1; i++)
            {
                ptx1 = clipRectPoints[i].X;
                pty1 = clipRectPoints[i].Y;
                ptx2 = clipRectPoints[i + 1].X;
                pty2 = clipRectPoints[i + 1].Y;

                intersectPts = IntersectionAlgorithm.SegmentEllipse(cx, cy, r1, r2, angle, ptx1, pty1, ptx2, pty2);
                if (intersectPts.Count > 0)
                    return true;
            }

            ptx1 = clipRectPoints[3].X;
            pty1 = clipRectPoints[3].Y;
            ptx2 = clipRectPoints[0].X;
            pty2 = clipRectPoints[0].Y;

            intersectPts = IntersectionAlgorithm.SegmentEllipse(cx, cy, r1, r2, angle, ptx1, pty1, ptx2, pty2);
            if (intersectPts.Count > 0)
                return true;

            return false;
        }

        public override IFigure Copy()
        {
            var cf = new EllipseFigure(CenterX, CenterY, Major, Minor, RotationAngle);
            // Copy sets category -94, while Mirror, ScaleAt and RotateAt keep this figure's
            // Category.
            cf.Category = -94;
            cf.SetStrokeStyle(this);
            return cf;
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
            double x = 0, y = 0;
            double angle = MathUtil.DegreeToRadian(RotationAngle);
            double cx = CenterX;
            double cy = CenterY;
            double majorR = Major;
            double minorR = Minor;
            double zeroAngle = UnitAngle.Degree0ToRadian;
            // Takes the major-axis end at parameter angle 0 and mirrors it together with the
            // centre. The new rotation is read from the mirrored centre-to-end direction, and the
            // radii stay unchanged.
            GeometryUtil.GetEllipsePoint(cx, cy, majorR, minorR, angle, zeroAngle, ref x, ref y);

            var majorP = new PointD(x, y);
            var orgPts = new PointD[] { new PointD(CenterX, CenterY), majorP };
            var fnlPts = axis == Axis.X ? GeometryUtil.GetFlipPointsByAxisX(orgPts, baseValue) :
                                        GeometryUtil.GetFlipPointsByAxisY(orgPts, baseValue);
            // A null flip result makes Mirror return null.
            if (fnlPts == null) return null;

            double resCenterX = fnlPts[0].X;
            double resCenterY = fnlPts[0].Y;
            double resRadian = GeometryUtil.GetRadian(fnlPts[1].X - fnlPts[0].X, fnlPts[1].Y - fnlPts[0].Y);
            double resAngle = MathUtil.RadianToDegree(resRadian);
            resAngle = GeometryUtil.GetAdjustAngle(resAngle);

            var resEllipse = new EllipseFigure(resCenterX, resCenterY, Major, Minor, resAngle);
            resEllipse.Category = Category;
            resEllipse.SetStrokeStyle(this);
            return resEllipse;
        }

        public override IFigure ScaleAt(double factor, PointD at)
        {
            PointD[] outputPoints = GeometryUtil.GetScaleAtPoints(
                new PointD[] { new PointD(CenterX, CenterY) },
                factor, at);
            double cx = outputPoints[0].X;
            double cy = outputPoints[0].Y;
            // Radii are multiplied directly, so factor 2 turns Major 3 into 6; the rotation angle
            // is kept.
            double major = Major * factor;
            double minor = Minor * factor;

            var newEllipse = new EllipseFigure(cx, cy, major, minor, RotationAngle) {Category = Category};
            newEllipse.SetStrokeStyle(this);
            return newEllipse;
        }

        public override IFigure RotateAt(double angle, PointD at)
        {
            PointD newCenterPoint = GeometryUtil.GetRotatePointByAngle(at, new PointD(CenterX, CenterY), angle);
            double cx = newCenterPoint.X;
            double cy = newCenterPoint.Y;
            // The given angle is added straight to RotationAngle, which holds degrees. For
            // example, 350 plus 20 gives 370 before GetAdjustAngle.
            double radian = RotationAngle + angle;
            radian = GeometryUtil.GetAdjustAngle(radian);

            var newEllipse = new EllipseFigure(cx, cy, Major, Minor, radian);
            newEllipse.RotationAngle = radian;
            newEllipse.Category = Category;
            newEllipse.SetStrokeStyle(this);
            return newEllipse;
        }

        public override bool IsSameGeometry(IFigure other)
        {
            var ellpFig = other as EllipseFigure;
            // Anything that is not an EllipseFigure never matches.
            if (ellpFig == null)
                return false;

            // Fills five comparer slots with the centre, radii and angle pairs, then lets Equals
            // compare them.
            GeomParamComparer.NumOfParameter = 5;
            GeomParamComparer.AddCompareParameter(0, CenterX, ellpFig.CenterX);
            GeomParamComparer.AddCompareParameter(1, CenterY, ellpFig.CenterY);
            GeomParamComparer.AddCompareParameter(2, Major, ellpFig.Major);
            GeomParamComparer.AddCompareParameter(3, Minor, ellpFig.Minor);
            GeomParamComparer.AddCompareParameter(4, RotationAngle, ellpFig.RotationAngle);
            return GeomParamComparer.Equals();
        }

        public override void Save(IFigure figure)
        {
            var ellFig = figure as EllipseFigure;
            // Other figure types leave this one untouched. Only the five geometry values are
            // copied, not the stroke style or the boxes.
            if (ellFig == null) return;

            CenterX = ellFig.CenterX;
            CenterY = ellFig.CenterY;
            Major = ellFig.Major;
            Minor = ellFig.Minor;
            RotationAngle = ellFig.RotationAngle;
        }

        public override void Move(Vector2D delta)
        {
            // The base moves its own part, and the centre is shifted here by the same delta.
            base.Move(delta);
            CenterX += delta.X;
            CenterY += delta.Y;
        }

        /// <summary>
        /// Sealed so no subclass can replace it; the constructor calls it before any subclass
        /// constructor body runs.
        /// </summary>
        public sealed override void SetBoundBoxes()
        {
            m_plotPoints = GeometryUtil.GetEllipsePlotPoints(CenterX, CenterY, Major, Minor, RotationAngle);
            FitBox = new Rectangle2D(
                GeometryUtil.GetFitBoundBox(m_plotPoints.ToArray()));
            VisibleBox = new Rectangle2D(FitBox);
            // VisibleBox is a separate rectangle built from FitBox and scaled by BoundBoxScale.
            // HitTest uses VisibleBox, while ClipTest uses FitBox.
            VisibleBox.Scale(GeomDefine.BoundBoxScale);
        }

        [Newtonsoft.Json.JsonProperty]
        [MessagePackMember(10)]
        public double Major { get; set; }

        [Newtonsoft.Json.JsonProperty]
        [MessagePackMember(11)]
        public double Minor { get; set; }

        [Newtonsoft.Json.JsonProperty]
        [MessagePackMember(12)]
        public double CenterX { get; set; }

        [Newtonsoft.Json.JsonProperty]
        [MessagePackMember(13)]
        public double CenterY { get; set; }

        public List<PointD> PlotPoints
        {
            get { return m_plotPoints; }
        }

        public override int GeomType
        {
            get { return -94; }
        }

        public override int PureGeomType
        {
            get { return 8; }
        }

        private bool HitTest(Point point, IViewHandler vh)
        {
            //判断视图中鼠标点击的世界坐标是否位于椭圆图形内
            var ellipseDrawer = DrawingConverter.GetEllipseDrawer(this, vh);
            // An ellipse too small in pixels on both axes counts as a miss, matching the draw
            // cutoff.
            if (ellipseDrawer.Width < DrawingConverter.MinimumDrawDimension
                && ellipseDrawer.Height < DrawingConverter.MinimumDrawDimension)
                return false;

            // Builds the same rotation HighlightDraw applies, then inverts it to bring the click
            // back into the unrotated ellipse's frame.
            var collisionMatrix = GraphicsFactory.HitTestMatrix;
            collisionMatrix.Translate(ellipseDrawer.X + ellipseDrawer.HalfWidth,
                ellipseDrawer.Y + ellipseDrawer.HalfHeight);
            collisionMatrix.Rotate(-(float)RotationAngle);
            collisionMatrix.Translate(-(ellipseDrawer.X + ellipseDrawer.HalfWidth),
               -(ellipseDrawer.Y + ellipseDrawer.HalfHeight));
            collisionMatrix.Invert();
            Point[] points = GeomResource.HitTestPoints;
            // The click is written into element 0 of the reused HitTestPoints array and
            // transformed in place.
            points[0].X = point.X; points[0].Y = point.Y;
            collisionMatrix.TransformPoints(points);

            var path = GraphicsFactory.CollisionPath;
            path.AddEllipse(ellipseDrawer.X, ellipseDrawer.Y,
                ellipseDrawer.Width, ellipseDrawer.Height);
            // Widen turns the outline into a band as thick as CollisionPen, so only clicks near
            // the outline hit, not those deep inside.
            path.Widen(GraphicsFactory.CollisionPen);
            if (path.IsVisible(points[0]))
            {
                return true;
            }
            return false;
        }
    }
}
