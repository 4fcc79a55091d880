/*
 * Stores licenses by string key as a MongoRepository entity; Id starts empty, whereas
 * LicenseUsageManager generates one.
 */
using System.Collections.Generic;

using MongoRepository;

namespace LicensePackage
{
    public class LicenseManager : IEntity<string>
    {
        public LicenseManager() : base()
        {
            Id = "";
            Licenses = new Dictionary<string, License>();
        }
        public string Id { get; set; }

        public Dictionary<string, LicensePackage.License> Licenses { get; set; }
    }
}
