namespace ZenbeNex
{
    /// <summary>
    /// End is 0 and the rest follow in order, so stored values depend on this order.
    /// </summary>
    public enum SnapPointCategory
    {
        End = 0,
        Middle,
        Center,
        Quad,
        Near,
        Intersect,
        Parallel,
        Perpendicular
    }
}
