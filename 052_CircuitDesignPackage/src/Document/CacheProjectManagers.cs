/*
 * Holds in-memory caches of entity managers for a project, a diagram, its connectivity and usages,
 * and symbol libraries. CacheProjectManager moves the project's shared connection, entity and
 * object-creation managers from the project's database slots to its memory slots. The IProject
 * constructor copies the database set, Set writes it into the memory set, and FromMemory reads the
 * memory set back. Its Updated members collect changed shared connections and pin managers, and
 * they start empty on every instance.
 */
using CircuitDesignPackage.Manager;
using System.Collections.Generic;
using MongoRepository;
using CircuitDesignPackage.Connectivity;

namespace CircuitDesignPackage.Document
{
    public class CacheProjectManager
    {
        public CacheProjectManager()
        {
            ShareConnMgr = new EntityManager();
            EntityMgr = new EntityManager();
            ObjectCreationMgr = new ObjectCreationManager();

            UpdatedShareConnMgr = new EntityManager();
            UpdatedSharePinMgrMap = new Dictionary<string, PinManager>();
        }

        /// <summary>
        /// Runs the parameterless constructor first so the Updated caches exist, then replaces the
        /// three managers with the project's database copies, any of which may be null.
        /// </summary>
        public CacheProjectManager(IProject p)
             : this()
        {
            ShareConnMgr = p.ShareConnMgrFromDB;
            EntityMgr = p.ShareEntityMgrFromDB;
            ObjectCreationMgr = p.ObjectCreationMgrFromDB;
        }

        /// <summary>
        /// True only when all three managers are present, so a project whose database slots were
        /// empty reports false.
        /// </summary>
        public bool Exists()
        {
            if (ShareConnMgr != null && EntityMgr != null && ObjectCreationMgr != null)
                return true;
            return false;
        }

        public void Set(IProject p)
        {
            p.ShareConnMgrFromMemory = this.ShareConnMgr;
            p.ShareEntityMgrFromMemory = this.EntityMgr;
            p.ObjectCreationMgrFromMemory = this.ObjectCreationMgr;
        }

        public EntityManager ShareConnMgr { get; set; }
        public EntityManager EntityMgr { get; set; }
        public ObjectCreationManager ObjectCreationMgr { get; set; }
        public ProjectDB ProjectDB { get; set; }

        public EntityManager UpdatedShareConnMgr { get; set; }
        public Dictionary<string, PinManager> UpdatedSharePinMgrMap { get; set; }

        /// <summary>
        /// Returns null for a null project; otherwise the Updated caches of the result start empty.
        /// </summary>
        public static CacheProjectManager FromMemory(IProject p)
        {
            if (p == null) return null;

            CacheProjectManager cpm = new CacheProjectManager();
            cpm.ShareConnMgr = p.ShareConnMgrFromMemory;
            cpm.EntityMgr = p.ShareEntityMgrFromMemory;
            cpm.ObjectCreationMgr = p.ObjectCreationMgrFromMemory;

            return cpm;
        }

        /// <summary>
        /// A null manager is ignored. The first manager added for an Id is kept, and a later one
        /// with the same Id is dropped.
        /// </summary>
        public void SetPinMgr(PinManager pm)
        {
            if (pm == null) return;
            if (UpdatedSharePinMgrMap.ContainsKey(pm.Id)) return;
            UpdatedSharePinMgrMap.Add(pm.Id, pm);
        }

        public bool ExistPinMgr(string entityId)
        {
            if (string.IsNullOrEmpty(entityId)) return false;
            if (!UpdatedSharePinMgrMap.ContainsKey(entityId)) return false;
            return true;
        }
    }

    public class CacheDiagramManagers
    {
        public CacheDiagramManagers()
        {
            // RevisionNumber holds -1 until a caller assigns a value.
            RevisionNumber = -1;
        }

        public DesignDB Meta { get; set; }
        public EntityManager Schms { get; set; }
        public EntityManager Cvtys { get; set; }
        public EntityManager Usages { get; set; }
        public EntityManager Models { get; set; }

        public int RevisionNumber { get; set; }
    }

    public class CacheCvtyAndUsageManagers
    {
        public CacheCvtyAndUsageManagers()
        {

        }

        public DesignDB Meta { get; set; }
        public EntityManager Cvtys { get; set; }
        public EntityManager Usages { get; set; }
    }

    public class CacheSymbolLinkManagers
    {
        public CacheSymbolLinkManagers()
        {
            LibToSymbolIds = new Dictionary<string, List<string>>();
            SymbolMap = new Dictionary<string, ZenbeNex.BasicFigureContainer>();
            SymbolRevisionMap = new Dictionary<string, NetDataPkg.DrawingRevision>();
        }

        /// <summary>
        /// Returns the first symbol id listed for the library, or an empty string when the id is
        /// empty, unknown or maps to an empty list.
        /// </summary>
        public string FindSymbolFirstId(string libraryId)
        {
            if (string.IsNullOrEmpty(libraryId))
                return string.Empty;

            if (!LibToSymbolIds.ContainsKey(libraryId))
                return string.Empty;

            List<string> ids = LibToSymbolIds[libraryId];

            if (ids.Count == 0)
                return string.Empty;

            return ids[0];
        }

        /// <summary>
        /// Returns the LastNumber of the symbol's drawing revision, or 0 when the id is empty or
        /// has no revision entry.
        /// </summary>
        public int FindRevision(string symbolId)
        {
            if (string.IsNullOrEmpty(symbolId))
                return 0;

            if (!SymbolRevisionMap.ContainsKey(symbolId))
                return 0;

            NetDataPkg.DrawingRevision rev = SymbolRevisionMap[symbolId];

            return rev.LastNumber;
        }

        public Dictionary<string, List<string>> LibToSymbolIds { get; set; }
        public Dictionary<string, ZenbeNex.BasicFigureContainer> SymbolMap { get; set; }
        public Dictionary<string, NetDataPkg.DrawingRevision> SymbolRevisionMap { get; set; }
    }
}
