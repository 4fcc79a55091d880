/*
 * Holds one dictionary of logic entities per type name, each keyed by the entity's BaseId. A
 * container must first be registered with AddItemItemContainer; until then AddItem, RemoveItem,
 * FindItem and GetItems fail with false or null. Calls that take an entity pick the container from
 * its runtime type, and generic calls pick it from typeof(T); both use Type.Name as the key.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Migration.Logic.Container
{
    public class L_ItemContainerMediator
    {
        public L_ItemContainerMediator()
        {
            m_itemContainers = new Dictionary<string, Dictionary<string, L_ILogicEntity>>();
        }

        /// <summary>
        /// Registering an existing name again keeps the current container and its items.
        /// </summary>
        public void AddItemItemContainer(string typeName)
        {
            if (m_itemContainers.ContainsKey(typeName))
                return;

            m_itemContainers.Add(typeName, new Dictionary<string, L_ILogicEntity>());
        }

        public bool AddItem(L_ILogicEntity item)
        {
            // This uses the runtime type, so an LC_Shield goes into the LC_Shield container, and
            // FindItem<LC_Conductor> will not find it. A null item yields false.
            var container = GetItemContainer(item);
            if (container == null)
                return false;

            var key = item.BaseId;
            // A duplicate BaseId is rejected without replacing the stored item, and a null BaseId
            // makes ContainsKey throw.
            if (container.ContainsKey(key))
                return false;

            container.Add(key, item);
            return true;
        }

        public bool RemoveItem(L_ILogicEntity item)
        {
            var container = GetItemContainer(item);
            if (container == null)
                return false;

            var key = item.BaseId;
            if (!container.ContainsKey(key))
                return false;

            return container.Remove(key);
        }

        public bool RemoveItem<T>(string key) where T : L_ILogicEntity
        {
            if (key == null)
                return false;

            Type type = typeof(T);
            var container = GetItemContainer(type.Name);
            if (container == null)
                return false;

            if (!container.ContainsKey(key))
                return false;

            return container.Remove(key);
        }
        public T FindItem<T>(string key) where T : class, L_ILogicEntity
        {
            if (key == null)
                return null;

            Type type = typeof(T);
            var container = GetItemContainer(type.Name);
            if (container == null)
                return null;

            if (!container.ContainsKey(key))
                return null;

            // The as cast yields null if ItemContainers was replaced with a map that holds another
            // type under this name.
            T item = container[key] as T;
            return item;
        }

        public IList<T> GetItems<T>() where T : class, L_ILogicEntity
        {
            Type type = typeof(T);
            var container = GetItemContainer(type.Name);
            if (container == null)
                return null;

            // Returns a new list; entries that are not of type T become null elements rather than
            // being skipped.
            return container.Values.Select(item => item as T).ToList();
        }

        public Dictionary<string, Dictionary<string, L_ILogicEntity>> ItemContainers
        {
            get
            {
                return m_itemContainers;
            }
            set
            {
                m_itemContainers = value;
            }
        }

        public IDictionary<string, L_ILogicEntity> GetItemContainer(L_ILogicEntity item)
        {
            if (item == null)
                return null;

            // Type.Name carries no namespace, so same-named types from different namespaces share
            // one container.
            Type type = item.GetType();
            return GetItemContainer(type.Name);
        }
        public IDictionary<string, L_ILogicEntity> GetItemContainer(string typeName)
        {
            if (!m_itemContainers.ContainsKey(typeName))
                return null;

            return m_itemContainers[typeName];
        }

        public bool ExistContainer(string typeName)
        {
            return m_itemContainers.ContainsKey(typeName);
        }

        protected string GetTypeName<T>() where T : class, L_ILogicEntity
        {
            Type type = typeof(T);
            return type.Name;
        }


        private Dictionary<string, Dictionary<string, L_ILogicEntity>> m_itemContainers;
    }
}
