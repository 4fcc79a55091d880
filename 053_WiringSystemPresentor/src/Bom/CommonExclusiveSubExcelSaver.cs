/*
 * Builds a bill of materials for each virtual part number and exports it, together with that
 * part's wire sub-list records, to Excel and text files under one save path. Save loads the part
 * libraries into the static BomDBInfo tables and reads the latest sub-grouping record for the
 * design. For each virtual part it then builds the sub records, collects library lookup errors,
 * tallies materials into a per-category map and converts that map into sorted BOMData rows for
 * FrmBomView to export. Sub records made per mid part number are cached for the whole run. Library
 * errors accumulate across all parts and are shown in one dialog at the end when m_showDialog is
 * set.
 */
using System;
using System.Collections.Generic;
using MongoDB.Driver;
using MongoDB.Driver.Builders;
using System.Linq;
using System.Windows.Forms;
using WiringSystem.Model.Parts;
// using Lemonade.Utility.Interfaces; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.CollectionHelper; (no file declares this namespace)
// using Lemonade.Core.Table; (no file declares this namespace)
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Report;
using WiringSystem.Presentor.Report.Data;
using MongoDB.Bson;
using WiringSystem.Presentor.Gui;

namespace WiringSystem.Presentor.Bom
{
    /// <summary>
    /// Each instance drives one export run. Save fills its sub-record cache and error map and
    /// nothing clears them, so a second Save reuses cached records and keeps earlier errors.
    /// </summary>
    internal class CommonExclusiveSubExcelSaver
    {
        /// <summary>
        /// Virtual parts are exported in list order. A part's position in this list, counted from
        /// 1, is the index passed to ReportProgress.
        /// </summary>
        List<VirtualPartNumber> m_vtParts;
        /// <summary>
        /// Cache of sub records keyed by mid part number, then by head circuit name. GetSubRecords
        /// fills it lazily, so each mid part number goes through WireSubListWriter once per
        /// instance.
        /// </summary>
        Dictionary<string, Dictionary<string, List<WireSubRecordDX>>> m_subListByPartNumbers;
        CommonExclusiveGenProgressForm m_cegf;
        /// <summary>
        /// Path handed to both FrmBomView export calls.
        /// </summary>
        string m_savePath = "";
        /// <summary>
        /// Scratch buffer of six cavity-part values. AddFSealFindError and AddTSealFindError
        /// overwrite it for each record before scanning it.
        /// </summary>
        string[] m_seals = new string[] { "", "", "", "", "", "" };
        /// <summary>
        /// Library lookup errors keyed by circuit number plus an end-and-kind suffix (__FT, __TT,
        /// __FS, __TS), so each circuit reports at most one error of each kind.
        /// </summary>
        Dictionary<string, LibErrInfo> m_libErrMap;
        /// <summary>
        /// Revision that supplies the library init data, the connector adjust and twist settings
        /// for the writer, and the wire list used to resolve pair colors.
        /// </summary>
        Revision _Rev;
        /// <summary>
        /// Design id used to filter the sub-grouping query and passed on to WireSubListWriter.
        /// </summary>
        string m_designID;
        /// <summary>
        /// When false, Save skips the error dialog; collected errors stay in m_libErrMap.
        /// </summary>
        public bool m_showDialog = true;

        /// <summary>
        /// Receives the virtual part name and its 1-based position after that part's files have
        /// been written.
        /// </summary>
        public delegate void ReportProgressHandler(string vtPartNumber, int currIdx);
        public event ReportProgressHandler ReportProgress;

        #region constructor
        /// <summary>
        /// Stores the inputs and creates the empty cache and error map. No database or file work
        /// happens until Save.
        /// </summary>
        public CommonExclusiveSubExcelSaver(List<VirtualPartNumber> vtParts, string savePath, CommonExclusiveGenProgressForm cegf, Revision rev, string DesignID)
        {
            this.m_vtParts = vtParts;
            this.m_savePath = savePath;
            this.m_subListByPartNumbers = new Dictionary<string, Dictionary<string, List<WireSubRecordDX>>>();
            this.m_libErrMap = new Dictionary<string, LibErrInfo>();
            this.m_cegf = cegf;
            this._Rev = rev;
            this.m_designID = DesignID;
        }
        #endregion

        #region Save

        /// <summary>
        /// 전개도 수출 실행
        /// </summary>
        public void Save()
        {
            // Counts parts processed so far. It is incremented before the work, so the first part
            // reports 1.
            int idx = 0;
            // Must run first: it fills the static BomDBInfo tables that GetBomRecords,
            // SetEarthConnBomMap and ConvertBomDatas read.
            GetDataFromDB();
            var subGrpdatas = HarnessAppSettings.SubGroupingDB.FindQuery<SubGroupingDbModel>(Query.EQ("DesignID", m_designID));
            // Only the last matching sub-grouping record is applied. When there is none, a new
            // default model is used instead.
            SubGroupingDbModel currGroupData = subGrpdatas.LastOrDefault();
            if (currGroupData == null) currGroupData = new SubGroupingDbModel();

            foreach (VirtualPartNumber vtPart in m_vtParts)
            {
                idx++;
                List<WireSubRecordDX> wsrs = GetSubRecords(vtPart, currGroupData);
                // Errors are collected here but reported only after every part is done, so one
                // dialog lists the problems from all parts.
                AddLibFindErrors(wsrs);

                // A fresh category map for each part keeps counts from leaking between exported
                // parts.
                Dictionary<ItCode, Dictionary<string, object>> bomMap = InitBomMap();
                Dictionary<string, List<string>> wireDescMap = new Dictionary<string, List<string>>();

                // Fills bomMap and wireDescMap in place. ConvertBomDatas needs both, because wire
                // rows take their unit, description and type from wireDescMap.
                GetBomRecords(vtPart, wsrs, bomMap, wireDescMap);
                // The returned rows are already ordered by BomSort.
                List<BOMData> bomDatas = ConvertBomDatas(bomMap, wireDescMap);

                // The view receives the rows and sub records and then runs both exports; the four
                // nulls fill its remaining parameters.
                FrmBomView fbv = new FrmBomView();
                fbv.Setting(vtPart.Name, bomDatas, wsrs, null, null, null, null);
                fbv.ExportToExcel(m_savePath);
                fbv.ExportToTXT(m_savePath);

                // Progress is raised only after both files for this part are written.
                if (ReportProgress != null)
                {
                    ReportProgress(vtPart.Name, idx);
                }
            }

            if (m_showDialog) ReportLibFindErrors();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Library에서 필요한 정보 로딩
        /// </summary>
        private void GetDataFromDB()
        {
            BomDBHelper bomDBHelper = new BomDBHelper();
            // Initialised with the revision before any of the library getters below is called.
            bomDBHelper.SetInitData(_Rev);

            // These assignments replace shared static tables, so every later lookup in this class
            // sees the libraries loaded for this revision.
            BomDBInfo.SpotTape = bomDBHelper.GetSpotTape();
            BomDBInfo.ConnDic = bomDBHelper.GetGroupConnLib();
            BomDBInfo.ShrinkTubeDic = bomDBHelper.GetShrinkTubeLib();
            BomDBInfo.TapePartDic = bomDBHelper.GetTapePartByLib();
            BomDBInfo.SealPartDic = bomDBHelper.GetSealLib();
            BomDBInfo.TapePartDicByUser = bomDBHelper.GetTapePartByUser();
            BomDBInfo.EtcPartDic = bomDBHelper.GetEtcPartLib();
            BomDBInfo.TerminalPartDic = bomDBHelper.GetTerminalPartLib();
        }

        /// <summary>
        /// 배속표 초기화
        /// </summary>
        /// <returns></returns>
        private Dictionary<ItCode, Dictionary<string, object>> InitBomMap()
        {
            Dictionary<ItCode, Dictionary<string, object>> bomMap = new Dictionary<ItCode, Dictionary<string, object>>();
            // Every ItCode value gets an empty inner map, so other code can index bomMap[code]
            // without a missing-key check. Inner values are object and hold either int counts or
            // double amounts, which is why updates reformat and re-parse them.
            foreach (var it in Enum.GetValues(typeof(ItCode))) bomMap.Add((ItCode)it, new Dictionary<string, object>());

            return bomMap;
        }

        /// <summary>
        /// 전개도 리스트 생성
        /// </summary>
        /// <param name="vtPart"></param>
        /// <returns></returns>
        private List<WireSubRecordDX> GetSubRecords(VirtualPartNumber vtPart, SubGroupingDbModel currGroupData)
        {
            // Records are gathered in head-circuit order, and that order fixes the sequence
            // numbers assigned below.
            List<string> HeadCircuitNames = vtPart.HeadCircuitNames;
            List<WireSubRecordDX> wsrs = new List<WireSubRecordDX>();
            foreach (string headCircuitName in HeadCircuitNames)
            {
                // Throws if a head circuit has no entry in MidSubListByCircuitNameMap.
                var mid = vtPart.MidSubListByCircuitNameMap[headCircuitName];
                // Several head circuits, and several virtual parts, can share one mid part number.
                // The writer runs only for the first; later lookups reuse its dictionary.
                if (!m_subListByPartNumbers.ContainsKey(mid.PartNumber))
                {
                    WireSubListWriter writer = new WireSubListWriter(mid, this._Rev.ConnectorAdj, this._Rev.TwistTendril, m_designID, currGroupData);
                    Dictionary<string, List<WireSubRecordDX>> subListByCircuitNameMap = writer.GetSubListDataByHeadCircuitName();
                    this.m_subListByPartNumbers.Add(mid.PartNumber, subListByCircuitNameMap);
                }
                Dictionary<string, List<WireSubRecordDX>> subListByCircuitName = this.m_subListByPartNumbers[mid.PartNumber];
                // The cached lists hold the same record objects each time. The group and number
                // changes made below therefore also apply to any later part that reuses this cache
                // entry.
                List<WireSubRecordDX> wsrByCirName = subListByCircuitName[headCircuitName];
                wsrs.AddRange(wsrByCirName);
            }

            // Each grouping entry is a comma-separated string whose first field is the kind. For
            // CIR the second field is the group and the third the circuit number; for CON the
            // second is the group and the fourth the connector location. Example: CIR,0203XY,C12
            // sets grpno to 0203 on every record with cir_no C12.
            foreach (string str in currGroupData.Data)
            {
                string[] grpArry = str.Split(',');
                if (grpArry[0].Equals("CIR"))
                {
                    foreach (WireSubRecordDX wire in wsrs.Where((wire) => wire.cir_no.Equals(grpArry[2])))
                    {
                        // The group is cut to at most four characters; an empty group falls back
                        // to 0101.
                        wire.grpno = string.IsNullOrEmpty(grpArry[1]) ? "0101" : grpArry[1].Substring(0, Math.Min(4, grpArry[1].Length));
                    }
                }
                if (grpArry[0].Equals("CON"))
                {
                    // A CON entry sets the left group where the left location matches and the
                    // right group where the right location matches, so one record can receive
                    // both.
                    foreach (WireSubRecordDX wire in wsrs.Where((wire) => wire.l_c_loc.Equals(grpArry[3])))
                    {
                        wire.l_c_grp = string.IsNullOrEmpty(grpArry[1]) ? "0101" : grpArry[1].Substring(0, Math.Min(4, grpArry[1].Length));
                    }
                    foreach (WireSubRecordDX wire in wsrs.Where((wire) => wire.r_c_loc.Equals(grpArry[3])))
                    {
                        wire.r_c_grp = string.IsNullOrEmpty(grpArry[1]) ? "0101" : grpArry[1].Substring(0, Math.Min(4, grpArry[1].Length));
                    }
                }
            }

            // Sequence numbers restart at 1 for each part and are zero-padded to five digits: the
            // third record gets 00003.
            int index = 1;
            foreach (WireSubRecordDX wire in wsrs)
            {
                wire.subno = String.Format("{0:00000}", index);
                index++;
            }

            // Called after grouping and numbering so it sees the final values. It takes the list
            // by ref, so the list returned may be a different one.
            BOMHelper.CreateASC_G(ref wsrs);

            return wsrs;
        }

        /// <summary>
        /// BomMap 생성 및 wireDescMap 생성
        /// </summary>
        /// <param name="wsrs"></param>
        /// <param name="bomMap"></param>
        /// <param name="wireDescMap">UNIT COLOR TYPE 설명 map.. key는 WireCode</param>
        private void GetBomRecords(VirtualPartNumber vtPart, List<WireSubRecordDX> wsrs, Dictionary<ItCode, Dictionary<string, object>> bomMap, Dictionary<string, List<string>> wireDescMap)
        {
            //terminal earth cut 할 경우 연결되는  architecture 처리 위해
            Dictionary<string, Dictionary<string, string>> callTmDictionry = new Dictionary<string, Dictionary<string, string>>();
            // Keys are w_code plus tw, so hybrid cable length is added only once per code and
            // twist id. Example: two records with code W1, twist P1 and dim 500 give 500; a third
            // with twist P2 raises the total to 1000.
            Dictionary<string, string> scWireDisctionary = new Dictionary<string, string>();
            // The same de-duplication for special wires, kept in a set separate from the hybrid
            // one.
            Dictionary<string, string> gnWireDictionary = new Dictionary<string, string>();
            bool isJointTape = false;
            // General terminal library collection, queried once for each cavity part that is
            // neither joint tape nor the connector itself.
            MongoCollection<BsonDocument> mongo = PartLibHelper.GetDbTable("GeneralTerminal");
            // Pair colors are built once for all records, before the loop.
            Dictionary<string, string> colors = GetColorMap(wsrs);
            foreach (WireSubRecordDX wsr in wsrs)
            {
                isJointTape = false;
                // A missing uniqueId is normalised to an empty string on the record itself.
                if (string.IsNullOrEmpty(wsr.uniqueId)) wsr.uniqueId = "";
                // Spot tape is added once per record when either second cavity slot holds SPOT, in
                // an amount set by cross-section: 0.005 from sq 2 up, 0.004 from 1 up to below 2,
                // 0.003 below 1. Example: records with sq 2.5, 1.25 and 0.5 total 0.012. The key
                // is the internal number plus a trailing slash, which makes ConvertBomDatas report
                // the total as quantity with dim 1.
                if (!string.IsNullOrEmpty(wsr.fpc2) || !string.IsNullOrEmpty(wsr.tpc2))
                {
                    string InternalNumber = BomDBInfo.SpotTape.InternalNumber;
                    if (wsr.fpc2 == "SPOT" || wsr.tpc2 == "SPOT")
                    {
                        if (wsr.sq >= 2) { if (bomMap[ItCode.SortingOthers].ContainsKey(InternalNumber + "/")) bomMap[ItCode.SortingOthers][InternalNumber + "/"] = double.Parse(String.Format("{0}", bomMap[ItCode.SortingOthers][InternalNumber + "/"])) + 0.005; else bomMap[ItCode.SortingOthers].Add(InternalNumber + "/", 0.005); }
                        if (wsr.sq >= 1 && wsr.sq < 2) { if (bomMap[ItCode.SortingOthers].ContainsKey(InternalNumber + "/")) bomMap[ItCode.SortingOthers][InternalNumber + "/"] = double.Parse(String.Format("{0}", bomMap[ItCode.SortingOthers][InternalNumber + "/"])) + 0.004; else bomMap[ItCode.SortingOthers].Add(InternalNumber + "/", 0.004); }
                        if (wsr.sq < 1) { if (bomMap[ItCode.SortingOthers].ContainsKey(InternalNumber + "/")) bomMap[ItCode.SortingOthers][InternalNumber + "/"] = double.Parse(String.Format("{0}", bomMap[ItCode.SortingOthers][InternalNumber + "/"])) + 0.003; else bomMap[ItCode.SortingOthers].Add(InternalNumber + "/", 0.003); }
                    }
                }
                int[] filterArraryLeft, filterArraryRight;
                string fpcData = "", tpcData = "";

                // Slot i holds i when that end's cavity field i is filled and -999 when it is
                // empty. The loop below can then walk both ends' six fields in step and skip
                // blanks.
                filterArraryLeft = new int[6] { string.IsNullOrEmpty(wsr.fpc) ? -999 : 0, !string.IsNullOrEmpty(wsr.fpc1) ? 1 : -999, !string.IsNullOrEmpty(wsr.fpc2) ? 2 : -999, !string.IsNullOrEmpty(wsr.fpc3) ? 3 : -999, !string.IsNullOrEmpty(wsr.fpc4) ? 4 : -999, !string.IsNullOrEmpty(wsr.fpc5) ? 5 : -999 };
                filterArraryRight = new int[6] { !string.IsNullOrEmpty(wsr.tpc) ? 0 : -999, !string.IsNullOrEmpty(wsr.tpc1) ? 1 : -999, !string.IsNullOrEmpty(wsr.tpc2) ? 2 : -999, !string.IsNullOrEmpty(wsr.tpc3) ? 3 : -999, !string.IsNullOrEmpty(wsr.tpc4) ? 4 : -999, !string.IsNullOrEmpty(wsr.tpc5) ? 5 : -999 };

                for (int i = 0; i < 6; i++)
                {
                    fpcData = "";
                    tpcData = "";
                    if (filterArraryLeft[i] != -999)
                    {
                        switch (filterArraryLeft[i])
                        {
                            case 0: fpcData = wsr.fpc; break;
                            case 1: fpcData = wsr.fpc1; break;
                            // SPOT in the second slot was already counted as spot tape, so it is
                            // blanked here and not counted again as a part.
                            case 2: fpcData = wsr.fpc2.ToUpper() == "SPOT" ? "" : wsr.fpc2; break;
                            case 3: fpcData = wsr.fpc3; break;
                            case 4: fpcData = wsr.fpc4; break;
                            case 5: fpcData = wsr.fpc5; break;
                        }
                    }
                    if (filterArraryRight[i] != -999)
                    {
                        switch (filterArraryRight[i])
                        {
                            case 0: tpcData = wsr.tpc; break;
                            case 1: tpcData = wsr.tpc1; break;
                            case 2: tpcData = wsr.tpc2.ToUpper() == "SPOT" ? "" : wsr.tpc2; break;
                            case 3: tpcData = wsr.tpc3; break;
                            case 4: tpcData = wsr.tpc4; break;
                            case 5: tpcData = wsr.tpc5; break;
                        }
                    }

                    if (!String.IsNullOrEmpty(fpcData))
                    {
                        // A part whose shrink-tube library entry starts with JOINT TAPE adds 60
                        // per occurrence under the part plus /JOINT TAPE. Two occurrences give
                        // 120, which ConvertBomDatas turns into dim 120 with quantity 1.
                        isJointTape = BomDBInfo.ShrinkTubeDic.ContainsKey(fpcData) && BomDBInfo.ShrinkTubeDic[fpcData].Split('/')[0].Equals("JOINT TAPE");
                        if (isJointTape)
                        {
                            if (bomMap[ItCode.SortingCavity].ContainsKey(fpcData + "/JOINT TAPE")) bomMap[ItCode.SortingCavity][fpcData + "/JOINT TAPE"] = int.Parse(String.Format("{0}", bomMap[ItCode.SortingCavity][fpcData + "/JOINT TAPE"])) + 60; else bomMap[ItCode.SortingCavity].Add(fpcData + "/JOINT TAPE", 60);
                        }
                        else
                        {
                            // A cavity part equal to the connector id is listed once with quantity
                            // 1, however often it appears.
                            if (fpcData == wsr.l_c_id)
                            {
                                if (!bomMap[ItCode.SortingCavity].ContainsKey(fpcData)) bomMap[ItCode.SortingCavity].Add(fpcData, 1);
                            }
                            else
                            {
                                // Otherwise one database lookup decides the category: a
                                // GeneralTerminal hit counts it as Terminal and a miss as
                                // SortingOthers, each occurrence adding 1.
                                IMongoQuery query = Query.EQ("InternalNumber", fpcData);
                                List<BsonDocument> bsons = new List<BsonDocument>(mongo.Find(query));
                                ItCode it = bsons.Count == 0 ? ItCode.SortingOthers : ItCode.Terminal;
                                if (bomMap[it].ContainsKey(fpcData)) bomMap[it][fpcData] = int.Parse(String.Format("{0}", bomMap[it][fpcData])) + 1; else bomMap[it].Add(fpcData, 1);
                            }
                        }
                    }
                    // The right end follows the same rules, checked against r_c_id.
                    if (!String.IsNullOrEmpty(tpcData))
                    {
                        isJointTape = BomDBInfo.ShrinkTubeDic.ContainsKey(tpcData) && BomDBInfo.ShrinkTubeDic[tpcData].Split('/')[0].Equals("JOINT TAPE");
                        if (isJointTape)
                        {
                            if (bomMap[ItCode.SortingCavity].ContainsKey(tpcData + "/JOINT TAPE")) bomMap[ItCode.SortingCavity][tpcData + "/JOINT TAPE"] = int.Parse(String.Format("{0}", bomMap[ItCode.SortingCavity][tpcData + "/JOINT TAPE"])) + 60; else bomMap[ItCode.SortingCavity].Add(tpcData + "/JOINT TAPE", 60);
                        }
                        else
                        {
                            if (tpcData == wsr.r_c_id)
                            {
                                if (!bomMap[ItCode.SortingCavity].ContainsKey(tpcData)) bomMap[ItCode.SortingCavity].Add(tpcData, 1);
                            }
                            else
                            {
                                IMongoQuery query = Query.EQ("InternalNumber", tpcData);
                                List<BsonDocument> bsons = new List<BsonDocument>(mongo.Find(query));
                                ItCode it = bsons.Count == 0 ? ItCode.SortingOthers : ItCode.Terminal;
                                if (bomMap[it].ContainsKey(tpcData)) bomMap[it][tpcData] = int.Parse(String.Format("{0}", bomMap[it][tpcData])) + 1; else bomMap[it].Add(tpcData, 1);
                            }
                        }
                    }
                }

                // Earth connectors get an extra terminal count per circuit and location.
                // callTmDictionry tracks this across all records of the part.
                SetEarthConnBomMap(wsr, callTmDictionry, bomMap[ItCode.Terminal], "From Terminal");
                SetEarthConnBomMap(wsr, callTmDictionry, bomMap[ItCode.Terminal], "To Terminal");

                // Each filled end terminal is counted once per record, on top of any earth count
                // above.
                if (!String.IsNullOrEmpty(wsr.ftml)) { if (bomMap[ItCode.Terminal].ContainsKey(wsr.ftml)) bomMap[ItCode.Terminal][wsr.ftml] = int.Parse(String.Format("{0}", bomMap[ItCode.Terminal][wsr.ftml])) + 1; else bomMap[ItCode.Terminal].Add(wsr.ftml, 1); }
                if (!String.IsNullOrEmpty(wsr.ttml)) { if (bomMap[ItCode.Terminal].ContainsKey(wsr.ttml)) bomMap[ItCode.Terminal][wsr.ttml] = int.Parse(String.Format("{0}", bomMap[ItCode.Terminal][wsr.ttml])) + 1; else bomMap[ItCode.Terminal].Add(wsr.ttml, 1); }
                // Wires are totalled by length: dim is added per w_code. The first record of a
                // code sets its unit, description and type in wireDescMap.
                if (!String.IsNullOrEmpty(wsr.w_code))
                {
                    List<string> descList = new List<string>();
                    string circuitName = "";
                    // The joined circuit name is built only when cir_no1 is filled. Otherwise it
                    // stays empty, and the special-wire check below receives that empty name.
                    if (!string.IsNullOrEmpty(wsr.cir_no1))
                        circuitName = wsr.cir_no + wsr.cir_no1 + wsr.cir_no2 + wsr.cir_no3 + wsr.cir_no4 + wsr.cir_no5;

                    // Only circuits in this part's mid map can be hybrid roots; other circuits
                    // fall through to the special and plain checks.
                    if (vtPart.MidSubListByCircuitNameMap.ContainsKey(wsr.cir_no))
                    {
                        WireSubListMidOutput mid = vtPart.MidSubListByCircuitNameMap[wsr.cir_no];
                        // Hybrid root circuits are booked as SortingScWire with a HYBRID CABLE
                        // description. The continue statements skip the special and plain branches
                        // for them.
                        if (mid.WireReferencer.IsHybridRoot(wsr.cir_no))
                        {
                            descList.Add("MM");
                            descList.Add("HYBRID CABLE(" + wsr.w_name + ")");
                            descList.Add("WIRE");
                            if (bomMap[ItCode.SortingScWire].ContainsKey(wsr.w_code))
                            {
                                if (scWireDisctionary.ContainsKey(wsr.w_code + wsr.tw)) { continue; }
                                else
                                {
                                    bomMap[ItCode.SortingScWire][wsr.w_code] = int.Parse(String.Format("{0}", bomMap[ItCode.SortingScWire][wsr.w_code])) + Convert.ToInt32(wsr.dim);
                                    scWireDisctionary.Add(wsr.w_code + wsr.tw, wsr.w_code);
                                }
                            }
                            else
                            {
                                bomMap[ItCode.SortingScWire].Add(wsr.w_code, Convert.ToInt32(wsr.dim));
                                wireDescMap.Add(wsr.w_code, descList);
                                scWireDisctionary.Add(wsr.w_code + wsr.tw, wsr.w_code);
                            }
                            continue;
                        }
                    }
                    // Special wires also go to SortingScWire, with the other pair members' colors
                    // from GetColorMap in the description. Their length is counted once per w_code
                    // and tw.
                    if (HarnessAppSettings.isSpecialWire(circuitName))
                    {
                        descList.Add("MM");
                        string twColor = "";
                        if (colors.ContainsKey(wsr.tw)) twColor = colors[wsr.tw];
                        descList.Add(wsr.w_name + "   " + wsr.sq + "   " + twColor);
                        descList.Add("WIRE");
                        if (bomMap[ItCode.SortingScWire].ContainsKey(wsr.w_code))
                        {
                            if (gnWireDictionary.ContainsKey(wsr.w_code + wsr.tw)) { continue; }
                            else
                            {
                                bomMap[ItCode.SortingScWire][wsr.w_code] = int.Parse(String.Format("{0}", bomMap[ItCode.SortingScWire][wsr.w_code])) + Convert.ToInt32(wsr.dim);
                                gnWireDictionary.Add(wsr.w_code + wsr.tw, wsr.w_code);
                            }
                        }
                        else
                        {
                            bomMap[ItCode.SortingScWire].Add(wsr.w_code, Convert.ToInt32(wsr.dim));
                            wireDescMap.Add(wsr.w_code, descList);
                            gnWireDictionary.Add(wsr.w_code + wsr.tw, wsr.w_code);
                        }
                    }
                    else
                    {
                        descList.Add("MM");
                        descList.Add(wsr.w_name + "   " + wsr.sq + "   " + wsr.color);
                        descList.Add("WIRE");
                        // Plain wires named SLDT go to SortingScWire and all other plain wires to
                        // SortingGnWire. Here every record adds its dim, with no twist
                        // de-duplication.
                        if (wsr.w_name.Equals("SLDT"))
                        {
                            if (bomMap[ItCode.SortingScWire].ContainsKey(wsr.w_code)) bomMap[ItCode.SortingScWire][wsr.w_code] = int.Parse(String.Format("{0}", bomMap[ItCode.SortingScWire][wsr.w_code])) + Convert.ToInt32(wsr.dim);
                            else { bomMap[ItCode.SortingScWire].Add(wsr.w_code, Convert.ToInt32(wsr.dim)); wireDescMap.Add(wsr.w_code, descList); }
                        }
                        else
                        {
                            if (bomMap[ItCode.SortingGnWire].ContainsKey(wsr.w_code)) bomMap[ItCode.SortingGnWire][wsr.w_code] = int.Parse(String.Format("{0}", bomMap[ItCode.SortingGnWire][wsr.w_code])) + Convert.ToInt32(wsr.dim);
                            else { bomMap[ItCode.SortingGnWire].Add(wsr.w_code, Convert.ToInt32(wsr.dim)); wireDescMap.Add(wsr.w_code, descList); }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Earth 체크하여 bomTmMap에 terminal ex> R412와 terminal 처리
        /// </summary>
        /// <param name="wsr"></param>
        /// <param name="tmMap"></param>
        /// <param name="bomTmMap"></param>
        private void SetEarthConnBomMap(WireSubRecordDX wsr, Dictionary<string, Dictionary<string, string>> tmMap, Dictionary<string, object> bomTmMap, string tmlDir)
        {
            string id = "";
            string loc = "";
            string tml = "";
            // The direction string picks which end's connector id, location and terminal are used.
            // Any text other than From Terminal selects the right end.
            if (tmlDir == "From Terminal")
            {
                id = wsr.l_c_id; loc = wsr.l_c_loc; tml = wsr.ftml;
            }
            else
            {
                id = wsr.r_c_id; loc = wsr.r_c_loc; tml = wsr.ttml;
            }

            // Returns without counting when the connector is not in the library or has no
            // sub-type.
            if (!BomDBInfo.ConnDic.ContainsKey(id)) return;

            string subType = BomDBInfo.ConnDic[id].SubType;
            if (string.IsNullOrEmpty(subType)) return;

            // Only connectors whose sub-type is EARTH, in any letter case, are counted.
            if (subType.ToUpper().Equals("EARTH"))
            {
                bool tmContained = false;
                // tmMap records, per circuit, the locations already seen, and a terminal is
                // counted only the first time its circuit reaches a location. Example: two records
                // of circuit C5 ending at the same earth location with terminal T add 1 here, not
                // 2.
                if (!tmMap.ContainsKey(wsr.cir_no)) tmMap.Add(wsr.cir_no, new Dictionary<string, string>());
                Dictionary<string, string> loc_tml = tmMap[wsr.cir_no];
                if (loc_tml.ContainsKey(loc)) tmContained = false;
                else
                {
                    tmContained = true;
                    loc_tml.Add(loc, tml);
                }
                if (tmContained)
                {
                    // An empty terminal still marks the location as seen but adds nothing.
                    if (!string.IsNullOrEmpty(tml))
                    {
                        if (bomTmMap.ContainsKey(tml)) bomTmMap[tml] = Convert.ToInt32(String.Format("{0}", bomTmMap[tml])) + 1; else bomTmMap.Add(tml, 1);
                    }
                }
            }
        }

        /// <summary>
        /// 특수 전선인 wsrs에서 TW과 color의 dictionary (key=tw, value=color) 반환
        /// </summary>
        /// <param name="wsrs"></param>
        /// <returns></returns>
        private Dictionary<string, string> GetColorMap(List<WireSubRecordDX> wsrs)
        {
            Dictionary<string, string> colorMap = new Dictionary<string, string>();
            // Special wires are tested here by cir_no alone, while GetBomRecords tests the joined
            // circuit name.
            var specials = wsrs.Where((w) => !String.IsNullOrEmpty(w.tw) && HarnessAppSettings.isSpecialWire(w.cir_no));
            foreach (WireSubRecordDX wsr in specials)
            {
                // Each wire-list entry sharing the record's pair id adds its color, except the
                // record's own wire, and colors are joined with a slash. Example: special records
                // A (red) and B (white) with pair P give white on A's pass and red on B's, so P
                // maps to white/red.
                var wls = _Rev.WireList.Where((w) => w.PairId == wsr.tw);
                foreach (WireList wl in wls)
                {
                    //자기 자신과 같은 wire면 skip
                    if (wsr.cir_no == wl.WireName) continue;
                    if (colorMap.ContainsKey(wsr.tw))
                        colorMap[wsr.tw] += "/" + wl.Color;
                    else
                        colorMap.Add(wsr.tw, wl.Color);
                }
            }

            return colorMap;
        }

        /// <summary>
        /// bomMap을 정렬된 BomDatas로 변환
        /// </summary>
        /// <param name="bomMap"></param>
        /// <returns></returns>
        private List<BOMData> ConvertBomDatas(Dictionary<ItCode, Dictionary<string, object>> bomMap, Dictionary<string, List<string>> wireDescMap)
        {
            string work = "";
            int itcode = 0;
            List<BOMData> bomDatas = new List<BOMData>();
            // Categories are visited in ItCode order, with work and itcode set per category.
            // Categories not handled in the switch keep the previous values, but GetBomRecords
            // leaves their maps empty, so they add no rows.
            foreach (KeyValuePair<ItCode, Dictionary<string, object>> kvp in bomMap.OrderBy((t) => t.Key))
            {
                Part part = null;
                switch (kvp.Key)
                {
                    case ItCode.Terminal: work = "B"; itcode = (int)kvp.Key; break;
                    // Sorting categories are reported with their enum value less 10; Terminal
                    // keeps its own value.
                    case ItCode.SortingCavity: work = "B"; itcode = (int)kvp.Key - 10; break;
                    case ItCode.SortingOthers: work = "B"; itcode = (int)kvp.Key - 10; break;
                    case ItCode.SortingGnWire: work = "C"; itcode = (int)kvp.Key - 10; break;
                    case ItCode.SortingScWire: work = "C"; itcode = (int)kvp.Key - 10; break;
                    case ItCode.SortingEtc: break;
                    case ItCode.SortingTerInnerSeal: break;
                    case ItCode.SortingOthers1: break;
                }

                foreach (KeyValuePair<string, object> kvp1 in bomMap[kvp.Key].OrderBy((e) => e.Key))
                {
                    BOMData bomData = new BOMData();
                    switch (kvp.Key)
                    {
                        // Keys in the other category may carry a slash suffix, so the tape library
                        // is searched by the part before the slash.
                        case ItCode.SortingOthers: if (BomDBInfo.TapePartDic.ContainsKey(kvp1.Key.Split('/')[0])) part = BomDBInfo.TapePartDic[kvp1.Key.Split('/')[0]]; break;
                        default:
                            // Other categories try the terminal, tape, seal and etc libraries in
                            // that order. An etc key can carry pipe-separated extras and is looked
                            // up by its first segment.
                            if (BomDBInfo.TerminalPartDic.ContainsKey(kvp1.Key)) { part = BomDBInfo.TerminalPartDic[kvp1.Key]; }
                            else if (BomDBInfo.TapePartDic.ContainsKey(kvp1.Key)) { part = BomDBInfo.TapePartDic[kvp1.Key]; }
                            else if (BomDBInfo.SealPartDic.ContainsKey(kvp1.Key)) { part = BomDBInfo.SealPartDic[kvp1.Key]; }
                            else if ((BomDBInfo.EtcPartDic.ContainsKey(kvp1.Key) || kvp1.Key.Contains("|")) && BomDBInfo.EtcPartDic.ContainsKey(kvp1.Key.Split('|')[0])) { part = ((BomDBInfo.EtcPartDic.ContainsKey(kvp1.Key) || kvp1.Key.Contains("|")) && BomDBInfo.EtcPartDic.ContainsKey(kvp1.Key.Split('|')[0])) ? (kvp1.Key.Contains("|") ? BomDBInfo.EtcPartDic[kvp1.Key.Split('|')[0]] : BomDBInfo.EtcPartDic[kvp1.Key]) : null; }
                            else { part = null; }
                            break;
                    }

                    // Slash keys come from joint and spot tape. Joint tape reports its length as
                    // dim with quantity 1; spot tape reports its amount as quantity with dim 1.
                    if (kvp1.Key.Contains('/'))
                    {
                        bomData.InternalNumber = kvp1.Key.Split('/')[0];
                        if (kvp1.Key.Split('/')[1].Equals("JOINT TAPE"))
                        {
                            bomData.Dim = double.Parse(string.Format("{0}", bomMap[kvp.Key][kvp1.Key]));
                            bomData.Qty = 1;
                        }
                        else
                        {
                            bomData.Dim = 1;
                            bomData.Qty = double.Parse(string.Format("{0}", bomMap[kvp.Key][kvp1.Key]));
                        }
                        bomData.Work = work;
                    }
                    else
                    {
                        // In a pipe key the third segment, when filled, replaces work for this
                        // row. The second segment is used as the unit further down.
                        if (kvp1.Key.Contains('|'))
                        {
                            if (!String.IsNullOrEmpty(kvp1.Key.Split('|')[2])) work = kvp1.Key.Split('|')[2];
                        }
                        // The internal number is the key up to its first pipe.
                        bomData.InternalNumber = kvp1.Key.Contains('|') ? kvp1.Key.Split('|')[0] : kvp1.Key;
                        bomData.Dim = 0;
                        double qty = 0;
                        // Plain counts are rounded to three decimals and raised to at least 0.01,
                        // and a value that does not parse as a number becomes -1. Example: 0.004
                        // becomes 0.01 and 3 stays 3.
                        try
                        {
                            double.Parse(string.Format("{0}", bomMap[kvp.Key][kvp1.Key]));
                            qty = Math.Round(Convert.ToDouble(bomMap[kvp.Key][kvp1.Key]), 3);
                            if (qty < 0.01) qty = 0.01;
                        }
                        catch { qty = -1; }

                        bomData.Qty = qty;
                        bomData.Work = work;
                    }

                    //바로배속의 경우 UNIT, COLOR, type 처리
                    switch (kvp.Key)
                    {
                        // Wire rows take unit, description and type from wireDescMap entries 0, 1
                        // and 2, which GetBomRecords sets to MM, the wire text and WIRE.
                        case ItCode.SortingGnWire:
                        case ItCode.SortingScWire:
                            {
                                bomData.ItCode = itcode;
                                bomData.Unit = wireDescMap[kvp1.Key][0];
                                bomData.Description = wireDescMap[kvp1.Key][1];
                                bomData.Manufacturer = "";
                                bomData.ManufacturerNumber = "";
                                bomData.OEMNumber = "";
                                bomData.Type = wireDescMap[kvp1.Key][2];
                            }
                            break;
                        default:
                            string unit = "";
                            string materialType = "";
                            // The unit comes from the etc part when it has one, else from the
                            // key's second pipe segment, else EA.
                            if (part is EtcPart)
                            {
                                if (string.IsNullOrEmpty(((part as EtcPart).Unit))) unit = kvp1.Key.Contains('|') ? kvp1.Key.Split('|')[1] : "EA";
                                else unit = (part as EtcPart).Unit;

                                materialType = (part as EtcPart).MaterialType;
                            }
                            else unit = kvp1.Key.Contains('|') ? kvp1.Key.Split('|')[1] : "EA";
                            bomData.ItCode = itcode;
                            bomData.Unit = unit;
                            bomData.MaterialType = materialType;
                            bomData.Description = part != null ? part.Description : null;
                            bomData.Manufacturer = part != null ? "" : null;
                            bomData.ManufacturerNumber = part != null ? part.ManufacturerNumber : null;
                            bomData.OEMNumber = part != null ? part.OEMNumber : null;
                            if (part is Tape) bomData.Type = ((part as Tape)).TypeIdentity;
                            else if (part is CavitySeal) bomData.Type = ((part as CavitySeal)).TypeIdentity;
                            else if (part is GeneralTerminal) { bomData.Type = (part as GeneralTerminal).TypeIdentity; bomData.ItCode = (int)ItCode.Terminal; bomData.Type = "TERMINAL"; }
                            else bomData.Type = kvp1.Key.Contains('/') ? "" : (part != null ? (part as EtcPart).TypeIdentity : null);
                            break;
                    }

                    bomDatas.Add(bomData);
                }
            }
            // The final order comes from BomSort, not from the category walk above.
            bomDatas.Sort(BomSort);
            return bomDatas;
        }

        /// <summary>
        /// BomData 정렬
        /// </summary>
        /// <param name="b1"></param>
        /// <param name="b2"></param>
        /// <returns></returns>
        private int BomSort(BOMData b1, BOMData b2)
        {
            // Rows are compared as one string of work, ItCode and internal number, so codes
            // compare as text: with the same work, code 12 sorts before code 3.
            string b1Str = b1.Work + b1.ItCode + b1.InternalNumber;
            string b2Str = b2.Work + b2.ItCode + b2.InternalNumber;
            return b1Str.CompareTo(b2Str);
        }

        /// <summary>
        /// Terminal, seal Library Load Error 체크
        /// </summary>
        /// <param name="wsrs"></param>
        private void AddLibFindErrors(List<WireSubRecordDX> wsrs)
        {
            // Each record is checked at both ends for unresolved terminals and seals. Results go
            // into m_libErrMap and are kept for the whole run.
            foreach (WireSubRecordDX wsr in wsrs)
            {
                AddFTmlFindError(wsr);
                AddTTmlFindError(wsr);
                AddFSealFindError(wsr);
                AddTSealFindError(wsr);
            }
        }

        /// <summary>
        /// Terminal, Seal Library에서 찾지 못 한 오류 보고
        /// </summary>
        private void ReportLibFindErrors()
        {
            // The dialog appears only when at least one error was collected.
            if (m_libErrMap.Count > 0)
            {
                FrmBomError fbe = new FrmBomError();
                fbe.SetLibErrInfoInListView(m_libErrMap);
                fbe.ShowDialog();
            }
        }

        /// <summary>
        /// ?Terminal 오류 생성
        /// </summary>
        /// <param name="wsr"></param>
        private void AddFTmlFindError(WireSubRecordDX wsr)
        {
            // A from-terminal equal to ?TERMINAL is reported with the circuit and left location.
            // Only the first such record per circuit is kept.
            if (wsr.ftml.Equals("?TERMINAL"))
            {
                LibErrInfo lei = new LibErrInfo(LibType.Terminal, wsr.ftml, wsr.cir_no + " [" + wsr.l_c_loc + "]", "");
                if (!m_libErrMap.ContainsKey(wsr.cir_no + "__FT"))
                {
                    m_libErrMap.Add(wsr.cir_no + "__FT", lei);
                }
            }
        }

        /// <summary>
        /// ?Terminal 오류 생성 - toTerminal
        /// </summary>
        /// <param name="wsr"></param>
        private void AddTTmlFindError(WireSubRecordDX wsr)
        {
            // The same check for the to-terminal, reported with the right location under the __TT
            // key.
            if (wsr.ttml.Equals("?TERMINAL"))
            {
                LibErrInfo lei = new LibErrInfo(LibType.Terminal, wsr.ttml, wsr.cir_no + " [" + wsr.r_c_loc + "]", "");
                if (!m_libErrMap.ContainsKey(wsr.cir_no + "__TT"))
                {
                    m_libErrMap.Add(wsr.cir_no + "__TT", lei);
                }
            }
        }

        /// <summary>
        /// ?Seal 오류 생성
        /// </summary>
        /// <param name="wsr"></param>
        private void AddFSealFindError(WireSubRecordDX wsr)
        {
            // The six left cavity fields are copied into the shared buffer and scanned. Any slot
            // equal to ?WSEAL gives one error per circuit for the left end.
            m_seals[0] = wsr.fpc;
            m_seals[1] = wsr.fpc1;
            m_seals[2] = wsr.fpc2;
            m_seals[3] = wsr.fpc3;
            m_seals[4] = wsr.fpc4;
            m_seals[5] = wsr.fpc5;

            for (int i = 0; i < 6; i++)
            {
                string fpcSeal = m_seals[i];
                if (fpcSeal.Equals("?WSEAL"))
                {
                    LibErrInfo lei = new LibErrInfo(LibType.WireSeal, fpcSeal, wsr.cir_no + " [" + wsr.l_c_loc + "]", "");
                    if (!m_libErrMap.ContainsKey(wsr.cir_no + "__FS"))
                    {
                        m_libErrMap.Add(wsr.cir_no + "__FS", lei);
                    }
                }
            }
        }

        /// <summary>
        /// ?Seal 오류 생성
        /// </summary>
        /// <param name="wsr"></param>
        private void AddTSealFindError(WireSubRecordDX wsr)
        {
            // The same scan for the right end's cavity fields, keyed with __TS and reported with
            // the right location.
            m_seals[0] = wsr.tpc;
            m_seals[1] = wsr.tpc1;
            m_seals[2] = wsr.tpc2;
            m_seals[3] = wsr.tpc3;
            m_seals[4] = wsr.tpc4;
            m_seals[5] = wsr.tpc5;

            for (int i = 0; i < 6; i++)
            {
                string fpcSeal = m_seals[i];
                if (fpcSeal.Equals("?WSEAL"))
                {
                    LibErrInfo lei = new LibErrInfo(LibType.WireSeal, fpcSeal, wsr.cir_no + " [" + wsr.r_c_loc + "]", "");
                    if (!m_libErrMap.ContainsKey(wsr.cir_no + "__TS"))
                    {
                        m_libErrMap.Add(wsr.cir_no + "__TS", lei);
                    }
                }
            }
        }
        #endregion
    }
}
