/*
 * Labels a segment as vertical, horizontal or neither.
 */
namespace ZenbeNex
{
    /// <summary>
    /// 线接近的方向
    /// </summary>
    public enum SegmentNearlyDirection
    {
        None = 0,
        Vertical = 1,
        Horizontal = 2
    }
}
