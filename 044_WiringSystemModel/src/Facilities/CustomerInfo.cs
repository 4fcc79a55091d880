/*
 * A stored customer record holding a single Customer string, with a fresh ObjectId Id and an empty
 * Customer on construction.
 */
using MongoRepository;
using MongoDB.Bson;

namespace WiringSystem.Model.Facilities
{
    public class CustomerInfo : IEntity
    {
        /// <summary>
        /// mongodb objectid
        /// primary key
        /// </summary>
        public string Id { set; get; }
        public string Customer { get; set; }

        public CustomerInfo()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.Customer = string.Empty;
        }
    }
}
