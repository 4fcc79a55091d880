// Written from its callers (053_WiringSystemPresentor): no file of the tree declares Lemonade.Core.Action.CreateOneToOneRelation.
using GuiLabs.Undo;

namespace Lemonade.Core.Action
{
    /// <summary>
    /// Undoable action that stores a one-to-one relation in a relation container under the
    /// relation's Id. Undo restores the relation that was stored under that id before, or
    /// removes the id.
    /// </summary>
    public class CreateOneToOneRelation : AbstractAction
    {
        private readonly IRelationContainer m_container;
        private readonly IOneToOneRelation m_relation;
        private IOneToOneRelation m_replaced;

        public CreateOneToOneRelation(IRelationContainer container, IOneToOneRelation relation)
        {
            m_container = container;
            m_relation = relation;
        }

        protected override void ExecuteCore()
        {
            m_container.OneToOneRelations.TryGetValue(m_relation.Id, out m_replaced);
            m_container.OneToOneRelations[m_relation.Id] = m_relation;
        }

        protected override void UnExecuteCore()
        {
            if (m_replaced != null)
            {
                m_container.OneToOneRelations[m_relation.Id] = m_replaced;
            }
            else
            {
                m_container.OneToOneRelations.Remove(m_relation.Id);
            }
        }
    }
}
