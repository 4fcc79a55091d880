/*
 * Holds one revision of a section item, with its wire and part lists, its status, and its tape and
 * twist settings. The main constructor generates a new ObjectId and fills lists, strings and
 * settings with empty or fixed defaults. The copy constructor carries an existing revision's
 * values, including its Id, into a new object.
 */
using System.Collections.Generic;
using MongoDB.Bson;
using MongoRepository;
using Lemonade;

namespace WiringSystem.Presentor.Management
{
    public class Revision: Entity
    {
        public Revision()
            : this("")
        {
            
        }

        /// <summary>
        /// The revision starts in RevisionStatus.Working with IsApprove false; CreateDate,
        /// CreateUserId and LastUpdateUserId are not set here and stay null.
        /// </summary>
        public Revision(string parentSectionItemId)
        {
            Id = ObjectId.GenerateNewId().ToString();
            ParentSectionItemId = parentSectionItemId;
            ManufacturingRevision = "";
            LastUpdateDate = "";
            ApproverUserId = "";
            CreatedBomList = new List<string>();
            WireList = new List<WireList>();
            PartList = new List<PartList>();
            Status = RevisionStatus.Working;
            Description = "";
            Category = "";
            ECONo = "";
            IsApprove = false;

            // Default settings: twist spot on, tendril off, both integer options at zero, and an
            // empty tape ratio table keyed by string.
            ConfigTwistSpot = true;
            TwistTendril = false;
            TapCalcOption = 0;
            ConnectorAdj = 0;
            DefaultTapeMaterial = "";
            TapeConfigSetName = "";
            TapeRatios = new Dictionary<string, Pair<double, double>>();
        }

        /// <summary>
        /// 插入revision的copy
        /// </summary>
        public Revision(Revision oldRevision)
        {
            // Keeps the same Id, so the copy names the same stored record rather than a new one.
            // CreateUserId, LastUpdateUserId, ApproverUserId and IsApprove are not copied and stay
            // null and false.
            Id = oldRevision.Id;
            ParentSectionItemId = oldRevision.ParentSectionItemId;
            ManufacturingRevision = oldRevision.ManufacturingRevision;
            CreateDate = oldRevision.CreateDate;
            LastUpdateDate = oldRevision.LastUpdateDate;
            // The lists and the TapeRatios dictionary are assigned by reference, so wires, parts
            // or ratios added or removed through either Revision are seen by both.
            CreatedBomList = oldRevision.CreatedBomList;
            WireList = oldRevision.WireList;
            PartList = oldRevision.PartList;
            Status = oldRevision.Status;
            Description = oldRevision.Description;
            Category = oldRevision.Category;
            ECONo = oldRevision.ECONo;

            ConfigTwistSpot = oldRevision.ConfigTwistSpot;
            TwistTendril = oldRevision.TwistTendril;
            TapCalcOption = oldRevision.TapCalcOption;
            ConnectorAdj = oldRevision.ConnectorAdj;
            DefaultTapeMaterial = oldRevision.DefaultTapeMaterial;
            TapeConfigSetName = oldRevision.TapeConfigSetName;
            TapeRatios = oldRevision.TapeRatios;
        }

        public string ParentSectionItemId { get; set; }
        
        public string ManufacturingRevision { get; set; }
        
        public string CreateDate { get; set; }
        public string CreateUserId { get; set; }
        public string LastUpdateDate { get; set; }
        public string LastUpdateUserId { get; set; }
        public string ApproverUserId { get; set; }
        public IList<string> CreatedBomList { get; set; }
        public IList<WireList> WireList { get; set; }
        public IList<PartList> PartList { get; set; }
        public RevisionStatus Status { get; set; }
        public string Description { get; set; }
        public string Category { get; set; }
        public string ECONo { get; set; }
        public bool IsApprove { get; set; }

        /// <summary>
        /// true : 스팟 
        /// false : 단자
        /// </summary>
        public bool ConfigTwistSpot { get; set; }
        public bool TwistTendril { get; set; }
        public int TapCalcOption { get; set; }
        public int ConnectorAdj { get; set; }
        public string DefaultTapeMaterial { get; set; }
        public string TapeConfigSetName { get; set; }
        public Dictionary<string, Pair<double, double>> TapeRatios { get; set; }
    }
}
