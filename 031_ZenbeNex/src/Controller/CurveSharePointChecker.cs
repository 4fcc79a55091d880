/*
 * Classifies control-point indexes of a spline whose segments step by 4 points, given the total
 * point count. The first and last indexes are never counted as left or right side points.
 */
namespace ZenbeNex.Controller
{
    public class CurveSharePointChecker
    {
        private readonly int m_lastControlPointIdx;
        private const int NUM_POINTS_STEP = 4;

        public CurveSharePointChecker(int numOfControlPoint)
        {
            m_lastControlPointIdx = numOfControlPoint - 1;
        }

        public bool IsThroughOnLeftSide(int pointIdx)
        {
            if (IsFirstPoint(pointIdx)) return false;

            if (IsLastPoint(pointIdx)) return false;

            // Left side means index plus one is a multiple of 4, e.g. 3 or 7.
            if (pointIdx > 0 && (pointIdx + 1) % NUM_POINTS_STEP == 0)
                return true;

            return false;
        }

        public bool IsThroughOnRightSide(int pointIdx)
        {
            if (IsFirstPoint(pointIdx)) return false;

            if (IsLastPoint(pointIdx)) return false;
            
            // Right side means the index is a multiple of 4, e.g. 4 or 8, the index just after a
            // left side one.
            if (pointIdx > 0 && pointIdx % NUM_POINTS_STEP == 0)
                return true;

            return false;
        }

        public bool IsFirstPoint(int pointIdx)
        {
            if (pointIdx == 0) return true;

            return false;
        }

        public bool IsLastPoint(int pointIdx)
        {
            if (pointIdx == m_lastControlPointIdx)
                return true;

            return false;
        }
    }
}
