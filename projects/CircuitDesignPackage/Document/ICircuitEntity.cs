// Written from its callers because no file of the tree held it: every entity kept in a design,
// a manager or a project (PinCounter, Usage, ObjectName, HistoryManager, ...) implements it, and
// callers read and set only its Id.
namespace CircuitDesignPackage.Document
{
    /// <summary>
    /// An entity of a circuit design that is stored and looked up by its Id.
    /// </summary>
    public interface ICircuitEntity
    {
        string Id { get; set; }
    }
}
