/*
 * Stores one string of content as a document entity, given a fresh MongoDB ObjectId string as its
 * Id and empty Content on creation.
 */
using CircuitDesignPackage.Print;
using MongoRepository;
using MongoDB.Bson;

namespace CircuitDesignPresentor.Create.MFGCrimp
{
    public class HarnessSymbol : IEntity
    {
        public HarnessSymbol()
        {
            Id = ObjectId.GenerateNewId().ToString();
            Content = "";
        }
        public string Id { get; set; }
        public string Content { get; set; }
    }   // public class HarnessSymbol : IEntity
}   // namespace CircuitDesignPresentor.Create.MFGCrimp
