/*
 * Groups child figures and can limit highlight and hit-test drawing to a chosen subset of them,
 * given as indices into m_figures. GetDrawLevel sets the detail. At level 2 the children are
 * drawn, all of them when the index list is null or empty. At level 1 only the FitBox outline is
 * drawn, and at any other level nothing is drawn. Copy copies each child with its own Copy and
 * clones the index list.
 */
using System.Collections.Generic;
using System.Linq;
using ZenbeNex.View;
using System.Drawing;
using Newtonsoft.Json;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System.Xml.Serialization;
using ZenbeNex.Serialization;

namespace ZenbeNex
{
    [JsonObject(MemberSerialization.OptIn)]
    public class WithHoleCompoundFigure : CompoundFigure
    {
        /// <summary>
        /// Indices into m_figures, or null when no list was given. An index outside m_figures makes
        /// the draw loops throw, and a repeated index draws that child twice.
        /// </summary>
        private List<int> m_hilightIndice;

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
            : base()
        {
        }

        public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            int drawLevel = GetDrawLevel(vh);

            // Level 2 draws the children themselves. When indices are given, only the listed
            // children are highlighted, and the others are skipped.
            if (drawLevel == 2)
            {
                if (m_hilightIndice == null || m_hilightIndice.Count == 0)
                {
                    foreach (IFigure figure in m_figures)
                    {
                        figure.HighlightDraw(gfx, vh, pen, brush);
                    }
                }
                else
                {
                    foreach (int hilightIndex in m_hilightIndice)
                    {
                        m_figures[hilightIndex].HighlightDraw(gfx, vh, pen, brush);
                    }
                }
            }
            else if (drawLevel == 1)
            {
                DrawUtil.DrawBox(gfx, pen, vh, FitBox);
                return;
            }
            else
            {
                // RECT_LEVEL -> don't draw
                return;
            }
        }

        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            int drawLevel = GetDrawLevel(vh);

            // The same selection applies here: at level 2 a child missing from a non-empty index
            // list is not drawn for hit testing.
            if (drawLevel == 2)
            {
                if (m_hilightIndice == null || m_hilightIndice.Count == 0)
                {
                    foreach (IFigure figure in m_figures)
                    {
                        figure.HitTestDraw(gfx, vh, pen, brush);
                    }
                }
                else
                {
                    foreach (int hilightIndex in m_hilightIndice)
                    {
                        m_figures[hilightIndex].HitTestDraw(gfx, vh, pen, brush);
                    }
                }
            }
            else if (drawLevel == 1)
            {
                DrawUtil.DrawBox(gfx, pen, vh, FitBox);
                return;
            }
            else
            {
                // RECT_LEVEL -> don't draw
                return;
            }
        }

        public override IFigure Copy()
        {
            List<IFigure> copiedFigures = this.m_figures.Select(figure => figure.Copy()).ToList();
            // A source with no index list gets an empty list here, which the draw methods treat
            // the same as null. Beyond the children and the indices, only Category and the pivot
            // are set on the copy.
            List<int> hilightIndice = new List<int>();
            if (m_hilightIndice != null)
            {
                hilightIndice = new List<int>(this.m_hilightIndice);
            }

            WithHoleCompoundFigure figure2 = new WithHoleCompoundFigure(copiedFigures, hilightIndice);
            figure2.Category = GeometryType.WithHoleCompoundFigure;
            figure2.PivotX = this.PivotX;
            figure2.PivotY = this.PivotY;
            return figure2;
        }
    }
}
