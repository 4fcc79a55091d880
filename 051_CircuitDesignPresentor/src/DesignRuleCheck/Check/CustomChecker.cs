/*
 * Runs the custom design rule checks over each design in a DrcDocument: harness codes on plug and
 * connection wires, pin and wire agreement across inline matches, and the wires meeting at a
 * splice centerstrip. Do walks the designs, points the shared manager fields at each one and hands
 * its objects to Check, which sends each object to the plug wire or centerstrip routines. Those
 * routines pre-create one DrcResultInfo per object and rule in keyed dictionaries, fill it only on
 * a violation, and push detail rows into the detail map. After the loop, Do keeps only the filled
 * records, sorts each group by entity name and appends it to the Custom results.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Schematic;
using DevExpress.Data.Extensions;
using Lemonade;
using NetDataPkg.NewLibData;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using static CircuitDesignPackage.CircuitDesignGlobal;
// using static CircuitDesignPresentor.Global.Message; (no file declares this namespace)

namespace CircuitDesignPresentor.DesignRuleCheck.Check
{
  /// <summary>
  /// Keeps its findings in instance dictionaries that are filled while Do loops over designs and
  /// read back at the end of Do, so one instance carries state across all designs of a run.
  /// </summary>
  public class CustomChecker : Checker
  {
    #region Variable

    /// <summary>
    /// Scratch state for the harness code subset tests in CheckCenterStripSplice and
    /// CheckHarnessCode; each test sets it to true first and clears it when a code of the compared
    /// wire is missing from the reference set.
    /// </summary>
    private bool _flag;

    /// <summary>
    /// Entity ids, mapped to names, whose harness code setup has already been examined, so an
    /// entity reached both as a checked wire and as a neighbour of another wire is reported at most
    /// once for a missing or unknown code.
    /// </summary>
    private Dictionary<string, string> _completeMap;
    /// <summary>
    /// Missing and unknown harness code findings are keyed by entity id alone and are added through
    /// the DrcResultInfo constructor with their data, not pre-created empty like the groups below.
    /// </summary>
    private Dictionary<string, DrcResultInfo> _notInputHarnesscodeRis;
    private Dictionary<string, DrcResultInfo> _notExistHarnesscodeRis;
    /// <summary>
    /// The remaining dictionaries are keyed by design id plus entity id, with a rule suffix for the
    /// inline and splice groups; a record is added empty when an object is first checked and gets
    /// its Enty only when a violation is found, which is how Do tells reported records from
    /// untouched ones.
    /// </summary>
    private Dictionary<string, DrcResultInfo> _connWireRis;
    private Dictionary<string, DrcResultInfo> _inlineDiffPinRis;
    private Dictionary<string, DrcResultInfo> _inlineDiffWireCsaColorRis;
    private Dictionary<string, DrcResultInfo> _inlineDiffWireMatRis;
    private Dictionary<string, DrcResultInfo> _spliceDiffHarnessRis;
    private Dictionary<string, DrcResultInfo> _spliceDiffColorRis;
    private Dictionary<string, DrcResultInfo> _spliceDiffOptionRis;
    private Dictionary<string, DrcResultInfo> _spliceDiffSquareRis;
    private Dictionary<string, DrcResultInfo> _spliceDiffNameRis;

    /// <summary>
    /// Separator for multi-value harness codes, so "A,BC" splits into A and BC.
    /// </summary>
    private readonly char[] splitChar = new char[] { ',' };

    #endregion

    #region Constructor

    /// <summary>
    /// Creates every result dictionary empty; the base constructor receives the document and the
    /// result type.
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

    #endregion

    #region Public Method

    public override void Do(BackgroundWorker bw, ref int progress, DrcResult dr, Dictionary<DrcResultType, List<string>> CheckMap)
    {
      // The base call gets null for the check map; the custom list is read from CheckMap below, so
      // CheckMap must hold a Custom entry or the dictionary indexer throws KeyNotFoundException.
      base.Do(bw, ref progress, dr, null);

      // Without a design map nothing is checked and no result groups are appended.
      if (_doc.DesignMap == null) return;

      _checkList = CheckMap[DrcResultType.Custom];

      // Each design is worth progressVal/Count progress points, with fractions carried in temp2.
      // With 4 designs and progressVal 10, percent is 2.5: the first design gives temp 2.5, so 2
      // points are reported and 0.5 carried; the second gives 2.5 + 0.5 = 3.0, reporting 3 with
      // nothing carried, so four designs report 2+3+2+3 = 10. An empty DesignMap makes percent
      // infinite, but the loop body then never runs.
      double percent = (((1.0 / _doc.DesignMap.Count) * _doc.progressVal));
      double temp = 0;
      double temp2 = 0;

      foreach (string key in _doc.DesignMap.Keys)
      {
        DesignDB design = _doc.DesignMap[key];
        if (design == null) continue;

        // A design is skipped unless it is non-null, all three of its manager ids resolve in
        // ModelMgr and it has an entry in ObjectMap; a skipped design adds no progress.
        if (!_doc.ModelMgr.ContainsKey(design.SchematicConnMgrId)) continue;
        if (!_doc.ModelMgr.ContainsKey(design.EntityConnMgrId)) continue;
        if (!_doc.ModelMgr.ContainsKey(design.EntityMgrId)) continue;
        if (!_doc.ObjectMap.ContainsKey(key)) continue;

        // These fields are read by Check and every helper below, so they must be assigned for the
        // current design before Check runs; _dgnId tags the result and detail rows written by the
        // inline and harness checks.
        _sem = _doc.ModelMgr[design.SchematicConnMgrId];
        _cem = _doc.ModelMgr[design.EntityConnMgrId];
        _em = _doc.ModelMgr[design.EntityMgrId];
        _dgnId = key;

        List<ObjectInfo> ois = _doc.ObjectMap[key];
        if (ois == null) continue;

        Check(ref progress, dr, ois);

        // temp is reset only after a report, so while it stays at or below 1.0 it keeps growing
        // from design to design.
        temp += percent + temp2;
        if (temp > 1.0)
        {
          temp2 = temp - (int)temp;
          progress += (int)temp;
          bw.ReportProgress(progress);
          temp = 0;
        }
      }

      // 체크결과값에서 누락된 배선코드/잘못된 배선코드 노드 탐색
      List<DrcResultInfo> notInputHnc = new List<DrcResultInfo>();
      // Collection starts only after every design is checked, so each group gathers findings from
      // all designs before it is sorted by entity name and appended; groups are appended in a
      // fixed order, missing harness codes first.
      foreach (DrcResultInfo nihc in _notInputHarnesscodeRis.Values)
      {
        if (nihc == null) continue;
        if (nihc.Enty == null) continue;

        notInputHnc.Add(nihc);
      }

      // Sorting and appending happen only when something was found; an empty group leaves the
      // Custom result list unchanged.
      if (notInputHnc.Count != 0)
      {
        notInputHnc.Sort((notInputHnc1, notInputHnc2) => { return notInputHnc1.Enty.Name.CompareTo(notInputHnc2.Enty.Name); });

        dr.ResultMap[DrcResultType.Custom].AddRange(notInputHnc);
      }

      List<DrcResultInfo> notExistHnc = new List<DrcResultInfo>();
      // Harness codes absent from HarnessMgr form the second group.
      foreach (DrcResultInfo nehc in _notExistHarnesscodeRis.Values)
      {
        if (nehc == null) continue;
        if (nehc.Enty == null) continue;

        notExistHnc.Add(nehc);
      }

      if(notExistHnc.Count != 0)
      {
        notExistHnc.Sort((notExistHnc1, notExistHnc2) => { return notExistHnc1.Enty.Name.CompareTo(notExistHnc2.Enty.Name); });

        dr.ResultMap[DrcResultType.Custom].AddRange(notExistHnc);
      }

      // 1000(배선), 배선코드 다른 결과값 추가
      List<DrcResultInfo> connWireRi = new List<DrcResultInfo>();
      // From here on the groups hold records pre-created for every checked object; the Enty test
      // drops those whose check found nothing, since Enty is assigned only when a violation is
      // recorded.
      foreach (DrcResultInfo cwri in _connWireRis.Values)
      {
        if (cwri == null) continue;
        if (cwri.Enty == null) continue;

        connWireRi.Add(cwri);
      }

      if (connWireRi.Count != 0)
      {
        connWireRi.Sort((connWireDri1, connWireDri2) => { return connWireDri1.Enty.Name.CompareTo(connWireDri2.Enty.Name); });

        dr.ResultMap[DrcResultType.Custom].AddRange(connWireRi);
      }

      // 인라인 - 핀의 구조 속성 다름
      List<DrcResultInfo> inlineDiffPin = new List<DrcResultInfo>();
      // Inline groups come next: pin plate code mismatches, then wire CSA or colour, then wire
      // material.
      foreach(DrcResultInfo dp in _inlineDiffPinRis.Values)
      {
        if (dp == null) continue;
        if (dp.Enty == null) continue;

        inlineDiffPin.Add(dp);
      }

      if (inlineDiffPin.Count != 0)
      {
        inlineDiffPin.Sort((pinDri1, pinDri2) => { return pinDri1.Enty.Name.CompareTo(pinDri2.Enty.Name); });

        dr.ResultMap[DrcResultType.Custom].AddRange(inlineDiffPin);
      }
        
      // 인라인 - 핀의 도체 색상, CSA 다름
      List<DrcResultInfo> inlineDiffWireCsaColor = new List<DrcResultInfo>();
      foreach(DrcResultInfo icci in _inlineDiffWireCsaColorRis.Values)
      {
        if (icci == null) continue;
        if (icci.Enty == null) continue;

        inlineDiffWireCsaColor.Add(icci);
      }

      if (inlineDiffWireCsaColor.Count != 0)
      {
        inlineDiffWireCsaColor.Sort((csaColorDri1, csaColorDri2) => { return csaColorDri1.Enty.Name.CompareTo(csaColorDri2.Enty.Name); });

        dr.ResultMap[DrcResultType.Custom].AddRange(inlineDiffWireCsaColor);
      }
        
      // 인라인 - 핀의 도체 재료 다름
      List<DrcResultInfo> inlineDiffWireMat = new List<DrcResultInfo>();
      foreach(DrcResultInfo dwm in _inlineDiffWireMatRis.Values)
      {
        if (dwm == null) continue;
        if (dwm.Enty == null) continue;

        inlineDiffWireMat.Add(dwm);
      }

      if(inlineDiffWireMat.Count != 0)
      {
        inlineDiffWireMat.Sort((matDri1, matDri2) => { return matDri1.Enty.Name.CompareTo(matDri2.Enty.Name); });

        dr.ResultMap[DrcResultType.Custom].AddRange(inlineDiffWireMat);
      }

      // 센터스트립 도체 색상 정보 다름
      List<DrcResultInfo> spliceDiffColor = new List<DrcResultInfo>();
      // Splice groups follow in the order colour, harness code, option range, cross-section area
      // and name.
      foreach (DrcResultInfo sdc in _spliceDiffColorRis.Values)
      {
        if (sdc == null) continue;
        if (sdc.Enty == null) continue;

        spliceDiffColor.Add(sdc);
      }

      if (spliceDiffColor.Count != 0)
      {
        spliceDiffColor.Sort((colorDri1, colorDri2) => { return colorDri1.Enty.Name.CompareTo(colorDri2.Enty.Name); });

        dr.ResultMap[DrcResultType.Custom].AddRange(spliceDiffColor);
      }

      // 센터스트립 도체 배선코드 다름
      List<DrcResultInfo> spliceDiffHarness = new List<DrcResultInfo>();
      foreach(DrcResultInfo sdhc in _spliceDiffHarnessRis.Values)
      {
        if (sdhc == null) continue;
        if (sdhc.Enty == null) continue;

        spliceDiffHarness.Add(sdhc);
      }

      if (spliceDiffHarness.Count != 0)
      {
        spliceDiffHarness.Sort((harnessDri1, harnessDri2) => { return harnessDri1.Enty.Name.CompareTo(harnessDri2.Enty.Name); });

        dr.ResultMap[DrcResultType.Custom].AddRange(spliceDiffHarness);
      }

      // 센터스트립 옵션 기준표에 어긋남
      List<DrcResultInfo> spliceDiffOption = new List<DrcResultInfo>();
      foreach (DrcResultInfo sdo in _spliceDiffOptionRis.Values)
      {
        if (sdo == null) continue;
        if (sdo.Enty == null) continue;

        spliceDiffOption.Add(sdo);
      }

      if (spliceDiffOption.Count != 0)
      {
        spliceDiffOption.Sort((optionDri1, optionDri2) => { return optionDri1.Enty.Name.CompareTo(optionDri2.Enty.Name); });

        dr.ResultMap[DrcResultType.Custom].AddRange(spliceDiffOption);
      }

      // 센터스트립 사각 치수 다름
      List<DrcResultInfo> spliceDiffSquare = new List<DrcResultInfo>();
      foreach (DrcResultInfo sds in _spliceDiffSquareRis.Values)
      {
        if (sds == null) continue;
        if (sds.Enty == null) continue;

        spliceDiffSquare.Add(sds);
      }

      if (spliceDiffSquare.Count != 0)
      {
        spliceDiffSquare.Sort((squareDri1, squareDri2) => { return squareDri1.Enty.Name.CompareTo(squareDri2.Enty.Name); });

        dr.ResultMap[DrcResultType.Custom].AddRange(spliceDiffSquare);
      }

      // 센터스트립 본선 명칭 다름
      List<DrcResultInfo> spliceDiffName = new List<DrcResultInfo>();
      // Name mismatches are appended last; their records carry the centerstrip entity instead of
      // the main wire, so they sort by the centerstrip's name.
      foreach(DrcResultInfo sdn in _spliceDiffNameRis.Values)
      {
        if (sdn == null) continue;
        if (sdn.Enty == null) continue;

        spliceDiffName.Add(sdn);
      }
      if(spliceDiffName.Count != 0)
      {
        spliceDiffName.Sort((nameDri1, nameDri2) => { return nameDri1.Enty.Name.CompareTo(nameDri2.Enty.Name); });

        dr.ResultMap[DrcResultType.Custom].AddRange(spliceDiffName);
      }
    }

    #endregion

    #region Private Method

    /// <summary>
    /// Sends each object on by RealType: Plugwire3003, DestructivePlugwire3002 and Connwire5003 go
    /// to CheckPlugWire, and a Centerstrip goes to the splice check only when its schematic
    /// connection type is SpliceCenter. Objects missing any of Schm, Cvty or Enty are skipped, and
    /// other types are ignored. Findings go to the Custom result list and the detail map of dr.
    /// </summary>
    protected override void Check(ref int progress, DrcResult dr, List<ObjectInfo> ois = null)
    {
      foreach (ObjectInfo oi in ois)
      {
        if (oi == null) continue;
        if (oi.Schm == null) continue;
        if (oi.Cvty == null) continue;
        if (oi.Enty == null) continue;

        if ((oi.RealType == CircuitDesignGlobal.ObjectType.Plugwire3003 || oi.RealType == CircuitDesignGlobal.ObjectType.DestructivePlugwire3002) || oi.RealType == CircuitDesignGlobal.ObjectType.Connwire5003)
        {
          CheckPlugWire(dr.ResultMap[DrcResultType.Custom], dr.DetailResultMap, oi);
        }
        else if (oi.RealType == CircuitDesignGlobal.ObjectType.Centerstrip)
        {
          if(oi.Schm.Type == ConnectionType.SpliceCenter)
          {
            CheckCenterStripSplice(dr.ResultMap[DrcResultType.Custom], dr.DetailResultMap, oi);
          }
        }
      }
    }
    
    
    /// <summary>
    /// The inline match checks apply only to Plugwire3003 objects whose schematic has children or
    /// matches, and only when at least one inline rule is enabled; the harness code checks run for
    /// all three wire types that Check passes in.
    /// </summary>
    private void CheckPlugWire(List<DrcResultInfo> ris, Dictionary<string, List<DrcDetailInfo>> detailResultMap, ObjectInfo oi)
    {
      if (oi.RealType == CircuitDesignGlobal.ObjectType.Plugwire3003)
      {
        if (_checkList.Contains(DrcList.InlinePinToPin) || _checkList.Contains(DrcList.InlineWireMaterial) || 
          _checkList.Contains(DrcList.InlineWireColorCsa))
        {
          if (oi.Schm.ExistChilds || oi.Schm.ExistMatchs)
          {
            CheckMatchingObj(ris, detailResultMap, oi);
          }
        }
      }

      if(_checkList.Contains(DrcList.ConnWireHarnessSetUp) || _checkList.Contains(DrcList.ConnWireHarnessCompare))
      {
          CheckHarnessCode(ris, detailResultMap, oi);
      }
    }


    /// <summary>
    /// Compares every branch wire glued to a splice centerstrip with its main wire. GetWireMap
    /// classifies the wires; the first MainCircuit entry becomes the reference, and nothing is
    /// recorded when there is no main wire. Each branch is checked for harness codes, library
    /// colour, option range and cross-section area as enabled in _checkList, then the main wire's
    /// name is compared with the centerstrip's. A finding fills the pre-created record for its rule
    /// and adds its detail rows under the message key.
    /// </summary>
    private void CheckCenterStripSplice(List<DrcResultInfo> ris, Dictionary<string, List<DrcDetailInfo>> detailResultMap, ObjectInfo oi)
    {
      if (oi.Schm.ExistChilds)
      {
        // Keys combine design id, centerstrip entity id and a rule suffix, so checking the same
        // centerstrip again reuses its five records.
        string ckey = oi.DesignId + oi.Enty.Id + "SpliceColor"; string hkey = oi.DesignId + oi.Enty.Id + "SpliceHarness";
        string okey = oi.DesignId + oi.Enty.Id + "SpliceOption"; string skey = oi.DesignId + oi.Enty.Id + "SpliceSquare";
        string nkey = oi.DesignId + oi.Enty.Id + "SpliceName";

        // Records are created even when nothing is found; Do later drops those that never receive
        // an Enty.
        if (!_spliceDiffColorRis.ContainsKey(ckey)) _spliceDiffColorRis.Add(ckey, new DrcResultInfo());
        if (!_spliceDiffHarnessRis.ContainsKey(hkey)) _spliceDiffHarnessRis.Add(hkey, new DrcResultInfo());
        if (!_spliceDiffOptionRis.ContainsKey(okey)) _spliceDiffOptionRis.Add(okey, new DrcResultInfo());
        if (!_spliceDiffSquareRis.ContainsKey(skey)) _spliceDiffSquareRis.Add(skey, new DrcResultInfo());
        if (!_spliceDiffNameRis.ContainsKey(nkey)) _spliceDiffNameRis.Add(nkey, new DrcResultInfo());

        DrcResultInfo spliceDiffColorDri = _spliceDiffColorRis[ckey];
        DrcResultInfo spliceDiffHarnessDri = _spliceDiffHarnessRis[hkey];
        DrcResultInfo spliceDiffOptionRis = _spliceDiffOptionRis[okey];
        DrcResultInfo spliceDiffSquareRis = _spliceDiffSquareRis[skey];
        DrcResultInfo spliceDiffNameDri = _spliceDiffNameRis[nkey];

        // Each flag marks that a rule failed for at least one branch; the detail lists collect one
        // row per failing branch and are merged into detailResultMap only after all branches are
        // checked.
        bool flagDiffColor = false; bool flagDiffHarness = false; bool flagDiffOption = false; bool flagOptionTimeOver = false; bool flagDiffSquare = false; bool flagDiffName = false;
        List<DrcDetailInfo> ddiDiffColor = new List<DrcDetailInfo>(); List<DrcDetailInfo> ddiDiffHarness = new List<DrcDetailInfo>(); List<DrcDetailInfo> ddiDiffOption = new List<DrcDetailInfo>(); List<DrcDetailInfo> ddiDiffSquare = new List<DrcDetailInfo>(); List<DrcDetailInfo> ddiDiffName = new List<DrcDetailInfo>();

        Dictionary<string, Pair<EntityInfo, CircuitType>> wires = GetWireMap(oi);
        if (wires == null) return;

        // A wire is main when its connection id equals the centerstrip connection's ParentId, as
        // set in GetWireMap; if several match, only the first in map order is used.
        var junctionWire = wires.Values.Where(w => w.SecondItem == CircuitType.MainCircuit);
        if (junctionWire.Count() == 0) return;

        Pair<EntityInfo, CircuitType> jw = junctionWire.First();
        SchmConn jwSchm = jw.FirstItem.Schm;
        EntityConn jwCvty = jw.FirstItem.Cvty;
        EntityPack jwEnty = jw.FirstItem.Enty;

        // The main wire's Dummy is split on '/' and its fourth piece, index 3, is read as its
        // option range; jwWire is its library wire, and when it is null the colour and area checks
        // record nothing.
        string[] jwDummysData = jwEnty.Dummy.Split('/');
        Wire jwWire = _doc.FindWireLibrary(jwEnty);

        var branchWire = wires.Values.Where(w => w.SecondItem == CircuitType.BranchCircuit);

        foreach (Pair<EntityInfo, CircuitType> pair in branchWire)
        {
          if (pair == null) continue;
          if (pair.FirstItem == null) continue;

          SchmConn wireSchm = pair.FirstItem.Schm;
          EntityConn wireCvty = pair.FirstItem.Cvty;
          EntityPack wireEnty = pair.FirstItem.Enty;

          if (_checkList.Contains(DrcList.SpliceWireDiffHarness))
          {
            // Every branch code must appear among the main wire's codes, and each single-character
            // code also counts in doubled form: a main code of "A,BC" gives the set {A, AA, BC},
            // so a branch with "AA" or "A,BC" passes while "D", giving {D, DD}, fails. A null code
            // is treated as empty.
            string[] jwHarnessCode = (jwEnty.HarnessCode ?? string.Empty).Split(splitChar);
            string[] wHarnessCode = (wireEnty.HarnessCode ?? string.Empty).Split(splitChar);

            _flag = true;
            Dictionary<string, string> jwDic = new Dictionary<string, string>();
            Dictionary<string, string> wDic = new Dictionary<string, string>();

            foreach (string hc in jwHarnessCode)
            {
              if (!jwDic.ContainsKey(hc)) jwDic.Add(hc, hc);

              if (hc.Length == 1)
              {
                string key = hc + hc;
                if (!jwDic.ContainsKey(key)) jwDic.Add(key, key);
              }
            }

            foreach (string hc in wHarnessCode)
            {
              if (!wDic.ContainsKey(hc)) wDic.Add(hc, hc);

              if (hc.Length == 1)
              {
                string key = hc + hc;
                if (!wDic.ContainsKey(key)) wDic.Add(key, key);
              }
            }

            // Any branch key missing from the main set clears _flag; the order of codes and
            // repeated codes make no difference.
            foreach (string key in wDic.Keys)
            {
              if (!jwDic.ContainsKey(key)) _flag = false;
            }

            if (!_flag)
            {
              flagDiffHarness = true;
              // The failing branch is attached as a reference, while the record's own Schm, Cvty
              // and Enty are set to the main wire after the loop.
              spliceDiffHarnessDri.AddReference(oi.DesignId, wireSchm, wireCvty, wireEnty);
              ddiDiffHarness.Add(new DrcDetailInfo(oi.DesignId, wireSchm.Id, wireEnty.Id, wireEnty.Name, _doc.Drm.DiffCenterstripHarnessCode, wireEnty.Type.ToString(), hkey));
            }
          }

          if (_checkList.Contains(DrcList.SpliceWireDiffColor))
          {
            // Colour compares only the Abbreviation of each wire's library colour; if either
            // library wire is not found, the branch passes this rule.
            Wire wWire = _doc.FindWireLibrary(wireEnty);

            if (jwWire != null && wWire != null)
            {
              if (jwWire != null && wWire != null)
              {
                string jwColorAbb = jwWire.Color.Abbreviation;
                string wColorAbb = wWire.Color.Abbreviation;

                if (jwColorAbb != wColorAbb)
                {
                  flagDiffColor = true;
                  spliceDiffColorDri.AddReference(oi.DesignId, wireSchm, wireCvty, wireEnty);
                  ddiDiffColor.Add(new DrcDetailInfo(oi.DesignId, wireSchm.Id, wireEnty.Id, wireEnty.Name, _doc.Drm.CenterstripWireDiffColor, wireEnty.Type.ToString(), ckey));
                }
              }
            }
          }

          if (_checkList.Contains(DrcList.SpliceWireOptionRange))
          {
            // IsValidIndex guards a Dummy with fewer than four '/'-separated pieces, in which case
            // the range reads as empty; with "a/b/c/R1" the range is R1.
            string jwOptionRange = jwDummysData.IsValidIndex(3) ? jwDummysData[3] : string.Empty;
            string wDummys = wireEnty.Dummy;
            string[] wDummysData = wDummys.Split('/');
            string wOptionRange = wDummysData.IsValidIndex(3) ? wDummysData[3] : string.Empty;

            // No rule applies when the main wire has no option range. Otherwise a branch fails
            // when its own range is empty, or when OptHelper.IsLogicDRCSubset, given the branch
            // range first and the main range second, returns false; its isTimeOver output picks
            // the time-over message for that row.
            if (!string.IsNullOrEmpty(jwOptionRange))
            {
              bool isJwOptionRangeComplaint = true;
              bool isTimeOver = false;

              if (string.IsNullOrEmpty(wOptionRange))
              {
                isJwOptionRangeComplaint = false;
              }
              else
              {
                if (!OptHelper.IsLogicDRCSubset(wOptionRange, jwOptionRange, out isTimeOver))
                  isJwOptionRangeComplaint = false;
              }

              if (!isJwOptionRangeComplaint)
              {
                flagDiffOption = true;
                spliceDiffOptionRis.AddReference(oi.DesignId, wireSchm, wireCvty, wireEnty);
                // One timed-out branch is enough to switch the whole record's message to the
                // time-over text further down.
                if (isTimeOver)
                {
                  flagOptionTimeOver = true;
                  ddiDiffOption.Add(new DrcDetailInfo(oi.DesignId, wireSchm.Id, wireEnty.Id, wireEnty.Name, _doc.Drm.CenterstripWireOptionTimeOver, wireEnty.Type.ToString(), okey));
                }
                else
                {
                  ddiDiffOption.Add(new DrcDetailInfo(oi.DesignId, wireSchm.Id, wireEnty.Id, wireEnty.Name, _doc.Drm.CenterstripWireOptionRange, wireEnty.Type.ToString(), okey));
                }
              }
            }
          }

          if (_checkList.Contains(DrcList.SpliceWireSquareRange))
          {
            Wire wWire = _doc.FindWireLibrary(wireEnty);

            if (jwWire != null && wWire != null)
            {
              if (jwWire != null && wWire != null)
              {
                // A branch fails when the main wire's cross-section area is smaller than its own:
                // main 0.5 with branch 0.85 is reported, main 2.0 with branch 0.5 is not, and
                // equal areas pass.
                double jwCsa = jwWire.CrossSectionArea;
                double wCSa = wWire.CrossSectionArea;

                double jwDCsa = System.Convert.ToDouble(jwCsa);
                double wDCsa = System.Convert.ToDouble(wCSa);

                if (jwDCsa < wDCsa)
                {
                  flagDiffSquare = true;
                  spliceDiffSquareRis.AddReference(oi.DesignId, wireSchm, wireCvty, wireEnty);
                  ddiDiffSquare.Add(new DrcDetailInfo(oi.DesignId, wireSchm.Id, wireEnty.Id, wireEnty.Name, _doc.Drm.CenterstripWireSquareRange, wireEnty.Type.ToString(), skey));
                }
              }
            }
          }
        }

        // The name check runs without consulting _checkList: the main wire's name must equal the
        // centerstrip's name up to its first underscore, so a centerstrip named W12_SP matches a
        // main wire named W12, and a name without an underscore must match in full.
        if (jw.FirstItem != null)
        {
          string designName = jwEnty.Name;
          string schmName = oi.Enty.Name.Split('_')[0];

          if (designName != schmName)
          {
            flagDiffName = true;
            spliceDiffNameDri.AddReference(oi.DesignId, jwSchm, jwCvty, jwEnty);
            ddiDiffName.Add(new DrcDetailInfo(oi.DesignId, jwSchm.Id, jwEnty.Id, jwEnty.Name, _doc.Drm.DiffNameCenterstripAndMainWire, jwEnty.Type.ToString(), nkey));
          }
        }

        // Each failed rule completes its record with the main wire's schematic, connection and
        // entity plus the rule's message; Do reports only records completed this way.
        if (flagDiffColor)
        {
          spliceDiffColorDri.KeyID = ckey;
          spliceDiffColorDri.DgnId = oi.DesignId;
          spliceDiffColorDri.Schm = jwSchm;
          spliceDiffColorDri.Cvty = jwCvty;
          spliceDiffColorDri.Enty = jwEnty;
          spliceDiffColorDri.Msg = _doc.Drm.CenterstripWireDiffColor;
          if (!detailResultMap.ContainsKey(_doc.Drm.CenterstripWireDiffColor)) detailResultMap.Add(_doc.Drm.CenterstripWireDiffColor, new List<DrcDetailInfo>());

          detailResultMap[_doc.Drm.CenterstripWireDiffColor].AddRange(ddiDiffColor);
        }
        
        if (flagDiffHarness)
        {
          spliceDiffHarnessDri.KeyID = hkey;
          spliceDiffHarnessDri.DgnId = oi.DesignId;
          spliceDiffHarnessDri.Schm = jwSchm;
          spliceDiffHarnessDri.Cvty = jwCvty;
          spliceDiffHarnessDri.Enty = jwEnty;
          spliceDiffHarnessDri.Msg = _doc.Drm.DiffCenterstripHarnessCode;
          if (!detailResultMap.ContainsKey(_doc.Drm.DiffCenterstripHarnessCode)) detailResultMap.Add(_doc.Drm.DiffCenterstripHarnessCode, new List<DrcDetailInfo>());

          detailResultMap[_doc.Drm.DiffCenterstripHarnessCode].AddRange(ddiDiffHarness);
        }
        
        if (flagDiffOption)
        {
          spliceDiffOptionRis.KeyID = okey;
          spliceDiffOptionRis.DgnId = oi.DesignId;
          spliceDiffOptionRis.Schm = jwSchm;
          spliceDiffOptionRis.Cvty = jwCvty;
          spliceDiffOptionRis.Enty = jwEnty;
          if (flagOptionTimeOver) spliceDiffOptionRis.Msg = _doc.Drm.CenterstripWireOptionTimeOver;
          else spliceDiffOptionRis.Msg = _doc.Drm.CenterstripWireOptionRange;
          // Rows of both option messages are merged under the CenterstripWireOptionRange key,
          // whichever message the record carries.
          if (!detailResultMap.ContainsKey(_doc.Drm.CenterstripWireOptionRange)) detailResultMap.Add(_doc.Drm.CenterstripWireOptionRange, new List<DrcDetailInfo>());
          detailResultMap[_doc.Drm.CenterstripWireOptionRange].AddRange(ddiDiffOption);
        }
        
        if (flagDiffSquare)
        {
          spliceDiffSquareRis.KeyID = skey;
          spliceDiffSquareRis.DgnId = oi.DesignId;
          spliceDiffSquareRis.Schm = jwSchm;
          spliceDiffSquareRis.Cvty = jwCvty;
          spliceDiffSquareRis.Enty = jwEnty;
          spliceDiffSquareRis.Msg = _doc.Drm.CenterstripWireSquareRange;
          if (!detailResultMap.ContainsKey(_doc.Drm.CenterstripWireSquareRange)) detailResultMap.Add(_doc.Drm.CenterstripWireSquareRange, new List<DrcDetailInfo>());

          detailResultMap[_doc.Drm.CenterstripWireSquareRange].AddRange(ddiDiffSquare);
        }
        
        // The name record takes the centerstrip entity itself and keeps its Schm and Cvty as
        // constructed, while its detail row and reference point at the main wire.
        if (flagDiffName)
        {
          spliceDiffNameDri.KeyID = nkey;
          spliceDiffNameDri.DgnId = oi.DesignId;
          spliceDiffNameDri.Enty = oi.Enty;
          spliceDiffNameDri.Msg = _doc.Drm.DiffNameCenterstripAndMainWire;
          if (!detailResultMap.ContainsKey(_doc.Drm.DiffNameCenterstripAndMainWire)) detailResultMap.Add(_doc.Drm.DiffNameCenterstripAndMainWire, new List<DrcDetailInfo>());

          detailResultMap[_doc.Drm.DiffNameCenterstripAndMainWire].AddRange(ddiDiffName);
        }
      }
    }
    
    /// <summary>
    /// Checks the inline matches of a plug wire. For each child connection with inner matches, the
    /// child's pin (tmop) is paired with the pin of its first inner match (tmip), and differing
    /// PlateCode values are recorded against the child pin. When either connection has glued wires,
    /// each wire on one side is compared with each wire on the other for material, and for CSA or
    /// colour. Records are completed only for rules enabled in _checkList; rows for disabled rules
    /// are gathered but never merged.
    /// </summary>
    private void CheckMatchingObj(List<DrcResultInfo> ris, Dictionary<string, List<DrcDetailInfo>> detailResultMap, ObjectInfo oi)
    {
      EntityPack tmopEnty = null;
      EntityPack tmipEnty = null;
      bool flagInlinePinToPin = false;
      bool flagInlineWireColorCsa = false;
      bool flagInlineWireMat = false;
      List<DrcDetailInfo> ddiInlinePinToPin = new List<DrcDetailInfo>();
      List<DrcDetailInfo> ddiInlineWireCsaColor = new List<DrcDetailInfo>();
      List<DrcDetailInfo> ddiInlineDiffWireMat = new List<DrcDetailInfo>();
      // These dictionaries hold entity ids already reported in this call, so a pin or wire
      // appearing in several failing pairs is listed once per rule.
      Dictionary<string, string> pinDic = new Dictionary<string, string>();
      Dictionary<string, string> csaColorDic = new Dictionary<string, string>();
      Dictionary<string, string> wireMatDic = new Dictionary<string, string>();

      string pinKey = oi.DesignId + oi.Enty.Id + "PIN";
      string csaColorKey = oi.DesignId + oi.Enty.Id + "CSACOLOR";
      string matKey = oi.DesignId + oi.Enty.Id + "MATERIAL";

      if (!_inlineDiffPinRis.ContainsKey(pinKey)) _inlineDiffPinRis.Add(pinKey, new DrcResultInfo());
      if (!_inlineDiffWireCsaColorRis.ContainsKey(csaColorKey)) _inlineDiffWireCsaColorRis.Add(csaColorKey, new DrcResultInfo());
      if (!_inlineDiffWireMatRis.ContainsKey(matKey)) _inlineDiffWireMatRis.Add(matKey, new DrcResultInfo());

      DrcResultInfo tmopDri = _inlineDiffPinRis[pinKey];
      DrcResultInfo ckDiffDri = _inlineDiffWireCsaColorRis[csaColorKey];
      DrcResultInfo matDiffDri = _inlineDiffWireMatRis[matKey];

      foreach (string key in oi.Schm.ChildIds.Keys)
      {
        SchmConn schm = _sem.Find<SchmConn>(key);
        if (schm == null) continue;

        if (!schm.ExistInnerMatchs) continue;

        EntityConn cvty = _cem.Find<EntityConn>(schm.EntityConnId);
        if (cvty == null) continue;

        // SystemEntity connections resolve through _em; any other kind goes through the shared
        // entity manager, and the child is skipped when that manager is absent.
        if (cvty.EntityChar == EntityCharacter.SystemEntity) tmopEnty = _em.Find<EntityPack>(cvty.EntityId);
        else
        {
          if (_doc.SharedEntyMgr == null) continue;

          tmopEnty = _doc.SharedEntyMgr.Find<EntityPack>(cvty.EntityId);
        }

        // Only the first inner match is compared; further matches of the same child are not
        // examined.
        string childKey = schm.InnerMatchIds.Keys.First();
        SchmConn innerSchm = _sem.Find<SchmConn>(childKey);
        if (innerSchm == null) continue;

        EntityConn innerCvty = _cem.Find<EntityConn>(innerSchm.EntityConnId);
        if (innerCvty == null) continue;

        if (innerCvty.EntityChar == EntityCharacter.SystemEntity) tmipEnty = _em.Find<EntityPack>(innerCvty.EntityId);
        else
        {
          if (_doc.SharedEntyMgr == null) continue;

          tmipEnty = _doc.SharedEntyMgr.Find<EntityPack>(innerCvty.EntityId);
        }

        PinEntity tmoPin = tmopEnty as PinEntity;
        PinEntity tmiPin = tmipEnty as PinEntity;
        
        // Both sides must resolve to PinEntity, otherwise the pair is skipped together with its
        // wire comparison.
        if (tmoPin == null || tmiPin == null) continue;
        
        string tmoPlateCode = tmoPin.PlateCode;
        string tmiPlateCode = tmiPin.PlateCode;

        // Tm Out Pin, Tm In Pin의 형상 값을 비교
        if (tmoPlateCode != tmiPlateCode)
        {
          flagInlinePinToPin = true;

          if (!pinDic.ContainsKey(tmopEnty.Id))
          {
            tmopDri.AddReference(_dgnId, schm, cvty, tmopEnty);
            ddiInlinePinToPin.Add(new DrcDetailInfo(_dgnId, schm.Id, tmopEnty.Id, tmopEnty.Name, _doc.Drm.InlinePinToPin, tmopEnty.Type.ToString(), pinKey));
            pinDic.Add(tmopEnty.Id, tmopEnty.Id);
          }
        }
        
        // Wire comparison goes ahead when at least one of the two connections has a glued wire.
        if (!schm.ExistGluier && !innerSchm.ExistGluier) continue;

        // 인라인 핀의 도체 리스트 선언. 
        List<ObjectInfo> tmoWires = GetSchmWire(schm);
        List<ObjectInfo> tmiWires = GetSchmWire(innerSchm);
        var tmoWireCount = tmoWires.Count;
        var tmiWireCount = tmiWires.Count;

        // 두 핀의 도체 재질, CSA, Color를 비교.
        bool direction = false;
        // direction picks which side's wire is reported: with 1 wire on the outer pin and 2 on the
        // inner, direction is true and the inner wires are listed; with equal counts or more outer
        // wires, the outer wire is listed.
        if (tmoWireCount < tmiWireCount) direction = true;

        foreach (ObjectInfo opWire in tmoWires)
        {
          if (opWire.Schm == null) continue;
          if (opWire.Enty == null) continue;

          // 비교 대상 핀에 물린 도체.
          Wire opWireLib = _doc.FindWireLibrary(opWire.Enty);
          if (opWireLib == null) continue;

          string opMaterial = string.Empty;
          string opCsa = string.Empty;
          string opColorAbbreviation = string.Empty;

          // Each outer wire is compared with each inner wire, so two wires per side give four
          // tested pairs, and a wire that differs from any wire opposite it is flagged.
          foreach (ObjectInfo ipWire in tmiWires)
          {
            if (ipWire.Schm == null) continue;
            if (ipWire.Enty == null) continue;

            // 기준 핀에 물린 도체.
            Wire ipWireLib = _doc.FindWireLibrary(ipWire.Enty);
            if (ipWireLib == null) continue;

            // 비길 도체의 정보를 담을 문자열.
            string ipMaterial = string.Empty;
            string ipCsa = string.Empty;
            string ipColorAbbreviation = string.Empty;

            opMaterial = opWireLib.Material;
            // CSA is compared as text through ToString, alongside the colour abbreviation; a
            // difference in either flags the CSA/colour rule.
            opCsa = opWireLib.CrossSectionArea.ToString();
            opColorAbbreviation = opWireLib.Color.Abbreviation;

            ipMaterial = ipWireLib.Material;
            ipCsa = ipWireLib.CrossSectionArea.ToString();
            ipColorAbbreviation = ipWireLib.Color.Abbreviation;

            if (opMaterial != ipMaterial)
            {
              flagInlineWireMat = true;

              if (direction)
              {
                if (!wireMatDic.ContainsKey(ipWire.Enty.Id))
                {
                  ddiInlineDiffWireMat.Add(new DrcDetailInfo(_dgnId, ipWire.Schm.Id, ipWire.Enty.Id, ipWire.Enty.Name, _doc.Drm.InlineWireMaterial, ipWire.Enty.Type.ToString(), matKey));
                  matDiffDri.AddReference(_dgnId, ipWire.Schm, ipWire.Cvty, ipWire.Enty);
                  wireMatDic.Add(ipWire.Enty.Id, ipWire.Enty.Id);
                }
              }
              else
              {
                if (!wireMatDic.ContainsKey(opWire.Enty.Id))
                {
                  ddiInlineDiffWireMat.Add(new DrcDetailInfo(_dgnId, opWire.Schm.Id, opWire.Enty.Id, opWire.Enty.Name, _doc.Drm.InlineWireMaterial, opWire.Enty.Type.ToString(), matKey));
                  matDiffDri.AddReference(_dgnId, opWire.Schm, opWire.Cvty, opWire.Enty);
                  wireMatDic.Add(opWire.Enty.Id, opWire.Enty.Id);
                }
              }
            }

            if (opCsa != ipCsa || opColorAbbreviation != ipColorAbbreviation)
            {
              flagInlineWireColorCsa = true;

              if (direction)
              {
                if (!csaColorDic.ContainsKey(ipWire.Enty.Id))
                {
                  ddiInlineWireCsaColor.Add(new DrcDetailInfo(_dgnId, ipWire.Schm.Id, ipWire.Enty.Id, ipWire.Enty.Name, _doc.Drm.InlineWireColorCsa, ipWire.Enty.Type.ToString(), csaColorKey));
                  ckDiffDri.AddReference(_dgnId, ipWire.Schm, ipWire.Cvty, ipWire.Enty);
                  csaColorDic.Add(ipWire.Enty.Id, ipWire.Enty.Id);
                }
              }
              else
              {
                if (!csaColorDic.ContainsKey(opWire.Enty.Id))
                {
                  ddiInlineWireCsaColor.Add(new DrcDetailInfo(_dgnId, opWire.Schm.Id, opWire.Enty.Id, opWire.Enty.Name, _doc.Drm.InlineWireColorCsa, opWire.Enty.Type.ToString(), csaColorKey));
                  ckDiffDri.AddReference(_dgnId, opWire.Schm, opWire.Cvty, opWire.Enty);
                  csaColorDic.Add(opWire.Enty.Id, opWire.Enty.Id);
                }
              }
            }
            
          }
        }
      }

      // Each completed record takes the plug wire's own entity as Enty, which is what makes Do
      // report it.
      if (_checkList.Contains(DrcList.InlinePinToPin))
      {
        if (flagInlinePinToPin)
        {
          tmopDri.KeyID = pinKey;
          tmopDri.DgnId = _dgnId;
          tmopDri.Enty = oi.Enty;
          tmopDri.Msg = _doc.Drm.InlinePinToPin;
          if (!detailResultMap.ContainsKey(_doc.Drm.InlinePinToPin)) detailResultMap.Add(_doc.Drm.InlinePinToPin, new List<DrcDetailInfo>());

          detailResultMap[_doc.Drm.InlinePinToPin].AddRange(ddiInlinePinToPin);
        }
      }

      if (_checkList.Contains(DrcList.InlineWireColorCsa))
      {
        if (flagInlineWireColorCsa)
        {
          ckDiffDri.KeyID = csaColorKey;
          ckDiffDri.DgnId = _dgnId;
          ckDiffDri.Enty = oi.Enty;
          ckDiffDri.Msg = _doc.Drm.InlineWireColorCsa;
          if (!detailResultMap.ContainsKey(_doc.Drm.InlineWireColorCsa)) detailResultMap.Add(_doc.Drm.InlineWireColorCsa, new List<DrcDetailInfo>());

          detailResultMap[_doc.Drm.InlineWireColorCsa].AddRange(ddiInlineWireCsaColor);
        }
      }

      if (_checkList.Contains(DrcList.InlineWireMaterial))
      {
        if (flagInlineWireMat)
        {
          matDiffDri.KeyID = matKey;
          matDiffDri.DgnId = _dgnId;
          matDiffDri.Enty = oi.Enty;
          matDiffDri.Msg = _doc.Drm.InlineWireMaterial;
          if (!detailResultMap.ContainsKey(_doc.Drm.InlineWireMaterial)) detailResultMap.Add(_doc.Drm.InlineWireMaterial, new List<DrcDetailInfo>());

          detailResultMap[_doc.Drm.InlineWireMaterial].AddRange(ddiInlineDiffWireMat);
        }
      }
    }
    
    /// <summary>
    /// Runs two harness code rules for a wire. The setup rule, applied once per entity id through
    /// _completeMap, reports an empty code or any comma-separated code missing from
    /// HarnessMgr.Entities. The compare rule follows the wire's Link children through their glue
    /// points to each glued wire, the parent of the glued segment, applies the setup rule to it
    /// too, and compares its codes with this wire's, collecting mismatches on one record keyed by
    /// design id and entity id.
    /// </summary>
    private void CheckHarnessCode(List<DrcResultInfo> ris, Dictionary<string, List<DrcDetailInfo>> detailResultMap, ObjectInfo oi)
    {
      string pocHc = oi.Enty.HarnessCode;

      if (_checkList.Contains(DrcList.ConnWireHarnessSetUp))
      {
        // _completeMap is filled even when the setup rule finds nothing, so later visits skip the
        // entity; because the compare rule also records neighbours here, a wire first seen as a
        // neighbour is not examined again when it is processed itself.
        if (!_completeMap.ContainsKey(oi.Enty.Id))
        {
          if (string.IsNullOrEmpty(pocHc))
          {
            _notInputHarnesscodeRis.Add(oi.Enty.Id, new DrcResultInfo(_dgnId, oi.Schm, oi.Cvty, oi.Enty, _doc.Drm.NotInputHarnessCode));
          }
          else
          {
            bool harnessCodeCheck = true;
            string[] pocHnc = pocHc.Split(',');
            foreach (string value in pocHnc)
            {
              // One unknown code is enough: "A,X" is reported when only A exists in HarnessMgr.
              if (!_doc.HarnessMgr.Entities.ContainsKey(value)) harnessCodeCheck = false;
            }

            if (!harnessCodeCheck)
            {
              _notExistHarnesscodeRis.Add(oi.Enty.Id, new DrcResultInfo(_dgnId, oi.Schm, oi.Cvty, oi.Enty, _doc.Drm.NotExistHarnessCodeInProject));
            }
          }

          _completeMap.Add(oi.Enty.Id, oi.Enty.Name);
        }
      }

      // Without children there is nothing to compare, so no connection record is created.
      if (!oi.Schm.ExistChilds) return;

      string key = oi.DesignId + oi.Enty.Id; ; if (!_connWireRis.ContainsKey(key)) _connWireRis.Add(key, new DrcResultInfo());
      bool flag = false; List<DrcDetailInfo> ddi = new List<DrcDetailInfo>(); DrcResultInfo connWireDri = _connWireRis[key];

      foreach (string childKey in oi.Schm.ChildIds.Keys)
      {
        SchmConn childSchm = _sem.Find<SchmConn>(childKey);
        if (childSchm == null) continue;

        // Only Link children that have glue points lead to other wires.
        if (childSchm.Type != ConnectionType.Link) continue;
        if (childSchm.GluePoints.Count == 0) continue;

        foreach (GluePoint gp in childSchm.GluePoints)
        {
          foreach (GlueElement e in gp.Glueiers)
          {
            SchmConn seg_schm = _sem.Find<SchmConn>(e.SchemSegmentId);
            if (seg_schm == null) continue;

            // The glued segment's parent schematic is the other wire; its entity comes from the
            // shared manager when its connection is Shared, otherwise from _em.
            string parentId = seg_schm.ParentId;
            SchmConn parentSchm = _sem.Find<SchmConn>(parentId);
            if (parentSchm == null) continue;

            EntityConn parentCvty = _cem.Find<EntityConn>(parentSchm.EntityConnId);
            if (parentCvty == null) continue;

            EntityPack parentEnty = null;
            if (parentCvty.Shared)
            {
              if (_doc.SharedEntyMgr == null) continue;
              parentEnty = _doc.SharedEntyMgr.Find<EntityPack>(parentCvty.EntityId);
            }
            else parentEnty = _em.Find<EntityPack>(parentCvty.EntityId);

            if (parentEnty == null) continue;

            if (!_completeMap.ContainsKey(parentEnty.Id))
            {
              if (_checkList.Contains(DrcList.ConnWireHarnessSetUp))
              {
                if (string.IsNullOrEmpty(parentEnty.HarnessCode))
                {
                  _notInputHarnesscodeRis.Add(parentEnty.Id, new DrcResultInfo(_dgnId, parentSchm, parentCvty, parentEnty, _doc.Drm.NotInputHarnessCode));
                }
                else
                {
                  string[] parHc = parentEnty.HarnessCode.Split(',');
                  foreach (string value in parHc)
                  {
                    // Here the ContainsKey test stops a second unknown code from adding the same
                    // entity twice.
                    if (!_doc.HarnessMgr.Entities.ContainsKey(value) && !_notExistHarnesscodeRis.ContainsKey(parentEnty.Id))
                    {
                      _notExistHarnesscodeRis.Add(parentEnty.Id, new DrcResultInfo(_dgnId, parentSchm, parentCvty, parentEnty, _doc.Drm.NotExistHarnessCodeInProject));
                    }
                  }
                }
              }

              _completeMap.Add(parentEnty.Id, parentEnty.Name);
            }

            if (_checkList.Contains(DrcList.ConnWireHarnessCompare))
            {
              // When both codes are set, every code of the glued wire, with single-character codes
              // doubled as in the splice check, must be in this wire's set: a wire coded "A,B"
              // accepts a neighbour coded "BB" but not one coded "C".
              if (!string.IsNullOrEmpty(pocHc) && !string.IsNullOrEmpty(parentEnty.HarnessCode))
              {
                string[] pocHc1 = pocHc.Split(splitChar);
                string[] peHc1 = parentEnty.HarnessCode.Split(splitChar);

                _flag = true;
                Dictionary<string, string> pocHcDic = new Dictionary<string, string>();
                Dictionary<string, string> peHcDic = new Dictionary<string, string>();

                foreach (string hc in pocHc1)
                {
                  if (!pocHcDic.ContainsKey(hc)) pocHcDic.Add(hc, hc);

                  if (hc.Length == 1)
                  {
                    string key1 = hc + hc;
                    if (!pocHcDic.ContainsKey(key1)) pocHcDic.Add(key1, key1);
                  }
                }

                foreach (string hc in peHc1)
                {
                  if (!peHcDic.ContainsKey(hc)) peHcDic.Add(hc, hc);

                  if (hc.Length == 1)
                  {
                    string key1 = hc + hc;
                    if (!peHcDic.ContainsKey(key1)) peHcDic.Add(key1, key1);
                  }
                }

                foreach (string key1 in peHcDic.Keys)
                {
                  if (!pocHcDic.ContainsKey(key1)) _flag = false;
                }

                if (!_flag)
                {
                  flag = true;

                  // A mismatch always sets flag, but the glued wire is listed as a detail row and
                  // reference only when the child connection has a parent.
                  if (childSchm.ExistParent)
                  {
                    ddi.Add(new DrcDetailInfo(_dgnId, parentSchm.Id, parentEnty.Id, parentEnty.Name, _doc.Drm.ConnWireHarnessCompare, parentEnty.Type.ToString(), key));
                    connWireDri.AddReference(_dgnId, parentSchm, parentCvty, parentEnty);
                  }
                }
              }
              else
              {
                // If either code is empty, the two must be equal as strings: two empty codes pass,
                // while a null code against an empty string compares unequal and is reported.
                if (pocHc != parentEnty.HarnessCode)
                {
                  flag = true;

                  if (childSchm.ExistParent)
                  {
                    ddi.Add(new DrcDetailInfo(_dgnId, parentSchm.Id, parentEnty.Id, parentEnty.Name, _doc.Drm.ConnWireHarnessCompare, parentEnty.Type.ToString(), key));
                    connWireDri.AddReference(_dgnId, parentSchm, parentCvty, parentEnty);
                  }
                }
              }
            }
          }
        }
      }

      // The record takes this wire's entity and the compare message; when ExistParent kept every
      // mismatch out of the detail list, the record is still completed with no detail rows.
      if (flag)
      {
        connWireDri.KeyID = key;
        connWireDri.DgnId = _dgnId;
        connWireDri.Enty = oi.Enty;
        connWireDri.Msg = _doc.Drm.ConnWireHarnessCompare;
        if (!detailResultMap.ContainsKey(_doc.Drm.ConnWireHarnessCompare)) detailResultMap.Add(_doc.Drm.ConnWireHarnessCompare, new List<DrcDetailInfo>());
        detailResultMap[_doc.Drm.ConnWireHarnessCompare].AddRange(ddi);
      }
    }

    /// <summary>
    /// Collects the wires glued to the children of an object's schematic, keyed by entity id so
    /// each wire appears once and the first occurrence wins. A wire whose connection id equals the
    /// object's Cvty.ParentId is tagged MainCircuit and every other one BranchCircuit. Segments,
    /// parents, connections or entities that cannot be resolved are skipped, and an object without
    /// glued children yields an empty map.
    /// </summary>
    private Dictionary<string, Pair<EntityInfo, CircuitType>> GetWireMap(ObjectInfo oi)
    {
      Dictionary<string, Pair<EntityInfo, CircuitType>> map = new Dictionary<string, Pair<EntityInfo, CircuitType>>();

      foreach (string childKey in oi.Schm.ChildIds.Keys)
      {
        SchmConn childSchm = _sem.Find<SchmConn>(childKey);
        if (childSchm == null) continue;

        // Unlike CheckHarnessCode, children of every connection type are followed here, and a null
        // GluePoints list is skipped.
        if (childSchm.GluePoints == null) continue;
        if (childSchm.GluePoints.Count == 0) continue;

        foreach (GluePoint gp in childSchm.GluePoints)
        {
          foreach (GlueElement e in gp.Glueiers)
          {
            SchmConn seg_schm = _sem.Find<SchmConn>(e.SchemSegmentId);
            if (seg_schm == null) continue;

            SchmConn parentSchm = _sem.Find<SchmConn>(seg_schm.ParentId);
            if (parentSchm == null) continue;

            EntityConn parentCvty = _cem.Find<EntityConn>(parentSchm.EntityConnId);
            if (parentCvty == null) continue;

            EntityPack parentEnty = null;
            if (parentCvty.Shared)
            {
              if (_doc.SharedEntyMgr == null) continue;
              parentEnty = _doc.SharedEntyMgr.Find<EntityPack>(parentCvty.EntityId);
            }
            else parentEnty = _em.Find<EntityPack>(parentCvty.EntityId);

            if (parentEnty == null) continue;

            if (map.ContainsKey(parentEnty.Id)) continue;

            CircuitType ct = CircuitType.BranchCircuit;
            if (oi.Cvty.ParentId == parentCvty.Id) ct = CircuitType.MainCircuit;

            EntityInfo ei = new EntityInfo()
            {
              Schm = parentSchm,
              Cvty = parentCvty,
              Enty = parentEnty
            };

            map.Add(parentEnty.Id, new Pair<EntityInfo, CircuitType>() { FirstItem = ei, SecondItem = ct });
          }
        }
      }

      return map;
    }

    #endregion
  }
}
