/*
 * Gives Front, Rear or Middle as a position, with None as the default 0.
 */
namespace WiringSystem.Presentor.Bom
{
    public enum MatchPosition
    {
        None,
        Front,
        Rear,
        Middle
    }
}
