/*
 * Values are powers of two, so several geometry kinds can be combined as bits in one int.
 */
namespace ZenbeNex
{
    public enum GeomTypes
    {
        None = 0,
        LineSegment = 1,
        Circle = 2,
        Arc = 4,
        Ellipse = 8,
        BezierSpline = 16,
        Polyline = 32
    }
}
