using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPackage.Report.Error
{
    #region Objects

    /// <summary>
    /// Model result data and error Functions  /
    /// </summary>
    public class ReportErrResult
    {
        /// <summary>
        /// DB 관련 리포트의 결과.
        /// DB 쿼리 리포팅시에 오류가 발생한 경우
        /// </summary>
        private Dictionary<string, ErrInfo> _dbErrMap;
        /// <summary>
        /// 장비가 int.MaxValue에 도달한 경우
        /// 단, save 버튼으로 저장하는 경우만
        /// 자동저장은 막지 않음.
        /// </summary>
        private Dictionary<string, ErrInfo> _devErrMap;
        /// <summary>
        /// 빈 플러그가 있는 경우.
        /// 플러그는 미완성 모델도 저장되어야하므로...
        /// save 버튼으로 저장하는 경우만
        /// 자동저장은 막지 않음.
        /// </summary>
        private Dictionary<string, ErrInfo> _plugErrMap;
        /// <summary>
        /// 와이어 1 or 3 이상 핀을 가진 경우.
        /// 단, save는 막는다.
        /// </summary>
        private Dictionary<string, ErrInfo> _pinErrMap;
        /// <summary>
        /// Wire가 PlugRelation == null 이거나,
        /// Net 중복 사용 이거나,
        /// Symbol 연결이 없는 True Wire의 경우.
        /// 단, save는 막는다.
        /// </summary>
        private Dictionary<string, ErrInfo> _wireErrMap;
        /// <summary>
        /// ObjectCollection에 존재하는 객체인데,
        /// EntityCollection에 엔티티가 없는 경우.
        /// (파일 저장/로드 과정에서 오류가 발생한 경우.
        ///  파일저장 전에 프로젝트를 disable시키는 오류.)
        /// 단, save는 막는다.
        /// </summary>
        private Dictionary<string, ErrInfo> _objectErrMap;
        /// <summary>
        /// IO 리포팅 중, 심볼 속성이 설정되지 않은 경우
        /// 단, save는 막는다.
        /// </summary>
        private Dictionary<string, ErrInfo> _symbolErrMap;
        /// <summary>
        /// 오류가 발생한 경우 여기에 넣어준다.
        /// key는 objectId 등.
        /// Resource에 오류항목과 해결방법을 넣어준다.
        /// 단, save는 막는다.
        /// </summary>
        private Dictionary<string, List<Err>> _errMap;

        /// <summary>
        /// The setters swap in a whole map with no null check. A null map makes ExistError and
        /// Merge throw.
        /// </summary>
        public Dictionary<string, ErrInfo> DbErrMap { get => _dbErrMap; set => _dbErrMap = value; }
        public Dictionary<string, ErrInfo> DevErrMap { get => _devErrMap; set => _devErrMap = value; }
        public Dictionary<string, ErrInfo> PlugErrMap { get => _plugErrMap; set => _plugErrMap = value; }
        public Dictionary<string, ErrInfo> PinErrMap { get => _pinErrMap; set => _pinErrMap = value; }
        public Dictionary<string, ErrInfo> WireErrMap { get => _wireErrMap; set => _wireErrMap = value; }
        public Dictionary<string, ErrInfo> ObjectErrMap { get => _objectErrMap; set => _objectErrMap = value; }
        public Dictionary<string, ErrInfo> SymbolErrMap { get => _symbolErrMap; set => _symbolErrMap = value; }
        public Dictionary<string, List<Err>> ErrMap { get => _errMap; set => _errMap = value; }

        /// <summary>
        /// Every map starts empty, so a fresh result reports no error.
        /// </summary>
        public ReportErrResult()
        {
            DbErrMap = new Dictionary<string, ErrInfo>();
            DevErrMap = new Dictionary<string, ErrInfo>();
            PlugErrMap = new Dictionary<string, ErrInfo>();
            PinErrMap = new Dictionary<string, ErrInfo>();
            WireErrMap = new Dictionary<string, ErrInfo>();
            ObjectErrMap = new Dictionary<string, ErrInfo>();
            SymbolErrMap = new Dictionary<string, ErrInfo>();
            ErrMap = new Dictionary<string, List<Err>>();
        }

        // Error Map Copy
        public void Merge(ReportErrResult rer)
        {
            // Only keys this result lacks are copied. On a duplicate key the entry already here is
            // kept and the incoming one is dropped. A null rer throws before anything is copied.
            AddErrDB(rer.DbErrMap);
            AddErrDevice(rer.DevErrMap);
            AddErrPlug(rer.PlugErrMap);
            AddErrPin(rer.PinErrMap);
            AddErrWire(rer.WireErrMap);
            AddErrObject(rer.ObjectErrMap);
            AddErrSymbol(rer.SymbolErrMap);
            // Each incoming List is stored by reference, so both results then share it. For a key
            // present in both, the lists are not combined.
            AddErr(rer.ErrMap);
        }

        /// <summary>
        /// Counts DB, plug, pin, wire, symbol and general errors only. Entries in DevErrMap or
        /// ObjectErrMap alone leave this false.
        /// </summary>
        public bool ExistError { get { return DbErrMap.Count + PlugErrMap.Count + PinErrMap.Count + WireErrMap.Count + SymbolErrMap.Count + ErrMap.Count > 0; } }

        // add Error
        private void AddErr(Dictionary<string, List<Err>> map)
        { foreach (var it in map.Keys) if (!ErrMap.ContainsKey(it)) ErrMap.Add(it, map[it]); }
        /// <summary>
        /// All helpers keep the first entry per key, so merge order decides which one survives.
        /// Example: merge A, then B, with key "x" in both, and A's entry stays.
        /// </summary>
        private void AddErrDB(Dictionary<string, ErrInfo> map) => map.Keys.ToList().ForEach((it) => { if (!DbErrMap.ContainsKey(it)) DbErrMap.Add(it, map[it]); });
        private void AddErrDevice(Dictionary<string, ErrInfo> map) => map.Keys.ToList().ForEach((it) => { if (!DevErrMap.ContainsKey(it)) DevErrMap.Add(it, map[it]); });
        private void AddErrPlug(Dictionary<string, ErrInfo> map) => map.Keys.ToList().ForEach((it) => { if (!PlugErrMap.ContainsKey(it)) PlugErrMap.Add(it, map[it]); });
        private void AddErrPin(Dictionary<string, ErrInfo> map) => map.Keys.ToList().ForEach((it) => { if (!PinErrMap.ContainsKey(it)) PinErrMap.Add(it, map[it]); });
        private void AddErrWire(Dictionary<string, ErrInfo> map) => map.Keys.ToList().ForEach((it) => { if (!WireErrMap.ContainsKey(it)) WireErrMap.Add(it, map[it]); });
        private void AddErrObject(Dictionary<string, ErrInfo> map) => map.Keys.ToList().ForEach((it) => { if (!ObjectErrMap.ContainsKey(it)) ObjectErrMap.Add(it, map[it]); });
        private void AddErrSymbol(Dictionary<string, ErrInfo> map) => map.Keys.ToList().ForEach((it) => { if (!SymbolErrMap.ContainsKey(it)) SymbolErrMap.Add(it, map[it]); });
    }

    #endregion
}
