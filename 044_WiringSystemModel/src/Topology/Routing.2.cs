namespace WiringSystem.Model.Topology
{
    /// <summary>
    /// None is 0, so an unset position defaults to None.
    /// </summary>
#if DUPLICATE_COPY // Position builds from 044_WiringSystemModel/src/Topology/SegmentAttachInfo.cs
    public enum Position
    {
        None,
        Start,
        End
    }
#endif

    /// <summary>
    /// None is 0, so an unset direction defaults to None.
    /// </summary>
    public enum TappingDirection
    {
        None,
        Left,
        Right
    }
}
