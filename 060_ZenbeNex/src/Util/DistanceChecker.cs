/*
 * Checks whether a distance lies strictly between a minimum and a maximum, with setters that scale
 * each bound as they store it.
 */
using Lemonade.Mathmatics;

namespace ZenbeNex.Util
{
    public struct DistanceChecker
    {
        private double m_allowMinDist;
        private double m_allowMaxDist;

        public DistanceChecker(double allowMinDist, double allowMaxDist)
        {
            m_allowMinDist = allowMinDist;
            m_allowMaxDist = allowMaxDist;
        }

        /// <summary>
        /// Both ends are open, so the default struct value, with both bounds 0, rejects every
        /// distance.
        /// </summary>
        public bool IsInRange(double distance)
        {
            if (distance > m_allowMinDist && distance < m_allowMaxDist)
                return true;
            
            return false;
        }

        public void SetMinimumAllowDistance(double minDistance, double scale)
        {
            // For example, minDistance 1 with scale 2 stores 2. As this is a struct, calling this
            // on a copy leaves the original bounds unchanged.
            m_allowMinDist = minDistance * scale;
        }
        public void SetMaximumAllowDistance(double maxDistance, double scale)
        {
            m_allowMaxDist = maxDistance * scale;
        }
        public double AllowMinimumDistance { get { return m_allowMinDist; } }
        public double AllowMaximumDistance { get { return m_allowMaxDist; } }
    }
}
