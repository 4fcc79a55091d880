/*
 * Stored record of a partner company. It is an IEntity whose Id is a new MongoDB ObjectId string
 * at construction. The constructor sets the name, contact and description fields to empty strings,
 * so none of them is null on a newly built instance.
 */
using MongoRepository; 
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Bson.Serialization.Options;

namespace WiringSystem.Model.Parts
{
    /// <summary>
    /// 협력 업체 정보.
    /// </summary>
    public class Cooperation : IEntity
    {
        public Cooperation()
        {            
            Id = ObjectId.GenerateNewId().ToString();
            this.Name = "";
            this.Address = "";
            this.PhoneNumber = "";
            this.FaxNumber = "";
            this.Email = "";
            this.Description = "";
        }

        public string Id{ get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string PhoneNumber { get; set; }
        public string FaxNumber { get; set; }
        public string Email { get; set; }
        public string Description { get; set; }
    }
}
