/*
 * SmallDesign and SmallProject are test doubles that point at each other. SmallProject.AddDesign
 * builds a design with a back reference to its project and registers it under its id in Live.
 * After that, FindLiveDesign, LiveDesigns, LiveDesignIds, ContainsLiveDesign and EmptyLiveDesign
 * all see it. Each design holds a Design document over a new DesignDB, and tests fill that
 * document's managers directly before handing the design to a query. Settable members are plain
 * auto-properties that stay null unless a test assigns them. Members that would need the
 * application, the database or the undo history throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Setting;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;

namespace CADvizor.Tests.CircuitDesign
{
    // A small design and project for the queries that take an ICircuitDesign: only what the
    // queries read is held; everything else throws, so a query that reaches further shows up.
    internal sealed class SmallDesign : ICircuitDesign
    {
        /// <summary>
        /// Only Id, Project, CDocument, Sheet and RemovedEntities get values here. SymDocument,
        /// Presentor, ObjectTree, CreatedEntities, the other managers and every dictionary stay
        /// null until a test sets them, so a query that reads one of them meets null rather than an
        /// empty object.
        /// </summary>
        public SmallDesign(string id, SmallProject project)
        {
            Id = id;
            Project = project;
            // The Design wraps an empty DesignDB. StoredCodeTests reaches its SchematicConnMgr,
            // EntityConnMgr and EntityMgr through CDocument and adds entities there before calling
            // FindQueries.
            CDocument = new Design(new DesignDB());
            Sheet = new CircuitSheet();
            RemovedEntities = new EntityManager();
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public Design CDocument { get; set; }
        public SymbolDocument SymDocument { get; set; }
        public CircuitSheet Sheet { get; set; }
        public ICadPresentor Presentor { get; set; }
        public IDesignTree ObjectTree { get; set; }
        public IProject Project { get; set; }
        /// <summary>
        /// App and ActionManager throw on every read rather than returning null, so a query that
        /// reaches for the application or the undo history fails at that point.
        /// </summary>
        public IApp App { get { throw new NotSupportedException(); } }
        public ActionManager ActionManager { get { throw new NotSupportedException(); } }
        public EntityManager RemovedEntities { get; set; }
        public EntityManager CreatedEntities { get; set; }
        public EntityManager SharedPinNumberMgr { get; set; }
        public EntityManager ObjectEditNameMgr { get; set; }
        public bool UpdateCreationPinCount(string entityId, int count) { throw new NotSupportedException(); }
        public void SetPinContainer(ICircuitEntity ent) { throw new NotSupportedException(); }
        public string PinNameAndIncreaseCount(string entityId) { throw new NotSupportedException(); }
        /// <summary>
        /// BatchActionPool is getter-only and initialised once per design, so every read returns
        /// the same instance.
        /// </summary>
        public BatchActions BatchActionPool { get; } = new BatchActions();
        public Dictionary<string, string> MinDistSegmentIdPerWireSchm { get; set; }
        public Dictionary<string, int> RemovedSharedConductorEntityIds { get; set; }
        public Dictionary<string, int> FirstCreationThenConvertSharedIds { get; set; }
        public Dictionary<string, string> ExecuteIds { get; set; }
        public bool NeedToRegenDesignTreeDirty { get; set; }
        public bool NeedToRegenShareTreeDirty { get; set; }
        public bool NeedToRefreshShareTreeDirty { get; set; }
        public bool NeedToRefreshRequestTreeDirty { get; set; }
        public bool EnableSaveDirty { get; set; }
        public bool EnforceSaveDirty { get; set; }
        public bool ReadOnly { get; set; }
        public bool SetDiagramReportManager(string managerKey, string appId) { throw new NotSupportedException(); }
        public bool SetDiagramReportManager(CircuitDesignPackage.Report.ReportFactory cacheFactory, string appId) { throw new NotSupportedException(); }
        public ICircuitDesign Copy() { throw new NotSupportedException(); }
    }

    internal sealed class SmallProject : IProject
    {
        /// <summary>
        /// Live holds every design made by AddDesign, keyed by design id; all the live-design
        /// members of the project read from it.
        /// </summary>
        public readonly Dictionary<string, ICircuitDesign> Live = new Dictionary<string, ICircuitDesign>();

        /// <summary>
        /// Both memory-side share managers and ShareConnMgrFromDB start as empty managers, while
        /// ShareEntityMgrFromDB throws. Both creation managers come from
        /// ObjectCreationManager.DefaultManager, one for each of the two arguments.
        /// </summary>
        public SmallProject()
        {
            ShareEntityMgrFromMemory = new EntityManager();
            ShareConnMgrFromMemory = new EntityManager();
            ShareConnMgrFromDB = new EntityManager();
            ObjectCreationMgrFromMemory = ObjectCreationManager.DefaultManager("memory");
            ObjectCreationMgrFromDB = ObjectCreationManager.DefaultManager("db");
        }

        /// <summary>
        /// Ids must be distinct within one project, because Dictionary.Add throws ArgumentException
        /// on a repeat; calling AddDesign("d") twice fails on the second call. The design is built
        /// before it is registered, so it already points back at this project.
        /// </summary>
        public SmallDesign AddDesign(string id)
        {
            var d = new SmallDesign(id, this);
            Live.Add(id, d);
            return d;
        }

        public IApp App { get { throw new NotSupportedException(); } }
        public ICircuitDesign ActiveDesign { get; set; }
        public EntityManager ShareEntityMgrFromDB { get { throw new NotSupportedException(); } }
        public EntityManager ShareConnMgrFromDB { get; set; }
        public EntityManager HarnessCodeMgrFromDB { get { throw new NotSupportedException(); } }
        public EntityManager HarnessCodeMgrFromDBMFG { get { throw new NotSupportedException(); } }
        public EntityManager OptionMgrFromDB { get { throw new NotSupportedException(); } }
        public ObjectCreationManager ObjectCreationMgrFromDB { get; set; }
        public EntityManager ShareEntityMgrFromMemory { get; set; }
        public EntityManager ShareConnMgrFromMemory { get; set; }
        public ObjectCreationManager ObjectCreationMgrFromMemory { get; set; }
        public ObjectCreationInfo CreationInfoFromDB(int mainType, int subType = -1) { throw new NotSupportedException(); }
        public IShareTree ShareTree { get; set; }
        public ProjectDB PDB { get { throw new NotSupportedException(); } }
        public EntityManager GetOptionMgrFromDB(string module) { throw new NotSupportedException(); }
        /// <summary>
        /// Every SmallProject reports the same Id, "project".
        /// </summary>
        public string Id { get { return "project"; } }
        /// <summary>
        /// AddLiveDesign and RmvLiveDesign throw, so designs join Live only through AddDesign and
        /// are never taken out.
        /// </summary>
        public bool AddLiveDesign(string id) { throw new NotSupportedException(); }
        public bool RmvLiveDesign(string id) { throw new NotSupportedException(); }
        /// <summary>
        /// EmptyLiveDesign is true until the first AddDesign and false from then on.
        /// </summary>
        public bool EmptyLiveDesign { get { return Live.Count == 0; } }
        public string NameByCreationCount(int mainType, int subType, string parentName = "") { throw new NotSupportedException(); }
        public string PinName(int numOfPinCreated) { throw new NotSupportedException(); }
        public bool UpdateCreationCount(int mainType, int subType = -1) { throw new NotSupportedException(); }
        public bool UpdatePinCreationCount(string entityId, int count) { throw new NotSupportedException(); }
        public bool UpdateCreationManager(ObjectCreationManager ocm) { throw new NotSupportedException(); }
        public bool UpdateProjectDB(ProjectDB pdb) { throw new NotSupportedException(); }
        public void UpdateProjectMeta(ProjectDB pdb) { throw new NotSupportedException(); }
        public PinManager FindPinManager(string entityId, bool createNewIfNone = true) { throw new NotSupportedException(); }
        public bool UpdatePinManagers(IEnumerable<PinManager> pms) { throw new NotSupportedException(); }
        public bool ContainsPinManager(string entityId) { throw new NotSupportedException(); }
        public bool RmvPinManager(string entityId) { throw new NotSupportedException(); }
        public bool AddNames(string designId, List<EntityPack> entities, Dictionary<string, int> inlineMap) { throw new NotSupportedException(); }
        public bool RmvNames(List<EntityPack> entities) { throw new NotSupportedException(); }
        public bool RmvNames(ObjectCreationManager ocm, List<EntityPack> entities) { throw new NotSupportedException(); }
        public bool ContainsName(string name, int mainType, int subType = -1) { throw new NotSupportedException(); }
        public int CreationCount(int mainType, int subType = -1) { throw new NotSupportedException(); }
        public string DesignName(string designId) { throw new NotSupportedException(); }
        public DesignDB FindDesignMetaFromDB(string id) { throw new NotSupportedException(); }
        public Dictionary<string, DesignDB> FindDesigns() { throw new NotSupportedException(); }
        public Dictionary<string, DesignDB> FindDesigns(IEnumerable<string> ids) { throw new NotSupportedException(); }
        /// <summary>
        /// An unknown id gives null, not an exception; after AddDesign("d"), FindLiveDesign("x")
        /// returns null.
        /// </summary>
        public ICircuitDesign FindLiveDesign(string id) { return Live.TryGetValue(id, out var d) ? d : null; }
        public EntityManager FindMgrFromDB(string id) { throw new NotSupportedException(); }
        public Dictionary<string, Pair<EntityManager, EntityManager>> FindEntityConnAndUsageMgrPairs(IEnumerable<string> diagramIds) { throw new NotSupportedException(); }
        public Dictionary<string, Pair<EntityManager, EntityManager>> FindEntityConnAndUsageMgrPairsCached(IEnumerable<string> diagramIds) { throw new NotSupportedException(); }
        public Dictionary<string, Pair<EntityManager, EntityManager>> FindEntityConnAndUsageMgrPairs(Dictionary<string, DesignDB> designMap, IEnumerable<string> diagramIds) { throw new NotSupportedException(); }
        /// <summary>
        /// LiveDesignIds and LiveDesigns return the dictionary's own key and value collections, not
        /// copies, so designs added later show up through a collection taken earlier.
        /// </summary>
        public IEnumerable<string> LiveDesignIds { get { return Live.Keys; } }
        public IEnumerable<ICircuitDesign> LiveDesigns { get { return Live.Values; } }
        public bool ContainsLiveDesign(string designId) { return Live.ContainsKey(designId); }
        public void Repair(string appID) { throw new NotSupportedException(); }
        public void IncreaseModifiedShareEntity(string designId, string entityId) { throw new NotSupportedException(); }
        public void DecreaseModifiedShareEntity(string designId, string entityId) { throw new NotSupportedException(); }
        public bool ModifiedShareEntity(string designId, string entityId) { throw new NotSupportedException(); }
        public bool ModifiedShareEntity(string entityId) { throw new NotSupportedException(); }
        public void RmvModifiedShareEntity(string designId, string entityId) { throw new NotSupportedException(); }
        public void ClearModifiedShareEntityMgr() { throw new NotSupportedException(); }
        public ProjectSetting Setting { get; set; }
        public CircuitDesignPackage.Report.ReportFactory CacheReportFactory { get; set; }
        public bool UpdatedCodeManagerFlag { get; set; }
        public bool ReadOnly { get; set; }
    }
}
