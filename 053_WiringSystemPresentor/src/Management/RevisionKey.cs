using MongoRepository;
using WiringSystem.Model;
using MongoDB.Bson.Serialization.Attributes;

namespace WiringSystem.Presentor.Management
{
    // The key fields of the stored revisions: the project tree and the man-hour tools read them
    // from the Revision collection, where the revisions are written.
    [CollectionName("Revision")]
    public class RevisionKey : Entity
    {
        /// <summary>
        /// Copies the key fields from a Revision and keeps its Id, so saving this object targets
        /// the revision's own id. Passing null throws here.
        /// </summary>
        public RevisionKey(Revision revisionModel)
        {
            this.Id = revisionModel.Id;
            this.ParentSectionItemId = revisionModel.ParentSectionItemId;
            this.ManufacturingRevision = revisionModel.ManufacturingRevision;
            this.CreateDate = revisionModel.CreateDate;
            this.Status = revisionModel.Status;
            this.Description = revisionModel.Description;
            this.Category = revisionModel.Category;
            this.ECONo = revisionModel.ECONo;
        }
        public string ParentSectionItemId { get; set; }
        public string ManufacturingRevision { get; set; }
        public string CreateDate { get; set; }
        public RevisionStatus Status { get; set; }
        public string Description { get; set; }
        public string Category { get; set; }
        public string ECONo { get; set; }
    }
}
