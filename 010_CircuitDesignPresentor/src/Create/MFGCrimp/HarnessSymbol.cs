/*
 * Stores a text content under a string key, as an entity for the MongoRepository library.
 */
using MongoRepository;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace CircuitDesignPresentor.Create.MFGCrimp
{
    public class HarnessSymbol : IEntity
    {
        public string Id { get; set; }

        public string Content { get; set; }

        /// <summary>
        /// init
        /// </summary>
        public HarnessSymbol()
        {
            // Each new instance gets a freshly generated ObjectId string as its key.
            Id = ObjectId.GenerateNewId().ToString();
            // Content starts empty, not null.
            Content = "";
        }
    }
}
