/*
 * Keeps two process-wide caches, keyed by diagram id, of the entity managers that belong to stored
 * design diagrams, so repeated lookups skip the database. NotLivedDiagramMgrs serves diagrams not
 * live in the current project: it reads the design document from the active module's database,
 * then loads its four managers from the Lemonade database. CvtyAndUsageMgrs caches only the
 * connectivity and usage pair, which the project resolves from the design documents. Entries stay
 * until the Clear methods or RemoveCacheManagers drop them, and nothing here synchronizes access
 * to the shared dictionaries.
 */
using NetDataPkg;
using MongoDB.Driver;
using Lemonade;
using CircuitDesignPackage;
using System.Collections.Generic;
using global::System;
using System.Linq;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Network;
using AccessConfigService;
using CommPackage;

namespace CircuitDesignPresentor
{
    /// <summary>
    /// 缓存可重用的设计图的数据库管理器或者说是文档
    /// </summary>
    public static class CachedFinder
    {
        /// <summary>
        /// Full four-manager sets, filled only by NotLivedDiagramMgrs once every manager has been
        /// found.
        /// </summary>
        private static Dictionary<string, CacheDiagramManagers> _cacheDiagramMgrs;
        /// <summary>
        /// Connectivity/usage pairs with their design document, filled only by CvtyAndUsageMgrs.
        /// </summary>
        private static Dictionary<string, CacheCvtyAndUsageManagers> _cacheCvtyAndUsageMgrs;
        static CachedFinder()
        {
            _cacheDiagramMgrs = new Dictionary<string, CacheDiagramManagers>();
            _cacheCvtyAndUsageMgrs = new Dictionary<string, CacheCvtyAndUsageManagers>();
        }   

        /// <summary>
        /// 返回还没有存活的图纸文档
        /// </summary>
        public static Dictionary<string, CacheDiagramManagers> NotLivedDiagramMgrs(ICircuitDesign design, IEnumerable<string> diagramIds)
        {            
            // Used as a set of ids that need a database read; the int values are ignored. Ids must
            // be distinct, because a repeated id makes Add here or on found throw.
            Dictionary<string, int> notInProjKeys = new Dictionary<string, int>();
            Dictionary<string, CacheDiagramManagers> found = new Dictionary<string, CacheDiagramManagers>();
            foreach (string notLivedId in diagramIds)
            {
                // A diagram that is live in the project is skipped entirely, not even served from
                // cache; with a null design nothing counts as live.
                if (design!=null&&design.Project.ContainsLiveDesign(notLivedId))
                {
                    continue;
                }
                if (_cacheDiagramMgrs.ContainsKey(notLivedId))
                {
                    found.Add(notLivedId, _cacheDiagramMgrs[notLivedId]);
                    continue;
                }
                notInProjKeys.Add(notLivedId, 0);
            }
            // When every id was live or cached, no database query is made.
            if (notInProjKeys.Count ==0) 
                return found;
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
            // One batched read for all missing design documents; ids with no document are simply
            // absent from the result.
            Dictionary<string, DesignDB> documents = NetObjGetter.FindDocuments<DesignDB>(dbName, CollectionNames.Design, notInProjKeys.Keys);
            foreach (KeyValuePair<string, DesignDB> var in documents)
            {                
                CacheDiagramManagers manager = DiagramMgrs(var.Value);                
                // A null manager means the document's managers could not all be loaded, so nothing
                // is cached and the next call tries again.
                if (manager != null)
                {                    
                    _cacheDiagramMgrs.Add(var.Key, manager);
                    found.Add(var.Key, manager);
                }
            }
            return found;
        }
        private static CacheDiagramManagers DiagramMgrs(DesignDB d)
        {
            if (d == null) return null;
            CacheDiagramManagers mgrs = new CacheDiagramManagers();
            // The list order fixes the mapping below: index 0 feeds Schms, 1 Cvtys, 2 Usages and 3
            // Models.
            List<string> mgrIds = new List<string>() { d.SchematicConnMgrId,
                                                       d.EntityConnMgrId,
                                                       d.DesignUsageMgrId,
                                                       d.EntityMgrId};
            // The managers live in the Lemonade module's database, not in the active module's
            // database that holds the design document.
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Lemonade.ToString());

            Dictionary<string, EntityManager> managers = NetObjGetter.FindDocuments<EntityManager>(dbName, CollectionNames.Entity, mgrIds);
            // Anything other than four results leaves the set incomplete, and returning null keeps
            // a partial entry out of the cache.
            if (managers.Count != 4) return null;
            mgrs.Meta = d;
            mgrs.Schms = managers[mgrIds[0]];
            mgrs.Cvtys = managers[mgrIds[1]];
            mgrs.Usages = managers[mgrIds[2]];
            mgrs.Models = managers[mgrIds[3]];

            return mgrs;
        }

        public static Dictionary<string, Pair<EntityManager, EntityManager>> CvtyAndUsageMgrs
            (IProject p, IEnumerable<string> diagramIds)
        {
            Dictionary<string, DesignDB> documents = new Dictionary<string, DesignDB>();
            Dictionary<string, int> notCached = new Dictionary<string, int>();
            Dictionary<string, Pair<EntityManager, EntityManager>> rtn
                = new Dictionary<string, Pair<EntityManager, EntityManager>>();
            // An empty or null id list returns an empty result before touching the cache or the
            // database.
            if (diagramIds == null || diagramIds.Count() == 0)
                return rtn;
            foreach (string var in diagramIds)
            {
                if (!_cacheCvtyAndUsageMgrs.ContainsKey(var))
                    notCached.Add(var, 0);
            }
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
            Dictionary<string, DesignDB> metas = NetObjGetter.FindDocuments<DesignDB>(dbName, CollectionNames.Design, notCached.Keys);
            if (metas != null && metas.Count > 0)
            {
                // The project resolves the pairs from the fetched documents; p is only
                // dereferenced when at least one document was found.
                Dictionary<string, Pair<EntityManager, EntityManager>> find = p.FindEntityConnAndUsageMgrPairs(metas, notCached.Keys);
                foreach (KeyValuePair<string, Pair<EntityManager, EntityManager>> item in find)
                {
                    // The checks against the cache and against metas keep Add from throwing and
                    // guarantee every cached entry has its design document.
                    if (_cacheCvtyAndUsageMgrs.ContainsKey(item.Key))
                        continue;
                    if (!metas.ContainsKey(item.Key))
                        continue;
                    CacheCvtyAndUsageManagers mgr = new CacheCvtyAndUsageManagers()
                    {
                        Meta = metas[item.Key],
                        Cvtys = item.Value.FirstItem,
                        Usages = item.Value.SecondItem
                    };
                    _cacheCvtyAndUsageMgrs.Add(item.Key, mgr);
                }
            }
            // The result follows the caller's order and omits ids that could not be resolved, so
            // callers must not assume one entry per requested id.
            foreach (string var in diagramIds)
            {
                if (!_cacheCvtyAndUsageMgrs.ContainsKey(var))
                    continue;
                rtn.Add(var, new Pair<EntityManager, EntityManager>(_cacheCvtyAndUsageMgrs[var].Cvtys, _cacheCvtyAndUsageMgrs[var].Usages));
            }
            return rtn;
        }

        public static void ClearDiagramManagers()
        {
            _cacheDiagramMgrs.Clear();
        }

        public static void ClearCvtyAndUsageManagers()
        {
            _cacheCvtyAndUsageMgrs.Clear();
        }

        /// <summary>
        /// Drops an id from both caches at once; ids that are not cached are ignored.
        /// </summary>
        public static void RemoveCacheManagers(IEnumerable<string> diagramIds)
        {
            foreach (string id in diagramIds)
            {
                _cacheDiagramMgrs.Remove(id);
                _cacheCvtyAndUsageMgrs.Remove(id);
            }
        }
    }
}
