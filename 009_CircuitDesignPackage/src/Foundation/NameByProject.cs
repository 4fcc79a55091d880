/*
 * Holds, for one project, the last device, connector, pin, conductor and shield names as strings,
 * and keyed maps for shield conductors, multicores and shieldcores. It implements
 * MongoRepository's IEntity and so carries a string Id.
 */
using MongoRepository;
using System.Collections.Generic;

namespace CircuitDesignPackage.Foundation
{
    public class NameByProject : IEntity
    {
        public NameByProject()
        {
            // A new MongoDB ObjectId string gives each instance its own key; every string then
            // starts empty and every map starts empty, never null.
            Id = MongoDB.Bson.ObjectId.GenerateNewId().ToString();
            ProjectId = string.Empty;
            ProjectName = string.Empty;
            LastDeviceName = string.Empty;
            LastConnectorName = string.Empty;
            LastPinName = string.Empty;
            LastConductorName = string.Empty;
            LastShieldConductorName = new Dictionary<string, string>();
            LastMulticoreName = new Dictionary<string, List<string>>();
            LastShieldcoreName = new Dictionary<string, List<string>>();
            LastShieldName = string.Empty;
        }

        public string Id { get; set; }
        public string ProjectId { get; set; }
        public string ProjectName { get; set; }
        public string LastDeviceName { get; set; }
        public string LastConnectorName { get; set; }
        public string LastPinName { get; set; }
        public string LastConductorName { get; set; }
        public Dictionary<string, string> LastShieldConductorName { get; set; }
        public Dictionary<string, List<string>> LastMulticoreName { get; set; }
        public Dictionary<string, List<string>> LastShieldcoreName { get; set; }
        public string LastShieldName { get; set; }
    }
}
