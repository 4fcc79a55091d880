/*
 * A stored facilities document whose values live in the EtcMap key-value map. The copy constructor
 * keeps the source Id and fills a new map through the Lemonade Copy extension, and Equals compares
 * two documents key by key.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MongoRepository;
using MongoDB.Bson;
using Lemonade;
namespace WiringSystem.Model.Facilities
{
    /// <summary>
    /// Facilities Document of MongoDB.
    /// </summary>
    public class FacilitiesDetail : IEntity
    {
        /// <summary>
        /// mongodb objectid
        /// primary key
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// etc(Key, Value) values
        /// used by complex values
        /// </summary>
        public Dictionary<string, object> EtcMap { get; set; }

        /// <summary>
        /// Id starts empty here; no ObjectId is generated.
        /// </summary>
        public FacilitiesDetail()
        {
            this.Id = string.Empty;
            this.EtcMap = new Dictionary<string, object>();
        }

        public FacilitiesDetail(FacilitiesDetail fd)
        {
            this.Id = fd.Id;
            this.EtcMap = new Dictionary<string, object>();
            fd.EtcMap.Copy(this.EtcMap);
        }
        /// <summary>
        /// Both maps must have the same number of keys and every key here must exist in fd; Id is
        /// not compared.
        /// </summary>
        public bool Equals(FacilitiesDetail fd)
        {
            if (this.EtcMap.Count != fd.EtcMap.Count)
            {
                return false;
            }

            foreach (var k in this.EtcMap.Keys)
            {
                if (!fd.EtcMap.ContainsKey(k))
                {
                    return false;
                }

                // Values are compared with Equals first, except when both are List<string>,
                // which are compared item by item below.
                if (!(this.EtcMap[k] is List<string> && fd.EtcMap[k] is List<string>) && !this.EtcMap[k].Equals(fd.EtcMap[k]))
                {
                    return false;
                }

                // For list values only membership from this side is checked: [x, y] matches [y,
                // x], and [x] also matches [x, z] because list lengths are not compared.
                if (this.EtcMap[k] is List<string>)
                {
                    var srcValues = this.EtcMap[k] as List<string>;
                    var dstValues = fd.EtcMap[k] as List<string>;

                    foreach (var srcValue in srcValues)
                    {
                        var dstValue = dstValues.Find(tv => tv == srcValue);
                        if (dstValue == null)
                        {
                            return false;
                        }
                    }
                }
                    
            }

            return true;
        }
    }
}
