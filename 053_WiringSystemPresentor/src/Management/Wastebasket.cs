/*
 * Groups lists of model year, step, item and revision ids under one project id, together with a
 * map of BsonValue pairs.
 */
using MongoDB.Bson;
using MongoDB.Driver;
using MongoDB.Driver.Linq;
using System.Collections.Generic;
using MongoRepository;
using System.Windows.Forms;

namespace WiringSystem.Presentor.Management
{
    public class Wastebasket : IEntity
    {
        public string Id { get; set; }
        public string projectId { get; set; }
        public List<string> modelYearIds { get; set; }
        public List<string> stepIds { get; set; }
        public List<string> itemIds { get; set; }
        public List<BsonValue> revisionIds { get; set; }
        public Dictionary<BsonValue, BsonValue> designMaps { get; set; }

        public Wastebasket()
        {
            InitializeWastebasket();
        }

        /// <summary>
        /// Resets every field to empty. It assigns new lists and a new map, so references taken
        /// earlier to the old ones keep their contents.
        /// </summary>
        public void InitializeWastebasket()
        {
            Id = string.Empty;
            projectId = string.Empty;
            modelYearIds = new List<string>();
            stepIds = new List<string>();
            itemIds = new List<string>();
            revisionIds = new List<BsonValue>();
            designMaps = new Dictionary<BsonValue, BsonValue>();
        }
    }
}
