// Written from its callers because no file of the tree held it: every entity kept in a design,
// a manager or a project (PinCounter, Usage, ObjectName, HistoryManager, ...) implements it, and
// callers read and set only its Id. It is a MongoRepository IEntity, because the client's data
// access (NetObjGetter.FindDocuments<T>, NetObjAdder.AddSaveSzDoc<T>, where T : IEntity) reads and
// saves these entities (DesignDB, ProjectDB, EntityManager, SymbolDocument, ...) by that Id.
namespace CircuitDesignPackage.Document
{
    /// <summary>
    /// An entity of a circuit design that is stored and looked up by its Id.
    /// </summary>
    public interface ICircuitEntity : MongoRepository.IEntity
    {
    }
}
