/*
 * Outcomes a diagram load can report, from success to cancellation.
 */
namespace ProjectSystem
{
    public enum DiagramLoadResult
    {
        Ok,
        DBError,
        WrongDiagramId,
		FailLockCheck,
        Fail,
        ExistInOpenList,
        Cancel,
    }
}
