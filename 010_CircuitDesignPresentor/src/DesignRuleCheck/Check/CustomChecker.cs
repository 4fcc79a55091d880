/*
 * Runs the custom design-rule checks over every design in a DrcDocument. For each design it binds
 * that design's schematic, connectivity and entity managers into instance fields. It then walks
 * the design's objects, sending connection wires to the harness-code and inline checks and
 * centre-strip splices to the splice checks. The checks write per-item DrcDetailInfo rows into the
 * result's detail map during the walk, but keep their DrcResultInfo findings in keyed instance
 * dictionaries. Only after the last design does Do filter those dictionaries to entries that
 * received an Enty, sort each group by entity name and append the groups to the Custom result
 * list. Harness codes are comma-separated lists compared as sets, in which a one-letter code also
 * stands for its doubled form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Schematic;
using Lemonade;
// using Lemonade.CollectionHelper; (no file declares this namespace)

namespace CircuitDesignPresentor.DesignRuleCheck.Check
{
    /// <summary>
    /// Results accumulate in instance dictionaries that nothing in this class clears after
    /// construction. The per-design fields _sem, _cem, _em and _dgnId, and the rule list
    /// _checkList, are not declared here. Do reassigns them before any check reads them.
    /// </summary>
    public class CustomChecker : Checker
    {
        #region [멤버 변수 선언]

        /// <summary>
        /// Holds the outcome of the most recent harness-code set comparison. It is set to true
        /// before each comparison and cleared when any code on the compared side is missing from
        /// the reference side. It is read straight afterwards, so no value carries between calls.
        /// </summary>
        private bool _flag;
        /// <summary>
        /// Keyed by entity id, with the entity name as the value. An id is added the first time its
        /// harness-code set-up is examined. An entity reached again, from another wire or another
        /// design, is then not reported twice for a missing or unknown harness code.
        /// </summary>
        private Dictionary<string, string> _completeMap;                      // 이미 검사를 진행한 핀과 와이어를 담고 있는 Dictionary

        /// <summary>
        /// This map and the next are keyed by entity id alone, so an entity gives one finding for
        /// the whole document. The other maps are keyed by design id plus entity id, and the inline
        /// and splice maps add a rule suffix, so the same entity can be reported once per design.
        /// </summary>
        private Dictionary<string, DrcResultInfo> _notInputHarnesscodeRis;    // 하니스코드가 입력되어 있지 않을 때 등록 되는 DrcInfo Dictionary
        private Dictionary<string, DrcResultInfo> _notExistHarnesscodeRis;    // 프로젝트 하니스 코드에 존재하지 않는 하니스코드일 때 등록 되는 DrcInfo Dictionary
        private Dictionary<string, DrcResultInfo> _connWireRis;               // 메이팅품의 와이어가 하니스코드가 다를 때 등록 되는 DrcInfo Dictionary
        private Dictionary<string, DrcResultInfo> _inlineDiffPinRis;          // 인라인 양쪽 핀이 다를 때 등록 되는 DrcInfo Dictionary
        private Dictionary<string, DrcResultInfo> _inlineDiffWireCsaColorRis; // 인라인 양쪽 와이어가 CSA 와 COLOR이 다를 때 등록 되는 DrcInfo Dictionary
        private Dictionary<string, DrcResultInfo> _inlineDiffWireMatRis;      // 인라인 양쪽 와이어가 재질이 다를 때 등록 되는 DrcInfo Dictionary
        private Dictionary<string, DrcResultInfo> _spliceDiffHarnessRis;      // 센터스트립과 전개 와이어의 하니스코드가 다를 때 DrcInfo Dictionary
        private Dictionary<string, DrcResultInfo> _spliceDiffColorRis;        // 센터스트립과 전개 와이어의 COLOR가 다를 때 DrcInfo Dictionary
        private Dictionary<string, DrcResultInfo> _spliceDiffOptionRis;       // 센터스트립과 전개 와이어의 OPTION가 다를 때 DrcInfo Dictionary
        private Dictionary<string, DrcResultInfo> _spliceDiffSquareRis;       // 센터스트립과 전개 와이어의 SQUARE 범위가 맞지 않을 때 DrcInfo Dictionary
        private Dictionary<string, DrcResultInfo> _spliceDiffNameRis;         // 센터스트립과 전개 와이어의 NAME 다를 때 DrcInfo Dictionary

        #endregion

        /// <summary>
        /// Separator for harness codes that hold several codes, such as "A,B". Every harness-code
        /// split in this class uses this array; the Dummy splits use '/' instead.
        /// </summary>
        private char[] splitChar = {','};

        /// <summary>
        /// Only creates the empty finding dictionaries and _completeMap; the document and result
        /// type are handed to the base constructor.
        /// </summary>
        public CustomChecker(DrcDocument doc, DrcResultType rt) : base(doc, rt)
        {
            _completeMap = new Dictionary<string, string>();
            _notInputHarnesscodeRis = new Dictionary<string, DrcResultInfo>();
            _notExistHarnesscodeRis = new Dictionary<string, DrcResultInfo>();
            _connWireRis = new Dictionary<string, DrcResultInfo>();
            _inlineDiffPinRis = new Dictionary<string, DrcResultInfo>();
            _inlineDiffWireCsaColorRis = new Dictionary<string, DrcResultInfo>();
            _inlineDiffWireMatRis = new Dictionary<string, DrcResultInfo>();
            _spliceDiffHarnessRis = new Dictionary<string, DrcResultInfo>();
            _spliceDiffColorRis = new Dictionary<string, DrcResultInfo>();
            _spliceDiffOptionRis = new Dictionary<string, DrcResultInfo>();
            _spliceDiffSquareRis = new Dictionary<string, DrcResultInfo>();
            _spliceDiffNameRis = new Dictionary<string, DrcResultInfo>();
        }

        #region [공개 메서드]

        /// <summary>
        /// Visits every design in _doc.DesignMap, runs Check on its object list and advances the
        /// shared progress counter. It then copies the collected findings into
        /// dr.ResultMap[DrcResultType.Custom]. Result-list entries are added only after the last
        /// design, never per design. Besides being passed to base.Do, the worker is used only for
        /// ReportProgress.
        /// </summary>
        public override void Do(BackgroundWorker bw, ref int progress, DrcResult dr, Dictionary<DrcResultType, List<string>> CheckMap)
        {
            // The base Do runs with the same worker, progress and result before anything here. The
            // CheckMap parameter is not passed to it.
            base.Do(bw, ref progress, dr);

            // With no design map the method returns before reading CheckMap, so this class adds
            // nothing to dr and reports no progress.
            if (_doc.DesignMap == null)
            {
                return;
            }
                

            // The enabled custom rules for this run; CheckMap must contain a Custom entry, or the
            // dictionary indexer throws. Most rules below are gated on this list, but the splice
            // name comparison is not.
            _checkList = CheckMap[DrcResultType.Custom];

            // Progress share per design, which is progressVal divided across the designs. With
            // progressVal 10 and 4 designs, each design is worth 2.5 units; with 25 designs it is
            // worth 0.4. An empty map gives an infinite share, but the loop then never runs, so
            // the share is never used.
            double plus = (1.00 / _doc.DesignMap.Count) * _doc.progressVal;
            // Fractional progress is gathered here until more than one whole unit can be reported,
            // because ReportProgress takes an int.
            double progressPlusCnt = 0; // 프로그래스바 Report을 보내는 횟수를 구함.
            double progressRemainval = 0; // 프로그래스바 Report을 보낸후 남은 값.

            #region [커넥티비티 단일 검사 수행]

            // Designs are visited in the dictionary's enumeration order. A design is skipped with
            // continue if its entry is null or it lacks any of its three managers or its object
            // list. The continue also skips the progress step at the end of the loop, so skipped
            // designs add no progress.
            foreach (string dgnID in _doc.DesignMap.Keys)
            {
                DesignDB ddb = _doc.DesignMap[dgnID];

                if (ddb == null)
                {
                    continue;
                }

                if (!_doc.ModelMgr.ContainsKey(ddb.SchematicConnMgrId))
                {
                    continue;
                }

                if (!_doc.ModelMgr.ContainsKey(ddb.EntityConnMgrId))
                {
                    continue;
                }

                if (!_doc.ModelMgr.ContainsKey(ddb.EntityMgrId))
                {
                    continue;
                }

                if (!_doc.ObjectMap.ContainsKey(dgnID))
                {
                    continue;
                }

                // Check and the helpers below read these fields for their Find lookups and for the
                // design id in results, so they must be assigned before Check. After the loop they
                // keep the last visited design's values.
                _sem = _doc.ModelMgr[ddb.SchematicConnMgrId];
                _cem = _doc.ModelMgr[ddb.EntityConnMgrId];
                _em = _doc.ModelMgr[ddb.EntityMgrId];
                _dgnId = dgnID;

                // A null object list skips the design; otherwise every object in it is handed to
                // Check.
                List<ObjectInfo> ois = _doc.ObjectMap[dgnID];
                if (ois == null)
                {
                    continue;
                }

                // Check only fills the instance dictionaries and dr.DetailResultMap; it passes the
                // progress reference on without changing it.
                Check(ref progress, dr, ois);

                // Adds this design's share plus the fraction left over from the last report. Trace
                // with share 0.4: after three designs the total is 1.2, so 1 unit is reported, 0.2
                // is kept as progressRemainval and the total resets to 0. The fourth design then
                // gives 0.4 + 0.2 = 0.6, and the fifth brings it to 1.2 again.
                progressPlusCnt += plus + progressRemainval;
                // The test is strictly greater than one, so a total of exactly 1.0 waits until the
                // next design pushes it past.
                if (progressPlusCnt > 1)
                {
                    progressRemainval = progressPlusCnt - (int)progressPlusCnt;
                    progress += (int)progressPlusCnt;
                    bw.ReportProgress(progress);
                    progressPlusCnt = 0;
                }
            }

            // The eleven finding maps are flushed in a fixed order: missing harness code, unknown
            // harness code, mating-wire harness mismatch, inline pin, inline CSA/colour, inline
            // material, then splice colour, harness, option, square and name. Entries are sorted
            // only within a group, so the group order is what a reader sees first.
            List<DrcResultInfo> notInputHncs = new List<DrcResultInfo>();
            foreach (DrcResultInfo notInputHnc in _notInputHarnesscodeRis.Values)
            {
                if (notInputHnc == null)
                {
                    continue;
                }

                // The inline, splice and mating-wire checks create placeholders before comparing
                // anything and assign Enty only when they find a mismatch. This test is therefore
                // what separates reported objects from the placeholders. The set-up maps are built
                // with the entity passed to the DrcResultInfo constructor.
                if (notInputHnc.Enty == null)
                {
                    continue;
                }

                notInputHncs.Add(notInputHnc);
            }

            // The sort uses string.CompareTo, which compares by the current culture. dr.ResultMap
            // must already hold a Custom list, because it is indexed here, not created.
            if (notInputHncs.Count != 0)
            {
                // 이름으로 정렬해준다.
                notInputHncs.Sort((notInputHnc1, notInputHnc2) => notInputHnc1.Enty.Name.CompareTo(notInputHnc2.Enty.Name));

                dr.ResultMap[DrcResultType.Custom].AddRange(notInputHncs);
            }

            // Unknown-code findings form their own group after the missing-code group, even though
            // both come from the same set-up check.
            List<DrcResultInfo> notExistHncs = new List<DrcResultInfo>();
            foreach (DrcResultInfo notExistHnc in _notExistHarnesscodeRis.Values)
            {
                if (notExistHnc == null)
                {
                    continue;
                }

                if (notExistHnc.Enty == null)
                {
                    continue;
                }

                notExistHncs.Add(notExistHnc);
            }

            if (notExistHncs.Count != 0)
            {
                // 이름으로 정렬해준다.
                notExistHncs.Sort((notExistHnc1, notExistHnc2) => notExistHnc1.Enty.Name.CompareTo(notExistHnc2.Enty.Name));

                dr.ResultMap[DrcResultType.Custom].AddRange(notExistHncs);
            }

            // Mating-wire results are keyed by design plus wire id, so the same wire in two
            // designs yields two entries. Both sort under the wire's name.
            List<DrcResultInfo> connWireDris = new List<DrcResultInfo>();
            foreach (DrcResultInfo connWireDri in _connWireRis.Values)
            {
                if (connWireDri == null)
                {
                    continue;
                }

                if (connWireDri.Enty == null)
                {
                    continue;
                }

                connWireDris.Add(connWireDri);
            }

            if (connWireDris.Count != 0)
            {
                // 이름으로 정렬해준다.
                connWireDris.Sort((connWireDri1, connWireDri2) => connWireDri1.Enty.Name.CompareTo(connWireDri2.Enty.Name));

                dr.ResultMap[DrcResultType.Custom].AddRange(connWireDris);
            }

            // The inline groups follow in pin, CSA/colour and material order. Their Enty is the
            // inspected inline wire, not the offending pin or wire, which appear only in the
            // detail map.
            List<DrcResultInfo> pinDris = new List<DrcResultInfo>();
            foreach (DrcResultInfo pinDri in _inlineDiffPinRis.Values)
            {
                if (pinDri == null)
                {
                    continue;
                }

                if (pinDri.Enty == null)
                {
                    continue;
                }

                pinDris.Add(pinDri);
            }

            if (pinDris.Count != 0)
            {
                // 이름으로 정렬해준다.
                pinDris.Sort((pinDri1, pinDri2) => pinDri1.Enty.Name.CompareTo(pinDri2.Enty.Name));

                dr.ResultMap[DrcResultType.Custom].AddRange(pinDris);
            }

            List<DrcResultInfo> csaColorDris = new List<DrcResultInfo>();
            foreach (DrcResultInfo csaColorDri in _inlineDiffWireCsaColorRis.Values)
            {
                if (csaColorDri == null)
                {
                    continue;
                }

                if (csaColorDri.Enty == null)
                {
                    continue;
                }

                csaColorDris.Add(csaColorDri);
            }

            if (csaColorDris.Count != 0)
            {
                // 이름으로 정렬해준다.
                csaColorDris.Sort((csaColorDri1, csaColorDri2) => csaColorDri1.Enty.Name.CompareTo(csaColorDri2.Enty.Name));

                dr.ResultMap[DrcResultType.Custom].AddRange(csaColorDris);
            }

            List<DrcResultInfo> matDris = new List<DrcResultInfo>();
            foreach (DrcResultInfo matDri in _inlineDiffWireMatRis.Values)
            {
                if (matDri == null)
                {
                    continue;
                }

                if (matDri.Enty == null)
                {
                    continue;
                }

                matDris.Add(matDri);
            }

            if (matDris.Count != 0)
            {
                // 이름으로 정렬해준다.
                matDris.Sort((matDri1, matDri2) => matDri1.Enty.Name.CompareTo(matDri2.Enty.Name));

                dr.ResultMap[DrcResultType.Custom].AddRange(matDris);
            }

            // The splice colour, harness, option and square results carry the parent wire as Enty,
            // while the name result carries the centre strip itself. These groups therefore sort
            // by different names.
            List<DrcResultInfo> colorDris = new List<DrcResultInfo>();
            foreach (DrcResultInfo colorDri in _spliceDiffColorRis.Values)
            {
                if (colorDri == null)
                {
                    continue;
                }

                if (colorDri.Enty == null)
                {
                    continue;
                }

                colorDris.Add(colorDri);
            }

            if (colorDris.Count != 0)
            {
                // 이름으로 정렬해준다.
                colorDris.Sort((colorDri1, colorDri2) => colorDri1.Enty.Name.CompareTo(colorDri2.Enty.Name));

                dr.ResultMap[DrcResultType.Custom].AddRange(colorDris);
            }

            List<DrcResultInfo> harnessDris = new List<DrcResultInfo>();
            foreach (DrcResultInfo harnessDri in _spliceDiffHarnessRis.Values)
            {
                if (harnessDri == null)
                {
                    continue;
                }

                if (harnessDri.Enty == null)
                {
                    continue;
                }

                harnessDris.Add(harnessDri);
            }

            if (harnessDris.Count != 0)
            {
                // 이름으로 정렬해준다.
                harnessDris.Sort((harnessDri1, harnessDri2) => harnessDri1.Enty.Name.CompareTo(harnessDri2.Enty.Name));

                dr.ResultMap[DrcResultType.Custom].AddRange(harnessDris);
            }

            List<DrcResultInfo> optionDris = new List<DrcResultInfo>();
            foreach (DrcResultInfo optionDri in _spliceDiffOptionRis.Values)
            {
                if (optionDri == null)
                {
                    continue;
                }

                if (optionDri.Enty == null)
                {
                    continue;
                }

                optionDris.Add(optionDri);
            }

            if (optionDris.Count != 0)
            {
                // 이름으로 정렬해준다.
                optionDris.Sort((optionDri1, optionDri2) => optionDri1.Enty.Name.CompareTo(optionDri2.Enty.Name));

                dr.ResultMap[DrcResultType.Custom].AddRange(optionDris);
            }

            List<DrcResultInfo> squareDris = new List<DrcResultInfo>();
            foreach (DrcResultInfo squareDri in _spliceDiffSquareRis.Values)
            {
                if (squareDri == null)
                {
                    continue;
                }

                if (squareDri.Enty == null)
                {
                    continue;
                }

                squareDris.Add(squareDri);
            }

            if (squareDris.Count != 0)
            {
                // 이름으로 정렬해준다.
                squareDris.Sort((squareDri1, squareDri2) => squareDri1.Enty.Name.CompareTo(squareDri2.Enty.Name));

                dr.ResultMap[DrcResultType.Custom].AddRange(squareDris);
            }

            List<DrcResultInfo> nameDris = new List<DrcResultInfo>();
            foreach (DrcResultInfo nameDri in _spliceDiffNameRis.Values)
            {
                if (nameDri == null)
                {
                    continue;
                }

                if (nameDri.Enty == null)
                {
                    continue;
                }

                nameDris.Add(nameDri);
            }

            if (nameDris.Count != 0)
            {
                // 이름으로 정렬해준다.
                nameDris.Sort((nameDri1, nameDri2) => nameDri1.Enty.Name.CompareTo(nameDri2.Enty.Name));

                dr.ResultMap[DrcResultType.Custom].AddRange(nameDris);
            }
            
            #endregion
        }

        #endregion

        #region [비공개 메서드]

        /// <summary>
        /// Dispatches each object of one design by RealType. Plug, connection and low-part-number
        /// connection wires go to CheckPlugWire. Splices whose schematic type is SpliceCenter go to
        /// CheckCenterStripSplice, and every other object is ignored.
        /// </summary>
        protected override void Check(ref int progress, DrcResult dr, List<ObjectInfo> ois = null)
        {
            // ois must not be null despite its default value; Do passes only non-null lists.
            foreach (ObjectInfo oi in ois)
            {
                // Objects without a schematic, connectivity or entity part are skipped, so the
                // helpers can dereference oi.Schm, oi.Cvty and oi.Enty directly.
                if (oi == null)
                {
                    continue;
                }

                if (oi.Schm == null)
                {
                    continue;
                }

                if (oi.Cvty == null)
                {
                    continue;
                }

                if (oi.Enty == null)
                {
                    continue;
                }

                #region [단일 커넥 검사]

                #region [플러그 와이어 검사]

                // The single | evaluates all three comparisons, but the result equals that of ||
                // because none of them has side effects.
                if (oi.RealType == DataType.PlugWire | oi.RealType == DataType.ConnWire | oi.RealType == DataType.LowPartNumberConnWire)
                {
                    CheckPlugWire(dr.ResultMap[DrcResultType.Custom], dr.DetailResultMap, oi);
                }

                #endregion
                
                #region [센터스트립 검사]

                else if (oi.RealType == DataType.Splice)
                {
                    // A splice whose schematic type is not SpliceCenter is not checked at all.
                    if (oi.Schm.Type == ConnectionType.SpliceCenter)
                    {
                        CheckCenterStripSplice(dr.ResultMap[DrcResultType.Custom], dr.DetailResultMap, oi);
                    }
                }

                #endregion

                #endregion
            }
        }
        
        /// <summary>
        /// 플러그 타입의 와이어 커스텀 체커 수행
        /// </summary>
        /// <param name="ris">DRC 결과 타입 별 DrcResultInfo 리스트</param>
        /// <param name="detailResultMap">DRC 결과 타입 별 DrcDetailInfo 리스트</param>
        /// <param name="oi">검사대상 오브젝트</param>
        private void CheckPlugWire(List<DrcResultInfo> ris, Dictionary<string, List<DrcDetailInfo>> detailResultMap, ObjectInfo oi)
        {
            #region [인라인 와이어인 경우에대한 Check]

            // Only low-part-number connection wires get the inline pin and wire comparison. It
            // also needs one of the three inline rules enabled and a schematic with children or
            // matches. The harness check below runs for all three wire types.
            if (oi.RealType == DataType.LowPartNumberConnWire)
            {
                if (_checkList.Contains(DrcList.InlinePinToPin) || _checkList.Contains(DrcList.InlineWireMaterial) || _checkList.Contains(DrcList.InlineWireColorCsa))
                {
                    if (oi.Schm.ExistChilds || oi.Schm.ExistMatchs)
                    {
                        CheckMatchingObj(ris, detailResultMap, oi);
                    }
                }
            }

            #endregion

            #region [메이팅 품 와이어인 경우에 대한 Check]

            // Runs if either harness rule is enabled; CheckHarnessCode tests again which of the
            // two rules is on before recording each kind of finding.
            if (_checkList.Contains(DrcList.ConnWireHarnessSetUp) || _checkList.Contains(DrcList.ConnWireHarnessCompare))
            {
                CheckHarnessCode(ris, detailResultMap, oi);
            }

            #endregion
        }

        /// <summary>
        /// 센터 스트립 와이어 커스텀 체커 수행
        /// </summary>
        /// <param name="ris">DRC 결과 타입 별 DrcResultInfo 리스트</param>
        /// <param name="detailResultMap">DRC 결과 타입 별 DrcDetailInfo 리스트</param>
        /// <param name="oi">검사대상 오브젝트</param>
        private void CheckCenterStripSplice(List<DrcResultInfo> ris, Dictionary<string, List<DrcDetailInfo>> detailResultMap, ObjectInfo oi)
        {
            // 센터 스트립 스프라이스인 경우, 센터 스트립 스프라이스를 Child로 가지고 있는 것 이외에 센터 스트립 스프라이스는 Drc 검사를 진행 하지 않는다.
            if (oi.Schm.ExistChilds)
            {
                // Each key joins the design id, the splice entity id and a rule suffix. One splice
                // in one design thus gets one result per rule, however many expanded wires it has.
                string diffColorKey = oi.DesignId + oi.Enty.Id + "SpliceColor";
                string diffHarnessKey = oi.DesignId + oi.Enty.Id + "SpliceHarness";
                string diffOptionKey = oi.DesignId + oi.Enty.Id + "SpliceOption";
                string diffSquareKey = oi.DesignId + oi.Enty.Id + "SpliceSquare";
                string diffNameKey = oi.DesignId + oi.Enty.Id + "SpliceName";

                // Placeholders for all five rules are created before anything is known to differ.
                // Do later drops those whose Enty was never set.
                if (!_spliceDiffColorRis.ContainsKey(diffColorKey))
                {
                    _spliceDiffColorRis.Add(diffColorKey, new DrcResultInfo());
                }

                if (!_spliceDiffHarnessRis.ContainsKey(diffHarnessKey))
                {
                    _spliceDiffHarnessRis.Add(diffHarnessKey, new DrcResultInfo());
                }

                if (!_spliceDiffOptionRis.ContainsKey(diffOptionKey))
                {
                    _spliceDiffOptionRis.Add(diffOptionKey, new DrcResultInfo());
                }

                if (!_spliceDiffSquareRis.ContainsKey(diffSquareKey))
                {
                    _spliceDiffSquareRis.Add(diffSquareKey, new DrcResultInfo());
                }

                if (!_spliceDiffNameRis.ContainsKey(diffNameKey))
                {
                    _spliceDiffNameRis.Add(diffNameKey, new DrcResultInfo());
                }

                // These are the per-rule results for this splice. Later visits of the same splice
                // in the same design reuse them through the keys above.
                DrcResultInfo dri = _spliceDiffColorRis[diffColorKey];
                DrcResultInfo dri2 = _spliceDiffHarnessRis[diffHarnessKey];
                DrcResultInfo dri3 = _spliceDiffOptionRis[diffOptionKey];
                DrcResultInfo dri4 = _spliceDiffSquareRis[diffSquareKey];
                DrcResultInfo dri5 = _spliceDiffNameRis[diffNameKey];

                // Each flag marks that at least one child wire broke that rule. isPass records
                // that an option failure was a time-over rather than a range mismatch, and it
                // switches the whole option result's message.
                bool isDiffColor = false;
                bool isDiffHarness = false;
                bool isDiffOption = false;
                bool isSquareRange = false;
                bool isDiffName = false;
                bool isPass = false;

                // Per-rule detail rows, one per offending child wire. They are appended to
                // detailResultMap only if the matching flag ends up set.
                List<DrcDetailInfo> detail1 = new List<DrcDetailInfo>();
                List<DrcDetailInfo> detail2 = new List<DrcDetailInfo>();
                List<DrcDetailInfo> detail3 = new List<DrcDetailInfo>();
                List<DrcDetailInfo> detail4 = new List<DrcDetailInfo>();
                List<DrcDetailInfo> detail5 = new List<DrcDetailInfo>();

                // Terminals reached through the splice's glue points, each tagged Parent or Child
                // by GetWireMap.
                Dictionary<string, Pair<EntityInfo, CircuitType>> wireMap = GetWireMap(oi);
                if (wireMap == null)
                {
                    return;
                }

                // 부모 와이어를 가져옴 (전개상태 상관 없이 무조건 나옴)
                var parentWire = wireMap.Values.Where(w => w.SecondItem == CircuitType.Parent);
                // Without a parent wire there is nothing to compare against, so the splice reports
                // nothing. Its five placeholders stay in the maps and are dropped in Do.
                if (parentWire.Count() == 0)
                {
                    return;
                }

                // First() takes the earliest Parent entry in the map's enumeration order.
                var parentItem = parentWire.First();
                SchmConn parentSchm = parentItem.FirstItem.Schm;
                EntityConn pareantCvty = parentItem.FirstItem.Cvty;
                EntityPack parentEnty = parentItem.FirstItem.Enty;
                
                // The parent's Dummy value is split on '/', and the segment at index 3 is read
                // below as the parent's option expression. Dummy is dereferenced here, so it must
                // not be null.
                string s = parentEnty.Dummy;
                string[] dum = s.Split('/');

                // Library data for the parent is fetched once with ReportType.Tobe and compared
                // with each child's data. Colour comes from EtcData and CSA from PhysicalData.
                LibraryInfo parentEtcInfo = _bringLibraryDelegate(parentEnty, ReportType.Tobe);

                // Every terminal not tagged Parent counts as a child wire. Each child is tested
                // against every enabled rule independently, so one child can appear under several
                // rules.
                var childWire = wireMap.Values.Where(w => w.SecondItem == CircuitType.Child);

                foreach (var item in childWire)
                {
                    if (item == null)
                    {
                        continue;
                    }

                    if (item.FirstItem == null)
                    {
                        continue;
                    }

                    SchmConn childSchm = item.FirstItem.Schm;
                    EntityConn childCvty = item.FirstItem.Cvty;
                    EntityPack childEnty = item.FirstItem.Enty;

                    // target에 해당하는 와이어의 하니스 코드와 소스에 해당하는 와이어의 하니스코드를 비교함. 하니스코드는 값이 2개 들어갈수 있기 때문에,
                    // 우선 돌아가면서 서로 같은 하니스 코드를 가지고 있는 와이어인지를 체크 함. (짧은 쪽이 소스)
                    // 각 케이스 별 처리 방법
                    //
                    // 1) B,C A,B
                    // - 이 경우에는 B가 C와 같진 않지만 A와 같기 때문에 같지 않은 와이어에 포함시키면 안됨.
                    // - B가 A,C와 같은지 비교.
                    // 
                    // 2) B A,B
                    // B가 양쪽에 다들어 있기 때문에 가능한 케이스.
                    //
                    // 3) C A,B
                    // - 소스에 있는 하니스코드가 타겟의 하니스 코드에 하나라도 존재 하지 않으면 같지 않은 와이어로 취급함.
                    //
                    // 4) A,B A,B,C
                    // - 소스에 있는 하니스 코드가 타겟의 하니스 코드에 모두 존재함.

                    if (_checkList.Contains(DrcList.SpliceWireDiffHarness))
                    {
                        // The parent's codes are the reference set, and the child's codes must
                        // form a subset of them. A null code is replaced before splitting so Split
                        // can be called.
                        string[] str1 = (parentEnty.HarnessCode ?? string.Empty).Split(this.splitChar);
                        string[] str2 = (childEnty.HarnessCode ?? string.Empty).Split(this.splitChar);

                        _flag = true;

                        Dictionary<string, string> strdic1 = new Dictionary<string, string>();
                        Dictionary<string, string> strdic2 = new Dictionary<string, string>();

                        // Each code is added once, and a one-character code is also added in
                        // doubled form. Parent "A,B", for example, yields {A, AA, B, BB}.
                        foreach (var str in str1)
                        {
                            if (!strdic1.ContainsKey(str))
                            {
                                strdic1.Add(str, str);
                            }

                            if (str.Length == 1)
                            {
                                string s1 = str + str;
                                if (!strdic1.ContainsKey(s1))
                                {
                                    strdic1.Add(s1, s1);
                                }
                            }
                        }

                        foreach (var str in str2)
                        {
                            if (!strdic2.ContainsKey(str))
                            {
                                strdic2.Add(str, str);
                            }

                            if (str.Length == 1)
                            {
                                string s2 = str + str;
                                if (!strdic2.ContainsKey(s2))
                                {
                                    strdic2.Add(s2, s2);
                                }
                            }
                        }

                        // Trace: parent "A,B" with child "B" gives the child set {B, BB}, all in
                        // the parent set, so there is no finding. Child "C" gives {C, CC}; C is
                        // missing, so the child is reported. Parent "A" accepts child "AA", but
                        // parent "AA" rejects child "A" because A itself is missing.
                        foreach (string str in strdic2.Keys)
                        {
                            if (!strdic1.ContainsKey(str))
                            {
                                _flag = false;
                            }
                        }

                        // The reference and the detail row point at the child wire; the result's
                        // own Enty is set to the parent after the loop.
                        if (!_flag)
                        {
                            isDiffHarness = true;
                            dri2.AddReference(oi.DesignId, childSchm, childCvty, childEnty);
                            detail2.Add(new DrcDetailInfo(oi.DesignId, childSchm.Id, childEnty.Id, childEnty.Name, _doc.Drm.DiffCenterstripHarnessCode,
                                                          childEnty.Type.ToString(), diffHarnessKey));
                        }
                    }

                    if (_checkList.Contains(DrcList.SpliceWireDiffColor))
                    {
                        // If either side lacks library data or EtcData, the child passes this rule
                        // without a finding.
                        LibraryInfo childEtcInfo = _bringLibraryDelegate(childEnty, ReportType.Tobe);

                        if (parentEtcInfo != null && childEtcInfo != null)
                        {
                            if (parentEtcInfo.EtcData != null && childEtcInfo.EtcData != null)
                            {
                                string cName = parentEtcInfo.EtcData.Color;
                                string cName2 = childEtcInfo.EtcData.Color;

                                // Plain ordinal string inequality: case and spacing differences
                                // count, and null on both sides counts as equal.
                                if (cName != cName2)
                                {
                                    isDiffColor = true;
                                    dri.AddReference(oi.DesignId, childSchm, childCvty, childEnty);
                                    detail1.Add(new DrcDetailInfo(oi.DesignId, childSchm.Id, childEnty.Id, childEnty.Name, _doc.Drm.CenterstripWireDiffColor,
                                                                  childEnty.Type.ToString(), diffColorKey));
                                }
                            }
                        }
                    }

                    if (_checkList.Contains(DrcList.SpliceWireOptionRange))
                    {
                        // The option is taken only when IsValidIndex(3) holds for the split array;
                        // otherwise it is empty, which counts as no option.
                        string option1 = dum.IsValidIndex(3) ? dum[3] : string.Empty;

                        string s2 = childEnty.Dummy;
                        string[] dum2 = s2.Split('/');
                        string option2 = dum2.IsValidIndex(3) ? dum2[3] : string.Empty;

                        // The rule applies only when the parent has an option. The child must then
                        // have one too, and it must pass OptHelper.IsLogicDRCSubset against the
                        // parent's. With no parent option, any child passes.
                        if (!string.IsNullOrEmpty(option1))
                        {
                            bool success = true;
                            bool isTimeOver = false;

                            if (string.IsNullOrEmpty(option2))
                            {
                                success = false;
                            }
                            else
                            {
                                // The child option is passed first and the parent's second.
                                // isTimeOver is reset to false for each child and comes back from
                                // this call; it stays false when the child has no option.
                                if (!OptHelper.IsLogicDRCSubset(option2, option1, out isTimeOver))
                                {
                                    success = false;
                                }
                            }

                            if (!success)
                            {
                                isDiffOption = true;
                                dri3.AddReference(oi.DesignId, childSchm, childCvty, childEnty);

                                // 옵션 날짜 오버라면
                                if (isTimeOver)
                                {
                                    // A time-over on any child switches the whole option result's
                                    // message to the time-over text, even if other children failed
                                    // on range. Each detail row still records which reason applied
                                    // to its child.
                                    isPass = true;
                                    detail3.Add(new DrcDetailInfo(oi.DesignId, childSchm.Id, childEnty.Id, childEnty.Name, _doc.Drm.CenterstripWireOptionTimeOver,
                                                                  childEnty.Type.ToString(), diffOptionKey));
                                }
                                else
                                {
                                    detail3.Add(new DrcDetailInfo(oi.DesignId, childSchm.Id, childEnty.Id, childEnty.Name, _doc.Drm.CenterstripWireOptionRange,
                                                                  childEnty.Type.ToString(), diffOptionKey));
                                }
                            }
                        }
                    }

                    if (_checkList.Contains(DrcList.SpliceWireSquareRange))
                    {
                        LibraryInfo childEtcInfo = _bringLibraryDelegate(childEnty, ReportType.Tobe);

                        if (parentEtcInfo != null && childEtcInfo != null)
                        {
                            if (parentEtcInfo.PhysicalData != null && childEtcInfo.PhysicalData != null)
                            {
                                object cName = parentEtcInfo.PhysicalData.CSA;
                                object cName2 = childEtcInfo.PhysicalData.CSA;

                                double dob1 = Convert.ToDouble(cName);
                                double dob2 = Convert.ToDouble(cName2);

                                // 센터 스트립이 전개된 와이어 보다 작은 경우만 체크 한다.
                                if (dob1 < dob2)
                                {
                                    // Only a parent smaller than the child is flagged. Parent 0.5
                                    // with child 0.85 is reported, parent 1.25 with child 0.5 is
                                    // not, and equal values pass.
                                    isSquareRange = true;
                                    dri4.AddReference(oi.DesignId, childSchm, childCvty, childEnty);
                                    detail4.Add(new DrcDetailInfo(oi.DesignId, childSchm.Id, childEnty.Id, childEnty.Name, _doc.Drm.CenterstripWireSquareRange,
                                                                  childEnty.Type.ToString(), diffSquareKey));
                                }
                            }
                        }
                    }
                }

                // The name rule runs once per splice, outside the child loop and without a
                // check-list test. It compares the parent wire's name with the centre strip's own
                // entity name.
                if (parentItem.FirstItem != null)
                {
                    string name1 = parentEnty.Name;

                    string name2 = oi.Enty.Name;

                    // Ordinal inequality, so names that differ only in case are reported.
                    if (name1 != name2)
                    {
                        isDiffName = true;
                        dri5.AddReference(oi.DesignId, parentSchm, pareantCvty, parentEnty);
                        detail5.Add(new DrcDetailInfo(oi.DesignId, parentSchm.Id, parentEnty.Id, parentEnty.Name, _doc.Drm.DiffNameCenterstripAndMainWire,
                                                       parentEnty.Type.ToString(), diffNameKey));
                    }
                }

                // Results are finalised only for rules that found something. The result gets the
                // parent wire as its main object and the rule message, and its detail rows are
                // appended under that message key, with the list created on first use.
                if (isDiffColor)
                {
                    dri.KeyID = diffColorKey;
                    dri.DgnId = oi.DesignId;
                    dri.Schm = parentSchm;
                    dri.Cvty = pareantCvty;
                    dri.Enty = parentEnty;
                    dri.Msg = _doc.Drm.CenterstripWireDiffColor;

                    if (!detailResultMap.ContainsKey(_doc.Drm.CenterstripWireDiffColor))
                    {
                        detailResultMap.Add(_doc.Drm.CenterstripWireDiffColor, new List<DrcDetailInfo>());
                    }

                    detailResultMap[_doc.Drm.CenterstripWireDiffColor].AddRange(detail1);
                }

                if (isDiffHarness)
                {
                    dri2.KeyID = diffHarnessKey;
                    dri2.DgnId = oi.DesignId;
                    dri2.Schm = parentSchm;
                    dri2.Cvty = pareantCvty;
                    dri2.Enty = parentEnty;
                    dri2.Msg = _doc.Drm.DiffCenterstripHarnessCode;

                    if (!detailResultMap.ContainsKey(_doc.Drm.DiffCenterstripHarnessCode))
                    {
                        detailResultMap.Add(_doc.Drm.DiffCenterstripHarnessCode, new List<DrcDetailInfo>());
                    }

                    detailResultMap[_doc.Drm.DiffCenterstripHarnessCode].AddRange(detail2);
                }

                // The option result's message depends on isPass, but its rows are filed under the
                // range message key in every case, including rows whose own message is the
                // time-over text.
                if (isDiffOption)
                {
                    dri3.KeyID = diffOptionKey;
                    dri3.DgnId = oi.DesignId;
                    dri3.Schm = parentSchm;
                    dri3.Cvty = pareantCvty;
                    dri3.Enty = parentEnty;

                    if (isPass)
                    {
                        dri3.Msg = _doc.Drm.CenterstripWireOptionTimeOver;
                    }
                    else
                    {
                        dri3.Msg = _doc.Drm.CenterstripWireOptionRange;
                    }

                    if (!detailResultMap.ContainsKey(_doc.Drm.CenterstripWireOptionRange))
                    {
                        detailResultMap.Add(_doc.Drm.CenterstripWireOptionRange, new List<DrcDetailInfo>());
                    }

                    detailResultMap[_doc.Drm.CenterstripWireOptionRange].AddRange(detail3);
                }

                if (isSquareRange)
                {
                    dri4.KeyID = diffSquareKey;
                    dri4.DgnId = oi.DesignId;
                    dri4.Schm = parentSchm;
                    dri4.Cvty = pareantCvty;
                    dri4.Enty = parentEnty;
                    dri4.Msg = _doc.Drm.CenterstripWireSquareRange;

                    if (!detailResultMap.ContainsKey(_doc.Drm.CenterstripWireSquareRange))
                    {
                        detailResultMap.Add(_doc.Drm.CenterstripWireSquareRange, new List<DrcDetailInfo>());
                    }

                    detailResultMap[_doc.Drm.CenterstripWireSquareRange].AddRange(detail4);
                }

                // Unlike the other splice results, only KeyID, DgnId, Enty and Msg are set here.
                // Enty is the centre strip, while the reference and the detail row point at the
                // parent wire.
                if (isDiffName)
                {
                    dri5.KeyID = diffNameKey;
                    dri5.DgnId = oi.DesignId;
                    dri5.Enty = oi.Enty; // 센터 스트립임
                    dri5.Msg = _doc.Drm.DiffNameCenterstripAndMainWire;

                    if (!detailResultMap.ContainsKey(_doc.Drm.DiffNameCenterstripAndMainWire))
                    {
                        detailResultMap.Add(_doc.Drm.DiffNameCenterstripAndMainWire, new List<DrcDetailInfo>());
                    }

                    detailResultMap[_doc.Drm.DiffNameCenterstripAndMainWire].AddRange(detail5);
                }
            }
        }

        /// <summary>
        /// 인라인 양쪽 핀과 와이어 검사
        /// </summary>
        /// <param name="ris">DRC 결과 타입 별 DrcResultInfo 리스트</param>
        /// <param name="detailResultMap">DRC 결과 타입 별 DrcDetailInfo 리스트</param>
        /// <param name="oi">검사대상 오브젝트</param>
        private void CheckMatchingObj(List<DrcResultInfo> ris, Dictionary<string, List<DrcDetailInfo>> detailResultMap, ObjectInfo oi)
        {
            EntityPack soueceEnty = null;
            EntityPack targetEnty = null;

            // Each flag says whether any child pin or wire broke that rule. The dictionaries below
            // hold entity ids already reported, so a pin or wire gives at most one detail row per
            // rule for this inline wire.
            bool isDiffPin = false;
            bool isDiffCsaColor = false;
            bool isDiffMat = false;

            List<DrcDetailInfo> pinDetail = new List<DrcDetailInfo>();
            List<DrcDetailInfo> csaColorDetail = new List<DrcDetailInfo>();
            List<DrcDetailInfo> matDetail = new List<DrcDetailInfo>();

            Dictionary<string, string> diffPins = new Dictionary<string, string>();
            Dictionary<string, string> diffCsaColors = new Dictionary<string, string>();
            Dictionary<string, string> diffMats = new Dictionary<string, string>();

            // Each key joins the design id, the inline wire's entity id and a rule suffix. The
            // three results start as placeholders and receive an Enty at the end only if their
            // rule is enabled and a difference was found.
            string diffPinKey = oi.DesignId + oi.Enty.Id + "PIN";
            string diffCsaColorKey = oi.DesignId + oi.Enty.Id + "CSACOLOR";
            string diffMatKey = oi.DesignId + oi.Enty.Id + "MATERIAL";

            if (!_inlineDiffPinRis.ContainsKey(diffPinKey))
            {
                _inlineDiffPinRis.Add(diffPinKey, new DrcResultInfo());
            }

            if (!_inlineDiffWireCsaColorRis.ContainsKey(diffCsaColorKey))
            {
                _inlineDiffWireCsaColorRis.Add(diffCsaColorKey, new DrcResultInfo());
            }

            if (!_inlineDiffWireMatRis.ContainsKey(diffMatKey))
            {
                _inlineDiffWireMatRis.Add(diffMatKey, new DrcResultInfo());
            }

            DrcResultInfo dri = _inlineDiffPinRis[diffPinKey];
            DrcResultInfo dri2 = _inlineDiffWireCsaColorRis[diffCsaColorKey];
            DrcResultInfo dri3 = _inlineDiffWireMatRis[diffMatKey];

            // Each child schematic with an inner match is one side of the inline, and its first
            // inner match is the opposite side. The pins on the two sides, and the wires glued to
            // them, are compared.
            foreach (string childKey in oi.Schm.ChildIds.Keys)
            {
                SchmConn childSchm = _sem.Find<SchmConn>(childKey);
                if (childSchm == null)
                {
                    continue;
                }

                if (!childSchm.ExistInnerMatchs)
                {
                    continue;
                }

                EntityConn childCvty = _cem.Find<EntityConn>(childSchm.EntityConnId);
                if (childCvty == null)
                {
                    continue;
                }

                // SelfEntity entities are looked up in this design's entity manager; any other
                // character means the document's shared manager. The child is skipped when the
                // shared manager is absent.
                if (childCvty.EntityChar == EntityCharacter.SelfEntity)
                {
                    soueceEnty = _em.Find<EntityPack>(childCvty.EntityId);
                }
                else
                {
                    if (_doc.SharedEntyMgr == null)
                    {
                        continue;
                    }

                    soueceEnty = _doc.SharedEntyMgr.Find<EntityPack>(childCvty.EntityId);
                }

                // Only the first inner match is compared; any further matches are ignored.
                string seid = childSchm.InnerMatchIds.Keys.First();

                SchmConn seSchm = _sem.Find<SchmConn>(seid);
                if (seSchm == null)
                {
                    continue;
                }

                EntityConn seCvty = _cem.Find<EntityConn>(seSchm.EntityConnId);
                if (seCvty == null)
                {
                    continue;
                }

                if (seCvty.EntityChar == EntityCharacter.SelfEntity)
                {
                    targetEnty = _em.Find<EntityPack>(seCvty.EntityId);
                }
                else
                {
                    if (_doc.SharedEntyMgr == null)
                    {
                        continue;
                    }

                    targetEnty = _doc.SharedEntyMgr.Find<EntityPack>(seCvty.EntityId);
                }

                // Both sides must resolve to pins. Otherwise this pair is skipped entirely,
                // including the wire comparison below.
                PinEntity sourcePin = soueceEnty as PinEntity;
                PinEntity targetPin = targetEnty as PinEntity;
                if (sourcePin == null || targetPin == null)
                {
                    continue;
                }

                // The pins differ when their plate codes differ by ordinal comparison. The finding
                // is recorded against the source (child) pin, once per pin id.
                string sourcePlate = sourcePin.PlateCode;
                string targetPlate = targetPin.PlateCode;
                if (sourcePlate != targetPlate)
                {
                    isDiffPin = true;

                    if (!diffPins.ContainsKey(soueceEnty.Id))
                    {
                        pinDetail.Add(new DrcDetailInfo(this._dgnId, childSchm.Id, soueceEnty.Id, soueceEnty.Name, _doc.Drm.InlinePinToPin, soueceEnty.Type.ToString(), diffPinKey));
                        dri.AddReference(this._dgnId, childSchm, childCvty, soueceEnty);
                        diffPins.Add(soueceEnty.Id, soueceEnty.Id);
                    }
                }

                // The wires are compared only when either side has a gluer. The side with fewer
                // wires decides which side is reported. With 1 child wire and 2 opposite wires,
                // isChild is true and the opposite wires are reported; with equal counts, such as
                // 2 and 2, the child wires are.
                if (childSchm.ExistGluier || seSchm.ExistGluier)
                {
                    List<ObjectInfo> childWires = GetSchmWire(childSchm);
                    List<ObjectInfo> seWires = GetSchmWire(seSchm);
                    int childWireCnt = childWires.Count;
                    int seWireCnt = seWires.Count;
                    bool isChild = false;

                    if (childWireCnt < seWireCnt)
                    {
                        isChild = true;
                    }
                    
                    // Every child wire is compared with every opposite wire. A child wire that
                    // matches one opposite wire but not another therefore still raises a finding.
                    // Wires lacking library, physical or etc data on either side are left out.
                    foreach (ObjectInfo childOi in childWires)
                    {
                        if (childOi.Schm == null)
                        {
                            continue;
                        }

                        if (childOi.Enty == null)
                        {
                            continue;
                        }

                        LibraryInfo childEtcInfo = _bringLibraryDelegate(childOi.Enty, ReportType.Tobe);

                        if (childEtcInfo == null)
                        {
                            continue;
                        }

                        if (childEtcInfo.PhysicalData == null)
                        {
                            continue;
                        }

                        if (childEtcInfo.EtcData == null)
                        {
                            continue;
                        }

                        string childMat = string.Empty;
                        string childCsa = string.Empty;
                        string childColor = string.Empty;

                        foreach (ObjectInfo seOi in seWires)
                        {
                            if (seOi.Schm == null)
                            {
                                continue;
                            }

                            if (seOi.Enty == null)
                            {
                                continue;
                            }

                            LibraryInfo seEtcInfo = _bringLibraryDelegate(seOi.Enty, ReportType.Tobe);
                            if (seEtcInfo == null)
                            {
                                continue;
                            }

                            if (seEtcInfo.PhysicalData == null)
                            {
                                continue;
                            }

                            if (seEtcInfo.EtcData == null)
                            {
                                continue;
                            }

                            string seMat = string.Empty;
                            string seCsa = string.Empty;
                            string seColor = string.Empty;

                            // Child values are read again for every opposite wire. CSA is compared
                            // as the text from SQ.ToString(), not as a number.
                            childMat = childEtcInfo.EtcData.Material;
                            childCsa = childEtcInfo.PhysicalData.SQ.ToString();
                            childColor = childEtcInfo.EtcData.Color;

                            seMat = seEtcInfo.EtcData.Material;
                            seCsa = seEtcInfo.PhysicalData.SQ.ToString();
                            seColor = seEtcInfo.EtcData.Color;

                            // 재질 검사
                            if (childMat != seMat)
                            {
                                // A material difference reports the wire on the opposite side when
                                // isChild is set and the child wire otherwise, at most once per
                                // entity id.
                                isDiffMat = true;

                                if (isChild)
                                {
                                    if (!diffMats.ContainsKey(seOi.Enty.Id))
                                    {
                                        matDetail.Add(new DrcDetailInfo(_dgnId, seOi.Schm.Id, seOi.Enty.Id, seOi.Enty.Name, _doc.Drm.InlineWireMaterial,
                                                                        seOi.Enty.Type.ToString(), diffMatKey));
                                        dri3.AddReference(_dgnId, seOi.Schm, seOi.Cvty, seOi.Enty);
                                        diffMats.Add(seOi.Enty.Id, seOi.Enty.Id);
                                    }
                                }
                                else
                                {
                                    if (!diffMats.ContainsKey(childOi.Enty.Id))
                                    {
                                        matDetail.Add(new DrcDetailInfo(_dgnId, childOi.Schm.Id, childOi.Enty.Id, childOi.Enty.Name, _doc.Drm.InlineWireMaterial, childOi.Enty.Type.ToString(), diffMatKey));
                                        dri3.AddReference(_dgnId, childOi.Schm, childOi.Cvty, childOi.Enty);
                                        diffMats.Add(childOi.Enty.Id, childOi.Enty.Id);
                                    }
                                }
                            }

                            // CSA , COLOR 검사
                            if (childCsa != seCsa | childColor != seColor)
                            {
                                // A difference in either CSA or colour counts as one CSA/colour
                                // finding; the | above evaluates both comparisons.
                                isDiffCsaColor = true;

                                if (isChild)
                                {
                                    if (!diffCsaColors.ContainsKey(seOi.Enty.Id))
                                    {
                                        csaColorDetail.Add(new DrcDetailInfo(_dgnId, seOi.Schm.Id, seOi.Enty.Id, seOi.Enty.Name, _doc.Drm.InlineWireColorCsa, seOi.Enty.Type.ToString(), diffCsaColorKey));
                                        dri2.AddReference(_dgnId, seOi.Schm, seOi.Cvty, seOi.Enty);
                                        diffCsaColors.Add(seOi.Enty.Id, seOi.Enty.Id);
                                    }
                                }
                                else
                                {
                                    if (!diffCsaColors.ContainsKey(childOi.Enty.Id))
                                    {
                                        csaColorDetail.Add(new DrcDetailInfo(_dgnId, childOi.Schm.Id, childOi.Enty.Id, childOi.Enty.Name, _doc.Drm.InlineWireColorCsa, childOi.Enty.Type.ToString(), diffCsaColorKey));
                                        dri2.AddReference(_dgnId, childOi.Schm, childOi.Cvty, childOi.Enty);
                                        diffCsaColors.Add(childOi.Enty.Id, childOi.Enty.Id);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            
            // Findings are worked out for all three inline rules but published only for the
            // enabled ones. A disabled rule's result keeps no Enty and is dropped in Do, even
            // though references may have been added to it.
            if (_checkList.Contains(DrcList.InlinePinToPin))
            {
                if (isDiffPin)
                {
                    dri.KeyID = diffPinKey;
                    dri.DgnId = _dgnId;
                    // The inline result's Enty is the inspected inline wire; Schm and Cvty are not
                    // set on it here.
                    dri.Enty = oi.Enty;
                    dri.Msg = _doc.Drm.InlinePinToPin;
                    if (!detailResultMap.ContainsKey(_doc.Drm.InlinePinToPin))
                    {
                        detailResultMap.Add(_doc.Drm.InlinePinToPin, new List<DrcDetailInfo>());
                    }

                    detailResultMap[_doc.Drm.InlinePinToPin].AddRange(pinDetail);
                }
            }
            
            if (_checkList.Contains(DrcList.InlineWireColorCsa))
            {
                if (isDiffCsaColor)
                {
                    dri2.KeyID = diffCsaColorKey;
                    dri2.DgnId = _dgnId;
                    dri2.Enty = oi.Enty;
                    dri2.Msg = _doc.Drm.InlineWireColorCsa;

                    if (!detailResultMap.ContainsKey(_doc.Drm.InlineWireColorCsa))
                    {
                        detailResultMap.Add(_doc.Drm.InlineWireColorCsa, new List<DrcDetailInfo>());
                    }

                    detailResultMap[_doc.Drm.InlineWireColorCsa].AddRange(csaColorDetail);
                }
            }
            
            if (_checkList.Contains(DrcList.InlineWireMaterial))
            {
                if (isDiffMat)
                {
                    dri3.KeyID = diffMatKey;
                    dri3.DgnId = _dgnId;
                    dri3.Enty = oi.Enty;
                    dri3.Msg = _doc.Drm.InlineWireMaterial;

                    if (!detailResultMap.ContainsKey(_doc.Drm.InlineWireMaterial))
                    {
                        detailResultMap.Add(_doc.Drm.InlineWireMaterial, new List<DrcDetailInfo>());
                    }

                    detailResultMap[_doc.Drm.InlineWireMaterial].AddRange(matDetail);
                }
            }
        }

        /// <summary>
        /// 와이어 하니스 코드 검사
        /// </summary>
        /// <param name="ris">DRC 결과 타입 별 DrcResultInfo 리스트</param>
        /// <param name="detailResultMap">DRC 결과 타입 별 DrcDetailInfo 리스트</param>
        /// <param name="oi">검사대상 오브젝트</param>
        private void CheckHarnessCode(List<DrcResultInfo> ris, Dictionary<string, List<DrcDetailInfo>> detailResultMap, ObjectInfo oi)
        {
            // The wire's own harness code. It is used for the wire's set-up check and as the
            // reference set when comparing with the mating terminals.
            string parentHarnessCode = oi.Enty.HarnessCode;

            #region [와이어 하니스 코드 셋팅 상태 체크]

            if (_checkList.Contains(DrcList.ConnWireHarnessSetUp)) // 와이어 하니스 코드 설정상태 체크가 설정되어 있다면
            {
                // The set-up check runs once per wire entity id for the whole run, guarded by
                // _completeMap. It records either a missing-code finding or an unknown-code
                // finding, never both.
                if(!this._completeMap.ContainsKey(oi.Enty.Id))
                {
                    if (string.IsNullOrEmpty(parentHarnessCode))
                    {
                        _notInputHarnesscodeRis.Add(oi.Enty.Id, new DrcResultInfo(_dgnId, oi.Schm, oi.Cvty, oi.Enty, _doc.Drm.NotInputHarnessCode));
                    }
                    else // 입력은 되어 있다면 프로젝트 하니스 코드에 존재 하는지 체크해본다.
                    {
                        // Every comma-separated code must be a key of the harness manager's
                        // Entities. One unknown code marks the whole wire: "A,X" fails when only A
                        // is a key.
                        bool harnessCheck = true;
                        string[] separatedHarness = parentHarnessCode.Split(splitChar);
                        foreach (string key in separatedHarness)
                        {
                            string harnessSplit = key;
                            if (!_doc.HarnessMgr.Entities.ContainsKey(harnessSplit))
                            {
                                harnessCheck = false;
                            }
                        }

                        if (!harnessCheck)
                        {
                            _notExistHarnesscodeRis.Add(oi.Enty.Id, new DrcResultInfo(_dgnId, oi.Schm, oi.Cvty, oi.Enty, _doc.Drm.NotExistHarnessCodeInProject));
                        }
                    }

                    // The id is recorded even when the wire passed, so later visits of the same
                    // entity skip the set-up check.
                    this._completeMap.Add(oi.Enty.Id, oi.Enty.Name);
                }
            }

            #endregion

            #region [메이팅 와이어와 단자의 하니스 코드 비교 체크]
            
            // Only wires with child schematics are compared with the terminals glued to their Link
            // children.
            if (oi.Schm.ExistChilds)
            {
                // The key is the design id plus the wire id, with no suffix. The placeholder is
                // created before any terminal is found.
                string connWireKey = oi.DesignId + oi.Enty.Id;

                if (!_connWireRis.ContainsKey(connWireKey))
                {
                    _connWireRis.Add(connWireKey, new DrcResultInfo());
                }

                bool isDiffHarness = false;
                List<DrcDetailInfo> detail = new List<DrcDetailInfo>();
                DrcResultInfo dri = _connWireRis[connWireKey];

                // The path from wire to terminal runs: child Link connection, its glue points,
                // each gluer's segment schematic, that segment's parent schematic, its
                // connectivity, and then the entity from the shared or design manager.
                foreach (string childKey in oi.Schm.ChildIds.Keys)
                {
                    // 연결(커넥션)을 찾고
                    SchmConn linkSchm = _sem.Find<SchmConn>(childKey);

                    if (linkSchm == null)
                    {
                        continue;
                    }

                    // Only Link connections with at least one glue point lead to terminals; other
                    // children are skipped.
                    if (linkSchm.Type != ConnectionType.Link)
                    {
                        continue;
                    }

                    // 글루 포인트 객체가 있을 경우
                    if (linkSchm.GluePoints.Count == 0)
                    {
                        continue;
                    }

                    // 글루 포인트는 메이팅 커넥 수 만큼 있음 일반적으로 1개
                    foreach (GluePoint gp in linkSchm.GluePoints)
                    {
                        foreach (GlueElement ge in gp.Glueiers)
                        {
                            // 하니스 코드 Id를 찾아서
                            SchmConn harnessSchm = _sem.Find<SchmConn>(ge.SchemSegmentId);
                            if (harnessSchm == null)
                            {
                                continue;
                            }

                            // 단자의 ID를 구하고
                            string terminalId = harnessSchm.ParentId;

                            // 부모 스키매틱의 값을 가져옴
                            SchmConn terminalSchm = _sem.Find<SchmConn>(terminalId);
                            if (terminalSchm == null)
                            {
                                continue;
                            }

                            // 단자의 커넥티비티 정보를 셋팅함
                            EntityConn terminalCvty = _cem.Find<EntityConn>(terminalSchm.EntityConnId);
                            if (terminalCvty == null)
                            {
                                continue;
                            }

                            EntityPack terminalEnty = null;
                            // The manager is chosen here by the connectivity's Shared flag,
                            // whereas CheckMatchingObj chooses it by EntityChar.
                            if (terminalCvty.Shared)
                            {
                                if (_doc.SharedEntyMgr == null)
                                {
                                    continue;
                                }

                                terminalEnty = _doc.SharedEntyMgr.Find<EntityPack>(terminalCvty.EntityId);
                            }
                            else
                            {
                                terminalEnty = _em.Find<EntityPack>(terminalCvty.EntityId);
                            }

                            if (terminalEnty == null)
                            {
                                continue;
                            }

                            // 이미 DRC 검사를 진행한 Enty는 진행 하지 않음.
                            if (!_completeMap.ContainsKey(terminalEnty.Id))
                            {
                                // A terminal's own set-up check happens the first time the
                                // terminal is reached, and only when the set-up rule is on. Its id
                                // is marked complete either way, so it is not set-up checked again
                                // in the run, even when reached from another wire or design.
                                if (_checkList.Contains(DrcList.ConnWireHarnessSetUp))
                                {
                                    // 메이팅 단자의 하니스 코드가 비어 있는지 체크
                                    if (string.IsNullOrEmpty(terminalEnty.HarnessCode))
                                    {
                                        _notInputHarnesscodeRis.Add(terminalEnty.Id, new DrcResultInfo(_dgnId, terminalSchm, terminalCvty, terminalEnty, _doc.Drm.NotInputHarnessCode));
                                    }
                                    else // 하니스 코드 값이 들어있을 경우 프로젝트 하니스 코드에 해당하는지 체크한다.
                                    {
                                        string[] separatedHarness = terminalEnty.HarnessCode.Split(splitChar);
                                        foreach (string key in separatedHarness)
                                        {
                                            string harnessSplit = key;
                                            // Unlike the wire branch, this branch adds the
                                            // unknown-code finding at the first unknown code and
                                            // guards against a second add for the same terminal.
                                            if (!_doc.HarnessMgr.Entities.ContainsKey(harnessSplit) && !_notExistHarnesscodeRis.ContainsKey(terminalEnty.Id))
                                            {
                                                _notExistHarnesscodeRis.Add(terminalEnty.Id, new DrcResultInfo(_dgnId, terminalSchm, terminalCvty, terminalEnty, _doc.Drm.NotExistHarnessCodeInProject));
                                            }
                                        }
                                    }
                                }

                                // 한번 처리된 커넥의 단일 부품은 다시 체크하지 않음
                                this._completeMap.Add(terminalEnty.Id, terminalEnty.Name);
                            }
                            
                            // The comparison runs for every glued terminal, including ones already
                            // in _completeMap, because it relates the terminal to this particular
                            // wire.
                            if (_checkList.Contains(DrcList.ConnWireHarnessCompare)) // 하니스 코드 비교
                            {
                                // When both codes are present they are compared as sets: every
                                // code of the terminal, plus doubled forms of its one-letter
                                // codes, must be in the wire's set. Otherwise the raw strings are
                                // compared, so a code on one side against null or empty on the
                                // other counts as a difference.
                                if (!string.IsNullOrEmpty(parentHarnessCode)
                                && !string.IsNullOrEmpty(terminalEnty.HarnessCode))
                                {
                                    // 메이팅 단자와 원본 와이어의 하니스 코드 비교
                                    string[] str1 = parentHarnessCode.Split(this.splitChar);
                                    string[] str2 = terminalEnty.HarnessCode.Split(this.splitChar);

                                    _flag = true;

                                    Dictionary<string, string> strdic1 = new Dictionary<string, string>();
                                    Dictionary<string, string> strdic2 = new Dictionary<string, string>();

                                    foreach (var str in str1)
                                    {
                                        if (!strdic1.ContainsKey(str))
                                        {
                                            strdic1.Add(str, str);
                                        }

                                        if (str.Length == 1)
                                        {
                                            string s1 = str + str;
                                            if (!strdic1.ContainsKey(s1))
                                            {
                                                strdic1.Add(s1, s1);
                                            }
                                        }
                                    }

                                    foreach (var str in str2)
                                    {
                                        if (!strdic2.ContainsKey(str))
                                        {
                                            strdic2.Add(str, str);
                                        }

                                        if (str.Length == 1)
                                        {
                                            string s2 = str + str;
                                            if (!strdic2.ContainsKey(s2))
                                            {
                                                strdic2.Add(s2, s2);
                                            }
                                        }
                                    }

                                    // Trace: wire "A,B" with terminal "A" passes, while terminal
                                    // "A,C" fails on C. Wire "B" with terminal "BB" passes,
                                    // because the wire's one-letter B also adds BB.
                                    foreach (string str in strdic2.Keys)
                                    {
                                        if (!strdic1.ContainsKey(str))
                                        {
                                            _flag = false;
                                        }
                                    }
                                    
                                    if (!_flag)
                                    {
                                        isDiffHarness = true;

                                        // isDiffHarness is set for every mismatch, but a detail
                                        // row and a reference are added only when the Link has a
                                        // parent. A result can therefore be published with no
                                        // detail rows.
                                        if (linkSchm.ExistParent)
                                        {
                                            detail.Add(new DrcDetailInfo(_dgnId, terminalSchm.Id, terminalEnty.Id, terminalEnty.Name, _doc.Drm.ConnWireHarnessCompare, terminalEnty.Type.ToString(), connWireKey));
                                            dri.AddReference(_dgnId, terminalSchm, terminalCvty, terminalEnty);
                                        }
                                    }
                                }
                                else
                                {
                                    if (parentHarnessCode != terminalEnty.HarnessCode)
                                    {
                                        isDiffHarness = true;

                                        if (linkSchm.ExistParent)
                                        {
                                            detail.Add(new DrcDetailInfo(_dgnId, terminalSchm.Id, terminalEnty.Id, terminalEnty.Name, _doc.Drm.ConnWireHarnessCompare, terminalEnty.Type.ToString(), connWireKey));
                                            dri.AddReference(_dgnId, terminalSchm, terminalCvty, terminalEnty);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The result's Enty is the wire itself and its message is the comparison text; the
                // detail rows go under that message key.
                if (isDiffHarness)
                {
                    dri.KeyID = connWireKey;
                    dri.DgnId = _dgnId;
                    dri.Enty = oi.Enty;
                    dri.Msg = _doc.Drm.ConnWireHarnessCompare;

                    if (!detailResultMap.ContainsKey(_doc.Drm.ConnWireHarnessCompare))
                    {
                        detailResultMap.Add(_doc.Drm.ConnWireHarnessCompare, new List<DrcDetailInfo>());
                    }

                    detailResultMap[_doc.Drm.ConnWireHarnessCompare].AddRange(detail);
                }
            }
            #endregion
        }

        /// <summary>
        /// 와이어 전개에 의한 경우의 수를 뽑아낸다.
        /// </summary>
        private Dictionary<string, Pair<EntityInfo, CircuitType>> GetWireMap(ObjectInfo oi)
        {
            // Collects the terminals glued to the splice's child connections, keyed by entity id.
            // The first occurrence of an entity wins. A terminal is tagged Parent when its
            // connectivity id equals the splice connectivity's ParentId, otherwise Child. The
            // returned map is never null and is empty when no terminal resolves.
            Dictionary<string, Pair<EntityInfo, CircuitType>> ret = new Dictionary<string, Pair<EntityInfo, CircuitType>>();

            foreach (string childKey in oi.Schm.ChildIds.Keys)
            {
                // 연결(커넥션)을 찾고
                SchmConn linkSchm = _sem.Find<SchmConn>(childKey);
                if (linkSchm == null)
                {
                    continue;
                }

                // This walk allows for a null GluePoints list and, unlike CheckHarnessCode, does
                // not require the child to be a Link connection.
                if (linkSchm.GluePoints == null)
                {
                    continue;
                }

                // 글루 포인트 객체가 있을 경우
                if (linkSchm.GluePoints.Count == 0)
                {
                    continue;
                }

                // 글루 포인트는 메이팅 커넥 수 만큼 있음 일반적으로 1개
                foreach (GluePoint gp in linkSchm.GluePoints)
                {
                    foreach (GlueElement ge in gp.Glueiers)
                    {
                        // 글루어 객체의 id를 가저옴 (하니스코드 id)
                        SchmConn harnessSchm = _sem.Find<SchmConn>(ge.SchemSegmentId);
                        if (harnessSchm == null)
                        {
                            continue;
                        }

                        // 위 하니스 코드의 부모 (단자)를 가져옴
                        SchmConn terminalSchm = _sem.Find<SchmConn>(harnessSchm.ParentId);
                        if (terminalSchm == null)
                        {
                            continue;
                        }

                        // 단자의 커넥티비티 정보를 가져옴
                        EntityConn terminalCvty = _cem.Find<EntityConn>(terminalSchm.EntityConnId);
                        if (terminalCvty == null)
                        {
                            continue;
                        }

                        EntityPack terminalEnty = null;
                        // The entity lookup matches CheckHarnessCode's: the shared manager when
                        // the connectivity is Shared, skipping the terminal if that manager is
                        // absent, and otherwise this design's manager.
                        if (terminalCvty.Shared)
                        {
                            if (_doc.SharedEntyMgr == null)
                            {
                                continue;
                            }

                            terminalEnty = _doc.SharedEntyMgr.Find<EntityPack>(terminalCvty.EntityId);
                        }
                        else
                        {
                            terminalEnty = _em.Find<EntityPack>(terminalCvty.EntityId);
                        }

                        if (terminalEnty == null)
                        {
                            continue;
                        }

                        // Later occurrences of an entity already collected are skipped, so its
                        // first tag, Parent or Child, is kept.
                        if (ret.ContainsKey(terminalEnty.Id))
                        {
                            continue;
                        }

                        CircuitType cType = CircuitType.Child;
                        if (oi.Cvty.ParentId == terminalCvty.Id)
                        {
                            cType = CircuitType.Parent;
                        }

                        // Bundles the terminal's schematic, connectivity and entity so
                        // CheckCenterStripSplice can report it and fetch its library data.
                        EntityInfo ei = new EntityInfo { Schm = terminalSchm, Cvty = terminalCvty, Enty = terminalEnty };

                        ret.Add(terminalEnty.Id, new Pair<EntityInfo, CircuitType>() { FirstItem = ei, SecondItem = cType });
                    }
                }
            }

            return ret;
        }

        #endregion
    }
}
