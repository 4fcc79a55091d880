// Written from its callers because no file of the tree held it: CircuitUtilCmdMgr.ExcuteWireMigration
// (037 and 073) builds it from the active design's project and calls SetDocument, and MigrationWire
// (073_ProjectSystem/src/Migration/MigrationWire.cs) reads the project's designs, their entity
// managers, the shared model manager, the catalogue wires and the wire map built by SetWireMap.
// The wire map is collected the way ReportDocument.ArrangeWires collects wires for the reports.
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Report;
using NetDataPkg;

namespace ProjectSystem.Migration
{
    /// <summary>
    /// The data a wire migration works on: every design of one project with its schematic,
    /// connectivity and entity managers, the project's shared model manager and the wire catalogue
    /// of the local library cache.
    /// </summary>
    public class MigrationDocument
    {
        private readonly IProject _project;

        public MigrationDocument(IProject project)
        {
            _project = project;
            DesignMap = new Dictionary<string, DesignDB>();
            ModelMgrMap = new Dictionary<string, EntityManager>();
            WireMap = new Dictionary<string, ObjectDocument>();
            SWires = new List<SWire>();
        }

        public IProject Project { get { return _project; } }

        /// <summary>Designs of the project, keyed by design id.</summary>
        public Dictionary<string, DesignDB> DesignMap { get; private set; }

        /// <summary>
        /// Entity managers of the designs (entity, schematic connection and entity connection
        /// managers), keyed by manager id.
        /// </summary>
        public Dictionary<string, EntityManager> ModelMgrMap { get; private set; }

        /// <summary>The project's shared entities; shared connections point into it.</summary>
        public EntityManager SharedModelMgr { get; private set; }

        /// <summary>Wire objects of all designs, keyed by schematic connection id.</summary>
        public Dictionary<string, ObjectDocument> WireMap { get; private set; }

        /// <summary>The wire catalogue the stored wires are matched against.</summary>
        public List<SWire> SWires { get; private set; }

        /// <summary>
        /// Loads the designs of the project, their managers, the shared model manager and the
        /// catalogue wires. A design whose managers cannot be read is kept in DesignMap, but
        /// SetWireMap finds no wires for it.
        /// </summary>
        public void SetDocument()
        {
            DesignMap.Clear();
            ModelMgrMap.Clear();
            WireMap.Clear();
            SWires.Clear();
            if (_project == null) return;

            Dictionary<string, DesignDB> designs = _project.FindDesigns();
            if (designs != null)
            {
                foreach (KeyValuePair<string, DesignDB> kv in designs)
                {
                    if (kv.Value == null) continue;
                    DesignMap[kv.Key] = kv.Value;
                    AddMgr(kv.Value.EntityMgrId);
                    AddMgr(kv.Value.SchematicConnMgrId);
                    AddMgr(kv.Value.EntityConnMgrId);
                }
            }

            SharedModelMgr = _project.ShareEntityMgrFromDB;

            IList<SWire> wires = CacheDB.LocalDBQueryUtil.FindAll<SWire>(CircuitDesignPresentor.LocalCacheDB.GetDatabase());
            if (wires != null) SWires.AddRange(wires);
        }

        private void AddMgr(string mgrId)
        {
            if (string.IsNullOrEmpty(mgrId) || ModelMgrMap.ContainsKey(mgrId)) return;
            EntityManager mgr = _project.FindMgrFromDB(mgrId);
            if (mgr != null) ModelMgrMap.Add(mgrId, mgr);
        }

        /// <summary>
        /// Collects the wires of every loaded design: schematic connection, entity connection and
        /// wire entity. Hidden harness parts (wires whose parent is a wire) are left out, and a wire
        /// with a broken link or with a non-wire entity is skipped.
        /// </summary>
        public void SetWireMap()
        {
            WireMap.Clear();
            foreach (DesignDB dgn in DesignMap.Values)
            {
                if (!ModelMgrMap.ContainsKey(dgn.SchematicConnMgrId) || !ModelMgrMap.ContainsKey(dgn.EntityConnMgrId) || !ModelMgrMap.ContainsKey(dgn.EntityMgrId)) continue;
                EntityManager schmConnMgr = ModelMgrMap[dgn.SchematicConnMgrId];
                EntityManager entityConnMgr = ModelMgrMap[dgn.EntityConnMgrId];
                EntityManager entityMgr = ModelMgrMap[dgn.EntityMgrId];

                foreach (SchmConn sc in schmConnMgr.Entities.Values.OfType<SchmConn>().Where(s => s.Type == SchmConn.WIRE))
                {
                    if (!String.IsNullOrEmpty(sc.ParentId))
                    {
                        SchmConn parent = schmConnMgr.Find<SchmConn>(sc.ParentId);
                        if (parent == null || parent.Type == SchmConn.WIRE) continue;
                    }
                    EntityConn ec = entityConnMgr.Find<EntityConn>(sc.EntityConnId);
                    if (ec == null) continue;
                    EntityPack ep = null;
                    if (ec.EntityChar == EntityCharacter.Share)
                    {
                        if (SharedModelMgr != null) ep = SharedModelMgr.Find<EntityPack>(ec.EntityId);
                    }
                    else ep = entityMgr.Find<EntityPack>(ec.EntityId);
                    if (!(ep is WireEntity)) continue;

                    // The first design holding a schematic id keeps it.
                    if (!WireMap.ContainsKey(sc.Id))
                        WireMap.Add(sc.Id, new ObjectDocument(dgn.Id, sc, ec, ep));
                }
            }
        }
    }
}
