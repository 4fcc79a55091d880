/*
 * Defines a MongoRepository.Entity subclass that groups WireSubRecordDX entries under a
 * manufacturing part number, a revision id and a part number.
 */
using System.Collections.Generic;
using MongoDB.Bson.Serialization.Attributes;
using WiringSystem.Presentor.Bom;
// using WiringSystem.Presentor.Manufacturing; (no file declares this namespace)

namespace WiringSystem.Presentor.Management
{
    public class MFGSubDataPool : MongoRepository.Entity
    {
        /// <summary>
        /// SubList starts empty rather than null, so adding the first record needs no prior
        /// allocation, and the strings start empty for the same reason.
        /// </summary>
        public MFGSubDataPool()
        {
            ManufacturingPartNumber = "";
            RevisionId = "";
            PartNumber = "";
            SubList = new List<WireSubRecordDX>();
        }

        public string ManufacturingPartNumber { get; set; }
        public string RevisionId { get; set; }
        public string PartNumber { get; set; }
        public List<WireSubRecordDX> SubList { get; set; }
    }
}
