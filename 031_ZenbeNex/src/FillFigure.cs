/*
 * Defines two drawable figures: a rotated ellipse drawn as an outline and a circle filled with a
 * solid color. Both turn world geometry into pixel boxes through DrawingConverter before drawing
 * or hit testing. The ellipse keeps its center, two axis lengths and the inherited rotation angle
 * in degrees, and builds sampled outline points and bounding boxes in its main constructor.
 * Mirror, scale and rotate never change the figure; they build a new one through the constructor
 * and copy the stroke style onto it. The filled circle sets its brush color from FillColor right
 * before each fill.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;

using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using Newtonsoft.Json;
using MsgPack.Serialization;

#endregion

#region EllipseFigure

namespace ZenbeNex
{
    /// <summary>
    /// Opt-in JSON means only the [JsonProperty] members here are written, so m_plotPoints is not
    /// written and must be rebuilt by SetBoundBoxes.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class EllipseFigure : BaseFigure, IEllipse, ICenter
    {
        /// <summary>
        /// Sampled outline points from SetBoundBoxes, used to build FitBox; stays null after the
        /// parameterless constructor until SetBoundBoxes is called.
        /// </summary>
        private List<PointD> m_plotPoints;

        /// <summary>
        /// The properties must be set before SetBoundBoxes, because the plot points and boxes are
        /// computed from them.
        /// </summary>
        public EllipseFigure(double cx, double cy,
            double major, double minor,
            double rotateAngle)
            : base()
        {
            Category = -94;

            CenterX = cx;
            CenterY = cy;
            Major = major;
            Minor = minor;
            RotationAngle = rotateAngle;

            SetBoundBoxes();
        }

        /// <summary>
        /// Same as the main constructor with a rotation of 0 degrees.
        /// </summary>
        public EllipseFigure(double cx, double cy,
            double major, double minor)
            : this(cx, cy, major, minor, 0.0)
        {

        }

        /// <summary>
        /// Builds no plot points or boxes, so SetBoundBoxes has to run once the properties are
        /// filled in, for example after deserialization.
        /// </summary>
        public EllipseFigure()
            : base()
        {
            Category = -94;
        }

        #region Property

        /// <summary>
        /// Multiplied by the factor in ScaleAt and left as is by mirror and rotate; setting it does
        /// not rebuild the bound boxes.
        /// </summary>
        [JsonProperty]
        [MessagePackMember(10)]
        public double Major
        {
            get;
            set;
        }

        [JsonProperty]
        [MessagePackMember(11)]
        public double Minor
        {
            get;
            set;
        }

        /// <summary>
        /// Setting the center directly leaves PlotPoints, FitBox and VisibleBox as they were; only
        /// the constructor and SetBoundBoxes refresh them.
        /// </summary>
        [JsonProperty]
        [MessagePackMember(12)]
        public double CenterX
        {
            get;
            set;
        }

        [JsonProperty]
        [MessagePackMember(13)]
        public double CenterY
        {
            get;
            set;
        }

        public List<PointD> PlotPoints { get { return m_plotPoints; } }

        #endregion

        #region SYS_ARC override Methods

        /// <summary>
        /// Sets up viewInfo.Stroke, then draws through HighlightDraw with a null brush, which
        /// HighlightDraw never reads.
        /// </summary>
        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            SetPenProperties(viewInfo, vh);

            HighlightDraw(viewInfo.RenderGraphics, vh, viewInfo.Stroke, null);
        }

        /// <summary>
        /// Skips drawing only when both pixel sizes are under the minimum, so a very flat ellipse
        /// is still drawn. The translate, rotate, translate-back sequence turns the drawing about
        /// the ellipse's own pixel center instead of the Graphics origin; the angle is negated
        /// because GDI+ treats positive RotateTransform angles as clockwise.
        /// </summary>
        public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            EllipseDrawer drawer = DrawingConverter.GetEllipseDrawer(this, vh);

            if (drawer.Width < DrawingConverter.MinimumDrawDimension &&
                drawer.Height < DrawingConverter.MinimumDrawDimension)
                return;

            // Pixel center of the unrotated ellipse box, the pivot for the rotation.
            float tx = drawer.X + drawer.HalfWidth;
            float ty = drawer.Y + drawer.HalfHeight;

            gfx.TranslateTransform(tx, ty);
            gfx.RotateTransform(-(float)RotationAngle);
            gfx.TranslateTransform(-tx, -ty);

            gfx.DrawEllipse(pen, drawer.X, drawer.Y, drawer.Width, drawer.Height);

            // Clears the whole Graphics transform, so any transform the caller had set on gfx does
            // not survive this call.
            gfx.ResetTransform();
        }

        /// <summary>
        /// Adds a 6×6 pixel square centered on the ellipse center to the outline, so the center
        /// also gets a marker in the hit-test image.
        /// </summary>
        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            HighlightDraw(gfx, vh, pen, brush);

            float x = (float)vh.XPositionToPixel(CenterX);
            float y = (float)vh.YPositionToPixel(CenterY);

            gfx.FillRectangle(brush, x - 3, y - 3, 6, 6);
        }

        /// <summary>
        /// Checks candidate snap points in a fixed order: the center, then the points at parametric
        /// angles 0, 90, 180 and 270 degrees on the rotated ellipse. The first one inside rect
        /// returns true with x, y and snapCatg set to it. When none fits, the result is false and
        /// x, y still hold the 270 degree point with category Quad.
        /// </summary>
        public override bool IsPointInSnapRectangle(
            IRectangle2D rect, ref double x, ref double y, ref SnapPointCategory snapCatg
            )
        {
            snapCatg = SnapPointCategory.Center;

            // center
            x = CenterX;
            y = CenterY;

            if (rect.Contains(x, y))
                return true;

            // GeometryUtil works in radians, while RotationAngle is stored in degrees.
            double radian = MathUtil.DegreeToRadian(RotationAngle);

            double cx = CenterX;
            double cy = CenterY;
            double maj = Major;
            double min = Minor;

            double endAngle = UnitAngle.Degree0ToRadian;

            // Point(cx+maj,cy)
            GeometryUtil.GetEllipsePoint(cx, cy, maj, min, radian, endAngle, ref x, ref y);

            // Set once here and kept for all four quadrant points.
            snapCatg = SnapPointCategory.Quad;
            if (rect.Contains(x, y))
                return true;
            
            endAngle = UnitAngle.Degree90ToRadian;

            // Point(cx,cy+min)
            GeometryUtil.GetEllipsePoint(cx, cy, maj, min, radian, endAngle, ref x, ref y);

            if (rect.Contains(x, y))
                return true;
            

            endAngle = UnitAngle.Degree180ToRadian;

            // Point(cx-maj,cy)
            GeometryUtil.GetEllipsePoint(cx, cy, maj, min, radian, endAngle, ref x, ref y);

            if (rect.Contains(x, y))
                return true;
            

            endAngle = UnitAngle.Degree270ToRadian;

            // Point(cx,cy-min)
            GeometryUtil.GetEllipsePoint(cx, cy, maj, min, radian, endAngle, ref x, ref y);

            return rect.Contains(x, y);
        }

        /// <summary>
        /// Delegates to an iterative closest-point search on the rotated ellipse, using 0.0001 as
        /// the tolerance argument.
        /// </summary>
        public override PointD NearPoint(double x, double y)
        {
            double rot = MathUtil.DegreeToRadian(RotationAngle);
            PointD rlt = GeometryUtil
                .ClosestPointOnEllipse(x, y, CenterX, CenterY, Major, Minor, rot, 0.0001);

            return rlt;
        }

        /// <summary>
        /// A cheap world-space check against the enlarged VisibleBox rules out distant clicks
        /// before the costlier pixel-path test runs.
        /// </summary>
        public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
        {
            if (!VisibleBox.Contains(hitInfo.WorldPointX, hitInfo.WorldPointY))
                return false;

            return HitTest(hitInfo.ScreenPoint, vh);
        }

        /// <summary>
        /// Only edge crossings count. After the FitBox check, each polygon edge is tested against
        /// the ellipse and the first intersection returns true. An ellipse lying wholly inside the
        /// rectangle, or wholly around it, without touching an edge, gives false. Index 3 is read
        /// directly, so at least four points are needed. With four corners the loop tests edges
        /// 0-1, 1-2 and 2-3, and the lines below add the closing edge 3-0.
        /// </summary>
        public override bool ClipTest(IRectangle2D clipRect, ref PointD[] clipRectPoints)
        {
            if (!FitBox.Intersect(clipRect))
                return false;

            double cx = CenterX;
            double cy = CenterY;
            double majorAxis = Major;
            double minorAxis = Minor;
            double radian = MathUtil.DegreeToRadian(RotationAngle);
            double px1 = 0.0, py1 = 0.0, px2 = 0.0, py2 = 0.0;
            int cnt = clipRectPoints.Length;

            for (int i = 0; i < cnt - 1; i++)
            {
                px1 = clipRectPoints[i].X;
                py1 = clipRectPoints[i].Y;
                px2 = clipRectPoints[i + 1].X;
                py2 = clipRectPoints[i + 1].Y;

                List<PointD> intreturn = IntersectionAlgorithm
                    .SegmentEllipse(cx, cy, majorAxis, minorAxis, radian, px1, py1, px2, py2);

                if (intreturn.Count > 0)
                    return true;
            }

            px1 = clipRectPoints[3].X;
            py1 = clipRectPoints[3].Y;
            px2 = clipRectPoints[0].X;
            py2 = clipRectPoints[0].Y;

            List<PointD> ints = IntersectionAlgorithm
                .SegmentEllipse(cx, cy, majorAxis, minorAxis, radian, px1, py1, px2, py2);

            if (ints.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Building the copy through the constructor recomputes its bound boxes; only the stroke
        /// style is carried over, not Tag or DataId.
        /// </summary>
        public override IFigure Copy()
        {
            EllipseFigure figure =
                new EllipseFigure(CenterX, CenterY, Major, Minor, RotationAngle);

            figure.Category = -94;
            figure.SetStrokeStyle((IFigure)this);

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
        /// An ellipse is symmetric about its own axes, so reflecting just the center and the end of
        /// the major axis (parametric angle 0) is enough. The new rotation is the direction from
        /// the mirrored center to the mirrored axis end, and the axis lengths stay the same.
        /// </summary>
        public override IFigure Mirror(Axis axis, double baseValue)
        {
            double cx = 0.0, cy = 0.0;
            double radian = MathUtil.DegreeToRadian(RotationAngle);
            double origiX = CenterX;
            double origiY = CenterY;
            double majorAxis = Major;
            double minorAxis = Minor;
            double endAngle = UnitAngle.Degree0ToRadian;

            GeometryUtil.GetEllipsePoint(origiX, origiY,
                majorAxis, minorAxis, radian, endAngle,
                ref cx, ref cy);

            PointD end = new PointD(cx, cy);

            PointD[] pts = new PointD[] 
            {
                new PointD(CenterX, CenterY), end
            };

            PointD[] mirror = axis == Axis.X 
                ? GeometryUtil.GetFlipPointsByAxisX(pts, baseValue)
                : GeometryUtil.GetFlipPointsByAxisY(pts, baseValue);

            return MirrorFigure(mirror);
        }

        /// <summary>
        /// Same two-point method as the axis mirror, but reflected across the line through s and e.
        /// </summary>
        public override IFigure Mirror(PointD s, PointD e)
        {
            double cx = 0, cy = 0;
            double radian = MathUtil.DegreeToRadian(RotationAngle);
            double origiX = CenterX;
            double origiY = CenterY;
            double majorAxis = Major;
            double minorAxis = Minor;
            double endAngle = UnitAngle.Degree0ToRadian;

            GeometryUtil.GetEllipsePoint(origiX, origiY,
                majorAxis, minorAxis, radian, endAngle,
                ref cx, ref cy);

            PointD end = new PointD(cx, cy);

            PointD[] pts = new PointD[] 
            {
                new PointD(CenterX, CenterY), end
            };

            PointD[] mirror = GeometryUtil.GetReflectionPointAtLine(pts, s, e);

            return MirrorFigure(mirror);
        }

        /// <summary>
        /// A null point array gives null. Element 0 is the new center, element 1 the new major-axis
        /// end, and the vector between them sets the new rotation angle in degrees.
        /// </summary>
        private IFigure MirrorFigure(PointD[] mirrorPoints)
        {
            if (mirrorPoints == null)
                return null;

            double cx = mirrorPoints[0].X;
            double cy = mirrorPoints[0].Y;

            double mirrorRadian = GeometryUtil.GetRadian(
                mirrorPoints[1].X - mirrorPoints[0].X, mirrorPoints[1].Y - mirrorPoints[0].Y);

            double mirrorAngle = MathUtil.RadianToDegree(mirrorRadian);
            mirrorAngle = GeometryUtil.GetAdjustAngle(mirrorAngle);

            EllipseFigure mirrorEli = new EllipseFigure(cx, cy, Major, Minor, mirrorAngle);
            mirrorEli.Category = Category;
            mirrorEli.SetStrokeStyle((IFigure)this);

            return mirrorEli;
        }

        /// <summary>
        /// Only the center moves, scaled about at, while both axes are multiplied by factor and the
        /// rotation stays. For example, factor 2 turns Major 3 and Minor 1 into 6 and 2.
        /// </summary>
        public override IFigure ScaleAt(double factor, PointD at)
        {
            PointD[] scalePoints = GeometryUtil
                .GetScaleAtPoints(new PointD[] { new PointD(CenterX, CenterY) }, factor, at);

            double cx = scalePoints[0].X;
            double cy = scalePoints[0].Y;

            double newMajor = Major * factor;
            double newMinor = Minor * factor;

            EllipseFigure scaledEllipse = new EllipseFigure(cx, cy, newMajor, newMinor, RotationAngle);

            scaledEllipse.Category = Category;
            scaledEllipse.SetStrokeStyle((IFigure)this);

            return scaledEllipse;
        }

        /// <summary>
        /// Rotates the center about at and adds angle straight to the degree-valued RotationAngle
        /// before normalizing it. For example, 30 plus 45 gives 75 ahead of GetAdjustAngle.
        /// </summary>
        public override IFigure RotateAt(double angle, PointD at)
        {
            PointD rPt = GeometryUtil.GetRotatePointByAngle(at,
                new PointD(CenterX, CenterY), angle);

            double cx = rPt.X;
            double cy = rPt.Y;
            double newAngle = RotationAngle + angle;

            newAngle = GeometryUtil.GetAdjustAngle(newAngle);

            // The constructor builds the bound boxes with the new angle.
            EllipseFigure rotatedEllipse = new EllipseFigure(cx, cy, Major, Minor, newAngle);

            rotatedEllipse.RotationAngle = newAngle;
            rotatedEllipse.Category = Category;
            rotatedEllipse.SetStrokeStyle((IFigure)this);

            return rotatedEllipse;
        }

        #endregion

        #region IGeometry Members

        /// <summary>
        /// The same code the constructors assign to Category.
        /// </summary>
        public override int GeomType
        {
            get { return -94; }
        }

        public override int PureGeomType
        {
            get
            {
                return 8;
            }
        }

        #endregion

        /// <summary>
        /// Returns false for anything that is not an EllipseFigure. Otherwise it loads five value
        /// pairs into GeomParamComparer and lets it decide; the count and the slot indexes 0–4 must
        /// stay in step when a parameter is added.
        /// </summary>
        public override bool IsSameGeometry(IFigure other)
        {
            EllipseFigure ef = other as EllipseFigure;
            if (ef == null)
                return false;

            GeomParamComparer.NumOfParameter = 5;
            GeomParamComparer.AddCompareParameter(0, CenterX, ef.CenterX);
            GeomParamComparer.AddCompareParameter(1, CenterY, ef.CenterY);
            GeomParamComparer.AddCompareParameter(2, Major, ef.Major);
            GeomParamComparer.AddCompareParameter(3, Minor, ef.Minor);
            GeomParamComparer.AddCompareParameter(4, RotationAngle, ef.RotationAngle);

            return GeomParamComparer.Equals();
        }

        /// <summary>
        /// Copies the geometry from another ellipse but does not call SetBoundBoxes, so PlotPoints,
        /// FitBox and VisibleBox keep their old values; any other figure type is ignored.
        /// </summary>
        public override void Save(IFigure figure)
        {
            EllipseFigure ef = figure as EllipseFigure;
            if (ef == null)
                return;
                       
            CenterX = ef.CenterX;
            CenterY = ef.CenterY;
            Major = ef.Major;
            Minor = ef.Minor;
            RotationAngle = ef.RotationAngle;
        }

        /// <summary>
        /// Shifts the center by delta after the base move; the axes and rotation stay the same.
        /// </summary>
        public override void Move(Vector2D delta)
        {
            base.Move(delta);
            
            CenterX += delta.X;
            CenterY += delta.Y;
        }

        /// <summary>
        /// Sealed so that the call in the constructor cannot reach a subclass override. FitBox is
        /// the min-max box of the sampled outline, and VisibleBox is that box enlarged by
        /// BoundBoxScale for the coarse check in HitTest.
        /// </summary>
        public sealed override void SetBoundBoxes()
        {
            m_plotPoints = GeometryUtil.GetEllipsePlotPoints(CenterX, CenterY,
                Major, Minor, RotationAngle);

            FitBox = new Rectangle2D((IMinMaxBox)GeometryUtil.GetFitBoundBox(m_plotPoints.ToArray()));
            // A new Rectangle2D is built from FitBox so that the Scale below acts on VisibleBox
            // instead of FitBox.
            VisibleBox = new Rectangle2D(FitBox);

            VisibleBox.Scale(GeomDefine.BoundBoxScale);
        }

        /// <summary>
        /// Pixel-space outline test. It rebuilds the rotation that HighlightDraw applies, inverts
        /// it to carry the click back into the unrotated ellipse frame, then checks it against the
        /// unrotated outline widened by CollisionPen. Only points near the outline hit, not the
        /// interior. The matrix, point array and path come from GraphicsFactory and GeomResource
        /// properties and are written into before use.
        /// </summary>
        private bool HitTest(Point point, IViewHandler vh)
        {
            EllipseDrawer drawer = DrawingConverter.GetEllipseDrawer(this, vh);

            if (drawer.Width < DrawingConverter.MinimumDrawDimension &&
                drawer.Height < DrawingConverter.MinimumDrawDimension)
                return false;

            // Transform matrix
            Matrix matrix = GraphicsFactory.HitTestMatrix;

            matrix.Translate(drawer.X + drawer.HalfWidth, drawer.Y + drawer.HalfHeight);
            matrix.Rotate(-(float)RotationAngle);
            matrix.Translate(-(drawer.X + drawer.HalfWidth), -(drawer.Y + drawer.HalfHeight));

            // Drawing rotates by the negated angle, so the inverse turns the click the other way,
            // which lets it be compared with the unrotated path.
            matrix.Invert();

            Point[] points = GeomResource.HitTestPoints;

            // Only the first element is filled and tested.
            points[0].X = point.X;
            points[0].Y = point.Y;

            matrix.TransformPoints(points);

            // Create collision path
            GraphicsPath path = GraphicsFactory.CollisionPath;

            path.AddEllipse(drawer.X, drawer.Y,
                drawer.Width, drawer.Height);

            path.Widen(GraphicsFactory.CollisionPen);

            if (path.IsVisible(points[0]))
            {
                return true;
            }

            return false;
        }
    }
}

#endregion

#region FillCircleFigure

namespace ZenbeNex
{
    /// <summary>
    /// A circle filled with FillColor and outlined with the stroke pen; the center and radius come
    /// from CircleFigure. Unlike the ellipse, its copy and transform methods also carry over Tag
    /// and DataId.
    /// </summary>
    [Serializable]
    [JsonObject(MemberSerialization.OptIn)]
    public class FillCircleFigure : CircleFigure, IFillFigure
    {
        /// <summary>
        /// Every instance asks GraphicsFactory for a brush under the same fixed id; Draw and
        /// PrintDraw set its color just before filling.
        /// </summary>
        private readonly SolidBrush m_fillBrush;

        /// <summary>
        /// The brush color is set inside a lock on the brush itself.
        /// </summary>
        public FillCircleFigure(double cx, double cy,
            double radius, Color fillColor)
            : base(cx, cy, radius)
        {
            Category = -95;
            FillColor = fillColor;
            SolidBrush brush = GraphicsFactory.GetSolidBrush("FillCircleBrushID");

            lock (brush)
            {
                brush.Color = FillColor;
            }

            m_fillBrush = brush;
        }

        public FillCircleFigure(PointD origin, double radius, Color fillColor)
            :this(origin.X,origin.Y,radius,fillColor)
        {

        }

        public FillCircleFigure(ICircle circle, Color fillColor)
            :this(((ICenter)circle).CenterX,((ICenter)circle).CenterY,circle.Radius,fillColor)
        {

        }

        /// <summary>
        /// FillColor still holds the default Color value here; Draw sets the brush color again
        /// before each fill anyway.
        /// </summary>
        public FillCircleFigure()
            : base()
        {
            Category = -95;
            SolidBrush brush = GraphicsFactory.GetSolidBrush("FillCircleBrushID");
            brush.Color = FillColor;

            m_fillBrush = brush;
        }

        #region Property

        /// <summary>
        /// Left out of XML; SerializableFillColor carries it there instead.
        /// </summary>
        [JsonProperty]
        [MessagePackMember(13)]
        [XmlIgnore]
        public Color FillColor
        {
            get;
            set;
        }

        /// <summary>
        /// An ARGB round trip as a signed int; for example, opaque red is stored as -65536.
        /// </summary>
        public int SerializableFillColor
        {
            get { return FillColor.ToArgb(); }
            set { FillColor = Color.FromArgb(value); }
        }

        #endregion

        #region SYS_ARC override Methods

        /// <summary>
        /// Nothing is drawn under the minimum pixel diameter. The fill comes before the outline, so
        /// the stroke stays visible on top of it.
        /// </summary>
        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            CircleDrawer drawer = DrawingConverter.GetCircleDrawer(this, vh);

            if (drawer.Diameter < DrawingConverter.MinimumDrawDimension)
                return;
                       
            m_fillBrush.Color = FillColor;

            viewInfo.RenderGraphics.FillEllipse(m_fillBrush, drawer.X, drawer.Y,
                drawer.Diameter, drawer.Diameter);

            SetPenProperties(viewInfo, vh);
            viewInfo.RenderGraphics.DrawEllipse(viewInfo.Stroke, drawer.X, drawer.Y,
                drawer.Diameter, drawer.Diameter);
        }

        /// <summary>
        /// Draws only the outline, with no fill, for highlighting.
        /// </summary>
        public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            CircleDrawer drawer = DrawingConverter.GetCircleDrawer(this, vh);

            if (drawer.Diameter < DrawingConverter.MinimumDrawDimension)
                return;

            
            gfx.DrawEllipse(pen, drawer.X, drawer.Y,
                drawer.Diameter, drawer.Diameter);
        }

        /// <summary>
        /// Fills the whole disk with the hit-test brush, so the interior counts as part of the hit
        /// area.
        /// </summary>
        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            CircleDrawer drawer = DrawingConverter.GetCircleDrawer(this, vh);

            if (drawer.Diameter < DrawingConverter.MinimumDrawDimension)
                return;
                        
            gfx.FillEllipse(brush, drawer.X, drawer.Y,
                drawer.Diameter, drawer.Diameter);
        }

        /// <summary>
        /// Same as Draw but without the minimum-size check, so small circles still print; it always
        /// returns true.
        /// </summary>
        public override bool PrintDraw(ViewInfo viewInfo, IViewHandler vh)
        {
            CircleDrawer drawer = DrawingConverter.GetCircleDrawer(this, vh);

            m_fillBrush.Color = FillColor;

            viewInfo.RenderGraphics.FillEllipse(m_fillBrush, drawer.X, drawer.Y,
                drawer.Diameter, drawer.Diameter);

            SetPenProperties(viewInfo, vh);
            viewInfo.RenderGraphics.DrawEllipse(viewInfo.Stroke, drawer.X, drawer.Y,
                drawer.Diameter, drawer.Diameter);

            return true;
        }

        /// <summary>
        /// Tests the world point against the circle's area, so clicks inside the fill count, unlike
        /// the outline-only ellipse test.
        /// </summary>
        public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
        {
            return GeometryUtil.Contains((ICircle)this, hitInfo.WorldPointX, hitInfo.WorldPointY);
        }

        /// <summary>
        /// Tag is copied only when it is a non-empty string, so any other kind of Tag is dropped;
        /// DataId is always copied.
        /// </summary>
        public override IFigure Copy()
        {
            FillCircleFigure figure =
                new FillCircleFigure(CenterX, CenterY, Radius, FillColor);

            figure.Category = -95;
            figure.SetStrokeStyle((IFigure)this);
            
            string tag = Tag as string;
            if (!string.IsNullOrEmpty(tag))
            {
                figure.Tag = tag;
            }

            figure.DataId = DataId;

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
        /// A circle is symmetric about every line through its center, so mirroring only moves the
        /// center and the radius stays.
        /// </summary>
        public override IFigure Mirror(Axis axis, double baseValue)
        {
            PointD[] pts = new PointD[] { new PointD(CenterX, CenterY) };

            PointD[] mirror = axis == Axis.X
                ? GeometryUtil.GetFlipPointsByAxisX(pts, baseValue)
                : GeometryUtil.GetFlipPointsByAxisY(pts, baseValue);

            return MirrorFigure(mirror);
        }

        public override IFigure Mirror(PointD s, PointD e)
        {
            PointD[] pts = new PointD[] 
            {
                new PointD(CenterX, CenterY)
            };

            PointD[] mirror = GeometryUtil.GetReflectionPointAtLine(pts, s, e);

            return MirrorFigure(mirror);
        }

        /// <summary>
        /// A null array gives null. Element 0 becomes the new center, and the radius, color,
        /// category, stroke, string Tag and DataId are carried over.
        /// </summary>
        private IFigure MirrorFigure(PointD[] mirrorPoints)
        {
            if (mirrorPoints == null)
                return null;

            double cx = mirrorPoints[0].X;
            double cy = mirrorPoints[0].Y;

            FillCircleFigure mirrorCir = new FillCircleFigure(cx, cy, Radius, FillColor);

            mirrorCir.Category = Category;
            mirrorCir.SetStrokeStyle((IFigure)this);

            string tag = Tag as string;
            if (!string.IsNullOrEmpty(tag))
            {
                mirrorCir.Tag = tag;
            }

            mirrorCir.DataId = DataId;

            return mirrorCir;
        }

        /// <summary>
        /// The radius is multiplied by factor, and the center is scaled about at; for example,
        /// radius 5 with factor 0.5 becomes 2.5.
        /// </summary>
        public override IFigure ScaleAt(double factor, PointD at)
        {
            double rad = Radius * factor;
            PointD[] scPts = GeometryUtil.GetScaleAtPoints(new PointD[] { new PointD(CenterX, CenterY) }, factor, at);

            FillCircleFigure fcir = new FillCircleFigure(scPts[0].X, scPts[0].Y, rad, FillColor);
            fcir.Category = Category;
            fcir.SetStrokeStyle((IFigure)this);

            string tag = Tag as string;
            if (!string.IsNullOrEmpty(tag))
            {
                fcir.Tag = tag;
            }

            fcir.DataId = DataId;

            return fcir;
        }

        /// <summary>
        /// A circle stores no angle, so rotating only moves the center about at.
        /// </summary>
        public override IFigure RotateAt(double angle, PointD at)
        {
            PointD rPt = GeometryUtil.GetRotatePointByAngle(at, new PointD(CenterX, CenterY), angle);

            double cx = rPt.X;
            double cy = rPt.Y;

            FillCircleFigure fcir = new FillCircleFigure(cx, cy, Radius, FillColor);
            fcir.Category = Category;
            fcir.SetStrokeStyle((IFigure)this);

            string tag = Tag as string;
            if (!string.IsNullOrEmpty(tag))
            {
                fcir.Tag = tag;
            }

            fcir.DataId = DataId;

            return fcir;
        }

        #endregion

        #region IGeometry Members

        /// <summary>
        /// The same code the constructors assign to Category.
        /// </summary>
        public override int GeomType
        {
            get { return -95; }
        }

        public override int PureGeomType
        {
            get { return 2; }
        }

        #endregion

        /// <summary>
        /// Copies the fill color too when the source is a filled circle, and leaves FillColor
        /// unchanged for other figures. The brush is not touched here, because drawing sets its
        /// color itself.
        /// </summary>
        public override void SetStrokeStyle(IFigure figure)
        {
            StrokeColor = figure.StrokeColor;
            StrokeDashStyle = figure.StrokeDashStyle;
            StrokeThickness = figure.StrokeThickness;

            FillCircleFigure fcir = figure as FillCircleFigure;
            if (fcir != null)
            {
                FillColor = fcir.FillColor;
            }
        }

        /// <summary>
        /// Unlike the ellipse, the fill color also comes from the style.
        /// </summary>
        public override void SetStrokeStyle(PenStyle style)
        {
            StrokeColor = style.Color;
            StrokeDashStyle = style.DashStyle;
            StrokeThickness = style.Width;
            FillColor = style.FillColor;
        }

        /// <summary>
        /// Each read builds a new PenStyle from the current values, FillColor included.
        /// </summary>
        public override PenStyle StrokeStyle
        {
            get
            {
                return new PenStyle()
                {
                    Color = StrokeColor,
                    DashStyle = StrokeDashStyle,
                    Width = StrokeThickness,
                    FillColor = FillColor
                };
            }
        }


    }
}

#endregion
