// Written from its callers (053_WiringSystemPresentor): no file of the tree declares Lemonade.Core.Action.CreateOneToManyRelation.
using GuiLabs.Undo;

namespace Lemonade.Core.Action
{
    /// <summary>
    /// Undoable action that stores a one-to-many relation in a relation container under the
    /// relation's Id. Undo restores the relation that was stored under that id before, or
    /// removes the id.
    /// </summary>
    public class CreateOneToManyRelation : AbstractAction
    {
        private readonly IRelationContainer m_container;
        private readonly IOneToManyRelation m_relation;
        private IOneToManyRelation m_replaced;

        public CreateOneToManyRelation(IRelationContainer container, IOneToManyRelation relation)
        {
            m_container = container;
            m_relation = relation;
        }

        protected override void ExecuteCore()
        {
            m_container.OneToManyRelations.TryGetValue(m_relation.Id, out m_replaced);
            m_container.OneToManyRelations[m_relation.Id] = m_relation;
        }

        protected override void UnExecuteCore()
        {
            if (m_replaced != null)
            {
                m_container.OneToManyRelations[m_relation.Id] = m_replaced;
            }
            else
            {
                m_container.OneToManyRelations.Remove(m_relation.Id);
            }
        }
    }
}
