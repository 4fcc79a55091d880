/*
 * Tests whether a distance lies strictly between a lower and an upper bound held in a small value
 * type; the bounds come from the constructor or from setters that multiply a base distance by a
 * scale.
 */
namespace ZenbeNex.Util
{
    /// <summary>
    /// 동일한 위치의 데이터를 찿을 수 있다.
    /// </summary>
    public struct DistanceChecker
    { 
        private double m_allowMinDist;
        private double m_allowMaxDist;
       

        public DistanceChecker(double allowMinDist, double allowMaxDist)
        {
            m_allowMinDist = allowMinDist;
            m_allowMaxDist = allowMaxDist;
        }

        public bool IsInRange(double distance)
        {
            // Both ends are exclusive: with bounds 1 and 5, distances 1 and 5 return false and 3
            // returns true. If min is at least max, nothing is in range.
            if (distance > m_allowMinDist && distance < m_allowMaxDist)
                return true;

            return false;
        }

        /// <summary>
        /// Only the product is stored, so 2 with scale 0.5 gives a bound of 1. Being a struct,
        /// calling this on a copy leaves the original unchanged.
        /// </summary>
        public void SetMinimumAllowDistance(double minDistance, double scale)
        {
            this.m_allowMinDist = minDistance * scale;
        }

        public void SetMaximumAllowDistance(double maxDistance, double scale)
        {
            this.m_allowMaxDist = maxDistance*scale;
        }

        public double AllowMinimumDistance
        {
            get { return m_allowMinDist; }
        }

        public double AllowMaximumDistance
        {
            get { return m_allowMaxDist; }
        }
    }
}
