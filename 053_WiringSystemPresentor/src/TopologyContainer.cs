using System;
using System.Collections.Generic;
using MongoRepository;

using WiringSystem.Model.Foundation;
using WiringSystem.Model;

namespace WiringSystem.Presentor
{
    /// <summary>
    /// Holds linked lines and linked segments in one sub-container per category; items of any other
    /// category are refused by AddItem.
    /// </summary>
    public class TopologyContainer : IEntity, IHarnessItemContainer
    {
        private ItemContainerImpProxy m_itemCtnerProxy;
        public TopologyContainer()
        {
            // A fresh ObjectId string per instance gives each container its own repository key.
            this.Id = MongoDB.Bson.ObjectId.GenerateNewId().ToString();
            m_itemCtnerProxy = new ItemContainerImpProxy();
            // Only categories registered here can receive items, so a new routing category must be
            // added to this list. The topology items are nodes and segments, found by the category
            // their type name gives (ItemCategoryConverter.Convert("Node"), "Segment").
            m_itemCtnerProxy.AddItemItemContainer((int)ItemCategory.Node);
            m_itemCtnerProxy.AddItemItemContainer((int)ItemCategory.Segment);
        }
        /// <summary>
        /// add item to the container of its category
        /// </summary>
        /// <param name="item">object to insert</param>
        /// <returns>true on success</returns>
        public bool AddItem(BaseItem item)
        {
            // Returns false when the item's category has no container here or an item with the
            // same Id is already stored.
            return m_itemCtnerProxy.AddItem(item);
        }
        /// <summary>
        /// remove item
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool RemoveItem(BaseItem item)
        {
            return m_itemCtnerProxy.RemoveItem(item);
        }
        /// <summary>
        /// remove item
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool RemoveItem<T>(string key) where T : BaseItem
        {
            // The category is derived from the name of T, so T must map through
            // ItemCategoryConverter to a category registered in the constructor.
            return m_itemCtnerProxy.RemoveItem<T>(key);
        }
        /// <summary>
        /// remove item
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool RemoveItem(string key, Type type)
        {
            return m_itemCtnerProxy.RemoveItem(key, type);
        }
        /// <summary>
        /// find item by key
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public T FindItem<T>(string key) where T : BaseItem
        {
            return m_itemCtnerProxy.FindItem<T>(key);
        }
        /// <summary>
        /// find item by key
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public BaseItem FindItem(string key, int itemCategory)
        {
            return m_itemCtnerProxy.FindItem(key, itemCategory);
        }

        /// <summary>
        /// Returns null, not an empty list, when T's category has no container.
        /// </summary>
        public IList<T> GetItems<T>() where T : BaseItem
        {
            // The type variable is not used; the proxy derives the category itself.
            Type type = typeof(T);
            return m_itemCtnerProxy.GetItems<T>();
        }
        /// <summary>
        /// return all items of all containers
        /// </summary>
        /// <returns></returns>
        public IEnumerable<BaseItem> AllItems()
        {
            return m_itemCtnerProxy.AllItems();
        }
        /// <summary>
        /// get inner container
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public IDictionary<string, BaseItem> GetItemContainer(BaseItem item)
        {
            return m_itemCtnerProxy.GetItemContainer(item);
        }
        public IDictionary<string, BaseItem> GetItemContainer(int category)
        {
            return m_itemCtnerProxy.GetItemContainer(category);
        }
        public bool ExistContainer(int category)
        {
            return m_itemCtnerProxy.ExistContainer(category);
        }

        //-----------------------------------------------------------------------------
        #region copy
        //-----------------------------------------------------------------------------
        public IHarnessItemContainer Copy()
        {
            // The copy is a bare ItemContainerImpProxy, so its Id is not carried over and it is
            // not a TopologyContainer.
            return m_itemCtnerProxy.Copy();
        }
        #endregion
        #region
        /// <summary>
        /// Replacing the proxy replaces every stored item and the set of registered categories.
        /// </summary>
        public ItemContainerImpProxy ContainerProxy
        {
            get
            {
                return m_itemCtnerProxy;
            }
            set
            {
                m_itemCtnerProxy = value;
            }
        }
        #endregion

        public string Id
        {
            get;
            set;
        }
    }
}
