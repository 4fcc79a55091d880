/*
 * Groups child figures into one figure that draws, hit-tests, snaps and transforms by delegating
 * to each child in list order. Every transform builds a new compound from the transformed children
 * and moves the pivot point the same way, so the pivot stays consistent with the geometry.
 * GetDrawLevel converts the group's box to screen pixels and selects full drawing, an outline box,
 * or nothing. The bound boxes are derived from the children, so they depend on the children's own
 * SetBoundBoxes.
 */
using System.Drawing;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Newtonsoft.Json;

namespace ZenbeNex
{
    [JsonObject(MemberSerialization.OptIn)]
    public class CompoundFigure : BaseFigure, ICompoundFigure, IPivotPoint, IScaleFactor
    {
        /// <summary>
        /// Stays null after the parameterless constructor until Figures is assigned; apart from
        /// SetBoundBoxes, the methods iterate over it without a null check.
        /// </summary>
        protected List<IFigure> m_figures;

        /// <summary>
        /// The sequence is copied into a new list, so later changes to the source collection do not
        /// affect this group, though the child figures themselves are shared.
        /// </summary>
        public CompoundFigure(IEnumerable<IFigure> figures)
        {
            Category = -89;
            m_figures = new List<IFigure>(figures);
            PivotX = 0;
            PivotY = 0;
            ScaleFactor = 1;
            SetBoundBoxes();
        }

        /// <summary>
        /// Leaves the list null and the pivot and ScaleFactor at 0, unlike the other constructor,
        /// which sets ScaleFactor to 1.
        /// </summary>
        public CompoundFigure()
        {
            Category = -89;
            SetBoundBoxes();
        }


        public override bool PrintDraw(ViewInfo viewInfo, IViewHandler vh)
        {
            // Each child must be a BaseFigure, or the foreach cast throws InvalidCastException.
            foreach (BaseFigure fig in m_figures)
            {
                // A child whose PrintDraw returns false is drawn with its normal Draw instead.
                if (fig.PrintDraw(viewInfo, vh)) continue;
                fig.Draw(viewInfo, vh);
            }
            return true;
        }

        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            var level = GetDrawLevel(vh);
            if (level == 2)
            {
                foreach (BaseFigure fig in m_figures)
                {
                    fig.Draw(viewInfo, vh);
                }
            }
            else if (level == 1)
            {
                // The shared stroke is recoloured here and stays silver after this call returns.
                viewInfo.Stroke.Color = Color.Silver;
                DrawUtil.DrawBox(viewInfo.RenderGraphics, viewInfo.Stroke, vh, FitBox);
            }
        }

        public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            var level = GetDrawLevel(vh);
            if (level == 2)
            {
                foreach (var figure in m_figures)
                {
                    var fillfig = figure as IFillFigure;
                    if (fillfig != null)
                    {
                        // Fill figures are skipped when their fill is transparent and all other
                        // figures when their stroke is; a fill figure with a transparent fill but
                        // a visible stroke is therefore skipped.
                        if (fillfig.FillColor == Color.Transparent)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        if (figure.StrokeColor == Color.Transparent)
                        {
                            continue;
                        }
                    }
                    figure.HighlightDraw(gfx, vh, pen, brush);
                }
            }
            else if (level == 1)
            {
                DrawUtil.DrawBox(gfx, pen, vh, FitBox);
            }
        }

        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            var level = GetDrawLevel(vh);
            if (level == 2)
            {
                HitTestDrawForCF(gfx, vh, this, pen, brush);
            }
            else if (level == 1)
            {
                DrawUtil.DrawBox(gfx, pen, vh, FitBox);
            }
        }

        /// <summary>
        /// Nested compounds are flattened by recursion. Each leaf paints with the pen and any solid
        /// brush recoloured to a colour derived from its own HashId; nested compounds' draw levels
        /// are bypassed.
        /// </summary>
        private void HitTestDrawForCF(Graphics gfx, IViewHandler vh, IFigure f, Pen pen, Brush brush)
        {
            var cf = f as ICompoundFigure;
            if (cf == null)
            {
                Color c = DrawUtil.HashIdToColor(f.HashId);
                pen.Color = c;
                var b = brush as SolidBrush;
                if (b != null) b.Color = c;
                f.HitTestDraw(gfx, vh, pen, brush);
            }
            else
            {
                foreach (IFigure ff in cf.Figures)
                {
                    HitTestDrawForCF(gfx, vh, ff, pen, brush);
                }
            }
        }

        /// <summary>
        /// The group's VisibleBox is a cheap pre-filter; the first child that reports a hit ends
        /// the loop.
        /// </summary>
        public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
        {
            if (!VisibleBox.Contains(hitInfo.WorldPointX, hitInfo.WorldPointY)) return false;
            foreach (BaseFigure fig in m_figures)
            {
                if (fig.HitTest(hitInfo, vh)) return true;
            }
            return false;
        }

        /// <summary>
        /// A coarse test: any overlap between the group's FitBox and the clip rectangle counts,
        /// even if no child reaches it.
        /// </summary>
        public override bool ClipTest(IRectangle2D clipRect, ref PointD[] clipRectPoints)
        {
            if (FitBox.Intersect(clipRect)) return true;
            return false;
        }

        public override IFigure Copy()
        {
            // Children are deep-copied through their own Copy. Tag is copied as-is, and
            // ScaleFactor is carried over, which the transforms below do not do.
            var outputfigures = m_figures.Select(figure => figure.Copy()).ToList();
            CompoundFigure fig = new CompoundFigure(outputfigures)
            {
                Category = -89,
                Tag = Tag,
                PivotX = PivotX,
                PivotY = PivotY,
                DataId = DataId,
                ScaleFactor = ScaleFactor
            };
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

        public override IFigure Mirror(Axis axis, double baseValue)
        {
            // The new group gets ScaleFactor 1 from its constructor instead of this group's value.
            var outputfigures = m_figures.Select(figure => figure.Mirror(axis, baseValue)).ToList();
            CompoundFigure fig = new CompoundFigure(outputfigures);

            fig.Category = Category;
            fig.Tag = Tag;
            fig.DataId = DataId;
            var points1 = new PointD[] {new PointD(PivotX, PivotY)};
            var res = (axis == Axis.X)
                ? GeometryUtil.GetFlipPointsByAxisX(points1, baseValue)
                : GeometryUtil.GetFlipPointsByAxisY(points1, baseValue);
            // If the flip helper returns null, the pivot stays at the constructor's (0, 0).
            if (res != null)
            {
                fig.PivotX = res[0].X;
                fig.PivotY = res[0].Y;
            }
            return fig;
        }

        public override IFigure Mirror(PointD s, PointD e)
        {
            var outputfigures = m_figures.Select(figure => figure.Mirror(s, e)).ToList();
            CompoundFigure fig = new CompoundFigure(outputfigures);
            fig.Category = Category;
            fig.Tag = Tag;
            fig.DataId = DataId;
            var points = new PointD[] {new PointD(PivotX, PivotY)};
            var res = GeometryUtil.GetReflectionPointAtLine(points, s, e);
            if (res != null)
            {
                fig.PivotX = res[0].X;
                fig.PivotY = res[0].Y;
            }
            return fig;
        }

        public override IFigure ScaleAt(double factor, PointD at)
        {
            var outputfigures = m_figures.Select(figure => figure.ScaleAt(factor, at)).ToList();
            CompoundFigure fig = new CompoundFigure(outputfigures) {Category = Category, Tag = Tag, DataId = DataId};
            // The pivot is scaled about the given point: pivot (4, 2), point (1, 1) and factor 2
            // give x = (4 - 1) * 2 + 1 = 7 and y = (2 - 1) * 2 + 1 = 3.
            var x = PivotX;
            x -= at.X;
            x *= factor;
            x += at.X;
            fig.PivotX = x;
            var y = PivotY;
            y -= at.Y;
            y *= factor;
            y += at.Y;
            fig.PivotY = y;
            return fig;
        }

        public override IFigure RotateAt(double angle, PointD at)
        {
            var outputfigures = m_figures.Select(figure => figure.RotateAt(angle, at)).ToList();
            CompoundFigure fig = new CompoundFigure(outputfigures) {Category = Category, Tag = Tag, DataId = DataId};
            // The pivot turns about the same point and by the same angle as the children.
            PointD p = GeometryUtil.GetRotatePointByAngle(at, new PointD(PivotX, PivotY), angle);
            fig.PivotX = p.X;
            fig.PivotY = p.Y;
            return fig;
        }

        public override bool IsSameGeometry(IFigure other)
        {
            CompoundFigure compoundFigure = other as CompoundFigure;
            if (compoundFigure == null) return false;
            int otherCount = compoundFigure.Figures.Count;
            int thisCount = Figures.Count;
            if (thisCount != otherCount) return false;
            // Children are compared pairwise by index, so the same shapes in a different order do
            // not match.
            for (int i = 0; i < thisCount; i++)
            {
                if (!m_figures[i].IsSameGeometry(compoundFigure.Figures[i])) return false;
            }
            return true;
        }

        public override void Move(Vector2D delta)
        {
            base.Move(delta);
            foreach (var f in m_figures)
            {
                f.Move(delta);
            }
            // The pivot shifts with the children so later transforms stay anchored to the moved
            // geometry.
            PivotX += delta.X;
            PivotY += delta.Y;
        }


        public override void Save(IFigure figure)
        {
            var cf = figure as CompoundFigure;
            if (cf == null) return;
            int count = cf.Figures.Count;
            // The assertion runs only in debug builds. In other builds, a source with more
            // children makes the indexing throw ArgumentOutOfRangeException, and one with fewer
            // leaves the extra children unchanged.
            Debug.Assert(m_figures.Count == count);
            for (int i = 0; i < count; i++)
            {
                m_figures[i].Save(cf.Figures[i]);
            }
            // Only the pivot is taken from the source; ScaleFactor is left as it is.
            PivotX = cf.PivotX;
            PivotY = cf.PivotY;
        }

        /// <summary>
        /// Sealed, so the call from the constructors always runs this version. An empty or null
        /// list leaves the boxes untouched, and null children are skipped when refreshing their
        /// boxes.
        /// </summary>
        public sealed override void SetBoundBoxes()
        {
            if (m_figures == null) return;
            if (m_figures.Count <= 0) return;
            foreach (IFigure fig in m_figures)
            {
                if (fig == null)
                {
                    continue;
                }
                fig.SetBoundBoxes();
            }
            FitBox = FigureItemUtil.GetBoundBox(m_figures.ToArray());
            // A lone child's VisibleBox is reused as is instead of scaling the group's FitBox.
            if (m_figures.Count == 1)
            {
                VisibleBox = new Rectangle2D(m_figures[0].VisibleBox);
                return;
            }
            VisibleBox = new Rectangle2D(FitBox);
            VisibleBox.Scale(GeomDefine.BoundBoxScale);
        }

        public override bool IsPointInSnapRectangle(IRectangle2D rect, ref double x, ref double y,
            ref SnapPointCategory snapCatg)
        {
            // The first child that snaps decides the result; children tried earlier may already
            // have overwritten x, y and snapCatg.
            foreach (IFigure fig in m_figures)
            {
                if (fig.IsPointInSnapRectangle(rect, ref x, ref y, ref snapCatg)) return true;
            }
            return false;
        }

        public override int GeomType
        {
            get { return -89; }
        }

        [JsonProperty]
        [MsgPack.Serialization.MessagePackMember(10)]
        public List<IFigure> Figures
        {
            get { return m_figures; }
            // Assigning a new list does not recompute the bound boxes; SetBoundBoxes must follow.
            set { m_figures = value; }
        }

        [JsonProperty]
        [MsgPack.Serialization.MessagePackMember(11)]
        public double PivotX { get; set; }

        [JsonProperty]
        [MsgPack.Serialization.MessagePackMember(12)]
        public double PivotY { get; set; }

        [JsonProperty]
        [MsgPack.Serialization.MessagePackMember(13)]
        public double ScaleFactor { get; set; }

        /// <summary>
        /// Returns 0 when the larger pixel side is under 1.0001, 1 when under 3, and 2 otherwise; a
        /// group 2 pixels wide and 1 high gets level 1 and draws only its box. An empty FitBox
        /// falls back to VisibleBox.
        /// </summary>
        protected int GetDrawLevel(IViewHandler vh)
        {
            IRectangle2D rect = FitBox;
            if (FitBox.IsEmpty)
            {
                rect = VisibleBox;
            }
            double left = vh.XPositionToPixel(rect.Left);
            double right = vh.XPositionToPixel(rect.Right);
            double width = right - left;
            double bottom = vh.YPositionToPixel(rect.Bottom);
            double top = vh.YPositionToPixel(rect.Top);
            double height = bottom - top;
            double size = width > height ? width : height;
            if (size < 1.0001) return 0;
            if (size < 3) return 1;
            return 2;
        }
    }
}
