/*
 * Sorts objects by whether their drawing is new or changed, comparing each id's stored revision in
 * one dictionary against the latest logged number in the other. Callers pass each object through
 * Refresh and then read the four lists: new objects go to Cres and their CDrawingRefresh records
 * to CreRfs, while changed ones go to Upts and UptRfs.
 */
using System.Collections.Generic;
using NetDataPkg;
using CacheDB;

namespace CircuitDesignPresentor
{
    public class LocalCacheDrawingRefresher<T>
    {

        private readonly int _table;
        private readonly Dictionary<string, CDrawingRefresh> _drfs;
        private readonly Dictionary<string, UpdateDrawingLog> _udls;
        private List<T> _upts;
        private List<T> _cres;
        private List<CDrawingRefresh> _uptRfs;
        private List<CDrawingRefresh> _creRfs;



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



        /// <summary>
        /// Each object list stays index-aligned with its refresh list, since Refresh appends to
        /// both together.
        /// </summary>
        public List<T> Upts { get { return _upts; } }
        public List<T> Cres { get { return _cres; } }

        public List<CDrawingRefresh> UptRfs { get { return _uptRfs; } }
        public List<CDrawingRefresh> CreRfs { get { return _creRfs; } }


        public void Refresh(string id, T obj)
        {
            //get refresh catg
            RefreshCatg rc = GetRefreshCatg(id);

            switch (rc)
            {
                case RefreshCatg.New:
                    _cres.Add(obj);
                    // An id classed as New must still have an entry in _udls, or this dictionary
                    // indexer throws KeyNotFoundException.
                    _creRfs.Add(new CDrawingRefresh(id, _udls[id].LastNumber));
                    break;
                case RefreshCatg.Different:
                    _upts.Add(obj);
                    _uptRfs.Add(new CDrawingRefresh(id, _udls[id].LastNumber));
                    break;
                default:
                    break;
            }
        }



        /// <summary>
        /// Example: RevNumber 3 against LastNumber 5 gives Different, and equal numbers give Same;
        /// an id absent from _drfs is New, and one found only in _drfs is None.
        /// </summary>
        private RefreshCatg GetRefreshCatg(string id)
        {
            if (_drfs.ContainsKey(id) && _udls.ContainsKey(id))
            {
                if (_drfs[id].RevNumber == _udls[id].LastNumber)
                    return RefreshCatg.Same;
                else
                    return RefreshCatg.Different;
            }
            else if (!_drfs.ContainsKey(id))
                return RefreshCatg.New;
            else
                return RefreshCatg.None;
        }
    }
}
