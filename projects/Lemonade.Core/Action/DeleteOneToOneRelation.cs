// Written from its callers (053_WiringSystemPresentor): no file of the tree declares Lemonade.Core.Action.DeleteOneToOneRelation.
using GuiLabs.Undo;

namespace Lemonade.Core.Action
{
    /// <summary>
    /// Undoable action that removes the one-to-one relation stored under an item id from a
    /// relation container. An id with no relation is left alone; undo puts the removed
    /// relation back.
    /// </summary>
    public class DeleteOneToOneRelation : AbstractAction
    {
        private readonly IRelationContainer m_container;
        private readonly string m_id;
        private IOneToOneRelation m_removed;

        /// <param name="container">Container holding the relation.</param>
        /// <param name="id">Id of the item whose relation is removed.</param>
        public DeleteOneToOneRelation(IRelationContainer container, string id)
        {
            m_container = container;
            m_id = id;
        }

        /// <param name="container">Container holding the relation.</param>
        /// <param name="relation">Relation to remove; it is looked up by its Id.</param>
        public DeleteOneToOneRelation(IRelationContainer container, IOneToOneRelation relation)
            : this(container, relation.Id)
        {
        }

        protected override void ExecuteCore()
        {
            m_removed = null;
            if (m_id != null && m_container.OneToOneRelations.TryGetValue(m_id, out m_removed))
            {
                m_container.OneToOneRelations.Remove(m_id);
            }
        }

        protected override void UnExecuteCore()
        {
            if (m_removed != null)
            {
                m_container.OneToOneRelations[m_id] = m_removed;
            }
        }
    }
}
