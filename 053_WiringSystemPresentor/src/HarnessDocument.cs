/*
 * Holds a harness document's topology, part assignment and connectivity containers plus optional
 * part and code sources, and keeps the containers' ids equal to its own through the Id setter.
 */
using MongoDB.Bson.Serialization.Attributes;
using MongoRepository;
using Newtonsoft.Json;
using WiringSystem.Model;
using WiringSystem.Model.Foundation;

namespace WiringSystem.Presentor
{
    public class HarnessDocument : IHarnessDocument, IEntity
    {
        public HarnessDocument()
            : this(null, null)
        {
        }
        string m_id = "";
        public HarnessDocument(IPartContainer pc, ICodeContainer cc)
        {
            // This runs before the containers are created, so this first propagation sees null
            // containers and skips them; a later Id assignment, such as the one HarnessDesign
            // makes, is what reaches them.
            Id = MongoDB.Bson.ObjectId.GenerateNewId().ToString();
            Topologies = new TopologyContainer();
            PartAssignments = new PartAssignmentContainer();
            Connectivities = new ConnectivityContainer();
            Parts = pc;
            Codes = cc;
        }
        public string Id
        {
            get
            {
                return m_id;
            }
            set
            {
                var id = value;
                m_id = id;
                SetContainerId( Topologies, id);
                SetContainerId( PartAssignments, id);
                SetContainerId( Connectivities, id);
            }
        }

        [BsonIgnore]
        public IHarnessItemContainer Topologies { get; set; }

        [BsonIgnore]
        public IHarnessItemContainer PartAssignments { get; set; }

        [BsonIgnore]
        public IHarnessItemContainer Connectivities { get; set; }
        
        [BsonIgnore]
        public IPartContainer Parts { get; set; }

        [BsonIgnore]
        public ICodeContainer Codes { get; set; }
        
        /// <summary>
        /// Containers that are null or do not implement IEntity keep their own id untouched.
        /// </summary>
        private void SetContainerId( IHarnessItemContainer ctner, string id)
        {
            var entity = ctner as IEntity;
            if (entity != null)
            {
                entity.Id = id;
            }
        }
    }
}
