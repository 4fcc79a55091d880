/*
 * A stored code value carrying a CategoryId string; the constructor sets a fresh ObjectId Id and
 * starts CategoryId, Value and Description empty, not null.
 */
using MongoDB.Bson;

namespace WiringSystem.Model.Codes
{
    public class CodeElement : MongoRepository.IEntity
    {
        public CodeElement()
        {
            Id = ObjectId.GenerateNewId().ToString();
            CategoryId = "";
            Value = "";
            Description = "";
        }
        public string Id { get; set; }
        public string CategoryId { get; set; }
        public string Value { get; set; }
        public string Description { get; set; }
    }
}
