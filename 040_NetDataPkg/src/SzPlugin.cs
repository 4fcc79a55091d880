/*
 * Mongo entity with an ObjectId string as Id and a Plugins map of string pairs, which starts
 * empty.
 */
using System.Collections.Generic;
using MongoDB.Bson;
using MongoRepository;

namespace NetDataPkg
{
    public class SzPlugin : IEntity
    {
        public SzPlugin()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.Plugins = new Dictionary<string, string>(); //pluginId, isAllowed
        }

        public string Id { get; set; }

        public Dictionary<string, string> Plugins { get; set; }
    }
}
