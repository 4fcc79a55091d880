/*
 * Exposes one read-only flag, Triggered, for implementers to report.
 */
namespace WiringSystem.Presentor.Controller
{
    public interface ISegmentConstraint
    {
        bool Triggered { get; }
    }
}
