// Written from its callers because no file of the tree held it: BoolQueries (name checks) sorts an
// entity holding a name by how it is shared, from the shared-connector managers in memory and in
// the database.
namespace CircuitDesignPackage
{
    /// <summary>
    /// How an entity is shared: only in its design, shared in memory but not yet stored in the
    /// database, or shared and stored.
    /// </summary>
    public enum EntityAssociateProperty
    {
        OnlyDesign,
        SharedButYetInsertDB,
        Shared,
    }
}
