/*
 * Both enums have None at zero, so it is their default.
 */
namespace WiringSystem.Model.Topology
{
    public enum Position
    {
        None,
        Start,
        End
    }

    public enum TappingDirection
    {
        None,
        Left,
        Right
    }
}
