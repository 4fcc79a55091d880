/*
 * Collects report-check errors in seven per-category dictionaries keyed by entity id, plus ErrMap,
 * which groups Err lists by design id. The ErrAdder subclasses write straight into these
 * dictionaries, and Merge folds another result into this one so checks run separately can be
 * combined. Merging is first-wins: a key already present keeps its current value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage.Connectivity;
using Lemonade;
// using Lemonade.CollectionHelper; (no file declares this namespace)

namespace CircuitDesignPackage.Report.Error
{
    public class ReportErrResult
    {
        public Dictionary<string, ErrInfo> DbErrMap { get; set; }
        public Dictionary<string, ErrInfo> DevErrMap { get; set; }
        public Dictionary<string, ErrInfo> PlugErrMap { get; set; }
        public Dictionary<string, ErrInfo> PinErrMap { get; set; }
        public Dictionary<string, ErrInfo> WireErrMap { get; set; }
        public Dictionary<string, ErrInfo> ObjectErrMap { get; set; }
        public Dictionary<string, ErrInfo> SymbolErrMap { get; set; }

        public Dictionary<string, List<Err>> ErrMap { get; set; }

        public ReportErrResult()
        {
            // Every map starts empty and non-null, so the adders and Merge can use them without
            // checks.
            DbErrMap = new Dictionary<string, ErrInfo>();
            DevErrMap = new Dictionary<string, ErrInfo>();
            PlugErrMap = new Dictionary<string, ErrInfo>();
            PinErrMap = new Dictionary<string, ErrInfo>();
            WireErrMap = new Dictionary<string, ErrInfo>();
            ObjectErrMap = new Dictionary<string, ErrInfo>();
            SymbolErrMap = new Dictionary<string, ErrInfo>();
            ErrMap = new Dictionary<string, List<Err>>();
        }

        /// <summary>
        /// Merge error data
        /// </summary>
        /// <param name="rer">para</param>
        public void Merge(ReportErrResult rer)
        {
            // Each category is merged on its own; the order of these calls does not change the
            // outcome because the maps are independent.
            AddErrDB(rer.DbErrMap);
            AddErrDevice(rer.DevErrMap);
            AddErrPlug(rer.PlugErrMap);
            AddErrPin(rer.PinErrMap);
            AddErrWire(rer.WireErrMap);
            AddErrObject(rer.ObjectErrMap);
            AddErrSymbol(rer.SymbolErrMap);
            AddErr(rer.ErrMap);
        }

        public bool ExistError
        {
            get
            {
                // Sums DbErrMap, PlugErrMap, PinErrMap, WireErrMap, SymbolErrMap and ErrMap;
                // entries only in DevErrMap or ObjectErrMap leave this false. For example, a
                // single pin error and nothing else gives 1 > 0, so true.
                return ((DbErrMap.Count + PlugErrMap.Count + PinErrMap.Count + WireErrMap.Count +
                    SymbolErrMap.Count + ErrMap.Count) > 0); 
            }
        }

        #region Add Err
        private void AddErr(Dictionary<string, List<Err>> map)
        {
            foreach (string s in map.Keys)
            {
                // For a design id this result already has, the incoming Errs are not appended; for
                // a new one the same List object from map is stored, so later adds through either
                // result show in both.
                if (!ErrMap.ContainsKey(s))
                    ErrMap.Add(s, map[s]);
            }
        }

        /// <summary>
        /// Same first-wins pattern as the other helpers below: for a key in both maps, this
        /// result's ErrInfo is kept and the incoming one is dropped.
        /// </summary>
        private void AddErrDB(Dictionary<string, ErrInfo> map)
        {
            foreach (string s in map.Keys)
            {
                if (!DbErrMap.ContainsKey(s))
                    DbErrMap.Add(s, map[s]);
            }
        }

        private void AddErrDevice(Dictionary<string, ErrInfo> map)
        {
            foreach (string s in map.Keys)
            {
                if (!DevErrMap.ContainsKey(s))
                    DevErrMap.Add(s, map[s]);
            }
        }

        private void AddErrPlug(Dictionary<string, ErrInfo> map)
        {
            foreach (string s in map.Keys)
            {
                if (!PlugErrMap.ContainsKey(s))
                    PlugErrMap.Add(s, map[s]);
            }
        }

        private void AddErrPin(Dictionary<string, ErrInfo> map)
        {
            foreach (string s in map.Keys)
            {
                if (!PinErrMap.ContainsKey(s))
                    PinErrMap.Add(s, map[s]);
            }
        }

        private void AddErrWire(Dictionary<string, ErrInfo> map)
        {
            foreach (string s in map.Keys)
            {
                if (!WireErrMap.ContainsKey(s))
                    WireErrMap.Add(s, map[s]);
            }
        }

        private void AddErrObject(Dictionary<string, ErrInfo> map)
        {
            foreach (string s in map.Keys)
            {
                if (!ObjectErrMap.ContainsKey(s))
                    ObjectErrMap.Add(s, map[s]);
            }
        }

        private void AddErrSymbol(Dictionary<string, ErrInfo> map)
        {
            foreach (string s in map.Keys)
            {
                if (!SymbolErrMap.ContainsKey(s))
                    SymbolErrMap.Add(s, map[s]);
            }
        }
        #endregion
    }
}
