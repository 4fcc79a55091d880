/*
 * Keeps a local copy of server data in two NHibernate databases, "CacheDB" and "RevisionCacheDB",
 * under the user's application-data folder. That copy holds wires, connectors, drawing blobs,
 * color codes and revision bookkeeping rows, and an in-memory map of per-diagram entity managers
 * sits alongside it. UpdateLibraryFromServer drives syncing. When its marker row is absent it
 * recreates the schema and downloads everything; otherwise, on request, it compares server
 * revision numbers with the local CRefresh and CDrawingRefresh rows and fetches only items that
 * were added or changed. Readers get sessions through GetDatabase, read an entity at a given
 * revision with FindEntityOne and refresh a single item with UpdateOne. The diagram-manager
 * lookups join drawing revisions and design metadata from the middleware with the shared map, and
 * reload a diagram's four managers when its revision number has moved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lemonade;
// using Lemonade.Utility; (no file declares this namespace)
using CircuitDesignPackage.Document;
using NetDataPkg;
using NetDataAccess;
using CommPackage;
using AccessConfigService;
using CacheDB;
using CircuitDesignPresentor.Network;
using System.Diagnostics;

namespace CircuitDesignPresentor
{
    /// <summary>
    /// All state is static and shared by every caller: one session provider, open sessions keyed by
    /// database name, and the diagram-manager map.
    /// </summary>
    public static class LocalCacheDB
    {
        #region static property
        /// <summary>
        /// Created lazily by the first Connect and reused for every later session and for
        /// CloseSession.
        /// </summary>
        private static SessionProvider _sp;
        /// <summary>
        /// Open sessions keyed by database name; Connect adds to it, and only a successful
        /// CloseSession removes from it.
        /// </summary>
        private static Dictionary<string, NHibernate.ISession> _ss;
        /// <summary>
        /// Diagram id to its cached managers and metadata; FindDiagramMgrsMap empties it at the
        /// start of each call.
        /// </summary>
        private static Dictionary<String, CacheDiagramManagers> _cacheDiagramMgrsMap;
        /// <summary>
        /// Id of the CRefresh marker row that CreateLibraryFirst writes; when
        /// UpdateLibraryFromServer finds it, the schema and the first download are taken as done.
        /// </summary>
        private static string UpdateTableSchemaDirtyID;
        /// <summary>
        /// Recomputed from the marker row on every UpdateLibraryFromServer call.
        /// </summary>
        private static bool _requireCreateNew = true;
        #endregion
        #region static construct
        static LocalCacheDB()
        {
            _cacheDiagramMgrsMap = new Dictionary<string, CacheDiagramManagers>();
            _ss = new Dictionary<string, NHibernate.ISession>();
            UpdateTableSchemaDirtyID = "D";
        }
        #endregion
        #region static methods
        public static NHibernate.ISession GetDatabase() { return GetDatabase("CacheDB"); }
        public static NHibernate.ISession GetRevDatabase() { return GetDatabase("RevisionCacheDB"); }
        /// <summary>
        /// Opens the session on first request without creating the schema; returns null for an
        /// empty name or when no session got registered.
        /// </summary>
        private static NHibernate.ISession GetDatabase(string dbName)
        {
            if (string.IsNullOrEmpty(dbName)) return null;
            if (_ss.ContainsKey(dbName)) return _ss[dbName];
            Connect(dbName, false);
            if (_ss.ContainsKey(dbName)) return _ss[dbName];
            return null;
        }

        /// <summary>
        /// Returns null when the revision or metadata fetch fails; diagrams whose managers came
        /// back null (deleted drawings) get no pair.
        /// </summary>
        public static Dictionary<string, Pair<EntityManager, EntityManager>> FindEntityConnAndUsageMgrPairs(IProject p, IEnumerable<string> unOpenedDiagramIds)
        {
            var m = FindDiagramMgrsMap(p, unOpenedDiagramIds);
            if (m == null) return null;
            var pairs = new Dictionary<string, Pair<EntityManager, EntityManager>>();
            foreach (var kv in m) { if (kv.Value == null) continue; pairs.Add(kv.Key, new Pair<EntityManager, EntityManager>(kv.Value.Cvtys, kv.Value.Usages)); }
            return pairs;
        }
        /// <summary>
        /// Builds diagram id to managers for the diagrams not open live in the project, using one
        /// revision query and one metadata lookup for all of them.
        /// </summary>
        public static Dictionary<string, CacheDiagramManagers> FindDiagramMgrsMap(IProject p, IEnumerable<string> diagramIds)
        {
            // Because the shared map is emptied first, every entry it holds afterwards was loaded
            // during this call.
            _cacheDiagramMgrsMap.Clear();
            var rmap = FindDrawingRevMap(p, diagramIds);
            if (rmap == null) return null;
            var meta = FindDesignMetaMap(p, diagramIds);
            if (meta == null) return null;
            var mmap = new Dictionary<string, CacheDiagramManagers>();
            CacheDiagramManagers mgrs;
            foreach (var kv in rmap)
            {
                // The revision value is null when the server sent no revision for that id;
                // FindDiagramMgrs treats that as revision 0.
                mgrs = FindDiagramMgrs(p, kv.Value, meta[kv.Key]);
                mmap.Add(kv.Key, mgrs);
            }
            return mmap;
        }

        /// <summary>
        /// Every drawing not open in the project gets a key up front with a null value. The
        /// server's revision later replaces that null value. Values that
        /// were not preset end up under new ids.
        /// </summary>
        private static Dictionary<string, DrawingRevision> FindDrawingRevMap(IProject p, IEnumerable<string> diagramIds)
        {
            const int tableDwgRev = 26;
            var map = new Dictionary<string, DrawingRevision>();
            List<NetQuery> queries = new List<NetQuery>();
            foreach (var id in diagramIds)
            {
                // Diagrams already open as live designs are skipped, so they never appear in the
                // returned map.
                if (p.ContainsLiveDesign(id)) continue;
                map.Add(id, null);
                queries.Add(NetQuery.ReadQueryOne(tableDwgRev, id));
            }
            NetMessage req = new NetMessage(AccessConfiguration.User, Apps.App2.ToString());
            req.Queries.AddRange(queries);
            NetMessage rep = PersistentNetwork.SendToMiddleware(req);
            // Any improper reply makes the whole lookup fail with null rather than return partial
            // revisions.
            if (!rep.ProperMsg()) return null;
            foreach (var query in rep.Queries)
            {
                foreach (var rev in query.DrawingRevs)
                {
                    map[rev.Id] = rev;
                }
            }
            return map;
        }

        /// <summary>
        /// Collects design metadata for ids not open live, taking it from the shared map where
        /// possible and fetching the rest from the design table in one call.
        /// </summary>
        private static Dictionary<string, DesignDB> FindDesignMetaMap(IProject p, IEnumerable<string> ids)
        {
            var map = new Dictionary<string, DesignDB>();
            // The session itself is not used below; a null session makes the lookup return null.
            var _session = GetDatabase();
            if (_session == null) return null;
            Dictionary<string, int> notFound = new Dictionary<string, int>();
            foreach (var id in ids)
            {
                if (p.ContainsLiveDesign(id)) continue;
                if (_cacheDiagramMgrsMap.ContainsKey(id)) map.Add(id, _cacheDiagramMgrsMap[id].Meta);
                else notFound.Add(id, 0);
            }
            // No network call is made when every id was served from the map.
            if (notFound.Count == 0) return map;

            var m2 = NetObjGetter.FindDocuments<DesignDB>(Tables._DESIGN, notFound.Keys, Apps.App2.ToString());
            if (m2 == null) return null;
            foreach (var kv in m2)
            {
                map.Add(kv.Key, kv.Value);
                // Fetched metadata is also stored in the map, creating an entry that holds only
                // Meta when none exists yet.
                if (_cacheDiagramMgrsMap.ContainsKey(kv.Key)) _cacheDiagramMgrsMap[kv.Key].Meta = kv.Value;
                else _cacheDiagramMgrsMap.Add(kv.Key, new CacheDiagramManagers() { Meta = kv.Value });
            }
            return map;
        }

        /// <summary>
        /// Returns the cached managers when they are loaded and the revision number still matches. Otherwise it reloads
        /// all four managers from the server. A null drev is treated as revision 0.
        /// </summary>
        private static CacheDiagramManagers FindDiagramMgrs(IProject p, DrawingRevision drev, DesignDB dmeta)
        {
            // Example: a cached entry at revision 4 with Cvtys loaded and a server LastNumber of 4
            // is returned as is; a LastNumber of 5 sets the entry to 5 and reloads from the
            // server.
            var _session = GetDatabase();
            int lastNumber = 0;
            if (drev != null) lastNumber = drev.LastNumber;
            // A deleted drawing yields null, which FindEntityConnAndUsageMgrPairs skips.
            if (drev != null && drev.Deleted) return null;

            string diagramId = dmeta.Id;
            if (_cacheDiagramMgrsMap.ContainsKey(diagramId))
            {
                // An entry created only with Meta has no Cvtys, so it is reloaded even when its
                // revision number matches.
                if (_cacheDiagramMgrsMap[diagramId].RevisionNumber == lastNumber && _cacheDiagramMgrsMap[diagramId].Cvtys != null) return _cacheDiagramMgrsMap[diagramId];
                _cacheDiagramMgrsMap[diagramId].RevisionNumber = lastNumber;
            }
            var mgrs = FindDiagramMgrsFromDB(dmeta, lastNumber);
            return mgrs;
        }
        /// <summary>
        /// Returns null when the metadata is null or the manager fetch fails, and in those cases
        /// leaves the shared map unchanged.
        /// </summary>
        private static CacheDiagramManagers FindDiagramMgrsFromDB(DesignDB d, int revisionNumber)
        {
            if (d == null) return null;
            var mgrs = new CacheDiagramManagers() { RevisionNumber = revisionNumber };
            // The order of this list fixes the mapping below: index 0 goes to Schms, 1 to Cvtys, 2
            // to Usages and 3 to Models.
            var ids = new List<string> { d.SchematicConnMgrId, d.EntityConnMgrId, d.DesignUsageMgrId, d.EntityMgrId };
            var mmap = NetObjGetter.FindDocuments<EntityManager>(Tables._PRIMITIVE, ids, Apps.App2.ToString());
            if (mmap == null) return null;
            mgrs.Meta = d;
            mgrs.Schms = mmap[ids[0]];
            mgrs.Cvtys = mmap[ids[1]];
            mgrs.Usages = mmap[ids[2]];
            mgrs.Models = mmap[ids[3]];
            // A fresh object replaces any earlier entry, so its metadata and revision number are
            // overwritten together.
            if (_cacheDiagramMgrsMap.ContainsKey(d.Id)) _cacheDiagramMgrsMap[d.Id] = mgrs;
            else _cacheDiagramMgrsMap.Add(d.Id, mgrs);
            return mgrs;
        }
        /// <summary>
        /// Returns the cached entry if there is one; otherwise it registers an entry holding only
        /// the metadata, without loading any managers.
        /// </summary>
        private static CacheDiagramManagers FindDiagramMgrsFromLocalDB(DesignDB d)
        {
            if (_cacheDiagramMgrsMap.ContainsKey(d.Id)) return _cacheDiagramMgrsMap[d.Id];
            var mgrs = new CacheDiagramManagers();
            mgrs.Meta = d;
            _cacheDiagramMgrsMap.Add(d.Id, mgrs);
            return mgrs;
        }
        #endregion
        #region static methods - revision number
        /// <summary>
        /// Example: the stored revision is 5 and revision 3 is requested, with RevNumberToIds
        /// holding 3 → "b3"; the row with Id "b3" is then read from RevisionCacheDB. Requesting 5,
        /// or a revision with no mapping, reads the current row from CacheDB.
        /// </summary>
        public static T FindEntityOne<T>(string id, int revisionNumber) where T : class
        {
            var rev = GetEntityRevision(id);
            // With no revision row the entity is unknown locally, and null is returned even if a
            // data row exists.
            if (rev == null) return null;
            if (rev.RevNumber == revisionNumber)
            {
                return FindEntityOneByRecently<T>(id);
            }
            var _session = GetDatabase("RevisionCacheDB");
            string backupId = null;
            if (rev.RevNumberToIds.ContainsKey(revisionNumber))
            {
                backupId = rev.RevNumberToIds[revisionNumber];
                // A history entry without a backup id falls back to the current row.
                if (string.IsNullOrEmpty(backupId)) return FindEntityOneByRecently<T>(id);
                var item = LocalDBQueryUtil.FindFirst<T>(_session, "Id", backupId);
                return item;
            }
            return FindEntityOneByRecently<T>(id);
        }

        /// <summary>
        /// Reads the current copy from CacheDB by Id, whatever revision it holds.
        /// </summary>
        public static T FindEntityOneByRecently<T>(string id) where T : class
        {
            var _session = GetDatabase("CacheDB");
            var dblib = LocalDBQueryUtil.FindFirst<T>(_session, "Id", id);
            return dblib;
        }
        #endregion
        #region static methods - update
        /// <summary>
        /// Returns the first CRefresh row with this id, or null when there is none.
        /// </summary>
        public static CRefresh GetEntityRevision(string id)
        {
            var _session = GetDatabase("CacheDB");
            var ix = LocalDBQueryUtil.Find<CRefresh>(_session, "Id", id);
            if (ix.Count == 0) return null;
            return ix[0];
        }
        /// <summary>
        /// Returns -1 for an empty id or a missing revision row, so callers can tell "unknown"
        /// apart from any stored number.
        /// </summary>
        public static int GetLastEntityRevisionNumber(string id)
        {
            if (string.IsNullOrEmpty(id)) return -1;
            CRefresh rv = GetEntityRevision(id);
            if (rv != null) return rv.RevNumber;
            return -1;
        }
        public static int GetLastDrawingRevisionNumber(string id)
        {
            if (string.IsNullOrEmpty(id)) return -1;
            var _session = GetDatabase("CacheDB");
            var crfs = LocalDBQueryUtil.Find<CDrawingRefresh>(_session, "Id", id);
            if (crfs.Count == 0) return -1;
            return crfs[0].RevNumber;
        }
        /// <summary>
        /// An empty id or a missing revision row counts as deleted.
        /// </summary>
        public static bool DeletedEntity(string id)
        {
            if (string.IsNullOrEmpty(id)) return true;
            CRefresh rv = GetEntityRevision(id);
            if (rv != null) return rv.Deleted;
            return true;
        }
        /// <summary>
        /// A missing drawing revision row counts as deleted; unlike DeletedEntity there is no
        /// separate empty-id check.
        /// </summary>
        public static bool DeletedDrawing(string id)
        {
            var _session = GetDatabase("CacheDB");
            var rev = LocalDBQueryUtil.FindFirst<CDrawingRefresh>(_session, "Id", id);
            if (rev == null) return true;
            return rev.Deleted;
        }
        /// <summary>
        /// Refreshes a single wire, connector or drawing. It needs a CRefresh row for a wire or
        /// connector, or a CDrawingRefresh row for a drawing, and returns None if it is missing. It returns Same
        /// if either stored revision number equals the server's. prev is set from the local row
        /// only for wires and connectors, and before that row is overwritten.
        /// </summary>
        public static RefreshCatg UpdateOne<T>(String id, Tables t, out T prev, out T current) where T : class
        {
            const int tableRev = 25, tableDwgRev = 26;
            prev = null;
            current = null;
            // Only these three tables are accepted; any other value throws before the database or
            // network is touched.
            if (t != Tables._SWIRE && t != Tables._SCONNECTOR && t != Tables._DRAWING) throw new ArgumentException("Table type t must be SWire,SConnector,SzDrawingDocument");

            var _session = GetDatabase();
            if (_session == null) return RefreshCatg.Error;
            var lst1 = LocalDBQueryUtil.Find<CRefresh>(_session, "Id", id);
            if (lst1.Count == 0 && t != Tables._DRAWING) return RefreshCatg.None;
            var lst2 = LocalDBQueryUtil.Find<CDrawingRefresh>(_session, "Id", id);
            if (lst2.Count == 0 && t == Tables._DRAWING) return RefreshCatg.None;

            // Wires and connectors are asked for under App1 with the entity revision table;
            // drawings use App3 with the drawing revision table.
            var app = Apps.App1.ToString(); int rev = tableRev;
            if (t == Tables._DRAWING) { app = Apps.App3.ToString(); rev = tableDwgRev; }
            var req = new NetMessage(AccessConfiguration.User, app);
            var q1 = NetQuery.ReadQueryOne(rev, id);
            var q2 = NetQuery.ReadQueryOne((int)t, id);
            req.Queries.AddRange(new List<NetQuery> { q1, q2 });
            var rep = PersistentNetwork.SendToMiddleware(req);
            if (!rep.ProperMsg()) return RefreshCatg.Error;
            Revision rev1 = null; DrawingRevision rev2 = null;
            Dictionary<string, SWire> wires = new Dictionary<string, SWire>();
            Dictionary<string, SConnector> cons = new Dictionary<string, SConnector>();
            Dictionary<string, SzDrawingDoc> dwgs = new Dictionary<string, SzDrawingDoc>();
            // When several queries carry the same kind of result, the last non-empty one is the
            // one kept.
            foreach (var query in rep.Queries)
            {
                if (query.Revs.Count > 0) rev1 = query.Revs[0];
                if (query.DrawingRevs.Count > 0) rev2 = query.DrawingRevs[0];
                if (query.SWires.Count > 0) wires = query.SWires.ToDictionary(sw => sw.Id);
                if (query.SConnectors.Count > 0) cons = query.SConnectors.ToDictionary(sc => sc.Id);
                if (query.DrawingDocs.Count > 0) dwgs = query.DrawingDocs.ToDictionary(dd => dd.Id);
            }
            // The request has one revision query and one data query. If no revision is
            // present in the reply, the result is None.
            if (rev1 == null && rev2 == null) return RefreshCatg.None;
            if (rev1 != null && lst1.Count > 0)
            {
                if (rev1.LastNumber == lst1[0].RevNumber) return RefreshCatg.Same;
            }
            if (rev2 != null && lst2.Count > 0)
            {
                if (rev2.LastNumber == lst2[0].RevNumber) return RefreshCatg.Same;
            }
            // An Error here means the server sent a newer revision but no data for the id.
            if (!wires.ContainsKey(id) && !cons.ContainsKey(id) && !dwgs.ContainsKey(id)) return RefreshCatg.Error;

            // Only the data row is written; the stored CRefresh or CDrawingRefresh row keeps its
            // old revision number.
            switch (t)
            {
                case Tables._SWIRE:
                    current = wires[id] as T;
                    var prevWire = _session.Find<SWire>("Id", id);
                    if (prevWire.Count > 0) { prev = prevWire[0] as T; }
                    _session.Update<SWire>(new List<SWire>() { wires[id] });
                    break;
                case Tables._SCONNECTOR:
                    current = cons[id] as T;
                    var prevCon = _session.Find<SConnector>("Id", id);
                    if (prevCon.Count > 0) { prev = prevCon[0] as T; }
                    _session.Update<SConnector>(new List<SConnector>() { cons[id] });
                    break;
                // For drawings only the blob content is replaced, and prev and current stay null.
                case Tables._DRAWING:
                    _session.Update<CBlob>(new List<CBlob>() { new CBlob(id, dwgs[id].Content) });
                    break;
            }

            // Different is returned only after the local row has been written.
            return RefreshCatg.Different;
        }

        /// <summary>
        /// Returns false if any network reply is improper; with the marker present and updateAnyway
        /// false it returns true without any network traffic.
        /// </summary>
        public static bool UpdateLibraryFromServer(bool updateAnyway)
        {
            //Create all database, create diagramdb and revdiagramdb
            Connect("CacheDB", false);
            Connect("RevisionCacheDB", false);

            var _session = GetDatabase("CacheDB");
            // The marker row is checked in the session opened without schema creation.
            var lib = _session.Find<CRefresh>("Id", UpdateTableSchemaDirtyID);
            _requireCreateNew = lib.Count == 0;

            bool b1 = true, b2 = true;
            if (_requireCreateNew)
            {
                // Connect is a no-op for a name that is already registered, so both sessions must
                // be closed before they can be reopened with schema creation.
                CloseSession("CacheDB");
                CloseSession("RevisionCacheDB");
                Connect("CacheDB", true);
                Connect("RevisionCacheDB", true);

                // Both steps run even if the first fails, since b2 is computed regardless.
                b1 = CreateLibraryFirst();
                b2 = CreateLibraryRevDatum();
                // The flag ends true only when both steps succeeded.
                _requireCreateNew = !b1 ? false : b2;
                System.Diagnostics.Debug.WriteLine("Update LIB:First");
            }
            else
            {
                // The incremental path runs only on request; CreateLibraryRevDatum again adds only
                // the revision-store items that are missing.
                if (updateAnyway)
                {
                    b1 = UpdateLibaryByRevision();
                    b2 = CreateLibraryRevDatum();
                    if (b1 && b2)
                    {
                        System.Diagnostics.Debug.WriteLine("Update LIB:By Revision");
                    }
                }
            }
            return b1 && b2;
        }
        /// <summary>
        /// Does the full first download: all wires, connectors, colors and revisions under App1,
        /// and then all drawings and drawing revisions under App3. It writes everything into
        /// CacheDB only if both replies are proper.
        /// </summary>
        private static bool CreateLibraryFirst()
        {
            const int tableWire = 19, tableCon = 20, tableApp = 25, tableDwg = 4, tableDwgRev = 26, tableColor = 27;
            NetMessage req = new NetMessage(AccessConfiguration.User, Apps.App1.ToString());
            var q1 = NetQuery.ReadAllQuery(tableWire);
            var q2 = NetQuery.ReadAllQuery(tableCon);
            var q3 = NetQuery.ReadAllQuery(tableColor);
            var q4 = NetQuery.ReadAllQuery(tableApp);
            req.Queries.AddRange(new List<NetQuery> { q1, q2, q3, q4 });
            NetMessage rep = PersistentNetwork.SendToMiddleware(req);
            if (!rep.ProperMsg()) return false;

            req = new NetMessage(AccessConfiguration.User, Apps.App3.ToString());
            var q11 = NetQuery.ReadAllQuery(tableDwg);
            var q12 = NetQuery.ReadAllQuery(tableDwgRev);
            req.Queries.AddRange(new List<NetQuery> { q11, q12 });
            NetMessage rep1 = PersistentNetwork.SendToMiddleware(req);
            if (!rep1.ProperMsg()) return false;
            // Revision rows are built for every downloaded wire and connector; an id that appears
            // twice across them makes Add throw.
            var rvmap = new Dictionary<string, CRefresh>();
            var drmap = new Dictionary<string, CDrawingRefresh>();
            var revs = new Dictionary<string, Revision>();
            var dwgs = new Dictionary<string, DrawingRevision>();
            int rvt = 17, ct = 18;
            var s1 = new List<SWire>(); var s2 = new List<SConnector>();
            var colors = new List<ColorCodeElement>();
            foreach (var q in rep.Queries)
            {
                if (q.SWires.Count > 0) s1.AddRange(q.SWires);
                if (q.SConnectors.Count > 0) s2.AddRange(q.SConnectors);
                // The color list is replaced, not appended, so only the last non-empty color
                // result is kept.
                if (q.ColorCodeElements.Count > 0) colors = q.ColorCodeElements;
                foreach (var w in q.SWires)
                {
                    rvmap.Add(w.Id, new CRefresh(w.Id, rvt));
                }
                foreach (var c in q.SConnectors)
                {
                    rvmap.Add(c.Id, new CRefresh(c.Id, ct));
                }
                foreach (var rv in q.Revs)
                {
                    revs.Add(rv.Id, rv);
                }
            }
            var cbs = new List<CBlob>();
            foreach (var q in rep1.Queries)
            {
                foreach (var d in q.DrawingDocs)
                {
                    cbs.Add(new CBlob(d.Id, d.Content));
                    drmap.Add(d.Id, new CDrawingRefresh(d.Id));
                }
                foreach (var rv in q.DrawingRevs)
                {
                    dwgs.Add(rv.Id, rv);
                }
            }
            // Rows with a matching server revision take its table, number, deleted flag and
            // history; the others keep what the constructor gave them.
            foreach (var kv in rvmap)
            {
                if (revs.ContainsKey(kv.Key)) UpdateCRefresh(revs[kv.Key], kv.Value);
            }
            // Drawings without a server revision keep the revision number the constructor set.
            foreach (var kv in drmap)
            {
                if (dwgs.ContainsKey(kv.Key)) kv.Value.RevNumber = dwgs[kv.Key].LastNumber;
            }

            // The marker row is written in the same batch as the data, so its presence on the next
            // start is what marks the first download as done.
            rvmap.Add(UpdateTableSchemaDirtyID, new CRefresh() { Id = UpdateTableSchemaDirtyID, RevNumber = -100, TableId = -100 });
            var _session = GetDatabase("CacheDB");

            _session.Create<SWire>(s1);
            _session.Create<SConnector>(s2);
            _session.Create<CBlob>(cbs);
            // The return value ignores the results of these Create calls.
            _session.Create<CRefresh>(new List<CRefresh>(rvmap.Values));
            _session.Create<CDrawingRefresh>(new List<CDrawingRefresh>(drmap.Values));
            _session.Create<ColorCodeElement>(colors);
            return true;
        }

        /// <summary>
        /// Brings RevisionCacheDB up to date with the server's wires and connectors under App7, but
        /// only inserts ids it does not already hold. For example, server w1 and w2 against local
        /// w1 creates only w2; existing rows are never updated.
        /// </summary>
        private static bool CreateLibraryRevDatum()
        {
            const int tableWire = 19, tableCon = 20;
            NetMessage req = new NetMessage(AccessConfiguration.User, Apps.App7.ToString());
            var q1 = NetQuery.ReadAllQuery(tableWire);
            var q2 = NetQuery.ReadAllQuery(tableCon);
            req.Queries.AddRange(new List<NetQuery> { q1, q2 });
            NetMessage rep = PersistentNetwork.SendToMiddleware(req);
            if (!rep.ProperMsg()) return false;

            var l1 = new List<SWire>();
            var l2 = new List<SConnector>();
            foreach (var x in rep.Queries)
            {
                l1.AddRange(x.SWires); l2.AddRange(x.SConnectors);
            }

            // Duplicate ids within the server data make ToDictionary throw.
            var cs1 = l1.ToDictionary(w => w.Id);
            var cs2 = l2.ToDictionary(c => c.Id);
            var _session = GetDatabase("RevisionCacheDB");
            var s1 = _session.FindAll<SWire>();
            foreach (var sw in s1)
            {
                if (cs1.ContainsKey(sw.Id)) cs1.Remove(sw.Id);
            }
            var s2 = _session.FindAll<SConnector>();
            foreach (var sc in s2)
            {
                if (cs2.ContainsKey(sc.Id)) cs2.Remove(sc.Id);
            }
            var toWire = new List<SWire>(cs1.Values);
            _session.Create<SWire>(toWire);
            var toCon = new List<SConnector>(cs2.Values);
            _session.Create<SConnector>(toCon);

            return true;
        }
        /// <summary>
        /// Compares server revisions with the local revision rows and classifies each as added,
        /// changed or deleted. It then fetches data only for added and changed items, and applies
        /// adds, updates and deletes to CacheDB. All network reads come before any local write, so
        /// an improper reply returns false with the local database unchanged.
        /// </summary>
        private static bool UpdateLibaryByRevision()
        {
            const int tableWire = 19, tableCon = 20, tableApp = 25, tableDwgRev = 26, tableColor = 27, revTableWire = 15, revTableCon = 16;
            // The same request objects are reused later for the per-item reads, with their queries
            // cleared first.
            NetMessage req = new NetMessage(AccessConfiguration.User, Apps.App1.ToString());
            var q1 = NetQuery.ReadAllQuery(tableApp);
            var q2 = NetQuery.ReadAllQuery(tableColor);
            req.Queries.AddRange(new List<NetQuery> { q1, q2 });
            NetMessage rep = PersistentNetwork.SendToMiddleware(req);
            if (!rep.ProperMsg()) return false;

            var req1 = new NetMessage(AccessConfiguration.User, Apps.App3.ToString());
            var q11 = NetQuery.ReadAllQuery(tableDwgRev);
            req1.Queries.AddRange(new List<NetQuery> { q11 });
            NetMessage rep1 = PersistentNetwork.SendToMiddleware(req1);
            if (!rep1.ProperMsg()) return false;

            var rmap = new Dictionary<string, Revision>();
            var drmap = new Dictionary<string, DrawingRevision>();
            var colors = new List<ColorCodeElement>();
            foreach (var q in rep.Queries)
            {
                foreach (var rev in q.Revs)
                {
                    rmap.Add(rev.Id, rev);
                }
                colors.AddRange(q.ColorCodeElements);
            }
            foreach (var q in rep1.Queries)
            {
                foreach (var rev in q.DrawingRevs)
                {
                    drmap.Add(rev.Id, rev);
                }
            }
            // Local revision rows are keyed by id for the status checks; duplicate ids would make
            // ToDictionary throw.
            var _session = GetDatabase();
            var dabc1 = _session.FindAll<CDrawingRefresh>();
            var dabc = dabc1.ToDictionary(drf => drf.Id);
            var cr1 = _session.FindAll<CRefresh>();
            var cr = cr1.ToDictionary(mrf => mrf.Id);

            var xaddRevs = new Dictionary<string, int>();
            var xupdateRevs = new Dictionary<string, int>();
            var xdeleteRevs = new Dictionary<string, int>();
            var yaddRevs = new Dictionary<string, int>();
            var yupdateRevs = new Dictionary<string, int>();
            var ydeleteRevs = new Dictionary<string, int>();
            // Maps a revision's table id to the data table it describes; entity revisions for any
            // other table are ignored.
            var xyReference = new Dictionary<int, int>();
            xyReference.Add(revTableWire, tableWire);
            xyReference.Add(revTableCon, tableCon);
            foreach (var rv in rmap.Values)
            {
                var r = rv;
                // See GetRevisionStatus: a server-side deletion is classified as Deleted whether
                // or not the item exists locally.
                var rstatus = GetRevisionStatus<CRefresh>(r, cr);
                if (!xyReference.ContainsKey(r.Table)) continue;
                switch (rstatus)
                {
                    case RevisionStatus.Changed:
                        xupdateRevs.Add(r.Id, xyReference[r.Table]);
                        break;
                    case RevisionStatus.Added:
                        xaddRevs.Add(r.Id, xyReference[r.Table]);
                        break;
                    case RevisionStatus.Deleted:
                        xdeleteRevs.Add(r.Id, xyReference[r.Table]);
                        break;
                }
            }
            // Drawing revisions are not filtered; their own table id is used directly as the table
            // to read.
            foreach (var rv in drmap.Values)
            {
                var r = rv;
                var rstatus = GetRevisionStatus<CDrawingRefresh>(r, dabc);
                switch (rstatus)
                {
                    case RevisionStatus.Changed:
                        yupdateRevs.Add(r.Id, r.Table);
                        break;
                    case RevisionStatus.Added:
                        yaddRevs.Add(r.Id, r.Table);
                        break;
                    case RevisionStatus.Deleted:
                        ydeleteRevs.Add(r.Id, r.Table);
                        break;
                }
            }

            // Requests are sent even if no queries were added.
            req.Queries.Clear();
            foreach (var kv in xaddRevs)
            {
                req.Queries.Add(NetQuery.ReadQueryOne(kv.Value, kv.Key));
            }
            foreach (var kv in xupdateRevs)
            {
                req.Queries.Add(NetQuery.ReadQueryOne(kv.Value, kv.Key));
            }
            // Both per-item replies must be proper before anything is written.
            NetMessage rep2 = PersistentNetwork.SendToMiddleware(req);
            if (!rep2.ProperMsg()) return false;
            req1.Queries.Clear();
            foreach (var kv in yaddRevs)
            {
                req1.Queries.Add(NetQuery.ReadQueryOne(kv.Value, kv.Key));
            }
            foreach (var kv in yupdateRevs)
            {
                req1.Queries.Add(NetQuery.ReadQueryOne(kv.Value, kv.Key));
            }
            NetMessage rep3 = PersistentNetwork.SendToMiddleware(req1);
            if (!rep3.ProperMsg()) return false;

            // Server data for added and changed items is keyed by id so that each classified id
            // can be matched to what was actually returned.
            var ws1 = new List<SWire>(); var cs1 = new List<SConnector>();
            var dds1 = new List<SzDrawingDoc>();
            foreach (var qu in rep2.Queries)
            {
                var q = qu;
                ws1.AddRange(q.SWires); cs1.AddRange(q.SConnectors);
            }
            foreach (var qu in rep3.Queries)
            {
                var q = qu;
                dds1.AddRange(q.DrawingDocs);
            }

            var wx = ws1.ToDictionary(w => w.Id);
            var cx = cs1.ToDictionary(c1 => c1.Id);
            var dx = dds1.ToDictionary(d1 => d1.Id);
            var addWires = new List<SWire>();
            var updateWires = new List<SWire>();
            var addCons = new List<SConnector>();
            var updateCons = new List<SConnector>();
            var addBlobs = new List<CBlob>();
            var updateBlobs = new List<CBlob>();
            var addCrefs = new List<CRefresh>();
            var updateCrefs = new List<CRefresh>();
            var addDrefs = new List<CDrawingRefresh>();
            var updateDrefs = new List<CDrawingRefresh>();
            // Added entities always get a new revision row, even when the server returned no data
            // for them.
            foreach (var kb in xaddRevs)
            {
                if (!rmap.ContainsKey(kb.Key)) continue;
                var r = rmap[kb.Key];
                var crx = new CRefresh();
                UpdateCRefresh(r, crx);
                addCrefs.Add(crx);
                if (wx.ContainsKey(kb.Key)) addWires.Add(wx[kb.Key]);
                if (cx.ContainsKey(kb.Key)) addCons.Add(cx[kb.Key]);
            }
            // Deletions touch only items known both to the server and locally, and they only mark
            // the revision row. The data row itself is removed further down.
            foreach (var kb in xdeleteRevs)
            {
                if (!rmap.ContainsKey(kb.Key) || !cr.ContainsKey(kb.Key)) continue;
                var r = rmap[kb.Key];

                var crx = cr[kb.Key];
                UpdateCRefresh(r, crx);
                updateCrefs.Add(crx);
            }
            // A changed item missing from the local revision rows is skipped entirely.
            foreach (var kb in xupdateRevs)
            {
                if (!rmap.ContainsKey(kb.Key) || !cr.ContainsKey(kb.Key)) continue;
                var r = rmap[kb.Key];

                var crx = cr[kb.Key];
                UpdateCRefresh(r, crx);
                updateCrefs.Add(crx);
                if (wx.ContainsKey(kb.Key)) updateWires.Add(wx[kb.Key]);
                if (cx.ContainsKey(kb.Key)) updateCons.Add(cx[kb.Key]);
            }
            // Added drawings are written only when their document came back, and in that case they
            // get both a revision row and a blob.
            foreach (var kb in yaddRevs)
            {
                if (!dx.ContainsKey(kb.Key) || !drmap.ContainsKey(kb.Key)) continue;
                var r = drmap[kb.Key];
                var num = (r).LastNumber;
                var deleted = drmap[kb.Key].Deleted;
                addDrefs.Add(new CDrawingRefresh() { Id = kb.Key, RevNumber = num, Deleted = deleted });
                addBlobs.Add(new CBlob(dx[kb.Key].Id, dx[kb.Key].Content));
            }
            // A deleted drawing keeps its blob; only its revision row is updated with the number
            // and the deleted flag.
            foreach (var kb in ydeleteRevs)
            {
                if (!drmap.ContainsKey(kb.Key) || !dabc.ContainsKey(kb.Key)) continue;
                var r = drmap[kb.Key];
                var drx = dabc[kb.Key];
                drx.RevNumber = (r).LastNumber;
                drx.Deleted = drmap[kb.Key].Deleted;
                updateDrefs.Add(drx);
            }
            // Changed drawings need returned data, a server revision and a local revision row, or
            // they are skipped.
            foreach (var kb in yupdateRevs)
            {
                if (!dx.ContainsKey(kb.Key) || !drmap.ContainsKey(kb.Key) || !dabc.ContainsKey(kb.Key)) continue;
                var r = drmap[kb.Key];
                var drx = dabc[kb.Key];
                drx.RevNumber = (r).LastNumber;
                drx.Deleted = drmap[kb.Key].Deleted;
                updateDrefs.Add(drx);

                updateBlobs.Add(new CBlob(dx[kb.Key].Id, dx[kb.Key].Content));
            }

            // Each batch is flushed and the session cleared before the next, so adds reach the
            // database before updates, and updates before deletes.
            _session.Clear();
            _session.Create<SWire>(addWires);
            _session.Create<SConnector>(addCons);
            _session.Create<CBlob>(addBlobs);
            _session.Create<CRefresh>(addCrefs);
            _session.Create<CDrawingRefresh>(addDrefs);
            _session.Flush();
            _session.Clear();
            _session.Update<SWire>(updateWires);
            _session.Update<SConnector>(updateCons);
            _session.Update<CBlob>(updateBlobs);
            _session.Update<CRefresh>(updateCrefs);
            _session.Update<CDrawingRefresh>(updateDrefs);
            _session.Flush();
            _session.Clear();

            // Deleted ids are removed by table name; the xyReference values are limited to the
            // wire and connector tables, so this lookup always finds a name.
            Dictionary<int, string> tableNames = new Dictionary<int, string>();
            tableNames.Add(tableWire, typeof(SWire).Name);
            tableNames.Add(tableCon, typeof(SConnector).Name);
            foreach (var kv in xdeleteRevs)
            {
                var str = tableNames[kv.Value];
                var kb = kv.Key;
                _session.Delete(str, "Id", kb);
            }
            _session.Flush();
            _session.Clear();
            // Colors are fully replaced on every incremental update: the table is emptied and then
            // refilled from the server list.
            _session.DeleteTable<ColorCodeElement>();
            _session.Flush();
            _session.Clear();

            _session.Create<ColorCodeElement>(colors);
            return true;
        }
        #endregion
        #region utility functions
        /// <summary>
        /// Copies the server revision into the local row and does nothing if either is null.
        /// History entries are only added, so a revision number already mapped keeps its first
        /// backup id.
        /// </summary>
        private static void UpdateCRefresh(Revision rv, CRefresh cr)
        {
            if (rv == null || cr == null) return;
            cr.Id = rv.Id;
            cr.TableId = rv.Table;
            cr.RevNumber = rv.LastNumber;
            cr.Deleted = rv.Deleted;
            foreach (var h in rv.Histories)
            {
                if (!cr.RevNumberToIds.ContainsKey(h.RevisionNumber))
                    cr.RevNumberToIds.Add(h.RevisionNumber, h.BackupId);
            }
        }
        /// <summary>
        /// Opens and registers a session for the named database under the application-data folder;
        /// createTableSchem is passed through to the provider.
        /// </summary>
        private static void Connect(string dbName, bool createTableSchem)
        {
            if (string.IsNullOrEmpty(dbName)) return;
            // An already registered name is left as is, even when a schema-creating connection is
            // requested.
            if (_ss.ContainsKey(dbName)) return;
            if (_sp == null) _sp = new SessionProvider();
            var ls = new List<Type>() { typeof(CBlob), typeof(SWire) };
            var b = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            var filePath = b + "\\CADVizor";
            var _session = _sp.GetSession(ls, filePath, dbName, dbName, createTableSchem);
            _ss.Add(dbName, _session);
        }
        /// <summary>
        /// Returns false for an unknown name. When the provider fails to close the session, the
        /// session stays registered, so a following Connect will not replace it.
        /// </summary>
        private static bool CloseSession(string dbName)
        {
            if (string.IsNullOrEmpty(dbName) || !_ss.ContainsKey(dbName)) return false;
            NHibernate.ISession _session = _ss[dbName];
            bool ok = _sp.CloseSession(dbName);
            if (ok) { _ss[dbName] = null; _ss.Remove(dbName); }
            return ok;
        }
        /// <summary>
        /// Checks are made in this order: deleted on the server, then absent locally (Added), then
        /// equal numbers (NoChanged), and otherwise Changed. Example: a server LastNumber of 7
        /// against a local 5 gives Changed, and 7 against 7 gives NoChanged.
        /// </summary>
        private static RevisionStatus GetRevisionStatus<V>(IRevision serverRev, Dictionary<string, V> localRev) where V : IRefresh
        {
            if (serverRev.Deleted) return RevisionStatus.Deleted;
            if (!localRev.ContainsKey(serverRev.Id)) return RevisionStatus.Added;
            V lr = localRev[serverRev.Id];
            if (serverRev.LastNumber == lr.RevNumber) return RevisionStatus.NoChanged;
            return RevisionStatus.Changed;
        }
        #endregion
    }
}
