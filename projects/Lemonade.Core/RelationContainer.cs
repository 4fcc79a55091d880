// Written from its callers (053_WiringSystemPresentor): no file of the tree declares Lemonade.Core.RelationContainer.
using System.Collections.Generic;

namespace Lemonade.Core
{
    /// <summary>
    /// The relation store of a design: one-to-one, one-to-many and one-to-pair relations,
    /// each keyed by the id of the item the relation belongs to.
    /// </summary>
    public class RelationContainer : IRelationContainer
    {
        /// <summary>
        /// Holds a design's relations in three dictionaries keyed by id and exposes each dictionary
        /// directly, so adding or removing entries through the properties changes this container.
        /// AddOneToOneRelation files a relation under its own Id. Copy builds an independent
        /// container: one-to-one relations go through OneToOneRelation's copy constructor,
        /// one-to-many relations are rebuilt from their Id and connection ids, and pairs are
        /// recreated with the same two strings, with null pairs staying null.
        /// </summary>
        private readonly Dictionary<string, IOneToOneRelation> m_oneToOneRelations = new Dictionary<string, IOneToOneRelation>();
        private readonly Dictionary<string, IOneToManyRelation> m_oneToManyRelations = new Dictionary<string, IOneToManyRelation>();
        private readonly Dictionary<string, Pair<string, string>> m_oneToPairRelations = new Dictionary<string, Pair<string, string>>();

        public IDictionary<string, IOneToOneRelation> OneToOneRelations
        {
            get { return m_oneToOneRelations; }
        }

        public IDictionary<string, IOneToManyRelation> OneToManyRelations
        {
            get { return m_oneToManyRelations; }
        }

        public IDictionary<string, Pair<string, string>> OneToPairRelations
        {
            get { return m_oneToPairRelations; }
        }

        public void AddOneToOneRelation(IOneToOneRelation relation)
        {
            // Indexer assignment rather than Add, so a duplicate Id silently replaces the earlier
            // relation instead of throwing.
            m_oneToOneRelations[relation.Id] = relation;
        }

        public IRelationContainer Copy()
        {
            RelationContainer copy = new RelationContainer();
            foreach (KeyValuePair<string, IOneToOneRelation> pair in m_oneToOneRelations)
            {
                // Keys are reused as they stand, so an entry added through the property under a
                // key other than its Id keeps that key in the copy.
                copy.m_oneToOneRelations.Add(pair.Key, new OneToOneRelation(pair.Value));
            }

            foreach (KeyValuePair<string, IOneToManyRelation> pair in m_oneToManyRelations)
            {
                // Only the Id and the connection ids are carried over, and the copy is always a
                // OneToManyRelation whatever type the source relation had.
                OneToManyRelation relation = new OneToManyRelation { Id = pair.Value.Id };
                foreach (string connectionId in pair.Value.ConnectionIds)
                {
                    relation.AddConnection(connectionId);
                }

                copy.m_oneToManyRelations.Add(pair.Key, relation);
            }

            foreach (KeyValuePair<string, Pair<string, string>> pair in m_oneToPairRelations)
            {
                // Strings are immutable, so a new Pair holding the same two items is enough to
                // keep the copy independent of the source.
                Pair<string, string> value = pair.Value == null ? null : new Pair<string, string>(pair.Value.FirstItem, pair.Value.SecondItem);
                copy.m_oneToPairRelations.Add(pair.Key, value);
            }

            return copy;
        }
    }
}
