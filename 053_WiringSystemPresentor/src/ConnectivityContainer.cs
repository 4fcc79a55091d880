/*
 * Acts as a harness item container that keeps nothing itself. It builds one ItemContainerImpProxy,
 * registers a fixed set of item categories on it, and forwards every add, remove, find, list and
 * copy call to that proxy. The proxy is the only store of items, and it can be swapped through
 * ContainerProxy. The object also carries an Id string so it can be stored as an entity.
 */
using MongoRepository;
using System;
using System.Collections.Generic;
using WiringSystem.Model;

namespace WiringSystem.Presentor
{
    /// <summary>
    /// 线束对应的几个组件集合
    /// 目前 这里是一个虚拟的节点 去汇总集合的item
    /// </summary>
    public class ConnectivityContainer : IEntity, IHarnessItemContainer
    {
        private ItemContainerImpProxy m_itemCtnerProxy;
        public ConnectivityContainer()
        {
            // Each new instance gets a fresh ObjectId string, so two containers built in a row
            // never share an Id until the setter overwrites it.
            Id = MongoDB.Bson.ObjectId.GenerateNewId().ToString();
            m_itemCtnerProxy = new ItemContainerImpProxy();
            // Five categories are registered in the constructor, before any caller can add items
            // through this container.
            m_itemCtnerProxy.AddItemItemContainer(1008);
            m_itemCtnerProxy.AddItemItemContainer(1009);
            m_itemCtnerProxy.AddItemItemContainer(-9996);
            m_itemCtnerProxy.AddItemItemContainer(-9995);
            m_itemCtnerProxy.AddItemItemContainer(-9981);
        }
        public bool AddItem(BaseItem item)
        {
           return m_itemCtnerProxy.AddItem(item);
        }

        public bool RemoveItem(BaseItem item)
        {
           return m_itemCtnerProxy.RemoveItem(item);
        }

        public bool RemoveItem(string key, Type type)
        {
           return m_itemCtnerProxy.RemoveItem(key, type);
        }

        public bool RemoveItem<T>(string key) where T : BaseItem
        {
           return m_itemCtnerProxy.RemoveItem<T>(key);
        }
        public T FindItem<T>(string key) where T : BaseItem
        {
           return m_itemCtnerProxy.FindItem<T>(key);
        }
        public BaseItem FindItem(string key, int itemCategory)
        {
          return m_itemCtnerProxy.FindItem(key, itemCategory);
        }
        public IList<T> GetItems<T>() where T : BaseItem
        {
          return m_itemCtnerProxy.GetItems<T>();
        }

        public IEnumerable<BaseItem> AllItems()
        {
          return m_itemCtnerProxy.AllItems();
        }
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
        /// <summary>
        /// The proxy makes the copy, so what gets copied is decided there and not by this wrapper.
        /// </summary>
        public IHarnessItemContainer Copy()
        {
            return m_itemCtnerProxy.Copy();
        }

        /// <summary>
        /// Setting this replaces the proxy wholesale, so the categories registered in the
        /// constructor stay only if the new proxy has them too.
        /// </summary>
        public ItemContainerImpProxy ContainerProxy 
        {
            get { return m_itemCtnerProxy; }
            set { m_itemCtnerProxy = value; }
        }
        public string Id { get; set; }
    }
}
