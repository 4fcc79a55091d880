/*
 * Outcomes of a diagram load: success, or database, id, lock, duplicate-open, general failures, or
 * cancellation.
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
        Cancel
    }
}
