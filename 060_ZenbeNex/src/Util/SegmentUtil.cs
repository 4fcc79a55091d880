/*
 * Classifies line segments and compass directions as nearly horizontal or nearly vertical. It also
 * tests whether a point lies before a segment's first endpoint along that chosen axis.
 */
using System;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

namespace ZenbeNex.Util
{
    public static class SegmentUtil
    {
        public static SegmentNearlyDirection GetNearlyDirection(ILineSegment segment)
        {
            double dx = Math.Abs(segment.X2 - segment.X1);
            double dy = Math.Abs(segment.Y2 - segment.Y1);

            const double Tolerance = 0.0001f;
            // The flat-Y test comes first, so a zero-length segment (dx = dy = 0) is classed
            // Horizontal.
            if ((dy < Tolerance)) return SegmentNearlyDirection.Horizontal;
            if ((dx < Tolerance)) return SegmentNearlyDirection.Vertical;

            // Equal spans go to Vertical: for example, (0,0)-(3,3) gives dx = dy = 3, so it is
            // Vertical.
            if (dx > dy) return SegmentNearlyDirection.Horizontal;
            return SegmentNearlyDirection.Vertical;
        }
        /// <summary>
        /// Only East and West count as horizontal; every other Direction value falls through to
        /// Vertical.
        /// </summary>
        public static SegmentNearlyDirection GetNearlyDirection(Direction direction) {
            if (
                        (direction == Direction.East) ||
                        (direction == Direction.West)) return SegmentNearlyDirection.Horizontal;
            return SegmentNearlyDirection.Vertical;
        }
        public static bool IsReverseDirection(ILineSegment segment,
            SegmentNearlyDirection nearlyDirection,
            PointD checkPoint)
        {

            // Only the first endpoint is compared, on the axis given. A point exactly at X1 or Y1
            // is not reverse.
            if (nearlyDirection == SegmentNearlyDirection.Horizontal)
            {
                if (checkPoint.X < segment.X1) return true;
            }
            else
            {
                if (checkPoint.Y < segment.Y1) return true;
            }

            return false;
        }
    }
}
