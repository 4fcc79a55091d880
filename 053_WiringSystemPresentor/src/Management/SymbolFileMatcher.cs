/*
 * Pairs a symbol id with a symbol name as a repository entity, giving each new instance a fresh
 * ObjectId string as Id and empty strings for both.
 */
using MongoRepository;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace WiringSystem.Presentor.Management
{
    public class SymbolFileMatcher : IEntity
    {
        public SymbolFileMatcher()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.SymbolId = "";
            this.SymboleName = "";
        }

        public string Id { get; set; }
        public string SymbolId { get; set; }
        public string SymboleName { get; set; }
    }
}
