/*
 * Builds a wire list report from every schematic wire entry in the document and shows it in one of
 * two grid panels. Do runs on a BackgroundWorker and calls ExecuteWireList, which calls
 * CreateWireList. For each wire, GetWireInfo reads its attributes and SetWireMatchInfo records its
 * end contacts in _wireContactMap as a side effect. SetWireContactInfos then fills the from/to
 * ends into the rows, and ConvertMap regroups the rows by harness code. Create and CreateCustom
 * read the resulting maps, so they are meant to be called after Do.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Report.Error;
using CircuitDesignPackage.Report.Gui;
using LocalizationPackage;
#endregion

namespace CircuitDesignPresentor.Gui.Report.PlugIn.PlugInStandardReport.Execute.Logic
{
    public class ReportWireList : AboveReport
    {
        Dictionary<string, List<ErrorWireInfo>> _errorMap;
        private Dictionary<string, List<ObjectModel>> _wireMapPerDesign;

        /// <summary>
        /// Wire entity id to the contacts found for that wire's schematic matches. SetWireMatchInfo
        /// fills it during the CreateWireList loop, and SetWireContactInfos reads it afterwards. It
        /// is never cleared in this class.
        /// </summary>
        private Dictionary<string, List<WireContactInfo>> _wireContactMap;
        /// <summary>
        /// Final result of ExecuteWireList, keyed by mapped harness code with each list sorted by
        /// wire name. It is null when no wire produced a row, and Create and CreateCustom treat
        /// that as "nothing to show".
        /// </summary>
        private Dictionary<string, List<WireData>> _harnessCodeToWireListMap;
        /// <summary>
        /// Wire entity id to a single row that keeps the wire's full, unsplit harness code string
        /// (for example "A, B"). Both panels receive it alongside the per-code map.
        /// </summary>
        private Dictionary<string, List<WireData>> _totalWireListMap;
        /// <summary>
        /// Running progress percentage sent to the worker while wires are processed; the wire loop
        /// can raise it by at most about 80.
        /// </summary>
        private int _totalProgress;
        public ReportWireList(ReportDocument doc)
            : base(doc)
        {
            _wireContactMap = new Dictionary<string, List<WireContactInfo>>();
            _wireMapPerDesign = new Dictionary<string, List<ObjectModel>>();
            _errorMap = new Dictionary<string, List<ErrorWireInfo>>();
            _totalWireListMap = new Dictionary<string, List<WireData>>();
            _totalProgress = 0;
        }
        /// <summary>
        /// Runs the report work; the BackgroundWorker passed as sender is stored in Worker so the
        /// helper methods can report progress. Empty string means success. On no result, e.Cancel
        /// is set and the wire list caption is returned instead.
        /// </summary>
        public override string Do(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            var backWorker = sender as System.ComponentModel.BackgroundWorker;
            Worker = backWorker;

            // Builds the per-harness-code map, which also fills _totalWireListMap and
            // _wireContactMap as side effects.
            _harnessCodeToWireListMap = ExecuteWireList();
            if (_harnessCodeToWireListMap != null)
            {

                foreach (var harnessCode in _harnessCodeToWireListMap.Keys)
                {
                    // Only harness codes not yet present in the base class's _wireListMap are
                    // added, so an existing entry for a code is kept as it is. Each row is added
                    // as a new WireData built from the row.
                    if (!this._wireListMap.ContainsKey(harnessCode))
                    {
                        _wireListMap.Add(harnessCode, new List<WireData>());
                        foreach (var wire in _harnessCodeToWireListMap[harnessCode])
                        {
                            var wireData = new WireData(wire);
                            _wireListMap[harnessCode].Add(wireData);
                        }
                    }
                }
            }

            // A null result means no wire row was built at all, which includes a document without
            // wire entries.
            if (_harnessCodeToWireListMap == null)
            {
                e.Cancel = true;
                return _doc._lcz.GetCaption(MenuStrings.Statistics_wireList);
            }
            return string.Empty;
        }
        /// <summary>
        /// Returns the plain wire list panel over both maps, or null when Do found nothing, tagged
        /// with the wire list caption.
        /// </summary>
        public override XtraUserControl Create()
        {
            if (_harnessCodeToWireListMap == null)
                return null;

            var ctlPnlWireList = new ReportResult.Gui.PnlWireList(_harnessCodeToWireListMap, _totalWireListMap, _doc, false)
            {
                Tag = _doc._lcz.GetCaption(MenuStrings.Statistics_wireList)
            };

            return ctlPnlWireList;
        }
        /// <summary>
        /// Adds the variant panel that includes device columns, tagged with its own caption.
        /// Nothing is added when Do found nothing.
        /// </summary>
        public override void CreateCustom(List<XtraUserControl> ucs)
        {
            if (_harnessCodeToWireListMap == null)
                return;

            var ctlPnlWireList = new ReportResult.Gui.PnlWireListWithDevice(_harnessCodeToWireListMap, _totalWireListMap, _doc, false);
            ctlPnlWireList.Tag = _doc._lcz.GetCaption(MenuStrings.Query_wireListWithDevice);
            ucs.Add(ctlPnlWireList);
        }
        #region 와이어 리스트 작성
        #region 와이어 리스트 작성 과정
        /// <summary>
        /// 와이어 리스트 작성 실행
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, List<WireData>> ExecuteWireList()
        {
            // Progress starts at 0, CreateWireList adds up to about 80, and 100 is reported only
            // when there is a result to return.
            var rptProgress = 0;
            if (Worker != null)
            {
                Worker.ReportProgress(rptProgress);
            }
            // Rows here are keyed by wire entity id. The contact data is already merged into them
            // when this returns.
            var wireListMapPerHarnessCode = CreateWireList();

            // An empty map returns null rather than an empty dictionary, which makes Do cancel.
            if (wireListMapPerHarnessCode.Count != 0)
            {
                Dictionary<string, List<WireData>> wireListMap = ConvertMap(wireListMapPerHarnessCode);
                if (Worker != null)
                    Worker.ReportProgress(100);
                return wireListMap;
            }


            return null;
        }
        /// <summary>
        /// 와이어 오브젝트 모데을 모든 디자인을 대상으로 하여 와이어 리스트를 작성한다.
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, List<WireData>> CreateWireList()
        {
            // Keyed by wire entity id, not by the WireSchmMap key. Several schematic entries for
            // the same wire entity therefore share one list.
            var wiresMapPerWireId = new Dictionary<string, List<WireData>>();
            var separators = new[] { ' ', ',', '/' };
            // Each entry's share of 80 percent. For example, 200 entries give 0.4 per entry.
            var wireQty = 1 / (double)_doc.WireSchmMap.Count * 80;
            double rptGap = 0;
            double additionalGap = 0;
            foreach (var pair in _doc.WireSchmMap)
            {
                if (pair.Value == null)
                    continue;
                // Entries that fail the base-class checks, that lack an entity, or for which
                // GetWireInfo returns null are skipped. Because continue jumps past the progress
                // step below, skipped entries add no progress.
                if (CheckDB(pair.Value) == false)
                    continue;
                if (CheckModel(pair.Value, EntityType.WIRE) == false)
                    continue;
                var dgnDb = _doc.DesignMap[pair.Value.designId];

                // Both manager ids come from the entry's design and are resolved through ModelMap.
                // They are needed so GetWireInfo can find the wire's parent connection and its
                // entity.
                var connIdCurDgn = _doc.DesignMap[dgnDb.Id].EntityConnMgrId;
                var entyIdCurDgn = _doc.DesignMap[dgnDb.Id].EntityMgrId;
                var cvtyMgrCurDgn = _doc.ModelMap[connIdCurDgn];
                var entyMgrCurDgn = _doc.ModelMap[entyIdCurDgn];

                if (pair.Value.enty == null)
                    continue;

                // Besides building the row, this records the wire's contacts in _wireContactMap,
                // but only when every check in GetWireInfo has passed.
                var wInfo = GetWireInfo(pair.Value, cvtyMgrCurDgn, entyMgrCurDgn);
                if (wInfo == null)
                    continue;

                var enty = pair.Value.enty;
                // A harness code can list several codes separated by space, comma or slash.
                // Empty entries are dropped, so "A, B" yields "A" and "B", and each becomes its
                // own row. A code with no entries still gives one blank row.
                var hcs = enty.HarnessCode.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                if (hcs.Length == 0)
                    hcs = new[] { string.Empty };
                foreach (var hc in hcs)
                {
                    // Each code gets its own copy of the wire info, so rows for one wire can
                    // differ in HARN and are later filled separately.
                    var wdDup = new WireData(wInfo);
                    wdDup.HARN = hc;

                    List<WireData> wiresPerEntyId;
                    if (wiresMapPerWireId.ContainsKey(enty.Id))
                    {
                        wiresPerEntyId = wiresMapPerWireId[enty.Id];
                        // A wire entity gets at most one row per harness code. "A/A", or the same
                        // entity reached from two schematic entries with the same code, yields a
                        // single row.
                        if (wiresPerEntyId.Any(c => c.HARN == wdDup.HARN))
                            continue;

                        wiresMapPerWireId[enty.Id].Add(wdDup);
                    }
                    else
                    {
                        wiresMapPerWireId.Add(enty.Id, new List<WireData>() { wdDup });
                    }

                    // Only the first row seen for an entity is copied here, with HARN reset to the
                    // raw HarnessCode, so this map holds exactly one row per wire.
                    if (!_totalWireListMap.ContainsKey(enty.Id))
                    {
                        var totalWireData = new WireData(wdDup);
                        totalWireData.HARN = enty.HarnessCode;
                        _totalWireListMap.Add(enty.Id, new List<WireData>() { totalWireData });
                    }

                }


                // Progress is reported in whole percents with the fraction carried over. With 0.4
                // per entry: 0.4, 0.8, 1.2 reports 1 and carries 0.2; then 0.6, 1.0 (not above 1),
                // 1.4 reports 1 and carries 0.4.
                rptGap += wireQty + additionalGap;
                additionalGap = 0;
                if (rptGap > 1)
                {
                    additionalGap = rptGap - (int)rptGap;
                    _totalProgress += (int)rptGap;
                    if (Worker != null)
                        Worker.ReportProgress(_totalProgress);
                    rptGap = 0;
                }
            }
            // Runs only after the loop because _wireContactMap is filled during it by GetWireInfo.
            SetWireContactInfos(wiresMapPerWireId);
            return wiresMapPerWireId;
        }

        /// <summary>
        /// 와이어 컨택 인포를 설정한다.
        /// </summary>
        /// <param name="wiresMap"></param>
        private void SetWireContactInfos(Dictionary<string, List<WireData>> wiresMap)
        {

            foreach (var wireId in _wireContactMap.Keys)
            {
                // Only wires that have both contacts and rows are filled. Contact lists for other
                // ids are ignored.
                if (wiresMap.ContainsKey(wireId) == false || _wireContactMap.ContainsKey(wireId) == false)
                    continue;

                var wireDatas = wiresMap[wireId];
                var wireContactInfos = _wireContactMap[wireId];
                // Contacts with a name come first in name order, and unnamed ones go last.
                // Contacts whose lookups failed in SetWireMatchInfo keep the empty name from
                // GetWci, so they never take the from or to position ahead of a named one.
                wireContactInfos = wireContactInfos.OrderBy(c => string.IsNullOrEmpty(c.NameForSorted)).ThenBy(c => c.NameForSorted).ToList();
                var validContactCount = 0;
                // Only named contacts count, so failed lookups do not inflate the count.
                foreach (var wireContactInfo in wireContactInfos)
                {
                    if (string.IsNullOrEmpty(wireContactInfo.NameForSorted))
                        continue;
                    validContactCount++;
                }

                // A wire with three or more named contacts is reported as an error against the
                // wire, using the first contact's design. The rows are still filled from the first
                // two contacts.
                if (validContactCount > 2)
                {
                    var wireContactInfo = wireContactInfos.First();
                    _eas[EntityType.WIRE].Add(wireContactInfo.DesignDB.Name, wireContactInfo.DesignDB.Id,
                        string.Empty, wireContactInfo.WireEnty.Id, wireContactInfo.WireEnty.Name, (int)EntityType.WIRE,
                        _doc._lcz.GetCaption(MenuStrings.Error_ThreeOrMoreConnected));
                }

                // The first sorted contact fills the FROM fields and the second fills the TO
                // fields of every row of this wire. For example, names "X2", "", "X1" sort to
                // "X1", "X2", "", so X1 is FROM and X2 is TO. Any further contacts are not
                // written.
                foreach (var wireData in wireDatas)
                {
                    if (wireContactInfos.IsValidIndex(0))
                    {
                        if (wireContactInfos[0].ParentEnty != null)
                        {
                            var parentEnty = (wireContactInfos[0].ParentEnty as PinContainerEntity);
                            if (parentEnty != null)
                            {
                                wireData.FROM_CONNECTOR = parentEnty.Name;
                                wireData.FROM_CONN_LIBID = parentEnty.LibraryId;

                                // A device pin box gives "CS", followed by the device name in
                                // brackets when the device entity is a WireEntity. A connector
                                // gives "SP". Any other subtype leaves FROM_TYPE as it was.
                                if (parentEnty.SubType == EntitySubType.DevicePinBox)
                                {
                                    var devName = string.Empty;
                                    var wireEnty = wireContactInfos[0].DeviceEnty as WireEntity;
                                    if (wireEnty != null)
                                        devName = "[" + wireEnty.Name + "]";

                                    wireData.FROM_TYPE = "CS" + devName;
                                }

                                if (parentEnty.SubType == EntitySubType.Connector)
                                    wireData.FROM_TYPE = "SP";

                            }
                        }

                        // The pin entity supplies the pin name and its plate code (T1); the device
                        // and device pin names are written only when those entities are
                        // EntityPack.
                        if (wireContactInfos[0].PinEnty != null)
                        {
                            var pinEnty = wireContactInfos[0].PinEnty as PinEntity;
                            if (pinEnty != null)
                            {
                                wireData.PIN_ID1 = pinEnty.Name;
                                wireData.T1 = pinEnty.PlateCode;
                            }

                        }
                        if (wireContactInfos[0].DeviceEnty != null)
                        {
                            var p = wireContactInfos[0].DeviceEnty as EntityPack;
                            if (p != null)
                                wireData.FROM_DEVICE = p.Name;
                        }
                        if (wireContactInfos[0].DevicePinEnty != null)
                        {
                            var p = wireContactInfos[0].DevicePinEnty as EntityPack;
                            if (p != null)
                                wireData.DEV_PIN_ID1 = p.Name;
                        }
                    }

                    // The same mapping for the second contact, written into the TO fields,
                    // PIN_ID2, T2 and DEV_PIN_ID2.
                    if (wireContactInfos.IsValidIndex(1))
                    {
                        if (wireContactInfos[1].ParentEnty != null)
                        {
                            var parentEnty = wireContactInfos[1].ParentEnty as PinContainerEntity;
                            if (parentEnty != null)
                            {
                                wireData.TO_CONNECTOR = parentEnty.Name;
                                wireData.TO_CONN_LIBID = parentEnty.LibraryId;

                                if (parentEnty.SubType == EntitySubType.DevicePinBox)
                                {
                                    var devName = string.Empty;
                                    var wireEnty = wireContactInfos[1].DeviceEnty as WireEntity;
                                    if (wireEnty != null)
                                        devName = "[" + wireEnty.Name + "]";

                                    wireData.TO_TYPE = "CS" + devName;
                                }
                                if (parentEnty.SubType == EntitySubType.Connector)
                                    wireData.TO_TYPE = "SP";

                            }
                        }

                        if (wireContactInfos[1].PinEnty != null)
                        {
                            var pinEnty = wireContactInfos[1].PinEnty as PinEntity;
                            if (pinEnty != null)
                            {
                                wireData.PIN_ID2 = pinEnty.Name;
                                wireData.T2 = pinEnty.PlateCode;
                            }

                        }
                        if (wireContactInfos[1].DeviceEnty != null)
                        {
                            var p = wireContactInfos[1].DeviceEnty as EntityPack;
                            if (p != null)
                                wireData.TO_DEVICE = p.Name;
                        }

                        if (wireContactInfos[1].DevicePinEnty != null)
                        {
                            var p = wireContactInfos[1].DevicePinEnty as EntityPack;
                            if (p != null)
                                wireData.DEV_PIN_ID2 = p.Name;
                        }
                    }

                }
                // The one full-harness-code row of the wire receives the same from/to values, so
                // both panels show the same endpoints.
                if (_totalWireListMap.ContainsKey(wireId))
                {
                    var wireDatasTotal = _totalWireListMap[wireId];
                    foreach (var wireData in wireDatasTotal)
                    {
                        if (wireContactInfos.IsValidIndex(0))
                        {
                            if (wireContactInfos[0].ParentEnty != null)
                            {
                                var parentEnty = (wireContactInfos[0].ParentEnty as PinContainerEntity);
                                if (parentEnty != null)
                                {
                                    wireData.FROM_CONNECTOR = parentEnty.Name;
                                    wireData.FROM_CONN_LIBID = parentEnty.LibraryId;

                                    if (parentEnty.SubType == EntitySubType.DevicePinBox)
                                    {
                                        var devName = string.Empty;
                                        var wireEnty = wireContactInfos[0].DeviceEnty as WireEntity;
                                        if (wireEnty != null)
                                            devName = "[" + wireEnty.Name + "]";

                                        wireData.FROM_TYPE = "CS" + devName;
                                    }

                                    if (parentEnty.SubType == EntitySubType.Connector)
                                        wireData.FROM_TYPE = "SP";

                                }
                            }

                            if (wireContactInfos[0].PinEnty != null)
                            {
                                var pinEnty = wireContactInfos[0].PinEnty as PinEntity;
                                if (pinEnty != null)
                                {
                                    wireData.PIN_ID1 = pinEnty.Name;
                                    wireData.T1 = pinEnty.PlateCode;
                                }

                            }
                            if (wireContactInfos[0].DeviceEnty != null)
                            {
                                var p = wireContactInfos[0].DeviceEnty as EntityPack;
                                if (p != null)
                                    wireData.FROM_DEVICE = p.Name;

                            }
                            if (wireContactInfos[0].DevicePinEnty != null)
                            {
                                var p = wireContactInfos[0].DevicePinEnty as EntityPack;
                                if (p != null)
                                    wireData.DEV_PIN_ID1 = p.Name;

                            }
                        }

                        if (wireContactInfos.IsValidIndex(1))
                        {
                            if (wireContactInfos[1].ParentEnty != null)
                            {
                                var parentEnty = wireContactInfos[1].ParentEnty as PinContainerEntity;
                                if (parentEnty != null)
                                {
                                    wireData.TO_CONNECTOR = parentEnty.Name;
                                    wireData.TO_CONN_LIBID = parentEnty.LibraryId;

                                    if (parentEnty.SubType == EntitySubType.DevicePinBox)
                                    {
                                        var devName = string.Empty;
                                        var wireEnty = wireContactInfos[1].DeviceEnty as WireEntity;
                                        if (wireEnty != null)
                                            devName = "[" + wireEnty.Name + "]";

                                        wireData.TO_TYPE = "CS" + devName;
                                    }
                                    if (parentEnty.SubType == EntitySubType.Connector)
                                        wireData.TO_TYPE = "SP";

                                }
                            }

                            if (wireContactInfos[1].PinEnty != null)
                            {
                                var pinEnty = wireContactInfos[1].PinEnty as PinEntity;
                                if (pinEnty != null)
                                {
                                    wireData.PIN_ID2 = pinEnty.Name;
                                    wireData.T2 = pinEnty.PlateCode;
                                }

                            }
                            if (wireContactInfos[1].DeviceEnty != null)
                            {
                                var p = wireContactInfos[1].DeviceEnty as EntityPack;
                                if (p != null)
                                    wireData.TO_DEVICE = p.Name;

                            }
                            if (wireContactInfos[1].DevicePinEnty != null)
                            {
                                var p = wireContactInfos[1].DevicePinEnty as EntityPack;
                                if (p != null)
                                    wireData.DEV_PIN_ID2 = p.Name;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 스키 와이어, 커넥티비티 와이어, 엔티티 와이어 정보를 담는 오브젝트의 정보를 사용해 와이어 정보를 작성한다.
        /// </summary>
        /// <param name="cod"></param>
        /// <param name="cvtyMgr"></param>
        /// <param name="entyMgr"></param>
        private WireInfo GetWireInfo(ObjectDocument cod, EntityManager cvtyMgr, EntityManager entyMgr)
        {
            // A null is returned whenever any part is missing (schematic, connectivity, entity, a
            // non-WireEntity or an unresolved parent connection). The caller then skips the wire
            // and records no contacts for it.
            if (cod == null)
                return null;
            if (cod.schm == null)
                return null;
            if (cod.cvty == null)
                return null;
            if (cod.enty == null)
                return null;

            var wInfo = new WireInfo();
            var sc = cod.schm;
            var cc = cod.cvty;
            var ec = cod.enty as WireEntity;
            if (ec == null)
                return null;
            var dgnDb = _doc.DesignMap[cod.designId];
            // Most recent basic data for this wire from the base class. When it is null, COL, MAT,
            // SQUA and AWG are left unset.
            var mData = MostRecentBasicData(ec, ReportType.WIRE);
            wInfo.DesignId = cod.designId;
            wInfo.Id = ec.Id;
            wInfo.WIRE = ec.Name;
            EntityPack coreEnty = null;
            // When the connectivity object has a parent, that parent's entity is looked up in the
            // shared entity manager for SHARED connections, otherwise in the design's own entity
            // manager. A parent id that cannot be resolved drops the wire.
            if (!string.IsNullOrEmpty(cc.ParentId))
            {
                var ccParent = cvtyMgr.Find<EntityConn>(cc.ParentId);
                if (ccParent == null)
                    return null;
                if (ccParent.EntityChar == EntityCharacter.SHARED)
                    coreEnty = _doc.SharedEntyMgr.Find<EntityPack>(ccParent.EntityId);
                else
                    coreEnty = entyMgr.Find<EntityPack>(ccParent.EntityId);
            }
            // Dummy is split on '/' and its fourth segment becomes the option.
            var hcs = ec.Dummy.Split(new[] { '/' });
            if (mData != null)
            {
                wInfo.COL = mData.EtcData.Color;
                var opt = mData.EtcData.Color;
                // The core entity's name, when one was found, replaces the material from the basic
                // data.
                wInfo.MAT = (coreEnty == null ? mData.EtcData.Material : coreEnty.Name);
                wInfo.SQUA = mData.PhysicalData.CSA.ToString();
                wInfo.AWG = mData.PhysicalData.AWG;


            }
            // For example, "a/b/c/X" gives OPT "[X]". With fewer than four segments, or an empty
            // fourth one, OPT stays empty and no brackets are added.
            wInfo.OPT = hcs.IsValidIndex(3) ? wInfo.OPT = hcs[3] : string.Empty;
            if (!string.IsNullOrEmpty(wInfo.OPT))
                wInfo.OPT = "[" + wInfo.OPT + "]";
            // Called last so that contacts are recorded only for wires that return a row.
            SetWireMatchInfo(cod);
            return wInfo;
        }
        //와이어 핀과 디바이스 핀 등 와이어 모델에서 참조하는 모델을 설정한다.
        private void SetWireMatchInfo(ObjectDocument cod)
        {
            // Three managers of the wire's design are resolved: schematic connections,
            // connectivity connections and entities. Each lookup chain below moves through them in
            // that order.
            var dgnDb = _doc.DesignMap[cod.designId];
            var connIdCurDgn = _doc.DesignMap[dgnDb.Id].SchematicConnMgrId;
            var connIdCurDgnForCvty = _doc.DesignMap[dgnDb.Id].EntityConnMgrId;
            var entyIdCurDgn = _doc.DesignMap[dgnDb.Id].EntityMgrId;

            var connMgrCurDgn = _doc.ModelMap[connIdCurDgn];
            var cvtyMgrCurDgn = _doc.ModelMap[connIdCurDgnForCvty];
            var entyMgrCurDgn = _doc.ModelMap[entyIdCurDgn];

            var sc = cod.schm;
            var wireEnty = cod.enty;
            // Each non-empty match id on the schematic wire is treated as one end contact.
            if (sc.ExistMatchs)
            {
                foreach (var schmConnId in sc.MatchIds.Keys)
                {
                    if (string.IsNullOrEmpty(schmConnId))
                    {
                        continue;
                    }

                    // The contact is added to the map before any lookup. If a lookup below fails
                    // and the loop continues, the contact remains with only design, wire and an
                    // empty sort name.
                    var wContactInfo = GetWci(dgnDb, sc, wireEnty);
                    if (_wireContactMap.ContainsKey(wireEnty.Id))
                        _wireContactMap[wireEnty.Id].Add(wContactInfo);
                    else
                        _wireContactMap.Add(wireEnty.Id, new List<WireContactInfo>() { wContactInfo });

                    // Each failed step logs two errors, one from the schematic side and one
                    // InvalidConnection naming the layer where the chain broke, and then moves to
                    // the next match. Steps are checked in order: schematic connection, its
                    // connectivity connection, then the pin entity.
                    var scConn = connMgrCurDgn.Find<SchmConn>(schmConnId);
                    if (scConn == null)
                    {
                        _eas[EntityType.WIRE_CONN].Add(dgnDb.Name, dgnDb.Id, schmConnId, string.Empty,
                            wireEnty.Name, (int)EntityType.WIRE_CONN, ReportMsg.Msg(EntityType.WIRE_CONN, ErrType.NotExistSchmConnn, DbType.Schematic));
                        _eas[EntityType.WIRE_CONN].Add(dgnDb.Name, schmConnId, wireEnty.Name, ErrType.InvalidConnection, ReportMsg.Msg(EntityType.WIRE_CONN, ErrType.InvalidConnection, DbType.Connectivity));
                        continue;
                    }

                    var cvtyConn = cvtyMgrCurDgn.Find<EntityConn>(scConn.EntityConnId);
                    if (cvtyConn == null)
                    {
                        _eas[EntityType.WIRE_CONN].Add(dgnDb.Name, dgnDb.Id, scConn.Id, string.Empty,
                            wireEnty.Name, (int)EntityType.WIRE_CONN, ReportMsg.Msg(EntityType.WIRE_CONN, ErrType.NotExistCvtyConn, DbType.Schematic));
                        _eas[EntityType.WIRE_CONN].Add(dgnDb.Name, scConn, wireEnty.Name, ErrType.InvalidConnection, ReportMsg.Msg(EntityType.WIRE_CONN, ErrType.InvalidConnection, DbType.Entity));
                        continue;
                    }

                    // SHARED connections resolve in the document's shared entity manager, others
                    // in the design's entity manager. A missing id gives null rather than an
                    // exception.
                    var chkCoreEnty = cvtyConn.EntityChar != EntityCharacter.SHARED ? (entyMgrCurDgn.Entities.ContainsKey(cvtyConn.EntityId) ? entyMgrCurDgn.Find<EntityPack>(cvtyConn.EntityId) : null)
                        : (_doc.SharedEntyMgr.Entities.ContainsKey(cvtyConn.EntityId) ? _doc.SharedEntyMgr.Entities[cvtyConn.EntityId] : null);
                    if (chkCoreEnty == null)
                    {
                        _eas[EntityType.WIRE_CONN].Add(dgnDb.Name, dgnDb.Id, scConn.Id, cvtyConn.EntityId,
                            wireEnty.Name, (int)EntityType.WIRE_CONN, ReportMsg.Msg(EntityType.WIRE_CONN, ErrType.NotExistCoreEnty, DbType.Schematic));
                        _eas[EntityType.WIRE_CONN].Add(dgnDb.Name, scConn, wireEnty.Name, ErrType.InvalidConnection, ReportMsg.Msg(EntityType.WIRE_CONN, ErrType.InvalidConnection, DbType.Library));
                        continue;
                    }
                    // The parent of the matched schematic connection is the head or ground that
                    // holds the pin. It goes through the same three lookups, with errors logged
                    // under HEAD.
                    var scHeadOrGnd = connMgrCurDgn.Find<SchmConn>(scConn.ParentId);
                    if (scHeadOrGnd == null)
                    {
                        _eas[EntityType.HEAD].Add(dgnDb.Name, dgnDb.Id, scConn.ParentId,
                            string.Empty, string.Empty, (int)EntityType.HEAD, ReportMsg.Msg(EntityType.HEAD, ErrType.NotExistSchmConnn, DbType.Schematic));
                        _eas[EntityType.HEAD].Add(dgnDb.Name, scConn.ParentId, wireEnty.Name, ErrType.InvalidConnection, ReportMsg.Msg(EntityType.HEAD, ErrType.InvalidConnection, DbType.Connectivity));
                        continue;
                    }

                    var cvtyHeadOrGnd = cvtyMgrCurDgn.Find<EntityConn>(scHeadOrGnd.EntityConnId);
                    if (cvtyHeadOrGnd == null)
                    {
                        _eas[EntityType.HEAD].Add(dgnDb.Name, dgnDb.Id, scHeadOrGnd.Id,
                            string.Empty, string.Empty, (int)EntityType.HEAD, ReportMsg.Msg(EntityType.HEAD, ErrType.NotExistCvtyConn, DbType.Schematic));
                        _eas[EntityType.HEAD].Add(dgnDb.Name, scHeadOrGnd, wireEnty.Name, ErrType.InvalidConnection, ReportMsg.Msg(EntityType.HEAD, ErrType.InvalidConnection, DbType.Entity));
                        continue;
                    }

                    var chkHeadOrGndEnty = cvtyHeadOrGnd.EntityChar != EntityCharacter.SHARED ? (entyMgrCurDgn.Entities.ContainsKey(cvtyHeadOrGnd.EntityId) ? entyMgrCurDgn.Find<EntityPack>(cvtyHeadOrGnd.EntityId) : null)
                        : (_doc.SharedEntyMgr.Entities.ContainsKey(cvtyHeadOrGnd.EntityId) ? _doc.SharedEntyMgr.Entities[cvtyHeadOrGnd.EntityId] : null);

                    if (chkHeadOrGndEnty == null)
                    {
                        _eas[EntityType.HEAD].Add(dgnDb.Name, dgnDb.Id, scHeadOrGnd.Id, cvtyHeadOrGnd.EntityId, string.Empty,
                            (int)EntityType.HEAD, ReportMsg.Msg(EntityType.HEAD, ErrType.NotExistCoreEnty, DbType.Schematic));
                        _eas[EntityType.HEAD].Add(dgnDb.Name, scHeadOrGnd, wireEnty.Name, ErrType.InvalidConnection, ReportMsg.Msg(EntityType.HEAD, ErrType.InvalidConnection, DbType.Library));
                        continue;
                    }
                    // The contact type starts as the head or ground's own schematic type. Device
                    // and device pin stay null unless found below.
                    ICircuitEntity chkDeviceEntity = null;
                    ICircuitEntity chkDevicePinEntity = null;
                    EntityType chkParentEntityType = (EntityType)scHeadOrGnd.Type;
                    // A head with a connectivity parent belongs to a device, and the parent's
                    // entity becomes DeviceEnty.
                    if (cvtyHeadOrGnd.ExistParent)
                    {
                        var cvtyParent = cvtyMgrCurDgn.Find<EntityConn>(cvtyHeadOrGnd.ParentId);
                        if (cvtyParent != null)
                        {
                            chkDeviceEntity = cvtyParent.EntityChar != EntityCharacter.SHARED ? (entyMgrCurDgn.Entities.ContainsKey(cvtyParent.EntityId) ? entyMgrCurDgn.Find<EntityPack>(cvtyParent.EntityId) : null)
                                : (_doc.SharedEntyMgr.Entities.ContainsKey(cvtyParent.EntityId) ? _doc.SharedEntyMgr.Entities[cvtyParent.EntityId] : null);

                        }

                        if (cvtyConn.ExistInnerMatchs)
                        {

                            // The device pin comes from the first inner match of the pin's
                            // connectivity connection only. Other inner matches are not used.
                            var innerMatchId = cvtyConn.InnerMatchIds.Keys.First();
                            var matchConn = cvtyMgrCurDgn.Find<EntityConn>(innerMatchId);
                            if (matchConn != null)
                                chkDevicePinEntity = matchConn.EntityChar == EntityCharacter.SHARED ? (_doc.SharedEntyMgr.Entities.ContainsKey(matchConn.EntityId) ? _doc.SharedEntyMgr.Entities[matchConn.EntityId] : null)
                                : (entyMgrCurDgn.Entities.ContainsKey(matchConn.EntityId) ? entyMgrCurDgn.Find<EntityPack>(matchConn.EntityId) : null);
                        }
                    }
                    else if (cvtyHeadOrGnd.ExistMatchs)
                    {
                        // A head with no parent but with matches of its own is typed TP_WIRE
                        // instead.
                        chkParentEntityType = EntityType.TP_WIRE;
                    }
                    // The head or ground becomes ParentEnty, which decides the connector name and
                    // the "CS"/"SP" type later. The matched pin becomes PinEnty.
                    wContactInfo.ParentEnty = chkHeadOrGndEnty;
                    wContactInfo.PinEnty = chkCoreEnty;
                    wContactInfo.DeviceEnty = chkDeviceEntity;
                    wContactInfo.DevicePinEnty = chkDevicePinEntity;
                    // Only an EntityPack head supplies a sort name. Otherwise the name stays
                    // empty, which puts the contact last and excludes it from the three-or-more
                    // check.
                    wContactInfo.NameForSorted = chkHeadOrGndEnty is EntityPack ? (chkHeadOrGndEnty as EntityPack).Name : string.Empty;
                    wContactInfo.Type = chkParentEntityType;
                }
            }
        }
        #endregion
        /// <summary>
        /// Starts a contact with only the design, schematic wire and wire entity set and an empty
        /// sort name. SetWireMatchInfo fills the rest when its lookups succeed.
        /// </summary>
        private WireContactInfo GetWci(DesignDB dgnDb, SchmConn schm, EntityPack enty)
        {
            var cInfo = new WireContactInfo()
            {
                DesignDB = dgnDb,
                WireSchm = schm,
                WireEnty = enty,
                NameForSorted = string.Empty
            };
            return cInfo;
        }
        #endregion
        //와이어 리스트맵의 키인 hc(하니스코드)가 매핑 테이블을 통헤 변경될 수 있음.
        private Dictionary<string, List<WireData>> ConvertMap(Dictionary<string, List<WireData>> wlph)
        {
            // The input is keyed by wire entity id, and its rows are regrouped under their harness
            // codes.
            var result = new Dictionary<string, List<WireData>>();
            foreach (var designId in wlph.Keys)
            {
                foreach (var wireData in wlph[designId])
                {
                    if (wireData == null)
                        continue;
                    var hc = wireData.HARN;
                    // A code found in HncMap with a non-empty value is replaced by that value,
                    // while an empty value keeps the original. For example, {"A":"A1"} moves rows
                    // of "A" under "A1", and two codes mapped to the same value merge into one
                    // list.
                    if (_doc.HncMap.ContainsKey(hc))
                    {
                        if (!string.IsNullOrEmpty(_doc.HncMap[hc]))
                            hc = _doc.HncMap[hc];
                    }
                    if (result.ContainsKey(hc))
                        result[hc].Add(wireData);
                    else
                        result.Add(hc, new List<WireData>() { wireData });
                }
            }


            // Rows within each code are ordered by wire name through
            // LogicalComparer.StringCompare.
            foreach (var item in result)
            {
                var wireDatas = item.Value;
                wireDatas.Sort(CompareWireName);
            }

            // The dictionary is rebuilt from the key-ordered sequence, so its entries are inserted
            // in ascending harness-code order.
            var final =
            from wire in result.OrderBy(wire => wire.Key)
            select wire;

            var ab = final.ToDictionary(c => c.Key, c => c.Value);
            var sortedResult = ab;

            return sortedResult;

        }


        /// <summary>
        /// Sort comparison for ConvertMap that compares only the WIRE names of two rows.
        /// </summary>
        private int CompareWireName(WireData w1, WireData w2)
        {
            return CircuitDesignPackage.Data.LogicalComparer.StringCompare(w1.WIRE, w2.WIRE);
        }

    }
}
