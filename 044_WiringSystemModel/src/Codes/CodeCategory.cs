/*
 * A stored code category whose constructor sets a fresh ObjectId string as Id and leaves
 * Description and Value empty rather than null.
 */
using MongoDB.Bson;

namespace WiringSystem.Model.Codes
{
    public class CodeCategory : MongoRepository.IEntity
    {
        public CodeCategory()
        {
            Id = ObjectId.GenerateNewId().ToString();
            Description = "";
            Value = "";
        }
        public string Id { get; set; }
        public string Description { get; set; }
        public string Value { get; set; }
    }
}
