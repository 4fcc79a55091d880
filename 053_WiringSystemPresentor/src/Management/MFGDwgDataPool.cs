/*
 * Defines a MongoRepository.Entity subclass that keeps a list of Design entries for one part
 * number and revision id.
 */
using System.Collections.Generic;
using MongoDB.Bson.Serialization.Attributes;
using WiringSystem.Presentor.Bom;
// using WiringSystem.Presentor.Manufacturing; (no file declares this namespace)

namespace WiringSystem.Presentor.Management
{
    public class MFGDwgDataPool : MongoRepository.Entity
    {
        /// <summary>
        /// Nothing starts null, so PartDrawing can be added to at once.
        /// </summary>
        public MFGDwgDataPool()
        {
            RevisionId = "";
            PartNumber = "";
            PartDrawing = new List<Design>();
        }

        public string RevisionId { get; set; }
        public string PartNumber { get; set; }
        public List<Design> PartDrawing { get; set; }
    }
}
