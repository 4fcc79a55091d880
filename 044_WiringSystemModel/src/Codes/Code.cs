/*
 * A stored code record: each new instance gets a fresh ObjectId string as Id and empty, not null,
 * Name and Description.
 */
using MongoDB.Bson;

namespace WiringSystem.Model.Codes
{
    public class Code : MongoRepository.IEntity
    {
        public Code()
        {
            Id = ObjectId.GenerateNewId().ToString();
            Name = "";
            Description = "";
        }
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
