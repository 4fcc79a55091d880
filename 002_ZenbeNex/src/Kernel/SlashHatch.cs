/*
 * Produces diagonal hatch line figures clipped to a polygon. Figures builds a new list on each
 * access, returns it empty for fewer than five polygon points, and otherwise lets AddSlashElements
 * sweep leftward from beyond the bounding box. Each sweep segment is intersected with the polygon,
 * and the intersections are handed to AddSlashFigure. LimitLeftPosition sets where the sweep
 * stops.
 */
using System.Collections.Generic;

using ZenbeNex;
using Lemonade.Mathmatics;
// using ZenbeNex.Resource; (Resource is a class here; no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
using ZenbeNex.View;

namespace ZenbeNex.Kernel
{
    public class SlashHatch : BaseSlashHatch, IHatchInstance
    {
        #region Constructor
        public SlashHatch(Vector2D slope, PointD[] polyPoints)
            : base(slope, polyPoints)
        {
        }
        #endregion

        #region IHatchInstance Members
        public List<IFigure> Figures
        {
            get 
            {
                List<IFigure> figures = new List<IFigure>();
                if (m_polyPoints == null || m_polyPoints.Length < 5)
                {
                    return figures;
                }

                AddSlashElements(figures);
                return figures;
            }
        }
        #endregion

        #region Hatch Pattern

        #region Primitive Elements
        protected override void AddSlashElements(IList<IFigure> figures)
        {
            // The start is offset one slope step beyond the boundary's right edge and Y, so the
            // first segments begin outside the polygon.
            PointD basePoint = new PointD(m_polyBoundary.Right + m_slope.X, m_polyBoundary.Y - m_slope.Y);
            double limitLeft = LimitLeftPosition(m_polyBoundary, m_slope);

            double accX = 0, accY = 0;
            double right = m_polyBoundary.Left;
            
            // After n steps the segment runs from (basePoint.X - n·slope.X, basePoint.Y) to
            // (basePoint.X, basePoint.Y + n·slope.Y); with slope (2,3) that is
            // (bx-2,by)→(bx,by+3), then (bx-4,by)→(bx,by+6), giving parallel lines that move left.
            for (double x = basePoint.X; x > limitLeft; x -= m_slope.X)
            {
                accX += m_slope.X;
                accY += m_slope.Y;

                List<PointD> points = IntersectionAlgorithm.SegmentPolylineIntersection(
                    basePoint.X - accX, basePoint.Y, basePoint.X, basePoint.Y + accY, m_polyPoints);
                // The sweep ends early only when AddSlashFigure returns false after x has passed
                // the boundary's left edge, which is held in the variable right.
                if (!AddSlashFigure(figures, points))
                {
                    if (x < right)
                        return;
                }
                
            }
        }
        #endregion
        #endregion

        #region Private Functions
        /// <summary>
        /// compute the left limit position of hatch region in order to cover the polygon
        /// </summary>
        protected double LimitLeftPosition(IRectangle2D r, Vector2D slope)
        {
            // ray1 runs along the boundary's Y edge, and ray2 follows the slash direction through
            // the left edge; the X where they meet is the sweep limit.
            Ray2D ray1 = new Ray2D(new PointD(r.Right, r.Y), new PointD(r.X, r.Y));
            Ray2D ray2 = new Ray2D(new PointD(r.Left, r.Top + slope.Y), new PointD(r.Left -slope.X, r.Top));
            PointD intersection = IntersectionAlgorithm.RayRayIntersection(ray1, ray2);
            if (!intersection.IsEmpty)
            {
                return intersection.X;
            }
            // If the rays do not meet, the limit falls back to Left - Width - slope.X; for
            // example, Left 0, Width 10 and slope.X 2 give -12.
            return r.Left - r.Width - slope.X;
        }

        
        #endregion
    }
}
