/*
 * Keeps parts in memory instead of a database. PartItemContainerProxy holds a two-level map from
 * an integer category to a dictionary of entities keyed by Id, and MemCachePartContainer exposes
 * it through the IPartContainer calls. The category is derived from a type name with
 * ItemCategoryConverter.Convert, so that category's container must be registered with
 * AddItemItemContainer before any item of that type can be stored or listed. Writes go through
 * AddItem and RemoveItem, reads through FindItem and GetItems.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MongoDB.Driver;
using MongoRepository;
using WiringSystem.Model;
using WiringSystem.Model.Parts;
// using WiringSystem.Model.FunctionUnits; (no file declares this namespace)

namespace WiringSystem.Presentor
{
    public class PartItemContainerProxy
    {
        /// <summary>
        /// The outer key is the converted category; the inner key is the entity Id.
        /// </summary>
        Dictionary<int, Dictionary<string, IEntity>> m_itemContainers;
        public PartItemContainerProxy()
        {
            m_itemContainers = new Dictionary<int, Dictionary<string, IEntity>>();
        }

        public void AddItemItemContainer(int category)
        {
            // Registering an existing category again is ignored, so its items survive.
            if (m_itemContainers.ContainsKey(category)) return;
            m_itemContainers.Add(category, new Dictionary<string, IEntity>());
        }

        /// <summary>
        /// 현재 IEntity가 지원하지 않는 아이템이면 false
        /// </summary>
        public bool AddItem(IEntity item)
        {
            // The category comes from the item's runtime type here, but from typeof(T) in the
            // generic lookups, so items are found again only when T names that exact runtime type.
            var ctner = GetItemContainer(item);
            if (ctner == null) return false;
            var key = item.Id;
            // An Id already present is rejected rather than overwritten.
            if (ctner.ContainsKey(key))
                return false;
            ctner.Add(key, item);
            return true;
        }

        public bool RemoveItem(IEntity item)
        {
            var ctner = GetItemContainer(item);
            if (ctner == null) return false;
            var key = item.Id;
            if (!ctner.ContainsKey(key)) return false;
            return ctner.Remove(key);
        }

        public bool RemoveItem<T>(string key) 
            where T : class, IEntity
        {
            if (key == null) return false;
            var type = typeof(T);
            int category = ItemCategoryConverter.Convert(type.Name);
            var ctner = GetItemContainer(category);
            if (ctner == null) return false;
            if (!ctner.ContainsKey(key)) return false;
            return ctner.Remove(key);
        }

        public T FindItem<T>(string key) 
            where T:class, IEntity
        {
            if (key == null) return null;
            var type = typeof(T);
            int category = ItemCategoryConverter.Convert(type.Name);
            var ctner = GetItemContainer(category);
            if (ctner == null) return null;
            if (!ctner.ContainsKey(key)) return null;
            return ctner[key] as T;
        }
        public IEntity FindItem(string key, int itemCategory)
        {
            // Unlike the generic overloads this one has no guards: the category must be registered
            // and the key present, or the indexing throws.
            var ctner = GetItemContainer(itemCategory);
            return ctner[key];
        }

        public IList<T> GetItems<T>()
            where T:class, IEntity
        {
            Type type = typeof(T);
            int category = ItemCategoryConverter.Convert(type.Name);
            var ctner = GetItemContainer(category);
            if (ctner == null) return null;
            // Entries that are not T become null elements, and an unregistered category yields
            // null rather than an empty list.
            return ctner.Values.Select(item => item as T).ToList();
        }

        public Dictionary<int, Dictionary<string, IEntity>> ItemContainers
        {
            get { return m_itemContainers; }
            set { m_itemContainers = value; }
        }

        public IDictionary<string, IEntity> GetItemContainer<T>() 
            where T : class
        {
            Type type = typeof(T);
            int category = ItemCategoryConverter.Convert(type.Name);
            if (m_itemContainers.ContainsKey(category))
                return m_itemContainers[category];
            return null;
        }

        public IDictionary<string, IEntity> GetItemContainer<T>(T item)
            where T : class
        {
            if (item == null) return null;
            Type type = item.GetType();
            int category = ItemCategoryConverter.Convert(type.Name);
            if (m_itemContainers.ContainsKey(category))
                return m_itemContainers[category];
            return null;
        }

        private IDictionary<string, IEntity> GetItemContainer( int catg)
        {            
            if (m_itemContainers.ContainsKey(catg))
                return m_itemContainers[catg];
            return null;
        }
    }

    public class MemCachePartContainer : IPartContainer
    {
        private PartItemContainerProxy m_ctnerProxy;


        public MemCachePartContainer()
        {
            m_ctnerProxy = new PartItemContainerProxy();
        }

        public T FindPart<T>(string id)
            where T : class, IEntity
        {
            return m_ctnerProxy.FindItem<T>(id);
        }

        public T FindPart<T>(System.Linq.Expressions.Expression<Func<T, bool>> criteria) 
            where T : class, IEntity
        {        
            // The category must be registered, since a null list would make Where throw;
            // SingleOrDefault also throws when more than one part matches.
            IList<T> ctner = m_ctnerProxy.GetItems<T>();
            return ctner.Where(criteria.Compile()).SingleOrDefault();
        } 

        public List<T> FindQuery<T>(IMongoQuery query, IMongoFields fields = null)
            where T : class, IEntity
        {
            return null;
        }

        public bool CreatePart<T>(T part)
            where T : class, IEntity
        {
            return m_ctnerProxy.AddItem(part);
        }

        public bool CreateParts<T>(IEnumerable<T> parts)
            where T : class, IEntity
        {
            // Each AddItem result is ignored, so duplicates and unregistered categories are
            // skipped silently and the method still returns true.
            foreach (var part in parts)
            {
                m_ctnerProxy.AddItem(part);
            }
            return true;

        }

        public bool DeletePart<T>(string id)
            where T : class, IEntity
        {
            return m_ctnerProxy.RemoveItem<T>(id);

        }

        public bool UpdatePart<T>(T part)
            where T : class, IEntity
        {
            T origin = m_ctnerProxy.FindItem<T>(part.Id);
            if (origin == null)
                return false;
            // Removing before adding is required because AddItem refuses an Id that is already
            // stored.
            m_ctnerProxy.RemoveItem<T>(part.Id);
            m_ctnerProxy.AddItem(part);
            return true;

        }

        public bool UpdateParts<T>(IEnumerable<T> parts)
            where T : class, IEntity
        {
            foreach (var part in parts)
            {
                // Parts that are not found are skipped, and the per-part result is not reported.
                UpdatePart(part);
            }
            return true;



        }

        public bool DeleteAll<T>()
            where T : class, IEntity
        {
            var ctner = m_ctnerProxy.GetItemContainer<T>();
            if (ctner == null) return false;
            // Clearing keeps the category registered, so new parts of T can be added afterwards
            // without another AddItemItemContainer call.
            ctner.Clear();
            return true;        
        }

        public IList<T> Parts<T>()
            where T : class, IEntity
        {
            return m_ctnerProxy.GetItems<T>();       
        }

        public IList<T> Parts<T>(System.Linq.Expressions.Expression<Func<T, bool>> criteria)
            where T : class, IEntity
        {
            IList<T> ctner = m_ctnerProxy.GetItems<T>();
            // The expression is compiled on every call and evaluated in memory.
            return ctner.Where(criteria.Compile()).ToList();          
        }

        public void AddItemItemContainer(int category)
        {
            m_ctnerProxy.AddItemItemContainer(category);
        }


        public Dictionary<string, LibReference> ReferenceMap
        {
            // Nothing here initializes it, so it is null until a caller assigns it.
            get;set;
        }
    }
}
