/*
 * Defines a MongoDB repository entity that receives a newly generated ObjectId string as Id and
 * empty Name and Description.
 */
using MongoDB.Bson;

namespace CircuitDesignPackage.Codes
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
