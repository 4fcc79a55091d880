/*
 * Pairs one item with one container, so that undoable actions can add or remove that item
 * symmetrically. Create calls the container's AddItem and Delete calls its RemoveItem, both on the
 * same stored item.
 */
using WiringSystem.Model;

namespace WiringSystem.Presentor.SingleAction
{
    public class ModelAction
    {
        private readonly BaseItem m_item;
        private readonly IHarnessItemContainer m_container;

        public ModelAction(IHarnessItemContainer container, BaseItem connectivityItem)
        {
            m_container = container;
            m_item = connectivityItem;
        }

        public void Create()
        {
            m_container.AddItem( m_item );
        }

        public void Delete()
        {
            m_container.RemoveItem( m_item );
        }
    }
}
