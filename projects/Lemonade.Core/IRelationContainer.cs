// Written from its callers (053_WiringSystemPresentor): no file of the tree declares Lemonade.Core.IRelationContainer.
using System.Collections.Generic;

namespace Lemonade.Core
{
    /// <summary>
    /// Holds the relations of a design, each map keyed by the id of the item the relation
    /// belongs to.
    /// </summary>
    public interface IRelationContainer
    {
        /// <summary>One-to-one relations keyed by IOneToOneRelation.Id.</summary>
        IDictionary<string, IOneToOneRelation> OneToOneRelations { get; }

        /// <summary>One-to-many relations keyed by IOneToManyRelation.Id.</summary>
        IDictionary<string, IOneToManyRelation> OneToManyRelations { get; }

        /// <summary>Relations of one item to a pair of item ids, keyed by the item id.</summary>
        IDictionary<string, Pair<string, string>> OneToPairRelations { get; }

        /// <summary>Adds the relation under its Id, replacing a relation already stored under that id.</summary>
        void AddOneToOneRelation(IOneToOneRelation relation);

        /// <summary>Returns a deep copy: changing the copy or its relations leaves this container unchanged.</summary>
        IRelationContainer Copy();
    }
}
