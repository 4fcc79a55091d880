/*
 * Gives a revision one of two states: Working (0, the default) or Approved.
 */
namespace WiringSystem.Presentor.Management
{
    public enum RevisionStatus
    {
        Working,
        Approved
    }
}
