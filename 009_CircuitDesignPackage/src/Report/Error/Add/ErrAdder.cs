using System.Collections.Generic;
using CircuitDesignPackage.Data;

namespace CircuitDesignPackage.Report.Error.Add
{
#if DUPLICATE_COPY // ErrAdder builds from 052_CircuitDesignPackage/src/Report/Error/Add/ErrAdder.cs
    public abstract class ErrAdder
    {
        /// <summary>
        /// Maps an element id to its single error; the first error added for an id wins and later
        /// ones are dropped.
        /// </summary>
        protected Dictionary<string, ErrInfo> _errorMap;
        /// <summary>
        /// Errors grouped per design id; an id may hold any number of entries.
        /// </summary>
        protected Dictionary<string, List<Err>> _errors;

        public ErrAdder()
        {
        }
        public virtual void Add(string key, string id, ErrType et, string msg)
        {
            ErrInfo ei = new ErrInfo(key, et, msg);
            // _errorMap is set only by derived constructors; using the base alone leaves it null
            // and this throws.
            if (!_errorMap.ContainsKey(id))
                _errorMap.Add(id, ei);
        }
        public virtual void Add(string key, string id, string nm, ErrType et, string msg)
        {
            ErrInfo ei = new ErrInfo(key, et, nm, msg);
            if (!_errorMap.ContainsKey(id))
                _errorMap.Add(id, ei);
        }
        public virtual void Add(string key, Connectivity.SchmConn sc, ErrType et, string msg)
        {
            ErrInfo ei = new ErrInfo(key, et, msg);
            // A null connection records nothing.
            if (sc != null)
                if (!_errorMap.ContainsKey(sc.Id))
                    _errorMap.Add(sc.Id, ei);
        }
        public virtual void Add(string key, Connectivity.SchmConn sc, string nm, ErrType et, string msg)
        {
            ErrInfo ei = new ErrInfo(key, et, nm, msg);
            if (sc != null)
            {
                if (!_errorMap.ContainsKey(sc.Id))
                    _errorMap.Add(sc.Id, ei);
            }
        }
        public virtual void Add(string designNm, string designId, string schmId, string entId,
            string name, int type, string msg)
        {
            // Created on demand so adding works even when the report had no error list.
            if (_errors == null) _errors = new Dictionary<string, List<Err>>();
            Err er = new Err(designNm, designId, schmId, entId, name, type, msg);

            if (!_errors.ContainsKey(designId)) _errors.Add(designId, new List<Err>());
            _errors[designId].Add(er);
        }
    }
#endif

    public class ErrWireAdder : ErrAdder
    {
        public ErrWireAdder(ReportErrResult rer)
        {
            // Both adders write into the same ErrMap of the shared result, so their per-design
            // errors merge.
            _errorMap = rer.WireErrMap;
            _errors = rer.ErrMap;
        }
    }
    public class ErrDeviceAdder : ErrAdder
    {
        public ErrDeviceAdder(ReportErrResult rer)
        {
            _errorMap = rer.DevErrMap;
            _errors = rer.ErrMap;
        }
    }
}
