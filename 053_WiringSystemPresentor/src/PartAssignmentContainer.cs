/*
 * Holds the parts assigned in a harness design as a repository entity. Construction gives it a new
 * ObjectId string and registers a fixed set of part categories, plus every ItemCategory value from
 * ComponentAssignment through UserMemoAssignment. All container calls are passed to one
 * ItemContainerImpProxy. Because the proxy accepts only items whose category is registered, this
 * registration list decides which items the container can hold.
 */
using System;
using System.Collections.Generic;
using MongoRepository;

using WiringSystem.Model.Foundation;
using WiringSystem.Model;
using Lemonade.Mathmatics;

namespace WiringSystem.Presentor
{
    public class PartAssignmentContainer : IEntity, IHarnessItemContainer
    {
        /// <summary>
        /// The single store behind every method; replacing it through ContainerProxy replaces all
        /// content and the registered categories at once.
        /// </summary>
        private ItemContainerImpProxy m_itemCtnerProxy;
        public PartAssignmentContainer()
        {
            // Each new instance gets its own ObjectId string as its key; the Id setter can
            // overwrite it afterwards.
            this.Id = MongoDB.Bson.ObjectId.GenerateNewId().ToString();
            m_itemCtnerProxy = new ItemContainerImpProxy();
            m_itemCtnerProxy.AddItemItemContainer((int)ItemCategory.Wire);
            m_itemCtnerProxy.AddItemItemContainer((int)ItemCategory.Terminal);
            m_itemCtnerProxy.AddItemItemContainer((int)ItemCategory.Seal);
            m_itemCtnerProxy.AddItemItemContainer((int)ItemCategory.Slot);
            m_itemCtnerProxy.AddItemItemContainer((int)ItemCategory.Cavity);
            m_itemCtnerProxy.AddItemItemContainer((int)ItemCategory.AssySeal);
            m_itemCtnerProxy.AddItemItemContainer((int)ItemCategory.BoxSeal);
            m_itemCtnerProxy.AddItemItemContainer((int)ItemCategory.Cap);
            m_itemCtnerProxy.AddItemItemContainer((int)ItemCategory.Holder);
            m_itemCtnerProxy.AddItemItemContainer((int)ItemCategory.Tape);
            m_itemCtnerProxy.AddItemItemContainer((int)ItemCategory.SkinTape);
            // Bare category numbers are registered the same way as enum members; an item is stored
            // under one only when its Category equals that number.
            m_itemCtnerProxy.AddItemItemContainer(-9984);
            m_itemCtnerProxy.AddItemItemContainer((int)ItemCategory.Tube);
            m_itemCtnerProxy.AddItemItemContainer((int)ItemCategory.Sleeve);
            m_itemCtnerProxy.AddItemItemContainer((int)ItemCategory.Clip);
            m_itemCtnerProxy.AddItemItemContainer((int)ItemCategory.Fuse);
            m_itemCtnerProxy.AddItemItemContainer((int)ItemCategory.Protector);
            m_itemCtnerProxy.AddItemItemContainer((int)ItemCategory.MeltTape);
            m_itemCtnerProxy.AddItemItemContainer((int)ItemCategory.Relay);
            m_itemCtnerProxy.AddItemItemContainer((int)ItemCategory.Label);
            m_itemCtnerProxy.AddItemItemContainer((int)ItemCategory.PutDown);
            m_itemCtnerProxy.AddItemItemContainer((int)ItemCategory.ETC);
            m_itemCtnerProxy.AddItemItemContainer((int)ItemCategory.Warn);
            m_itemCtnerProxy.AddItemItemContainer((int)ItemCategory.ExtOption);
            m_itemCtnerProxy.AddItemItemContainer((int)ItemCategory.TMKitNumber);
            m_itemCtnerProxy.AddItemItemContainer(-9970);
            m_itemCtnerProxy.AddItemItemContainer(-9969);
            m_itemCtnerProxy.AddItemItemContainer(-9963);
            // Registering a category that is already present is ignored, so any overlap between
            // this list and the range loop below has no effect.
            m_itemCtnerProxy.AddItemItemContainer((int)ItemCategory.ETCScrap);
            // The assignments the design's tools and actions create (connectors, jigs, clips,
            // tubes ...) are stored here too, under the assignment kinds of the model.
            foreach (int category in Enum.GetValues(typeof(ItemCategory)))
                if (category >= (int)ItemCategory.ComponentAssignment && category <= (int)ItemCategory.UserMemoAssignment)
                    m_itemCtnerProxy.AddItemItemContainer(category);
        }
        /// <summary>
        /// add item to the container of its category
        /// </summary>
        /// <param name="item">object to insert</param>
        /// <returns>true on success</returns>
        public bool AddItem(BaseItem item)
        {
            // Returns false when the item's category is not among those registered in the
            // constructor, or when its Id is already stored there.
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
        /// <param name="type"></param>
        /// <returns></returns>
        public bool RemoveItem(string key, Type type)
        {
            // The category is taken from type.Name through ItemCategoryConverter, so the type must
            // map to a registered category or nothing is removed.
            return m_itemCtnerProxy.RemoveItem(key, type);
        }
        /// <summary>
        /// remove item
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool RemoveItem<T>(string key) where T : BaseItem
        {
            // A null key returns false without a lookup.
            return m_itemCtnerProxy.RemoveItem<T>(key);
        }

        /// <summary>
        /// find item by key
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public T FindItem<T>(string key) where T : BaseItem
        {
            // Returns null for an unknown key, for an unregistered category, or when the stored
            // item is not a T.
            return m_itemCtnerProxy.FindItem<T>(key);
        }
        /// <summary>
        /// find item by key
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public BaseItem FindItem(string key, int itemCategory)
        {
            // key must not be null; it goes straight to the dictionary lookup.
            return m_itemCtnerProxy.FindItem(key, itemCategory);
        }

        public IList<T> GetItems<T>() where T : BaseItem
        {
            // Returns null when T maps to no registered category; otherwise any null entries stand
            // for stored items that are not a T.
            return m_itemCtnerProxy.GetItems<T>();
        }
        /// <summary>
        /// return all items of all containers
        /// </summary>
        /// <returns></returns>
        public IEnumerable<BaseItem> AllItems()
        {
            // Items are enumerated lazily across all categories, so the container must not change
            // while the enumeration runs.
            return m_itemCtnerProxy.AllItems();
        }
        /// <summary>
        /// get inner container
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public IDictionary<string, BaseItem> GetItemContainer(BaseItem item)
        {
            // The returned table is the live one: writing into it skips AddItem's duplicate check.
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
            // The result is the proxy's copy, an ItemContainerImpProxy rather than a
            // PartAssignmentContainer, so it carries no Id and is not an IEntity.
            return m_itemCtnerProxy.Copy();
        }
        #endregion
        #region public 

        /// <summary>
        /// A proxy set here must already hold the needed categories, because the constructor's
        /// registrations are not repeated.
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
        

        /// <summary>
        /// The entity's key in the repository, assigned a new value at construction.
        /// </summary>
        public string Id
        {
            get;
            set;
        }
    }
}
