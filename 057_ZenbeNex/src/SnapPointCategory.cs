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
        Perpendicular,
        // Harness snap kinds turned on and off by the WiringSystem display options
        // (FBDHelper.TapesTubesAndCircuitCounts, option slots 30-37); the snap controller keys them in a dictionary, so
        // nothing gives them a numeric meaning and they only follow on after Perpendicular.
        Tube,
        TubeAnno,
        Terminal,
        Number,
        Reference,
        Connector,
        Color,
        Material
    }
}
