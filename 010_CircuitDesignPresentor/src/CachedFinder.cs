/*
 * Keeps static caches of per-diagram entity managers loaded from the database, keyed by diagram
 * id. NotLivedDiagramMgrs returns the four managers of each diagram not open as a live design and
 * fetches only the ids missing from its cache. CvtyAndUsageMgrs does the same for connectivity and
 * usage manager pairs, which the project resolves. An entry is never reloaded once cached; only
 * the Clear methods and RemoveCacheManagers drop entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Network;
using CommPackage;
using Lemonade;
using NetDataPkg;

namespace CircuitDesignPresentor {
	public static class CachedFinder {
		static CachedFinder() {
			_cacheDiagramMgrs = new Dictionary<string, CacheDiagramManagers>();
			_cacheCvtyAndUsageMgrs = new Dictionary<string, CacheCvtyAndUsageManagers>();
		}

		public static Dictionary<string, CacheDiagramManagers> NotLivedDiagramMgrs(ICircuitDesign design, IEnumerable<string> diagramIds) {
			// This serves as a set of ids to fetch; the int values are unused.
			var findDiagramIds = new Dictionary<string, int>();
			var result = new Dictionary<string, CacheDiagramManagers>();

			foreach (string id in diagramIds) {
				// Live designs are skipped entirely, neither served from the cache nor fetched; a
				// null design turns this check off.
				if ((design != null) && design.Project.ContainsLiveDesign(id))
					continue;

				if (_cacheDiagramMgrs.ContainsKey(id))
					result.Add(id, _cacheDiagramMgrs[id]);
				else
					findDiagramIds.Add(id, 0);
			}

			if (findDiagramIds.Count == 0)
				return result;

			Dictionary<string, DesignDB> dgInfos = NetObjGetter.FindDocuments<DesignDB>(Tables.DiagramDB, findDiagramIds.Keys, Apps.Design.ToString());
			foreach (var info in dgInfos) {
				CacheDiagramManagers cacheMgrs = DiagramMgrs(info.Value);
				// A diagram whose managers can't all be loaded is neither cached nor returned, so
				// the next call tries it again.
				if (cacheMgrs != null) {
					_cacheDiagramMgrs.Add(info.Key, cacheMgrs);
					result.Add(info.Key, cacheMgrs);
				}
			}

			return result;
		}
		
		private static CacheDiagramManagers DiagramMgrs(DesignDB d) {
			if (d == null)
				return null;

			var cacheMgrs = new CacheDiagramManagers();
			var findDts = new List<string>() { d.SchematicConnMgrId, d.EntityConnMgrId, d.DesignUsageMgrId, d.EntityMgrId };
			Dictionary<string, EntityManager> mgrs = NetObjGetter.FindDocuments<EntityManager>(Tables.ConnectivityManager, findDts, Apps.Design.ToString());
			if (mgrs == null)
				return null;

			// All four ids must resolve. If two manager ids were equal, the result keyed by id
			// would hold only three entries and the diagram would be rejected.
			if (mgrs.Count != 4)
				return null;

			cacheMgrs.Meta = d;
			cacheMgrs.Schms = mgrs[findDts[0]];
			cacheMgrs.Cvtys = mgrs[findDts[1]];
			cacheMgrs.Usages = mgrs[findDts[2]];
			cacheMgrs.Models = mgrs[findDts[3]];

			return cacheMgrs;
		}

		public static Dictionary<string, Pair<EntityManager,EntityManager>> CvtyAndUsageMgrs(IProject p, IEnumerable<string> diagramIds) {
			var CacheGetInfo = new Dictionary<string, DesignDB>();
			var DBFindList = new Dictionary<string, int>();
			var result = new Dictionary<string, Pair<EntityManager, EntityManager>>();

			if ((diagramIds == null) || (diagramIds.Count() == 0))
				return result;

			foreach (string s in diagramIds) {
				string id = s;
				if (!_cacheCvtyAndUsageMgrs.ContainsKey(id))
					DBFindList.Add(id, 0);
			}

			Dictionary<string, DesignDB> dts = NetObjGetter.FindDocuments<DesignDB>(Tables.DiagramDB, DBFindList.Keys, Apps.Design.ToString());

			if ((dts != null) && (dts.Count > 0)) {
				Dictionary<string, Pair<EntityManager, EntityManager>> mgrs = p.FindEntityConnAndUsageMgrPairs(dts, DBFindList.Keys);

				foreach (KeyValuePair<string, Pair<EntityManager, EntityManager>> mgrPair in mgrs) {
					// Cached entries are kept as they are. Pairs for ids with no fetched DesignDB
					// are dropped, because the cache entry needs that record as its Meta.
					if (_cacheCvtyAndUsageMgrs.ContainsKey(mgrPair.Key))
						continue;

					if (!dts.ContainsKey(mgrPair.Key)) {
						continue;
					}

					var cacheMgrs = new CacheCvtyAndUsageManagers() { Meta = dts[mgrPair.Key], Cvtys = mgrPair.Value.FirstItem, Usages = mgrPair.Value.SecondItem };
					_cacheCvtyAndUsageMgrs.Add(mgrPair.Key, cacheMgrs);
				}
			}

			// The result is read from the cache, so an id that couldn't be resolved is left out
			// rather than mapped to null.
			foreach (string s in diagramIds) {
				string id = s;
				if (!_cacheCvtyAndUsageMgrs.ContainsKey(id))
					continue;

				result.Add(id, new Pair<EntityManager,EntityManager>(_cacheCvtyAndUsageMgrs[id].Cvtys, _cacheCvtyAndUsageMgrs[id].Usages));
			}

			return result;
		}

		public static void ClearDiagramManagers() {
			_cacheDiagramMgrs.Clear();
		}
		public static void ClearCvtyAndUsageManagers() {
			_cacheCvtyAndUsageMgrs.Clear();
		}
		public static void RemoveCacheManagers(IEnumerable<string> diagramIds) {
			// Drops each id from both caches; Dictionary.Remove ignores ids that are not present.
			foreach (string id in diagramIds) {
				_cacheDiagramMgrs.Remove(id);
				_cacheCvtyAndUsageMgrs.Remove(id);
			}
		}

		private static Dictionary<string, CacheDiagramManagers> _cacheDiagramMgrs;
		private static Dictionary<string, CacheCvtyAndUsageManagers> _cacheCvtyAndUsageMgrs;
	}
}
