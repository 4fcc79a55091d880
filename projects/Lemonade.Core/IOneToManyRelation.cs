// Written from its callers (053_WiringSystemPresentor): no file of the tree declares Lemonade.Core.IOneToManyRelation.
using System.Collections.Generic;

namespace Lemonade.Core
{
    /// <summary>
    /// Relation of one item (Id) to the ids of the items connected to it, e.g. a table and
    /// the figures it is made of.
    /// </summary>
    public interface IOneToManyRelation
    {
        /// <summary>Id of the owning item; the key of the relation in IRelationContainer.OneToManyRelations.</summary>
        string Id { get; set; }

        /// <summary>Ids of the connected items, in the order they were added.</summary>
        IList<string> ConnectionIds { get; }

        /// <summary>Adds one connected item id; an id already present is not added twice.</summary>
        void AddConnection(string connectionId);
    }
}
