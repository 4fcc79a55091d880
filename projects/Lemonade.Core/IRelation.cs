// Written from its callers (053_WiringSystemPresentor): no file of the tree declares Lemonade.Core.IRelation.
namespace Lemonade.Core
{
    /// <summary>
    /// A relation that ties an item to a parent item by id.
    /// </summary>
    public interface IRelation
    {
        /// <summary>Id of the parent item; null or empty when the item has no parent.</summary>
        string ParentRelationId { get; set; }
    }
}
