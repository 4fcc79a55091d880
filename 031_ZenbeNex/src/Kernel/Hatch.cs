using System.Collections.Generic;

using ZenbeNex;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using Lemonade;

namespace ZenbeNex.Kernel
{
    /// <summary>
    /// Base for hatch generators. Each one sweeps lines spaced by m_slope across the shape's
    /// bounding box and keeps the parts that fall inside the outline.
    /// </summary>
    public abstract class BaseSlashHatch
    {
        protected BaseSlashHatch(Vector2D slope, PointD[] polyPoints)
        {
            m_slope = slope;
            m_polyPoints = polyPoints;
            m_polyBoundary = new Rectangle2D(GeometryUtil.GetFitBoundBox(polyPoints));
        }

        protected Vector2D m_slope;
        protected PointD[] m_polyPoints;
        protected IRectangle2D m_polyBoundary;

        protected abstract void AddSlashElements(IList<IFigure> figures);

        /// <summary>
        /// Intersection points are taken as consecutive entry and exit pairs, and each pair becomes
        /// one segment. With an odd count, the last point is dropped by the integer division.
        /// Returns false when no pair exists, and the sweeps use that to stop once they are past
        /// the shape.
        /// </summary>
        protected bool AddSlashFigure(IList<IFigure> figures, List<PointD> intersectPoints)
        {
            int numOfIntersectPair = intersectPoints.Count / 2;

            if (CheckUtil.ExistItem(numOfIntersectPair) == false) return false;

            // A single pair needs no ordering. With two or more, sorting with
            // VerticalPointComparer puts the points in order along the line so that pairs 0-1, 2-3
            // and so on lie inside the shape.
            if (IsRequireSort(numOfIntersectPair))
            {
                intersectPoints.Sort(new VerticalPointComparer());
            }

            int idx = 0;
            for (int i = 0; i < numOfIntersectPair; i++)
            {
                IFigure element = new SegmentFigure(intersectPoints[idx], intersectPoints[idx + 1]);
                figures.Add(element);
                idx += 2;
            }

            return true;
        }

        private bool IsRequireSort(int numOfPairPoint)
        {
            if (numOfPairPoint >= 2) return true;
            return false;
        }
    }

    /// <summary>
    /// Grid hatch for a circle: horizontal and vertical lines spaced by m_slope.Y and m_slope.X,
    /// clipped to the circle.
    /// </summary>
#if DUPLICATE_COPY // CircleMosaicHatch builds from 002_ZenbeNex/src/Kernel/CircleMosaicHatch.cs
    public class CircleMosaicHatch : BaseSlashHatch, IHatchInstance
    {
        private readonly ICircle m_circle;

        public CircleMosaicHatch(Vector2D slope, ICircle circle)
            : base(slope, new[] { new PointD(0, 0) })
        {
            m_circle = circle;
            m_polyBoundary = new Rectangle2D(GeometryUtil.GetFitBoundBox(circle.CenterX - circle.Radius, circle.CenterY - circle.Radius, circle.CenterX + circle.Radius, circle.CenterY + circle.Radius));
            // The box is scaled by GeomDefine.BoundBoxScale, so the sweep lines run past the
            // circle's edge.
            m_polyBoundary.Scale(GeomDefine.BoundBoxScale);
        }

        public List<IFigure> Figures
        {
            get
            {
                var elements = new List<IFigure>();
                if (m_circle == null) return elements;
                AddSlashElements(elements);
                return elements;
            }
        }

        /// <summary>
        /// A zero or negative slope component would make the matching loop never finish.
        /// </summary>
        protected override void AddSlashElements(IList<IFigure> figures)
        {
            PointD left = new PointD(m_polyBoundary.Left, m_polyBoundary.Bottom);
            PointD right = new PointD(m_polyBoundary.Right, m_polyBoundary.Top);

            PointD p0 = new PointD(0, 0);
            PointD p1 = new PointD(0, 0);

            /* horizontal line part */
            for (double line = left.Y; line < right.Y; line += m_slope.Y)
            {
                IntersectionAlgorithm.SegmentCircle(left.X, line, right.X, line,
                                                        m_circle.CenterX, m_circle.CenterY, m_circle.Radius,
                                                        ref p0, ref p1);

                // Only lines that cut the circle at two points make a segment. Tangent lines and
                // lines that miss the circle are skipped.
                if (p0.IsExist && p1.IsExist)
                {
                    SegmentFigure fig = new SegmentFigure(p0, p1);
                    figures.Add(fig);
                }
            }

            /* vertical line part */
            for (double line = left.X; line < right.X; line += m_slope.X)
            {
                IntersectionAlgorithm.SegmentCircle(line, left.Y, line, right.Y,
                                                        m_circle.CenterX, m_circle.CenterY, m_circle.Radius,
                                                        ref p0, ref p1);

                if (p0.IsExist && p1.IsExist)
                {
                    SegmentFigure fig = new SegmentFigure(p0, p1);
                    figures.Add(fig);
                }
            }
        }
    }
#endif

    /// <summary>
    /// Diagonal hatch for a circle in the reverse direction. Each chord runs from (start.X +
    /// deltaX, start.Y) to (start.X, start.Y + deltaY), and both offsets grow by one slope step per
    /// line.
    /// </summary>
#if DUPLICATE_COPY // CircleReverseSlushHatch builds from 002_ZenbeNex/src/Kernel/Hatch.cs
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
                var elements = new List<IFigure>();
                if (m_circleFig == null) return elements;
                AddSlashElements(elements);
                return elements;
            }
        }

        protected override void AddSlashElements(IList<IFigure> figures)
        {
            PointD start = new PointD(m_polyBoundary.X - m_slope.X,
                                      m_polyBoundary.Y - m_slope.Y);
            // The sweep covers twice the box width, since diagonal lines starting left of the box
            // still cross it.
            double until = start.X + m_polyBoundary.Width * 2 + m_slope.X;

            double deltaX = 0;
            double deltaY = 0;

            double maxXPos = m_polyBoundary.X + m_polyBoundary.Width;

            PointD p0 = PointD.Empty;
            PointD p1 = PointD.Empty;

            for (double line = start.X; line < until; line += m_slope.X)
            {
                deltaX += m_slope.X;
                deltaY += m_slope.Y;

                IntersectionAlgorithm.SegmentCircle(start.X + deltaX, start.Y,
                                                        start.X, start.Y + deltaY,
                                                        m_circleFig.CenterX, m_circleFig.CenterY, m_circleFig.Radius,
                                                        ref p0, ref p1);



                if (p0.IsExist && p1.IsExist)
                {
                    figures.Add(new SegmentFigure(p0, p1));
                }
                else
                {
                    // Misses before maxXPos are normal, because early diagonals can fall short of
                    // the circle. Past the right edge, a miss means no later line can hit, so the
                    // sweep stops.
                    if (line > maxXPos) return;
                }
            }
        }
    }
#endif

    /// <summary>
    /// Mirror of the reverse hatch: it starts above the box top and runs its diagonals downward, so
    /// the lines slope the other way.
    /// </summary>
#if DUPLICATE_COPY // CircleSlashHatch builds from 002_ZenbeNex/src/Kernel/CircleSlashHatch.cs
    public class CircleSlashHatch : BaseSlashHatch, IHatchInstance
    {
        private readonly CircleFigure m_circleFig;

        public CircleSlashHatch(Vector2D slope, CircleFigure circle)
            : base(slope, new PointD[] { new PointD(0, 0) })
        {
            m_circleFig = circle;
            m_polyBoundary = circle.VisibleBox;
        }

        public List<IFigure> Figures
        {
            get
            {
                var elements = new List<IFigure>();
                if (m_circleFig == null) return elements;
                AddSlashElements(elements);
                return elements;
            }
        }

        protected override void AddSlashElements(IList<IFigure> figures)
        {
            PointD start = new PointD(m_polyBoundary.X - m_slope.X,
                          m_polyBoundary.Y + m_polyBoundary.Height + m_slope.Y);
            double until = start.X + m_polyBoundary.Width * 2 + m_slope.X;

            double deltaX = 0;
            double deltaY = 0;

            double maxXPos = m_polyBoundary.X + m_polyBoundary.Width;

            PointD p0 = PointD.Empty;
            PointD p1 = PointD.Empty;

            for (double line = start.X; line < until; line += m_slope.X)
            {
                deltaX += m_slope.X;
                deltaY += m_slope.Y;

                IntersectionAlgorithm.SegmentCircle(start.X + deltaX, start.Y,
                                                        start.X, start.Y - deltaY,
                                                        m_circleFig.CenterX, m_circleFig.CenterY, m_circleFig.Radius,
                                                        ref p0, ref p1);

                if (p0.IsExist && p1.IsExist)
                {
                    figures.Add(new SegmentFigure(p0, p1));
                }
                else
                {
                    if (line > maxXPos) return;
                }
            }
        }
    }
#endif

    /// <summary>
    /// Diagonal hatch clipped to a polygon outline.
    /// </summary>
    public class ReverseSlashHatch : BaseSlashHatch, IHatchInstance
    {
        public ReverseSlashHatch(Vector2D slope, PointD[] polyPoints)
            : base(slope, polyPoints)
        {

        }

        public List<IFigure> Figures
        {
            get
            {
                var elements = new List<IFigure>();
                // Fewer than five points yields no hatch, which fits a closed quadrilateral stored
                // with its first point repeated at the end.
                if (m_polyPoints == null || m_polyPoints.Length < 5) return elements;
                AddSlashElements(elements);
                return elements;
            }
        }

        protected override void AddSlashElements(IList<IFigure> figures)
        {
            PointD start = new PointD(m_polyBoundary.X - m_slope.X,
                          m_polyBoundary.Y - m_slope.Y);
            // The sweep end comes from intersecting rays rather than a fixed double width.
            double until = LimitRightPosition(m_polyBoundary, m_slope);

            double deltaX = 0;
            double deltaY = 0;

            double maxXPos = m_polyBoundary.X + m_polyBoundary.Width;

            for (double line = start.X; line < until; line += m_slope.X)
            {
                deltaX += m_slope.X;
                deltaY += m_slope.Y;

                var intersectPoints = IntersectionAlgorithm.SegmentPolylineIntersection(start.X + deltaX, start.Y,
                                                                 start.X, start.Y + deltaY,
                                                                 m_polyPoints);
                // Stops on the first miss once the line is past the right edge. Misses inside the
                // box range keep the sweep going.
                if (!AddSlashFigure(figures, intersectPoints))
                {
                    if(line>maxXPos) return;
                }
            }
        }

        /// <summary>
        /// Intersects the box's base line with a diagonal through the top-right corner to find
        /// where the sweep can end. If the rays do not meet, it falls back to the right edge plus
        /// one width plus one step.
        /// </summary>
        protected double LimitRightPosition(IRectangle2D r, Vector2D slope)
        {
            Ray2D base0 = new Ray2D(new PointD(r.X, r.Y), new PointD(r.X + r.Width, r.Y));
            Ray2D base1 = new Ray2D(new PointD(r.Right, r.Top + slope.Y), new PointD(r.Right + slope.X, r.Top));

            PointD intersection = IntersectionAlgorithm.RayRayIntersection(base0, base1);

            if (!intersection.IsEmpty)
            {
                return intersection.X;
            }
            else
            {
                return r.Right + r.Width + slope.X;
            }
        }
    }

    /// <summary>
    /// Polygon hatch swept from right to left, so the diagonals run in the opposite direction to
    /// ReverseSlashHatch.
    /// </summary>
#if DUPLICATE_COPY // SlashHatch builds from 002_ZenbeNex/src/Kernel/SlashHatch.cs
    public class SlashHatch : BaseSlashHatch, IHatchInstance
    {
        public SlashHatch(Vector2D slope, PointD[] polyPoints)
            : base(slope, polyPoints)
        {

        }

        public List<IFigure> Figures
        {
            get
            {
                var elements = new List<IFigure>();
                if (m_polyPoints == null || m_polyPoints.Length < 5) return elements;
                AddSlashElements(elements);
                return elements;
            }
        }

        protected override void AddSlashElements(IList<IFigure> figures)
        {
            PointD start = new PointD(m_polyBoundary.Right + m_slope.X,
                          m_polyBoundary.Y - m_slope.Y);
            double until = LimitLeftPosition(m_polyBoundary, m_slope);

            double deltaX = 0;
            double deltaY = 0;

            double minXPos = m_polyBoundary.Left;

            // line decreases by m_slope.X; a non-positive m_slope.X would keep this loop from
            // ending.
            for (double line = start.X; line > until; line -= m_slope.X)
            {
                deltaX += m_slope.X;
                deltaY += m_slope.Y;

                var intersectPoints = IntersectionAlgorithm.SegmentPolylineIntersection(start.X - deltaX, start.Y,
                                                                 start.X, start.Y + deltaY,
                                                                 m_polyPoints);
                if (!AddSlashFigure(figures, intersectPoints))
                {
                    // Stops on the first miss once the line is left of the box's left edge.
                    if(line<minXPos) return ;
                }

            }
        }

        /// <summary>
        /// Mirror of LimitRightPosition about the box's left side. The fallback is the left edge
        /// minus one width minus one step.
        /// </summary>
        protected double LimitLeftPosition(IRectangle2D r, Vector2D slope)
        {
            Ray2D base0 = new Ray2D(new PointD(r.Right, r.Y), new PointD(r.X, r.Y));
            Ray2D base1 = new Ray2D(new PointD(r.Left, r.Top + slope.Y), new PointD(r.Left - slope.X, r.Top));

            PointD intersection = IntersectionAlgorithm.RayRayIntersection(base0, base1);

            if (!intersection.IsEmpty)
            {
                return intersection.X;
            }
            else
            {
                return r.Left - r.Width - slope.X;
            }
        }
    }
#endif
}
