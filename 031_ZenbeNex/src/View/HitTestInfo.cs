/*
 * Holds one hit test: a screen point in pixels, the matching world point, the hit-test box widths
 * in pixels, and a collision rectangle. The X and Y properties read and write the stored points
 * directly.
 */
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System.Drawing;

namespace ZenbeNex.View
{
    public class HitTestInfo : IHitTestInfo
    {
        private Point m_screenPoint;
        private IPoint m_worldPoint;

        /// <summary>
        /// The world point is stored as given, not copied into a new PointD.
        /// </summary>
        public HitTestInfo(Point screenPoint, PointD worldPoint, Rectangle2D collisionRect)
        {
            m_screenPoint =screenPoint;
            m_worldPoint = worldPoint;
            CollisionRectangle = collisionRect;
        }

        /// <summary>
        /// Copies through new point objects, so later changes do not reach the source. The
        /// collision rectangle is not copied but set to an empty one at the origin.
        /// </summary>
        public HitTestInfo(IHitTestInfo info)
        {
            m_screenPoint = new Point(info.ScreenPointX, info.ScreenPointY);
            m_worldPoint = new PointD(info.WorldPointX, info.WorldPointY);
            CollisionRectangle = new Rectangle2D(0, 0, 0, 0);
            HitTestRectHalfPixelWidth = info.HitTestRectHalfPixelWidth;
            HitTestRectPixelWidth = info.HitTestRectPixelWidth;
        }

        public Point ScreenPoint
        {
            get { return m_screenPoint; }
            set { m_screenPoint = value; }
        }

        public int ScreenPointX
        {
            get { return m_screenPoint.X; }
            // m_screenPoint is a field, so setting X changes the stored struct in place.
            set { m_screenPoint.X = value; }
        }

        public int ScreenPointY
        {
            get { return m_screenPoint.Y; }
            set { m_screenPoint.Y = value; }
        }

        public IPoint WorldPoint
        {
            get { return m_worldPoint; }
            set { m_worldPoint = value; }
        }

        public double WorldPointX
        {
            get { return m_worldPoint.X; }
            // Writes through the IPoint, so any other holder of the same point object sees the
            // change.
            set { m_worldPoint.X = value; }
        }

        public double WorldPointY
        {
            get { return m_worldPoint.Y; }
            set { m_worldPoint.Y = value; }
        }

        public double HitTestRectPixelWidth { get; set; }

        public double HitTestRectHalfPixelWidth { get; set; }

        public IRectangle2D CollisionRectangle { get; set; }
    }
}
