using System;
using System.Collections.Generic;

namespace CircuitDesignPackage.Report
{
#if DUPLICATE_COPY // PartNumberDesingOutput builds from 052_CircuitDesignPackage/src/Report/ReportDocument.cs
    public class PartNumberDesingOutput : MongoRepository.IEntity
    {
        /// <summary>
        /// Chains with empty ids and index -1, while Status, PartNumber and RemoveIds stay null.
        /// </summary>
        public PartNumberDesingOutput()
            : this(string.Empty, string.Empty, -1)
        {

        }

        public PartNumberDesingOutput(string parentDesignId, int idx)
        {
            // Each construction, the parameterless one included, draws a fresh ObjectId string as
            // the key.
            this.Id = MongoDB.Bson.ObjectId.GenerateNewId().ToString();
            this.ParentDesignId = parentDesignId;
            this.RevisionId = string.Empty;
            this.PartNumberRecordIndex = idx;
            // Today carries no time part, so both dates are local midnight.
            this.CreationDate = DateTime.Today;
            this.LastUpdateDate = DateTime.Today;
        }

        public PartNumberDesingOutput(string parentDesignId, string revisionId, int partNumberRecordIdx)
        {
            this.Id = MongoDB.Bson.ObjectId.GenerateNewId().ToString();
            this.ParentDesignId = parentDesignId;
            this.RevisionId = revisionId;
            this.PartNumberRecordIndex = partNumberRecordIdx;
            this.CreationDate = DateTime.Today;
            this.LastUpdateDate = DateTime.Today;
        }

        public string Id { get; set; }
        public string RevisionId { get; set; }
        public string ParentDesignId { get; set; }
        public string Status { get; set; }
        public int PartNumberRecordIndex { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime LastUpdateDate { get; set; }
        public string PartNumber { get; set; }
        public Dictionary<string, int> RemoveIds { get; set; }

        /// <summary>
        /// Shares the container's dictionary rather than copying it, so edits show in both. A null
        /// rpi throws.
        /// </summary>
        public void SetRemoveIds(RemovePartIdContainer rpi)
        {
            this.PartNumber = rpi.PartNumber;
            this.RemoveIds = rpi.RemoveIds;
        }
    }
#endif

    public class RemovePartIdContainer
    {
        public RemovePartIdContainer()
        {
            this.PartNumber = string.Empty;
            this.RemoveIds = new Dictionary<string, int>();
        }
        
        public string PartNumber { get; set; }
        public Dictionary<string, int> RemoveIds { get; set; }
    }
}
