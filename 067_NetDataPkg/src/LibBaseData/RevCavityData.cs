/*
 * Groups cavity records under a string Id, which a new instance fills with a fresh GUID.
 */
using System;

using System.Xml.Serialization;
using MongoRepository;
using System.Collections.Generic;

namespace NetDataPkg.LibBaseData
{
    public class RevCavityData : IEntity
    {
        public RevCavityData()
        {
            Id = Guid.NewGuid().ToString();
            Cavities = new List<CavityData>();
        }

        public RevCavityData(RevCavityData rcd)
        {
            Id = rcd.Id;
            // Shares the source's list object, so adding to one instance's cavities changes both.
            Cavities = rcd.Cavities;
        }
        public string Id { get; set;}
        public List<CavityData> Cavities { get; set;}

    }
}
