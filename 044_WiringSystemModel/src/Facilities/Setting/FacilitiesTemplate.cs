/*
 * A stored template file with category, file name, content bytes and save date. The constructor
 * gives a fresh ObjectId Id, empty strings and a Content array of length 1, so Content starts
 * non-null but not empty.
 */
using MongoRepository;
using MongoDB.Bson;

namespace WiringSystem.Model.Facilities.Setting
{
    public class FacilitiesTemplate : IEntity
    {
        /// <summary>
        /// mongodb objectid
        /// primary key
        /// </summary>
        public string Id { set; get; }
        public string Category { set; get; }
        public string FileName { set; get; }
        public byte[] Content { set; get; }
        public string SaveDate { set; get; }

        public FacilitiesTemplate()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.Category = string.Empty;
            this.FileName = string.Empty;
            this.Content = new byte[1];
            this.SaveDate = string.Empty;
        }
    }
}
