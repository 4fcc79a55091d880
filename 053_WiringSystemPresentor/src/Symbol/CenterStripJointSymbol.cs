/*
 * Builds the drawing for a center-strip joint symbol: a seven-vertex polyline outline and a short
 * tick below it, both drawn in JointColor and grouped in a compound figure pivoted at the creation
 * origin. Create also refills PivotBoundaries with eight rectangles around the symbol, so that
 * list is empty until Create runs and is replaced on each call. Every size scales from the X
 * component of the creation info's grid. The parameterless constructor leaves the creation info
 * null, so CreationInfo must be set before Create.
 */
using System.Collections.Generic;

using ZenbeNex;
using Lemonade.Mathmatics;
using ZenbeNex.Kernel;

using WiringSystem.Model.Connectivity;

namespace WiringSystem.Presentor.Symbol
{
    public class CenterStripJointSymbol : ISymbolCreator
    {
        SymbolCreationInfo m_sci;

        /// <summary>
        /// The same list instance lasts for the object's whole life; Create clears and refills it,
        /// and PivotBoundaries returns this instance, so any earlier reference also sees the new
        /// rectangles.
        /// </summary>
        readonly IList<IRectangle2D> m_pivotBoundaries;

        public System.Drawing.Color JointColor { get; set; }

        public CenterStripJointSymbol(SymbolCreationInfo sci)
        {
            m_sci = sci;

            m_pivotBoundaries = new List<IRectangle2D>();

            JointColor = System.Drawing.Color.Yellow;
        }

        public CenterStripJointSymbol() : this(null)
        {

        }

        #region ISymbolCreator 멤버

        public IFigure Create()
        {
            // Placeholders only; each of the seven vertices is assigned below.
            PointD[] vertices = new PointD[] { 
                new PointD(0, 0), 
                new PointD(0, 0), 
                new PointD(0, 0), 
                new PointD(0, 0), 
                new PointD(0, 0), 
                new PointD(0, 0), 
                new PointD(0, 0) 
            };

            // With Grid.X = 8: pinHeight = 10.8, pinWidth = 4.5, pinGap = 8 * 0.825 = 6.6,
            // pinWidthSum = 13.2.
            double pinHeight = m_sci.Grid.X * 1.35;
            double pinWidth = m_sci.Grid.X * 0.5625;
            double pinGap = m_sci.Grid.X * (0.375 + 0.45);
            double pinWidthSum = pinGap * 2;

            // The outline starts at the origin and goes +pinHeight in Y, -pinGap in X, +pinWidth
            // in Y, +pinWidthSum in X and -pinWidth in Y, then returns to vertex 1. This gives a
            // stem with a closed bar across its end, centered on the stem. With origin (0,0) and
            // Grid.X = 8 the vertices are (0,0), (0,10.8), (-6.6,10.8), (-6.6,15.3), (6.6,15.3),
            // (6.6,10.8) and (0,10.8).
            vertices[0].X = m_sci.Origin.X;
            vertices[0].Y = m_sci.Origin.Y;

            vertices[1].X = vertices[0].X;
            vertices[1].Y = vertices[0].Y + pinHeight;

            vertices[2].X = vertices[1].X - pinGap;
            vertices[2].Y = vertices[1].Y;

            vertices[3].X = vertices[2].X;
            vertices[3].Y = vertices[2].Y + pinWidth;

            vertices[4].X = vertices[3].X + pinWidthSum;
            vertices[4].Y = vertices[3].Y;

            vertices[5].X = vertices[4].X;
            vertices[5].Y = vertices[4].Y - pinWidth;

            vertices[6].X = vertices[1].X;
            vertices[6].Y = vertices[1].Y;

            PolylineFigure pfig = new PolylineFigure(vertices);
            pfig.StrokeColor = JointColor;

            // The tick starts at the bar's far edge and extends 0.6 pinWidth further; with Grid.X
            // = 8 it runs from Y = 15.3 to Y = 18.0.
            double markX = m_sci.Origin.X;
            double markY = m_sci.Origin.Y + pinHeight + pinWidth;

            SegmentFigure smark = new SegmentFigure(markX, markY, markX, markY + pinWidth * 0.6d);
            smark.StrokeColor = JointColor;

            // generate pivot boundary.
            double originX = m_sci.Origin.X;
            double originY = m_sci.Origin.Y;

            // add 6 rectangles at first
            m_pivotBoundaries.Clear();
            // The first six rectangles are: the left and right halves of the stem band, the full
            // bar band, the left and right halves of the tick band, and a full-width band beyond
            // the tick. Each half is pinGap wide on one side of origin X.
            m_pivotBoundaries.Add(new Rectangle2D(originX - pinGap, originY, pinGap, pinHeight));
            m_pivotBoundaries.Add(new Rectangle2D(originX, originY, pinGap, pinHeight));
            m_pivotBoundaries.Add(new Rectangle2D(originX - pinGap, originY + pinHeight, pinWidthSum, pinWidth));
            m_pivotBoundaries.Add(new Rectangle2D(originX - pinGap, originY + pinHeight + pinWidth, pinGap, pinWidth * 0.6d));
            m_pivotBoundaries.Add(new Rectangle2D(originX, originY + pinHeight + pinWidth, pinGap, pinWidth * 0.6d));
            m_pivotBoundaries.Add(new Rectangle2D(originX - pinGap, originY + pinHeight + pinWidth + pinWidth * 0.6d, pinWidthSum, pinWidth * 0.6d));

            // add 2 rectangles at last.
            Rectangle2D r = new Rectangle2D(m_pivotBoundaries[5]);
            r.Move(new Vector2D(r.Width, 0));

            m_pivotBoundaries.Add(r);

            // Also built from the sixth rectangle, shifted by that rectangle's height, so it
            // stacks one more band beyond it.
            Rectangle2D r2 = new Rectangle2D(m_pivotBoundaries[5]);
            r2.Move(new Vector2D(0, r2.Height));

            m_pivotBoundaries.Add(r2);

            List<IFigure> figures = new List<IFigure>(); figures.Add(pfig); figures.Add(smark);

            // 좌표 바꾸어 주기.
            CompoundFigure cf = new CompoundFigure(figures);
            // The pivot is the origin, which is also the outline's first vertex.
            cf.PivotX = originX;
            cf.PivotY = originY;

            return cf;
        }

        public IList<IRectangle2D> PivotBoundaries
        {
            get
            {
                return m_pivotBoundaries;
            }
        }

        public SymbolCreationInfo CreationInfo
        {
            get
            {
                return m_sci;
            }
            set
            {
                m_sci = value;
            }
        }

        #endregion
    }
}
