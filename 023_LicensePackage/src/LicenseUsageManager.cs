/*
 * Groups license usages under string keys as a MongoRepository entity whose Id is a newly
 * generated ObjectId string at construction.
 */
using System.Collections.Generic;

using MongoRepository;
using MongoDB.Bson;

namespace LicensePackage
{
    public class LicenseUsageManager : IEntity<string>
    {
        public LicenseUsageManager() : base()
        {
            Id = ObjectId.GenerateNewId().ToString();
            Usages = new Dictionary<string, LicenseUsage>();
        }

        public string Id { get; set; }

        public Dictionary<string, LicenseUsage> Usages { get; set; }
    }
}
