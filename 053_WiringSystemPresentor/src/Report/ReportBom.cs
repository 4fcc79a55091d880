/*
 * Builds bill-of-material data for each part number of one revision and hands the results to a
 * shared DataProcessor, while collecting library and design errors in LibErrMap. Do runs
 * GetBomData, which gathers circuit input errors and loads a list of managed item codes from an
 * Excel file, then loops over the part lists behind a splash wait form. Each part number passes
 * through the same pipeline: derive its part design, build and write the wire sub list, then run
 * the BOM, CST and CST2 processors. The results are checked for errors and stored under that part
 * number. LibErrMap, SubGroupData and AssyGroupMap are shared by every part number in one run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lemonade;
using WiringSystem.Presentor.Management;
using System.IO;
using System.Data;
using System.Windows.Forms;
using WiringSystem.Model.Parts;
// using Lemonade.Geometry; (no file declares this namespace)
using DevExpress.XtraEditors;

using WiringSystem.Presentor.Bom;
using WiringSystem.Presentor.Report.Data;
using WiringSystem.Presentor.Report.Processor;
using WiringSystem.Presentor.Gui;
using DevExpress.XtraSplashScreen;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.Report
{
    public class ReportBom:IReport
    {
        private IHarnessDesign _Design;
        private Revision _Revision;
        
        /// <summary>
        /// Error entries keyed by circuit or item name, with suffixes such as "_SUB", "_MDIM",
        /// "_MAT", "_JNT" and "_Except" so that one name can hold one entry per kind of error;
        /// GetBomData replaces it with an empty map on each run.
        /// </summary>
        public Dictionary<string, LibErrInfo> LibErrMap
        {
            get; 
            set;
        }

        /// <summary>
        /// Sub list records per part number, filled only after a part number has passed all its
        /// steps.
        /// </summary>
        private Dictionary<string, List<WireSubRecordDX>> _SubListMap;
        /// <summary>
        /// One grouping model shared by the sub list writer and every BOM processor across all part
        /// numbers.
        /// </summary>
        public SubGroupingDbModel SubGroupData = new SubGroupingDbModel();

        private Dictionary<string, int> _ViewTubeData;
        private Dictionary<string, Dictionary<string, double>> _SumTubeDic;
        private Dictionary<string, Dictionary<string, List<string>>> _TubeDicBySum;
        private Dictionary<string, Pair<RemoveFigureContainer, PartNumberDesingOutput>> _OutputDgns;

        private List<PartList> _PnList;

        private List<string> managementItemList;
        /// <summary>
        /// Passed unchanged to every SetDatas call; nothing in this class adds to it.
        /// </summary>
        public Dictionary<string, string> AssyGroupMap = new Dictionary<string, string>();
        private DataProcessor _dp;

        /// <summary>
        /// Keeps the given references without copying them. sumTubeDic and tubeBySum are indexed by
        /// each part number in pnList during the run, so they must hold every one of those keys.
        /// </summary>
        public ReportBom(IHarnessDesign dgn, Revision rev, Dictionary<string, int> viewTubeDic,
            Dictionary<string, Dictionary<string, double>> sumTubeDic, Dictionary<string, Dictionary<string, List<string>>> tubeBySum,
            Dictionary<string, Pair<RemoveFigureContainer, PartNumberDesingOutput>> outputDgns, List<PartList> pnList, DataProcessor dp)
        {
            _Design = dgn;
            _Revision = rev;
            _ViewTubeData = viewTubeDic;
            _SumTubeDic = sumTubeDic;
            _OutputDgns = outputDgns;
            _PnList = pnList;
            _dp = dp;
            _TubeDicBySum = tubeBySum;

            _SubListMap = new Dictionary<string, List<WireSubRecordDX>>();
        }

        public bool Do()
        {
            return GetBomData();
        }

        private bool GetBomData()
        {
            // Without a revision there are no wires or revision labels to work from, so the run
            // fails at once.
            if (_Revision == null) return false;
            List<WireSubRecordDX> subRecords = new List<WireSubRecordDX>();
            
            managementItemList = getManagementItemList();
            LibErrMap = new Dictionary<string, LibErrInfo>();

            //회로 입력오류 정보 가져오기
            var notRegCircuits = BOMHelper.FindNotRegCircuits(_Design, _Revision.WireList);
            if (notRegCircuits.Keys.Count != 0)
            {
                // Only the first entry for a key is kept; later duplicates are skipped rather than
                // overwriting it.
                foreach (var err in notRegCircuits.Where(err => !LibErrMap.ContainsKey(err.Key)))
                {
                    LibErrMap.Add(err.Key, err.Value);
                }
            }

            // Closes any wait form already showing so that ShowForm opens a fresh one for this
            // run.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("Bill Of Material Rev. [" + _Revision.ManufacturingRevision + "]");
            foreach (PartList pl in _PnList)
            {
                SplashScreenManager.Default.SetWaitFormDescription("Generating BOM [" + pl.PartNumber + "]");

                
                // For example, part number "A100" with manufacturing revision "B" gives "A100-B",
                // the name passed to the CST and CST2 processors and to SetDatas.
                string outputPartNumber = pl.PartNumber + "-" + _Revision.ManufacturingRevision;
                var removedGeometries = GetOutputDesign(pl);
                if (removedGeometries == null) continue;
                // Only the wires whose option expression this part list passes are checked for
                // omitted circuits.
                List<WireList> wl = _Revision.WireList.Where(wire => pl.Pass(wire.OptionExpression, true)).ToList();
                var omitCircuits = BOMHelper.FindOmitCircuits(_Design, wl);
                if (omitCircuits.Keys.Count != 0)
                {
                    foreach (var err in omitCircuits.Where(err => !LibErrMap.ContainsKey(err.Key)))
                    {
                        LibErrMap.Add(err.Key, err.Value);
                    }
                }
                
                WireSubListBuilder wslb = new WireSubListBuilder(_Design, removedGeometries, _Revision);
                WireSubListMidOutput midOutput = wslb.Build();
                // A failed sub list build stops the whole run, so part numbers already handled
                // stay in _SubListMap while the rest are not built.
                if (midOutput == null)
                {
                    SplashScreenManager.CloseForm();
                    return false;
                }
                var wirerefencer = midOutput.WireReferencer;
                
                // Adds segment diameter data to the mid output before the sub list writer reads
                // it.
                this.SetAddCircuitsOnSegments(midOutput, removedGeometries);
                
                var sublist = new WireSubListWriter(midOutput, _Revision.ConnectorAdj,_Revision.TwistTendril,_Design.Id, SubGroupData,_dp._Bri.TwistFomulaDic);
                subRecords = sublist.GetSubListData();
                
                // Each part number may appear only once in the part lists; a repeat shows a
                // message and ends the run with false.
                if (_SubListMap.ContainsKey(pl.PartNumber))
                {
                    XtraMessageBox.Show("Partnumber is duplicated " + pl.PartNumber);
                    return false;
                }

                
                var bomProcessor = new GenBomProcessor(_Design, _Revision, removedGeometries, _ViewTubeData, _SumTubeDic,
                    _TubeDicBySum, LibErrMap, _dp._Bri,SubGroupData);
                // This call fills the processor's part, quarter, tube description and BOM maps, so
                // it has to run before the CST and CST2 processors read them.
                var bomMap = bomProcessor.GetBomDataPerPartNumber(pl, midOutput, subRecords, wirerefencer);
                
                var cstProcessor = new GenCstProcessor(_Design,removedGeometries,_SumTubeDic[pl.PartNumber], _TubeDicBySum[pl.PartNumber], _dp._Bri);
                var cstdatas = cstProcessor.GetCstDataPerPartNumber(outputPartNumber, bomProcessor._CstPartMap,
                    bomProcessor._CstQuarterMap);
                
                var cst2Processor = new GenCst2Processor(_Design, midOutput, removedGeometries);
                var cst2datas = cst2Processor.GetCst2DataPerPartNumber(outputPartNumber, bomProcessor._Cst2PartMap,
                    bomProcessor._Cst2QuarterMap, bomMap, _SumTubeDic[pl.PartNumber]);
                
                // Tube descriptions are added into the BOM processor's own map, and that map is
                // then passed to SetDatas.
                if (midOutput.BeforeCrimpingTubeLibs.Count != 0) SetTubeDesc(midOutput.BeforeCrimpingTubeLibs, bomProcessor._TubeDescMap);
                this.sublistErrorChecker(subRecords,pl.PartNumber);
                this.managementItemChecker(bomProcessor._BomMap, pl.PartNumber);

                // The list goes in by ref, so the reference stored below is whatever CreateASC_G
                // leaves in subRecords.
                BOMHelper.CreateASC_G(ref subRecords);
                // The part number is recorded in _SubListMap so that the same part number cannot
                // come through twice.
                _SubListMap.Add(pl.PartNumber, subRecords);
                // Dictionary.Add throws if the DataProcessor already holds this part number from
                // an earlier run.
                _dp._SubDataMap.Add(pl.PartNumber, subRecords);
                _dp.SetDatas(pl.PartNumber,outputPartNumber, bomProcessor._BomMap, bomProcessor._AssembleMap,bomProcessor._ConnGroupMap, cstdatas, cst2datas, subRecords,bomProcessor._TubeDescMap,bomProcessor._WireDescMap, LibErrMap,AssyGroupMap);
            }

            // Closes the wait form once every part number has been handled.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            return true;
        }

        /// <summary>
        /// Reads the managed item codes from the first column of a fixed Excel file under the save
        /// drive. If the file is missing the list is empty, so managementItemChecker then flags
        /// nothing. Blank cells are skipped and repeated codes are kept.
        /// </summary>
        private List<string> getManagementItemList()
        {
            List<string> ret = new List<string>();

            string drive = DirectoryHelper.getSaveDrive();
            // The folder name is joined to the drive string directly, so the drive value must end
            // with a separator.
            string temp = drive + @"fenviVo_Data";
            string file = System.IO.Path.Combine(temp, "관리품목리스트.xlsx");

            if (!File.Exists(file)) return ret;
            DataTable tb = FindHelper.GetDataTableInExcelByFilename(file, null);
            foreach (DataRow row in tb.Rows)
            {
                DataColumn col = tb.Columns[0];
                string itemCode = row[col].ToString();
                if (!string.IsNullOrEmpty(itemCode))
                    ret.Add(itemCode);
            }

            return ret;
        }

        /// <summary>
        /// Generates the design for one part list with the circuits excluded for that part number.
        /// It returns the figures to remove paired with an output object that holds the removed
        /// part ids.
        /// </summary>
        private Pair<RemoveFigureContainer, PartNumberDesingOutput> GetOutputDesign(PartList pl)
        {
            var exceptCircuitsMap = BOMHelper.ExceptCircuitNamesOnPartNumber(_Revision, pl);
            PartNumberDesingOutput pndo = new PartNumberDesingOutput(_Design.Id, _Revision.Id);

            var partDgnGenerator = new PartDesignGenerator(null, _Design, pl, pndo.Id, _dp._Bri.circuitPerCircuitPointsMap, _dp._Bri.parentHangOnAnnoMap, exceptCircuitsMap,_dp._Bri.perSlotParts);

            var creator = partDgnGenerator.Create();
            var removable = creator.FirstItem;
            RemovePartIdContainer rpid = creator.SecondItem;
            // The output records which part ids were removed, so later steps use the same removal
            // set as the figures.
            pndo.SetRemoveIds(rpid);
            var removedGeometries = new Pair<RemoveFigureContainer, PartNumberDesingOutput>(removable, pndo);
            return removedGeometries;
        }
        /// <summary>
        /// Adds one six-string entry per tube part number: raw width, length without leading zeros,
        /// a combined description, subtype, alias and unit. A part number already in the map keeps
        /// its first entry. For example, width "0012" and length "0150" store "0012", "150" and
        /// "description   12 * 150". Every alias must exist in TubeDic, or the indexer throws.
        /// </summary>
        private void SetTubeDesc(List<BeforeCrimpingTubeLibInfo> bctlis, Dictionary<string, List<string>> tubeDescMap)
        {
            foreach(BeforeCrimpingTubeLibInfo bctli in bctlis)
            {
                if (tubeDescMap.ContainsKey( bctli.PartNumber)) continue;
                Tube tu =_dp._Bri.TubeDic[bctli.Alias];
                List<string> ret = new List<string>();
                ret.Add(bctli.Width);
                ret.Add(bctli.Length.TrimStart('0'));
                ret.Add(tu.Description + "   " + bctli.Width.TrimStart('0') + " * " + bctli.Length.TrimStart('0'));
                ret.Add(tu.SubType);
                ret.Add(tu.Alias);
                ret.Add(tu.Unit);
                tubeDescMap.Add(bctli.PartNumber, ret);
            }
        }
        private void sublistErrorChecker(IEnumerable<WireSubRecordDX> wsrs, string partNumber)
        {
            foreach (WireSubRecordDX wsr in wsrs)
            {
                // The length checks share the "_SUB" key, so each circuit gets at most one length
                // error. A length over 99999 is reported as too long; otherwise a length under
                // 120, such as 100, is reported as too short.
                if (!LibErrMap.ContainsKey(wsr.cir_no + "_SUB") && wsr.dim > 99999)
                {
                    LibErrInfo lei = new LibErrInfo(LibType.SubList, wsr.cir_no, StBom.WIRELENGTH_OVER + " Act:" + wsr.dim, partNumber);
                    LibErrMap.Add(wsr.cir_no +"_SUB", lei);
                }

                if (!LibErrMap.ContainsKey(wsr.cir_no + "_SUB") && wsr.dim < 120)
                {
                    LibErrInfo lei = new LibErrInfo(LibType.SubList, wsr.cir_no, StBom.WIRELENGTH_UNDER + " Act:" + wsr.dim, partNumber);
                    LibErrMap.Add(wsr.cir_no + "_SUB", lei);
                }

                // Only records with a non-zero main wire value are checked for a short main
                // length.
                if (!LibErrMap.ContainsKey(wsr.cir_no + "_MDIM") && wsr.m1 > 0 && wsr.mdim1 < 120)
                {
                    LibErrInfo lei = new LibErrInfo(LibType.SubList, wsr.cir_no, StBom.MLENGTH_UNDER + " Act:" + wsr.mdim1, partNumber);
                    LibErrMap.Add(wsr.cir_no + "_MDIM", lei);
                }

                if (!LibErrMap.ContainsKey(wsr.cir_no + "_MAT") && string.IsNullOrEmpty(wsr.w_name))
                {
                    LibErrInfo lei = new LibErrInfo(LibType.SubList, wsr.cir_no, "Shield Wire 재질(Alias)이 누락되었습니다.", partNumber);
                    LibErrMap.Add(wsr.cir_no + "_MAT", lei);
                }

                // Counts the sub records whose left or right end is this record's main wire and
                // takes the larger count. With 4 records on one side, for example, the count
                // exceeds the limit of 3 and is reported unless one of those ends uses the "USM"
                // terminal.
                if (!LibErrMap.ContainsKey(wsr.cir_no + "_JNT") && wsr.m1 > 0)
                {
                    int mainFromCnt = wsrs.Count(s => s.sl.Equals(wsr.m1));
                    int mainToCnt = wsrs.Count(s => s.sr.Equals(wsr.m1));
                    int mainCnt = mainFromCnt > mainToCnt ? mainFromCnt : mainToCnt;
                    if (mainCnt > 3)
                    {
                        // A "USM" terminal on any matching end skips the error for this record;
                        // the continue is harmless because this is the last check in the loop.
                        if (wsrs.Any(s => s.sl.Equals(wsr.m1) && s.ftml.Equals("USM"))) continue;
                        if (wsrs.Any(s => s.sr.Equals(wsr.m1) && s.ttml.Equals("USM"))) continue;  

                        LibErrInfo lei = new LibErrInfo(LibType.MiddleStripJoint, "Joint(Main Wire : " + wsr.cir_no + ")", "조인트 지선 수가 기준치를 초과했습니다.(max:3EA)", partNumber);
                        LibErrMap.Add(wsr.cir_no + "_JNT", lei);
                    }
                }
            }

        }

        /// <summary>
        /// Reports each managed item code that appears in any BOM category of this part number. The
        /// error type comes from the first category found, and the break keeps it to one entry per
        /// code. Because LibErrMap lasts for the whole run, a code already reported for an earlier
        /// part number is not reported again.
        /// </summary>
        private void managementItemChecker(Dictionary<ItCode, Dictionary<string, Object>> bomMap, string partNumber)
        {
            foreach (string internalNumber in managementItemList)
            {
                var category = bomMap.Where(b => b.Value.ContainsKey(internalNumber));
                foreach (var b in category)
                {
                    if (LibErrMap.ContainsKey(internalNumber + "_Except")) continue;

                    LibType type;
                    switch (b.Key)
                    {
                        case ItCode.Connector:
                        case ItCode.SortingConnector:
                            type = LibType.Connector;
                            break;
                        case ItCode.Terminal:
                            type = LibType.Terminal;
                            break;
                        case ItCode.WireSeal:
                            type = LibType.WireSeal;
                            break;
                        case ItCode.Tube:
                            type = LibType.TubeTape;
                            break;
                        case ItCode.GeneralWire:
                        case ItCode.SortingGnWire:
                            type = LibType.GeneralWire;
                            break;
                        case ItCode.SpecialWire:
                        case ItCode.SortingScWire:
                            type = LibType.SpecialWire;
                            break;
                        default:
                            type = LibType.Etc;
                            break;
                    }
                    LibErrInfo lei = new LibErrInfo(type, internalNumber, "관리품목 리스트에 등록된 자재를 발견했습니다.", partNumber);
                    LibErrMap.Add(internalNumber + "_Except", lei);
                    break;
                }
            }
        }
        /// <summary>
        /// Excluded wire names are taken from the whole revision wire list, not only from this part
        /// number's wires.
        /// </summary>
        private void SetAddCircuitsOnSegments(WireSubListMidOutput wsmo, Pair<RemoveFigureContainer, PartNumberDesingOutput> outputDgn)
        {
            List<string> exceptNames = BOMHelper.GetExceptWireNames(_Revision.WireList);
            BOMHelper.AddSegmentDiameterOnSegment(_Design, exceptNames, wsmo.SegmentContainCircuitInfoMap, wsmo.WireRecordMap, outputDgn);
        }
    }
}
