/*
 * Lists six tape kinds, valued 0 to 5 in declaration order.
 */
namespace WiringSystem.Presentor
{
    public enum TapeType
    {
        TubeTape,
        MarkingTape,
        OptionTape,
        CrossTape,
        CrossTapeQuarter,
        SegmentTape
    }
}
