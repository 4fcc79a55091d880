/*
 * Declares a single Enable method returning bool for segment attachers to implement.
 */
namespace WiringSystem.Presentor.Helper
{
    public interface ISegmentAttacher
    {
        bool Enable();
    }
}
