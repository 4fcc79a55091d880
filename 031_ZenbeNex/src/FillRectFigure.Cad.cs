/*
 * Renders, hit-tests and transforms a rectangle filled with a solid color, with the
 * RectangleFigure outline drawn over the fill. When m_boundaryPolygon is set, filling and hit
 * testing use that polygon. Otherwise they use the drawer's rectangle or GeometryUtil.Contains.
 * Mirror, scale and rotate let the base class compute the transformed rectangle and wrap it in a
 * new FillRectFigure with the same FillColor. They then copy rotation, Tag and stroke style and
 * rebuild the boundary with SetBoundBoxes.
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
    /// 填充矩形类
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class FillRectFigure : RectangleFigure, IFillFigure
    {
        /// <summary>
        /// Fetched by key; DrawFill sets its Color from FillColor before every fill.
        /// </summary>
        private readonly SolidBrush m_fillBrush;

        public FillRectFigure(double x1, double y1, double x2, double y2, Color fillColor)
            : base(x1, y1, x2, y2)
        {
            // Category uses the same value that GeomType returns.
            Category = -97;
            FillColor = fillColor;

            SolidBrush brush = GraphicsFactory.GetSolidBrush(@"FillRectBrushID");
            lock (brush)
            {
                brush.Color = fillColor;
            }
            m_fillBrush = brush;
        }

        public FillRectFigure(PointD bottomLeftPoint, PointD topRightPoint, Color fillColor)
            : this(bottomLeftPoint.X, bottomLeftPoint.Y, topRightPoint.X, topRightPoint.Y, fillColor)
        {
        }

        /// <summary>
        /// Passes Left, Bottom, Right, Top, so the corners arrive in bottom-left then top-right
        /// order, matching the PointD overload.
        /// </summary>
        public FillRectFigure(Rectangle2D rect, Color fillColor)
            : this(rect.Left, rect.Bottom, rect.Right, rect.Top, fillColor)
        {
        }

        public FillRectFigure(IRect rect, Color fillColor)
            : this(rect.X1, rect.Y1, rect.X2, rect.Y2, fillColor)
        {
        }

        /// <summary>
        /// FillColor keeps its default, and the brush takes that value until DrawFill runs.
        /// </summary>
        public FillRectFigure()
        {
            Category = -97;
            SolidBrush brush = GraphicsFactory.GetSolidBrush(@"FillRectBrushID");
            brush.Color = FillColor;
            m_fillBrush = brush;
        }

        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            // The fill is painted before the base outline, so the outline stays visible on top.
            DrawFill(viewInfo, vh);
            base.Draw(viewInfo, vh);
        }

        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            RectDrawer rd = DrawingConverter.GetRectangleDrawer(this, vh);

            // Skipped when either dimension is under the minimum, whereas the ellipse skips only
            // when both are.
            if (rd.Width < DrawingConverter.MinimumDrawDimension ||
                rd.Height < DrawingConverter.MinimumDrawDimension) return;

            // The boundary polygon, whenever it exists, replaces the axis-aligned rectangle for
            // the hit-test fill.
            if (m_boundaryPolygon != null)
                DrawUtil.DrawFillPolygon(gfx, brush, vh, m_boundaryPolygon.Points);
            else
                gfx.FillRectangle(brush, rd.X, rd.Y, rd.Width, rd.Height);
        }

        public override bool ClipLineBasePrintDraw(ViewInfo vi, IViewHandler vh, ViewClipper vc, ILineSegment cacheLs)
        {
            // The print path fills only, with no outline, and always returns true.
            DrawFill(vi, vh);
            return true;
        }

        public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
        {
            double x = hitInfo.WorldPointX;
            double y = hitInfo.WorldPointY;

            // Only the interior is tested: the boundary polygon when present, otherwise the
            // rectangle.
            if (m_boundaryPolygon != null)
            {
                return GeometryUtil.IsPointInPolygon(x, y, m_boundaryPolygon.Points);
            }
            else
            {
                return GeometryUtil.Contains(this, x, y);
            }
        }

        public override IFigure Copy()
        {
            FillRectFigure newFigure = new FillRectFigure(X1, Y1, X2, Y2, FillColor);
            // Category is forced to the constant, and RotationAngle is copied after construction.
            // The boundary is rebuilt only when RotationAngle is greater than 0.
            newFigure.Category = -97;
            newFigure.SetStrokeStyle(this);
            newFigure.RotationAngle = RotationAngle;

            if (RotationAngle > 0)
                newFigure.SetBoundBoxes();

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

        public override IFigure Mirror(Axis axis, double basePoint)
        {
            // The base computes the mirrored rectangle. Its rotation, not this figure's, is
            // carried into the new one before SetBoundBoxes runs.
            RectangleFigure mirrorRect = base.Mirror(axis, basePoint) as RectangleFigure;
            FillRectFigure newFigure = new FillRectFigure((IRect)mirrorRect, FillColor);

            // Tag is copied even when it is null.
            newFigure.Tag = Tag;
            newFigure.RotationAngle = mirrorRect.RotationAngle;
            newFigure.SetBoundBoxes();
            newFigure.SetStrokeStyle(this);
            return newFigure;
        }

        public override IFigure ScaleAt(double factor, PointD at)
        {
            // The base scales the corners; the source's RotationAngle is kept and the boundary is
            // rebuilt from it.
            IRect scaleRect = base.ScaleAt(factor, at) as IRect;
            FillRectFigure newFigure = new FillRectFigure(scaleRect, FillColor);
            newFigure.Tag = Tag;
            newFigure.SetStrokeStyle(this);

            newFigure.RotationAngle = RotationAngle;
            newFigure.SetBoundBoxes();
            return newFigure;
        }

        public override IFigure RotateAt(double angle, PointD at)
        {
            // The base rotates the rectangle, and the rotated result's RotationAngle is adopted
            // before the boundary is rebuilt.
            RectangleFigure rotateRect = base.RotateAt(angle, at) as RectangleFigure;
            FillRectFigure newFigure = new FillRectFigure((IRect)rotateRect, FillColor);
            newFigure.Tag = Tag;
            newFigure.RotationAngle = rotateRect.RotationAngle;
            newFigure.SetBoundBoxes();
            newFigure.SetStrokeStyle(this);
            return newFigure;
        }

        public override int GeomType
        {
            get { return -97; }
        }

        /// <summary>
        /// 填充颜色
        /// </summary>
        [JsonProperty]
        [MsgPack.Serialization.MessagePackMember(14)]
        public Color FillColor
        {
            get;
            set;
        }

        private void DrawFill(ViewInfo vi, IViewHandler vh)
        {
            RectDrawer rd = DrawingConverter.GetRectangleDrawer(this, vh);
            // Fill is skipped when either screen dimension is under the minimum drawable size.
            if (rd.Width < DrawingConverter.MinimumDrawDimension ||
                rd.Height < DrawingConverter.MinimumDrawDimension) return;

            // The brush is recolored on each call so that a FillColor changed after construction
            // is honored.
            m_fillBrush.Color = FillColor;
            Graphics gfx = vi.RenderGraphics;
            if (m_boundaryPolygon != null)
            {
                DrawUtil.DrawFillPolygon(gfx, m_fillBrush, vh, m_boundaryPolygon.Points);
            }
            else
            {
                gfx.FillRectangle(m_fillBrush, rd.X, rd.Y, rd.Width, rd.Height);
            }
        }
    }
}
