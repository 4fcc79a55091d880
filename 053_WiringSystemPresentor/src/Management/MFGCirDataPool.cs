/*
 * Defines a MongoRepository.Entity subclass that groups a list of CircuitBom entries under a
 * manufacturing part number, a revision id and a part number.
 */
using System.Collections.Generic;
using MongoDB.Bson.Serialization.Attributes;
using WiringSystem.Presentor.Bom;
// using WiringSystem.Presentor.Manufacturing; (no file declares this namespace)

namespace WiringSystem.Presentor.Management
{
    public class MFGCirDataPool : MongoRepository.Entity
    {
        /// <summary>
        /// Empty strings and an empty list mean a new instance has no null properties, so callers
        /// can add entries to CirBomList right away.
        /// </summary>
        public MFGCirDataPool()
        {
            ManufacturingPartNumber = "";
            RevisionId = "";
            PartNumber = "";
            CirBomList = new List<CircuitBom>();
        }

        public string ManufacturingPartNumber { get; set; }
        public string RevisionId { get; set; }
        public string PartNumber { get; set; }
        public List<CircuitBom> CirBomList { get; set; }
    }
}
