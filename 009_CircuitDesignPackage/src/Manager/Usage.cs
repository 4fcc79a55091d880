/*
 * Records which schematics use one entity. Id holds the entity id, EntityConnectivityId holds its
 * connectivity id, and SchemUsageItems holds one item per schematic, matched by item Id. Items
 * come in through the constructors or the list, are looked up with FindSchemUsage and are removed
 * with RmvSchemUsage. SchmIds, SchemUsageCount and EmptyUsageCount read the current list. All
 * three fields are serialized as MessagePack members 1 to 3.
 */
using CircuitDesignPackage.Document;
using MsgPack.Serialization;
using MongoRepository;
using System.Collections.Generic;
using System.Text;

namespace CircuitDesignPackage.Manager
{
    /// <summary>
    /// Entity 사용 정보. EntityType에 상관 없이 Usage로 구분
    /// </summary>
    public class Usage : ICircuitEntity
    {
        string _id;
        [MessagePackMember(1)]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        string _entityConnectivityId;
        [MessagePackMember(2)]
        public string EntityConnectivityId
        {
            get { return _entityConnectivityId; }
            set { _entityConnectivityId = value; }
        }

        List<SchemUsageItem> _schemUsageItems;
        [MessagePackMember(3)]
        public List<SchemUsageItem> SchemUsageItems
        {
            get { return _schemUsageItems; }
            set { _schemUsageItems = value; }
        }

        public Usage()
        {
            Id = string.Empty;
            EntityConnectivityId = string.Empty;
            SchemUsageItems = new List<SchemUsageItem>();
        }

        public Usage(string entityId, string entityCvtyId, SchemUsageItem sui)
        {
            Id = entityId;
            EntityConnectivityId = entityCvtyId;
            SchemUsageItems = new List<SchemUsageItem>();
            SchemUsageItems.Add(sui);
        }

        /// <summary>
        /// Takes the Id of each circuit entity and delegates to the string constructor, so both
        /// arguments must be non-null.
        /// </summary>
        public Usage(ICircuitEntity entity, ICircuitEntity cvty, SchemUsageItem sui)
            : this(entity.Id, cvty.Id, sui)
        {

        }

        /// <summary>
        /// Builds a new list holding a new SchemUsageItem made from each source item, so adding or
        /// removing items on the copy leaves the source's list unchanged.
        /// </summary>
        public Usage(Usage u)
        {
            Id = u.Id;
            SchemUsageItems = new List<SchemUsageItem>();
            EntityConnectivityId = u.EntityConnectivityId;
            foreach (var sui in u.SchemUsageItems)
            {
                SchemUsageItems.Add(new SchemUsageItem(sui));
            }
        }

        /// <summary>
        /// Returns the first item whose Id equals schemId, or null when none matches.
        /// </summary>
        public SchemUsageItem FindSchemUsage(string schemId)
        {
            foreach (var su in SchemUsageItems)
            {
                if (su.Id.Equals(schemId)) return su;
            }
            return null;
        }

        public void RmvSchemUsage(List<string> schmIds)
        {
            foreach (var id in schmIds)
            {
                RmvSchemUsage(id);
            }
        }

        /// <summary>
        /// Null or empty ids are ignored, and only the first item with a matching Id is removed: if
        /// "S1" appears twice, one entry stays.
        /// </summary>
        public void RmvSchemUsage(string schmId)
        {
            if (string.IsNullOrEmpty(schmId)) return;
            SchemUsageItem sui = null;
            foreach (var su in SchemUsageItems)
            {
                if (su.Id.Equals(schmId))
                {
                    sui = su;
                    break;
                }
            }
            if(sui != null) SchemUsageItems.Remove(sui);
        }

        /// <summary>
        /// Builds a new list of item Ids on each read, in list order, so changing the returned list
        /// does not touch SchemUsageItems.
        /// </summary>
        public List<string> SchmIds
        {
            get
            {
                var suis = new List<string>();
                foreach (var su in SchemUsageItems)
                {
                    suis.Add(su.Id);
                }
                return suis;
            }
        }

        public int SchemUsageCount
        {
            get { return SchemUsageItems.Count; }
        }

        public bool EmptyUsageCount
        {
            get { return SchemUsageItems.Count == 0; }
        }

        /// <summary>
        /// For Id "E1", connectivity "C1" and one item "S1", this prints the two id lines, then "
        /// Schm Usage( 1 )", "  #0 Info." and "     Schm ID : S1", then a blank line. The usage
        /// block is skipped when the list is empty.
        /// </summary>
        public override string ToString()
        {
            var str = new StringBuilder();
            str.AppendLine("ID : " + Id);
            str.AppendLine("Connectivity ID : " + EntityConnectivityId);
            if (SchemUsageItems.Count > 0)
            {
                str.AppendLine(" Schm Usage( " + SchemUsageItems.Count + " )");
                int index = 0;
                foreach (var su in SchemUsageItems)
                {
                    str.AppendLine("  #" + index + " Info.");
                    str.AppendLine("     Schm ID : " + su.Id);
                    index++;
                }
            }
            str.AppendLine();
            return str.ToString();
        }
    }
}
