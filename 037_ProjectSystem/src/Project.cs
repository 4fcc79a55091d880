/*
 * Holds one project's in-session state and handles its reads and writes to the networked document
 * store. Each manager or metadata lookup builds a database name from the configured domain and, in
 * most cases, the active module, then fetches a fresh document; each write sends the changed
 * document back. In-memory counterparts of the managers are assigned from outside through their
 * setters. Naming goes through an object creation manager whose per-type creation infos track
 * names and counts, and pin managers are handled only in the circuit design module. Two
 * dictionaries track which designs are live and how often each shared entity was modified per
 * design. Repair wraps a repair run in a check, a project-wide lock and a release.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Lemonade;
using CommPackage;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Entity;
// using CircuitDesignPackage.Bundle; (no file declares this namespace)
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Network;

using NetDataAccess;
using NetDataPkg;
// using NetDataPkg.Primitive; (no file declares this namespace)
// using TorroRoMongoRepository; (no file declares this namespace)
// using CadSytemInterface; (no file declares this namespace)
using Localization;
using LocalizationPackage;

using DevExpress.XtraEditors;

namespace ProjectSystem
{
    public class Project : CircuitDesignPackage.Document.IProject
    {
        #region Constructor

        /// <summary>
        /// Wraps the loaded project metadata. Id is copied once from it here, and both tracking
        /// maps start empty.
        /// </summary>
        public Project(IApp app, ProjectDB pdb)
        {
            _app = app;
            _pdb = pdb;
            _liveDesignMap = new Dictionary<string, int>();
            _modifyCountsPerShareEntity = new Dictionary<string, Dictionary<string, int>>();
            // Id has a private setter and is set only here, so a later UpdateProjectMeta call does
            // not change it.
            Id = _pdb.Id;
        }
        #endregion

        #region Public member functions

        public string Id
        {
            get;
            private set;
        }
        public ProjectSetting Setting
        {
            get;
            set;
        }
        public ReportFactory CacheReportFactory
        {
            get;
            set;
        }
        public IApp App
        {
            get { return _app; }
        }
        public bool UpdatedCodeManagerFlag
        {
            get;
            set;
        }
        public bool ReadOnly
        {
            get;
            set;
        }
        public ICircuitDesign ActiveDesign
        {
            get;
            set;
        }
        public EntityManager ShareConnMgrFromDB
        {
            get
            {
                // Every access does a new lookup in the active module's database with nothing
                // cached, so two reads return separately fetched objects. A missing document comes
                // back as whatever FindDocument yields for it.
                string dbname = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
                EntityManager em = NetObjGetter.FindDocument<EntityManager>(
                    dbname,
                    CollectionNames.EntityManager,
                    _pdb.ShareConnMgrId);
                return em;
            }
        }
        public EntityManager ShareEntityMgrFromDB
        {
            get
            {
                string dbname = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
                EntityManager em = NetObjGetter.FindDocument<EntityManager>(
                    dbname,
                    CollectionNames.EntityManager,
                    _pdb.EntityMgrId);
                return em;
            }
        }
        /// <summary>
        /// Unlike the FromDB getters, these in-memory managers are only stored here. ToString reads
        /// both of them and dereferences them without a null check.
        /// </summary>
        public EntityManager ShareConnMgrFromMemory
        {
            get;
            set;
        }
        public EntityManager ShareEntityMgrFromMemory
        {
            get;
            set;
        }
        public EntityManager HarnessCodeMgrFromDB
        {
            get
            {
                string dbname = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
                EntityManager em = NetObjGetter.FindDocument<EntityManager>(
                    dbname,
                    CollectionNames.EntityManager,
                    _pdb.HarnessCodeMgrId);
                return em;
            }
        }
        public EntityManager HarnessCodeMgrFromDBMFG
        {
            get
            {
                // The only getter pinned to the manufacturing module's database instead of the
                // active module. It still uses this project's harness code manager id.
                string dbname = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Mfg.ToString());
                EntityManager em = NetObjGetter.FindDocument<EntityManager>(
                    dbname,
                    CollectionNames.EntityManager,
                    _pdb.HarnessCodeMgrId);
                return em;
            }
        }
        public EntityManager OptionMgrFromDB
        {
            get
            {
                string dbname = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
                EntityManager em = NetObjGetter.FindDocument<EntityManager>(
                    dbname,
                    CollectionNames.EntityManager,
                    _pdb.OptionMgrId);
                return em;
            }
        }
        /// <summary>
        /// Same lookup as OptionMgrFromDB, but the caller picks the module whose database is
        /// searched.
        /// </summary>
        public EntityManager GetOptionMgrFromDB(string module)
        {
            string dbname = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, module);
            EntityManager em = NetObjGetter.FindDocument<EntityManager>(
                dbname,
                CollectionNames.EntityManager,
                _pdb.OptionMgrId);
            return em;
        }
        public ObjectCreationManager ObjectCreationMgrFromDB
        {
            get
            {
                // Read where the project's creation (NMCProjectCreate) stores it: the active module's database.
                string dbname = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
                ObjectCreationManager ocm = NetObjGetter.FindDocument<ObjectCreationManager>(
                    dbname,
                    CollectionNames.EntityManager,
                    _pdb.ObjectCreationMgrId);
                return ocm;
            }
        }
        public ObjectCreationManager ObjectCreationMgrFromMemory
        {
            get;
            set;
        }
        /// <summary>
        /// Reads the creation manager from the database on each call and yields null when it can't
        /// be found. A subType of -1 is passed through unchanged to the manager's lookup.
        /// </summary>
        public ObjectCreationInfo CreationInfoFromDB(int mainType, int subType = -1)
        {
            ObjectCreationManager ocm = ObjectCreationMgrFromDB;
            if (null == ocm) return null;

            return ocm.CreationInfo(mainType, subType);
        }
        /// <summary>
        /// Uses the in-memory creation manager set by other code rather than fetching one, so its
        /// counts can differ from the stored copy that CreationInfoFromDB reads.
        /// </summary>
        public ObjectCreationInfo CreationInfo(int mainType, int subType = -1)
        {
            ObjectCreationManager ocm = ObjectCreationMgrFromMemory;
            return ocm.CreationInfo(mainType, subType);
        }
        /// <summary>
        /// Resolves against the creation manager held by the given cache project manager, and
        /// returns null when that manager has none.
        /// </summary>
        public ObjectCreationInfo CreationInfo(CacheProjectManager cpm, int mainType, int subType = -1)
        {
            ObjectCreationManager ocm = cpm.ObjectCreationMgr;
            if (null == ocm) return null;

            return ocm.CreationInfo(mainType, subType);
        }
        public CircuitDesignPackage.Document.IShareTree ShareTree
        {
            get;
            set;
        }
        public ProjectDB PDB
        {
            get { return _pdb; }
        }
        /// <summary>
        /// Only the keys of the map matter; the stored value is 0 for each entry. Null or empty ids
        /// and ids already present are rejected with false.
        /// </summary>
        public bool AddLiveDesign(string id)
        {
            if (string.IsNullOrEmpty(id)) return false;
            if (_liveDesignMap.ContainsKey(id)) return false;
            _liveDesignMap.Add(id, 0);
            return true;
        }
        /// <summary>
        /// Returns false for a null or empty id or one that isn't registered, so a caller can tell
        /// whether anything was removed.
        /// </summary>
        public bool RmvLiveDesign(string id)
        {
            if (string.IsNullOrEmpty(id)) return false;
            if (!_liveDesignMap.ContainsKey(id)) return false;
            _liveDesignMap.Remove(id);
            return true;
        }
        public IEnumerable<string> LiveDesignIds
        {
            get { return _liveDesignMap.Keys; }
        }
        /// <summary>
        /// Lazily maps registered ids to the application's open design objects, silently skipping
        /// ids that the application no longer holds. The output can therefore be shorter than
        /// LiveDesignIds.
        /// </summary>
        public IEnumerable<ICircuitDesign> LiveDesigns
        {
            get
            {
                foreach (string id in _liveDesignMap.Keys)
                {
                    if (!_app.LiveDesigns.ContainsKey(id)) continue;

                    yield return _app.LiveDesigns[id];
                }
            }
        }
        public bool ContainsLiveDesign(string designId)
        {
            return _liveDesignMap.ContainsKey(designId);
        }
        public bool EmptyLiveDesign
        {
            get { if (_liveDesignMap.Count == 0) return true; else return false; }
        }
        /// <summary>
        /// In the Project.NameByCreationCount, It is assumed that we mainly deal with the net/pin/angled_pin/table_origin.
        /// It is a design choice of the application, but can be changed later when it is neccessary.
        /// </summary>
        public string NameByCreationCount(int mainType, int subType, string parentName = "")
        {
            // Naming is delegated to the store with the application's active design, not this
            // project's ActiveDesign property, and with the creation manager id and active module.
            // Nothing is computed locally.
            string newName = NetObjGetter.GetObjectName(
                _app.ActiveDesign,
                _pdb.ObjectCreationMgrId,
                mainType, subType, 
                parentName,
                AccessConfigService.AccessConfiguration.ActiveModule);

            return newName;
        }
        /// <summary>
        /// Returns -1 when the creation manager or the requested info is missing; otherwise it
        /// returns the info's HasBeenCreated count from the freshly read manager.
        /// </summary>
        public int CreationCount(int mainType, int subType = -1)
        {
            ObjectCreationInfo oci = CreationInfoFromDB(mainType, subType);
            if (null == oci) return -1;
            return oci.HasBeenCreated;
        }
        /// <summary>
        /// Builds the name by appending the number to the prefix of the in-memory creation info for
        /// main type 1000. For example, a prefix "P" and 12 give "P12". Returns an empty string
        /// when that info is null.
        /// </summary>
        public string PinName(int numOfPinCreated)
        {
            var ocm = CreationInfo(1000);
            if (ocm == null) return "";
            return ocm.PrefixName + numOfPinCreated.ToString();
        }
        /// <summary>
        /// A subType other than -1 selects the subtype's info instead of the main type's. The info
        /// is incremented in the fetched copy and the whole manager is then written back, so the
        /// count persists only through that save.
        /// </summary>
        public bool UpdateCreationCount(int mainType, int subType)
        {
            ObjectCreationManager ocm = ObjectCreationMgrFromDB;
            if (null == ocm) return false;

            ObjectCreationInfo creationInfo = ocm.CreationInfos[(EntityType)mainType];
            if (subType != -1) creationInfo = ocm.CreationInfos[(EntityType)subType];

            creationInfo.Increase();

            UpdateCreationManager(ocm);

            return true;
        }
        public bool UpdatePinCreationCount(string entityId, int count)
        {
            // All pin manager operations run only in the circuit design module. In any other
            // module this method returns false without touching the store.
            string subApp = AccessConfigService.AccessConfiguration.ActiveModule;
            if (subApp != Apps.CircuitDesign.ToString()) return false;
            bool hasException = false;
            string dbname = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, subApp);
            PinManager pm = NetObjGetter.FindDocument<PinManager>(
                dbname,
                CollectionNames.PinMgr,
                entityId,
                out hasException);
            // A failed lookup stops here so that a stored pin manager is not replaced by a fresh
            // one when the read only failed.
            if (hasException) return false;

            // A missing manager is created with the given count; an existing one keeps its other
            // state and only has its count overwritten. Both are then saved under this project's
            // id.
            if (null == pm)
                pm = new PinManager(entityId) { NumOfPinCreated = count };
            else
                pm.NumOfPinCreated = count;

            bool ret = NetObjUtil.SendSaveSzDoc<PinManager>(dbname, CollectionNames.PinMgr, pm, _pdb.Id);

            return ret;
        }
        public PinManager FindPinManager(string entityId, bool createNew = true)
        {
            string subApp = AccessConfigService.AccessConfiguration.ActiveModule;
            if (subApp != Apps.CircuitDesign.ToString()) return null;

            // Lookup failure and absence are told apart by the out flag. On a failed read pm stays
            // null, so the method returns null without creating anything.
            bool hasException = false;
            string dbname = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, subApp);
            PinManager pm = NetObjGetter.FindDocument<PinManager>(
                dbname,
                CollectionNames.PinMgr,
                entityId,
                out hasException);

            if (null == pm && (!hasException))
            {
                pm = new PinManager(entityId);
                // With createNew false, the new manager is returned without being stored. With
                // createNew true, a failed save turns the result into null.
                if (createNew)
                {
                    bool ret = NetObjUtil.SendSaveSzDoc<PinManager>(dbname, CollectionNames.PinMgr, pm, _pdb.Id);
                    if (!ret) return null;
                }
            }

            return pm;
        }
        public bool UpdatePinManagers(IEnumerable<PinManager> pms)
        {
            string subApp = AccessConfigService.AccessConfiguration.ActiveModule;
            if (subApp != Apps.CircuitDesign.ToString()) return false;

            // The sequence is copied once so it is enumerated a single time. An empty set returns
            // true without contacting the server.
            List<PinManager> lPms = new List<PinManager>(pms);
            if (lPms.Count == 0) return true;

            string dbname = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, subApp);
            return NetObjUtil.SendUpdateContent<PinManager>(
                dbname,
                CollectionNames.PinMgr,
                lPms);
        }
        public bool RmvPinManager(string entityId)
        {
            string subApp = AccessConfigService.AccessConfiguration.ActiveModule;
            if (subApp != Apps.CircuitDesign.ToString()) return false;
            string dbname = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, subApp);
            return NetObjUtil.SendDelete(
                dbname,
                CollectionNames.PinMgr,
                entityId);
        }
        /// <summary>
        /// Does a full document fetch just to test existence. Outside the circuit design module it
        /// reports false even if a document exists.
        /// </summary>
        public bool ContainsPinManager(string entityId)
        {
            string subApp = AccessConfigService.AccessConfiguration.ActiveModule;
            if (subApp != Apps.CircuitDesign.ToString()) return false;
            string dbname = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, subApp);
            PinManager pm = NetObjGetter.FindDocument<PinManager>(
                dbname,
                CollectionNames.PinMgr,
                entityId);
            return pm != null;
        }
        /// <summary>
        /// Null or empty input, or a creation manager that can't be read, yields false with nothing
        /// saved. Otherwise every entity is registered in memory first and the manager is saved
        /// once at the end.
        /// </summary>
        public bool AddNames(string designId, List<EntityPack> entities, Dictionary<string, int> inlineMap)
        {
            if (entities == null) return false;
            if (entities.Count == 0) return false;

            ObjectCreationManager ocm = ObjectCreationMgrFromDB;
            if (null == ocm) return false;

            foreach (EntityPack i in entities)
            {
                // The info is picked in order: main type first, then a multicore subtype, then a
                // pin container subtype, each overriding the previous pick only when the manager
                // has that key. Types with no info are skipped.
                EntityType et = (EntityType)i.Type;

                ObjectCreationInfo oci = null;
                if (ocm.CreationInfos.ContainsKey(et)) oci = ocm.CreationInfos[et];

                MulticoreEntity me = i as MulticoreEntity;
                if (me != null)
                {
                    EntityType subType = (EntityType)me.SubType;
                    if (ocm.CreationInfos.ContainsKey(subType)) oci = ocm.CreationInfos[subType];
                }

                PinContainerEntity pe = i as PinContainerEntity;
                if (pe != null)
                {
                    EntityType subType = (EntityType)pe.SubType;
                    if (ocm.CreationInfos.ContainsKey(subType)) oci = ocm.CreationInfos[subType];
                }

                if (oci == null) continue;

                // The creation count is increased only when AddItem reports a new addition, so
                // re-adding a name already present leaves the count unchanged.
                bool ret = oci.AddItem(designId, i);

                if (oci != null && ret)
                {
                    oci.Increase();
                }
            }

            bool updated = UpdateCreationManager(ocm);
            return updated;
        }
        /// <summary>
        /// Fetches the manager, strips the names in memory through the overload below, then
        /// persists the result. The return value reflects only the save.
        /// </summary>
        public bool RmvNames(List<EntityPack> entities)
        {
            ObjectCreationManager ocm = ObjectCreationMgrFromDB;
            if (null == ocm) return false;

            RmvNames(ocm, entities);

            bool updated = UpdateCreationManager(ocm);

            return updated;
        }
        /// <summary>
        /// Edits the given manager without saving it and returns true in every case, so the caller
        /// is responsible for persisting it.
        /// </summary>
        public bool RmvNames(ObjectCreationManager ocm, List<EntityPack> entities)
        {
            foreach (EntityPack ep in entities)
            {
                EntityType et = (EntityType)ep.Type;

                // Pin containers are matched only by subtype. A subtype of -1, or one the manager
                // lacks, skips the entity entirely with no fallback to its main type.
                PinContainerEntity pce = ep as PinContainerEntity;
                if (pce != null)
                {
                    EntityType subType = (EntityType)pce.SubType;
                    if ((int)subType == -1) continue;

                    if (!ocm.CreationInfos.ContainsKey(subType)) continue;

                    ObjectCreationInfo oci = ocm.CreationInfos[subType];
                    oci.RmvItem(ep);
                }
                else
                {
                    if (!ocm.CreationInfos.ContainsKey(et)) continue;

                    ObjectCreationInfo oci = ocm.CreationInfos[et];
                    oci.RmvItem(ep);
                }
            }

            return true;
        }
        /// <summary>
        /// Returns true when the creation manager can't be read, so the name counts as present in
        /// that case. A main type the manager does not hold gives false.
        /// </summary>
        public bool ContainsName(string name, int mainType, int subType)
        {
            ObjectCreationManager ocm = ObjectCreationMgrFromDB;
            if (null == ocm) return true;

            EntityType mt = (EntityType)mainType;
            EntityType st = (EntityType)subType;

            if (!ocm.CreationInfos.ContainsKey(mt))
                return false;

            ObjectCreationInfo creationInfo = ocm.CreationInfos[mt];
            // When subType is not -1, the subtype's info replaces the main type's before the name
            // is checked.
            if (subType != -1) creationInfo = ocm.CreationInfos[st];

            return creationInfo.Contains(name);
        }
        /// <summary>
        /// Returns an empty string, not null, when no design document exists for the id.
        /// </summary>
        public string DesignName(string designId)
        {
            DesignDB ddb = FindDesignMetaFromDB(designId);
            if (null != ddb) return ddb.Name;
            return "";
        }
        public DesignDB FindDesignMetaFromDB(string id)
        {
            // Design documents are read from the Project collection of the active module's
            // database, the same place FindDesigns searches.
            string dbName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
            DesignDB ddb = NetObjGetter.FindDocument<DesignDB>(dbName, CollectionNames.Project, id);
            return ddb;
        }
        public Dictionary<string, DesignDB> FindDesigns()
        {
            string projectId = Id;
            string dbName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
            // Filters the Project collection by this project's id and the "DesignDB" type tag, and
            // returns the result keyed as FindDocuments builds it.
            Dictionary<string, DesignDB> map = NetObjGetter.FindDocuments<DesignDB>(
                dbName, 
                CollectionNames.Project, 
                projectId, 
                "DesignDB");

            return map;
        }
        public Dictionary<string, DesignDB> FindDesigns(IEnumerable<string> ids)
        {
            string dbName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
            Dictionary<string, DesignDB> map = NetObjGetter.FindDocuments<DesignDB>(dbName, CollectionNames.Project, ids);

            return map;
        }
        /// <summary>
        /// Looks only at designs currently held open by the application and returns null for any
        /// other id.
        /// </summary>
        public ICircuitDesign FindLiveDesign(string id)
        {
            if (_app.LiveDesigns.ContainsKey(id))
                return _app.LiveDesigns[id];
            return null;
        }
        public EntityManager FindMgrFromDB(string id)
        {
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
            EntityManager em = NetObjGetter.FindDocument<EntityManager>(dbName, CollectionNames.EntityManager, id);
            return em;
        }
        /// <summary>
        /// Flattens two manager ids per diagram into one list so that a single batch fetch serves
        /// them all. For example, diagrams A and B give [A.conn, A.usage, B.conn, B.usage], with A
        /// mapped to slots 0 and 1 and B to 2 and 3.
        /// </summary>
        public Dictionary<string, Pair<EntityManager, EntityManager>> FindEntityConnAndUsageMgrPairs(
            Dictionary<string,DesignDB> designMap,
            IEnumerable<string> unOpenedDiagramIds)
        {
            List<string> entityMgrs = new List<string>();
            Dictionary<string, List<int>> map = new Dictionary<string, List<int>>();
            int mgrIdLinear = 0;
            int mgrCountPerDiagram = 2;
            
            foreach (string i in unOpenedDiagramIds)
            {
                // Diagrams without metadata in designMap get no slots and are absent from the
                // result.
                if (!designMap.ContainsKey(i)) continue;

                DesignDB designInfo = designMap[i];
                var first = mgrIdLinear;
                var second = mgrIdLinear + 1;
                entityMgrs.Add(designInfo.EntityConnMgrId);
                entityMgrs.Add(designInfo.DesignUsageMgrId);
                map.Add(i, new List<int>() { first, second });
                mgrIdLinear += mgrCountPerDiagram;
            }

            Dictionary<string, Pair<EntityManager, EntityManager>> ret = new Dictionary<string, Pair<EntityManager, EntityManager>>();
            
            // No ids to fetch, or a null batch result, yields an empty dictionary rather than
            // null.
            if (entityMgrs.Count == 0) return ret;

            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
            Dictionary<string, EntityManager> mgrsMap = NetObjGetter.FindDocuments<EntityManager>(dbName, CollectionNames.EntityManager, entityMgrs);
            if (mgrsMap == null) return ret;

            foreach (string i in unOpenedDiagramIds)
            {
                if (!map.ContainsKey(i)) continue;
                List<int> indices = map[i];
                string connMgrId = entityMgrs[indices[0]];
                string usageMgrId = entityMgrs[indices[1]];
                // A diagram appears in the result only when both its connection and usage managers
                // came back. A partial pair drops the diagram.
                if (mgrsMap.ContainsKey(connMgrId) && mgrsMap.ContainsKey(usageMgrId))
                {
                    ret.Add(i, new Pair<EntityManager, EntityManager>(mgrsMap[connMgrId], mgrsMap[usageMgrId]));
                }
            }

            return ret;
        }
        /// <summary>
        /// Loads the metadata for the requested diagrams in one call, then resolves their manager
        /// pairs through the overload above.
        /// </summary>
        public Dictionary<string, Pair<EntityManager, EntityManager>> FindEntityConnAndUsageMgrPairs(IEnumerable<string> unOpenedDiagramIds)
        {
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
            Dictionary<string, DesignDB> designMap = NetObjGetter.FindDocuments<DesignDB>(
                dbName,
                CollectionNames.Project,
                unOpenedDiagramIds);
            return FindEntityConnAndUsageMgrPairs(designMap, unOpenedDiagramIds);
        }
        /// <summary>
        /// Delegates to the presenter-side cached finder and passes this project along, instead of
        /// querying the store directly.
        /// </summary>
        public Dictionary<string, Pair<EntityManager, EntityManager>> FindEntityConnAndUsageMgrPairsCached(IEnumerable<string> diagramIds)
        {
            return CircuitDesignPresentor.CachedFinder.CvtyAndUsageMgrs(this, diagramIds);
        }
        /// <summary>
        /// Builds a text dump of the project metadata, the two in-memory shared managers, the
        /// active design and the stored creation manager. The last of these costs a database read
        /// on every call.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("+++++++++++++++++++++++++++++ Project Info +++++++++++++++++++++++++");
            sb.AppendLine("Project ID : " + this._pdb.Id);
            sb.AppendLine("Project name : " + this._pdb.Name);
            sb.AppendLine("Derived ID : " + this._pdb.DerivedId);
            sb.AppendLine();

            EntityManager mgr = this.ShareConnMgrFromMemory;
            // The header count covers all entities in the manager, but only entries that are
            // shared connections are printed, so fewer lines than the count can follow.
            sb.AppendLine("Shared Connection Manager Info.( " + mgr.Entities.Count + " )");
            foreach (KeyValuePair<string, ICircuitEntity> i in mgr.Entities)
            {
                var conn = i.Value as CircuitDesignPackage.Connectivity.ShareConn;
                if (conn != null)
                {
                    sb.AppendLine(conn.ToString());
                }
            }
            sb.AppendLine();

            mgr = ShareEntityMgrFromMemory;
            sb.AppendLine("Shared Entity Manager Info.( " + mgr.Entities.Count + " )");
            foreach (KeyValuePair<string, ICircuitEntity> i in mgr.Entities)
            {
                var pack = i.Value as CircuitDesignPackage.Entity.EntityPack;
                if (pack != null)
                {
                    sb.AppendLine(pack.ToString());
                }
            }
            sb.AppendLine("End of project info...");
            sb.AppendLine();

            var activeDesign = ActiveDesign;
            if (activeDesign != null)
            {
                sb.AppendLine("+++++++++++++++++++++++++++++ Active Design Info +++++++++++++++++++++++++");
                sb.AppendLine(activeDesign.ToString());
                sb.AppendLine("End of active desisgn info...");
            }
            else
            {
                sb.AppendLine("Has no active design...");
            }

            var ocm = ObjectCreationMgrFromDB;
            if (null != ocm)
            {
                sb.AppendLine("+++++++++++++++++++++++ Object creation manager info +++++++++++++++++++++");
                sb.AppendLine(ocm.ToString());
                sb.AppendLine("End of object creation manager info");
            }

            return sb.ToString();
        }
        /// <summary>
        /// The steps run in a fixed order: check that a repair is allowed, take a project-wide
        /// lock, run the repairer, then release the locks and clear the open diagram list. An early
        /// failure shows a message and stops before anything is changed.
        /// </summary>
        public void Repair(string appId)
        {
            List<SzLock> lock_users = new List<SzLock>();
            bool bRet = NetObjBool.CanProjectRepair(Id, appId, out lock_users);
            MenuLocalizer localizer = _app.Localizer;
            string msg = "";
            string caption = "";

            if (!bRet)
            {
                msg = localizer.GetCaption(MenuStrings.AlertEditingByOtherUser);
                // Lock holders are listed as "1:user", "2:user" and so on, with a newline between
                // entries but none after the last.
                if (lock_users.Count > 0)
                {
                    msg += System.Environment.NewLine;
                    msg += System.Environment.NewLine;
                    msg += "========== User list in project ==========";
                    msg += System.Environment.NewLine;
                    int count = lock_users.Count;
                    int lastIndex = count - 1;
                    for (int i = 0; i < count; ++i)
                    {
                        msg += ((i + 1).ToString() + ":" + lock_users[i].User);
                        if (i != lastIndex) msg += System.Environment.NewLine;
                    }
                }

                caption = localizer.GetCaption(MenuStrings.MessageCaption);
                XtraMessageBox.Show(msg, caption,System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }

            List<string> lockedIds = new List<string>();
               // The lock is taken under the circuit design application name. lockedIds collects
               // exactly the ids to release after the repair.
               Handshakes hs = NetObjUtil.LockAll(Id, Apps.CircuitDesign.ToString(), out lockedIds);
            if (Handshakes.Success != hs) 
            {
                msg = localizer.GetCaption(MenuStrings.AlertConflictWhenRequested);
                caption = localizer.GetCaption(MenuStrings.MessageCaption);

                XtraMessageBox.Show(msg, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            #region Net data access excution

            ProjectRepairer repairer = new ProjectRepairer(_app, this);
            repairer.Repair();

            // Both clean-up steps run even if one of them fails. A single combined alert covers
            // either failure.
            hs = NetObjUtil.ReleaseLockAll(Id, lockedIds, appId);
            bool ret = NetObjUpdater.ClearOpenDiagramList(appId, Id);
            if (Handshakes.Success != hs || !ret)
            {
                msg = localizer.GetCaption(MenuStrings.AlertCannotReleaseProject);
                caption = localizer.GetCaption(MenuStrings.MessageCaption);
                XtraMessageBox.Show(msg, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            #endregion
        }
        /// <summary>
        /// Overwrites the stored creation manager in the EntityManager collection of the active
        /// module, the same place ObjectCreationMgrFromDB reads from, so later reads see these
        /// counts.
        /// </summary>
        public bool UpdateCreationManager(ObjectCreationManager ocm)
        {
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, 
                AccessConfigService.AccessConfiguration.ActiveModule);
            return NetObjUtil.SendUpdateContent<ObjectCreationManager>(
                dbName,
                CollectionNames.EntityManager,
                ocm);
        }
        /// <summary>
        /// Persists project metadata to the DesignDB collection. It does not change the reference
        /// this object holds; UpdateProjectMeta does that.
        /// </summary>
        public bool UpdateProjectDB(ProjectDB pdb)
        {
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, 
                AccessConfigService.AccessConfiguration.ActiveModule);
            return NetObjUtil.SendUpdateContent<ProjectDB>(
                dbName,
                CollectionNames.DesignDB,
                pdb);
        }
        /// <summary>
        /// Only swaps the in-memory metadata reference without writing anything. Later getters use
        /// the new manager ids, but Id keeps its constructor value.
        /// </summary>
        public void UpdateProjectMeta(ProjectDB pdb)
        {
            _pdb = pdb;
        }
        /// <summary>
        /// Counts per entity and then per design. The first call for a pair stores 1 and each
        /// further call adds one, so two calls leave 2.
        /// </summary>
        public void IncreaseModifiedShareEntity(string designId, string entityId)
        {
            if (!_modifyCountsPerShareEntity.ContainsKey(entityId))
                _modifyCountsPerShareEntity.Add(entityId, new Dictionary<string, int>());

            Dictionary<string, int> modifyPerEntity = _modifyCountsPerShareEntity[entityId];
            if (!modifyPerEntity.ContainsKey(designId))
            {
                modifyPerEntity.Add(designId, 1);
                return;
            }

            int count = modifyPerEntity[designId];
            ++count;
            modifyPerEntity[designId] = count;
        }
        /// <summary>
        /// Missing entries are left alone, and a count never goes below zero. An entry that reaches
        /// zero stays in the map rather than being removed.
        /// </summary>
        public void DecreaseModifiedShareEntity(string designId, string entityId)
        {
            if (!_modifyCountsPerShareEntity.ContainsKey(entityId)) return;
            Dictionary<string, int> modifyPerEntity = _modifyCountsPerShareEntity[entityId];
            if (!modifyPerEntity.ContainsKey(designId)) return;
            int count = modifyPerEntity[designId];
            if (count == 0) return;
            --count;
            modifyPerEntity[designId] = count;
        }
        /// <summary>
        /// A design counts as having modified the entity only while its count is above zero. After
        /// one increase and one decrease the count is 0, so this returns false.
        /// </summary>
        public bool ModifiedShareEntity(string designId, string entityId)
        {
            if (!_modifyCountsPerShareEntity.ContainsKey(entityId)) return false;
            Dictionary<string, int> modifyPerEntity = _modifyCountsPerShareEntity[entityId];
            if (!modifyPerEntity.ContainsKey(designId)) return false;
            int count = modifyPerEntity[designId];
            return count > 0;
        }
        /// <summary>
        /// True as soon as any design holds a positive count for the entity. A design whose count
        /// was decremented back to zero does not count.
        /// </summary>
        public bool ModifiedShareEntity(string entityId)
        {
            if (_modifyCountsPerShareEntity.ContainsKey(entityId))
            {
                Dictionary<string, int> modifyPerEntity = _modifyCountsPerShareEntity[entityId];
                foreach (KeyValuePair<string, int> i in modifyPerEntity)
                {
                    int count = i.Value;
                    if (count > 0) return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Drops one design's count for the entity regardless of its value, while the entity's
        /// inner map stays even if it becomes empty.
        /// </summary>
        public void RmvModifiedShareEntity(string designId, string entityId)
        {
            if (!_modifyCountsPerShareEntity.ContainsKey(entityId)) return;
            Dictionary<string, int> modifyPerEntity = _modifyCountsPerShareEntity[entityId];
            if (modifyPerEntity.ContainsKey(designId))
                modifyPerEntity.Remove(designId);
        }
        /// <summary>
        /// Empties every inner map and then replaces the outer map with a fresh one, so tracking
        /// restarts from nothing.
        /// </summary>
        public void ClearModifiedShareEntityMgr()
        {
            List<string> ids = new List<string>(_modifyCountsPerShareEntity.Keys);
            foreach (string id in ids)
            {
                _modifyCountsPerShareEntity[id].Clear();
                _modifyCountsPerShareEntity[id] = null;
            }

            _modifyCountsPerShareEntity.Clear();
            _modifyCountsPerShareEntity = null;
            _modifyCountsPerShareEntity = new Dictionary<string, Dictionary<string, int>>();
        }
        #endregion

        #region  Private data memeber
        /// <summary>
        /// Current project metadata. Its manager ids steer every database lookup, and it is
        /// replaced only through UpdateProjectMeta.
        /// </summary>
        private ProjectDB _pdb;
        private IApp _app;
        /// <summary>
        /// Ids of designs registered as live in this project. The values are unused placeholders
        /// set to 0.
        /// </summary>
        private Dictionary<string, int> _liveDesignMap;
        /// <summary>
        /// Shared entity id mapped to design id mapped to a modification count that stays at zero
        /// or above.
        /// </summary>
        private Dictionary<string, Dictionary<string, int>> _modifyCountsPerShareEntity;
        #endregion
    }
}
