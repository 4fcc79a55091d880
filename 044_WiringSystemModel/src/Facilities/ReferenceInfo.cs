/*
 * A stored reference item record with type, category, item code, manufacturer, name and price, all
 * kept as strings, so Price is text rather than a number. The constructor sets a fresh ObjectId Id
 * and empties every other field.
 */
using System;
using MongoRepository;
using MongoDB.Bson;

namespace WiringSystem.Model.Facilities
{
    public class ReferenceInfo : IEntity
    {
        /// <summary>
        /// mongodb objectid
        /// primary key
        /// </summary>
        public string Id { set; get; }
        public string Type { get; set; }
        public string Category { get; set; }
        public string ItemCode { get; set; }
        public string Manufacturer { get; set; }
        public string Name { get; set; }
        public string Price { get; set; }

        public ReferenceInfo()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.Type = string.Empty;
            this.Category = string.Empty;
            this.ItemCode = string.Empty;
            this.Manufacturer = string.Empty;
            this.Name = string.Empty;
            this.Price = string.Empty;
        }
    }
}
