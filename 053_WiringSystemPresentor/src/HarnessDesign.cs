/*
 * Bundles one harness design's state: its id, a HarnessDocument, relation and sheet data, figure
 * mappings and an undo ActionManager. Every constructor funnels into the (presentor, designId)
 * overload. That overload builds all containers and hands the same ActionManager to the
 * presentor's figure container when one exists, so figure edits and design edits share one undo
 * history. Only members marked JsonProperty are written by Newtonsoft, and BsonIgnore and
 * XmlIgnore keep runtime-only members out of the other serializers.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using GuiLabs.Undo;
using ZenbeNex;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Lemonade.Core;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
// using Lemonade.Utility.Collections; (no file declares this namespace)
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using WiringSystem.Model.Foundation;
// using WiringSystem.Model.FunctionUnits; (no file declares this namespace)
using WiringSystem.Presentor.Management;
using System.Windows.Forms;
using DevExpress.XtraEditors;
// using WiringSystem.Checker.Mops; (no file declares this namespace)
using WiringSystem.Presentor.Helper;
// using CadControl.Command; (no file declares this namespace)

namespace WiringSystem.Presentor
{
    /// <summary>
    /// Opt-in mode means only JsonProperty members are serialized, so WireTreelist, CircuitPairList
    /// and ParentRevisionId are left out of JSON.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class HarnessDesign : IHarnessDesign
    {
        /// <summary>
        /// Used when no presentor exists; the empty id is also copied into Document.Id.
        /// </summary>
        public HarnessDesign()
            : this(null, "")
        {

        }

        /// <summary>
        /// A fresh ObjectId string becomes both the design id and the document id.
        /// </summary>
        public HarnessDesign(ICadPresentor presentor)
            : this(presentor, MongoDB.Bson.ObjectId.GenerateNewId().ToString())
        {            
        }       
        [BsonIgnore]
        public string ParentRevisionId { get; set; }
        readonly ActionManager m_actionManager = new ActionManager();

        public HarnessDesign(ICadPresentor presentor, string designId)
        {
            ParentRevisionId = "";
            Id = designId;
            Presentor = presentor;
            if (presentor != null)
            {
                if (presentor.FigureContainer != null)
                {
                    // Both null checks are needed because FigureContainer may be absent even when
                    // a presentor is given.
                    Presentor.FigureContainer.ActionManager = m_actionManager;
                }
            }

            ActionManager = m_actionManager;
            Document = new HarnessDocument();
            // HarnessDocument's Id setter pushes this id into its topology, part assignment and
            // connectivity containers, which does not happen inside the document constructor
            // because they do not exist yet when it assigns its own id.
            Document.Id= designId;
            RelationContainer = new RelationContainer();
            SheetInformation = new SheetInfo();
            DataToFigureRelationMap = new Dictionary<string, IList<string>>();
            Dirty = false;
            CircuitPairList = new List<Helper.CircuitPair>();
            Category = "";
            OnOffSettings = new int[38];
        }

        [JsonProperty]
        public string Id { get; set; }

        [JsonProperty]
        public IDictionary<string, IList<string>> DataToFigureRelationMap { get; set; }

        [JsonProperty]
        public SheetInfo SheetInformation { get; set; }

        [JsonProperty]
        public ModelLoadMode Mode { get; set; }


        [JsonProperty]
        public IRelationContainer RelationContainer { get; set; }

        [BsonIgnore]
        [XmlIgnore]
        public ICadPresentor Presentor { get; set; }

        [BsonIgnore]
        [XmlIgnore]
        public IHarnessDocument Document { get; set; }

        [BsonIgnore]
        [XmlIgnore]
        public ActionManager ActionManager { get; set; }

        [BsonIgnore]
        [XmlIgnore]
        public bool Dirty { get; set; }

        /// <summary>
        /// No constructor sets this, so it stays null until assigned.
        /// </summary>
        [BsonIgnore]
        public WireTreeLists WireTreelist { get; set; }

        [BsonIgnore]
        public List<CircuitPair> CircuitPairList { get; set; }

        [JsonProperty]
        public string Category { get; set; }


        [JsonProperty]
        public int[] OnOffSettings
        {
            get; set;
        }
    }
}
