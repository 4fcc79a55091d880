/*
 * A MongoRepository entity that maps an image name to a stored file id. The default constructor
 * mints a new ObjectId string, while the three-argument one keeps the Id it is given.
 */
using MongoDB.Bson;
using MongoRepository;

namespace WiringSystem.Model.Foundation
{
    public class GridFileMatcher : IEntity
    {
        public string Id { get; set; }

        public string FileId { get; set; }

        public string ImageName { get; set; }

        public GridFileMatcher()
        {
            Id = ObjectId.GenerateNewId().ToString();
            FileId = "";
            ImageName = "";
        }

        public GridFileMatcher(string id,string fileId,string imageName)
        {
            Id = id;
            FileId = fileId;
            ImageName = imageName;
        }
    }
}
