/*
 * Renders, hit-tests and transforms a closed polygon that is filled with a solid color and, when
 * CanDrawOutline is set, stroked with the figure's pen. Draw fills first through DrawFill and
 * reuses the screen points it returns for the outline. For the outline it forces a clipped miter
 * join on the shared pen and restores it afterward. Hit testing is a point-in-polygon test on the
 * world points in m_points. Mirror, scale and rotate build a new figure from transformed points
 * and carry over Category, Tag, DataId and stroke style. Copy instead sets Category to the
 * constant and copies Tag only when it is a non-empty string.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using GuiLabs.Undo;
using Lemonade.Mathmatics;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Newtonsoft.Json;

namespace ZenbeNex
{
    /// <summary>
    /// 填充不规则多边形
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class FillPolylineFigure : PolylineFigure, IFillFigure
    {
        /// <summary>
        /// Fetched by key. Its Color is reset from FillColor before each fill in DrawFill and
        /// ClipLineBasePrintDraw, so the constructor's value is only a starting point.
        /// </summary>
        private readonly SolidBrush m_fillBrush;

        /// <summary>
        /// The base receives true and IsClosed is also set to true, so every figure built here is
        /// closed.
        /// </summary>
        public FillPolylineFigure(PointD[] points, Color fillColor, bool canDrawOutline)
            : base(points, true)
        {
            Category = -91;
            FillColor = fillColor;

            SolidBrush brush = GraphicsFactory.GetSolidBrush(@"FillPolylineBrushID");
            lock (brush)
            {
                brush.Color = fillColor;
            }

            m_fillBrush = brush;
            IsClosed = true;
            CanDrawOutline = canDrawOutline;
        }

        /// <summary>
        /// canDrawOutline defaults to true, so figures built through this overload are stroked.
        /// </summary>
        public FillPolylineFigure(PointD[] points, Color fillColor)
            : this(points, fillColor, true)
        {
            FillColor = fillColor;
        }

        public FillPolylineFigure(IPolyPoint polyPoint, Color fillColor)
            : this(polyPoint.Points, fillColor, true)
        {
        }

        /// <summary>
        /// CanDrawOutline is not set here, so it stays false unless a caller or deserializer sets
        /// it.
        /// </summary>
        public FillPolylineFigure()
        {
            Category = -91;
            SolidBrush brush = GraphicsFactory.GetSolidBrush(@"FillPolylineBrushID");
            brush.Color = FillColor;
            m_fillBrush = brush;
            IsClosed = true;
        }


        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            // A null point array means there is nothing to draw, so both the fill and the outline
            // are skipped.
            PointF[] pf = DrawFill(viewInfo, vh);
            if (pf == null) return;

            //描边
            if (CanDrawOutline)
            {
                // The join and miter limit are saved before SetPenProperties so they can be put
                // back after stroking. viewInfo.Stroke outlives this call, so later drawing sees
                // its earlier values.
                LineJoin oldLinejoin = viewInfo.Stroke.LineJoin;
                float oldMiterLimit = viewInfo.Stroke.MiterLimit;

                SetPenProperties(viewInfo, vh);
                // With MiterClipped and a limit of 0, a corner's miter exceeds the limit and is
                // clipped, rather than drawn as a long spike at sharp angles.
                viewInfo.Stroke.LineJoin = LineJoin.MiterClipped;
                viewInfo.Stroke.MiterLimit = 0;
                viewInfo.RenderGraphics.DrawPolygon(viewInfo.Stroke, pf);

                viewInfo.Stroke.LineJoin = oldLinejoin;
                viewInfo.Stroke.MiterLimit = oldMiterLimit;
            }
        }

        public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            // Draws only the outline, with the caller's pen, and restores that pen's join and
            // miter limit afterward.
            PolygonDrawer pd = DrawingConverter.GetPolygonDrawer(this, vh);
            if (pd.Points == null) return;

            LineJoin oldLinejoin = pen.LineJoin;
            float oldMiterLimit = pen.MiterLimit;

            pen.LineJoin = LineJoin.MiterClipped;
            pen.MiterLimit = 0;

            if (!IsClosed)
                gfx.DrawLines(pen, pd.Points);
            else
                gfx.DrawPolygon(pen, pd.Points);

            pen.LineJoin = oldLinejoin;
            pen.MiterLimit = oldMiterLimit;
        }

        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            PolygonDrawer pd = DrawingConverter.GetPolygonDrawer(this, vh);
            if (pd.Points == null) return;

            // Fills the interior with the caller's brush and draws no outline, so hit-test
            // rendering covers the whole area.
            gfx.FillPolygon(brush, pd.Points);
        }

        public override bool ClipLineBasePrintDraw(ViewInfo vi, IViewHandler vh, ViewClipper vc, ILineSegment cacheLs)
        {
            // Refreshes the brush color, then delegates to the base overload with the fill flag
            // set, the fill brush and CanDrawOutline. True is returned whatever the base does.
            m_fillBrush.Color = FillColor;
            ClipLineBasePrintDraw(vi, vh, vc, cacheLs, true, m_fillBrush, CanDrawOutline);
            return true;
        }

        public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
        {
            // The test uses world coordinates and the stored vertices only; vh is not used.
            return GeometryUtil.IsPointInPolygon(hitInfo.WorldPointX, hitInfo.WorldPointY, m_points);
        }

        public override IFigure Copy()
        {
            // The points are copied into a new array, so the copy does not share the source's
            // point array.
            int n = m_points.Length;
            PointD[] p = new PointD[n];
            for (int i = 0; i < n; i++)
            {
                p[i].X = m_points[i].X;
                p[i].Y = m_points[i].Y;
            }

            FillPolylineFigure newFigure = new FillPolylineFigure(p, FillColor);
            // Tag is carried over only when it is a non-empty string; any other Tag value is
            // dropped. Category is set to the constant, not copied.
            string tag = Tag as string;
            if (!String.IsNullOrEmpty(tag)) newFigure.Tag = tag;
            newFigure.DataId = DataId;
            newFigure.Category = -91;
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
            // GetMirrorPoint reflects the vertices about the axis line at baseValue. A null result
            // makes this return null.
            PointD[] mirrorPoints = GetMirrorPoint(axis, baseValue);

            if (mirrorPoints == null) return null;

            FillPolylineFigure newFigure = new FillPolylineFigure(mirrorPoints, FillColor);
            newFigure.Category = Category;
            if (Tag != null) newFigure.Tag = Tag;
            newFigure.DataId = DataId;
            newFigure.SetStrokeStyle(this);
            return newFigure;
        }

        public override IFigure Mirror(PointD s, PointD e)
        {
            // Each vertex is reflected across the line through s and e; a null result yields null.
            PointD[] reflectionPoints = GeometryUtil.GetReflectionPointAtLine(m_points, s, e);

            if (reflectionPoints == null) return null;

            FillPolylineFigure newFigure = new FillPolylineFigure(reflectionPoints, FillColor);
            newFigure.Category = Category;
            if (Tag != null) newFigure.Tag = Tag;
            newFigure.DataId = DataId;
            newFigure.SetStrokeStyle(this);
            return newFigure;
        }

        public override IFigure ScaleAt(double factor, PointD at)
        {
            // Unlike the mirror methods, ScaleAt and RotateAt do not check the transformed points
            // for null before constructing.
            PointD[] scalePoints = GeometryUtil.GetScaleAtPoints(m_points, factor, at);

            FillPolylineFigure newFigure = new FillPolylineFigure(scalePoints, FillColor);
            newFigure.Category = Category;
            if (Tag != null) newFigure.Tag = Tag;
            newFigure.DataId = DataId;
            newFigure.SetStrokeStyle(this);
            return newFigure;
        }

        public override IFigure RotateAt(double angle, PointD at)
        {
            PointD[] rotatePoints = GetRotateAtPoints(angle, at);

            FillPolylineFigure newFigure = new FillPolylineFigure(rotatePoints, FillColor);
            newFigure.Category = Category;
            if (Tag != null) newFigure.Tag = Tag;
            newFigure.DataId = DataId;
            newFigure.SetStrokeStyle(this);
            return newFigure;
        }

        public override void SetStrokeStyle(IFigure figure)
        {
            // Stroke properties are copied from any figure; FillColor is copied only from another
            // FillPolylineFigure.
            StrokeColor = figure.StrokeColor;
            StrokeDashStyle = figure.StrokeDashStyle;
            StrokeThickness = figure.StrokeThickness;

            FillPolylineFigure polylineFigure = figure as FillPolylineFigure;
            if (polylineFigure != null)
            {
                FillColor = polylineFigure.FillColor;
            }
        }

        public override void SetStrokeStyle(PenStyle style)
        {
            StrokeColor = style.Color;
            StrokeDashStyle = style.DashStyle;
            StrokeThickness = style.Width;
            // This overload always overwrites FillColor from the style.
            FillColor = style.FillColor;
        }

        public override PenStyle StrokeStyle
        {
            get
            {
                // A new PenStyle is built per get, so edits to it take effect only through
                // SetStrokeStyle(PenStyle).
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
            get { return -91; }
        }

        public override int PureGeomType
        {
            get { return 32; }
        }

        /// <summary>
        /// 填充颜色
        /// </summary>
        [JsonProperty]
        [MsgPack.Serialization.MessagePackMember(12)]
        public Color FillColor
        {
            get;
            set;
        }

        /// <summary>
        /// 是否绘制边线
        /// </summary>
        [JsonProperty]
        [MsgPack.Serialization.MessagePackMember(13)]
        public bool CanDrawOutline
        {
            get;
            set;
        }

        /// <summary>
        /// 绘制填充
        /// </summary>
        private PointF[] DrawFill(ViewInfo vi, IViewHandler vh)
        {
            // Returns the screen points so Draw can stroke exactly the filled shape without
            // converting again. Returns null when the drawer yields no points.
            PolygonDrawer pd = DrawingConverter.GetPolygonDrawer(this, vh);
            PointF[] points = pd.Points;
            if (points == null) return null;

            m_fillBrush.Color = FillColor;
            vi.RenderGraphics.FillPolygon(m_fillBrush, points);
            return points;
        }
    }
}
