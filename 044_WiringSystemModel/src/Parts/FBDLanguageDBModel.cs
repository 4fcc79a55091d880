/*
 * Stores one byte payload as a MongoDB document under a newly generated ObjectId string; Data
 * stays null until the caller assigns it.
 */
using MongoRepository;

namespace WiringSystem.Model.Parts
{
    // MongoDB Model - Key
    public class FBDLanguageDbModel : IEntity
    {
        public FBDLanguageDbModel()
        {
            Data = null;
            Id = MongoDB.Bson.ObjectId.GenerateNewId().ToString();

        }

        public string Id { get; set; }
        public byte[] Data { get; set; }
    }
}
