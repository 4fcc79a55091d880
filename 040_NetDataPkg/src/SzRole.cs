/*
 * Mongo entity for a role: a new ObjectId string as Id, a Value string, and a PermissionMap of
 * string pairs. Value and PermissionMap both start empty, so callers can add entries directly.
 */
using System.Collections.Generic;
using MongoDB.Bson;
using MongoRepository;

namespace NetDataPkg
{
    public class SzRole : IEntity
    {
        public SzRole()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.Value = string.Empty;//CEO, CTO ...
            this.PermissionMap = new Dictionary<string,string>(); //appId, permission Id
        }

        public string Id { get; set; }

        public string Value { get; set; }

        public Dictionary<string, string> PermissionMap { get; set; }
    }    
}
