using System.Collections.Generic;
using ZenbeNex;
using Lemonade.Mathmatics;

namespace ZenbeNex.Kernel
{
    /// <summary>
    /// Slash hatch that fill within circles
    /// </summary>
    public class CircleSlashHatch : BaseSlashHatch, IHatchInstance
    {
        // circle
        private readonly CircleFigure m_circleFig;

        /// <summary>
        /// Circle Slash Hatch
        /// </summary>
        public CircleSlashHatch(Vector2D slope, CircleFigure circle) : base(slope, new[] { new PointD(0, 0) })
        {
            m_circleFig = circle;
            // The circle's visible box serves as the boundary that the slash lines sweep across.
            m_polyBoundary = circle.VisibleBox;
        }

        /// <summary>
        /// figures
        /// </summary>
        public List<IFigure> Figures
        {
            get
            {
                List<IFigure> figures = new List<IFigure>();
                if (m_circleFig == null) return figures;
                AddSlashElements(figures);
                return figures;
            }
        }

        /// <summary>
        /// Add slash elements
        /// </summary>
        /// <param name="figures"></param>
        protected override void AddSlashElements(IList<IFigure> figures)
        {
            // The start point is one slope step left of the box and one step above its top, so the
            // first line can still cross the corner of the circle.
            PointD start = new PointD(m_polyBoundary.X - m_slope.X, m_polyBoundary.Y + m_polyBoundary.Height + m_slope.Y);
            double xLimit = start.X + (m_polyBoundary.Width / m_slope.X + m_polyBoundary.Height / m_slope.Y + 2) * m_slope.X;
            double xOffset = 0;
            double yOffset = 0;
            double rectRight = m_polyBoundary.X + m_polyBoundary.Width;
            PointD intersect1 = PointD.Empty;
            PointD intersect2 = PointD.Empty;
            // Each step moves the segment one slope step further. xLimit lets the segments pass
            // the whole box, whatever the ratio of the slope's X and Y.
            for (double tempX = start.X; tempX < xLimit; tempX += m_slope.X)
            {
                xOffset += m_slope.X;
                yOffset += m_slope.Y;
                // Each test segment runs from the top edge diagonally down-left, and only pairs
                // with both intersection points present become hatch lines.
                IntersectionAlgorithm.SegmentCircle(start.X + xOffset, start.Y, start.X, start.Y - yOffset,
                    m_circleFig.CenterX, m_circleFig.CenterY, m_circleFig.Radius, ref intersect1, ref intersect2);
                if (intersect1.IsExist && intersect2.IsExist)
                {
                    figures.Add(new SegmentFigure(intersect1, intersect2));
                }
                else
                {
                    // Once the sweep is past the right edge of the box, the centre lies inside the
                    // swept triangle and a segment misses the circle, no later segment can hit it,
                    // so the loop ends early.
                    if (tempX > rectRight && (m_circleFig.CenterX - start.X) / xOffset + (start.Y - m_circleFig.CenterY) / yOffset < 1) return;
                }
            }
        }
    }
}
