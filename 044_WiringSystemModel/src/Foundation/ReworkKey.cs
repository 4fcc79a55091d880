/*
 * A MongoRepository entity listing string keys for one manufacturer number. It starts with a
 * generated ObjectId and an empty key list.
 */
using MongoDB.Bson;
using MongoRepository;
using System.Collections.Generic;

namespace WiringSystem.Model.Foundation
{
    public class ReworkKey : IEntity
    {
        public string Id { get; set; }

        public string ManufacturerNumber { get; set; }

        public List<string> keys { get; set; }

        public ReworkKey()
        {
            Id = ObjectId.GenerateNewId().ToString();
            ManufacturerNumber = "";
            keys = new List<string>();
        }
    }
}
