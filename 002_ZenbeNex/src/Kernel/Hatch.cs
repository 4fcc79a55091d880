using System;
using System.Collections.Generic;
using Lemonade.Mathmatics;

namespace ZenbeNex.Kernel
{
    /// <summary>
    /// Base for hatches that fill a closed shape with parallel slanted segments. The slope vector
    /// sets both the direction of each line and the step between neighbouring lines.
    /// </summary>
#if DUPLICATE_COPY // BaseSlashHatch builds from 031_ZenbeNex/src/Kernel/Hatch.cs
    public abstract class BaseSlashHatch
    {
        protected Vector2D m_slope;
        protected PointD[] m_polyPoints;
        protected IRectangle2D m_polyBoundary;

        protected abstract void AddSlashElements(IList<IFigure> figures);

        protected BaseSlashHatch(Vector2D slope, PointD[] polyPoints)
        {
            m_slope = slope;
            m_polyPoints = polyPoints;
            m_polyBoundary = new Rectangle2D(Util.GeometryUtil.GetFitBoundBox(polyPoints));
        }

        /// <summary>
        /// Pairs consecutive intersection points into segments: points 0-1, 2-3 and so on. An odd
        /// trailing point is dropped by the integer halving, so 5 points give 2 segments. Returns
        /// false when no pair exists.
        /// </summary>
        protected bool AddSlashFigure(IList<IFigure> figures, List<PointD> intersectPoints)
        {
            var count = intersectPoints.Count / 2;
            if (!CheckUtil.ExistItem(count)) return false;
            // With two or more pairs the points are sorted vertically first, so that each
            // consecutive pair spans an interior run of the polygon. A single pair is used in its
            // given order.
            if (IsRequireSort(count))
            {
                intersectPoints.Sort(new VerticalPointComparer());
            }
            int index = 0;
            for (int i = 0; i < count; ++i)
            {
                var line = new SegmentFigure(intersectPoints[index],
                    intersectPoints[index + 1]);
                figures.Add(line);
                index += 2;
            }
            return true;
        }

        private bool IsRequireSort(int numOfPairPoint)
        {
            if (numOfPairPoint <= 1) return false;
            return true;
        }
    }
#endif

    /// <summary>
    /// Hatch for a circle. The dummy polygon passed to the base is replaced at once by the circle's
    /// visible box, which is the boundary used for stepping.
    /// </summary>
    public class CircleReverseSlushHatch : BaseSlashHatch, IHatchInstance
    {
        private readonly CircleFigure m_circleFig;

        public CircleReverseSlushHatch(Vector2D slope, CircleFigure circle)
            : base(slope, new[] { new PointD(0, 0) })
        {
            m_circleFig = circle;
            m_polyBoundary = circle.VisibleBox;
        }

        public List<IFigure> Figures
        {
            get
            {
                var figures = new List<IFigure>();
                if (m_circleFig == null) return figures;
                AddSlashElements(figures);
                return figures;
            }
        }

        /// <summary>
        /// Starts one slope step before the box corner and sweeps x far enough for the lines to pass the whole box.
        /// Each probe joins (start.X+px, start.Y) to (start.X, start.Y+py), so every line keeps the
        /// same slant while its intercepts grow by one slope step per pass.
        /// </summary>
        protected override void AddSlashElements(IList<IFigure> figures)
        {
            var start = new PointD(m_polyBoundary.X - m_slope.X,
                                   m_polyBoundary.Y - m_slope.Y);
            var end = start.X + (m_polyBoundary.Width / m_slope.X + m_polyBoundary.Height / m_slope.Y + 2) * m_slope.X;
            double px = 0;
            double py = 0;
            double boundaryRight = m_polyBoundary.X + m_polyBoundary.Width;
            var newpoint1 = PointD.Empty;
            var newpoint2 = PointD.Empty;
            for (double x = start.X; x < end; x += m_slope.X)
            {
                px += m_slope.X;
                py += m_slope.Y;
                IntersectionAlgorithm.SegmentCircle(start.X + px, start.Y, 
                                                    start.X, start.Y + py,
                                                    m_circleFig.CenterX, m_circleFig.CenterY, m_circleFig.Radius,
                                                    ref newpoint1, ref newpoint2);
                if (newpoint1.IsExist && newpoint2.IsExist)
                {
                    figures.Add(new SegmentFigure(newpoint1, newpoint2));
                }
                else
                {
                    // Once a probe misses the circle, x is already past the right edge and the
                    // centre lies inside the swept triangle, no later line can hit, so the sweep stops early.
                    if (x > boundaryRight && (m_circleFig.CenterX - start.X) / px + (m_circleFig.CenterY - start.Y) / py < 1) return;
                }
            }
        }

    }
}
