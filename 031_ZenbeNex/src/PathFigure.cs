/*
 * A closed shape built from an ordered array of segment and arc figures, drawn with a drop shadow
 * and a gradient fill. The constructor and SetBoundBoxes derive a polygon from the children, and
 * that polygon serves hit-testing and the FitBox and VisibleBox bounds. Drawing builds a pixel
 * GraphicsPath from the children in array order, fills a shifted copy as the shadow, shifts it
 * back, then fills and strokes it. Each transform maps every child and builds a new PathFigure, so
 * the polygon and bounds are recomputed rather than transformed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

using ZenbeNex.Kernel;
using ZenbeNex.View;
using ZenbeNex.Util;
using Lemonade.Mathmatics;


namespace ZenbeNex
{
    /// <summary>
    /// A path element is special element which consists of a regular(the inner elements do not have a variety of pen style or brush style) closed figure consisted lines and arcs.
    /// The most usage which this element has is a background to have a finely effect of environment.
    /// Remarks : The inner elements which construct this element do not have a various properties.
    /// </summary>
    public class PathFigure : BaseFigure
    {
        /// <summary>
        /// Child figures in path order. Only SegmentFigure and ArcFigure turn into path geometry;
        /// any other type is logged and skipped.
        /// </summary>
        readonly IFigure[] m_figures;

        /// <summary>
        /// Polygon from FigureItemUtil.GetPathPolygon. HitTest and the bounds use it, and Move
        /// shifts it directly.
        /// </summary>
        private PointD[] m_polygonPath;

        /// <summary>
        /// Shadow offset in world units, converted to pixels in Draw, so its on-screen size follows
        /// the zoom.
        /// </summary>
        private float m_shadowDepth = 0.1f;

        /// <summary>
        /// FitBox is first set from the children's bound box, then replaced by the box around the
        /// polygon. Stroke and gradient colours start at fixed defaults.
        /// </summary>
        public PathFigure(IFigure[] figures)
        {
            Category = (int)FigureCategory.Path;

            m_figures = figures;
            this.StrokeColor = System.Drawing.Color.DimGray;
            this.FitBox = FigureItemUtil.GetBoundBox(figures);

            DarkGradientColor = System.Drawing.Color.CornflowerBlue;
            LightGradientColor = System.Drawing.Color.LightBlue;

            List<PointD> pg = FigureItemUtil.GetPathPolygon(figures);
            m_polygonPath = pg.ToArray();

            this.FitBox = new Rectangle2D(GeometryUtil.GetFitBoundBox(m_polygonPath));
            this.VisibleBox = new Rectangle2D(this.FitBox);
            // to adapt view change.
            this.VisibleBox.Scale(GeomDefine.BoundBoxScale);
        }

        public PathFigure(IFigure[] figures, float shadowDepth)
            : this(figures)
        {
            this.m_shadowDepth = shadowDepth;
        }

        /// <summary>
        /// Sets only Category; the children and polygon stay null.
        /// </summary>
        public PathFigure()
        {
            Category = (int)FigureCategory.Path;
        }

        #region Drawing

        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            // The pixel shadow depth is the pixel distance of m_shadowDepth along x. For example,
            // 0.1 world units at 50 pixels per unit gives 5 pixels, applied on both axes.
            double pxx1 = vh.XPositionToPixel(this.VisibleBox.X);
            double pxx2 = vh.XPositionToPixel(this.VisibleBox.X + m_shadowDepth);
            float shadowDepth = (float)(pxx2 - pxx1);
            Matrix m = GraphicsFactory.ShadowMatrix;
            m.Translate(shadowDepth, shadowDepth);

            GraphicsPath symPath = GraphicsFactory.FillPath;
            BuildPathGeometry(symPath, vh);
            // The path is shifted to the shadow position here; DrawFillShadow shifts it back
            // before the main fill.
            symPath.Transform(m);

            DrawFillShadow(viewInfo, vh, symPath, shadowDepth);
        }

        /// <summary>
        /// Outlines the unshifted pixel path; the brush is unused.
        /// </summary>
        public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            GraphicsPath symPath = GraphicsFactory.FillPath;
            BuildPathGeometry(symPath, vh);
            gfx.DrawPath(pen, symPath);
        }

        /// <summary>
        /// Draws the same outline as HighlightDraw; nothing is filled.
        /// </summary>
        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            HighlightDraw(gfx, vh, pen, brush);
        }

        #endregion

        /// <summary>
        /// Always returns false, so path figures never offer snap points.
        /// </summary>
        public override bool IsPointInSnapRectangle(IRectangle2D rect, ref double x, ref double y, ref SnapPointCategory snapCatg)
        {
            return false;
        }

        /// <summary>
        /// Returns the internal array itself, not a copy.
        /// </summary>
        public IEnumerable<IFigure> Figures
        {
            get
            {
                return m_figures;
            }
        }

        #region Hit-test

        /// <summary>
        /// Tests the interior against the cached polygon; the view handler is unused.
        /// </summary>
        public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
        {
            return GeometryUtil.IsPointInPolygon(hitInfo.WorldPointX, hitInfo.WorldPointY, m_polygonPath);
        }

        #endregion

        /// <summary>
        /// Deep copy: each child is copied, the shadow depth is kept, and the stroke style is
        /// copied over the defaults.
        /// </summary>
        public override IFigure Copy()
        {
            int num = this.m_figures.Length;
            IFigure[] figures = new IFigure[num];

            for (int i = 0; i < num; i++)
            {
                figures[i] = this.m_figures[i].Copy();
            }

            PathFigure clone = new PathFigure(figures, this.m_shadowDepth);
            clone.Category = (int)FigureCategory.Path;
            clone.SetStrokeStyle(this);
            return clone;
        }

        /// <summary>
        /// Only Category and shadow depth carry over, so stroke and gradient colours return to the
        /// constructor defaults. The other mirror and rotate variants work the same way.
        /// </summary>
        public override IFigure MirrorX(double baseY)
        {
            List<IFigure> figures = m_figures.Select(figure => figure.MirrorX(baseY)).ToList();

            PathFigure f = new PathFigure(figures.ToArray(), this.m_shadowDepth);
            f.Category = Category;

            return f;
        }

        public override IFigure MirrorY(double baseX)
        {
            List<IFigure> figures = m_figures.Select(figure => figure.MirrorY(baseX)).ToList();

            PathFigure f = new PathFigure(figures.ToArray(), this.m_shadowDepth);
            f.Category = Category;

            return f;
        }

        public override IFigure Mirror(Axis axis, double baseValue)
        {
            List<IFigure> figures = m_figures.Select(figure => figure.Mirror(axis, baseValue)).ToList();

            PathFigure f = new PathFigure(figures.ToArray(), this.m_shadowDepth);
            f.Category = Category;

            return f;
        }

        public override IFigure Mirror(PointD s, PointD e)
        {
            List<IFigure> figures = m_figures.Select(figure => figure.Mirror(s, e)).ToList();

            PathFigure f = new PathFigure(figures.ToArray(), this.m_shadowDepth);
            f.Category = Category;

            return f;
        }

        public override IFigure ScaleAt(double factor, PointD at)
        {
            List<IFigure> figures = m_figures.Select(figure => figure.ScaleAt(factor, at)).ToList();

            // The shadow scales with the figure, e.g. a depth of 0.1 at factor 2 becomes 0.2.
            float modifiedShadowDepth = m_shadowDepth * (float)factor;

            PathFigure f = new PathFigure(figures.ToArray(), modifiedShadowDepth);
            f.Category = Category;

            return f;
        }

        public override IFigure RotateAt(double angle, PointD at)
        {
            List<IFigure> figures = m_figures.Select(figure => figure.RotateAt(angle, at)).ToList();

            PathFigure f = new PathFigure(figures.ToArray(), this.m_shadowDepth);
            f.Category = Category;

            return f;
        }

        /// <summary>
        /// Children are compared pairwise with Equals in array order. The same pieces in a
        /// different order or from a different starting piece count as different.
        /// </summary>
        public override bool IsSameGeometry(IFigure other)
        {
            PathFigure path = other as PathFigure;
            if (path == null) return false;

            int thisNum = this.m_figures.Length;
            List<IFigure> paths = new List<IFigure>(path.Figures);
            int otherNum = paths.Count;
            if (thisNum != otherNum) return false;

            for (int i = 0; i < thisNum; i++)
            {
                if (!m_figures[i].Equals(paths[i])) return false;
            }

            return true;
        }

        /// <summary>
        /// Moves the base state, every child and the cached polygon in place, so nothing has to be
        /// rebuilt.
        /// </summary>
        public override void Move(Vector2D delta)
        {
            base.Move(delta);

            int num = m_figures.Length;

            for (int i = 0; i < num; ++i)
            {
                this.m_figures[i].Move(delta);
            }

            int polynum = m_polygonPath.Length;
            for (int i = 0; i < polynum; i++)
            {
                this.m_polygonPath[i].X += delta.X;
                this.m_polygonPath[i].Y += delta.Y;
            }
        }

        #region Implements

        /// <summary>
        /// Tests the children's own outlines instead of the interior, and is true as soon as any
        /// one child is hit.
        /// </summary>
        protected bool HitTestByBoundaray(HitTestInfo hitInfo, IViewHandler vh)
        {
            int num = m_figures.Length;
            for (int i = 0; i < num; ++i)
            {
                if (this.m_figures[i].HitTest(hitInfo, vh)) return true;
            }

            return false;
        }

        /// <summary>
        /// Adds one line or arc per child in array order, in pixel coordinates. GraphicsPath
        /// connects consecutive pieces within the open figure, and CloseFigure links the last end
        /// back to the first start.
        /// </summary>
        protected void BuildPathGeometry(GraphicsPath symPath, IViewHandler vh)
        {
            int num = this.m_figures.Length;
            for (int i = 0; i < num; i++)
            {
                if (this.m_figures[i] is SegmentFigure)
                {
                    SegmentDrawer sd = DrawingConverter.GetSegmentDrawer(this.m_figures[i] as SegmentFigure, vh);
                    symPath.AddLine(sd.X1, sd.Y1, sd.X2, sd.Y2);
                }
                else if (this.m_figures[i] is ArcFigure)
                {
                    ArcDrawer ad = DrawingConverter.GetArcDrawer(this.m_figures[i] as ArcFigure, vh);
                    symPath.AddArc(ad.X, ad.Y, ad.Width, ad.Height, ad.StartAngle, ad.SweepAngle);
                }
                else
                {
                    WriteLineWrapper.Println("This type is not prepared." + this.m_figures[i]);
                }
            }

            symPath.CloseFigure();
        }

        protected void DrawFillShadow(ViewInfo viewInfo, IViewHandler vh, GraphicsPath symPath, float pxShadowDepth)
        {
            // Order matters. The clamped ShadowBlend gradient fills the shifted path first; the
            // path is shifted back by the same pixel depth, then the body is filled over it and
            // the outline is stroked last.
            using (PathGradientBrush pgb = new PathGradientBrush(symPath))
            {
                pgb.WrapMode = WrapMode.Clamp;
                pgb.InterpolationColors = GraphicsFactory.ShadowBlend;
                viewInfo.RenderGraphics.FillPath(pgb, symPath);
            }

            Matrix m = GraphicsFactory.FillPathMatrix;
            m.Translate(-pxShadowDepth, -pxShadowDepth);
            symPath.Transform(m);

            // The body gradient spans VisibleBox converted to pixels and runs vertically from
            // DarkGradientColor to LightGradientColor.
            Rectangle rc = FigureItemUtil.GetBrushRectangle(VisibleBox.X, VisibleBox.Y, VisibleBox.X + VisibleBox.Width, VisibleBox.Y + VisibleBox.Height, vh);
            using (LinearGradientBrush lgb = new LinearGradientBrush(rc, DarkGradientColor, LightGradientColor, LinearGradientMode.Vertical))
            {
                viewInfo.RenderGraphics.FillPath(lgb, symPath);
            }

            SetPenProperties(viewInfo, vh);
            viewInfo.RenderGraphics.DrawPath(viewInfo.Stroke, symPath);
        }

        #endregion

        public override void SetBoundBoxes()
        {
            // Rebuilds the polygon from the current children, then the fit and visible boxes from
            // it.
            List<PointD> pg = FigureItemUtil.GetPathPolygon(m_figures);
            m_polygonPath = pg.ToArray();

            this.FitBox = new Rectangle2D(GeometryUtil.GetFitBoundBox(m_polygonPath));
            this.VisibleBox = new Rectangle2D(this.FitBox);
            // to adapt view change.
            this.VisibleBox.Scale(GeomDefine.BoundBoxScale);
        }

        public IFigure this[int index]
        {
            get
            {
                // Throws ArgumentException for an index outside 0 to Length-1.
                if (index < 0 || index >= this.m_figures.Length)
                    throw new ArgumentException("Index is range in container!");

                if (this.m_figures.Length == 0 && index == 0)
                    throw new ArgumentException("Item is not exist!");

                return this.m_figures[index];
            }
        }

        /// <summary>
        /// Start and end colours of the vertical body gradient in DrawFillShadow.
        /// </summary>
        public Color DarkGradientColor { get; set; }

        public Color LightGradientColor { get; set; }

        public override int GeomType
        {
            get
            {
                return (int)FigureCategory.Path;
            }
        }
    }
}
