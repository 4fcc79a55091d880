/*
 * Records report errors into two dictionaries that each subclass points at the maps of a shared
 * ReportErrResult: one keyed by entity id holding a single ErrInfo, one keyed by design id holding
 * a list of Err. The first four Add overloads keep the first entry per id and silently skip later
 * ones, while the last appends on every call; entries land directly in the result's own maps.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Connectivity;

namespace CircuitDesignPackage.Report.Error.Add
{
    public abstract class ErrAdder
    {
        #region Fields
        protected Dictionary<string, ErrInfo> _errorMap;
        protected Dictionary<string, List<Err>> _errors;
        #endregion

        public ErrAdder()
        {
        }

        public virtual void Add(string key, string id, ErrType et, string nm)
        {
            // With this constructor nm becomes the ErrInfo message and its Name stays null.
            ErrInfo ei = new ErrInfo(key, et, nm);
            if (!_errorMap.ContainsKey(id))
                _errorMap.Add(id, ei);
        }

        public virtual void Add(string key, string id, string nm, ErrType et, string msg)
        {
            ErrInfo ei = new ErrInfo(key, et, nm, msg);
            if (!_errorMap.ContainsKey(id))
                _errorMap.Add(id, ei);
        }

        public virtual void Add(string key, SchmConn sc, ErrType et, string nm)
        {
            ErrInfo ei = new ErrInfo(key, et, nm);
            // A null sc adds nothing, and the ErrInfo built above is dropped.
            if (sc != null)
                if (!_errorMap.ContainsKey(sc.Id))
                    _errorMap.Add(sc.Id, ei);
        }

        public virtual void Add(string key, SchmConn sc, string nm, ErrType et, string msg)
        {
            ErrInfo ei = new ErrInfo(key, et, nm, msg);
            if (sc != null)
            {
                if (!_errorMap.ContainsKey(sc.Id))
                    _errorMap.Add(sc.Id, ei);
            }
        }

        public virtual void Add(string designNm, string designId, string schmId, string entId, string name, int type, string nm)
        {
            // Creates the list map on demand only if no subclass assigned one.
            if (_errors == null) _errors = new Dictionary<string, List<Err>>();
            Err err = new Err(designNm, designId, schmId, entId, name, type, nm);
            if (!_errors.ContainsKey(designId))
                _errors.Add(designId, new List<Err>());

            _errors[designId].Add(err);
        }
    }
}
