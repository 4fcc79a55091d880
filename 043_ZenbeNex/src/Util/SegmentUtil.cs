/*
 * Classifies line segments and compass directions as mostly horizontal or mostly vertical, and
 * tests on which side of a segment's first endpoint a point lies along that axis.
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
            var dx = Math.Abs(segment.X2 - segment.X1);
            var dy = Math.Abs(segment.Y2 - segment.Y1);
            // The dy test runs first, so a zero-length segment counts as horizontal. Otherwise the
            // longer extent wins, with ties going to vertical: (0,0)–(3,4) is vertical.
            if (dy < 0.0001f)
            {
                return SegmentNearlyDirection.Horizontal;
            }
            else if (dx < 0.0001f)
            {
                return SegmentNearlyDirection.Vertical;
            }
            if (dx > dy)
            {
                return SegmentNearlyDirection.Horizontal;
            }
            else
            {
                return SegmentNearlyDirection.Vertical;
            }
        }

        public static SegmentNearlyDirection GetNearlyDirection(Direction direction)
        {
            // Only North and West map to Horizontal; every other value maps to Vertical.
            if (direction == Direction.North || direction == Direction.West)
            {
                return SegmentNearlyDirection.Horizontal;
            }
            return SegmentNearlyDirection.Vertical;
        }

        public static bool IsReverseDirection(ILineSegment segment, SegmentNearlyDirection nearlyDirection, PointD checkPoint)
        {
            // Only the first endpoint is used. A point exactly level with X1 or Y1 is not
            // reversed.
            if (nearlyDirection == SegmentNearlyDirection.Horizontal)
            {
                if (checkPoint.X < segment.X1)
                {
                    return true;
                }
            }
            else
            {
                if (checkPoint.Y < segment.Y1)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
