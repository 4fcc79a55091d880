/*
 * Per-project record of the last names used for devices, connectors, pins, conductors and shields,
 * with an Id from a MongoDB ObjectId string. Shield conductor names are kept as one string per
 * key, while multicore and shieldcore names keep a list of strings per key. Every string starts
 * empty and every dictionary starts empty, never null, so callers can read and add without null
 * checks.
 */
using MongoDB.Bson;
using MongoRepository;
using MsgPack.Serialization;
using System.Collections.Generic;

namespace CircuitDesignPackage.Foundation
{
    public class NameByProject : IEntity
    {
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

        public NameByProject()
        {
            Id = ObjectId.GenerateNewId().ToString();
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


    }
}
