/*
 * Builds a wire-list report from the wire documents in _doc.WireSchmMap. Do runs ExecuteWireList
 * on a background worker. CreateWireList makes one WireData row per wire and harness code, and
 * GetWireInfo, through SetWireMatchInfo, fills _wireContactMap with the connector ends it can
 * resolve. After the loop, SetWireContactInfos copies those ends onto the rows, and ConvertMap
 * regroups the rows by harness and sorts them. Broken links are logged in _eas. Do must run before
 * Create, because Create reads the WiresMap that Do sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using LocalizationPackage;
using CircuitDesignPackage;
using CircuitDesignPackage.Report;
// using CircuitDesignPackage.Interfaces; (no file declares this namespace)
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Util;
using ReportResult.Gui;
// using Lemonade.Utilities; (no file declares this namespace)
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using System.Windows.Forms;
// using CircuitDesignPackage.Interfaces.Core; (no file declares this namespace)
using CircuitDesignPackage.Report.Error;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;

namespace PlugInIXBELORReport.Execute
{
    public class ReportWireList : AboveReport
    {
        private Dictionary<string, List<ErrorWireInfo>> _errorMap;
        private Dictionary<string, List<ObjectModel>> _wireMapPerDesign;
        /// <summary>
        /// Keyed by wire entity id; SetWireMatchInfo appends one contact pair per resolved match
        /// position, and SetWireContactInfos reads the first two after sorting.
        /// </summary>
        private Dictionary<string, List<WireContactInfo>> _wireContactMap;
        /// <summary>
        /// Result of ExecuteWireList, keyed by harness name after ConvertMap; stays null until Do
        /// runs and is left null when no rows were built.
        /// </summary>
        private Dictionary<string, List<WireData>> WiresMap;
        /// <summary>
        /// Holds only the first row seen for each wire id, with HARN set to the whole unsplit
        /// harness code rather than a single harness.
        /// </summary>
        private Dictionary<string, List<WireData>> Wires; //key:WireID, element:wireData

        /// <summary>
        /// WiresMap is not created here, so Create returns null if it is called before Do.
        /// </summary>
        public ReportWireList(ReportDocument doc) : base(doc)
        {
            _wireContactMap = new Dictionary<string, List<WireContactInfo>>();
            _wireMapPerDesign = new Dictionary<string, List<ObjectModel>>();
            _errorMap = new Dictionary<string, List<ErrorWireInfo>>();
            Wires = new Dictionary<string, List<WireData>>();
        }

        /// <summary>
        /// A null WiresMap marks the worker as cancelled and returns the report caption; success
        /// returns an empty string.
        /// </summary>
        public override string Do(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bw = sender as BackgroundWorker;
            _bw = bw;

            WiresMap = ExecuteWireList();

            if (WiresMap == null)
            {
                e.Cancel = true;
                return _doc._lcz.GetCaption(MenuStrings.WireList);
            }

            foreach (var key in WiresMap.Keys)
            {
                // A harness key already present in _wireListMap is left untouched, so a repeated
                // run neither overwrites nor duplicates its rows.
                if (!_wireListMap.ContainsKey(key))
                {
                    _wireListMap.Add(key, new List<WireData>());

                    WireData wd;
                    foreach (WireData data in WiresMap[key])
                    {
                        // Each row is added to _wireListMap as one built by the WireData(WireData)
                        // constructor, not as the WiresMap instance itself.
                        wd = new WireData(data);
                        _wireListMap[key].Add(wd);
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Passes the harness-grouped map and the per-wire map to the panel; returns null when no
        /// report was built.
        /// </summary>
        public override XtraUserControl Create()
        {
            if (WiresMap == null)
                return null;

            return new PnlWireList(WiresMap, Wires, _doc, false)
            {
                Tag = _doc._lcz.GetCaption(MenuStrings.WireList)
            };
        }

        #region  Report Execution
        /// <summary>
        /// Progress goes 0, then up to about 80 in steps during CreateWireList, then 100 once
        /// ConvertMap is done.
        /// </summary>
        private Dictionary<string, List<WireData>> ExecuteWireList()
        {
            int curRate = 0;
            if (_bw != null) _bw.ReportProgress(curRate);

            //Wire list 생성 -key:wire id, value:wirelist
            Dictionary<string, List<WireData>> wlph = CreateWireList();

            // No wire produced a row, so null is returned and Do cancels the work.
            if (wlph.Count == 0)
            {
                return null;
            }

            Dictionary<string, List<WireData>> wireMapPerHarness = ConvertMap(wlph);
            if (_bw != null) _bw.ReportProgress(100);

            return wireMapPerHarness;
        }

        private Dictionary<string, List<WireData>> CreateWireList()
        {
            Dictionary<string, List<WireData>> wireMap = new Dictionary<string, List<WireData>>();
            char[] spDelims = new char[] { ' ', ',', '/' };

            // Each document gets an equal share of 80 progress points; with 40 documents
            // ratePerObject is 2.0. With no documents the loop body never runs, so the result is
            // never used.
            double ratePerObject = 1.0 / _doc.WireSchmMap.Count * 80;
            double rateCur = 0;

            foreach (KeyValuePair<string, ObjectDocument> kvp in _doc.WireSchmMap)
            {
                if (kvp.Value == null)
                    continue;

                // Documents that fail CheckDB or CheckModel for the wire entity type are skipped
                // without a row.
                if (!CheckDB(kvp.Value))
                    continue;
                if (!CheckModel(kvp.Value, EntityType.WireEntity))
                    continue;

                // These indexers throw if the design or its managers are missing from DesignMap or
                // ModelMap.
                DesignDB db = _doc.DesignMap[kvp.Value.designId];
                string connId = _doc.DesignMap[db.Id].EntityConnMgrId;
                string entyId = _doc.DesignMap[db.Id].EntityMgrId;

                EntityManager cvtyMgr = _doc.ModelMap[connId];
                EntityManager entyMgr = _doc.ModelMap[entyId];

                if (kvp.Value.enty == null)
                    continue;

                // Besides building the row data, this call records the wire's contact pairs in
                // _wireContactMap. A null result drops the wire from the report.
                WireInfo wi = GetWireInfo(kvp.Value, cvtyMgr, entyMgr);
                if (wi == null)
                    continue;

                EntityPack wire = kvp.Value.enty;
                // Empty entries are dropped, so "A1, B2" yields "A1" and "B2". A code with no
                // entries still gives one blank harness key.
                string[] harnesses = wire.HarnessCode.Split(spDelims, StringSplitOptions.RemoveEmptyEntries);
                if (harnesses.Length == 0)
                    harnesses = new[] { string.Empty };
                foreach (string harn in harnesses)
                {
                    WireData wd = new WireData(wi);
                    wd.HARN = harn;

                    // A harness code with a non-empty entry in HncMap is replaced by that entry.
                    // If "A1" maps to "MAIN" the row gets "MAIN"; an empty entry keeps "A1".
                    if (_doc.HncMap.ContainsKey(harn))
                    {
                        if (!string.IsNullOrEmpty(_doc.HncMap[harn]))
                            wd.HARN = _doc.HncMap[harn];                        
                    }

                    // Duplicates are judged on the final HARN. Two codes that map to the same name
                    // give one row for the wire, and the later one is skipped.
                    if (wireMap.ContainsKey(wire.Id))
                    {
                        List<WireData> wires = wireMap[wire.Id];
                        if (wires.Any(c => c.HARN == wd.HARN))
                            continue;

                        wireMap[wire.Id].Add(wd);
                    }
                    else
                        wireMap.Add(wire.Id, new List<WireData>() { wd });

                    // Only the first harness row of a wire is copied here, so Wires holds one
                    // entry per wire id.
                    if (!Wires.ContainsKey(wire.Id))
                    {
                        WireData data = new WireData(wd);
                        data.HARN = wire.HarnessCode;
                        Wires.Add(wire.Id, new List<WireData>() { data });
                    }
                }
                rateCur += ratePerObject;
                // Progress is reported in increments rather than as a running total. With 200
                // documents each adds 0.4; after three, rateCur is 1.2, ReportProgress(1) is
                // called and the counter resets to 0.
                if (rateCur > 1)
                {
                    _bw.ReportProgress((int)rateCur);
                    rateCur = 0;
                }
            }

            // Runs after the loop because _wireContactMap is filled during GetWireInfo for every
            // document first.
            SetWireContactInfos(wireMap);

            return wireMap;
        }

        /// <summary>
        /// For each wire id with contacts, writes the FROM end (entry 0) and TO end (entry 1) onto
        /// every harness row and onto the Wires row. A wire with one contact gets only FROM, and
        /// contacts past the second are ignored.
        /// </summary>
        private void SetWireContactInfos(Dictionary<string, List<WireData>> wiresMap)
        {
            List<WireData> wires;
            List<WireContactInfo> wireconts;

            foreach (var key in _wireContactMap.Keys)
            {
                if (!wiresMap.ContainsKey(key) || !_wireContactMap.ContainsKey(key))
                    continue;

                wires = wiresMap[key];
                wireconts = _wireContactMap[key];
                // Contacts are sorted by parent name; entry 0 is used as the FROM end and entry 1
                // as the TO end.
                wireconts = wireconts.OrderBy(c => ((c.ParentEnty as EntityPack).Name)).ToList();

                foreach (WireData wd in wires)
                {
                    WireData wire = wd;

                    // Each missing parent or pin leaves that field as an empty string rather than
                    // skipping the end.
                    if (wireconts.IsValidIndex(0))
                    {
                        wire.FROM_CONNECTOR = wireconts[0].ParentEnty != null ? (wireconts[0].ParentEnty as EntityPack).Name : "";
                        wire.PIN_ID1 = wireconts[0].PinEnty != null ? (wireconts[0].PinEnty as PinEntity).Name : "";
                        wire.T1 = wireconts[0].PinEnty != null ? (wireconts[0].PinEnty as PinEntity).PlateCode : "";
                        wire.FROM_CONN_LIBID = wireconts[0].ParentEnty != null ? (wireconts[0].ParentEnty as EntityPack).LibraryId : "";
                    }
                    if (wireconts.IsValidIndex(1))
                    {
                        wire.TO_CONNECTOR = wireconts[1].ParentEnty != null ? (wireconts[1].ParentEnty as EntityPack).Name : "";
                        wire.PIN_ID2 = wireconts[1].PinEnty != null ? (wireconts[1].PinEnty as PinEntity).Name : "";
                        wire.T2 = wireconts[1].PinEnty != null ? (wireconts[1].PinEnty as PinEntity).PlateCode : "";
                        wire.TO_CONN_LIBID = wireconts[1].ParentEnty != null ? (wireconts[1].ParentEnty as EntityPack).LibraryId : "";
                    }
                }
                
                // The same two ends are written to the per-wire row so both maps show matching
                // connectors.
                if (Wires.ContainsKey(key))
                {
                    List<WireData> wds = Wires[key];
                    foreach (WireData wd in wds)
                    {
                        WireData wire = wd;

                        if (wireconts.IsValidIndex(0))
                        {
                            wire.FROM_CONNECTOR = wireconts[0].ParentEnty != null ? (wireconts[0].ParentEnty as EntityPack).Name : "";
                            wire.PIN_ID1 = wireconts[0].PinEnty != null ? (wireconts[0].PinEnty as PinEntity).Name : "";
                            wire.T1 = wireconts[0].PinEnty != null ? (wireconts[0].PinEnty as PinEntity).PlateCode : "";
                            wire.FROM_CONN_LIBID = wireconts[0].ParentEnty != null ? (wireconts[0].ParentEnty as EntityPack).LibraryId : "";
                        }
                        if (wireconts.IsValidIndex(1))
                        {
                            wire.TO_CONNECTOR = wireconts[1].ParentEnty != null ? (wireconts[1].ParentEnty as EntityPack).Name : "";
                            wire.PIN_ID2 = wireconts[1].PinEnty != null ? (wireconts[1].PinEnty as PinEntity).Name : "";
                            wire.T2 = wireconts[1].PinEnty != null ? (wireconts[1].PinEnty as PinEntity).PlateCode : "";
                            wire.TO_CONN_LIBID = wireconts[1].ParentEnty != null ? (wireconts[1].ParentEnty as EntityPack).LibraryId : "";
                        }
                    }
                }        
            }
                
        }

        /// <summary>
        /// Returns null if the schematic, connectivity or entity part is missing, if the entity is
        /// not a WireEntity, or if the parent connection id cannot be found.
        /// </summary>
        private WireInfo GetWireInfo(ObjectDocument cod, EntityManager cvtyMgr, EntityManager entyMgr)
        {
            if (cod == null)
                return null;

            //Error check
            if (cod.schm == null || cod.cvty == null || cod.enty == null)
                return null;

            WireInfo wi = new WireInfo();

            SchmConn conn = cod.schm;
            EntityConn econn = cod.cvty;
            WireEntity wire = cod.enty as WireEntity;
            if (wire == null)
                return null;

            LibraryInfo libInfo = null;
            // A wire whose library id has no entry keeps libInfo null, so the Dummy size value
            // stands.
            if (_doc._libMap != null)
            {
                if (_doc._libMap.ContainsKey(wire.LibraryId))
                    libInfo = _doc._libMap[wire.LibraryId];
            }                  
            
            wi.DesignId = cod.designId;
            wi.Id = wire.Id;
            wi.WIRE = wire.Name;
            wi.COL = wire.Color;
            // Dummy is split on '/'. Index 1 is the size, 3 the option and 4 the fallback
            // material. For "x/0.5/y/T/AVS" with no material entity this gives SQUA "0.5", OPT
            // "[T]" and MAT "AVS".
            string[] schemDummy = wire.Dummy.Split('/');

            #region Wire Info
            //Wire Info
            EntityPack mat = null;
            // The material comes from the entity behind the parent connection. Manager-character
            // connections are looked up in the shared entity manager, others in this design's
            // manager.
            if (!string.IsNullOrEmpty(econn.ParentId))
            {
                //Material 순서
                EntityConn partConn = cvtyMgr.Find<EntityConn>(econn.ParentId);
                // Returning here also skips SetWireMatchInfo, so no contacts are recorded for this
                // wire.
                if (partConn == null)
                    return null;

                if (partConn.EntityChar == EntityCharacter.Manager)
                    mat = _doc.SharedEntyMgr.Find<EntityPack>(partConn.EntityId);
                else
                    mat = entyMgr.Find<EntityPack>(partConn.EntityId);
            }

            // The name of the found material entity wins over the Dummy text; a missing index 4
            // gives an empty string.
            wi.MAT = mat == null ? (schemDummy.IsValidIndex(4) ? schemDummy[4] : string.Empty) : mat.Name;
            wi.SQUA = schemDummy.IsValidIndex(1) ? (!string.IsNullOrEmpty(schemDummy[1]) ? schemDummy[1] : string.Empty) : string.Empty;

            // Library data overrides the Dummy size. Unit "SQ" uses the cross-section value, "AWG"
            // the AWG text, and any other unit keeps the Dummy value.
            if (libInfo != null)
            {
                if (libInfo.PhysicalData.Unit == "SQ")
                    wi.SQUA = libInfo.PhysicalData.CSA.ToString();
                else if (libInfo.PhysicalData.Unit == "AWG")
                    wi.SQUA = libInfo.PhysicalData.AWG;
            }

            //Wire Opt
            wi.OPT = schemDummy.IsValidIndex(3) ? schemDummy[3] : string.Empty;
            // Brackets are added only when an option exists, so an empty option stays empty.
            if (!string.IsNullOrEmpty(wi.OPT))
                wi.OPT = "[" + wi.OPT + "]";

            // Called last, so contacts are recorded only for wires that passed every check above.
            SetWireMatchInfo(cod);
            #endregion
           
            return wi;
        }
        /// <summary>
        /// For each match id it follows the match SchmConn to its EntityConn and entity, then the
        /// parent SchmConn to its EntityConn and entity. A break at any link logs two errors and
        /// skips that match.
        /// </summary>
        private void SetWireMatchInfo(ObjectDocument cod)
        {
            DesignDB db = _doc.DesignMap[cod.designId];
            string schemId = _doc.DesignMap[db.Id].SchematicConnMgrId;
            string connId = _doc.DesignMap[db.Id].EntityConnMgrId;
            string entyId = _doc.DesignMap[db.Id].EntityMgrId;

            EntityManager schemMgr = _doc.ModelMap[schemId];
            EntityManager cvtyMgr = _doc.ModelMap[connId];
            EntityManager entyMgr = _doc.ModelMap[entyId];

            SchmConn conn = cod.schm; 
            EntityPack ent = cod.enty;
            #region Wire Match Info.
            //Wire Match Info.
            SchmConn scConn;
            SchmConn parentConn;
            EntityConn ecConn;
            ICircuitEntity entity;

            foreach (string key in conn.MatchIds.Keys)
            {
                //1. Match Position 획득
                scConn = schemMgr.Find<SchmConn>(key);
                // The first three failures are filed under the wire entity type; the parent-side
                // failures below are filed under the connector symbol type.
                if (scConn == null)
                {
                    _eas[EntityType.Wire].Add(db.Name, db.Id, key, string.Empty, string.Empty, (int)EntityType.Wire,
                        ReportMsg.Msg(EntityType.Wire, ErrType.DoesntMatch, DbType.Schematichart));
                    _eas[EntityType.Wire].Add(db.Name, key, ent.Name, ErrType.DoesntMatch,
                        ReportMsg.Msg(EntityType.Wire, ErrType.DoesntMatch, DbType.Schematichart));
                    continue;
                }

                //2. ICircuitEntity 획득
                ecConn = cvtyMgr.Find<EntityConn>(scConn.EntityConnId);
                if (ecConn == null)
                {
                    _eas[EntityType.Wire].Add(db.Name, db.Id, scConn.Id, string.Empty, string.Empty, (int)EntityType.Wire,
                        ReportMsg.Msg(EntityType.Wire, ErrType.DoesntMatch, DbType.Connectivity));
                    _eas[EntityType.Wire].Add(db.Name, scConn, ent.Name, ErrType.DoesntMatch,
                        ReportMsg.Msg(EntityType.Wire, ErrType.DoesntMatch, DbType.Connectivity));
                    continue;
                }

                // Manager-character connections resolve through the shared manager's Entities,
                // others through this design's manager. An id missing from either gives null,
                // which is logged below.
                entity = ecConn.EntityChar == EntityCharacter.Manager ? _doc.SharedEntyMgr.Entities.ContainsKey(ecConn.EntityId) ? _doc.SharedEntyMgr.Entities[ecConn.EntityId] : null
                    : entyMgr.Entities.ContainsKey(ecConn.EntityId) ? entyMgr.Find<EntityPack>(ecConn.EntityId) : null;

                if (entity == null)
                {
                    _eas[EntityType.Wire].Add(db.Name, db.Id, scConn.Id, ecConn.EntityId, string.Empty, (int)EntityType.Wire,
                        ReportMsg.Msg(EntityType.Wire, ErrType.DoesntMatch, DbType.Entity));
                    _eas[EntityType.Wire].Add(db.Name, scConn, ent.Name, ErrType.DoesntMatch,
                        ReportMsg.Msg(EntityType.Wire, ErrType.DoesntMatch, DbType.Entity));
                    continue;
                }

                //2. Match Position ParentEnty 획득
                parentConn = schemMgr.Find<SchmConn>(scConn.ParentId);
                if (parentConn == null)
                {
                    _eas[EntityType.ConnectorSymbol].Add(db.Name, db.Id, scConn.ParentId, string.Empty, string.Empty, (int)EntityType.ConnectorSymbol,
                        ReportMsg.Msg(EntityType.ConnectorSymbol, ErrType.DoesntMatch, DbType.Schematichart));
                    _eas[EntityType.ConnectorSymbol].Add(db.Name, scConn.ParentId, ent.Name, ErrType.DoesntMatch,
                        ReportMsg.Msg(EntityType.ConnectorSymbol, ErrType.DoesntMatch, DbType.Schematichart));
                    continue;
                }

                //3. Match Position ICircuitEntity 획득
                ecConn = cvtyMgr.Find<EntityConn>(parentConn.EntityConnId);
                if (ecConn == null)
                {
                    _eas[EntityType.ConnectorSymbol].Add(db.Name, db.Id, parentConn.Id, string.Empty, string.Empty, (int)EntityType.ConnectorSymbol,
                        ReportMsg.Msg(EntityType.ConnectorSymbol, ErrType.DoesntMatch, DbType.Connectivity));
                    _eas[EntityType.ConnectorSymbol].Add(db.Name, parentConn, ent.Name, ErrType.DoesntMatch,
                        ReportMsg.Msg(EntityType.ConnectorSymbol, ErrType.DoesntMatch, DbType.Connectivity));
                    continue;
                }

                ICircuitEntity entityMatch;
                entityMatch = ecConn.EntityChar == EntityCharacter.Manager ? _doc.SharedEntyMgr.Entities.ContainsKey(ecConn.EntityId) ? _doc.SharedEntyMgr.Entities[ecConn.EntityId] : null
                    : entyMgr.Entities.ContainsKey(ecConn.EntityId) ? entyMgr.Find<EntityPack>(ecConn.EntityId) : null;

                if (entityMatch == null)
                {
                    _eas[EntityType.ConnectorSymbol].Add(db.Name, db.Id, parentConn.Id, ecConn.EntityId, string.Empty, (int)EntityType.ConnectorSymbol,
                        ReportMsg.Msg(EntityType.ConnectorSymbol, ErrType.DoesntMatch, DbType.Entity));
                    _eas[EntityType.ConnectorSymbol].Add(db.Name, parentConn, ent.Name, ErrType.DoesntMatch,
                        ReportMsg.Msg(EntityType.ConnectorSymbol, ErrType.DoesntMatch, DbType.Entity));
                    continue;
                }

                // Each call appends without removing earlier entries, so SetWireContactInfos sees
                // every pair collected for this wire id.
                if (_wireContactMap.ContainsKey(ent.Id))
                    _wireContactMap[ent.Id].Add(new WireContactInfo(entity, entityMatch));
                else
                    _wireContactMap.Add(ent.Id, new List<WireContactInfo>() { new WireContactInfo(entity, entityMatch) });
            }
            #endregion
        }

        /// <summary>
        /// Regroups the per-wire lists by each row's HARN, sorts each group by wire name, then
        /// builds the result with keys taken in ascending order.
        /// </summary>
        private Dictionary<string, List<WireData>> ConvertMap(Dictionary<string, List<WireData>> wlph)
        {
            Dictionary<string, List<WireData>> map = new Dictionary<string, List<WireData>>();
            foreach (string key in wlph.Keys)
            {
                foreach (WireData wire in wlph[key])
                {

                    // Null rows are skipped so they never reach a harness group.
                    if (wire == null)
                        continue;

                    if (map.ContainsKey(wire.HARN))
                        map[wire.HARN].Add(wire);
                    else
                        map.Add(wire.HARN, new List<WireData>() { wire });
                }
            }

            foreach (KeyValuePair<string, List<WireData>> kvp in map)
            {
                List<WireData> wires = kvp.Value;
                wires.Sort(CompareWireName);
            }

            // Keys are ordered with the default string comparison, so the blank harness key from a
            // wire without codes comes first.
            var orderedWireList = from wire in map
                                  orderby wire.Key ascending
                                  select wire;
            Dictionary<string, List<WireData>> convertedMap = orderedWireList.ToDictionary(c => c.Key, c => c.Value);
            return convertedMap;
        }

        /// <summary>
        /// Used as the Comparison for List.Sort and compares only WIRE. List.Sort is not stable, so
        /// rows with equal names keep no fixed order.
        /// </summary>
        private int CompareWireName(WireData w1, WireData w2)
        {
            return StringLogicalComparer.Compare(w1.WIRE, w2.WIRE);
        }
        #endregion
    }
}
