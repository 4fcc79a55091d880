/*
 * Mongo entity keyed by a table name that holds a set of id strings, stored as dictionary keys
 * whose values are always 0.
 */
using System.Collections.Generic;
using MongoRepository;

namespace NetDataPkg
{
    public class CacheIds : IEntity
    {
        public CacheIds()
        {
            this.Id = "";
            Ids = new Dictionary<string, int>();
        }

        public CacheIds(string tableName)
        {
            this.Id = tableName;
            Ids = new Dictionary<string, int>();
        }

        public string Id { get; set; }

        public Dictionary<string, int> Ids { get; set; }

        public void AddId(string id)
        {
            // Adding an id that is already present does nothing, so each id appears once.
            if (!Ids.ContainsKey(id))
                Ids.Add(id, 0);
        }

        public void DelId(string id)
        {
            // Removing an id that is absent is a no-op.
            Ids.Remove(id);
        }
    }
}
