/*
 * Keeps an old and a current location and gives their difference as a movement vector. Both points
 * start at the origin and are overwritten in place by the save methods.
 */
using Lemonade.Mathmatics;

namespace ZenbeNex.Controller
{
    public class SimpleMoveOffset
    {
        private PointD m_currentLocation;
        private PointD m_oldLocation;
        private readonly Vector2D m_vecMove;

        public SimpleMoveOffset()
        {
            m_currentLocation = new PointD(0, 0);
            m_oldLocation = new PointD(0, 0);
            m_vecMove = new Vector2D(0, 0);
        }

        public void SaveCurrentLocation(double x, double y)
        {
            m_currentLocation.X = x;
            m_currentLocation.Y = y;
        }

        public void SaveOldLocation(double x, double y)
        {
            m_oldLocation.X = x;
            m_oldLocation.Y = y;
        }

        /// <summary>
        /// The result is recomputed on every read into one shared vector, so a caller holding it
        /// sees it change on the next read. For old (10,5) and current (13,1) it gives (3,-4).
        /// </summary>
        public Vector2D GetMoveOffsetVector
        {
            get
            {
                m_vecMove.X = m_currentLocation.X - m_oldLocation.X;
                m_vecMove.Y = m_currentLocation.Y - m_oldLocation.Y;
                return m_vecMove;
            }
        }
    }
}
