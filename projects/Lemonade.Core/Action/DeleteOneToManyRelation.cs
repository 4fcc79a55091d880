// Written from its callers (053_WiringSystemPresentor): no file of the tree declares Lemonade.Core.Action.DeleteOneToManyRelation.
using GuiLabs.Undo;

namespace Lemonade.Core.Action
{
    /// <summary>
    /// Undoable action that removes a one-to-many relation (looked up by its Id) from a
    /// relation container. A relation not in the container is left alone; undo puts the
    /// removed relation back.
    /// </summary>
    public class DeleteOneToManyRelation : AbstractAction
    {
        private readonly IRelationContainer m_container;
        private readonly string m_id;
        private IOneToManyRelation m_removed;

        public DeleteOneToManyRelation(IRelationContainer container, IOneToManyRelation relation)
        {
            m_container = container;
            m_id = relation.Id;
        }

        protected override void ExecuteCore()
        {
            m_removed = null;
            if (m_id != null && m_container.OneToManyRelations.TryGetValue(m_id, out m_removed))
            {
                m_container.OneToManyRelations.Remove(m_id);
            }
        }

        protected override void UnExecuteCore()
        {
            if (m_removed != null)
            {
                m_container.OneToManyRelations[m_id] = m_removed;
            }
        }
    }
}
