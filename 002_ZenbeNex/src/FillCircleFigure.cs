/*
 * Models a filled circle: the constructors set its category and fill colour and take a solid brush
 * from GraphicsFactory, and the drawing methods map the circle to view coordinates with
 * DrawingConverter before filling and outlining it. Screen drawing, highlight drawing and hit-test
 * drawing skip circles below the minimum draw size, while printing always draws. Copy, mirror,
 * scale and rotate leave this figure unchanged and return new ones that carry over stroke style,
 * fill colour and any non-empty string tag. The fill colour is serialized as a Color for JSON and
 * MessagePack, and as an ARGB integer through SerializableFillColor for XML.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using MsgPack.Serialization;
using Newtonsoft.Json;
using Lemonade.Mathmatics;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using ZenbeNex.Util;


namespace ZenbeNex
{
    [Serializable]
    [JsonObject(MemberSerialization.OptOut)]
    public class FillCircleFigure : CircleFigure, IFillFigure
    {
        #region 填充Dot矢量图形类

        /// <summary>
        /// Main constructor, to which the other two delegate; FillColor is stored and also copied
        /// into the brush kept for filling.
        /// </summary>
        public FillCircleFigure(double cx, double cy, double radius, Color fillColor)
            : base(cx, cy, radius)
        {
            Category = (int)CadFigureCategory.FillCircleFigure;
            FillColor = fillColor;
            var fillBrush = GraphicsFactory.GetSolidBrush("FillCircleBrushID");
            fillBrush.Color = FillColor;
            m_fillBrush = fillBrush;
        }

        public FillCircleFigure(PointD origin, double radius, Color fillColor)
            : this(origin.X, origin.Y, radius, fillColor)
        {
        }

        public FillCircleFigure(ICircle circle, Color fillColor)
            : this(circle.CenterX, circle.CenterY, circle.Radius, fillColor)
        {
        }

        /// <summary>
        /// Parameterless constructor: FillColor has not been assigned here, so the brush colour is
        /// only brought in line when Draw or PrintDraw reassigns it from FillColor.
        /// </summary>
        public FillCircleFigure()
        {
            Category = (int)CadFigureCategory.FillCircleFigure;
            var fillBrush = GraphicsFactory.GetSolidBrush("FillCircleBrushID");
            fillBrush.Color = FillColor;
            m_fillBrush = fillBrush;
        }

        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            var circleDraw = DrawingConverter.GetCircleDrawer(this, vh);
            if (circleDraw.Diameter < DrawingConverter.MinimumDrawDimension) return;
            // The colour is reassigned on every draw so that a FillColor changed after
            // construction is the one that gets filled.
            m_fillBrush.Color = FillColor;
            // Fill first, then outline with the view's stroke pen, so the outline is painted over
            // the edge of the fill.
            viewInfo.RenderGraphics.FillEllipse(m_fillBrush, circleDraw.X, circleDraw.Y, circleDraw.Diameter, circleDraw.Diameter);
            SetPenProperties(viewInfo, vh);
            viewInfo.RenderGraphics.DrawEllipse(viewInfo.Stroke, circleDraw.X, circleDraw.Y, circleDraw.Diameter, circleDraw.Diameter);
        }

        public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            var circleDraw = DrawingConverter.GetCircleDrawer(this, vh);
            // 如果直径太小
            if (circleDraw.Diameter < DrawingConverter.MinimumDrawDimension) return;
            // Highlighting only outlines the circle with the given pen; the brush argument is not
            // drawn with.
            gfx.DrawEllipse(pen, circleDraw.X, circleDraw.Y, circleDraw.Diameter, circleDraw.Diameter);
        }

        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            var circleDraw = DrawingConverter.GetCircleDrawer(this, vh);
            if (circleDraw.Diameter < DrawingConverter.MinimumDrawDimension) return;
            // Hit-test drawing fills with the supplied brush and draws no outline, so the whole
            // disc area is marked.
            gfx.FillEllipse(brush, circleDraw.X, circleDraw.Y, circleDraw.Diameter, circleDraw.Diameter);
        }

        public override bool PrintDraw(ViewInfo viewInfo, IViewHandler vh)
        {
            // Unlike Draw there is no minimum-size check here, so even very small circles are
            // printed.
            var circleDraw = DrawingConverter.GetCircleDrawer(this, vh);
            m_fillBrush.Color = FillColor;
            viewInfo.RenderGraphics.FillEllipse(m_fillBrush, circleDraw.X, circleDraw.Y, circleDraw.Diameter, circleDraw.Diameter);
            SetPenProperties(viewInfo, vh);
            viewInfo.RenderGraphics.DrawEllipse(viewInfo.Stroke, circleDraw.X, circleDraw.Y, circleDraw.Diameter, circleDraw.Diameter);
            return true;
        }

        public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
        {
            // Tests the world-space point with GeometryUtil.Contains; the view handler plays no
            // part.
            return GeometryUtil.Contains(this, hitInfo.WorldPointX, hitInfo.WorldPointY);
        }

        public override IFigure Copy()
        {
            var figure = new FillCircleFigure(CenterX, CenterY, 
                Radius, FillColor) { Category = (int)CadFigureCategory.FillCircleFigure };
            figure.SetStrokeStyle(this);
            // The tag is carried over only when it is a non-empty string; other tag types and
            // empty strings are dropped from the new figure.
            if (Tag is string)
            {
                string tag = (string)Tag;
                if (!string.IsNullOrEmpty(tag))
                {
                    figure.Tag = tag;
                }
            }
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

        public override IFigure Mirror(Axis axis, double baseValue)
        {
            // Only the centre needs flipping because a circle is symmetric about its centre; the
            // radius stays the same.
            var originPts = new PointD[] { new PointD(CenterX, CenterY) };
            var mirrorPts = axis == Axis.X ?
                GeometryUtil.GetFlipPointsByAxisX(originPts, baseValue)
                : GeometryUtil.GetFlipPointsByAxisY(originPts, baseValue);
            // A null result from the flip helper makes Mirror return null instead of a figure.
            if (mirrorPts == null) return null;
            var cx = mirrorPts[0].X;
            var cy = mirrorPts[0].Y;
            var figure = new FillCircleFigure(cx, cy, Radius, FillColor);
            // Category is copied from this figure, whereas Copy sets the filled-circle category
            // explicitly.
            figure.Category = Category;
            figure.SetStrokeStyle(this);
            if (Tag is string)
            {
                string tag = (string)Tag;
                if (!string.IsNullOrEmpty(tag))
                {
                    figure.Tag = tag;
                }
            }
            return figure;
        }

        public override IFigure ScaleAt(double factor, PointD at)
        {
            // The radius is multiplied by the factor, e.g. radius 5 with factor 2 becomes 10, and
            // the centre is moved by GetScaleAtPoints relative to at.
            var radius = Radius * factor;
            var scalePts = GeometryUtil.GetScaleAtPoints(new PointD[] { new PointD(CenterX, CenterY) }, factor, at);
            var figure = new FillCircleFigure(scalePts[0].X, scalePts[0].Y, radius, FillColor)
            { Category = Category };
            figure.SetStrokeStyle(this);
            if (Tag is string)
            {
                string tag = (string)Tag;
                if (!string.IsNullOrEmpty(tag))
                {
                    figure.Tag = tag;
                }
            }
            return figure;
        }

        public override IFigure RotateAt(double angle, PointD at)
        {
            // Only the centre is rotated about at; the radius, and so the circle's size, is
            // unchanged.
            var rotatePt = GeometryUtil.GetRotatePointByAngle(at, new PointD(CenterX, CenterY), angle);
            var cx = rotatePt.X;
            var cy = rotatePt.Y;
            var figure = new FillCircleFigure(cx, cy, Radius, FillColor)
            { Category = Category };
            figure.SetStrokeStyle(this);
            if (Tag is string)
            {
                string tag = (string)Tag;
                if (!string.IsNullOrEmpty(tag))
                {
                    figure.Tag = tag;
                }
            }
            return figure;
        }

        public override void SetStrokeStyle(IFigure figure)
        {
            StrokeColor = figure.StrokeColor;
            StrokeDashStyle = figure.StrokeDashStyle;
            StrokeThickness = figure.StrokeThickness;
            // The fill colour is taken over only when the source is also a FillCircleFigure; for
            // any other figure the current FillColor is kept.
            var fillFigure = figure as FillCircleFigure;
            if (fillFigure != null)
            {
                FillColor = fillFigure.FillColor;
            }
        }

        public override void SetStrokeStyle(PenStyle style)
        {
            StrokeColor = style.Color;
            StrokeDashStyle = style.DashStyle;
            StrokeThickness = style.Width;
            FillColor = style.FillColor;
        }

        public override PenStyle StrokeStyle
        {
            get
            {
                // A new PenStyle is built on each read, so changing the returned object does not
                // alter this figure.
                return new PenStyle()
                {
                    Color = StrokeColor,
                    DashStyle = StrokeDashStyle,
                    Width = StrokeThickness,
                    FillColor = FillColor
                };
            }
        }

        public override int GeomType => (int)CadFigureCategory.FillCircleFigure;

        public override int PureGeomType => (int)CadFigureType.Circle;

        [XmlIgnore]
        [JsonProperty]
        [MessagePackMember(13)]
        public Color FillColor { get; set; }

        [JsonIgnore]
        public int SerializableFillColor
        {
            get
            {
                // ToArgb packs alpha, red, green and blue into one int, e.g. opaque red gives
                // -65536, and FromArgb in the setter reverses it, so alpha survives the round
                // trip.
                return FillColor.ToArgb();
            }
            set
            {
                FillColor = Color.FromArgb(value);
            }
        }
        #endregion
        #region 变量侧
        /// <summary>
        /// Assigned only in the constructors; its colour is refreshed from FillColor before each
        /// fill.
        /// </summary>
        private readonly SolidBrush m_fillBrush;

        #endregion
    }
}
