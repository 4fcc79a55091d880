/*
 * Renders, hit-tests and transforms a rotated ellipse that is filled with a solid color on top of
 * the outline that EllipseFigure draws. Drawing and hit-test drawing both go through
 * DrawFillEllipse, which rotates the Graphics about the ellipse's screen center, fills, and then
 * clears the transform. Copy, mirror, scale and rotate each return a new FillEllipseFigure built
 * from a recomputed center, axes and angle. Each then copies Category and the stroke style,
 * including FillColor, from the source. FillColor is serialized for JSON and MessagePack but is
 * excluded from XML.
 */
using System.Drawing;
using System.Xml.Serialization;
using GuiLabs.Undo;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using Newtonsoft.Json;

namespace ZenbeNex
{
    /// <summary>
    /// 填充椭圆类
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class FillEllipseFigure : EllipseFigure, IFillFigure
    {
        /// <summary>
        /// Fetched from GraphicsFactory by string key. Draw sets its Color from FillColor before
        /// every fill, so the color assigned at construction does not decide what is rendered.
        /// </summary>
        private readonly SolidBrush m_fillBrush;

        /// <summary>
        /// rotateAngle is in degrees; HitTest and Mirror convert RotationAngle to radians before
        /// calling GeometryUtil.
        /// </summary>
        public FillEllipseFigure(double cx, double cy, double major, double minor, double rotateAngle, Color fillColor)
            : base(cx, cy, major, minor, rotateAngle)
        {
            // Category is set to the same value that GeomType returns.
            Category = -79;
            FillColor = fillColor;

            SolidBrush brush = GraphicsFactory.GetSolidBrush(@"FillEllipseBrush");
            // The brush's Color is written while holding a lock on the brush object itself.
            lock (brush)
            {
                brush.Color = FillColor;
            }
            m_fillBrush = brush;
        }

        public FillEllipseFigure(double cx, double cy, double major, double minor, Color fillColor)
            : this(cx, cy, major, minor, 0, fillColor)
        {

        }

        public FillEllipseFigure(IEllipse e, Color fillColor)
            : this(e.CenterX, e.CenterY, e.Major, e.Minor, e.RotationAngle, fillColor)
        {

        }

        /// <summary>
        /// Geometry and FillColor keep their defaults here, so the brush starts with default(Color)
        /// until Draw reassigns it.
        /// </summary>
        public FillEllipseFigure()
        {
            Category = -79;
            SolidBrush brush = GraphicsFactory.GetSolidBrush(@"FillEllipseBrush");
            brush.Color = FillColor;
            m_fillBrush = brush;
        }

        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            // The base outline is drawn first, and the fill goes on top of it. The brush color is
            // refreshed from FillColor just before the fill, so a FillColor changed after
            // construction is still honored.
            base.Draw(viewInfo, vh);

            //填充椭圆
            m_fillBrush.Color = FillColor;
            DrawFillEllipse(viewInfo.RenderGraphics, vh, m_fillBrush);
        }

        public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            base.HighlightDraw(gfx, vh, pen, brush);
        }

        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            // Fills the whole interior with the caller's brush and draws no outline, so hit-test
            // rendering covers the full area.
            DrawFillEllipse(gfx, vh, brush);
        }

        public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
        {
            double x = hitInfo.WorldPointX;
            double y = hitInfo.WorldPointY;

            // Only the world point and the figure's own geometry are used; vh is ignored, so the
            // hit region is the world-space interior at any zoom.
            bool inEllipse = GeometryUtil.IsPointInEllipse(x, y, CenterX, CenterY, Major, Minor, RotationAngle.DegreeToRadian());

            return inEllipse;
        }

        public override IFigure Copy()
        {
            // The constructor already receives FillColor, and SetStrokeStyle(this) copies stroke
            // color, dash, thickness and FillColor again.
            FillEllipseFigure newFigure = new FillEllipseFigure(CenterX, CenterY, Major, Minor, RotationAngle,FillColor);
            newFigure.Category = Category;
            newFigure.SetStrokeStyle(this);
            return newFigure;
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
            // The mirrored ellipse is described by two points: the center, and the point at
            // parameter angle 0, which lies along the rotated major direction. Reflecting both
            // points and measuring the direction between them gives the new rotation. Major and
            // Minor are reused because reflection keeps lengths.
            double x = 0;
            double y = 0;
            double radian = RotationAngle.DegreeToRadian();

            double cx = CenterX;
            double cy = CenterY;
            double major = Major;
            double minor = Minor;
            double angle = UnitAngle.Degree0ToRadian;

            GeometryUtil.GetEllipsePoint(cx, cy, major, minor, radian, angle, ref x, ref y);

            PointD rPoint = new PointD(x, y);

            PointD[] points = { new PointD(CenterX, CenterY), rPoint };

            // Example: a center at (0,0) with a rotation of 30° is mirrored about the line y = 0.
            // The axis point's direction goes from 30° to -30°, and MirrorFigure turns that into
            // the new angle through GetAdjustAngle.
            PointD[] mirrorPoint = axis == Axis.X
                ? GeometryUtil.GetFlipPointsByAxisX(points, baseValue)
                : GeometryUtil.GetFlipPointsByAxisY(points, baseValue);

            return MirrorFigure(mirrorPoint);
        }

        public override IFigure Mirror(PointD s, PointD e)
        {
            double x = 0;
            double y = 0;
            double radian = RotationAngle.DegreeToRadian();

            double cx = CenterX;
            double cy = CenterY;
            double major = Major;
            double minor = Minor;
            double angle = UnitAngle.Degree0ToRadian;

            GeometryUtil.GetEllipsePoint(cx, cy, major, minor, radian, angle, ref x, ref y);

            PointD rPoint = new PointD(x, y);

            PointD[] points = { new PointD(CenterX, CenterY), rPoint };
            // Uses the same two-point scheme, reflected across the line through s and e.
            PointD[] mirrorPoint = GeometryUtil.GetReflectionPointAtLine(points, s, e);

            return MirrorFigure(mirrorPoint);
        }

        private IFigure MirrorFigure(PointD[] mirrorPoints)
        {
            // When the reflection yields no points, null is returned instead of a figure, so
            // callers must handle null.
            if (mirrorPoints == null)
                return null;

            double cx = mirrorPoints[0].X;
            double cy = mirrorPoints[0].Y;

            // The direction from the mirrored center to the mirrored axis point, in radians,
            // becomes the rotation; it is converted to degrees and normalized.
            double radian = GeometryUtil.GetRadian(mirrorPoints[1].X - mirrorPoints[0].X,
                mirrorPoints[1].Y - mirrorPoints[0].Y);
            double angle = radian.RadianToDegree();
            angle = GeometryUtil.GetAdjustAngle(angle);

            FillEllipseFigure newFigure = new FillEllipseFigure(cx, cy, Major, Minor, angle,FillColor);
            newFigure.Category = Category;
            newFigure.SetStrokeStyle(this);
            return newFigure;
        }

        public override IFigure ScaleAt(double factor, PointD at)
        {
            // Only the center is scaled about at. Both axes are multiplied by factor and the
            // rotation is unchanged: Major 10 and Minor 4 with factor 0.5 become 5 and 2.
            PointD[] scalePoints = GeometryUtil.GetScaleAtPoints(new[] { new PointD(CenterX, CenterY) }, factor, at);

            double cx = scalePoints[0].X;
            double cy = scalePoints[0].Y;

            double major = Major * factor;
            double minor = Minor * factor;

            FillEllipseFigure newFigure = new FillEllipseFigure(cx, cy, major, minor, RotationAngle,FillColor);
            newFigure.Category = Category;
            newFigure.SetStrokeStyle(this);
            return newFigure;
        }

        public override IFigure RotateAt(double angle, PointD at)
        {
            // The center is rotated about at, and the orientation grows by the same angle. For
            // example, 350 + 20 = 370 is passed through GetAdjustAngle before use.
            PointD rotatePoints = GeometryUtil.GetRotatePointByAngle(at, new PointD(CenterX, CenterY), angle);

            double cx = rotatePoints.X;
            double cy = rotatePoints.Y;

            double rotateAngle = RotationAngle + angle;
            rotateAngle = GeometryUtil.GetAdjustAngle(rotateAngle);

            FillEllipseFigure newFigure = new FillEllipseFigure(cx, cy, Major, Minor, rotateAngle,FillColor);
            newFigure.RotationAngle = rotateAngle;
            newFigure.Category = Category;
            newFigure.SetStrokeStyle(this);
            return newFigure;
        }

        public override void SetStrokeStyle(IFigure figure)
        {
            // Stroke properties are copied from any figure. FillColor is copied only from another
            // FillEllipseFigure; otherwise this figure keeps its own.
            StrokeColor = figure.StrokeColor;
            StrokeDashStyle = figure.StrokeDashStyle;
            StrokeThickness = figure.StrokeThickness;

            FillEllipseFigure fillEllipseFigure = figure as FillEllipseFigure;
            if (fillEllipseFigure != null)
            {
                FillColor = fillEllipseFigure.FillColor;
            }
        }

        public override void SetStrokeStyle(PenStyle style)
        {
            StrokeColor = style.Color;
            StrokeDashStyle = style.DashStyle;
            StrokeThickness = style.Width;
            // Unlike the IFigure overload, this one always overwrites FillColor.
            FillColor = style.FillColor;
        }

        public override PenStyle StrokeStyle
        {
            get
            {
                // A fresh PenStyle is built on each get, so changing it does not affect the figure
                // until it is passed back through SetStrokeStyle(PenStyle).
                PenStyle ps = new PenStyle();
                ps.Color = StrokeColor;
                ps.DashStyle = StrokeDashStyle;
                ps.Width = StrokeThickness;
                ps.FillColor = FillColor;
                return ps;
            }
        }

        public override int GeomType
        {
            get { return -79; }
        }

        public override int PureGeomType
        {
            get { return 8; }
        }

        /// <summary>
        /// 填充色
        /// </summary>
        [XmlIgnore]
        [JsonProperty]
        [MsgPack.Serialization.MessagePackMember(14)]
        public Color FillColor
        {
            get;
            set;
        }

        private void DrawFillEllipse(Graphics gfx, IViewHandler vh, Brush brush)
        {
            EllipseDrawer ed = DrawingConverter.GetEllipseDrawer(this, vh);
            // The fill is skipped only when both width and height are under the minimum, so a very
            // flat ellipse is still filled.
            if (ed.Width < DrawingConverter.MinimumDrawDimension &&
                ed.Height < DrawingConverter.MinimumDrawDimension)
                return;

            // The screen center comes from the drawer's bounding box and is the pivot for the
            // rotation.
            float xCenter = ed.X + ed.HalfWidth;
            float yCenter = ed.Y + ed.HalfHeight;

            // Translating to the center, rotating by the negated RotationAngle and translating
            // back makes the axis-aligned FillEllipse below come out rotated about its own center.
            gfx.TranslateTransform(xCenter, yCenter);
            gfx.RotateTransform(-(float)RotationAngle);
            gfx.TranslateTransform(-xCenter, -yCenter);

            gfx.FillEllipse(brush, ed.X, ed.Y, ed.Width, ed.Height);

            // ResetTransform sets the identity rather than restoring a saved matrix, so any
            // transform gfx carried before this call is also cleared.
            gfx.ResetTransform();
        }

    }
}
