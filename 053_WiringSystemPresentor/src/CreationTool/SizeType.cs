/*
 * Picks Min (0, the default) or Max as a size bound.
 */
namespace WiringSystem.Presentor.CreationTool
{
    public enum SizeType
    {
        Min,
        Max
    }
}
