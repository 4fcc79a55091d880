/*
 * Lists four shrink tube kinds, Earth through Ultra, valued 0 to 3 in order.
 */
namespace WiringSystem.Presentor.Bom
{
    public enum ApplyShrinkTubeType
    {
        Earth,
        Shield,
        Joint,
        Ultra
    }
}
