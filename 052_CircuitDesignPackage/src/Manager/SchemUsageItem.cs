using CircuitDesignPackage.Document;
using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Bson;
using MongoRepository;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Manager
{
    /// <summary>
    /// Lists the schematics that use one entity, keyed by the entity id and its connectivity id.
    /// </summary>
#if DUPLICATE_COPY // Usage builds from 009_CircuitDesignPackage/src/Manager/Usage.cs
    public class Usage : CircuitDesignPackage.Document.ICircuitEntity, MongoRepository.IEntity
    {

        #region constructor and copy method
        public Usage() {
            this.Id = string.Empty;
            this.EntityConnectivityId = string.Empty;
            SchemUsageItems = new System.Collections.Generic.List<SchemUsageItem>();
        }

        public Usage(string entityId, string entityCvtyId, SchemUsageItem sui) {
            this.Id = entityId;
            this.EntityConnectivityId = entityCvtyId;
            SchemUsageItems = new System.Collections.Generic.List<SchemUsageItem>();
            SchemUsageItems.Add(sui);
        }

        /// <summary>
        /// Keeps only the two ids, not references to the entities themselves.
        /// </summary>
        public Usage(ICircuitEntity entity, ICircuitEntity cvty, SchemUsageItem sui) :
            this(entity.Id, cvty.Id, sui) {

        }

       
        /// <summary>
        /// Deep copy: each item is cloned, so edits to the copy's items do not reach the source.
        /// </summary>
        public Usage(Usage u) {
            this.Id = u.Id;
            this.SchemUsageItems = new System.Collections.Generic.List<SchemUsageItem>();
            this.EntityConnectivityId = u.EntityConnectivityId;
            foreach(SchemUsageItem n in u.SchemUsageItems) {
                SchemUsageItems.Add(new SchemUsageItem(n));
            }
        }
        #endregion

        #region common property set.
        [MessagePackMember(1)]
        public string Id { get; set; }
        [MessagePackMember(2)]
        public string EntityConnectivityId { get; set; }
        [MessagePackMember(3)]
        public System.Collections.Generic.List<SchemUsageItem> SchemUsageItems { get; set; }
        #endregion

        #region common operation function.

        /// <summary>
        /// Returns the first item whose id matches, or null when none does; an item with a null Id
        /// throws here.
        /// </summary>
        public SchemUsageItem FindSchemUsage(string schemId) {
            foreach(SchemUsageItem n in SchemUsageItems) {
                if(n.Id.Equals(schemId))
                    return n;
            }
            return null;
        }

        /// <summary>
        /// Ids that are not found are skipped silently.
        /// </summary>
        public void RmvSchemUsage(System.Collections.Generic.List<string> schmIds) {
            foreach(string id in schmIds) {
                RmvSchemUsage(id);
            }
        }

        /// <summary>
        /// Null or empty ids are ignored. Only the first matching item is removed, so a duplicated
        /// schematic id needs one call per copy.
        /// </summary>
        public void RmvSchemUsage(string schmId) {
            if(string.IsNullOrEmpty(schmId))
                return;
            SchemUsageItem tmp = null;
            foreach(SchemUsageItem n in SchemUsageItems) {
                if(n.Id.Equals(schmId)) {
                    tmp = n;
                    break;
                }
            }
            if(tmp != null)
                SchemUsageItems.Remove(tmp);
        }

        #endregion

        #region  convenient property.

        /// <summary>
        /// Builds a new list on every read, so changing it does not change the usage items.
        /// </summary>
        public System.Collections.Generic.List<string> SchmIds
        {
            get {
                System.Collections.Generic.List<string> ids = new System.Collections.Generic.List<string>();
                foreach(SchemUsageItem n in SchemUsageItems) {
                    ids.Add(n.Id);
                }
                return ids;
            }
        }

        public int SchemUsageCount
        {
            get { return this.SchemUsageItems.Count; }
        }

        public bool EmptyUsageCount
        {
            get { return SchemUsageItems.Count == 0; }
        }

        #endregion

        public override string ToString() {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine("ID : " + Id);
            sb.AppendLine("Connectivity ID : " + EntityConnectivityId);
            // if number of scheme usage item > 0, print information.
            if(SchemUsageItems.Count > 0) {
                sb.AppendLine(" Schm Usage( " + SchemUsageItems.Count + " )");
                int num = 0;
                foreach(SchemUsageItem sui in SchemUsageItems) {
                    sb.AppendLine("  #" + num + " Info.");
                    sb.AppendLine("     Schm ID : " + sui.Id);
                    num++;
                }
            }

            sb.AppendLine();
            return sb.ToString();
        }



    }
#endif

    /// <summary>
    /// Only holds the id of the schematic connectivity that uses the entity.
    /// </summary>
    public class SchemUsageItem : CircuitDesignPackage.Document.ICircuitEntity, MongoRepository.IEntity
    {
        #region constructor and copy method

        public SchemUsageItem() {
            Id = string.Empty;
        }

        public SchemUsageItem(string schemConnectivityId) {
            Id = schemConnectivityId;
        }

        public SchemUsageItem(SchemUsageItem u) {
            this.Id = u.Id;
        }
        #endregion

        #region common property set.

        [MessagePackMember(1)]
        public string Id { get; set; }


        #endregion

    }
}
