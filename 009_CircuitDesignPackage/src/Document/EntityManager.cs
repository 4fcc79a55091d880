/*
 * Keeps circuit entities in a dictionary keyed by each entity's Id, and is itself an
 * ICircuitEntity with its own Id. Add and Adds skip keys already present, and Replace only
 * overwrites keys that exist, so each Id maps to one entity. Find and Convert filter by type with
 * an as-cast, so an entity of the wrong type gives null or is left out rather than throwing.
 */
using System;
using System.Collections.Generic;
using Lemonade;
using MongoRepository;

namespace CircuitDesignPackage.Document
{
    public class EntityManager : ICircuitEntity
    {
        public EntityManager()
        {
            Id = Generator.NewId();
            Entities = new Dictionary<String, ICircuitEntity>();
        }
        /// <summary>
        /// Runs this() first so that Entities exists before it is passed as the Copy target, then
        /// replaces the generated Id with the source's.
        /// </summary>
        public EntityManager(EntityManager em)
            : this()
        {
            this.Id = em.Id;
            em.Entities.Copy(this.Entities);
        }

        public String Id { get; set; }
        /// <summary>
        /// Id,Entity
        /// </summary>
        public Dictionary<String, ICircuitEntity> Entities { get; set; }

        #region *** Function ***
        /// <summary>
        /// Returns null for a null or empty id, for a missing key, or for an entity that is not a
        /// T.
        /// </summary>
        public T Find<T>(String id) where T : class, ICircuitEntity
        {
            if (String.IsNullOrEmpty(id)) return null;
            if (!Entities.ContainsKey(id)) return null;
            T obj = Entities[id] as T;
            return obj;
        }
        /// <summary>
        /// A null entity or a duplicate Id returns false and leaves the existing entry in place.
        /// </summary>
        public Boolean Add(ICircuitEntity ce)
        {
            if (ce == null) return false;
            if (Entities.ContainsKey(ce.Id)) return false;
            Entities.Add(ce.Id, ce);
            return true;
        }
        /// <summary>
        /// Unlike Add, duplicates are skipped silently and the result is always true; a null
        /// sequence throws when enumerated.
        /// </summary>
        public Boolean Adds(IEnumerable<ICircuitEntity> ces)
        {
            foreach (ICircuitEntity e in ces)
            {
                if (Entities.ContainsKey(e.Id))
                {
                    continue;
                }
                Entities.Add(e.Id, e);
            }
            return true;
        }
        public Boolean Rmv(String id)
        {
            return Entities.Remove(id);
        }
        public Boolean Contains(String id)
        {
            return Entities.ContainsKey(id);
        }
        /// <summary>
        /// Only updates an existing key; an unknown Id returns false instead of being added.
        /// </summary>
        public Boolean Replace(ICircuitEntity ce)
        {
            if (!Contains(ce.Id)) return false;
            Entities[ce.Id] = ce;
            return true;
        }
        public List<T> Convert<T>() where T : class, ICircuitEntity
        {
            List<T> entities = new List<T>();
            T tce = null;
            foreach (var ce in Entities.Values)
            {
                tce = ce as T;
                if (tce != null)
                {
                    entities.Add(tce);
                }
            }
            return entities;
        }
        /// <summary>
        /// Every value is 0, so keys a and b give {a: 0, b: 0}.
        /// </summary>
        public Dictionary<String, Int32> ConvertKeys()
        {
            Dictionary<String, Int32> keys = new Dictionary<String, Int32>();
            foreach (var k in Entities.Keys)
            {
                keys.Add(k, 0);
            }
            return keys;
        }

        public Boolean Empty
        {
            get { return Entities.Count == 0; }
        }
        public Int32 Count
        {
            get { return Entities.Count; }
        }
        #endregion
    }
}
