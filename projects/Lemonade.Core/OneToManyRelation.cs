// Written from its callers (053_WiringSystemPresentor): no file of the tree declares Lemonade.Core.OneToManyRelation.
using System.Collections.Generic;

namespace Lemonade.Core
{
    /// <summary>
    /// Relation of one item to the items connected to it, e.g. a table figure to its cell
    /// texts and borders.
    /// </summary>
    public class OneToManyRelation : IOneToManyRelation
    {
        private readonly List<string> m_connectionIds = new List<string>();

        public string Id { get; set; }

        public IList<string> ConnectionIds
        {
            get { return m_connectionIds; }
        }

        public void AddConnection(string connectionId)
        {
            if (connectionId != null && !m_connectionIds.Contains(connectionId))
            {
                m_connectionIds.Add(connectionId);
            }
        }
    }
}
