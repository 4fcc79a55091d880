/*
 * Pairs an Id with one content string, both stored as given, in a record implementing IEntity.
 */
using MongoDB.Bson;
using MongoRepository;

namespace WiringSystem.Presentor.Management
{
    public class SymbolSaveData : IEntity
    {
        public string Id { get; set; }
        public string Content { get; set; }
        public SymbolSaveData(string id,string content)
        {
            Id = id;
            Content = content;
        }
    }
}
