namespace ZenbeNex
{
    #region Usings

    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Xml.Serialization;
    using MongoDB.Bson.Serialization.Attributes;
    using Newtonsoft.Json;
    using ZenbeNex.Kernel;
    using ZenbeNex.Util;
    using ZenbeNex.View;
    using Lemonade.Mathmatics;
    using MsgPack.Serialization;

    #endregion Usings

#if DUPLICATE_COPY // CompoundFigure builds from 031_ZenbeNex/src/CompoundFigure.cs
    [JsonObject(MemberSerialization.OptIn)]
    [Serializable]
    public class CompoundFigure : BaseFigure, ICompoundFigure, IPivotPoint
    {
        #region Fields

        protected List<IFigure> m_figures;

        #endregion Fields

        public CompoundFigure(IEnumerable<IFigure> figures)
        {
            Category = FigureGeomType.CompoundFigure;
            // The input sequence is copied, so later changes to the caller's collection do not
            // affect the children.
            m_figures = new List<IFigure>(figures);
            PivotX = 0.0;
            PivotY = 0.0;

            SetBoundBoxes();
        }

        public CompoundFigure()
        {
            Category = FigureGeomType.CompoundFigure;
            SetBoundBoxes();
        }

        public override bool PrintDraw(ViewInfo viewInfo, IViewHandler vh)
        {
            foreach (BaseFigure item in m_figures)
            {
                // A child that handles PrintDraw itself returns true. A child that returns false
                // falls back to its normal Draw.
                if (item.PrintDraw(viewInfo, vh))
                { }
                else
                    item.Draw(viewInfo, vh);
            }

            return true;
        }

        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            int drawLevel = GetDrawLevel(vh);
            if (drawLevel == DrawLevelUtil.DRAW_LEVEL_FULL)
            {
                foreach (BaseFigure figure in m_figures)
                {
                    figure.Draw(viewInfo, vh);
                }
            }
            else if (drawLevel == DrawLevelUtil.DRAW_LEVEL_BOX)
            {
                viewInfo.Stroke.Color = System.Drawing.Color.Silver;
                DrawUtil.DrawBox(viewInfo.RenderGraphics, viewInfo.Stroke, vh, this.FitBox);
            }
            else { } // when DRAW_LEVEL_NOTHING -> draw noting
        }

        public override void HighlightDraw(System.Drawing.Graphics gfx, IViewHandler vh, System.Drawing.Pen pen,
            System.Drawing.Brush brush)
        {
            int drawLevel = GetDrawLevel(vh);
            if (drawLevel == DrawLevelUtil.DRAW_LEVEL_FULL)
            {
                foreach (var figure in m_figures)
                {
                    figure.HighlightDraw(gfx, vh, pen, brush);
                }
            }
            else if (drawLevel == DrawLevelUtil.DRAW_LEVEL_BOX)
            {
                DrawUtil.DrawBox(gfx, pen, vh, this.FitBox);
            }
            else { } // when DRAW_LEVEL_NOTHING -> draw noting
        }

        public override void HitTestDraw(System.Drawing.Graphics gfx, IViewHandler vh, System.Drawing.Pen pen,
            System.Drawing.Brush brush)
        {
            int drawLevel = GetDrawLevel(vh);
            if (drawLevel == DrawLevelUtil.DRAW_LEVEL_FULL)
            {
                HitTestDrawForCF(gfx, vh, this, pen, brush);
            }
            else if (drawLevel == DrawLevelUtil.DRAW_LEVEL_BOX)
            {
                DrawUtil.DrawBox(gfx, pen, vh, this.FitBox);
            }
            else { } // when DRAW_LEVEL_NOTHING -> draw noting
        }

        /// <summary>
        /// Nested compounds are flattened recursively, so every leaf is painted in a colour derived
        /// from its own HashId. A hit on the colour buffer then identifies the leaf, not the group.
        /// </summary>
        private void HitTestDrawForCF(System.Drawing.Graphics gfx, IViewHandler vh, IFigure f, System.Drawing.Pen pen,
            System.Drawing.Brush brush)
        {
            ICompoundFigure cf = f as ICompoundFigure;
            if (cf == null)
            {
                System.Drawing.Color color = DrawUtil.HashIdToColor(f.HashId);
                pen.Color = color;
                // Only a SolidBrush can be recoloured. Any other brush is passed on unchanged.
                System.Drawing.SolidBrush solidBrush = brush as System.Drawing.SolidBrush;
                if (solidBrush != null)
                    solidBrush.Color = color;
                f.HitTestDraw(gfx, vh, pen, brush);
            }
            else
            {
                foreach (IFigure item in cf.Figures)
                {
                    HitTestDrawForCF(gfx, vh, item, pen, brush);
                }
            }
        }

        public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
        {
            // VisibleBox is a cheap reject, so children are tested only when the point lies inside
            // the compound's visible bounds.
            bool containsXY = this.VisibleBox.Contains(hitInfo.WorldPointX, hitInfo.WorldPointY);
            if (!containsXY) return false;

            foreach (BaseFigure figure in m_figures)
            {
                // The first child that reports a hit ends the search, so later children are not
                // tested.
                if (figure.HitTest(hitInfo, vh)) return true;
            }
            return false;
        }

        public override bool ClipTest(IRectangle2D clipRect, ref PointD[] clipRectPoints)
        {
            if (FitBox.Intersect(clipRect))
                return true;
            else
                return false;
        }

        public override IFigure Copy()
        {
            // Children are deep-copied through their own Copy, so the copy shares no child
            // instances with this figure.
            var figures = m_figures.Select(figure => figure.Copy()).ToList();
            var res = new CompoundFigure(figures)
            {
                Category = FigureGeomType.CompoundFigure,
                Tag = this.Tag,
                PivotX = this.PivotX,
                PivotY = this.PivotY
            };
            return res;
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
            // Mirror, ScaleAt and RotateAt return new figures and leave this one unchanged. The
            // Tag is not carried over, unlike in Copy.
            var figures = m_figures.Select(figure => figure.Mirror(axis, baseValue)).ToList();
            var newFigure = new CompoundFigure(figures);
            newFigure.Category = this.Category;

            PointD[] pivotPoint = new PointD[1] { new PointD(PivotX, PivotY) };
            // The pivot goes through the same flip helper as a one-element array, so it stays
            // consistent with the mirrored children. A null result leaves the new pivot at 0,0.
            PointD[] mirPoint = axis == Axis.X ? GeometryUtil.GetFlipPointsByAxisX(pivotPoint, baseValue)
                     : GeometryUtil.GetFlipPointsByAxisY(pivotPoint, baseValue);
            if (mirPoint != null)
            {
                newFigure.PivotX = mirPoint[0].X;
                newFigure.PivotY = mirPoint[0].Y;
            }

            return newFigure;
        }

        public override IFigure ScaleAt(double factor, PointD at)
        {
            var figures = m_figures.Select(figure => figure.ScaleAt(factor, at)).ToList();

            var newFigure = new CompoundFigure(figures)
            {
                Category = this.Category
            };

            // The pivot is scaled about the given point: (p - at) * factor + at. For example,
            // pivot 10 with at 4 and factor 2 gives (10-4)*2+4 = 16.
            double pivotX = this.PivotX;
            double pivotY = this.PivotY;
            pivotX -= at.X;
            pivotY -= at.Y;
            pivotX *= factor;
            pivotY *= factor;
            pivotX += at.X;
            pivotY += at.Y;
            newFigure.PivotX = pivotX;
            newFigure.PivotY = pivotY;

            return newFigure;
        }

        public override IFigure RotateAt(double angle, PointD at)
        {
            var figures = m_figures.Select(figure => figure.RotateAt(angle, at)).ToList();
            var newFigure = new CompoundFigure(figures)
            {
                Category = this.Category
            };

            // The pivot is rotated about the same point as the children, so it keeps its position
            // relative to them.
            PointD rotPoint = GeometryUtil.GetRotatePointByAngle(at, new PointD(PivotX, PivotY), angle);

            newFigure.PivotX = rotPoint.X;
            newFigure.PivotY = rotPoint.Y;

            return newFigure;
        }

        public override bool IsSameGeometry(IFigure other)
        {
            CompoundFigure otherCompound = other as CompoundFigure;
            if (otherCompound == null) return false;
            int otherCount = otherCompound.Figures.Count;
            int thisCount = this.Figures.Count;
            if (!(thisCount == otherCount)) return false;
            // Children are compared in order, so the same shapes stored in a different order are
            // not treated as equal geometry.
            for (int i = 0; i < thisCount; ++i)
            {
                if (!m_figures[i].IsSameGeometry(otherCompound.Figures[i])) return false;
            }

            return true;
        }

        public override void Move(Vector2D delta)
        {
            // Move changes this figure in place. The base state, every child and the pivot all
            // shift by the same delta.
            base.Move(delta);

            foreach (var figure in m_figures)
            {
                figure.Move(delta);
            }
            PivotX += delta.X;
            PivotY += delta.Y;
        }

        /// <summary>
        /// Children are restored by position. This assumes src has the same number of children in
        /// the same order; the count is only asserted in debug builds.
        /// </summary>
        public override void Save(IFigure figure)
        {
            CompoundFigure src = figure as CompoundFigure;
            if (src == null) return;

            int count = src.Figures.Count;
            // In release builds, a source with more children than this figure would index past the
            // end of m_figures.
            Debug.Assert(m_figures.Count == count);
            for (int i = 0; i < count; ++i)
            {
                m_figures[i].Save(src.Figures[i]);
            }

            this.PivotX = src.PivotX;
            this.PivotY = src.PivotY;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "checked already")]
        public sealed override void SetBoundBoxes()
        {
            // Skipping on null or empty leaves FitBox and VisibleBox as they were, so a
            // parameterless instance has no computed bounds until Figures is set and this is
            // called again.
            if (m_figures == null) return;

            if (m_figures.Count <= 0) return;

            foreach (var figure in m_figures)
            {
                if (figure == null)
                {
                    continue;
                }

                figure.SetBoundBoxes();
            }

            // Children must refresh their own bounds before the union is taken, otherwise FitBox
            // would be built from stale child boxes.
            this.FitBox = FigureItemUtil.GetBoundBox(m_figures.ToArray());

            // Figure Item의 Visible BoundBox의 크기를 Scale하면 데이터에 변형이 일어나면서 매깍 매깍 Select 된다.
            // 전체 컴파운드를 Select 했을때만 Scale 적용한다.

            if (m_figures.Count == 1)
            {
                this.VisibleBox = new Rectangle2D(m_figures[0].VisibleBox);
            }
            else
            {
                this.VisibleBox = new Rectangle2D(this.FitBox);
                this.VisibleBox.Scale(GeomDefine.BoundBoxScale);
            }
        }

        public override bool IsPointInSnapRectangle(IRectangle2D rect, ref double x, ref double y, ref SnapPointCategory snapCatg)
        {
            foreach (var item in m_figures)
            {
                if (item.IsPointInSnapRectangle(rect, ref x, ref y, ref snapCatg))
                    return true;
            }

            return false;
        }

        #region Properties

        public override int GeomType
        {
            get { return FigureGeomType.CompoundFigure; }
        }

        [Newtonsoft.Json.JsonProperty]
        [MessagePackMember(10)]
        public List<IFigure> Figures
        {
            get { return m_figures; }
            set { m_figures = value; }
        }

        [Newtonsoft.Json.JsonProperty]
        [MessagePackMember(11)]
        public double PivotX { get; set; }

        [Newtonsoft.Json.JsonProperty]
        [MessagePackMember(12)]
        public double PivotY { get; set; }

        #endregion Properties

        protected int GetDrawLevel(IViewHandler vh)
        {
            // If FitBox is empty, VisibleBox is measured instead, so a degenerate fit box does not
            // force the figure to always draw nothing.
            IRectangle2D boxToUse = this.FitBox;
            if (this.FitBox.IsEmpty)
            {
                boxToUse = this.VisibleBox;
            }
            double left = vh.XPositionToPixel(boxToUse.Left);
            double right = vh.XPositionToPixel(boxToUse.Right);
            double width = right - left;

            double bottom = vh.YPositionToPixel(boxToUse.Bottom);
            double top = vh.YPositionToPixel(boxToUse.Top);
            // Pixel Y grows downward, so bottom minus top gives a positive height. The larger of
            // width and height decides the draw level.
            double height = bottom - top;

            var maxLength = width > height ? width : height;

            // 겉보기에 1~2 Pixel 정도 사이즈가 되는 것은 안 보이도록 함
            // 0을 줄 경우 points가 하나인 compound의 경우 draw를 할 때 오류가 많이 생김
            if ((maxLength) < 1.0001)
                return DrawLevelUtil.DRAW_LEVEL_NOTHING;

            // Between about one and three pixels, only the fit box is drawn in place of the
            // children. At three pixels and above, every child is drawn.
            if ((maxLength) < 3.0)
            {
                return DrawLevelUtil.DRAW_LEVEL_BOX;
            }

            return DrawLevelUtil.DRAW_LEVEL_FULL;
        }
    }
#endif

    [JsonObject(MemberSerialization.OptIn)]
    [Serializable]
    public class WithHoleCompoundFigure : CompoundFigure
    {
        #region Fields

        private List<int> m_hilightIndice;

        #endregion Fields

        /// <summary>
        /// The highlight indices point into m_figures. Each one must be a valid child index when
        /// highlighting or hit-test drawing runs at full level.
        /// </summary>
        public WithHoleCompoundFigure(IEnumerable<IFigure> figures, IEnumerable<int> hilightIndice)
            : base(figures)
        {
            m_hilightIndice = new List<int>(hilightIndice);
        }

        public WithHoleCompoundFigure(IEnumerable<IFigure> figures)
            : base(figures)
        {
        }

        public WithHoleCompoundFigure()
        { }

        public override void HighlightDraw(System.Drawing.Graphics gfx, IViewHandler vh, System.Drawing.Pen pen,
            System.Drawing.Brush brush)
        {
            int drawLevel = GetDrawLevel(vh);
            if (drawLevel == DrawLevelUtil.DRAW_LEVEL_FULL)
            {
                // A null or empty index list means every child is highlighted, the same as the
                // base compound.
                if (m_hilightIndice == null || m_hilightIndice.Count == 0)
                {
                    foreach (var figure in m_figures)
                    {
                        figure.HighlightDraw(gfx, vh, pen, brush);
                    }
                }
                else
                {
                    foreach (var item in m_hilightIndice)
                    {
                        m_figures[item].HighlightDraw(gfx, vh, pen, brush);
                    }
                }
            }
            else if (drawLevel == DrawLevelUtil.DRAW_LEVEL_BOX)
            {
                DrawUtil.DrawBox(gfx, pen, vh, this.FitBox);
            }
            else { } // when DRAW_LEVEL_NOTHING -> draw noting
        }

        public override void HitTestDraw(System.Drawing.Graphics gfx, IViewHandler vh, System.Drawing.Pen pen,
            System.Drawing.Brush brush)
        {
            int drawLevel = GetDrawLevel(vh);
            if (drawLevel == DrawLevelUtil.DRAW_LEVEL_FULL)
            {
                // At full level, only the listed children are hit-test drawn, and with the
                // caller's pen unchanged rather than a per-child colour. Unlisted children
                // therefore cannot be picked.
                if (m_hilightIndice == null || m_hilightIndice.Count == 0)
                {
                    foreach (var figure in m_figures)
                    {
                        figure.HitTestDraw(gfx, vh, pen, brush);
                    }
                }
                else
                {
                    foreach (var item in m_hilightIndice)
                    {
                        m_figures[item].HitTestDraw(gfx, vh, pen, brush);
                    }
                }
            }
            else if (drawLevel == DrawLevelUtil.DRAW_LEVEL_BOX)
            {
                DrawUtil.DrawBox(gfx, pen, vh, this.FitBox);
            }
            else { } // when DRAW_LEVEL_NOTHING -> draw noting
        }

        public override IFigure Copy()
        {
            var figures = m_figures.Select(figure => figure.Copy()).ToList();
            // A missing index list becomes an empty one in the copy, which behaves the same: all
            // children are drawn.
            var hilight = new List<int>();
            if (m_hilightIndice != null)
            {
                hilight = new List<int>(m_hilightIndice);
            }
            var res = new WithHoleCompoundFigure(figures, hilight)
            {
                Category = (int)FigureCategory.Group,
                PivotX = this.PivotX,
                PivotY = this.PivotY
            };
            return res;
        }
    }
}
