/*
 * Turns harness design data for one part number into manufacturing BOM lists and caches each list
 * in a dictionary keyed by part number. The lists are parts usage, assembly handling rows, two CST
 * lists, per-circuit rows and heat-shrink tube rows, and they are written to MongoDB pool
 * documents. A caller assigns _Bri, then calls SetDatas, which stores the wire records and
 * connector group map in fields that the private converters read and change. SetDatas fills each
 * cache only when the part number is not yet present. SaveBomDataToDB writes one document per
 * list, first stamping sequence ids on the wire records through GetSubListSeqNo and its grouping
 * helpers. UpdateDataToDB records the cached part numbers in the revision, and InitBomData empties
 * the caches so the next SetDatas rebuilds them.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
// using Lemonade.Collections; (no file declares this namespace)
using Lemonade.Mathmatics;
using MongoDB.Driver.Builders;
using MongoRepository;
using System;
using System.Collections.Generic;
using System.Linq;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.Bom;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Report.Data;

namespace WiringSystem.Presentor.Report.Processor
{
    /// <summary>
    /// The result maps are per part number, but _wsx, _connGrpMap, _assyGroupDic and _partNumber
    /// belong only to the latest SetDatas call, and every converter reads them from there.
    /// </summary>
    public class DataProcessor
    {

        /// <summary>
        /// Connector location to group info. ConvertBomMap writes ConnGrpNo and isAllSub into these
        /// entries and getGroupNobyConnGrpMap reads them back, so the map handed to SetDatas is
        /// changed in place.
        /// </summary>
        Dictionary<string, ConnSubGrpMap> _connGrpMap;
        /// <summary>
        /// Internal number to group number; an entry here wins over the connector group lookup when
        /// ConvertBomMap assigns GroupNo.
        /// </summary>
        Dictionary<string, string> _assyGroupDic;
        /// <summary>
        /// Cooperation documents by Id, read once in the constructor. It turns a manufacturer id
        /// into a name, and an unknown id gives an empty name.
        /// </summary>
        Dictionary<string, Cooperation> _CooperationMap;

        /// <summary>
        /// Part number of the latest SetDatas call; every library error created in GetBomData
        /// carries it.
        /// </summary>
        string _partNumber;
        /// <summary>
        /// Wire sub records of the latest SetDatas call. ConvertBomMap rewrites their l_c_grp and
        /// r_c_grp, and ConvertSubToCirBom, ConvertHeatTubeList and getCoreSq read them.
        /// </summary>
        List<WireSubRecordDX> _wsx;


        MongoRepository<MFGBomDataPool> usgDB; //usage
        MongoRepository<MFGSubDataPool> subDB; //sub
        MongoRepository<MFGCstDataPool> cstDB; //cst
        MongoRepository<MFGCst2DataPool> cst2DB; //cst2
        MongoRepository<MFGMhDataPool> mhDB;   //mhdata
        MongoRepository<MFGCirDataPool> cirDB; //circuitbom
        MongoRepository<MFGHeatTubeDataPool> hTubeDB; //heattube
        MongoRepository<MFGSequenceSubPool> seqSubDB;
        MongoRepository<MFGSequenceJntPool> segJntDB;
        /// <summary>
        /// Each map below is keyed by part number, and SetDatas adds an entry only when that key is
        /// missing.
        /// </summary>
        public Dictionary<string, List<WireSubRecordDX>> _SubDataMap { get; set; }
        public Dictionary<string, List<BOMData>> _BomDataMap { get; set; }
        public Dictionary<string, List<MHData>> _MhDataMap { get; set; }
        public Dictionary<string, List<CSTData>> _CstDataMap { get; set; }
        public Dictionary<string, List<CSTData>> _Cst2DataMap { get; set; }
        public Dictionary<string, List<CircuitBom>> _CirBomMap { get; set; }
        public Dictionary<string, List<HEATTubeData>> _HeatTubeMap { get; set; }
        public Dictionary<string, CompressBom> _CompBomMap { get; set; }
        /// <summary>
        /// Library lookups for tubes, tapes, wires, terminals, seals and connectors. It must be
        /// assigned before SetDatas, because the converters dereference it without a null check.
        /// </summary>
        public BomReferenceInfo _Bri { get; set; }
        /// <summary>
        /// Starts with empty caches, opens the repositories on the BOM manager address and reads
        /// every Cooperation item into _CooperationMap; ToDictionary throws if two items share an
        /// Id.
        /// </summary>
        public DataProcessor()
        {
            _BomDataMap = new Dictionary<string, List<BOMData>>();
            _SubDataMap = new Dictionary<string, List<WireSubRecordDX>>();
            _CstDataMap = new Dictionary<string, List<CSTData>>();
            _Cst2DataMap = new Dictionary<string, List<CSTData>>();
            _MhDataMap = new Dictionary<string, List<MHData>>();
            _CirBomMap = new Dictionary<string, List<CircuitBom>>();
            _HeatTubeMap = new Dictionary<string, List<HEATTubeData>>();

            usgDB = new MongoRepository<MFGBomDataPool>(HarnessAppSettings.BomManagerAddress);
            subDB = new MongoRepository<MFGSubDataPool>(HarnessAppSettings.BomManagerAddress);
            cstDB = new MongoRepository<MFGCstDataPool>(HarnessAppSettings.BomManagerAddress);
            cst2DB = new MongoRepository<MFGCst2DataPool>(HarnessAppSettings.BomManagerAddress);
            mhDB = new MongoRepository<MFGMhDataPool>(HarnessAppSettings.BomManagerAddress);
            cirDB = new MongoRepository<MFGCirDataPool>(HarnessAppSettings.BomManagerAddress);
            hTubeDB = new MongoRepository<MFGHeatTubeDataPool>(HarnessAppSettings.BomManagerAddress);
            seqSubDB = new MongoRepository<MFGSequenceSubPool>(HarnessAppSettings.BomManagerAddress);
            segJntDB = new MongoRepository<MFGSequenceJntPool>(HarnessAppSettings.BomManagerAddress);

            var v_cooperation = HarnessAppSettings.LibraryManagementDB.Items<Cooperation>();
            _CooperationMap = v_cooperation.ToDictionary(cooperation => cooperation.Id);

        }
        /// <summary>
        /// Replaces the seven list caches with empty ones so the next SetDatas for a part number
        /// builds its lists again. _CompBomMap and _Bri are left as they are.
        /// </summary>
        public void InitBomData()
        {
            _BomDataMap = new Dictionary<string, List<BOMData>>();
            _SubDataMap = new Dictionary<string, List<WireSubRecordDX>>();
            _CstDataMap = new Dictionary<string, List<CSTData>>();
            _Cst2DataMap = new Dictionary<string, List<CSTData>>();
            _MhDataMap = new Dictionary<string, List<MHData>>();
            _CirBomMap = new Dictionary<string, List<CircuitBom>>();
            _HeatTubeMap = new Dictionary<string, List<HEATTubeData>>();
        }
        /// <summary>
        /// Saves seven documents in a fixed order: usage, sub, cst, cst2, mh, circuit and heat
        /// tube. It returns false at the first Update that fails, and documents saved before that
        /// point stay written. Each document carries a ManufacturingPartNumber made of the part
        /// number, a dash and the manufacturing revision, so "P100" with revision "B" gives
        /// "P100-B".
        /// </summary>
        public bool SaveBomDataToDB(Revision rev, string partnumber, List<BOMData> bomDatas, List<WireSubRecordDX> subDatas, 
            List<CSTData> cstDatas, List<CSTData> cst2Datas, List<MHData> mhDatas, List<CircuitBom> cirDatas, List<HEATTubeData> hTubeDatas)
        {
            bool ret = false;
            MFGBomDataPool _usg = new MFGBomDataPool { PartNumber = partnumber, RevisionId = rev.Id, UsageList = bomDatas, ManufacturingPartNumber = partnumber + "-" + rev.ManufacturingRevision };
            try { 
              // Finds stored usage documents with the same manufacturing part number, then takes
              // the first whose RevisionId matches. Copying its Id makes Update target that stored
              // document. Any exception in the lookup is swallowed, and the document is then saved
              // without an existing Id.
              var doc =HarnessAppSettings.BomManagerDB.FindQuery<MFGBomDataPool>(Query.EQ("ManufacturingPartNumber", partnumber + "-" + rev.ManufacturingRevision)).Find(m => m.RevisionId == rev.Id);
              if (doc != null) _usg.Id = doc.Id;
              }catch{}


            ret = HarnessAppSettings.BomManagerDB.Update(_usg);
            if (!ret) return false;

            // Sequence ids are assigned before the sub list is built into _sub, because
            // GetSubListSeqNo writes uniqueId and ecn_no into the same WireSubRecordDX objects
            // that _sub stores.
            ret = GetSubListSeqNo(subDatas, rev);
            if (!ret) return false;
            MFGSubDataPool _sub = new MFGSubDataPool { PartNumber = partnumber, RevisionId = rev.Id, SubList = subDatas, ManufacturingPartNumber = partnumber + "-" + rev.ManufacturingRevision };
            try
            {
                // Same Id reuse as for the usage document; each pool type below repeats this
                // lookup against its own collection.
                var doc = HarnessAppSettings.BomManagerDB.FindQuery<MFGSubDataPool>(Query.EQ("ManufacturingPartNumber", partnumber + "-" + rev.ManufacturingRevision)).Find(m => m.RevisionId == rev.Id);
                if (doc != null) _sub.Id = doc.Id;
            }
            catch { }
            ret = HarnessAppSettings.BomManagerDB.Update(_sub);
            if (!ret) return false;

            MFGCstDataPool _cst = new MFGCstDataPool { PartNumber = partnumber, RevisionId = rev.Id, CHSList = cstDatas, ManufacturingPartNumber = partnumber + "-" + rev.ManufacturingRevision };
            try
            {
                var doc = HarnessAppSettings.BomManagerDB.FindQuery<MFGCstDataPool>(Query.EQ("ManufacturingPartNumber", partnumber + "-" + rev.ManufacturingRevision)).Find(m => m.RevisionId == rev.Id);
                if (doc != null) _cst.Id = doc.Id;
            }
            catch { }
            ret = HarnessAppSettings.BomManagerDB.Update(_cst);
            if (!ret) return false;

            MFGCst2DataPool _cst2 = new MFGCst2DataPool { PartNumber = partnumber, RevisionId = rev.Id, CstList = cst2Datas, ManufacturingPartNumber = partnumber + "-" + rev.ManufacturingRevision };
            try
            {
                var doc = HarnessAppSettings.BomManagerDB.FindQuery<MFGCst2DataPool>(Query.EQ("ManufacturingPartNumber", partnumber + "-" + rev.ManufacturingRevision)).Find(m => m.RevisionId == rev.Id);
                if (doc != null) _cst2.Id = doc.Id;
            }
            catch { }
            ret = HarnessAppSettings.BomManagerDB.Update(_cst2);
            if (!ret) return false;

            MFGMhDataPool _mh = new MFGMhDataPool { PartNumber = partnumber, RevisionId = rev.Id, MhDataList = mhDatas, ManufacturingPartNumber = partnumber + "-" + rev.ManufacturingRevision };
            try
            {
                var doc = HarnessAppSettings.BomManagerDB.FindQuery<MFGMhDataPool>(Query.EQ("ManufacturingPartNumber", partnumber + "-" + rev.ManufacturingRevision)).Find(m => m.RevisionId == rev.Id);
                if (doc != null) _mh.Id = doc.Id;
            }
            catch { }
            ret = HarnessAppSettings.BomManagerDB.Update(_mh);
            if (!ret) return false;

            MFGCirDataPool _cir = new MFGCirDataPool { PartNumber = partnumber, RevisionId = rev.Id, CirBomList = cirDatas, ManufacturingPartNumber = partnumber + "-" + rev.ManufacturingRevision };
             try
            {
                var doc = HarnessAppSettings.BomManagerDB.FindQuery<MFGCirDataPool>(Query.EQ("ManufacturingPartNumber", partnumber + "-" + rev.ManufacturingRevision)).Find(m => m.RevisionId == rev.Id);
                if (doc != null) _cir.Id = doc.Id;
            }
            catch { }
            ret = HarnessAppSettings.BomManagerDB.Update(_cir);
            if (!ret) return false;

            MFGHeatTubeDataPool _hTube = new MFGHeatTubeDataPool { PartNumber = partnumber, RevisionId = rev.Id, HeatTubeList = hTubeDatas, ManufacturingPartNumber = partnumber + "-" + rev.ManufacturingRevision };
             try
            {
                var doc = HarnessAppSettings.BomManagerDB.FindQuery<MFGHeatTubeDataPool>(Query.EQ("ManufacturingPartNumber", partnumber + "-" + rev.ManufacturingRevision)).Find(m => m.RevisionId == rev.Id);
                if (doc != null) _hTube.Id = doc.Id;
            }
            catch { }
            ret = HarnessAppSettings.BomManagerDB.Update(_hTube);
            if (!ret) return false;

            return true;
        }

        /// <summary>
        /// Stores the inputs the converters read, then builds each list for partNumber unless that
        /// map already holds the key. A second call with the same part number keeps the first
        /// results, even though _wsx, _connGrpMap and _assyGroupDic are replaced. Call InitBomData
        /// first to rebuild.
        /// </summary>
        public void SetDatas(string partNumber, string revPartNumber, Dictionary<ItCode, Dictionary<string, object>> bomMap, Dictionary<AssembleType, Dictionary<string, Assembly>> assmMap,
            Dictionary<string, ConnSubGrpMap> connGrpMap,
            List<CSTData> cstDatas, List<CSTData> cst2Datas,
            List<WireSubRecordDX> wsxDatas, Dictionary<string, List<string>> tubeDescMap, Dictionary<string, List<string>> wireDescMap,
            Dictionary<string, LibErrInfo> libErrMap, Dictionary<string, string> assyGroupDic)
        {
            _partNumber = partNumber;
            string revPn = revPartNumber;
            _wsx = wsxDatas;
            _connGrpMap = connGrpMap;
            _assyGroupDic = assyGroupDic;

            // ConvertBomMap runs first and rewrites connector group numbers on _wsx and
            // _connGrpMap. It also adds entries to tubeDescMap and libErrMap, which the caller
            // sees afterwards.
            if (!_BomDataMap.ContainsKey(_partNumber)) _BomDataMap.Add(_partNumber, ConvertBomMap(bomMap, tubeDescMap, wireDescMap, libErrMap));
            if (!_MhDataMap.ContainsKey(_partNumber)) _MhDataMap.Add(_partNumber, ConvertAssmMap(assmMap));
            if (!_CstDataMap.ContainsKey(_partNumber)) _CstDataMap.Add(_partNumber, cstDatas);
            if (!_Cst2DataMap.ContainsKey(_partNumber)) _Cst2DataMap.Add(_partNumber, cst2Datas);
            // Circuit rows carry revPartNumber as their PartNumber, while the map key stays
            // partNumber.
            if (!_CirBomMap.ContainsKey(_partNumber)) _CirBomMap.Add(_partNumber, ConvertSubToCirBom(revPn));
            if (!_HeatTubeMap.ContainsKey(_partNumber)) _HeatTubeMap.Add(_partNumber, ConvertHeatTubeList());

        }

        /// <summary>
        /// Adds each cached part number to rev.CreatedBomList and saves the revision only if the
        /// list was just created or grew. For example, a list holding "A" and cache keys A and B
        /// adds "B" and saves. With nothing new it returns true without touching the database.
        /// </summary>
        public bool UpdateDataToDB(Revision rev)
        {
            bool createBom = false;
            // manufature 품번 신규생성 여부 체크
            if (rev.CreatedBomList == null)
            {
                rev.CreatedBomList = new List<string>();
                createBom = true;
            }
            foreach (var pnPair in _BomDataMap)
            {
                string wirePN = pnPair.Key;
                if (rev.CreatedBomList.Contains(wirePN)) continue;
                rev.CreatedBomList.Add(wirePN);
                createBom = true;
            }

            if (createBom)
            {
                bool ret = false;

                try
                {
                    // An exception leaves ret false, so the method reports failure to the caller.
                    ret = HarnessAppSettings.ProjectDB.Update<Revision>(rev);
                }
                catch (Exception exc)
                {
                    string s = exc.Message;
                }

                return ret;
            }
            else return true;
        }

        #region ConvertMap
        /// <summary>
        /// Builds the usage list in five steps. It resolves connector group numbers, converts each
        /// bomMap entry into a BOMData row in ItCode and key order, assigns group numbers, sorts
        /// with BomSort, then merges rows that share InternalNumber and Work.
        /// </summary>
        private List<BOMData> ConvertBomMap(Dictionary<ItCode, Dictionary<string, object>> bomMap, Dictionary<string, List<string>> tubeDescMap, Dictionary<string, List<string>> wireDescMap, Dictionary<string, LibErrInfo> libErrMap)
        {
            var list = new List<BOMData>();


            List<string> wiregrpList = new List<string>();

            // Distinct wire group numbers, used by chkDplGrp to pick which part of a '/'-joined
            // connector group is a real wire group.
            foreach (WireSubRecordDX wsx in _wsx) { if (!wiregrpList.Contains(wsx.grpno)) { wiregrpList.Add(wsx.grpno); } }



            // For each connector location, rewrites the connector-side group on every wire ending
            // there and records the last resolved group as the connector's ConnGrpNo. isAllSub
            // stays true only while all those wires share the first grpno seen. A location with no
            // wires gets an empty ConnGrpNo and isAllSub true.
            foreach (string connLocName in _connGrpMap.Keys)
            {
                bool isAll = true;
                string grpno = string.Empty;
                string preGrp = string.Empty;
                foreach (var wsx in _wsx.Where(s => s.l_c_loc.Equals(connLocName)))
                {
                    grpno = chkDplGrp(wiregrpList, wsx.l_c_grp);
                    wsx.l_c_grp = grpno;

                    if (string.IsNullOrEmpty(preGrp)) preGrp = wsx.grpno;
                    if (!preGrp.Equals(wsx.grpno)) isAll = false;
                }
                foreach (var wsx in _wsx.Where(s => s.r_c_loc.Equals(connLocName)))
                {
                    grpno = chkDplGrp(wiregrpList, wsx.r_c_grp);
                    wsx.r_c_grp = grpno;

                    if (string.IsNullOrEmpty(preGrp)) preGrp = wsx.grpno;
                    if (!preGrp.Equals(wsx.grpno)) isAll = false;
                }
                _connGrpMap[connLocName].ConnGrpNo = grpno;
                _connGrpMap[connLocName].isAllSub = isAll;
            }

            // Copied once so calcFPCTube can scan the tube parts for each sorting-cavity key.
            List<Tube> mfgTubeParts = new List<Tube>(_Bri.TubeDic.Values);

            var sortEnu = bomMap.OrderBy(b => b.Key);
            foreach (var codePair in sortEnu)
            {
                var code = codePair.Key;
                if (codePair.Value == null) continue;

                var sortEnu2 = codePair.Value.OrderBy(v => v.Key);

                // The work letter and report ItCode are the same for every entry under one code,
                // so they are computed once per code.
                var type = GetType(code);
                foreach (var d in sortEnu2)
                {
                    var adtInfo = GetPart(code, d.Key);
                    var data = GetBomData(code, d, type, adtInfo, tubeDescMap, wireDescMap, libErrMap, mfgTubeParts);

                    // Group number priority is an _assyGroupDic entry first, then the connector
                    // group lookup. When neither gives a value, the GroupNo set by GetBomData
                    // stays; for tubes that is the part of the key after '/'.
                    var tubegrpno = getGroupNobyConnGrpMap(data.InternalNumber);
                    if (_assyGroupDic.ContainsKey(data.InternalNumber) ) tubegrpno = _assyGroupDic[data.InternalNumber];
                    if (tubegrpno != null) data.GroupNo = tubegrpno;

                    list.Add(data);
                }
            }
            // Rows are ordered by Work, ItCode and InternalNumber before merging, so the row that
            // survives each merged set is the earliest in that order.
            list.Sort(BomSort);

            //탭 유니크 키 제거 전 리스트에 병합을 한다
            List<BOMData> deleteList = new List<BOMData>();
            // Merges every later row with the same InternalNumber and Work into the earlier one.
            // Quantities and total weights add up, the later row is zeroed and queued for removal,
            // and a non-empty later GroupNo replaces the earlier one. Three rows X/A with Qty 2, 3
            // and 5 leave one row with Qty 10. Dim is not compared. A row queued twice is removed
            // once, because the second Remove finds nothing.
            for(int i=0; i < list.Count() - 1; i++)
            {
                BOMData tData = list[i];
                double tQty = tData.Qty;
                string tIN = tData.InternalNumber;
                string tWork = tData.Work;

                for (int j = i + 1; j < list.Count(); j++)
                {
                    BOMData jData = list[j];
                    double jQty = jData.Qty;
                    string jIN = jData.InternalNumber;
                    string jWork = jData.Work;

                    if (tIN == jIN  && tWork == jWork)
                    {
                        if (!string.IsNullOrEmpty(list[j].GroupNo)) list[i].GroupNo = list[j].GroupNo;
                        list[i].Qty += jQty;
                        list[j].Qty = 0;
                        list[i].g_Weight += list[j].g_Weight;
                        list[j].g_Weight = 0;
                        deleteList.Add(list[j]);
                    }
                }
            }

            foreach (BOMData data in deleteList)
            {
                list.Remove(data);
            }

            return list;
        }
        /// <summary>
        /// Resolves a connector group that lists several groups separated by '/'. It returns the
        /// first part that is also a wire group, else the first part. With wire groups {G5},
        /// "G2/G5" gives "G5", "G7/G8" gives "G7", and "G3" comes back unchanged. grpNo must not be
        /// null.
        /// </summary>
        private string chkDplGrp(List<string> wireGrpList,string grpNo)
        {
            if (!grpNo.Contains("/")) return grpNo;
            else
            {
                string[] ls = grpNo.Split('/');
                foreach (var s in ls)
                {
                    if (wireGrpList.Contains(s)) return s;
                }
                return ls[0];
            }
        }
        /// <summary>
        /// Builds one BOMData row from a bomMap entry. Tube keys, and sorting-cavity keys found in
        /// tubeDescMap, take the tube path. Other keys are parsed by shape (part/suffix,
        /// part|unit|work, or a bare part number), then filled from wireDescMap for sorted wires or
        /// from the library part. Missing library parts go into libErrMap.
        /// </summary>
        private BOMData GetBomData(ItCode code, KeyValuePair<string, object> d, object[] typeArr, Part adtInfo, Dictionary<string, List<string>> tubeDescMap, Dictionary<string, List<string>> wireDescMap, Dictionary<string, LibErrInfo> libErrMap, IList<Tube> mfgTubeParts)
        {
            var data = new BOMData() { GroupNo = "" };
            double gValue = 0.0;

            // A sorting-cavity key that is not yet described may be an encoded tube number.
            // calcFPCTube adds its description when a tube alias matches, which sends the entry
            // down the tube path below.
            if (code == ItCode.SortingCavity && !tubeDescMap.ContainsKey(d.Key))
            {
                calcFPCTube(tubeDescMap, d.Key, mfgTubeParts);
            }

            if (code == ItCode.Tube || (code == ItCode.SortingCavity && tubeDescMap.ContainsKey(d.Key)))
            {
                // The description list holds width or diameter, length, description, sub type,
                // alias and unit, in the order calcFPCTube builds it.
                List<string> tData = tubeDescMap[d.Key];
                string subType = tData[3];
                string mfgKey = d.Key.Contains("/") ? d.Key.Split('/')[0] : d.Key;   // 그룹 number가 캐비티에  들어가 있기 때문에 / 단위로 자른다
                string groupNo = d.Key.Contains("/") ? d.Key.Split('/')[1] : "";

                //value추가
                data.InternalNumber = mfgKey;
                data.Type = subType;
                // RAYFLEX tubes get Dim 0; any other tube converts the length string, so that
                // string must be numeric.
                data.Dim = subType.Contains("RAYFLEX") ? 0 : Convert.ToDouble(tData[1]);//소수점있는 dim 일부 절삭edit
                data.Qty = Convert.ToDouble(d.Value);
                data.ItCode = (int)typeArr[1];
                data.Unit = tData[5];
                data.Work = typeArr[0].ToString();
                data.Description = tData[2];
                data.Dia = Convert.ToDouble(tData[0]);
                data.GroupNo = groupNo;

                //Weight 계산
                string partNum = tData[4];
                // Tube weight uses the weight from TubeDic, or 0 for an unknown alias, rounded to
                // a whole number. Pads scale by area: width 50, length 200 and weight 10 give
                // round(50*200/10000*10) = 10. Other tubes scale by length: 250 and 12 give
                // round(0.25*12) = 3. g_Weight multiplies by the entry quantity, so Qty 4 gives
                // 12.
                double len = Convert.ToDouble(tData[1]);
                double unitWeight = _Bri.TubeDic.ContainsKey(partNum) ? _Bri.TubeDic[partNum].Weight : 0;
                if (subType.ToUpper() == "PAD")
                {
                    double width = Convert.ToDouble(tubeDescMap[d.Key][0]);
                    gValue = Math.Round((width * len / 10000) * unitWeight);
                }
                else
                {
                    gValue = Math.Round(len / 1000 * unitWeight);
                }
                data.Weight = gValue;
                data.g_Weight = gValue * Convert.ToDouble(d.Value);

            }
            else
            {


                string inData = "";
                string pNumber = "";
                double dim = 0;
                double qty = 0;

                //탭 예외처리
                if (d.Key.Contains('/'))
                {
                    // Tape keys carry the part number before '/'. With a JOINT TAPE suffix the
                    // value is a length: Dim takes it, Qty is 1, and the weight is the tape weight
                    // scaled by Length/Dim, so Length 1000, Dim 50 and Weight 2 give 40. Any other
                    // suffix treats the value as a count, with Dim 0 and the plain tape weight.
                    pNumber = d.Key.Split('/')[0];//partNumber
                    Tape tp = null;
                    if (_Bri.TapePartDic.ContainsKey(pNumber)) tp = _Bri.TapePartDic[pNumber];
                    if (d.Key.Split('/')[1].Equals("JOINT TAPE"))
                    {
                        dim = double.Parse(string.Format("{0}", (d.Value)));
                        qty = 1;
                        if (tp != null) gValue = (tp.Length / dim) * tp.Weight;
                    }
                    else
                    {
                        dim = 0;
                        qty = double.Parse(string.Format("{0}", (d.Value)));
                        if (tp != null) gValue = tp.Weight;
                    }
                }
                //테이프 PVC
                else if (d.Key.Contains('|'))
                {
                    // Keys shaped part|unit|work take Dim from the tube description length when
                    // one exists. Unit MM means the value is a length, so Dim takes it and Qty
                    // becomes 1. A non-empty third segment overrides Work. The key needs at least
                    // three segments, or Split(...)[2] throws.
                    pNumber = d.Key.Split('|')[0];//partNumber
                    dim = tubeDescMap.ContainsKey(pNumber) ? double.Parse(tubeDescMap[pNumber][1]) : 0;

                    if (tubeDescMap.ContainsKey(pNumber))
                    {
                        dim = double.Parse(tubeDescMap[pNumber][1]);
                    }
                    if (d.Key.Split('|')[1] == "MM")     // 테이프, PVC Sleeve(길이 작성 수량비례) 일때
                    {
                        dim = Convert.ToDouble(d.Value);
                        qty = 1;
                    }

                    if (!string.IsNullOrEmpty(d.Key.Split('|')[2])) inData = d.Key.Split('|')[2];
                }
                else
                {
                    // Bare part number: Dim comes from the tube description when one exists, else
                    // 0.
                    pNumber = d.Key;
                    dim = tubeDescMap.ContainsKey(d.Key) ? double.Parse(tubeDescMap[d.Key][1]) : 0;
                }//end 테이프, pvc 예외처리

                // Qty still at 0 means no branch above set it. A numeric value is rounded to three
                // decimals and raised to 0.01 when it lands between 0 and 0.01, so 0.004 becomes
                // 0.01 while 0.0004 rounds to 0 and stays 0. A non-numeric value gives -1.
                if (qty == 0)
                {
                    if (NumericCheck(d.Value))
                    {
                        qty = Math.Round(Convert.ToDouble(d.Value), 3);
                        if (qty < 0.01 && qty > 0) qty = 0.01;// 0 이하로 qty가 표시될 시 소수점 3자리 이하가 잘려서 나타나기 떄문에 수정
                    }
                    else qty = -1;       //수량 ""로 입력된 경우 (터미널간 Length로 체크)
                }
                // Work defaults to the letter from GetType unless the key's third '|' segment
                // supplied one.
                if (string.IsNullOrEmpty(inData)) inData = typeArr[0].ToString();

                data.InternalNumber = pNumber;
                data.Dim = dim;
                data.Qty = qty;
                data.ItCode = (int)typeArr[1];
                data.Work = inData;

                // Sorted wires take unit, description, type and part key from wireDescMap, indexed
                // by the full key, which must be present. Weight holds the per-unit weight, and
                // g_Weight is Qty*unitWeight/1000 rounded to three places, so 1500 and 8 give 12.
                if (code == ItCode.SortingGnWire || code == ItCode.SortingScWire)
                {
                    data.Unit = wireDescMap[d.Key][0];
                    data.Description = wireDescMap[d.Key][1];
                    data.Type = wireDescMap[d.Key][2];

                    string partNum = wireDescMap[d.Key][3];
                    double unitWeight = 0;
                    if (code == ItCode.SortingGnWire)
                    {
                        if (_Bri.GeneralwirePartDic.ContainsKey(partNum)) unitWeight = _Bri.GeneralwirePartDic[partNum].Weight;
                    }
                    else if (code == ItCode.SortingScWire)
                    {
                        if (_Bri.SpecialwirePartDic.ContainsKey(partNum)) unitWeight = _Bri.SpecialwirePartDic[partNum].Weight;
                    }
                    gValue = Math.Round(qty * unitWeight / 1000, 3); ;

                    data.Weight = unitWeight;
                    data.g_Weight = gValue;

                    //library error
                    if (code == ItCode.SortingScWire && adtInfo == null)
                    {

                        // A special wire missing from the library is reported once, keyed by the
                        // full entry key.
                        if (!libErrMap.ContainsKey(d.Key))
                        {
                            LibErrInfo libErrInfo = new LibErrInfo(LibType.Library, d.Key, "Library에 등록되지 않은 자재입니다.", _partNumber);
                            libErrMap.Add(d.Key, libErrInfo);
                        }
                    }
                }
                else
                {
                    // Other parts take their unit from GetUnit. Without a library part, a
                    // ShrinkTubeDic entry supplies type, manufacturer number, description and
                    // cooperation id as '/'-separated segments 0 to 3. Otherwise a library error
                    // is recorded once under the base part number. Weight is left unset in both
                    // cases.
                    data.Unit = GetUnit(adtInfo, d.Key);
                    //info 가 없을때..
                    if (adtInfo == null)
                    {
                        string shrinkTubeValue = "";
                        if (_Bri.ShrinkTubeDic.ContainsKey(d.Key)) shrinkTubeValue = _Bri.ShrinkTubeDic[d.Key];




                        if (!string.IsNullOrEmpty(shrinkTubeValue)) //shrinkTube 처리
                        {
                            // Segment 3 is a cooperation id that is turned into a manufacturer
                            // name; an unknown id leaves Manufacturer empty.
                            data.Description = shrinkTubeValue.Split('/')[2];
                            data.Manufacturer = _CooperationMap.ContainsKey(shrinkTubeValue.Split('/')[3])?_CooperationMap[shrinkTubeValue.Split('/')[3]].Name : "";
                            data.ManufacturerNumber = shrinkTubeValue.Split('/')[1];
                            data.OEMNumber = "";
                            data.Type = shrinkTubeValue.Split('/')[0];
                        }
                        else
                        {
                            // The error key is the part number before '|' or '/', so the same part
                            // under different suffixes is reported once.
                            string str = "";
                            if (d.Key.Contains("|")) str = d.Key.Split('|')[0];
                            else if (d.Key.Contains("/")) str = d.Key.Split('/')[0];
                            else str = d.Key;

                            if (!libErrMap.ContainsKey(str))
                            {
                                LibErrInfo libErrInfo = new LibErrInfo(LibType.Library, str, "Library에 등록되지 않은 자재입니다.", _partNumber);
                                libErrMap.Add(str, libErrInfo);
                            }
                        }
                    }
                    //info 가 있을때..
                    else
                    {
                        data.Description = adtInfo.Description;
                        data.Manufacturer = _CooperationMap.ContainsKey(adtInfo.ManufacturerInfoId) ? _CooperationMap[adtInfo.ManufacturerInfoId].Name : "";
                        data.ManufacturerNumber = adtInfo.ManufacturerNumber;
                        data.OEMNumber = adtInfo.OEMNumber;

                        // Type depends on the part kind. Connector codes give HOUSING, while
                        // terminals, seals and tapes use TypeIdentity or a fixed fallback. Other
                        // parts use TypeIdentity only when the key has no '/'. Terminals also
                        // override ItCode with 4.
                        if (code == ItCode.Connector || code == ItCode.SortingConnector)
                        {
                            data.Type = "HOUSING";
                        }
                        else if (adtInfo is GeneralTerminal)
                        {
                            data.Type = string.IsNullOrEmpty(adtInfo.TypeIdentity) ? "TERMINAL" : adtInfo.TypeIdentity;
                            data.ItCode = 4;
                        }
                        else if (adtInfo is CavitySeal)
                        {
                            data.Type = string.IsNullOrEmpty(adtInfo.TypeIdentity) ? "SEAL" : adtInfo.TypeIdentity;
                        }
                        else if (adtInfo is Tape)
                        {
                            data.Type = string.IsNullOrEmpty(adtInfo.TypeIdentity) ? "TAPE" : adtInfo.TypeIdentity;
                        }
                        else
                        {
                            data.Type = d.Key.Contains('/') ? "" : !string.IsNullOrEmpty(adtInfo.TypeIdentity) ? adtInfo.TypeIdentity : "";
                        }

                        // gValue is already non-zero here only for tape keys weighted above; other
                        // parts take the library weight. It is rounded to three places and
                        // multiplied by Qty, so 1.23456 with Qty 4 gives Weight 1.235 and g_Weight
                        // 4.94.
                        if (gValue == 0)
                        {
                            if (adtInfo != null) gValue = adtInfo.Weight;
                        }

                        gValue = Math.Round(gValue, 3);
                        data.Weight = gValue;
                        data.g_Weight = gValue * qty;
                    }
                }
            }

            // MaterialType is filled for EtcPart parts and is empty for every other part or a null
            // part.
            data.MaterialType = GetMatType(adtInfo);
            return data;
        }

        /// <summary>
        /// Decodes a tube number made of a tube alias, a width and a length, then adds its
        /// description to tubeDescMap. The key needs at least six characters, with the last six
        /// numeric, and the first tube whose alias is a shorter prefix wins. Width takes 2 digits
        /// after the alias when SubType contains TUBE_, else 3, and the rest is the length.
        /// </summary>
        private void calcFPCTube(Dictionary<string, List<string>> tubeDescMap, string fpcNumber, IList<Tube> mfgTubeParts)
        {
            if (fpcNumber.Length < 6 || !NumericCheck(fpcNumber.Substring(fpcNumber.Length - 6, 6))) return;

            foreach (Tube tm in mfgTubeParts)
            {
                int aliasLength = tm.Alias.Length;
                int fpcNumberLength = fpcNumber.Length;
                if (fpcNumberLength <= aliasLength) continue;

                if (fpcNumber.Substring(0, aliasLength).Equals(tm.Alias))
                {
                    int cutIndex = tm.SubType.Contains("TUBE_") ? 2 : 3;

                    List<string> value = new List<string>();

                    // Example: alias XYZ with SubType TUBE_A and key XYZ080250 gives width "08"
                    // and length "0250", and the description ends in "8 * 250".
                    string width = fpcNumber.Substring(aliasLength, cutIndex);
                    string len = fpcNumber.Substring(aliasLength + cutIndex, fpcNumberLength - (aliasLength + cutIndex));

                    value.Add(width);
                    value.Add(len);
                    value.Add(tm.Description + "   " + int.Parse(width).ToString() + " * " + int.Parse(len).ToString());
                    value.Add(tm.SubType);
                    value.Add(tm.Alias);
                    value.Add(tm.Unit);

                    // An existing description for the key is kept, and the loop stops after the
                    // first matching alias either way.
                    if (!tubeDescMap.ContainsKey(fpcNumber)) tubeDescMap.Add(fpcNumber, value);

                    break;
                }
            }

        }

        /// <summary>
        /// For an EtcPart, its own unit wins when set; otherwise the segment after '|' is used, or
        /// EA. For other parts the '|' segment wins, then MM for JOINT TAPE keys, else EA. So
        /// "P1|M|A" gives M, "P1/JOINT TAPE" gives MM, and "P1" gives EA.
        /// </summary>
        private string GetUnit(Part adtInfo, string data)
        {
            string unit = "";
            if (adtInfo is EtcPart)
            {
                if (string.IsNullOrEmpty((adtInfo as EtcPart).Unit)) unit = data.Contains('|') ? data.Split('|')[1] : "EA";
                else unit = (adtInfo as EtcPart).Unit;
            }
            else if (data.Contains("/JOINT TAPE")) unit = data.Contains('|') ? data.Split('|')[1] : "MM";
            else unit = data.Contains('|') ? data.Split('|')[1] : "EA";
            return unit;
        }
        private string GetMatType(Part adtInfo)
        {
            string unit = "";
            if (adtInfo is EtcPart)
            {
                unit = (adtInfo as EtcPart).MaterialType;
            }
            return unit;
        }

        /// <summary>
        /// Finds the library part for an entry key after cutting it at '/' and then at '|',
        /// choosing which dictionaries to search by code. It returns null when none holds the key,
        /// and GetBomData reports that as a library error.
        /// </summary>
        private Part GetPart(ItCode code, string dataKey)
        {
            Part adtPart = null;
            if (dataKey.Contains('/')) dataKey = dataKey.Split('/')[0];
            if (dataKey.Contains('|')) dataKey = dataKey.Split('|')[0];

            if (code == ItCode.Connector || code == ItCode.SortingConnector)
            {
                if (_Bri.GroupConnDic.ContainsKey(dataKey)) adtPart = _Bri.GroupConnDic[dataKey];
            }
            else if (code == ItCode.SortingOthers)
            {
                if (_Bri.TapePartDic.ContainsKey(dataKey)) adtPart = _Bri.TapePartDic[dataKey];
            }
            else if (code == ItCode.SortingScWire)
            {
                if (_Bri.SpecialwirePartDic.ContainsKey(dataKey)) adtPart = _Bri.SpecialwirePartDic[dataKey];
                else if (_Bri.EtcPartDic.ContainsKey(dataKey)) adtPart = _Bri.EtcPartDic[dataKey];
            }
            else
            {
                if (_Bri.TapePartDic.ContainsKey(dataKey)) adtPart = _Bri.TapePartDic[dataKey];
                else if (_Bri.TerminalPartDic.ContainsKey(dataKey)) adtPart = _Bri.TerminalPartDic[dataKey];
                else if (_Bri.SealPartDic.ContainsKey(dataKey)) adtPart = _Bri.SealPartDic[dataKey];
                else if ((_Bri.EtcPartDic.ContainsKey(dataKey) || dataKey.Contains("|")) && _Bri.EtcPartDic.ContainsKey(dataKey.Split('|')[0]))
                {
                    if ((_Bri.EtcPartDic.ContainsKey(dataKey) || dataKey.Contains("|")) && _Bri.EtcPartDic.ContainsKey(dataKey.Split('|')[0]))
                    {
                        string searchKey = dataKey.Contains("|") ? dataKey.Split('|')[0] : dataKey;
                        adtPart = _Bri.EtcPartDic[searchKey];
                    }
                }
            }
            return adtPart;
        }

        /// <summary>
        /// Returns the work letter and the report ItCode for a code. Group A keeps the code value,
        /// and group B keeps Terminal but subtracts 10 from the sorting codes. Every other code is
        /// C with 10 subtracted. A code with value N in B or C therefore becomes N-10 in the
        /// report.
        /// </summary>
        private object[] GetType(ItCode code)
        {
            object[] type = new object[2];
            switch (code)
            {
                case ItCode.Connector:
                case ItCode.ConnectorSub:
                case ItCode.WireSeal:
                case ItCode.Others:
                case ItCode.Tube:
                    type[0] = "A";
                    type[1] = (int)code;
                    break;
                case ItCode.Terminal:
                case ItCode.SortingConnector:
                case ItCode.SortingConnectorSub:
                case ItCode.SortingCavity:
                case ItCode.SortingOthers:
                    {
                        type[0] = "B";
                        if (code == ItCode.Terminal) type[1] = (int)code;
                        else type[1] = (int)code - 10;
                        break;
                    }
                default:
                    type[0] = "C";
                    type[1] = (int)code - 10;
                    break;
            }
            return type;
        }

        /// <summary>
        /// Flattens assembly data into MHData rows ordered by assembly type, then key. TAPE and
        /// TUBE keys drop everything from the first '/', so "T100/5" gives IDNO "T100", and rows
        /// with equal IDNO are kept separate. Dia is rounded to two places.
        /// </summary>
        private List<MHData> ConvertAssmMap(Dictionary<AssembleType, Dictionary<string, Assembly>> assmMap)
        {
            var list = new List<MHData>();
            foreach (var typePair in assmMap.OrderBy(t => t.Key))
            {
                foreach (var keypair in assmMap[typePair.Key].OrderBy(e => e.Key))
                {
                    var data = new MHData();
                    if (typePair.Key == AssembleType.TAPE
                        || typePair.Key == AssembleType.TUBE) data.IDNO = keypair.Key.Split('/')[0];
                    else data.IDNO = keypair.Key;

                    data.Dia = Math.Round(assmMap[typePair.Key][keypair.Key].Dia, 2);
                    data.Branch = assmMap[typePair.Key][keypair.Key].Branch;
                    data.Length = assmMap[typePair.Key][keypair.Key].Length;
                    data.Material = assmMap[typePair.Key][keypair.Key].Material;
                    data.Method = assmMap[typePair.Key][keypair.Key].Method;
                    data.Qty = assmMap[typePair.Key][keypair.Key].Qty;
                    data.Location = assmMap[typePair.Key][keypair.Key].Location;
                    data.Category = assmMap[typePair.Key][keypair.Key].Category;
                    list.Add(data);
                }
            }
            return list;
        }

        /// <summary>
        /// Builds per-circuit BOM rows from each wire record in a fixed order. The rows are a wire
        /// row, a fixed ETC row for '#' circuits, one 1.00 EA row per non-empty terminal slot, and
        /// one row per non-empty cover slot on both ends.
        /// </summary>
        private List<CircuitBom> ConvertSubToCirBom(string revPn)
        {
            // MM lengths written for SPOT tape and for tapes found in TapeDic.
            string tapeCircuitUnitValue = "35.00";
            string tapeUnitValue = "60.00";
            List<CircuitBom> circuitBom = new List<CircuitBom>();
            foreach (WireSubRecordDX w in _wsx)
            {
                string cir = w.cir_no;

                // The wire row is skipped for circuits that isSpecialWire accepts on the joined
                // sub-circuit numbers, unless the circuit contains '#'. QTY is dim right-aligned
                // in ten characters with two decimals, so 12.5 becomes "     12.50". An empty
                // w_code is written as "??".
                if (!HarnessAppSettings.isSpecialWire(w.cir_no1 + w.cir_no2 + w.cir_no3 + w.cir_no4 + w.cir_no5) || cir.Contains("#"))
                {
                    CircuitBom wire = new CircuitBom
                    {
                        Circuit = cir,
                        PartNumber = revPn,
                        InternalNumber = string.IsNullOrEmpty(w.w_code) ? "??" : w.w_code,
                        Category = "W_CODE",
                        QTY = string.Format("{0,10:#.00}", w.dim),
                        Unit = "MM"
                    };
                    circuitBom.Add(wire);
                }

                // Circuits containing '#' also get this fixed ETC part at 120.00 MM.
                if (cir.Contains("#"))
                {
                    CircuitBom empty = new CircuitBom
                    {
                        Circuit = cir,
                        PartNumber = revPn,
                        InternalNumber = "A0119-201B0",
                        Category = "ETC",
                        QTY = "120.00",
                        Unit = "MM"
                    };
                    circuitBom.Add(empty);
                }

                if (!string.IsNullOrEmpty(w.ftml))
                {
                    CircuitBom ftml = new CircuitBom
                    {
                        Circuit = cir,
                        PartNumber = revPn,
                        InternalNumber = w.ftml,
                        Category = "FTML",
                        QTY = "1.00",
                        Unit = "EA"
                    };
                    circuitBom.Add(ftml);
                }

                if (!string.IsNullOrEmpty(w.ftml2))
                {
                    CircuitBom ftml = new CircuitBom
                    {
                        Circuit = cir,
                        PartNumber = revPn,
                        InternalNumber = w.ftml2,
                        Category = "FTML2",
                        QTY = "1.00",
                        Unit = "EA"
                    };
                    circuitBom.Add(ftml);
                }

                if (!string.IsNullOrEmpty(w.ftml3))
                {
                    CircuitBom ftml = new CircuitBom
                    {
                        Circuit = cir,
                        PartNumber = revPn,
                        InternalNumber = w.ftml3,
                        Category = "FTML3",
                        QTY = "1.00",
                        Unit = "EA"
                    };
                    circuitBom.Add(ftml);
                }

                if (!string.IsNullOrEmpty(w.ttml))
                {
                    CircuitBom ttml = new CircuitBom
                    {
                        Circuit = cir,
                        PartNumber = revPn,
                        InternalNumber = w.ttml,
                        Category = "TTML",
                        QTY = "1.00",
                        Unit = "EA"
                    };
                    circuitBom.Add(ttml);
                }

                if (!string.IsNullOrEmpty(w.ttml2))
                {
                    CircuitBom ttml = new CircuitBom
                    {
                        Circuit = cir,
                        PartNumber = revPn,
                        InternalNumber = w.ttml2,
                        Category = "TTML2",
                        QTY = "1.00",
                        Unit = "EA"
                    };
                    circuitBom.Add(ttml);
                }

                if (!string.IsNullOrEmpty(w.ttml3))
                {
                    CircuitBom ttml = new CircuitBom
                    {
                        Circuit = cir,
                        PartNumber = revPn,
                        InternalNumber = w.ttml3,
                        Category = "TTML3",
                        QTY = "1.00",
                        Unit = "EA"
                    };
                    circuitBom.Add(ttml);
                }

                // fpc, fpc1, fpc2, tpc, tpc1 and tpc2 may name tape. SPOT maps to the spot tape's
                // internal number with 35.00 MM, and a TapeDic key keeps its name with 60.00 MM.
                // Anything else is 1.00 EA, and the higher-numbered cover slots are always 1.00
                // EA.
                if (!string.IsNullOrEmpty(w.fpc))
                {
                    string unit = "EA";
                    string qty = "1.00";
                    string pn = w.fpc;
                    if (w.fpc == "SPOT" || _Bri.TapeDic.ContainsKey(w.fpc))
                    {
                        pn = w.fpc == "SPOT" ? _Bri.SpotTape.InternalNumber : w.fpc;
                        unit = "MM";
                        qty = w.fpc == "SPOT" ? tapeCircuitUnitValue : tapeUnitValue;
                    }
                    CircuitBom fpc = new CircuitBom
                    {
                        Circuit = cir,
                        PartNumber = revPn,
                        InternalNumber = pn,
                        Category = "FPC",
                        QTY = qty,
                        Unit = unit
                    };
                    circuitBom.Add(fpc);
                }
                if (!string.IsNullOrEmpty(w.fpc1))
                {
                    string unit = "EA";
                    string qty = "1.00";
                    string pn = w.fpc1;
                    if (w.fpc1 == "SPOT" || _Bri.TapeDic.ContainsKey(w.fpc1))
                    {
                        pn = w.fpc1 == "SPOT" ? _Bri.SpotTape.InternalNumber : w.fpc1;
                        unit = "MM";
                        qty = w.fpc1 == "SPOT" ? tapeCircuitUnitValue : tapeUnitValue;
                    }
                    CircuitBom fpc1 = new CircuitBom
                    {
                        Circuit = cir,
                        PartNumber = revPn,
                        InternalNumber = pn,
                        Category = "FPC1",
                        QTY = qty,
                        Unit = unit
                    };
                    circuitBom.Add(fpc1);
                }
                if (!string.IsNullOrEmpty(w.fpc2))
                {
                    string unit = "EA";
                    string qty = "1.00";
                    string pn = w.fpc2;
                    if (w.fpc2 == "SPOT" || _Bri.TapeDic.ContainsKey(w.fpc2))
                    {
                        pn = w.fpc2 == "SPOT" ? _Bri.SpotTape.InternalNumber : w.fpc2;
                        unit = "MM";
                        qty = w.fpc2 == "SPOT" ? tapeCircuitUnitValue : tapeUnitValue;
                    }
                    CircuitBom fpc2 = new CircuitBom
                    {
                        Circuit = cir,
                        PartNumber = revPn,
                        InternalNumber = pn,
                        Category = "FPC2",
                        QTY = qty,
                        Unit = unit
                    };
                    circuitBom.Add(fpc2);
                }
                if (!string.IsNullOrEmpty(w.fpc3))
                {
                    CircuitBom fpc3 = new CircuitBom
                    {
                        Circuit = cir,
                        PartNumber = revPn,
                        InternalNumber = w.fpc3,
                        Category = "FPC3",
                        QTY = "1.00",
                        Unit = "EA"
                    };
                    circuitBom.Add(fpc3);
                }
                if (!string.IsNullOrEmpty(w.fpc4))
                {
                    CircuitBom fpc4 = new CircuitBom
                    {
                        Circuit = cir,
                        PartNumber = revPn,
                        InternalNumber = w.fpc4,
                        Category = "FPC4",
                        QTY = "1.00",
                        Unit = "EA"
                    };
                    circuitBom.Add(fpc4);
                }
                if (!string.IsNullOrEmpty(w.fpc5))
                {
                    CircuitBom fpc5 = new CircuitBom
                    {
                        Circuit = cir,
                        PartNumber = revPn,
                        InternalNumber = w.fpc5,
                        Category = "FPC5",
                        QTY = "1.00",
                        Unit = "EA"
                    };
                    circuitBom.Add(fpc5);
                }

                if (!string.IsNullOrEmpty(w.tpc))
                {
                    string unit = "EA";
                    string qty = "1.00";
                    string pn = w.tpc;
                    if (w.tpc == "SPOT" || _Bri.TapeDic.ContainsKey(w.tpc))
                    {
                        pn = w.tpc == "SPOT" ? _Bri.SpotTape.InternalNumber : w.tpc;
                        unit = "MM";
                        qty = w.tpc == "SPOT" ? tapeCircuitUnitValue : tapeUnitValue;
                    }
                    CircuitBom tpc = new CircuitBom
                    {
                        Circuit = cir,
                        PartNumber = revPn,
                        InternalNumber = pn,
                        Category = "TPC",
                        QTY = qty,
                        Unit = unit
                    };
                    circuitBom.Add(tpc);
                }
                if (!string.IsNullOrEmpty(w.tpc1))
                {
                    string unit = "EA";
                    string qty = "1.00";
                    string pn = w.tpc1;
                    if (w.tpc1 == "SPOT" || _Bri.TapeDic.ContainsKey(w.tpc1))
                    {
                        pn = w.tpc1 == "SPOT" ? _Bri.SpotTape.InternalNumber : w.tpc1;
                        unit = "MM";
                        qty = w.tpc1 == "SPOT" ? tapeCircuitUnitValue : tapeUnitValue;
                    }
                    CircuitBom tpc1 = new CircuitBom
                    {
                        Circuit = cir,
                        PartNumber = revPn,
                        InternalNumber = pn,
                        Category = "TPC1",
                        QTY = qty,
                        Unit = unit
                    };
                    circuitBom.Add(tpc1);
                }
                if (!string.IsNullOrEmpty(w.tpc2))
                {
                    string unit = "EA";
                    string qty = "1.00";
                    string pn = w.tpc2;
                    if (w.tpc2 == "SPOT" || _Bri.TapeDic.ContainsKey(w.tpc2))
                    {
                        pn = w.tpc2 == "SPOT" ? _Bri.SpotTape.InternalNumber : w.tpc2;
                        unit = "MM";
                        qty = w.tpc2 == "SPOT" ? tapeCircuitUnitValue : tapeUnitValue;
                    }
                    CircuitBom tpc2 = new CircuitBom
                    {
                        Circuit = cir,
                        PartNumber = revPn,
                        InternalNumber = pn,
                        Category = "TPC2",
                        QTY = qty,
                        Unit = unit
                    };
                    circuitBom.Add(tpc2);
                }
                if (!string.IsNullOrEmpty(w.tpc3))
                {
                    CircuitBom tpc3 = new CircuitBom
                    {
                        Circuit = cir,
                        PartNumber = revPn,
                        InternalNumber = w.tpc3,
                        Category = "TPC3",
                        QTY = "1.00",
                        Unit = "EA"
                    };
                    circuitBom.Add(tpc3);
                }
                if (!string.IsNullOrEmpty(w.tpc4))
                {
                    CircuitBom tpc4 = new CircuitBom
                    {
                        Circuit = cir,
                        PartNumber = revPn,
                        InternalNumber = w.tpc4,
                        Category = "TPC4",
                        QTY = "1.00",
                        Unit = "EA"
                    };
                    circuitBom.Add(tpc4);
                }
                if (!string.IsNullOrEmpty(w.tpc5))
                {
                    CircuitBom tpc5 = new CircuitBom
                    {
                        Circuit = cir,
                        PartNumber = revPn,
                        InternalNumber = w.tpc5,
                        Category = "TPC5",
                        QTY = "1.00",
                        Unit = "EA"
                    };
                    circuitBom.Add(tpc5);
                }
            }
            return circuitBom;
        }
        #endregion

        /// <summary>
        /// Gives each wire record a sequence id and the revision's ECO number, using per-project
        /// pool documents that map circuit numbers to stored record histories. Plain wires with no
        /// hcbl, tw or lnk_ind2 get an "-S" id from getSetSubSeqNo. Linked wires first get an empty
        /// id, then getJntSeqNo gives each linked group a shared "-C" id.
        /// </summary>
        private bool GetSubListSeqNo(List<WireSubRecordDX> SubList, Revision rev)
        {
            Project proj = Helper.HarnessProjectHelper.GetProjectByRevisionId(rev.Id);
            string prjID = proj.Id;
            bool ret = false;

            // Pools are keyed by project id. Missing ones are saved empty and read again, so the
            // loop below works on stored documents.
            MFGSequenceSubPool uSubList= HarnessAppSettings.BomManagerDB.Find<MFGSequenceSubPool>(prjID);
            MFGSequenceJntPool uJntList = HarnessAppSettings.BomManagerDB.Find<MFGSequenceJntPool>(prjID);

            if (uSubList == null)
            {
                MFGSequenceSubPool newSubPool = new MFGSequenceSubPool { Id = prjID };
                ret = HarnessAppSettings.BomManagerDB.Update(newSubPool);
                if (!ret) return false;
            }
            if (uJntList == null)
            {
                MFGSequenceJntPool newJtPool = new MFGSequenceJntPool { Id = prjID };
                ret = HarnessAppSettings.BomManagerDB.Update(newJtPool);
                if (!ret) return false;
            }


            uSubList = HarnessAppSettings.BomManagerDB.Find<MFGSequenceSubPool>(prjID);
            uJntList = HarnessAppSettings.BomManagerDB.Find<MFGSequenceJntPool>(prjID);

            MongoRepository<MFGSequenceSubData> seqSubData = new MongoRepository<MFGSequenceSubData>(HarnessAppSettings.BomManagerAddress);

            foreach (WireSubRecordDX sub in SubList)
            {
                string uSubKey = "";

                if (string.IsNullOrEmpty(sub.hcbl) && string.IsNullOrEmpty(sub.tw) && string.IsNullOrEmpty(sub.lnk_ind2))
                {
                    SeqSubRecord psub = ConvertToSeqMap(sub);
                    // First time a circuit appears in this project: a new history document is
                    // saved holding this record as S001, and its Id is kept in WireIDs. The
                    // document is then read back by that Id.
                    if (!uSubList.WireIDs.ContainsKey(sub.cir_no))  
                    {
                        psub.uniqueId = sub.cir_no + "-S001";
                        MFGSequenceSubData wireMap = new MFGSequenceSubData();
                        wireMap.prjID = prjID;
                        wireMap.Wires.Add(psub);
                        seqSubData.Update(wireMap);

                        uSubList.WireIDs.Add(sub.cir_no, wireMap.Id);
                    }
                    var sbId = uSubList.WireIDs[sub.cir_no];
                    var smd = seqSubData.GetById(sbId);

                    // Returns the id of a stored identical record, or stores this record under the
                    // next number.
                    uSubKey = getSetSubSeqNo(psub, smd, seqSubData);
                }

                sub.uniqueId = uSubKey;
                sub.ecn_no = rev.ECONo;
            }

            getJntSeqNo(SubList, uJntList, prjID);

            // Saving both pools keeps the new WireIDs and JointIDs entries that point at the
            // history documents.
            ret = HarnessAppSettings.BomManagerDB.Update(uSubList);
            if (!ret) return false;
            ret = HarnessAppSettings.BomManagerDB.Update(uJntList);
            if (!ret) return false;

            return true;
        }

        /// <summary>
        /// Groups linked wires and gives each group one "-C" id. Wires sharing an hcbl, a tw or the
        /// first three characters of lnk_ind2 are gathered through GetHvMap, GetTwMap and GetJtMap,
        /// which follow links into each other. The three visited lists gather each key once, so
        /// later wires of a handled group yield an empty list and are skipped.
        /// </summary>
        private void getJntSeqNo(List<WireSubRecordDX> subList, MFGSequenceJntPool uJntList, string prjID)
        {
            List<string> hvList = new List<string>();
            List<string> twList = new List<string>();
            List<string> jtList = new List<string>();

            MongoRepository<MFGSequenceJntData> seqJntData = new MongoRepository<MFGSequenceJntData>(HarnessAppSettings.BomManagerAddress);

            foreach (WireSubRecordDX sub in subList)
            {
                if (string.IsNullOrEmpty(sub.hcbl) &&
                    string.IsNullOrEmpty(sub.tw) &&
                    string.IsNullOrEmpty(sub.lnk_ind2))
                    continue;


                string hv = sub.hcbl;
                string tw = sub.tw;
                // The joint key is the first three characters of lnk_ind2, which must be at least
                // that long.
                string jt = string.IsNullOrEmpty(sub.lnk_ind2) ? "" : sub.lnk_ind2.Substring(0, 3);

                List<SeqSubRecord> sortList = new List<SeqSubRecord>();

                //hv가 wire인 경우
                if (!string.IsNullOrEmpty(hv) && !hvList.Contains(hv))
                {
                    sortList.AddRange(GetHvMap(subList, hv, hvList, twList, jtList));
                }
                //tw가 wire인 경우
                else if (!string.IsNullOrEmpty(tw) && !twList.Contains(tw))
                {
                    sortList.AddRange(GetTwMap(subList, tw, hvList, twList, jtList));
                }
                //jt가 wire인 경우
                if (!string.IsNullOrEmpty(jt))
                {
                    if (!jtList.Contains(jt))
                    {
                        sortList.AddRange(GetJtMap(subList, jt, hvList, twList, jtList));
                    }
                }

                if (sortList.Count == 0)
                {
                    continue;
                }


                // Sorting by cir_no makes the smallest circuit number the group key and fixes the
                // record order that getSetJntSeqNo compares. Circuits W12 and W07 give key W07,
                // and a new group gets W07-C001.
                sortList.Sort(cirnoSort);

                string wireKey = sortList[0].cir_no;
                string uJntKey = wireKey + "-C001";
                
                // A known group key is compared against its stored versions; otherwise a new
                // history document starts at version 1. Either way the id goes to the first
                // WireSubRecordDX with each circuit number in the group.
                if (uJntList.JointIDs.ContainsKey(wireKey))
                {
                    string jtId = uJntList.JointIDs[wireKey];
                    var jntMap = seqJntData.GetById(jtId);
                    uJntKey = getSetJntSeqNo(sortList, jntMap, wireKey, seqJntData);
                    foreach (SeqSubRecord wire in sortList)
                    {

                        subList.First(s => s.cir_no.Equals(wire.cir_no)).uniqueId= uJntKey;
                    }
                }
                else
                {
                    int cutoff = 1;
                    uJntKey = wireKey + "-C" + cutoff.ToString().PadLeft(3, '0');
                    foreach (SeqSubRecord wire in sortList)
                    {
                        subList.First(s => s.cir_no.Equals(wire.cir_no)).uniqueId=uJntKey;
                    }

                    MFGSequenceJntData wireMap = new MFGSequenceJntData();
                    wireMap.prjID = prjID;
                    wireMap.Wires.Add(cutoff, sortList);
                    seqJntData.Update(wireMap);
                    uJntList.JointIDs.Add(wireKey, wireMap.Id);
                }
            }
        }

        /// <summary>
        /// Returns the id of the first stored record that isSameWire matches. Otherwise it appends
        /// the record under one more than the highest suffix seen and saves the document, so stored
        /// S001 and S002 with no match give cir-S003. A null history gives S001 without storing
        /// anything.
        /// </summary>
        private string getSetSubSeqNo(SeqSubRecord sub, MFGSequenceSubData wireMap, MongoRepository<MFGSequenceSubData> seqSubData)
        {
            string subSeqNo = sub.cir_no + "-S001";
            if (wireMap == null) return subSeqNo;

            int cutoff = 0;
            foreach (SeqSubRecord psub in wireMap.Wires)
            {
                int subLength = psub.uniqueId.Length;
                // The suffix is the last three characters of each stored uniqueId, parsed as an
                // integer.
                int subCutoff = Convert.ToInt32(psub.uniqueId.Substring(subLength - 3, 3));
                if (cutoff < subCutoff) cutoff = subCutoff;
                if (SublistCompareHelper.isSameWire(psub, sub)) return psub.uniqueId;
            }

            subSeqNo = sub.cir_no + "-S" + (cutoff + 1).ToString().PadLeft(3, '0');


            sub.uniqueId = subSeqNo;
            wireMap.Wires.Add(sub);
            seqSubData.Update(wireMap);
            return subSeqNo;
        }

        /// <summary>
        /// Looks for a stored version whose record list has the same length and matches the new
        /// group element by element with isSameWire, in cir_no order. A match returns wireKey-C
        /// plus that version number padded to three digits. Without a match the group is stamped
        /// and stored as version max+1, so versions 1 and 2 lead to W07-C003.
        /// </summary>
        private string getSetJntSeqNo(List<SeqSubRecord> wireMap, MFGSequenceJntData seqJntMap, string wireKey, MongoRepository<MFGSequenceJntData> seqJntData)
        {
            Dictionary<int, List<SeqSubRecord>> map = seqJntMap.Wires;
            int cutoff = 0;
            foreach (var key in map)
            {
                if (cutoff < key.Key) cutoff = key.Key;
                int idx = key.Key;

                bool isSame = map[idx].Count.Equals(wireMap.Count);
                if (!isSame) continue;

                for (int i = 0; i < map[idx].Count; i++)
                {
                    if (!SublistCompareHelper.isSameWire(map[idx][i],wireMap[i])) { isSame = false; break; }
                }
                if (isSame)
                {
                    return wireKey + "-C" + idx.ToString().PadLeft(3, '0');
                }
            }
            int newIdx = cutoff + 1;
            string uJntKey = wireKey + "-C" + newIdx.ToString().PadLeft(3, '0');

            foreach (SeqSubRecord wire in wireMap) { wire.uniqueId = uJntKey; }
            seqJntMap.Wires.Add(newIdx, wireMap);
            seqJntData.Update(seqJntMap);

            return uJntKey;
        }

        /// <summary>
        /// Copies the wire fields kept in sequence histories into a SeqSubRecord. uniqueId is left
        /// for the caller, and fields such as ftml2, ttml2, fpc4 and tpc4 are not copied.
        /// </summary>
        private SeqSubRecord ConvertToSeqMap(WireSubRecordDX sub)
        {
            SeqSubRecord seqSubMap = new SeqSubRecord
            {
                cir_no = sub.cir_no,
                dim = sub.dim,
                fstrip = sub.fstrip, tstrip = sub.tstrip,
                fpc = sub.fpc, ftml = sub.ftml, ttml = sub.ttml, tpc = sub.tpc,
                fpc1 = sub.fpc1, fpc2 = sub.fpc2, fpc3 = sub.fpc3, tpc1 = sub.tpc1, tpc2 = sub.tpc2, tpc3 = sub.tpc3,
                f_adj = sub.f_adj, t_adj = sub.t_adj,
                mdim1 = sub.mdim1, mdim2 = sub.mdim2, mdim3 = sub.mdim3, mdim4 = sub.mdim4,
                w_code = sub.w_code,
                cir_no1 = sub.cir_no1, cir_no2 = sub.cir_no2, cir_no3 = sub.cir_no3, cir_no4 = sub.cir_no4, cir_no5 = sub.cir_no5,
                fjcd = sub.fjcd, tjcd = sub.tjcd, ftcnt = sub.ftcnt, ttcnt = sub.ttcnt,
                tw_core = sub.tw_core, tw_length = sub.tw_length
            };

            return seqSubMap;
        }

        /// <summary>
        /// Collects every wire with the given hcbl, marks the key visited, and pulls in the joint
        /// groups of those wires through GetJtMap. A wire's tw is only marked visited here, without
        /// gathering the other wires of that twist. Linked wires are added before the wire itself,
        /// and the wire is skipped when seqList already holds its circuit number.
        /// </summary>
        private List<SeqSubRecord> GetHvMap(List<WireSubRecordDX> subList, string hKey, List<string> _hv, List<string> _tw, List<string> _jt)
        {
            _hv.Add(hKey);

            List<SeqSubRecord> seqList = new List<SeqSubRecord>();
            var hvWireList = subList.Where(w => w.hcbl.Equals(hKey));

            foreach (var sub in hvWireList)
            {
                if (!string.IsNullOrEmpty(sub.tw)) if (!_tw.Contains(sub.tw)) _tw.Add(sub.tw);
                if (!string.IsNullOrEmpty(sub.lnk_ind2))
                {
                    string jKey = sub.lnk_ind2.Substring(0, 3);
                    if (!_jt.Contains(jKey))
                    {
                        seqList.AddRange(GetJtMap(subList, jKey, _hv, _tw, _jt));
                    }
                }


                if (!seqList.Any(r => r.cir_no.Equals(sub.cir_no)))
                    seqList.Add(ConvertToSeqMap(sub));

            }

            return seqList;
        }

        /// <summary>
        /// Works like GetHvMap for wires sharing tw, but follows only joint links; an hcbl on these
        /// wires is not followed here.
        /// </summary>
        private List<SeqSubRecord> GetTwMap(List<WireSubRecordDX> subList, string tKey, List<string> _hv, List<string> _tw, List<string> _jt)
        {
            _tw.Add(tKey);

            List<SeqSubRecord> seqList = new List<SeqSubRecord>();
            var twWireList = subList.Where(w => w.tw.Equals(tKey));

            foreach (var sub in twWireList)
            {
                if (!string.IsNullOrEmpty(sub.lnk_ind2))
                {
                    string jKey = sub.lnk_ind2.Substring(0, 3);
                    if (!_jt.Contains(jKey))
                    {
                        seqList.AddRange(GetJtMap(subList, jKey, _hv, _tw, _jt));
                    }
                }

                if (!seqList.Any(r => r.cir_no.Equals(sub.cir_no)))
                    seqList.Add(ConvertToSeqMap(sub));

            }

            return seqList;
        }

        /// <summary>
        /// Collects wires whose lnk_ind2 starts with the joint key. For each one it follows the
        /// wire's hcbl group, or its tw group when hcbl is empty, if that key is not yet visited.
        /// The visited lists stop the mutual recursion from revisiting a key.
        /// </summary>
        private List<SeqSubRecord> GetJtMap(List<WireSubRecordDX> subList, string jKey, List<string> _hv, List<string> _tw, List<string> _jt)
        {
            _jt.Add(jKey);

            List<SeqSubRecord> seqList = new List<SeqSubRecord>();
            var jtWireList = subList.Where(w => (!string.IsNullOrEmpty(w.lnk_ind2)) && w.lnk_ind2.Substring(0, 3).Equals(jKey));

            foreach (var sub in jtWireList)
            {
                if (!string.IsNullOrEmpty(sub.hcbl))
                {
                    string hKey = sub.hcbl;
                    if (!_hv.Contains(hKey))
                    {
                        seqList.AddRange(GetHvMap(subList, hKey, _hv, _tw, _jt));
                    }
                }
                else if (!string.IsNullOrEmpty(sub.tw))
                {
                    string tKey = sub.tw;
                    if (!_tw.Contains(tKey))
                    {
                        seqList.AddRange(GetTwMap(subList, tKey, _hv, _tw, _jt));
                    }
                }

                if (!seqList.Any(r => r.cir_no.Equals(sub.cir_no)))
                    seqList.Add(ConvertToSeqMap(sub));
            }

            return seqList;
        }

        /// <summary>
        /// Returns the group number of the first connector entry that owns the internal number as
        /// its connector or as a full-time sub part. A sub part also counts when all of the entry's
        /// wires share one group. It returns null when no entry matches, which leaves the row's
        /// GroupNo alone.
        /// </summary>
        private string getGroupNobyConnGrpMap(string internalNumber)
        {
            foreach(ConnSubGrpMap cGrp in _connGrpMap.Values)
            {
                if (cGrp.ConnInternalNumber.Equals(internalNumber)) return cGrp.ConnGrpNo;
                if (cGrp.FullTimeSubPart.Contains(internalNumber)) return cGrp.ConnGrpNo;
                if (cGrp.isAllSub && cGrp.ConnSubPart.Contains(internalNumber)) return cGrp.ConnGrpNo;
            }
            return null;
        }

        /// <summary>
        /// Emits a heat tube row for each wire end whose cover slots name an HMT or HSC part. Slots
        /// are checked from fpc2 down to fpc so fpc wins: fpc1 HSC20 with fpc HMT10 gives HMT10.
        /// The end's number comes from sl, replaced by tl when tl is positive, and 0 means neither
        /// is set. The to-end repeats this with the tpc slots, sr, tr and ttml.
        /// </summary>
        private List<HEATTubeData> ConvertHeatTubeList()
        {
            List<HEATTubeData> ls = new List<HEATTubeData>();

            //HMT, HSC 이름의 TUBE가 있으면 splicing part 측정에 필요한 모든 항목을 가져옴
            string hmScName = "";
            int len = 0;
            foreach (WireSubRecordDX w in _wsx)
            {
                len = 0;
                hmScName = "";
                if (w.fpc2.Contains("HMT") || w.fpc2.Contains("HSC")) hmScName = w.fpc2;
                if (w.fpc1.Contains("HMT") || w.fpc1.Contains("HSC")) hmScName = w.fpc1;
                if (w.fpc.Contains("HMT") || w.fpc.Contains("HSC")) hmScName = w.fpc;
                if (!string.IsNullOrEmpty(hmScName))
                {
                    if (w.sl > 0) len = w.sl;
                    if (w.tl > 0) len = w.tl;

                    ls.Add(GetHeatTubeData(w, len, w.ftml, hmScName));
                }

                len = 0;
                hmScName = "";
                if (w.tpc2.Contains("HMT") || w.tpc2.Contains("HSC")) hmScName = w.tpc2;
                if (w.tpc1.Contains("HMT") || w.tpc1.Contains("HSC")) hmScName = w.tpc1;
                if (w.tpc.Contains("HMT") || w.tpc.Contains("HSC")) hmScName = w.tpc;
                if (!string.IsNullOrEmpty(hmScName))
                {
                    if (w.sr > 0) len = w.sr;
                    if (w.tr > 0) len = w.tr;
                    ls.Add(GetHeatTubeData(w, len, w.ttml, hmScName));
                }
            }

            return ls;
        }

        /// <summary>
        /// With number 0 the tube covers only this wire, typed SHIELD when the circuit contains
        /// SldChar and EARTH otherwise. With any other number, every wire touching it is collected.
        /// m1 to m4 mark JOINT and the main wire, sl or sr add the wire and switch to ULTRA on a
        /// USM terminal, and tl or tr add it as EARTH. Later wires overwrite the type, and an empty
        /// type ends as SHIELD.
        /// </summary>
        private HEATTubeData GetHeatTubeData(WireSubRecordDX wxs, int jntNo, string terminal, string shrinkTube)
        {
            string type = "";
            string mainWire = "";
            List<HEATTubeCombi> combiList = new List<HEATTubeCombi>();

            // Circuits containing '#' borrow the cross-section of a plain wire of the same twist.
            string coreSq = wxs.cir_no.Contains("#") ? getCoreSq(wxs) : wxs.sq.ToString("0.00");

            if (jntNo == 0)
            {
                type = wxs.cir_no.Contains(HarnessAppSettings.SldChar) ? "SHIELD" : "EARTH";


                HEATTubeCombi combi = new HEATTubeCombi
                {
                    Name = (wxs.w_name + "(" + coreSq + ")"),
                    Matt = wxs.w_name,
                    SQ = coreSq,
                    Qty = 1
                };
                combiList.Add(combi);

            }
            else
            {

                foreach (WireSubRecordDX w in _wsx)
                {
                    coreSq = w.cir_no.Contains("#") ? getCoreSq(w) : w.sq.ToString("0.00");
                    if (w.m1.Equals(jntNo) || w.m2.Equals(jntNo) || w.m3.Equals(jntNo) || w.m4.Equals(jntNo))
                    {
                        type = "JOINT";
                        mainWire = w.w_name + "(" + coreSq + ")";
                    }

                    if (w.sl.Equals(jntNo) || w.sr.Equals(jntNo))
                    {
                        string key = (w.w_name) + "(" + coreSq + ")";
                        combiListAdd(combiList, key, w, coreSq);
                        if (w.ftml.Contains("USM")) type = "ULTRA";
                        if (w.ttml.Contains("USM")) type = "ULTRA";
                    }
                    if (w.tl.Equals(jntNo) || w.tr.Equals(jntNo))
                    {
                        type = "EARTH";
                        string key = (w.w_name) + "(" + coreSq + ")";
                        combiListAdd(combiList, key, w, coreSq);
                    }
                }
                // Repeated wires show their count, so two of A at 0.50 become A(0.50)x2.
                foreach (HEATTubeCombi combi in combiList)
                {
                    if (combi.Qty > 1)
                    {
                        combi.Name = combi.Matt + "(" + combi.SQ + ")x" + combi.Qty.ToString();
                    }
                }
            }


            // Combinations are sorted by SQ text, then name, and joined with " + ", so A(0.50)x2
            // and B(0.35) give B(0.35) + A(0.50)x2.
            combiList.Sort(combiSort);
            string combiName = combiList.Aggregate("", (current, tubeCombi) => (string.IsNullOrEmpty(current) ? tubeCombi.Name : current + " + " + tubeCombi.Name));

            if (string.IsNullOrEmpty(type)) type = "SHIELD";

            HEATTubeData tube = new HEATTubeData
            {
                Type = type,
                Terminal = terminal,
                ShirinkTube = shrinkTube,
                MainWire = mainWire,
                Combi = combiName
            };

            return tube;
        }

        /// <summary>
        /// Increments the first combination with the same name, or adds a new one with Qty 1, so
        /// each wire name and cross-section appears once.
        /// </summary>
        private void combiListAdd(ICollection<HEATTubeCombi> combiList, string newKey, WireSubRecordDX cir, string coreSQ)
        {
            bool isExist = false;

            foreach (HEATTubeCombi comb in combiList.Where(comb => comb.Name.Equals(newKey)))
            {
                comb.Qty++;
                isExist = true;
                break;
            }
            if (isExist) return;

            HEATTubeCombi addCombi = new HEATTubeCombi
            {
                Name = (cir.w_name) + "(" + coreSQ + ")",
                Matt = cir.w_name,
                SQ = coreSQ,
                Qty = 1
            };

            combiList.Add(addCombi);
        }

        /// <summary>
        /// Compares SQ followed by Matt as strings, so cross-sections order as text: 10.00 sorts
        /// before 2.00.
        /// </summary>
        private static int combiSort(HEATTubeCombi x, HEATTubeCombi y)
        {
            string xMatt = x.SQ + x.Matt;
            string yMatt = y.SQ + y.Matt;

            return xMatt.CompareTo(yMatt);
        }

        /// <summary>
        /// Orders by cir_no text; the first record after sorting names the joint group.
        /// </summary>
        private static int cirnoSort(SeqSubRecord x, SeqSubRecord y)
        {
            string xMatt = x.cir_no;
            string yMatt = y.cir_no;

            return xMatt.CompareTo(yMatt);
        }

        /// <summary>
        /// Takes the sq of the first non-'#' wire with the same tw and formats it with two
        /// decimals; with no such wire the default value gives 0.00.
        /// </summary>
        private string getCoreSq(WireSubRecordDX cir)
        {
            return _wsx.Where(wxs => wxs.tw.Equals(cir.tw)&&(!wxs.cir_no.Contains("#"))).Select(wxs => wxs.sq).FirstOrDefault().ToString("0.00");
        }

        /// <summary>
        /// True when the object's string form parses as a double under the current culture; null
        /// formats to an empty string and gives false.
        /// </summary>
        private bool NumericCheck(object obj)
        {
            try
            {
                double result = double.Parse(string.Format("{0}", obj));
                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Orders by Work, then ItCode padded to three characters, then InternalNumber, compared as
        /// one string. The padding makes ItCode 2 sort before 12, so "A  2P100" comes before "A
        /// 12P050".
        /// </summary>
        private int BomSort(BOMData b1, BOMData b2)
        {
            string cmp1 = (b1.Work) + b1.ItCode.ToString().PadLeft(3) + b1.InternalNumber;
            string cmp2 = (b2.Work) + b2.ItCode.ToString().PadLeft(3) + b2.InternalNumber;
            return cmp1.CompareTo(cmp2);
        }
    }
}
