/*
 * Stores harness items in per-category tables: an outer dictionary maps a category number to an
 * inner dictionary keyed by item Id. A category must be registered with AddItemItemContainer
 * before anything can be added under it. Every add, find and remove first looks up the inner
 * table, either from the item's Category or from the category ItemCategoryConverter gives for a
 * type name, and returns false or null when that table is missing. Copy rebuilds the same category
 * layout and fills it with each item's Copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WiringSystem.Model;

namespace WiringSystem.Presentor
{
    public class ItemContainerImpProxy : IHarnessItemContainer
    {
        /// <summary>
        /// The outer key is the category number and the inner key is the item Id. An Id is unique
        /// within one category only, so the same Id may appear in two categories.
        /// </summary>
        private Dictionary<int, Dictionary<string, BaseItem>> m_itemContainers;

        public ItemContainerImpProxy()
        {
            m_itemContainers = new Dictionary<int, Dictionary<string, BaseItem>>();
        }
        /// <summary>
        /// add an empty container for the category
        /// </summary>
        /// <param name="category"></param>
        public void AddItemItemContainer(int category)
        {
            // Registering a category twice keeps the existing table and its items instead of
            // throwing.
            if (m_itemContainers.ContainsKey(category))
                return;
            m_itemContainers.Add(category, new Dictionary<string, BaseItem>());
        }
        /// <summary>
        /// add item to the container of its category
        /// </summary>
        /// <param name="item">object to insert</param>
        /// <returns>true on success</returns>
        public bool AddItem(BaseItem item)
        {
            // The table is chosen by item.Category; a null item or an unregistered category gives
            // null, and the add fails.
            IDictionary<string, BaseItem> itemCtner = this.GetItemContainer(item);
            if (itemCtner == null)
                return false;
            string key = item.Id;
            // A duplicate Id is refused, not replaced. Adding a Wire with Id "W1" returns true; a
            // second item with Id "W1" in the same category returns false, and the first item
            // stays.
            if (itemCtner.ContainsKey(key))
                return false;
            itemCtner.Add(key, item);
            return true;

        }
        /// <summary>
        /// remove item
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool RemoveItem(BaseItem item)
        {
            IDictionary<string, BaseItem> itemCtner = this.GetItemContainer(item);
            if (itemCtner == null)
                return false;
            string key = item.Id;
            if (!itemCtner.ContainsKey(key))
                return false;
            return itemCtner.Remove(key);
        }

        /// <summary>
        /// remove item
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool RemoveItem<T>(string key) where T : BaseItem
        {
            // Null is rejected here because the Dictionary lookup below would throw
            // ArgumentNullException on a null key.
            if (key == null)
                return false;
            Type type = typeof(T);
            return RemoveItem(key, type);

        }
        /// <summary>
        /// remove item
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool RemoveItem(string key, Type type)
        {
            // The category comes from the type's simple name, not from an item, so the type passed
            // must map to the category the item was added under; type must not be null.
            int category = ItemCategoryConverter.Convert(type.Name);
            IDictionary<string, BaseItem> itemCtner = this.GetItemContainer(category);
            if (itemCtner == null)
                return false;
            if (!itemCtner.ContainsKey(key))
                return false;
            return itemCtner.Remove(key);
        }


        /// <summary>
        /// find item by key
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public T FindItem<T>(string key) where T : BaseItem
        {
            if (key == null)
                return null;
            Type type = typeof(T);
            int itemCategory = ItemCategoryConverter.Convert(type.Name);
            IDictionary<string, BaseItem> itemCtner = this.GetItemContainer(itemCategory);
            if (itemCtner == null)
                return null;
            if (!itemCtner.ContainsKey(key))
                return null;
            // The as-cast gives null when the stored item is not a T, so a key that is found can
            // still return null.
            T item = itemCtner[key] as T;
            return item;
        }
        /// <summary>
        /// find item by key
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public BaseItem FindItem(string key, int itemCategory)
        {
            // key must not be null: unlike FindItem<T>, nothing guards it before ContainsKey.
            IDictionary<string, BaseItem> itemCtner = this.GetItemContainer(itemCategory);
            if (itemCtner == null)
                return null;
            return itemCtner.ContainsKey(key) ? itemCtner[key] : null;
        }

        public IList<T> GetItems<T>() where T : BaseItem
        {
            Type type = typeof(T);
            int cate = ItemCategoryConverter.Convert(type.Name);
            IDictionary<string, BaseItem> itemContainer = this.GetItemContainer(cate);
            // Returns null, not an empty list, when the category of T is not registered.
            if (itemContainer == null)
                return null;
            // Each value is cast with as, so the list has one entry per stored item, with null
            // where an item is not a T. It is a new list, detached from the table.
            return itemContainer.Values.Select(item => item as T).ToList();
        }
        /// <summary>
        /// return all items of all containers
        /// </summary>
        /// <returns></returns>
        public IEnumerable<BaseItem> AllItems()
        {
            // The items are produced lazily while the caller enumerates. Adding or removing items
            // before the enumeration ends makes the dictionary enumerator throw
            // InvalidOperationException.
            foreach (KeyValuePair<int, Dictionary<string, BaseItem>> itemBox in this.ItemContainers)
            {
                foreach (KeyValuePair<string, BaseItem> kv in itemBox.Value)
                {
                    yield return kv.Value;
                }
            }
        }

        /// <summary>
        /// The setter swaps in another map wholesale, with only the categories that map holds;
        /// later adds to categories it lacks fail.
        /// </summary>
        public Dictionary<int, Dictionary<string, BaseItem>> ItemContainers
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

        /// <summary>
        /// get inner container
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public IDictionary<string, BaseItem> GetItemContainer(BaseItem item)
        {
            if (item == null)
                return null;
            int category = item.Category;
            return GetItemContainer(category);
        }

        /// <summary>
        /// get inner container
        /// </summary>
        /// <param name="category"></param>
        /// <returns></returns>
        public IDictionary<string, BaseItem> GetItemContainer(int category)
        {
            // Returns the live inner table, so changes a caller makes through it act on this
            // container directly and bypass AddItem's duplicate check.
            if (!m_itemContainers.ContainsKey(category))
                return null;
            return m_itemContainers[category];
        }
        public bool ExistContainer(int category)
        {
            return m_itemContainers.ContainsKey(category);
        }

        #region copy
        //-----------------------------------------------------------------------------
        public IHarnessItemContainer Copy()
        {
            ItemContainerImpProxy thisCopy = new ItemContainerImpProxy();
            foreach (KeyValuePair<int, Dictionary<string, BaseItem>> kvPair in this.ItemContainers)
            {
                // Every source category is registered in the copy, empty ones included, so the
                // copy accepts the same categories.
                thisCopy.AddItemItemContainer(kvPair.Key);
                IDictionary<string, BaseItem> addedCtner = thisCopy.GetItemContainer(kvPair.Key);
                foreach (KeyValuePair<string, BaseItem> kvBaseItem in kvPair.Value)
                {
                    // Items are duplicated through BaseItem.Copy and stored under the source's
                    // key, not under the copy's Id.
                    BaseItem item = kvBaseItem.Value.Copy();
                    addedCtner.Add(kvBaseItem.Key, item);
                }
            }
            return thisCopy;
        }
        #endregion
    }
}
