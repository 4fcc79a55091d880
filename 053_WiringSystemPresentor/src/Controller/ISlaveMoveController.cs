/*
 * Declares two read-write flags: one for showing a guide line and one for self-moving.
 */
namespace WiringSystem.Presentor.Controller
{
    public interface ISlaveMoveController
    {
        bool CanShowGuideLine { get; set; }
        bool CanSelfMove { get; set; }
    }
}
