/*
 * Builds a bill-of-materials report for each output item of the report document. For each item it
 * walks every object in the document's object map, skips entities the item removes, looks up the
 * object's library info, and adds ReportData rows to a parts dictionary and a tapes dictionary.
 * Parts gain counts, contact route lengths, weights, and seals and terminals derived from cavity
 * relations and contact cross-sections; tapes gain bundle lengths and heat shrink tube quantities.
 * Missing library data and unpaired contacts are logged to the inherited error collections and the
 * walk continues. Do fills the maps on a background worker, and Create then builds the panel from
 * them, so Do must run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

using AccessConfigService;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Report.Error;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
using CommPackage;
using DevExpress.XtraEditors;
using Lemonade;
using ZenbeNex.Kernel;
using LocalizationPackage;
using NetDataPkg.LibBaseData;
using ReportResult.Gui;
using DbType = CircuitDesignPackage.Report.Error.DbType;

namespace PlugInDRARIRELReport.Execute.MFG
{
    //BOM Report
    public class BomTable : AboveReport
    {
        /// <summary>
        /// Entity type codes. They are compared with an entity's Type and written into
        /// ReportData.EntType. PlugType is compared with a parent schematic's Type in GetDivision.
        /// Objects of the two tape codes get no part row in SetDefaultData and are collected in the
        /// tape dictionary instead.
        /// </summary>
        private const int ColdBondTapeType = -9000;
        private const int TapeType = -8995;
        private const int WeightType = -8999;
        private const int TubeType = -6000;
        private const int LabelType = -9988;
        private const int WireSealType = -9993;
        private const int TerminalType = -7996;
        private const int EtcPartType = -9992;
        private const int PlugType = 3000;

        /// <summary>
        /// Used for schematic, figure, entity and route lookups. Its Id becomes DesignId on every
        /// row that is built from a placed object.
        /// </summary>
        private ICircuitDesign _design;
        //report key: design file full name, report values: value ReportData
        private Dictionary<string, List<ReportData>> BomMap;
        //report key: design file full name, report values: value DataTable
        private Dictionary<string, DataTable> DataTableMap;

        /// <summary>
        /// The report document goes to the base class. The design is kept for the lookups made
        /// during ExecuteReports.
        /// </summary>
        public BomTable(ReportDocument doc, ICircuitDesign design) : base(doc)
        {
            _design = design;
        }

        /// <summary>
        /// Runs on a BackgroundWorker when sender is one. Progress is 0 at the start, rises in
        /// small steps inside ExecuteReports, and is 100 at the end. On success it returns an empty
        /// string. Otherwise it sets e.Cancel and returns the localized caption.
        /// </summary>
        public override string Do(object sender, DoWorkEventArgs e)
        {
            var bw = sender as BackgroundWorker;
            if (bw != null) bw.ReportProgress(0);

            // Each item's list is copied into the inherited list map, so later changes to one list
            // do not alter the other list. The ReportData objects themselves are shared between
            // the two.
            BomMap = this.ExecuteReports(bw);
            foreach (var item in this.BomMap.Keys)
                this._bomListMap.Add(item, new List<ReportData>(BomMap[item]));
            // GetDataTables reads the inherited list map, so it has to run after the copy loop
            // above.
            DataTableMap = GetDataTables();

            if (BomMap == null)
            {
                e.Cancel = true;
                return _doc._lcz.GetCaption(MenuStrings.ReportPreparing);
            }
            else
            {
                if (bw != null) bw.ReportProgress(100);
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns null until Do has produced the BOM map, or when the document or its App is
        /// missing. The localized caption is passed as the panel title and is also set as its Tag.
        /// </summary>
        public override XtraUserControl Create()
        {
            if (this.BomMap == null) return null;
            if (this._doc == null) return null;
            if (this._doc.App == null) return null;

            return new PnlReportList(this.BomMap, this._doc.App, this._doc._lcz.GetCaption(MenuStrings.ReportPreparing), this.DataTableMap)
            {
                Tag = this._doc._lcz.GetCaption(MenuStrings.ReportPreparing)
            };
        }

        /// <summary>
        /// Makes one table per item key and one row per ReportData. The row's columns are filled
        /// from the row's identity, division, part and quantity fields.
        /// </summary>
        private Dictionary<string, DataTable> GetDataTables()
        {
            var dataTableMap = new Dictionary<string, DataTable>();
            foreach (var item in this._bomListMap.Keys)
            {
                var key = item;
                var dt = GetDataTable();
                // The ContainsKey guard keeps a repeated key from throwing. The rows are still
                // added to the local table dt.
                if (!dataTableMap.ContainsKey(item)) dataTableMap.Add(key, dt);

                foreach (var rd in this._bomListMap[item])
                {
                    var dr = dt.NewRow();
                    dr["DesignId"] = rd.DesignId;
                    dr["Id"] = rd.Id;
                    dr["EntType"] = rd.EntType;
                    dr["ItemNo"] = rd.ItemNo;
                    dr[MFGReportCol.Division] = rd.Division;
                    dr["Type"] = rd.Type;
                    dr["PartNumber"] = rd.PartNumber;
                    dr["Description"] = rd.Description;
                    dr["Manufacturer"] = rd.Manufacturer;
                    dr["Unit"] = rd.Unit;
                    dr["Qty"] = rd.Qty;
                    dt.Rows.Add(dr);
                }
            }
            return dataTableMap;
        }

        /// <summary>
        /// Columns created from a name only are string columns. Numeric values such as Qty and
        /// EntType are therefore stored as text. Division uses the shared column name constant so
        /// the panel can find it.
        /// </summary>
        private DataTable GetDataTable()
        {
            return new DataTable() { Columns = { "DesignId", "Id", "EntType", "ItemNo", MFGReportCol.Division, "Type", "PartNumber", "Description", "Manufacturer", "Unit", "Qty" } };
        }

        /// <summary>
        /// routing + route의 whp부품, contact용 shield, heat shrink tube/cold bond tape, tape를 계산한다
        /// Report 클래스에서 BOM 리포트 만들어서 리턴
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, List<ReportData>> ExecuteReports(BackgroundWorker bw)
        {
            // Result maps each output item key to its sorted rows. Part rows come first and tape
            // rows after them, before the final sort by Type.
            var report = new Dictionary<string, List<ReportData>>();
            foreach (var itemNo in _doc.OutputDesigns.Keys)
            {
                // Each item gathers its own rows, quantities and counted contacts.
                var chk = new Dictionary<string, string>();
                // Part rows are mostly keyed by the entity's LibraryId. Derived seals and
                // terminals are keyed by library Id. Heat shrink tubes are keyed by "Id/Rev" in
                // the tape dictionary.
                var partReport = new Dictionary<string, ReportData>();
                var tapeReport = new Dictionary<string, ReportData>();
                if (!_doc.OutputDesigns.ContainsKey(itemNo)) continue;
                var od = _doc.OutputDesigns[itemNo];

                // Segment diameters are added to the item's design before any object is visited.
                _doc.AddSegmentDiameterOnSegment(od);

                // Ninety percent of the progress range is shared among the items and then spread
                // over the objects. With 3 items, totl = 90/3 = 30. With 600 objects, each =
                // 30/600 = 0.05, so sumy passes 1.0 about every 21 objects. Integer division gives
                // totl = 0 when there are more than 90 items, and then no step is reported.
                int number = _doc.OutputDesigns.Count;
                int totl = 90 / number;
                double each = 1.0 / _doc._objMap.Count * totl;
                double sumy = 0.0;

                foreach (var oo in _doc._objMap)
                {
                    var om = oo.Value;
                    if (om == null) continue;
                    if (om.enty == null) continue;
                    // An entity is skipped when it appears in this item's "Others" remover layer
                    // or in its second item's RemoveIds.
                    if (od.FirstItem.Removers[HarnessLayerType.Others].ContainsKey(om.enty.Id) ||
                        od.SecondItem.RemoveIds.ContainsKey(om.enty.Id)) continue;

                    // dgnDb is null when the object's designId is not in the document's DesignMap.
                    var dgnDb = _doc.DesignMap.ContainsKey(om.designId) ? _doc.DesignMap[om.designId] : null;

                    var key = om.enty.LibraryId;
                    // A missing library entry is logged twice: once against the design, schematic
                    // and entity, and once against the item with the attachment Order in brackets.
                    // Order stays empty for entities that are not WhpaNodeAttachment.
                    var li = this.LibraryForRevision(om.enty, _doc.RecentData);
                    if(li == null)
                    {
                        var att = om.enty as WhpaNodeAttachment;
                        var order = string.Empty;
                        if (att != null) order = att.Order;
                        var t = GetEntityType(om.enty.Type);
                        _eas[t].Add(dgnDb.Name, dgnDb.Id, om.schm.Id, om.enty.Id, om.enty.Name, (int)t, ReportMsg.Msg(t, ErrType.MasterNotFound, DbType.LibraryMst));
                        _eas[t].Add(itemNo, "[" + order + "]  " + om.enty.Name, om.enty.Name, ErrType.MasterNotFound, ReportMsg.Msg(t, ErrType.MasterNotFound, DbType.LibraryMst));
                        continue;
                    }
                    // The rest of the loop reads all four data blocks, so a library entry with any
                    // block missing is logged the same way as a missing entry and skipped.
                    if (li.LibBase == null || li.PhysicalData == null || li.ElectricalData == null || li.EtcData == null)
                    {
                        var att = om.enty as WhpaNodeAttachment;
                        var order = string.Empty;
                        if (att != null) order = att.Order;
                        var t = GetEntityType(om.enty.Type);
                        _eas[t].Add(dgnDb.Name, dgnDb.Id, om.schm.Id, om.enty.Id, om.enty.Name, (int)t, ReportMsg.Msg(t, ErrType.MasterNotFound, DbType.LibraryMst));
                        _eas[t].Add(itemNo, "[" + order + "]  " + om.enty.Name, om.enty.Name, ErrType.MasterNotFound, ReportMsg.Msg(t, ErrType.MasterNotFound, DbType.LibraryMst));
                        continue;
                    }

                    // Only the first object with a given LibraryId creates the part row. Later
                    // objects with the same LibraryId only add quantity in SetQtyData.
                    if (!partReport.ContainsKey(key)) this.SetDefaultData(itemNo, key, partReport, om, li);

                    // The order of these calls matters. SetQtyData only adds to keys that already
                    // exist, so SetDefaultData and SetTapeData must create the rows first.
                    this.SetAdditionalData(dgnDb, itemNo, partReport, om, li);
                    //cable 류 제작사양이 포함된 테이프 정보 수집
                    this.SetHeatShrinkTubeData(itemNo, tapeReport, om);

                    //연결부 whpa로 wh경로를 이루는 tape 관련정보 수집
                    if (om.enty.Type == ColdBondTapeType || om.enty.Type == TapeType)
                        if (!tapeReport.ContainsKey(key)) SetTapeData(itemNo, key, tapeReport, om, li);


                    //wh경로 구성요소들 수량 수집
                    this.SetQtyData(dgnDb, itemNo, key, chk, li, od, om, partReport, tapeReport);

                    // (int)sumy is the amount gathered since the last report, not a running total.
                    // sumy goes back to zero after each report.
                    sumy = sumy + each;
                    if (sumy > 1.0)
                    {
                        if (bw != null) bw.ReportProgress((int)sumy);
                        sumy = 0.0;
                    }
                }

                // The entry is created even when there are no rows, so every output item appears
                // in the result.
                if (!report.ContainsKey(itemNo)) report.Add(itemNo, new List<ReportData>());
                if (partReport.Count != 0) report[itemNo].AddRange(partReport.Values);
                if (tapeReport.Count != 0)
                {
                    foreach (var trd in tapeReport.Values)
                    {
                        // Only rows whose EntType equals TapeType are scaled. Cold bond tape rows
                        // are left as they are. A row of 0.4 becomes 0.4 * 3.5 = 1.4. A row under
                        // 0.2, such as 0.15, stays 0.15.
                        if (trd.EntType != TapeType) continue;
                        if (trd.Qty < 0.2)
                            trd.Qty = trd.Qty;
                        else trd.Qty = trd.Qty * 3.5;
                    }
                    report[itemNo].AddRange(tapeReport.Values);
                }

                // Rows with a null Type sort first. The rest are ordered with string.CompareTo,
                // which is culture-sensitive and not logical-number ordering.
                report[itemNo].Sort((rd1, rd2) =>
                {
                    if (rd1.Type == null && rd2.Type == null) return 0;
                    else if (rd1.Type == null) return -1;
                    else if (rd2.Type == null) return 1;
                    else return rd1.Type.CompareTo(rd2.Type);
                });
            }

            return report;
        }

        /// <summary>
        /// 제품 단품 수량 setting
        /// </summary>
        /// <param name="om"></param>
        /// <param name="report"></param>
        private void SetDefaultData(string itemNo, string key, Dictionary<string, ReportData> report, ObjectDocument om, CircuitDesignPackage.Data.LibraryInfo li)
        {
            // Tape objects get their row from SetTapeData instead. When a library entry has no
            // unit, the unit depends on the entity type: tubes get "M", weights get "Kg", and
            // everything else gets "EA". Dictionary.Add throws on a duplicate key, which is why
            // the caller checks ContainsKey first.
            if (om.enty.Type == ColdBondTapeType || om.enty.Type == TapeType) return;

            var rd = new ReportData() { Domain = AccessConfiguration.Domain, ItemNo = itemNo, Qty = 0d };
            this.SetReportData(rd, om, li);
            if (string.IsNullOrEmpty(rd.Unit))
            {
                if (om.enty.Type == TubeType) rd.Unit = "M";
                else if (om.enty.Type == WeightType) rd.Unit = "Kg";
                else rd.Unit = "EA";
            }
            report.Add(key, rd);
        }

        /// <summary>
        /// params 추가 정보 확인하여 bom 수량 추가 셋팅
        /// </summary>
        /// <param name="om"></param>
        /// <param name="report"></param>
        private void SetAdditionalData(DesignDB dgnDb, string itemNo, Dictionary<string, ReportData> report, ObjectDocument om, CircuitDesignPackage.Data.LibraryInfo li)
        {
            // Works only on connector schematics that have children and library relation data with
            // cavity ids. Every other object returns without any change.
            var conn = om.schm;
            if (conn == null) return;
            if (!conn.ExistChilds) return;
            if (li.RelationData == null) return;
            if (li.RelationData.CavityIds == null) return;
            if (li.RelationData.CavityIds.Count == 0) return;

            // Maps each first segment of a relation id to its second segments. For example,
            // "2/abc" becomes key "2" with value "abc".
            var cavRelExist = GetCavityIds(li.RelationData);
            if (cavRelExist == null) return;
            if (cavRelExist.Count == 0) return;

            var relListAll = new List<string>();
            if (cavRelExist.Count != 0)
                relListAll = cavRelExist.SelectMany(d => d.Value).ToList();

            // All the related ids are fetched in one library query. The waterproof seal and
            // terminal steps then look them up in this result.
            var deps = CircuitDesignPresentor.Helper.Library.DBCommand.GetLibraryInfosByIds(relListAll, Apps.Mfg);
            if (deps == null) return;

            /// 추가 필요부품 정보 추출 - Dictionary<part_id, 숫자>
            var subPartIds = new Dictionary<string, int>();
            // Each child schematic is a cavity. Etc attachments under it are tallied by library id
            // in subPartIds.
            foreach (var chdId in conn.ChildIds.Keys)
            {
                /// 먼저 child id 
                var chdSchm = FindQueries.Schm(_design, chdId);
                if (chdSchm == null) continue;
                var chdEntity = _design.CDocument.EntityMgr.Find<WhpaEtcAttachment>(chdSchm.Id);
                if (chdEntity != null)
                {
                    var libId = chdEntity.LibraryId;
                    if (string.IsNullOrEmpty(libId)) continue;
                    if (!subPartIds.ContainsKey(libId)) subPartIds.Add(libId, 1); else subPartIds[libId]++;
                }

                // The text figure on the child's text layer holds the cavity label. That label is
                // used as the key into the cavity map, and children without such text are skipped.
                var fg = CircuitFindHelper.FindFigure(_design, chdSchm.Id, MfgLayerCategory.Text_Layer);
                if (fg == null) continue;
                var enty = fg as IText;
                if (enty == null) continue;

                // Waterproof seals are counted only for cavity children that have no children of
                // their own. Terminals and seals are checked for every cavity through its
                // contacts.
                if (!chdSchm.ExistChilds) this.SetWaterProofSealData(deps, li, om.enty, cavRelExist, report, enty.Text, itemNo);
                this.SetTerminalAndSealData(dgnDb, deps, om.enty, cavRelExist, report, chdSchm, enty.Text, itemNo);
            }
        }

        /// <summary>
        /// Heat Shrink Tube 정보 추출
        /// </summary>
        /// <param name="itemNo">Bom 리포트에서 수량 추출할 때 필요한 값</param>
        /// <param name="tapeReport">Bom 리포트</param>
        /// <param name="om">Schematic document</param>
        private void SetHeatShrinkTubeData(string itemNo, Dictionary<string, ReportData> tapeReport, ObjectDocument om)
        {
            // Needs a HEAT_SHRINK_TUBE attribute with a non-empty library Id. A Qty that cannot be
            // converted ends the method silently with no row added.
            if (!om.enty.Attributes.ContainsKey("HEAT_SHRINK_TUBE")) return;
            var ae = om.enty.Attributes["HEAT_SHRINK_TUBE"];
            if (string.IsNullOrEmpty(ae.Id)) return;

            var li_dict = CircuitDesignPresentor.Helper.Library.DBCommand.GetLibraryInfosByIds(new List<string> { ae.Id }, Apps.Mfg);
            if (li_dict == null) return;
            if (!li_dict.ContainsKey(ae.Id)) return;
            var li = li_dict[ae.Id];
            // Keying by "Id/Rev" lets the same tube from many objects add into one row.
            var tapeKey = li.LibBase.Id + "/" + li.LibBase.Rev;

            double qty = 0.0;
            try { qty = Convert.ToDouble(ae.Qty); }
            catch (Exception) { return; }

            if (tapeReport.ContainsKey(tapeKey))
            {
                // Qty is divided by 1000 before it is stored. For example, 250 becomes 0.25, which
                // matches the "M" unit default.
                tapeReport[tapeKey].Qty += qty / 1000;
            }
            else
            {
                var tapeRd = new ReportData() { Domain = AccessConfiguration.Domain, Qty = 0d };
                tapeRd.ItemNo = itemNo;
                SetReportData(tapeRd, om, li);
                if (string.IsNullOrEmpty(tapeRd.Unit)) tapeRd.Unit = "M";
                tapeRd.Qty = qty / 1000;
                tapeReport.Add(tapeKey, tapeRd);
            }
        }

        private Dictionary<string, List<string>> GetCavityIds(RelationData rel)
        {
            // Every ChildId is split on '/'. Entries whose first or second segment is empty, such
            // as "5/", are skipped. Segments after the second are ignored.
            var spaaddr = '/';
            var cavRelExist = new Dictionary<string, List<string>>();
            foreach (var relId in rel.ChildId)
            {
                var connNo = relId.Split(new char[] { spaaddr }).IsValidIndex(0) ? relId.Split(new char[] { spaaddr })[0] : string.Empty;
                var cavNo = relId.Split(new char[] { spaaddr }).IsValidIndex(1) ? relId.Split(new char[] { spaaddr })[1] : string.Empty;
                if (string.IsNullOrEmpty(connNo)) continue;
                if (string.IsNullOrEmpty(cavNo)) continue;
                if (!cavRelExist.ContainsKey(connNo)) cavRelExist.Add(connNo, new List<string> { cavNo }); else cavRelExist[connNo].Add(cavNo);
            }
            return cavRelExist;
        }

        /// <summary>
        /// Adds 1 to a row for every related library entry of type "Wire Seal" that is marked
        /// WaterProof and whose SealType is "WP" in any letter case. The row is keyed by library Id
        /// and shared with other seal and terminal rows of the same Id.
        /// </summary>
        private void SetWaterProofSealData(Dictionary<string, CircuitDesignPackage.Data.LibraryInfo> lb, CircuitDesignPackage.Data.LibraryInfo li, EntityPack ep,
            Dictionary<string, List<string>> cavInfos, Dictionary<string, ReportData> report, string cavNo, string itemNo)
        {
            // cavNo is the cavity label read from the figure. It must equal a key produced by
            // GetCavityIds.
            if (!cavInfos.ContainsKey(cavNo)) return;
            foreach (var relId in cavInfos[cavNo])
            {
                if (!lb.ContainsKey(relId)) continue;
                var relLibInfo = lb[relId];//rel id : design db id
                if (relLibInfo == null) continue;
                if (relLibInfo.LibBase == null || relLibInfo.EtcData == null) continue;
                if (relLibInfo.LibBase.Type != "Wire Seal") continue;
                if (!relLibInfo.EtcData.WaterProof) continue;
                if (relLibInfo.EtcData.SealType.ToUpper() != "WP") continue;

                var rd = new ReportData() { Domain = AccessConfiguration.Domain, ItemNo = itemNo, Qty = 0d };
                SetReportData(rd, null, relLibInfo);
                if (string.IsNullOrEmpty(rd.Unit)) rd.Unit = "EA";
                if (!report.ContainsKey(relLibInfo.LibBase.Id)) report.Add(relLibInfo.LibBase.Id, rd);
                report[relLibInfo.LibBase.Id].Qty += 1;

            }
        }

        /// <summary>
        /// Only works on WhpaNodeAttachment connectors. Order and Name are used to build the error
        /// keys.
        /// </summary>
        private void SetTerminalAndSealData(DesignDB dgnDb, Dictionary<string, CircuitDesignPackage.Data.LibraryInfo> lb, EntityPack ep, Dictionary<string, List<string>> cavInfos,
            Dictionary<string, ReportData> report, SchmConn chdSchm, string cavNo, string itemNo)
        {
            var att = ep as WhpaNodeAttachment;
            if (att == null) return;
            var order = att.Order;

            /// For Wire Seal and Terminal
            /// 1. child schematic 부품을 찾아 라이브러리 정보 추출
            /// 2. 라이브러리 정보에서 csa range 확인
            foreach (var contactId in chdSchm.ChildIds.Keys)
            {
                // Each child of the cavity schematic that is a WhpaContact is checked. Child ids
                // that are not contacts are skipped.
                var contactSchm = FindQueries.Schm(_design, contactId);
                if (contactSchm == null) continue;
                var chdEntity = _design.CDocument.EntityMgr.Find<WhpaContact>(contactSchm.Id);
                if (chdEntity == null) continue;

                var csa = 0.0;
                // A Csa that cannot be converted is logged as an invalid attribute in both forms,
                // and that contact is skipped. This happens before the cavity check, so it is
                // logged even for cavities with no relations.
                try { csa = Convert.ToDouble(chdEntity.Csa); }
                catch (Exception) { _eas[EntityType.InvalidAttribute].Add(dgnDb.Name, dgnDb.Id, contactSchm.Id, chdEntity.Id, chdEntity.Name, (int)EntityType.InvalidAttribute, this._doc._lcz.GetCaption(MenuStrings.ReportValidatingAttribute)); _eas[EntityType.InvalidAttribute].Add(itemNo, chdEntity.Id, chdEntity.Name, ErrType.Attributes, this._doc._lcz.GetCaption(MenuStrings.ReportValidatingAttribute)); continue; }

                // The derived lists are reset for each contact. The multiple-match check below
                // therefore compares candidates for one contact only.
                if (!cavInfos.ContainsKey(cavNo)) continue;
                var derivedPartIds = new Dictionary<string, List<string>>();
                var derivedSealIds = new Dictionary<string, List<string>>();
                // sddm : select terminal designation 값
                var sddm = "TERMINAL/" + cavNo;
                var ssld = "WIRESEAL/" + cavNo;
                // A user selection stored as "TERMINAL/<cavity>" or "WIRESEAL/<cavity>" adds 1 for
                // each contact in the cavity. If either attribute exists, the range matching below
                // is skipped for this cavity.
                if (att.Attributes.ContainsKey(sddm)) SetTmlAndSealByUserSelection(lb, report, att, sddm, itemNo);
                if (att.Attributes.ContainsKey(ssld)) SetTmlAndSealByUserSelection(lb, report, att, ssld, itemNo);

                //select terminal wire seal designation 값
                if (!att.Attributes.ContainsKey(sddm) && !att.Attributes.ContainsKey(ssld))
                {
                    // Waterproof or "WP" seals are left out here because SetWaterProofSealData
                    // counts them.
                    foreach (var relId in cavInfos[cavNo])
                    {
                        if (!lb.ContainsKey(relId)) continue;
                        if (lb[relId].LibBase == null) continue;
                        if (lb[relId].PhysicalData == null) continue;
                        if (lb[relId].EtcData == null) continue;
                        var relLibInfo = lb[relId]; //rel id : design db id
                        if (relLibInfo.LibBase.Type == "Wire Seal")
                        {
                            if (relLibInfo.EtcData.WaterProof) continue;
                            if (relLibInfo.EtcData.SealType.ToUpper() == "WP") continue;
                        }
                        if (!derivedPartIds.ContainsKey(cavNo)) derivedPartIds.Add(cavNo, new List<string>());
                        if (!derivedSealIds.ContainsKey(cavNo)) derivedSealIds.Add(cavNo, new List<string>());

                        /// 라이브러리 정보에서 csa range set
                        double min = relLibInfo.PhysicalData.MinCSA;
                        double max = relLibInfo.PhysicalData.MaxCSA;

                        /// csa range 비교
                        if (min <= csa && max >= csa)
                        {
                            if (relLibInfo.LibBase.Type == "Terminal") derivedPartIds[cavNo].Add(relLibInfo.LibBase.PARTNo);
                            if (relLibInfo.LibBase.Type == "Wire Seal") derivedSealIds[cavNo].Add(relLibInfo.LibBase.PARTNo);

                            var rd = new ReportData() { Domain = AccessConfiguration.Domain, Qty = 0d };
                            rd.ItemNo = itemNo;
                            SetReportData(rd, null, relLibInfo);
                            if (string.IsNullOrEmpty(rd.Unit)) rd.Unit = "EA";
                            if (!report.ContainsKey(relLibInfo.LibBase.Id)) report.Add(relLibInfo.LibBase.Id, rd);
                            report[relLibInfo.LibBase.Id].Qty += 1;

                        }
                        else
                        {
                            // Each related part whose range does not contain the contact's CSA is
                            // logged separately. One cavity can therefore produce several entries.
                            var tempKey = order + "  " + att.Name + " (" + cavNo + ")";
                            _eas[EntityType.NoProperCableSerial].Add(
                                dgnDb.Name, dgnDb.Id, contactSchm.Id, chdEntity.Id, tempKey, (int)EntityType.NoProperCableSerial, this._doc._lcz.GetCaption(MenuStrings.InvalidTerminalApplication));
                            _eas[EntityType.NoProperCableSerial].Add(itemNo, tempKey, tempKey, ErrType.Attributes, this._doc._lcz.GetCaption(MenuStrings.InvalidTerminalApplication));

                        }

                    }
                }

                // More than one terminal part number or more than one seal part number for the
                // same cavity is logged as multiple terminals found. The counted rows stay in
                // place.
                foreach (var termKey in derivedPartIds.Keys)
                {
                    if (!derivedPartIds.ContainsKey(termKey)) continue;
                    if (!derivedSealIds.ContainsKey(termKey)) continue;
                    if (derivedPartIds[termKey].Count > 1 || derivedSealIds[termKey].Count > 1)
                    {
                        var tempKey = order + "  " + att.Name + " (" + termKey + ")";
                        _eas[EntityType.NoProperCableSerial].Add(
                            dgnDb.Name, dgnDb.Id, contactSchm.Id, chdEntity.Id, tempKey, (int)EntityType.NoProperCableSerial, this._doc._lcz.GetCaption(MenuStrings.MultiTerminalsFound));
                        _eas[EntityType.NoProperCableSerial].Add(itemNo, tempKey, tempKey, ErrType.Attributes, this._doc._lcz.GetCaption(MenuStrings.MultiTerminalsFound));
                    }
                }
            }
        }

        /// <summary>
        /// The attribute's Id is used as the library key. If the attribute is missing or that key
        /// is not in the fetched library map, nothing is added. Otherwise the part's row gains 1.
        /// </summary>
        private void SetTmlAndSealByUserSelection(Dictionary<string, CircuitDesignPackage.Data.LibraryInfo> lb, Dictionary<string, ReportData> report, EntityPack ep, string key, string itemNo)
        {
            if (!ep.Attributes.ContainsKey(key)) return;
            var ae = ep.Attributes[key];
            if (!lb.ContainsKey(ae.Id)) return;
            var li = lb[ae.Id];
            var rd = new ReportData() { Domain = AccessConfiguration.Domain, Qty = 0d };
            rd.ItemNo = itemNo;
            SetReportData(rd, null, li);
            if (string.IsNullOrEmpty(rd.Unit)) rd.Unit = "EA";
            if (!report.ContainsKey(li.LibBase.Id)) report.Add(li.LibBase.Id, rd);
            report[li.LibBase.Id].Qty += 1;
        }

        /// <summary>
        /// Adds each tallied sub-part count to a row keyed by "libraryId/Rev". Library entries
        /// without LibBase are skipped.
        /// </summary>
        private void SetSubpartData(Dictionary<string, int> subPartIds, Dictionary<string, ReportData> report, string itemNo)
        {
            Dictionary<string, CircuitDesignPackage.Data.LibraryInfo> lbDicts = CircuitDesignPresentor.Helper.Library.DBCommand.GetLibraryInfosByIds(new List<string>(subPartIds.Keys), Apps.Mfg);
            if (lbDicts != null)
            {
                string key = null;
                foreach (var libKey in lbDicts.Keys)
                {
                    if (!lbDicts.ContainsKey(libKey)) continue;
                    if (lbDicts[libKey].LibBase == null) continue; ///ex) 자동부품일 경우(컷팅포인트, 리드 등) LibBase가 NULL인 경우가 있음
                    key = libKey + "/" + lbDicts[libKey].LibBase.Rev;
                    var rd = new ReportData() { Domain = AccessConfiguration.Domain, ItemNo = itemNo, Qty = 0d };
                    SetReportData(rd, null, lbDicts[libKey]);
                    if (string.IsNullOrEmpty(rd.Unit)) rd.Unit = "EA";
                    if (!report.ContainsKey(key)) report.Add(key, rd);
                    report[key].Qty += subPartIds[libKey];
                }
            }
        }

        /// <summary>
        /// WHP tape 관련 정보 수집
        /// tape는 뒤에 routing 별로 부족한 length 채우는 tape 수를 계산해서
        /// 리포트에 더해준다
        /// </summary>
        /// <param name="key"></param>
        /// <param name="tapeReport"></param>
        /// <param name="om"></param>
        /// <param name="li"></param>
        private void SetTapeData(string itemNo, string key, Dictionary<string, ReportData> tapeReport, ObjectDocument om, CircuitDesignPackage.Data.LibraryInfo li)
        {
            // The tape row starts at zero. SetQtyData adds bundle lengths in metres, and
            // ExecuteReports scales TapeType rows at the end of each item.
            var rd = new ReportData() { Domain = AccessConfiguration.Domain, ItemNo = itemNo, Qty = 0d };
            this.SetReportData(rd, om, li);
            if (string.IsNullOrEmpty(rd.Unit)) rd.Unit = "M";
            tapeReport.Add(key, rd);
        }

        /// <summary>
        /// 리포트 데이터의 수량을 계산한다
        /// </summary>
        /// <param name="partNo">리포트의 품번</param>
        /// <param name="key">라이브러리 정보 고유성을 가지고있는 키</param>
        /// <param name="chk">라우팅 별로, 같은 이름의 부품이 나온다면 한번만 나오도록 체크</param>
        /// <param name="li">리포트 출력할 부품을 찾은 라이브러리 정보 객체</param>
        /// <param name="od">부품이 놓여진 라우팅</param>
        /// <param name="om">리포트 출력할 대상 / 실제 놓여진 부품의 schm 정보</param>
        /// <param name="r">리포트</param>
        /// <param name="tr">테이프 리포트</param>
        private void SetQtyData(DesignDB dgnDb, string partNo, string key, Dictionary<string, string> chk, CircuitDesignPackage.Data.LibraryInfo li, Pair<RemoveFigureContainer, PartNumberDesingOutput> od, ObjectDocument om,
                Dictionary<string, ReportData> r, Dictionary<string, ReportData> tr)
        {
            // Contacts with the same name form the two ends of one wire. The name is recorded in
            // chk so the pair is measured only once per item.
            if (om.enty is WhpaContact)
            {
                /// 같은 이름의 contact는 한번만 계산함
                var name = om.enty.Name;
                if (chk.ContainsKey(name)) return;
                chk.Add(name, name);
                /// 같은 이름의 contact 두 개를 찾아 그 사이의 경로 길이를 계산
                // The contacts are the wire ends of the report document, which the design itself
                // does not hold: the route is measured between their schematics and the adjusting
                // lengths are theirs.
                var objIds = _doc._objMap.Where(e => e.Value.enty is WhpaContact && e.Value.enty.Name == name)
                            .Where(e => !od.FirstItem.Removers[HarnessLayerType.Others].ContainsKey(e.Value.enty.Id) && !od.SecondItem.RemoveIds.ContainsKey(e.Value.enty.Id))
                            .Select(e => e.Value).ToList();
                // Exactly two contacts with this name that the item does not remove are required.
                // For example, a route of 1200 with AdjLen 30 and 20 gives 1250, which adds 1.25
                // to the row. One or three matching contacts log a "pair not found" error instead.
                if (objIds.Count == 2)
                {
                    var len = FindQueries.RouteLength(_design, objIds[0].schm, objIds[1].schm);
                    // A route length of zero adds nothing, and the adjusting lengths are ignored
                    // in that case.
                    if (len != 0d)
                    {
                        var entyFrom = objIds[0].enty as WhpaContact;
                        var entyTo = objIds[1].enty as WhpaContact;
                        var adjlen = 0.0;
                        if (entyFrom != null && entyTo != null)
                            adjlen = entyFrom.AdjLen + entyTo.AdjLen;
                        len += adjlen;
                        if (r.ContainsKey(key)) r[key].Qty += System.Convert.ToDouble(len) / 1000;
                    }
                }
                else
                {
                    //error log 처리
                    _eas[EntityType.InvalidAttribute].Add(dgnDb.Name, dgnDb.Id, om.schm.Id, om.enty.Id, om.enty.Name, (int)EntityType.InvalidAttribute, _doc._lcz.GetCaption(MenuStrings.ReportContactPairNotFound));
                    _eas[EntityType.InvalidAttribute].Add(partNo, om.enty.Id, om.enty.Name, ErrType.Attributes, _doc._lcz.GetCaption(MenuStrings.ReportContactPairNotFound));
                    return;
                }
            }
            else if (om.enty.Type == WeightType)
            {
                /// 단위가 kg인 weight도 체크
                if (r.ContainsKey(key)) r[key].Qty += li.PhysicalData.Weight;
            }
            else
            {
                // SetDefaultData creates no part row for tapes. A tape object only adds here if
                // its key was added to the part dictionary elsewhere.
                if (r.ContainsKey(key)) r[key].Qty += 1; /// tape를 제외한 일반 부품은 단순 갯수 
            }

            // Tape quantity is the sum of the lengths of every WhtBundle parent, divided by 1000.
            // For example, bundles of 300 and 450 add 0.75. Objects with no parents add nothing.
            if (om.enty.Type == TapeType || om.enty.Type == ColdBondTapeType)
            {
                if (om.parentEnties == null) return;
                if (om.parentEnties.Count == 0) return;

                foreach (var pent in om.parentEnties)
                {
                    var bundle = pent as WhtBundle;
                    if (bundle == null) continue;
                    var len = bundle.Length;
                    if (tr.ContainsKey(key))
                    {
                        tr[key].Qty += System.Convert.ToDouble(len) / 1000;/// tape의 피복과 잘림 계산을 최종에서 뒤에서 한다.
                    }
                }
            }
        }

        /// <summary>
        /// division 추가
        /// </summary>
        /// <param name="od"></param>
        /// <param name="li"></param>
        /// <returns></returns>
        private string GetDivision(ObjectDocument od, CircuitDesignPackage.Data.LibraryInfo li)
        {
            // Assembly is the default. Tubes go to Blending and labels to CircuitCheck. A wire
            // seal or terminal goes to Blending when its parent schematic has PlugType, and to
            // Compress otherwise. If the entity or a parent schematic cannot be found, the result
            // is None.
            string division = Division.Assembly;
            if (od != null)
            {
                if (od.enty == null) return Division.None;
                var enty = od.enty;
                if (enty.Type == TubeType)
                {
                    division = Division.Blending;
                }
                else if (enty.Type == LabelType)
                {
                    division = Division.CircuitCheck;
                }
                else if (enty.Type == WireSealType || enty.Type == TerminalType)
                {
                    var chdSchm = od.schm;
                    var pntSchm = FindQueries.Schm(_design, chdSchm.ParentId);
                    if (pntSchm == null) return Division.None;
                    if (pntSchm.Type == PlugType) division = Division.Blending;
                    else division = Division.Compress;
                }
                else if (enty.Type == EtcPartType)
                {
                    // Etc attachments take the wire seal or terminal rule through DrivenType.
                    // Other entities with this type fall back to the library type "Label".
                    var att = enty as WhpaEtcAttachment;
                    if (att != null)
                    {
                        var chdSchm = od.schm;
                        if (chdSchm == null) return Division.None;
                        if (att.DrivenType == WireSealType || att.DrivenType == TerminalType)
                        {
                            var pntSchm = FindQueries.Schm(_design, chdSchm.ParentId);
                            if (pntSchm == null) return Division.None;
                            if (pntSchm.Type == PlugType) division = Division.Blending;
                            else division = Division.Compress;
                        }
                    }
                    else
                    {
                        //Label 인 경우
                        if (li.LibBase.Type == "Label") division = Division.CircuitCheck;
                    }
                }
            }
            else
            {
                // Parts derived from library data alone have no placed object. Labels go to
                // CircuitCheck, and wire seals and terminals always go to Blending, whatever their
                // parent.
                if (li == null) return Division.None;
                if (li.LibBase == null) return Division.None;
                if (li.LibBase.Type == "Label") division = Division.CircuitCheck;
                if (li.LibBase.Type == "Wire Seal" || li.LibBase.Type == "Terminal") division = Division.Blending;
            }
            return division;
        }

        private void SetReportData(ReportData rd, ObjectDocument od, CircuitDesignPackage.Data.LibraryInfo li)
        {
            // DesignId, Id and EntType are filled only for rows built from a placed object. A
            // library type of Label, Wire Seal or Terminal overrides the entity's own Type code.
            if (od != null)
            {
                rd.DesignId = _design.Id;
                rd.Id = od.enty.Id;
                if (li.LibBase.Type == "Label") rd.EntType = LabelType;
                else if (li.LibBase.Type == "Wire Seal") rd.EntType = WireSealType;
                else if (li.LibBase.Type == "Terminal") rd.EntType = TerminalType;
                else rd.EntType = od.enty.Type;
            }
            rd.Division = this.GetDivision(od, li);
            if (li.LibBase != null)
            {
                rd.LibraryId = li.LibBase.Id;
                rd.PartNumber = li.LibBase.PARTNo;
                rd.PartName = li.LibBase.PARTName;
                rd.SerialNumber = li.LibBase.SerialNo;
                rd.SerialName = li.LibBase.SerialName;
                rd.Manufacturer = li.LibBase.Manufacturer;
                rd.Cost = li.LibBase.Cost.ToString();
                rd.Type = li.LibBase.Type;
                rd.SubType = li.LibBase.SubType;
                rd.Description = li.LibBase.Description;
                // Rev must be empty or an integer string. Empty gives 0, and any other non-numeric
                // text makes Convert.ToInt32 throw.
                rd.Rev = string.IsNullOrEmpty(li.LibBase.Rev) ? 0 : System.Convert.ToInt32(li.LibBase.Rev);
            }

            ///PhysicalData는 라이브러리 등록시 사양에 맞는 제원 정보가 곱해질 행위가 없으니 굳이 연산로직 추가 안해도 됨.
            if (li.PhysicalData != null)
            {
                rd.Size = li.PhysicalData.Size.ToString();
                rd.Weight = li.PhysicalData.Weight.ToString();
                rd.InsertionForce = li.PhysicalData.InsertionForce.ToString();
                rd.InsertionSound = li.PhysicalData.InsertionSound.ToString();
                rd.LowTempRange = li.PhysicalData.LowTempRange.ToString();
                rd.HighTempRange = li.PhysicalData.HighTempRange.ToString();
                rd.LowHumidityRange = li.PhysicalData.LowHumidityRange.ToString();
                rd.HighHumidityRange = li.PhysicalData.HighHumidityRange.ToString();
                rd.WaterProofCapability = li.PhysicalData.WaterProofCapability.ToString();
                rd.Thickness = li.PhysicalData.Thickness.ToString();
                rd.Width = li.PhysicalData.Width.ToString();
                rd.Height = li.PhysicalData.Height.ToString();
                rd.Depth = li.PhysicalData.Depth.ToString();
                rd.Strip = li.PhysicalData.Strip.ToString();
                rd.SQ_L = li.PhysicalData.SQ_L.ToString();
                rd.SQ_H = li.PhysicalData.SQ_H.ToString();
                rd.CSA = li.PhysicalData.CSA.ToString();
                rd.JSCA = li.PhysicalData.JCSA.ToString();
                rd.OutsideDiameter = li.PhysicalData.OutsideDiameter.ToString();
                rd.SpecificWeight = li.PhysicalData.SpecificWeight.ToString();
                rd.Diameter = li.PhysicalData.Diameter.ToString();
                rd.MaxDiameter = li.PhysicalData.MaxDiameter.ToString();
                rd.InsulatedThickness = li.PhysicalData.InsulatedThickness.ToString();
                rd.AllowableLowTemp = li.PhysicalData.AllowableLowTemp.ToString();
                rd.AllowableHighTemp = li.PhysicalData.AllowableHighTemp.ToString();
                rd.StandardLength = li.PhysicalData.StandardLength.ToString();
                rd.MinOutSideDiameter = li.PhysicalData.MinOutSideDiameter.ToString();
                rd.MaxOutSideDiameter = li.PhysicalData.MaxOutSideDiameter.ToString();
                // Unit comes from the library here. The callers only apply their "EA", "M" or "Kg"
                // default afterwards, when this value is null or empty.
                rd.Unit = li.PhysicalData.Unit;
            }

            ///Electrical Data는 라이브러리 등록시 사양에 맞는 EL 정보가 곱해질 행위가 없으니 굳이 연산로직 추가 안해도 됨.
            if (li.ElectricalData != null)
            {
                rd.CurrentRating = li.ElectricalData.CurrentRating.ToString();
                rd.ContactResisTance = li.ElectricalData.ContactResisTance.ToString();
                rd.InsulationResistance = li.ElectricalData.InsulationResistance.ToString();
                rd.DieletricStriength = li.ElectricalData.DieletricStriength.ToString();
                rd.RatedVoltage = li.ElectricalData.RatedVoltage.ToString();
                rd.VoltageDrop = li.ElectricalData.VoltageDrop.ToString();
                rd.ConductorResistance = li.ElectricalData.ConductorResistance.ToString();
            }

            if (li.EtcData != null)
            {
                rd.Color = li.EtcData.Color;
                rd.SealType = li.EtcData.SealType;
                rd.Plate = li.EtcData.Plate;
                rd.Material = li.EtcData.Material;
                rd.MaterialCode = li.EtcData.MaterialCode;
                rd.Abbreviation = li.EtcData.Abbreviation;
            }
        }

        /// <summary>
        /// Circumference times 1.2, divided by len. For example, a diameter of 10 and a len of 100
        /// give 10 × π × 1.2 / 100 ≈ 0.377.
        /// </summary>
        private double GetTubeTapeQty(CircuitDesignPackage.Data.LibraryInfo li, double len)
        {
            //tube 길이는 제품 하나당, 하니스 하나당 length
            double qty = li.PhysicalData.Diameter * Math.PI * 1.2 / len;
            return qty;
        }

        private double GetSegmentTapeQty()
        {
            var tapeSum = 0.0;
            foreach (var key in _doc.SegmentContainCircuitInfoMap.Keys)
            {
                var segDiameter = _doc.SegmentContainCircuitInfoMap[key].SegmentDiameter;
            }
            return tapeSum;
        }

        /// <summary>
        /// Orders rows by Type with StringLogicalComparer, so digits inside the text are compared
        /// as numbers.
        /// </summary>
        private int Compare(ReportData rd1, ReportData rd2)
        {
            return StringLogicalComparer.Compare(rd1.Type, rd2.Type);
        }
    }
}
