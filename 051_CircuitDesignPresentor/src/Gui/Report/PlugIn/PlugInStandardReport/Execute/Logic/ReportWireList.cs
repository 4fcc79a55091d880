/*
 * Builds a wire list report on a background worker. Each wire occurrence in the report document
 * becomes one row per harness code, and each row carries wire library data, multicore pairing and
 * the two endpoints the wire connects. Do drives the run through ExecuteWireList, which calls
 * CreateWireList and then ConvertMap to regroup the rows from wire entity Id to harness code.
 * While CreateWireList reads each wire, GetWireInfo calls SetWireMatchInfo, which walks the
 * schematic and connectivity managers and stores each endpoint in _wireContactMap.
 * SetWireContactInfos then copies the first two endpoints into the FROM and TO columns. Broken
 * references found along the way are logged into _eas, and the finished maps feed the panels built
 * by Create and CreateCustom.
 */
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Report;
using DevExpress.Data.Extensions;
using LocalizationPackage;
using ReportResult.Gui;
using System.ComponentModel;
using DevExpress.XtraEditors;
using NetDataPkg.NewLibData;
using CircuitDesignPackage.Report.Error;
using System;
using System.Windows.Forms;
using CircuitDesignPackage.Data;

namespace CircuitDesignPresentor.Gui.Report.PlugIn.PlugInStandardReport.Execute.Logic
{
    /// <summary>
    /// Create and CreateCustom read state that only Do fills, so Do must run first; until then
    /// _harnessCodeToWireListMap is null and both return without building a panel.
    /// </summary>
    public class ReportWireList : AboveReport
    {
        private Dictionary<string, List<ErrorWireInfo>> _errorMap;
        private Dictionary<string, List<ObjectModel>> _wireMapPerDesign;
        /// <summary>
        /// Keyed by wire entity Id, with one contact entry per matched schematic connection of that
        /// wire. SetWireMatchInfo fills it as a side effect of GetWireInfo, and SetWireContactInfos
        /// reads it after the whole loop in CreateWireList has finished.
        /// </summary>
        private Dictionary<string, List<WireContactInfo>> _wireContactMap;
        /// <summary>
        /// Final rows grouped by harness code. It is null when CreateWireList produced no rows, and
        /// Do, Create and CreateCustom all read null as "no wire list".
        /// </summary>
        private Dictionary<string, List<WireData>> _harnessCodeToWireListMap;
        /// <summary>
        /// Holds one row per wire entity Id whose HARN is the whole unsplit harness code, unlike
        /// the split rows in the per-code map. Both panels receive it next to the harness-code map.
        /// </summary>
        private Dictionary<string, List<WireData>> _totalWireListMap;
        /// <summary>
        /// Running integer percentage sent to the worker by CreateWireList. It only grows, and
        /// fractions below one are carried over between wires.
        /// </summary>
        private int _totalProgress;

        /// <summary>
        /// Only _harnessCodeToWireListMap is left unset here, so its null value means that Do has
        /// not produced a list.
        /// </summary>
        public ReportWireList(ReportDocument doc) : base(doc)
        {
            _wireContactMap = new Dictionary<string, List<WireContactInfo>>();
            _wireMapPerDesign = new Dictionary<string, List<ObjectModel>>();
            _errorMap = new Dictionary<string, List<ErrorWireInfo>>();
            _totalWireListMap = new Dictionary<string, List<WireData>>();
            _totalProgress = 0;
        }

        /// <summary>
        /// Entry point called from the worker's DoWork handler. It returns an empty string on
        /// success. When there is nothing to show, it returns a localized caption and cancels the
        /// work.
        /// </summary>
        public override string Do(object sender, DoWorkEventArgs e)
        {
            var bw = sender as BackgroundWorker;
            // Stored on the base object so that ExecuteWireList and CreateWireList can report
            // progress. A sender that is not a BackgroundWorker leaves Worker null.
            Worker = bw;

            _harnessCodeToWireListMap = ExecuteWireList();
            if (_harnessCodeToWireListMap is not null)
                foreach (var key in _harnessCodeToWireListMap.Keys)
                {
                    // Keys that already exist in the shared _wireListMap are left as they are. A
                    // harness code already present from an earlier fill keeps its old rows, and
                    // only new codes are added.
                    if (_wireListMap.ContainsKey(key))
                        continue;
                    else
                    {
                        _wireListMap.Add(key, new List<WireData>());
                        foreach (var item in _harnessCodeToWireListMap[key])
                        {
                            // Each row is rebuilt through the WireData constructor before it goes
                            // into _wireListMap, so _wireListMap does not hold the same row
                            // objects as _harnessCodeToWireListMap.
                            var copiedItem = new WireData(item);
                            _wireListMap[key].Add(copiedItem);
                        }
                    }
                }

            // ExecuteWireList returns null when no row was built at all, so a document without
            // usable wires ends as a cancelled run with a caption instead of an empty report.
            if (_harnessCodeToWireListMap == null)
            {
                e.Cancel = true;
                return _reportDocument._lcz.GetCaption(MenuStrings.NonActive_WireList);
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Builds the plain wire list panel from the harness-code map and the per-entity map. It
        /// returns null when Do produced no list.
        /// </summary>
        public override XtraUserControl Create()
        {
            if (_harnessCodeToWireListMap == null)
                return null;

            var ucWireList = new PnlWireList(_harnessCodeToWireListMap, _totalWireListMap, _reportDocument, false);
            ucWireList.Tag = _reportDocument._lcz.GetCaption(MenuStrings.NonActive_WireList);
            return ucWireList;
        }
        /// <summary>
        /// Adds a second view, the wire list with device columns, to the caller's list. It adds
        /// nothing when no list exists.
        /// </summary>
        public override void CreateCustom(List<XtraUserControl> ucs)
        {
            if (_harnessCodeToWireListMap == null)
                return;

            var ucWireList = new PnlWireListWithDevice(_harnessCodeToWireListMap, _totalWireListMap, _reportDocument, false);
            ucWireList.Tag = _reportDocument._lcz.GetCaption(MenuStrings.WireList_With_Device);
            ucs.Add(ucWireList);
        }

        /// <summary>
        /// Reports 0 at the start and 100 at the end. CreateWireList reports the 80 percent in
        /// between, so the values jump from about 80 to 100 once ConvertMap has finished.
        /// </summary>
        private Dictionary<string, List<WireData>> ExecuteWireList()
        {
            var progress = 0;
            if (Worker is not null)
                Worker.ReportProgress(progress);

            var wlph = CreateWireList();
            // An empty result skips ConvertMap and returns null, which Do turns into a cancelled
            // run.
            if (wlph.Count > 0)
            {
                var hncWlph = ConvertMap(wlph);

                if (Worker is not null)
                    Worker.ReportProgress(100);

                return hncWlph;
            }
            return null;
        }

        /// <summary>
        /// Returns rows keyed by wire entity Id, not by harness code. SetWireContactInfos depends
        /// on this because _wireContactMap uses the same entity Id keys, and ConvertMap regroups by
        /// harness code afterwards.
        /// </summary>
        private Dictionary<string, List<WireData>> CreateWireList()
        {
            var wireListMap = new Dictionary<string, List<WireData>>();
            var delimiter = new char[] { ',' };

            // Spreads 80 progress points evenly over the entries. With 40 entries each one is
            // worth 2 points, and with 160 entries each is worth 0.5. When the map is empty the
            // division gives infinity, but the loop never runs.
            var inv = 1d / _reportDocument.WireSchmMap.Count * 80;
            var percent = 0d;
            var percentBuffer = 0d;

            foreach (var pair in _reportDocument.WireSchmMap)
            {
                if (pair.Value is null)
                    continue;
                // Entries are dropped when CheckDB or CheckModel returns false for them, and they
                // then add nothing to the rows or the progress.
                if (!CheckDB(pair.Value))
                    continue;
                if (!CheckModel(pair.Value, EntityType.LocalWireOccurence))
                    continue;


                var designDB = _reportDocument.DesignMap[pair.Value.designId];
                var connMgrId = _reportDocument.DesignMap[designDB.Id].EntityConnMgrId;
                var entyMgrId = _reportDocument.DesignMap[designDB.Id].EntityMgrId;
                var connMgr = _reportDocument.ModelMap[connMgrId];
                var entyMgr = _reportDocument.ModelMap[entyMgrId];
                var sharedEntyMgr = _reportDocument.SharedEntyMgr;

                if (pair.Value.enty is null)
                    continue;
                // Besides building the row template, this call fills _wireContactMap for the wire
                // through SetWireMatchInfo. Skipping it would leave the FROM and TO columns empty.
                var wireInfo = GetWireInfo(pair.Value, connMgr, entyMgr);
                if (wireInfo is null)
                    continue;

                var entyPack = pair.Value.enty;
                // A harness code of "A,B" gives two rows, one for A and one for B. A string with
                // no comma gives a single row holding the whole string. Empty entries are dropped,
                // and a code with no entries still gives one blank row.
                var harnessCodes = entyPack.HarnessCode.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
                // Ensures that every wire yields at least one row even when its harness code is
                // empty or holds only commas.
                if (harnessCodes.Length == 0)
                    harnessCodes = new[] { string.Empty };
                var multicorePair = "";
                var multicoreLibId = "";
                var multicoreWireType = "";
                // A wire whose connectivity parent resolves to a MulticoreEntity takes that
                // multicore's name, library Id and wire type. The entity is looked up first in the
                // design's own entity manager and then in the shared one.
                if (pair.Value.cvty.ParentId != "")
                {
                    if (connMgr.Entities.ContainsKey(pair.Value.cvty.ParentId))
                    {
                        // The entity is looked up in the design manager before the shared manager,
                        // so when both hold the Id, the design's own multicore wins.
                        var conn = connMgr.Entities[pair.Value.cvty.ParentId] as EntityConn;
                        if (entyMgr.Entities.ContainsKey(conn.EntityId) && entyMgr.Entities[conn.EntityId] is MulticoreEntity)
                        {
                            multicorePair = (entyMgr.Entities[conn.EntityId] as MulticoreEntity).Name;
                            multicoreLibId = (entyMgr.Entities[conn.EntityId] as MulticoreEntity).LibraryId;
                            // Only the shielded core, twisted and hybrid subtypes set a wire type.
                            // Any other subtype leaves it empty, and SetWireContactInfos may later
                            // replace it with "Shield".
                            if ((entyMgr.Entities[conn.EntityId] as MulticoreEntity).SubType == (int)MulticoreEntity.MulticoreSubType.ShieldedCore)
                                multicoreWireType = "ShieldCore";
                            else if ((entyMgr.Entities[conn.EntityId] as MulticoreEntity).SubType == (int)MulticoreEntity.MulticoreSubType.Twisted)
                                multicoreWireType = "Twist";
                            else if ((entyMgr.Entities[conn.EntityId] as MulticoreEntity).SubType == (int)MulticoreEntity.MulticoreSubType.Hybrid)
                                multicoreWireType = "HybridCable";
                        }
                        else if (_reportDocument.SharedEntyMgr.Entities.ContainsKey(conn.EntityId) && _reportDocument.SharedEntyMgr.Entities[conn.EntityId] is MulticoreEntity)
                        {
                            multicorePair = (_reportDocument.SharedEntyMgr.Entities[conn.EntityId] as MulticoreEntity).Name;
                            multicoreLibId = (_reportDocument.SharedEntyMgr.Entities[conn.EntityId] as MulticoreEntity).LibraryId;
                            if ((_reportDocument.SharedEntyMgr.Entities[conn.EntityId] as MulticoreEntity).SubType == (int)MulticoreEntity.MulticoreSubType.ShieldedCore)
                                multicoreWireType = "ShieldCore";
                            else if ((_reportDocument.SharedEntyMgr.Entities[conn.EntityId] as MulticoreEntity).SubType == (int)MulticoreEntity.MulticoreSubType.Twisted)
                                multicoreWireType = "Twist";
                            else if ((_reportDocument.SharedEntyMgr.Entities[conn.EntityId] as MulticoreEntity).SubType == (int)MulticoreEntity.MulticoreSubType.Hybrid)
                                multicoreWireType = "HybridCable";
                        }
                    }
                }

                // Every harness code gets its own copy built from the same wire info, so the rows
                // share everything except HARN.
                foreach (var harnessCode in harnessCodes)
                {
                    var wireData = new WireData(wireInfo);
                    wireData.HARN = harnessCode;
                    wireData.Pair = multicorePair;
                    wireData.MULTICORE_LIBID = multicoreLibId;
                    wireData.WireDescription = entyPack.Description;
                    wireData.EMC_Class = (entyPack as WireEntity).EMC;
                    wireData.WireType = multicoreWireType;

                    if (wireListMap.ContainsKey(entyPack.Id))
                    {
                        var wires = wireListMap[entyPack.Id];
                        // A repeated harness code for the same entity, such as "A,A", gives only
                        // one row. The continue also skips the total-map step, but the first code
                        // has already added that entry.
                        if (wires.Any(c => c.HARN == wireData.HARN))
                            continue;
                        wireListMap[entyPack.Id].Add(wireData);
                    }
                    else
                    {
                        wireListMap.Add(entyPack.Id, new List<WireData> { wireData });
                    }
                    // Only the first row of an entity reaches the total map, and it carries the
                    // full code. For "A,B" the entity gets rows A and B here, and a single row
                    // with HARN "A,B" in _totalWireListMap.
                    if (!_totalWireListMap.ContainsKey(entyPack.Id))
                    {
                        var copiedWireData = new WireData(wireData);
                        copiedWireData.HARN = entyPack.HarnessCode;
                        _totalWireListMap.Add(entyPack.Id, new List<WireData> { copiedWireData });

                    }
                }

                // Whole points are reported only once the sum exceeds 1. With inv 0.5, the sums
                // run 0.5, 1.0 and 1.5; at 1.5 one point is reported and 0.5 is carried into the
                // next wire.
                percent += inv + percentBuffer;
                percentBuffer = 0;
                if (percent > 1)
                {
                    percentBuffer = percent - (int)percent;
                    _totalProgress += (int)percent;
                    Worker.ReportProgress(_totalProgress);
                    percent = 0;
                }
            }

            // Runs after the loop because endpoints are matched per entity Id across all entries,
            // and every row of that entity must exist before the columns are filled.
            SetWireContactInfos(wireListMap);
            return wireListMap;
        }

        /// <summary>
        /// Writes connection endpoints into both the split rows and the total rows. The first
        /// sorted contact of a wire becomes FROM and the second becomes TO.
        /// </summary>
        private void SetWireContactInfos(Dictionary<string, List<WireData>> wiresMap)
        {
            foreach (var wireKey in _wireContactMap.Keys)
            {
                // Wires with contacts but no rows, for example those filtered out after
                // GetWireInfo, are passed over.
                if (!wiresMap.ContainsKey(wireKey) || !_wireContactMap.ContainsKey(wireKey))
                    continue;

                var wires = wiresMap[wireKey];
                var wcis = _wireContactMap[wireKey];
                // Entries with a resolved parent name come first, sorted by that name, and
                // unresolved entries go to the end. With parents "X12" and "B3", B3 becomes FROM
                // and X12 becomes TO. The stored list in _wireContactMap keeps its order.
                wcis = wcis.OrderBy(c => string.IsNullOrEmpty(c.NameForSorted)).ThenBy(c => c.NameForSorted).ToList();

                var count = 0;
                foreach (var wci in wcis)
                {
                    if (string.IsNullOrEmpty(wci.NameForSorted))
                        continue;

                    count++;
                }

                // More than two named endpoints on one wire are logged once against the first
                // entry as a warning about repeated pins. Endpoints past the second are never
                // written into the rows.
                if (count > 2)
                {
                    var wciFirst = wcis.First();
                    _eas[EntityType.LocalWireOccurence].Add(wciFirst.DesignDB.Name, wciFirst.DesignDB.Id, string.Empty, wciFirst.WireEnty.Id, wciFirst.WireEnty.Name,
                        (int)EntityType.LocalWireOccurence, _reportDocument._lcz.GetCaption(MenuStrings.Src_Many_SamePinNo_Occur));
                }

                foreach (var wireData in wires)
                {
                    // A wire with a single contact fills only the FROM side, and its TO columns
                    // keep whatever the WireData constructor set.
                    if (wcis.IsValidIndex(0))
                    {
                        if (wcis[0].ParentEnty is not null)
                        {
                            if (wcis[0].ParentEnty is PinContainerEntity)
                            {
                                var pinContEnty = wcis[0].ParentEnty as PinContainerEntity;

                                wireData.FROM_CONNECTOR = pinContEnty.Name;
                                wireData.FROM_CONN_LIBID = pinContEnty.LibraryId;
                                // A cavity connector sets FROM_TYPE to "CS", followed by the
                                // device name in brackets when the device is a WireEntity. A
                                // spliced point sets "SP", and any other subtype leaves FROM_TYPE
                                // unchanged.
                                if (pinContEnty.SubType == (int)ConnectorEntity.ConnectorSubType.CavityedConnector)
                                {
                                    var devName = string.Empty;
                                    var wireEnty = wcis[0].DeviceEnty as WireEntity;
                                    if (wireEnty is not null)
                                        devName = "[" + wireEnty.Name + "]";
                                    wireData.FROM_TYPE = "CS" + devName;
                                }
                                if (pinContEnty.SubType == (int)ConnectorEntity.ConnectorSubType.SplicedPoint)
                                    wireData.FROM_TYPE = "SP";
                            }
                        }
                        if (wcis[0].PinEnty is not null)
                        {
                            var pinEnty = wcis[0].PinEnty as PinEntity;
                            if (pinEnty is not null)
                            {
                                wireData.PIN_ID1 = pinEnty.Name;
                                wireData.T1 = pinEnty.PlateCode;
                            }
                        }
                        if (wcis[0].DeviceEnty is not null)
                        {
                            var devEnty = wcis[0].DeviceEnty as EntityPack;
                            if (devEnty is not null)
                                wireData.FROM_DEVICE = devEnty.Name;
                        }
                        if (wcis[0].DevicePinEnty is not null)
                        {
                            var devPinEnty = wcis[0].DevicePinEnty as EntityPack;
                            if (devPinEnty is not null)
                                wireData.DEV_PIN_ID1 = devPinEnty.Name;
                        }
                        // A shield contact replaces any multicore wire type set in CreateWireList.
                        // When either endpoint has one, WireType ends as "Shield".
                        if (wcis[0].ShieldEnty is not null)
                        {
                            wireData.WireType = "Shield";
                        }
                    }
                    // Same mapping as the FROM block above, but taken from the second sorted
                    // contact and written into the TO, PIN_ID2, T2, TO_DEVICE and DEV_PIN_ID2
                    // columns.
                    if (wcis.IsValidIndex(1))
                    {
                        if (wcis[1].ParentEnty is not null)
                        {
                            if (wcis[1].ParentEnty is PinContainerEntity)
                            {
                                var pinContEnty = wcis[1].ParentEnty as PinContainerEntity;

                                wireData.TO_CONNECTOR = pinContEnty.Name;
                                wireData.TO_CONN_LIBID = pinContEnty.LibraryId;

                                if (pinContEnty.SubType == (int)ConnectorEntity.ConnectorSubType.CavityedConnector)
                                {
                                    var devName = string.Empty;
                                    var wireEnty = wcis[1].DeviceEnty as WireEntity;
                                    if (wireEnty is not null)
                                        devName = "[" + wireEnty.Name + "]";
                                    wireData.TO_TYPE = "CS" + devName;
                                }
                                if (pinContEnty.SubType == (int)ConnectorEntity.ConnectorSubType.SplicedPoint)
                                    wireData.TO_TYPE = "SP";
                            }
                        }
                        if (wcis[1].PinEnty is not null)
                        {
                            var pinEnty = wcis[1].PinEnty as PinEntity;
                            if (pinEnty is not null)
                            {
                                wireData.PIN_ID2 = pinEnty.Name;
                                wireData.T2 = pinEnty.PlateCode;
                            }
                        }
                        if (wcis[1].DeviceEnty is not null)
                        {
                            var devEnty = wcis[1].DeviceEnty as EntityPack;
                            if (devEnty is not null)
                                wireData.TO_DEVICE = devEnty.Name;
                        }
                        if (wcis[1].DevicePinEnty is not null)
                        {
                            var devPinEnty = wcis[1].DevicePinEnty as EntityPack;
                            if (devPinEnty is not null)
                                wireData.DEV_PIN_ID2 = devPinEnty.Name;
                        }
                        if (wcis[1].ShieldEnty is not null)
                        {
                            wireData.WireType = "Shield";
                        }
                    }
                }

                // The total map holds its own row objects, separate from the split rows, so the
                // same endpoint mapping is applied to them again to keep both views in step.
                if (_totalWireListMap.ContainsKey(wireKey))
                {
                    var wireDatas = _totalWireListMap[wireKey];
                    foreach (var wireData in wireDatas)
                    {
                        // Same FROM mapping as for the split rows, applied to the first sorted
                        // contact.
                        if (wcis.IsValidIndex(0))
                        {
                            if (wcis[0].ParentEnty is not null)
                            {
                                if (wcis[0].ParentEnty is PinContainerEntity)
                                {
                                    var pinContEnty = wcis[0].ParentEnty as PinContainerEntity;

                                    wireData.FROM_CONNECTOR = pinContEnty.Name;
                                    wireData.FROM_CONN_LIBID = pinContEnty.LibraryId;
                                    if (pinContEnty.SubType == (int)ConnectorEntity.ConnectorSubType.CavityedConnector)
                                    {
                                        var devName = string.Empty;
                                        var wireEnty = wcis[0].DeviceEnty as WireEntity;
                                        if (wireEnty is not null)
                                            devName = "[" + wireEnty.Name + "]";
                                        wireData.FROM_TYPE = "CS" + devName;
                                    }
                                    if (pinContEnty.SubType == (int)ConnectorEntity.ConnectorSubType.SplicedPoint)
                                        wireData.FROM_TYPE = "SP";
                                }
                            }
                            if (wcis[0].PinEnty is not null)
                            {
                                var pinEnty = wcis[0].PinEnty as PinEntity;
                                if (pinEnty is not null)
                                {
                                    wireData.PIN_ID1 = pinEnty.Name;
                                    wireData.T1 = pinEnty.PlateCode;
                                }
                            }
                            if (wcis[0].DeviceEnty is not null)
                            {
                                var devEnty = wcis[0].DeviceEnty as EntityPack;
                                if (devEnty is not null)
                                    wireData.FROM_DEVICE = devEnty.Name;
                            }
                            if (wcis[0].DevicePinEnty is not null)
                            {
                                var devPinEnty = wcis[0].DevicePinEnty as EntityPack;
                                if (devPinEnty is not null)
                                    wireData.DEV_PIN_ID1 = devPinEnty.Name;
                            }
                            if (wcis[0].ShieldEnty is not null)
                            {
                                wireData.WireType = "Shield";
                            }
                        }
                        // Same TO mapping as for the split rows, applied to the second sorted
                        // contact.
                        if (wcis.IsValidIndex(1))
                        {
                            if (wcis[1].ParentEnty is not null)
                            {
                                if (wcis[1].ParentEnty is PinContainerEntity)
                                {
                                    var pinContEnty = wcis[1].ParentEnty as PinContainerEntity;

                                    wireData.TO_CONNECTOR = pinContEnty.Name;
                                    wireData.TO_CONN_LIBID = pinContEnty.LibraryId;

                                    if (pinContEnty.SubType == (int)ConnectorEntity.ConnectorSubType.CavityedConnector)
                                    {
                                        var devName = string.Empty;
                                        var wireEnty = wcis[1].DeviceEnty as WireEntity;
                                        if (wireEnty is not null)
                                            devName = "[" + wireEnty.Name + "]";
                                        wireData.TO_TYPE = "CS" + devName;
                                    }
                                    if (pinContEnty.SubType == (int)ConnectorEntity.ConnectorSubType.SplicedPoint)
                                        wireData.TO_TYPE = "SP";
                                }
                            }
                            if (wcis[1].PinEnty is not null)
                            {
                                var pinEnty = wcis[1].PinEnty as PinEntity;
                                if (pinEnty is not null)
                                {
                                    wireData.PIN_ID2 = pinEnty.Name;
                                    wireData.T2 = pinEnty.PlateCode;
                                }
                            }
                            if (wcis[1].DeviceEnty is not null)
                            {
                                var devEnty = wcis[1].DeviceEnty as EntityPack;
                                if (devEnty is not null)
                                    wireData.TO_DEVICE = devEnty.Name;
                            }
                            if (wcis[1].DevicePinEnty is not null)
                            {
                                var devPinEnty = wcis[1].DevicePinEnty as EntityPack;
                                if (devPinEnty is not null)
                                    wireData.DEV_PIN_ID2 = devPinEnty.Name;
                            }
                            if (wcis[1].ShieldEnty is not null)
                            {
                                wireData.WireType = "Shield";
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null unless the document has schematic, connectivity and entity parts and the
        /// entity is a WireEntity. On success it also calls SetWireMatchInfo, so the contact map
        /// gets filled even though the row itself lacks endpoints.
        /// </summary>
        private WireInfo GetWireInfo(ObjectDocument cod, EntityManager cvtyMgr, EntityManager entyMgr)
        {
            if (cod is null) return null;
            if (cod.schm is null) return null;
            if (cod.cvty is null) return null;
            if (cod.enty is null) return null;

            var wireInfo = new WireInfo();

            var schm = cod.schm;
            var cvty = cod.cvty;
            var enty = cod.enty as WireEntity;
            if (enty is null) return null;
            var designDB = _reportDocument.DesignMap[cod.designId];
            // Color, material, cross-section and gauge come only from the library. Without a
            // library entry those fields keep their WireInfo defaults.
            var wireLib = _reportDocument.FindWireLibrary(enty);

            wireInfo.DesignId = cod.designId;
            wireInfo.Id = enty.Id;
            wireInfo.WIRE = enty.Name;
            // The option field is the fourth slash-separated part of Dummy. For "a/b/c/X" OPT
            // becomes "[X]", while "a/b" or an empty fourth part leaves OPT empty with no
            // brackets.
            var attributes = enty.Dummy.Split(new char[] { '/' });
            if (wireLib is not null)
            {
                wireInfo.COL = wireLib.Color.Abbreviation;
                wireInfo.MAT = wireLib.Material;
                wireInfo.SQUA = wireLib.CrossSectionArea.ToString();
                wireInfo.AWG = wireLib.AmericanWireGage;
            }
            wireInfo.OPT = attributes.IsValidIndex(3) ? attributes[3] : string.Empty;
            if (!string.IsNullOrEmpty(wireInfo.OPT))
                wireInfo.OPT = "[" + wireInfo.OPT + "]";
            SetWireMatchInfo(cod);
            return wireInfo;
        }

        /// <summary>
        /// Walks from the wire's schematic connection to each matched pin. It resolves the pin
        /// entity, its parent container, an optional shield and the device with its device pin. The
        /// results are stored on a WireContactInfo under the wire's entity Id.
        /// </summary>
        private void SetWireMatchInfo(ObjectDocument cod)
        {
            var designDB = _reportDocument.DesignMap[cod.designId];
            var schmMgrId = _reportDocument.DesignMap[designDB.Id].SchematicConnMgrId;
            var connMgrId = _reportDocument.DesignMap[designDB.Id].EntityConnMgrId;
            var entyMgrId = _reportDocument.DesignMap[designDB.Id].EntityMgrId;
            var schmMgr = _reportDocument.ModelMap[schmMgrId];
            var connMgr = _reportDocument.ModelMap[connMgrId];
            var entyMgr = _reportDocument.ModelMap[entyMgrId];
            var schm = cod.schm;
            var enty = cod.enty;

            if (schm.ExistMatchs)
            {
                foreach (var schmId in schm.MatchIds.Keys)
                {
                    // Empty match keys are skipped before any contact entry is created, so they
                    // add nothing to the endpoint count.
                    if (string.IsNullOrEmpty(schmId))
                        continue;

                    // The entry is added to the map before it is resolved, so every later continue
                    // leaves a contact with an empty NameForSorted. SetWireContactInfos sorts such
                    // entries last and leaves them out of the count of more than two.
                    var wci = GetWci(designDB, schm, enty);
                    if (_wireContactMap.ContainsKey(enty.Id))
                        _wireContactMap[enty.Id].Add(wci);
                    else
                        _wireContactMap.Add(enty.Id, new List<WireContactInfo> { wci });

                    var schmPin = schmMgr.Find<SchmConn>(schmId);
                    if (schmPin is null)
                    {
                        // Each failed step of the chain writes two entries to _eas, one through
                        // each overload. Pin-level failures are filed under LocalWire, and
                        // parent-level failures below are filed under CompanyShared.
                        _eas[EntityType.LocalWire].Add(designDB.Name, designDB.Id, schmId, string.Empty, enty.Name,
                            (int)EntityType.LocalWire, ReportMsg.Msg(EntityType.LocalWire, ErrType.NotFound, DbType.SchmConn));
                        _eas[EntityType.LocalWire].Add(designDB.Name, schmId, enty.Name, ErrType.DanglingReference, ReportMsg.Msg(EntityType.LocalWire, ErrType.DanglingReference, DbType.EntityConn));
                        continue;
                    }

                    var cvtyPin = connMgr.Find<EntityConn>(schmPin.EntityConnId);
                    if (cvtyPin is null)
                    {
                        _eas[EntityType.LocalWire].Add(designDB.Name, designDB.Id, schmPin.Id, string.Empty, enty.Name,
                            (int)EntityType.LocalWire, ReportMsg.Msg(EntityType.LocalWire, ErrType.Null, DbType.SchmConn));
                        _eas[EntityType.LocalWire].Add(designDB.Name, schmPin, enty.Name, ErrType.DanglingReference, ReportMsg.Msg(EntityType.LocalWire, ErrType.DanglingReference, DbType.LocalPin));
                        continue;
                    }

                    ICircuitEntity pinEnty;
                    // Connections marked GlobalShared resolve through the document's shared entity
                    // manager, and all others through the design's own manager. A missing key
                    // yields null rather than an exception.
                    if (cvtyPin.EntityChar != EntityCharacter.GlobalShared)
                    {
                        var temp = entyMgr.Entities.ContainsKey(cvtyPin.EntityId) ? entyMgr.Find<EntityPack>(cvtyPin.EntityId) : null;
                        pinEnty = temp;
                    }
                    else
                        pinEnty = _reportDocument.SharedEntyMgr.Entities.ContainsKey(cvtyPin.EntityId) ? _reportDocument.SharedEntyMgr.Entities[cvtyPin.EntityId] : null;
                    if (pinEnty is null)
                    {
                        _eas[EntityType.LocalWire].Add(designDB.Name, designDB.Id, schmPin.Id, cvtyPin.EntityId, enty.Name,
                            (int)EntityType.LocalWire, ReportMsg.Msg(EntityType.LocalWire, ErrType.Missing, DbType.SchmConn));
                        _eas[EntityType.LocalWire].Add(designDB.Name, schmPin, enty.Name, ErrType.DanglingReference, ReportMsg.Msg(EntityType.LocalWire, ErrType.DanglingReference, DbType.EntityObject));
                        continue;
                    }

                    var parentSchm = schmMgr.Find<SchmConn>(schmPin.ParentId);
                    if (parentSchm is null)
                    {
                        _eas[EntityType.CompanyShared].Add(designDB.Name, designDB.Id, schmPin.ParentId, string.Empty, string.Empty,
                            (int)EntityType.CompanyShared, ReportMsg.Msg(EntityType.CompanyShared, ErrType.NotFound, DbType.SchmConn));
                        _eas[EntityType.CompanyShared].Add(designDB.Name, schmPin.ParentId, enty.Name, ErrType.DanglingReference, ReportMsg.Msg(EntityType.CompanyShared, ErrType.DanglingReference, DbType.EntityConn));
                        continue;
                    }

                    var parentCvty = connMgr.Find<EntityConn>(parentSchm.EntityConnId);
                    if (parentCvty is null)
                    {
                        _eas[EntityType.CompanyShared].Add(designDB.Name, designDB.Id, parentSchm.Id, string.Empty, string.Empty,
                            (int)EntityType.CompanyShared, ReportMsg.Msg(EntityType.CompanyShared, ErrType.Null, DbType.SchmConn));
                        _eas[EntityType.CompanyShared].Add(designDB.Name, parentSchm, enty.Name, ErrType.DanglingReference, ReportMsg.Msg(EntityType.CompanyShared, ErrType.DanglingReference, DbType.LocalPin));
                        continue;
                    }

                    ICircuitEntity parentEnty;
                    if (parentCvty.EntityChar != EntityCharacter.GlobalShared)
                    {
                        var temp = entyMgr.Entities.ContainsKey(parentCvty.EntityId) ? entyMgr.Find<EntityPack>(parentCvty.EntityId) : null;
                        parentEnty = temp;
                    }
                    else
                        parentEnty = _reportDocument.SharedEntyMgr.Entities.ContainsKey(parentCvty.EntityId) ? _reportDocument.SharedEntyMgr.Entities[parentCvty.EntityId] : null;
                    if (parentEnty is null)
                    {
                        _eas[EntityType.CompanyShared].Add(designDB.Name, designDB.Id, parentSchm.Id, parentCvty.EntityId, string.Empty,
                            (int)EntityType.CompanyShared, ReportMsg.Msg(EntityType.CompanyShared, ErrType.Missing, DbType.SchmConn));
                        _eas[EntityType.CompanyShared].Add(designDB.Name, parentSchm, enty.Name, ErrType.DanglingReference, ReportMsg.Msg(EntityType.CompanyShared, ErrType.DanglingReference, DbType.EntityObject));
                        continue;
                    }

                    EntityPack shieldEnty = null;
                    // When the parent has an inner match, the shield is found by following that
                    // first inner match, then its first match, then its connectivity entity. If
                    // any link in that chain is missing, the whole contact is left unresolved and
                    // no error is logged.
                    if (parentSchm.InnerMatchIds.Count() != 0)
                    {
                        var shieldSchm1 = schmMgr.Find<SchmConn>(parentSchm.InnerMatchIds.First().Key);
                        if (shieldSchm1 is null || shieldSchm1.MatchIds.Count() == 0)
                            continue;

                        var shieldSchm2 = schmMgr.Find<SchmConn>(shieldSchm1.MatchIds.First().Key);
                        if (shieldSchm2 is null)
                            continue;

                        var shieldCvty = connMgr.Find<EntityConn>(shieldSchm2.EntityConnId);
                        if (shieldCvty is null)
                            continue;

                        // Unlike the lookups above, the shield entity is looked up only in the
                        // design's entity manager, never in the shared one.
                        shieldEnty = entyMgr.Find<EntityPack>(shieldCvty.EntityId);
                    }

                    ICircuitEntity devEnty = null;
                    ICircuitEntity devpinEnty = null;
                    var type = (EntityType)parentSchm.Type;

                    // Device data comes from the parent connection's own parent. The device pin is
                    // read from the first inner match of the pin connection, and only when the
                    // parent connection has a parent.
                    if (parentCvty.ExistParent)
                    {
                        var parent = connMgr.Find<EntityConn>(parentCvty.ParentId);
                        if (parent is not null)
                        {
                            if (parent.EntityChar != EntityCharacter.GlobalShared)
                            {
                                var temp = entyMgr.Entities.ContainsKey(parent.EntityId) ? entyMgr.Find<EntityPack>(parent.EntityId) : null;
                                devEnty = temp;
                            }
                            else
                                devEnty = _reportDocument.SharedEntyMgr.Entities.ContainsKey(parent.EntityId) ? _reportDocument.SharedEntyMgr.Entities[parent.EntityId] : null;
                        }

                        if (cvtyPin.ExistInnerMatchs)
                        {
                            var devPinId = cvtyPin.InnerMatchIds.First().Key;
                            var devPin = connMgr.Find<EntityConn>(devPinId);
                            if (devPin is not null)
                            {
                                if (devPin.EntityChar == EntityCharacter.GlobalShared)
                                    devpinEnty = _reportDocument.SharedEntyMgr.Entities.ContainsKey(devPin.EntityId) ? _reportDocument.SharedEntyMgr.Entities[devPin.EntityId] : null;
                                else
                                    devpinEnty = entyMgr.Entities.ContainsKey(devPin.EntityId) ? entyMgr.Find<EntityPack>(devPin.EntityId) : null;
                            }
                        }
                    }
                    else
                    {
                        // A parent connection with no parent but with matches has its type
                        // recorded as DevicePin instead of its schematic type.
                        if (parentCvty.ExistMatchs)
                            type = EntityType.DevicePin;
                    }

                    wci.ParentEnty = parentEnty;
                    wci.PinEnty = pinEnty;
                    wci.DeviceEnty = devEnty;
                    wci.DevicePinEnty = devpinEnty;
                    wci.ShieldEnty = shieldEnty;
                    // Only a parent that is an EntityPack gives a sort name. Any other parent
                    // leaves the name empty, and such contacts sort last and are not counted.
                    wci.NameForSorted = wci.ParentEnty is EntityPack ? (wci.ParentEnty as EntityPack).Name : string.Empty;
                    wci.Type = type;
                }
            }
        }

        /// <summary>
        /// Seeds a contact with the design, the wire schematic and the wire entity. The empty sort
        /// name marks it as unresolved until SetWireMatchInfo reaches its final assignments.
        /// </summary>
        private WireContactInfo GetWci(DesignDB dgnDb, SchmConn schm, EntityPack enty)
        {
            var wci = new WireContactInfo();
            wci.DesignDB = dgnDb;
            wci.WireSchm = schm;
            wci.WireEnty = enty;
            wci.NameForSorted = string.Empty;
            return wci;
        }

        /// <summary>
        /// Regroups the entity-keyed rows by harness code. Rows of different wires that share a
        /// code end up in one list.
        /// </summary>
        private Dictionary<string, List<WireData>> ConvertMap(Dictionary<string, List<WireData>> wlph)
        {
            Dictionary<string, List<WireData>> newMap = new Dictionary<string, List<WireData>>();
            foreach (string hnc in wlph.Keys)
                foreach (WireData wire in wlph[hnc])
                {
                    if (wire is null)
                        continue;
                    var code = wire.HARN;
                    // Codes are renamed through HncMap only when the mapped value is not empty.
                    // With "A" mapped to "A1" the row goes under "A1", and with "A" mapped to ""
                    // it stays under "A".
                    if (_reportDocument.HncMap.ContainsKey(code))
                    {
                        if (!string.IsNullOrEmpty(_reportDocument.HncMap[code]))
                            code = _reportDocument.HncMap[code];
                    }
                    if (newMap.ContainsKey(code))
                    {
                        newMap[code].Add(wire);
                    }
                    else
                    {
                        newMap.Add(code, new List<WireData> { wire });
                    }
                }
            foreach (var wires in newMap)
            {
                var ptrWire = wires.Value;
                // Orders the rows within each harness code by wire name using
                // LogicalComparer.StringCompare.
                ptrWire.Sort(CompareWireName);
            }

            // Builds the result from the harness codes in ascending key order. The method does not
            // depend on whether that order is kept.
            var sortedMap = from wire in newMap orderby wire.Key select wire;
            var procMap = sortedMap.ToDictionary(c => c.Key, c => c.Value);
            return procMap;
        }
        private int CompareWireName(WireData w1, WireData w2)
        {
            return LogicalComparer.StringCompare(w1.WIRE, w2.WIRE);
        }
    }
}
