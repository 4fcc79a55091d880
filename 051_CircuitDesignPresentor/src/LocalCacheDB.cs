/*
 * Keeps a local cache in two named databases, "CacheDB" for the latest entity rows and their
 * revision records and "RevisionCacheDB" for older revision backups, and finds entities by id and
 * revision number. NHibernate sessions are opened lazily per database name, kept in a static map
 * and reused by every lookup. UpdateLibraryFromServer looks for a marker record and, when it is
 * missing, reopens both databases with schema creation. The two generic refresher classes compare
 * local revision records with incoming update logs by id and sort objects into create and update
 * lists, each paired with a new refresh record that carries the log's last number.
 */
using System;
using System.Collections.Generic;
using MsgPack;
using NetDataPkg;
using CacheDB;
using NHibernate;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using System.Diagnostics;
using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor
{
    public static class LocalCacheDB
    {
        /// <summary>
        /// Builds both maps before any static member runs, so GetDatabase and Connect never see a
        /// null dictionary.
        /// </summary>
        static LocalCacheDB()
        {
            _cacheDiagramMgrsMap = new Dictionary<string, CacheDiagramManagers>();
            _ss = new Dictionary<string, ISession>();
        }
        public static ISession GetDatabase()
        {
            return GetDatabase("CacheDB");
        }
        public static ISession GetRevDatabase()
        {
            return GetDatabase("RevisionCacheDB");
        }
        /// <summary>
        /// Returns the cached session for the name, or opens one without schema creation and caches
        /// it. Gives null for an empty name or when Connect did not register a session.
        /// </summary>
        private static ISession GetDatabase(string dbName)
        {
            if (string.IsNullOrEmpty(dbName)) return null;
            else if (_ss.ContainsKey(dbName))
            {
                return _ss[dbName];
            }
            else
            {
                Connect(dbName, false);
                if (_ss.ContainsKey(dbName)) return _ss[dbName];
                else return null;
            }
        }

        /// <summary>
        /// Example: if the stored record has RevNumber 7, a request for 7 reads the main database
        /// by id. A request for 4 with RevNumberToIds[4] = "b12" reads the revision database by Id
        /// "b12". A missing key or an empty backup id falls back to the latest row. Gives null when
        /// no revision record exists for the id.
        /// </summary>
        public static T FindEntityOne<T>(string id, int revisionNumber) where T : class
        {
            CRefresh cr = GetEntityRevision(id);
            if (cr == null) return null;
            else if (cr.RevNumber == revisionNumber)
            {
                return FindEntityOneByRecently<T>(id);
            }
            else
            {
                ISession rdb = GetDatabase("RevisionCacheDB");
                if (cr.RevNumberToIds.ContainsKey(revisionNumber))
                {
                    string bid = cr.RevNumberToIds[revisionNumber];
                    if (string.IsNullOrEmpty(bid)) return FindEntityOneByRecently<T>(id);
                    else
                    {
                        T t = LocalDBQueryUtil.FindFirst<T>(rdb, "Id", bid);
                        return t;
                    }
                }
                else return FindEntityOneByRecently<T>(id);
            }
        }

        /// <summary>
        /// Always reads the main database, so it gives the newest cached copy whatever revision
        /// that copy is.
        /// </summary>
        public static T FindEntityOneByRecently<T>(string id) where T : class
        {
            ISession db = GetDatabase();
            T t = LocalDBQueryUtil.FindFirst<T>(db, "Id", id);
            return t;
        }
        /// <summary>
        /// Only the first match is used. If the query finds nothing, the result is null rather than
        /// an exception.
        /// </summary>
        public static CRefresh GetEntityRevision(string id)
        {
            ISession db = GetDatabase();
            var ls = LocalDBQueryUtil.Find<CRefresh>(db, "Id", id);
            if (ls.Count == 0) return null;
            return ls[0];
        }
        /// <summary>
        /// -1 means there is no usable id or no revision record, so callers can tell these cases
        /// apart from real revision numbers.
        /// </summary>
        public static int GetLastEntityRevisionNumber(string id)
        {
            if (string.IsNullOrEmpty(id)) return -1;
            var cr = GetEntityRevision(id);
            if (cr != null) return cr.RevNumber;
            return -1;
        }
        public static int GetLastDrawingRevisionNumber(string id)
        {
            if (string.IsNullOrEmpty(id)) return -1;
            ISession db = GetDatabase();
            var ls = LocalDBQueryUtil.Find<CDrawingRefresh>(db, "Id", id);
            if (ls.Count == 0) return -1;
            return ls[0].RevNumber;   
        }
        /// <summary>
        /// An empty id or an id with no revision record counts as deleted, so unknown entities are
        /// never treated as live.
        /// </summary>
        public static bool DeletedEntity(string id)
        {
            if (string.IsNullOrEmpty(id)) return true;
            var cr = GetEntityRevision(id);
            if (cr != null) return cr.Deleted;
            return true;
        }
        /// <summary>
        /// Looks in the drawing refresh records, not the entity ones. A drawing with no record
        /// counts as deleted.
        /// </summary>
        public static bool DeletedDrawing(string id)
        {
            ISession db = GetDatabase();
            CDrawingRefresh cdr = LocalDBQueryUtil.FindFirst<CDrawingRefresh>(db, "Id", id);
            if (cdr == null) return true;
            return cdr.Deleted;
        }
        /// <summary>
        /// Returns true when the marker record exists and updateAnyway is false, because nothing
        /// runs in that case.
        /// </summary>
        public static bool UpdateLibraryFromServer(bool updateAnyway)
        {
            Connect("CacheDB", false);
            Connect("RevisionCacheDB", false);
            ISession db = GetDatabase();
            // Whether a CRefresh row with this fixed id exists decides between a full rebuild and
            // a revision update.
            var ls = LocalDBQueryUtil.Find<CRefresh>(db, "Id", UpdateTableSchemDirtyID);
            _requireCreateNew = ls.Count == 0;
            bool result = true;
            bool resultRevDatum = true;
            if (_requireCreateNew)
            {
                // Both sessions must be closed first, because Connect returns early for a name
                // that already has a session and would then skip schema creation.
                CloseSession("CacheDB"); CloseSession("RevisionCacheDB");
                Connect("CacheDB", true); Connect("RevisionCacheDB", true);//Table Schem 다시 만듬.
                result = CreateLibraryFirst();
                resultRevDatum = CreateLibraryRevDatum();
                _requireCreateNew = result & resultRevDatum;
                Debug.WriteLine("Update LIB:First");
            }
            else
            {
                if (updateAnyway)
                {
                    // Both steps run even if the first one fails, and their results are combined
                    // afterwards.
                    result = UpdateLibaryByRevision();
                    resultRevDatum = CreateLibraryRevDatum();
                    if (result & resultRevDatum)
                    {
                        Debug.WriteLine("Update LIB:By Revision");
                    }
                }
            }
            return result & resultRevDatum;
        }
        private static bool CreateLibraryFirst()
        {
            return true;
        }
        private static bool CreateLibraryRevDatum()
        {
            return true;
        }
        private static bool UpdateLibaryByRevision()
        {
            return true;
        }
        /// <summary>
        /// Copies the server revision's id, table, last number and deleted flag onto the local
        /// record. It only adds history entries whose revision number is not mapped yet, so an
        /// existing backup id is never overwritten. It does nothing if either argument is null.
        /// </summary>
        private static void UpdateCRefresh(Revision rv, CRefresh cr)
        {
            if (rv == null || cr == null) return;
            cr.Id = rv.Id;
            cr.TableId = rv.Table;
            cr.RevNumber = rv.LastNumber;
            cr.Deleted = rv.Deleted;
            foreach (History h in rv.Histories)
            {
                if (cr.RevNumberToIds.ContainsKey(h.RevisionNumber))
                {//기존에 가지고 있으면.
                }
                else
                    cr.RevNumberToIds.Add(h.RevisionNumber, h.BackupId);
            }

        }
        /// <summary>
        /// Registers the CBlob and SWire types with the session and places the database under the
        /// user's application-data folder in a "CADVizor" subfolder. The database name is passed
        /// twice to the provider. It does nothing when a session for the name is already open.
        /// </summary>
        private static void Connect(string dbName, bool createTableSchem)
        {
            if (string.IsNullOrEmpty(dbName)) return;
            if (_ss.ContainsKey(dbName)) return;
            if (_sp == null) _sp = new SessionProvider(); 
            List<Type> types;
            types = new List<Type>() { typeof(CBlob), typeof(SWire)};

            string folderpath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            string dbPath = System.IO.Path.Combine(folderpath, "CADVizor");

            ISession db = _sp.GetSession(types, dbPath, dbName, dbName, createTableSchem);
            _ss.Add(dbName, db);
        }

        /// <summary>
        /// Removes the map entry only when the provider reports the session closed. An unknown name
        /// gives false, and the provider is not asked.
        /// </summary>
        private static bool CloseSession(string dbName)
        {
            if (string.IsNullOrEmpty(dbName) || !_ss.ContainsKey(dbName)) return false;
            ISession session = _ss[dbName];
            bool cs = _sp.CloseSession(dbName);
            if (cs)
            {
                _ss[dbName] = null;
                _ss.Remove(dbName);
            }
            return cs;
        }
        /// <summary>
        /// Checks are ordered: the deleted flag wins over everything. An id absent locally counts
        /// as added. Matching revision numbers mean no change, and any other number means changed.
        /// </summary>
        private static RevisionStatus GetRevisionStatus<V>(NetDataPkg.IRevision serverRev, Dictionary<string, V> localRev) where V : IRefresh
        {
            if (serverRev.Deleted) return RevisionStatus.Deleted;
            if (!localRev.ContainsKey(serverRev.Id)) return RevisionStatus.Added;
            V v = localRev[serverRev.Id];
            if (serverRev.LastNumber == v.RevNumber) return RevisionStatus.NoChanged;
            return RevisionStatus.Changed;
        }
        
        private static Dictionary<string, CacheDiagramManagers> _cacheDiagramMgrsMap;

        private static SessionProvider _sp;
        /// <summary>
        /// Maps a database name to its open session, so each name has at most one session.
        /// </summary>
        private static Dictionary<string, ISession> _ss;

        private static string UpdateTableSchemDirtyID = "D";

        /// <summary>
        /// Set from the marker check in UpdateLibraryFromServer. After a rebuild it holds the
        /// combined result of the two build steps.
        /// </summary>
        private static bool _requireCreateNew = true;
    }
    /// <summary>
    /// Sorts objects by comparing each id's stored drawing revision with its update log. The caller
    /// reads the four lists after all Refresh calls.
    /// </summary>
    public class LocalCacheDrawingRefresher<T>
    {
        public LocalCacheDrawingRefresher(int table, Dictionary<string, CDrawingRefresh> drfs, Dictionary<string, UpdateDrawingLog> udls)
        {
            _table = table;
            _drfs = drfs;
            _udls = udls;
            _upts = new List<T>();
            _cres = new List<T>();
            _uptRfs = new List<CDrawingRefresh>();
            _creRfs = new List<CDrawingRefresh>();
        }
        public List<T> Upts => _upts;
        public List<T> Cres => _cres;
        public List<CDrawingRefresh> UptRfs => _uptRfs;
        public List<CDrawingRefresh> CreRfs => _creRfs;

        /// <summary>
        /// Same and None categories add nothing. For New and Different, the object goes into one
        /// list and a refresh record with the log's LastNumber goes into the matching list, so
        /// index i in Cres lines up with CreRfs and Upts with UptRfs.
        /// </summary>
        public void Refresh(string id, T obj)
        {
            {
                switch (GetRefreshCatg(id))
                {
                    case RefreshCatg.New:
                        _cres.Add(obj);
                        // The New case reads _udls[id], so the id must also be a key of the update
                        // logs.
                        _creRfs.Add(new CDrawingRefresh(id, _udls[id].LastNumber));
                        break;
                    case RefreshCatg.Different:
                        _upts.Add(obj);
                        _uptRfs.Add(new CDrawingRefresh(id, _udls[id].LastNumber));
                        break;
                }
            }
        }
        /// <summary>
        /// Example: a stored RevNumber of 3 against a log LastNumber of 5 gives Different, and 5
        /// against 5 gives Same. An id missing from the stored records gives New. An id that is
        /// stored but has no log gives None.
        /// </summary>
        private RefreshCatg GetRefreshCatg(string id)
        {
            if (_drfs.ContainsKey(id) && _udls.ContainsKey(id))
            {
                if (_drfs[id].RevNumber == _udls[id].LastNumber)
                {
                    return RefreshCatg.Same;
                }
                else
                {
                    return RefreshCatg.Different;
                }
            }
            else if (!_drfs.ContainsKey(id))
                return RefreshCatg.New;
            else
                return RefreshCatg.None;
        }

        private readonly int _table;
        private readonly Dictionary<string, CDrawingRefresh> _drfs;
        private readonly Dictionary<string, UpdateDrawingLog> _udls;
        private List<T> _upts;
        private List<T> _cres;

        private List<CDrawingRefresh> _uptRfs;
        private List<CDrawingRefresh> _creRfs;
    }
    /// <summary>
    /// Does the same sorting as the drawing refresher, but over CRefresh and UpdateLog. It also
    /// passes the table number into each new refresh record.
    /// </summary>
    public class LocalCacheRfresher<T>
    {
        public LocalCacheRfresher(int table, Dictionary<string, CRefresh> rfs, Dictionary<string, UpdateLog> uls)
        {
            _table = table;
            _rfs = rfs;
            _uls = uls;
            _upts = new List<T>();
            _cres = new List<T>();
            _uptRfs = new List<CRefresh>();
            _creRfs = new List<CRefresh>();
        }
        public List<T> Upts => _upts;
        public List<T> Cres => _cres;
        public List<CRefresh> UptRfs => _uptRfs;
        public List<CRefresh> CreRfs => _creRfs;

        public void Refresh(string id, T obj)
        {
            {
                switch (GetRefreshCatg(id))
                {
                    case RefreshCatg.New:
                        _cres.Add(obj);
                        // The New case reads _uls[id], so the id must also be a key of the update
                        // logs.
                        _creRfs.Add(new CRefresh(id, _table, _uls[id].LastNumber));
                        break;
                    case RefreshCatg.Different:
                        _upts.Add(obj);
                        _uptRfs.Add(new CRefresh(id, _table, _uls[id].LastNumber));
                        break;
                }
            }
        }
        /// <summary>
        /// The categories follow the same order as in the drawing refresher: both present with
        /// equal numbers gives Same, and unequal numbers gives Different. An id absent from the
        /// stored records gives New, and an id stored but without a log gives None.
        /// </summary>
        private RefreshCatg GetRefreshCatg(string id)
        {
            if (_rfs.ContainsKey(id) && _uls.ContainsKey(id))
            {
                if (_rfs[id].RevNumber == _uls[id].LastNumber)
                {
                    return RefreshCatg.Same;
                }
                else
                {
                    return RefreshCatg.Different;
                }
            }
            else if (!_rfs.ContainsKey(id))
                return RefreshCatg.New;
            else
                return RefreshCatg.None;
        }

        private readonly int _table;
        private readonly Dictionary<string, CRefresh> _rfs;
        private readonly Dictionary<string, UpdateLog> _uls;
        private List<T> _upts;
        private List<T> _cres;

        private List<CRefresh> _uptRfs;
        private List<CRefresh> _creRfs;
    }
}
