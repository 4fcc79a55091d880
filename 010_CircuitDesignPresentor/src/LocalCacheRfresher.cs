/*
 * Sorts incoming objects of one table against two maps keyed by id: local refresh records holding
 * RevNumber, and update logs holding LastNumber. Each Refresh call files the object as new or
 * changed and queues a CRefresh record stamped with the log's LastNumber. Callers read the four
 * lists afterwards.
 */
using CacheDB;
using System.Collections.Generic;
using MongoRepository;
using NetDataPkg;

namespace CircuitDesignPresentor
{
    public class LocalCacheRfresher<T>
    {
        private readonly int _table;
        private readonly Dictionary<string, CRefresh> _rfs;
        private readonly Dictionary<string, UpdateLog> _uls;

        private List<T> _upts;
        private List<T> _cres;
        private List<CRefresh> _uptRfs;
        private List<CRefresh> _creRfs;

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

        public List<T> Upts { get { return _upts; } }
        public List<T> Cres { get { return _cres; } }
        public List<CRefresh> UptRfs { get { return _uptRfs; } }
        public List<CRefresh> CreRfs { get { return _creRfs; } }

        public void Refresh(string id, T obj)
        {
            switch (GetRefreshCatg(id))
            {
                case RefreshCatg.New:
                    _cres.Add(obj);
                    // The New case also reads the update log, so the id must be in _uls as well,
                    // or the indexer throws KeyNotFoundException.
                    _creRfs.Add(new CRefresh(id,_table, _uls[id].LastNumber));
                    break;
                case RefreshCatg.Different:
                    _upts.Add(obj);
                    _uptRfs.Add(new CRefresh(id, _table, _uls[id].LastNumber));
                    break;
            }
        }

        private RefreshCatg GetRefreshCatg(string id)
        {
            // Example: RevNumber 4 and LastNumber 5 give Different; both 5 give Same, which
            // Refresh ignores. An id known locally but missing from the log is None and is also
            // ignored.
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
            else if (!_rfs.ContainsKey(id)) return RefreshCatg.New;
            else return RefreshCatg.None;
        }
    }
}
