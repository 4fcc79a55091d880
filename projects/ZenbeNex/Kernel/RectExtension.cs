// Written from its callers (051 CircuitDesignPresentor Util/DirectionUtil.cs, 010
// Update/SizeChange/JackResizingUpdator.cs) because no file of the tree held it. DirectionUtil
// reads the edges 0-1, 1-2, 2-3 and 3-0 of the result as the west, south, east and north sides
// (north is +Y, as Direction.Up), which fixes the order of the corners.
namespace ZenbeNex.Kernel
{
    using System;
    using Lemonade.Mathmatics;

    public static class RectExtension
    {
        /// <summary>
        /// The four corners of the box: top left, bottom left, bottom right, top right.
        /// </summary>
        public static PointD[] Get4Points(this IRect rect)
        {
            double left = Math.Min(rect.X1, rect.X2), right = Math.Max(rect.X1, rect.X2);
            double bottom = Math.Min(rect.Y1, rect.Y2), top = Math.Max(rect.Y1, rect.Y2);
            return new PointD[] { new PointD(left, top), new PointD(left, bottom), new PointD(right, bottom), new PointD(right, top) };
        }
    }
}
