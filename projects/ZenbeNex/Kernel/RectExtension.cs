// Written from its callers (051 CircuitDesignPresentor Util/DirectionUtil.cs, 010
// Update/SizeChange/JackResizingUpdator.cs) because no file of the tree held it. DirectionUtil
// reads the edges 0-1, 1-2, 2-3 and 3-0 of the result as the west, south, east and north sides,
// south being the side Y grows toward (its GetOrthogonalDirection), and the resizers move the pins
// on edge 1-2 with the box's Top (the larger Y), which fixes the order of the corners.
namespace ZenbeNex.Kernel
{
    using System;
    using Lemonade.Mathmatics;

    public static class RectExtension
    {
        /// <summary>
        /// The four corners of the box: bottom left, top left, top right, bottom right (Top is the larger Y).
        /// </summary>
        public static PointD[] Get4Points(this IRect rect)
        {
            double left = Math.Min(rect.X1, rect.X2), right = Math.Max(rect.X1, rect.X2);
            double bottom = Math.Min(rect.Y1, rect.Y2), top = Math.Max(rect.Y1, rect.Y2);
            return new PointD[] { new PointD(left, bottom), new PointD(left, top), new PointD(right, top), new PointD(right, bottom) };
        }
    }
}
