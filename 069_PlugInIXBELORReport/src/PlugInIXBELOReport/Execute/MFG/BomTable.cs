/*
 * Builds a bill of materials for each output item number from the report document's object map and
 * its library data, and records problems in _eas as it goes. Do runs on a background worker:
 * ExecuteReports walks each item's entities and skips removed ones. It makes one row per library
 * id, adds seal and terminal rows found through connector cavities, and sums quantities: counts,
 * wire route lengths and bundle lengths, each divided by 1000. GetDataTables then copies each
 * item's rows into a ten-column DataTable. Create must run after Do, because it passes both maps
 * to the result panel and returns null while ReportMap is unset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

using Lemonade;
using ZenbeNex;
// using Lemonade.CadSystem.Geometry; (no file declares this namespace)
// using Lemonade.Geometry.Geometries; (no file declares this namespace)
using ZenbeNex.Kernel;
// using Lemonade.Communication; (no file declares this namespace)
// using Lemonade.CollectionHelper; (no file declares this namespace)
// using Lemonade.Drawing; (no file declares this namespace)
using AccessConfigService;
using DevExpress.Data.Mask;
using CommPackage;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Report.Error;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Entity;
// using CircuitDesignPackage.LibBase; (no file declares this namespace)
using System.Linq;
using DevExpress.XtraEditors;
using NetDataPkg.LibBaseData;
using LocalizationPackage;
// using CircuitDesignPresentor.Report; (no file declares this namespace)
using CircuitDesignPresentor;
// using NetDataPkg.ConnData; (no file declares this namespace)
using ReportResult.Gui;
using CircuitDesignPresentor.Util;
// using NetDataPkg.Connectivity.MFG; (no file declares this namespace)
// using NetDataPkg.ConnectivityData; (no file declares this namespace)
// using NetDataPkg.Diagram; (no file declares this namespace)
using DbType = CircuitDesignPackage.Report.Error.DbType;

namespace PlugInIXBELOReport.Execute.MFG
{
	/// <summary>
	/// Each row lives in a per-item dictionary keyed by library id, so a part that appears again
	/// raises its Qty instead of adding a second row.
	/// </summary>
	public class BomTable : AboveReport            
	{
        /// <summary>
        /// Design used for every schematic, figure, entity and route-length lookup below; the
        /// report document itself comes from the base class as _doc.
        /// </summary>
        ICircuitDesign _design;
		/// <summary>
		/// Item number mapped to its sorted report rows, filled by Do and read by Create and
		/// GetDataTables.
		/// </summary>
		Dictionary<string, List<ReportData>> ReportMap;
        /// <summary>
        /// Same keys as ReportMap, each holding a DataTable copy of that item's rows for the result
        /// panel.
        /// </summary>
        Dictionary<string, DataTable> DataTableMap;

		public BomTable(ReportDocument doc, ICircuitDesign design) : base(doc) 
        {
            _design = design;
		}

		/// <summary>
		/// The worker is passed on to ExecuteReports, and the data tables are built straight from
		/// its result, so the two maps always share keys. Returning an empty string signals
		/// success; the cancel branch sets e.Cancel and returns the localized cancel caption
		/// instead.
		/// </summary>
		public override string Do(object sender, DoWorkEventArgs e)
		{            
            var worker = sender as BackgroundWorker;

			ReportMap = ExecuteReports(worker);
            DataTableMap = GetDataTables();
			if (null == ReportMap)
			{
				e.Cancel = true;
				return _doc._lcz.GetCaption(MenuStrings.Designreview_msg_cancel);
			}
			return string.Empty;
		}

		/// <summary>
		/// Builds the result panel from both maps. The same caption is passed as the panel's title
		/// argument and also stored in its Tag.
		/// </summary>
		public override XtraUserControl Create()
		{
			if (null == ReportMap)
				return null;
            return new ReportResult.Gui.PnlReportList(ReportMap, _doc.App, _doc._lcz.GetCaption(MenuStrings.Designreview_msg_cancel), DataTableMap) { Tag = _doc._lcz.GetCaption(MenuStrings.Designreview_msg_cancel) };
		}

        /// <summary>
        /// For each item number, creates a fresh table from GetDataTable and adds one row per
        /// ReportData, copying only the ten columns that table defines. Fields such as PartName or
        /// Weight stay on the ReportData objects in ReportMap and never reach the table.
        /// </summary>
        private Dictionary<string, DataTable> GetDataTables()
        {
            Dictionary<string, DataTable> dicDt = new Dictionary<string, DataTable>();

            foreach (var key in ReportMap.Keys)
            {
                string ItemNo = key;
                // A new table for every item, so rows of different items never mix.
                DataTable dt = GetDataTable();
                
                // Dictionary에 ItemNo를 키로 추가
                if(!dicDt.ContainsKey(key))
                    dicDt.Add(ItemNo, dt);

                var datas = ReportMap[key];
                foreach (var data in datas)
                {
                    DataRow nDr = dt.NewRow();
                    nDr["DesignId"] = data.DesignId;
                    nDr["Id"] = data.Id;
                    nDr["EntType"] = data.EntType;
                    nDr["ItemNo"] = data.ItemNo;
                    nDr["Type"] = data.Type;
                    nDr["PartNumber"] = data.PartNumber;
                    nDr["Description"] = data.Description;
                    nDr["Manufacturer"] = data.Manufacturer;
                    nDr["Unit"] = data.Unit;
                    nDr["Qty"] = data.Qty;

                    dt.Rows.Add(nDr);
                }
            }
            return dicDt;
        }

        /// <summary>
        /// Columns.Add(name) with no type argument creates string-typed columns, so Qty and EntType
        /// are stored as text here.
        /// </summary>
        private DataTable GetDataTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("DesignId");
            dt.Columns.Add("Id");
            dt.Columns.Add("EntType");
            dt.Columns.Add("ItemNo");
            dt.Columns.Add("Type");
            dt.Columns.Add("PartNumber");
            dt.Columns.Add("Description");
            dt.Columns.Add("Manufacturer");
            dt.Columns.Add("Unit");
            dt.Columns.Add("Qty");

            return dt;
        }


		/// <summary>
		/// For every item number in OutputDesigns, scans the whole _doc._objMap and gathers rows
		/// into two dictionaries keyed by library id. IxbeLoreport holds ordinary parts plus cavity
		/// seals and terminals; TAPEReport holds entries of types -9000 and -8995. Both are then
		/// merged into one list sorted by Type. The dictionary that is returned is never null, and
		/// an item with no usable entities still gets an empty list.
		/// </summary>
		private Dictionary<string, List<ReportData>> ExecuteReports(BackgroundWorker bw)
		{
			var dicRpt = new Dictionary<string, List<ReportData>>();

            // ItemNo 별로 From - To 구간의 정보를 설계보고서 객체에 저장
			foreach (var itemNo in _doc.OutputDesigns.Keys)
			{
				// Each item gathers its own rows, quantities and measured wires.
				Dictionary<string, string> chk = new Dictionary<string, string>();
				//VELVILIO 추가용 합계
				Dictionary<string, ReportData> IxbeLoreport = new Dictionary<string, ReportData>();
				// chk records wire names that have already been measured for this item, so each
				// named wire's length is added only once even though both of its ends appear in
				// _objMap.
				Dictionary<string, ReportData> TAPEReport = new Dictionary<string, ReportData>();
				if (!_doc.OutputDesigns.ContainsKey(itemNo))
					continue;
				var od = _doc.OutputDesigns[itemNo];
                // Runs for this item before any entity is read, so segment diameters are in place
                // on the item's output before the scan starts.
                _doc.AddSegmentDiameterOnSegment(od);		
                foreach (var om in _doc._objMap)
                {
                    // Data_Design 객체가 없다면 생략
                    if (null == om.Value)
                        continue;
                    if (null == om.Value.enty)
                        continue;

                    // Remove Id에 해당하면 정보 수집에 제외
                    if (od.FirstItem.Removers[HarnessLayerType.Others].ContainsKey(om.Value.enty.Id) || od.SecondItem.RemoveIds.ContainsKey(om.Value.enty.Id))
                        continue;

                    // dgnDb is null when the entity's design id is missing from DesignMap; it
                    // supplies the design name and id for error entries.
                    var dgnDb = _doc.DesignMap.ContainsKey(om.Value.designId) ? _doc.DesignMap[om.Value.designId] : null;

                    // 라이브러리 ID를 기준으로 정보 수집
                    string loc = om.Value.enty.LibraryId;
                    // Library data is resolved for the entity's revision against _doc.RecentData;
                    // loc, the raw LibraryId, stays the row key.
                    var li = LibraryForRevision(om.Value.enty, _doc.RecentData);                    

                    //라이브러리가 없으면
                    if (null == li)
                    {
                        // A missing library writes two error entries of the same message through
                        // the two Add overloads: one tied to design, schematic and entity, the
                        // other tied to the library id. The entity is then skipped and contributes
                        // no row and no quantity.
                        var et = GetEntityType(om.Value.enty.Type);
                        _eas[et].Add(dgnDb.Name, dgnDb.Id, om.Value.schm.Id, om.Value.enty.Id, om.Value.enty.Name,  (int)et
                            , ReportMsg.Msg(et,ErrType.PartNumber, DbType.Library));
                        _eas[et].Add(om.Value.enty.LibraryId, om.Value.enty.Id, om.Value.enty.Name,
                            ErrType.PartNumber, ReportMsg.Msg(et, ErrType.PartNumber, DbType.Library));
                        continue;
                    }
                    else if (null == li.LibBase || null == li.PhysicalData || null == li.ElectricalData || null == li.EtcData) 
                    {
                        // The same two errors and skip apply when any one of LibBase,
                        // PhysicalData, ElectricalData or EtcData is missing. Later steps can
                        // therefore read every one of these four sections without checks.
                        var et = GetEntityType(om.Value.enty.Type);
                        _eas[et].Add(dgnDb.Name, dgnDb.Id, om.Value.schm.Id, om.Value.enty.Id, om.Value.enty.Name, (int)et
                             , ReportMsg.Msg(et, ErrType.PartNumber, DbType.Library));
                        _eas[et].Add(om.Value.enty.LibraryId, om.Value.enty.Id, om.Value.enty.Name,
                            ErrType.PartNumber, ReportMsg.Msg(et, ErrType.PartNumber, DbType.Library));
                        continue;
                    }

                    //항목이 없으면 생성
                    if (!IxbeLoreport.ContainsKey(loc))
                    {
                        // Only the first entity with a given library id creates the row. For types
                        // -9000 and -8995 SetDefaultData adds nothing, so this runs again for
                        // every such entity without ever adding a row.
                        SetDefaultData(itemNo, loc, IxbeLoreport, om.Value, li);
                    }

                    // Runs for every entity, not just the first one per library. A connector's
                    // cavity seals and terminals are therefore counted once per connector entity
                    // that shares this library.
                    SetAdditionalData(dgnDb, itemNo, IxbeLoreport, om.Value, li);

                    // Tube, Tape인 경우 
                    if (om.Value.enty.Type == -9000 || om.Value.enty.Type == -8995)
                    {
                        if (!TAPEReport.ContainsKey(loc))
                        {
                            // Entries of types -9000 and -8995 get their own row in TAPEReport,
                            // which SetQtyData fills with bundle lengths.
                            SetTapeData(itemNo, loc, TAPEReport, om.Value, li);
                        }
                    }

                    // Adds this entity's contribution to the rows created above. It only adds to
                    // rows that already exist and never creates one.
                    SetQtyData(dgnDb, itemNo, loc, chk, li, od, om.Value, IxbeLoreport, TAPEReport);
                }

                #region Report의 Dictionary 정보를 List로 변환
                // Always true on the first pass, because item numbers come from dictionary keys
                // and are unique.
                if (!dicRpt.ContainsKey(itemNo))
					dicRpt.Add(itemNo, new List<ReportData>());

                // Ordinary rows come first and tape rows after; the sort below then reorders them
                // all by Type.
                if (IxbeLoreport.Count != 0)
                    dicRpt[itemNo].AddRange(IxbeLoreport.Values);
                if (TAPEReport.Count != 0)
                    dicRpt[itemNo].AddRange(TAPEReport.Values);

                // Rows with a null Type sort first; the rest use string.CompareTo, which is
                // culture-sensitive. List.Sort is not stable, so rows with equal Type can come out
                // in any order.
                dicRpt[itemNo].Sort((rd1, rd2) =>
                {
                    if (rd1.Type == null && rd2.Type == null)
                        return 0;
                    else if (rd1.Type == null)
                        return -1;
                    else if (rd2.Type == null)
                        return 1;
                    else
                        return rd1.Type.CompareTo(rd2.Type);
                });
                #endregion
            }

			return dicRpt;
		}

        /// <summary>
        /// Precondition: key is not yet in report, since Add throws on a duplicate; ExecuteReports
        /// checks this before calling. The row starts at Qty 0, and SetQtyData supplies the amount.
        /// </summary>
        private void SetDefaultData(string itemNo, string key, Dictionary<string, ReportData> report, ObjectDocument om, LibraryInfo li)
        {
            if (-9000 == om.enty.Type || -8995 == om.enty.Type)
                return;
            ReportData rd = new ReportData()
                {
                    Domain = AccessConfiguration.Domain,
                    ItemNo = itemNo,
                    Qty = 0,
                };
            SetReportData(rd, om, li);
            // The library's PhysicalData.Unit wins when it is set. Otherwise type -6000 defaults
            // to "M" and every other type to "EA".
            if (string.IsNullOrEmpty(rd.Unit))
            {
                if (-6000 == om.enty.Type)
                   rd.Unit = "M";
                else
                    rd.Unit = "EA";
            }
            report.Add(key, rd);
        }


        #region 현황 수량 추가
        
        /// <summary>
        /// Adds seal and terminal rows for a connector whose library lists cavity parts. It stops
        /// early unless the entity has a schematic with children and RelationData with at least one
        /// cavity id. Each child schematic is matched to a cavity number through the text of its
        /// node-layer figure, and that text selects which cavity parts apply.
        /// </summary>
        private void SetAdditionalData(DesignDB dgnDb, string itemNo, Dictionary<string, ReportData> IxbeLoreport, ObjectDocument om, LibraryInfo li)
        {
            var schm = om.schm;
            if (null == schm)
                return;

            if (!schm.ExistChilds)
                return;

            //커넥터에 연결된 방수 Seal과 Terminal 처리

            //relationData에서 CavItem 조회
            if (null == li.RelationData)
                return;
            if (null == li.RelationData.CavityIds)
                return;
            if (0 == li.RelationData.CavityIds.Count)
                return;
            // cavInfos maps a cavity number to the part library ids listed for it, for example "2"
            // to ["X", "Y"].
            Dictionary<string, List<string>> cavInfos = GetCavityIds(li.RelationData);

            //조회된 결과에서 Cavity Id 를 추출해서 Library Id 조회
            List<string> cavIds = new List<string>();
            if (0 < cavInfos.Count)
                cavIds = cavInfos.SelectMany(d => d.Value).ToList();
            var libraryMaps = CircuitDesignPresentor.Helper.Library.DBCommand.GetLibraryInfosByIds(cavIds, Apps.CircuitDesign);
            if (null == libraryMaps)
                return;

            Dictionary<string, int> subpartIds = new Dictionary<string, int>();
            foreach (string key in schm.ChildIds.Keys)
            {
                var schm1 = FindQueries.Schm(_design, key);
                if (null == schm1)
                    continue;

                //부품 정보를 서브파트 리스트에 추가
                var cavWhpaNode = _design.CDocument.EntityMgr.Find<WhpaEtcAttachment>(schm1.Id);
                if (null != cavWhpaNode && !string.IsNullOrEmpty(cavWhpaNode.LibraryId))//cavity에 연결된 부품이 있는 경우만
                {
                    var libcavWhpaNode = cavWhpaNode.LibraryId;
                    if (!string.IsNullOrEmpty(libcavWhpaNode))
                    {
                        if (!subpartIds.ContainsKey(libcavWhpaNode))
                            subpartIds.Add(libcavWhpaNode, 1);
                        else
                            subpartIds[libcavWhpaNode]++;
                    }
                }

                // The cavity number is read from the child's figure on the Node layer. A child
                // with no figure, or with a figure that is not text, is skipped for both seals and
                // terminals.
                var fg = CircuitDesignPresentor.Helper.CircuitFindHelper.FindFigure(_design, schm1.Id, MfgLayerCategory.Node);
                if (null == fg)
                    continue;

                var txtFigure = fg as IText;
                if (null == txtFigure)
                    continue;

                //cavity 논리번호가
                if (!schm1.ExistChilds)
                    SetWaterProofSealData(libraryMaps, li, om.enty, cavInfos, IxbeLoreport, txtFigure.Text, itemNo);
                SetTerminalAndSealData(dgnDb, libraryMaps, om.enty, cavInfos, IxbeLoreport, schm1, txtFigure.Text, itemNo);
            }

        }
        /// <summary>
        /// Splits each RelationData.ChildId entry on '/': the first part is the cavity number and
        /// the second is a part library id. Anything after the second part is ignored. Entries
        /// lacking either part are dropped, and ids that share a cavity number are kept in their
        /// original order.
        /// </summary>
        private Dictionary<string, List<string>> GetCavityIds(RelationData rel)
        {
            var cavInfos = new Dictionary<string, List<string>>();
            char delim = '/';
            foreach (string strData in rel.ChildId)
            {
                string cavNo = string.Empty, cavId = string.Empty;
                cavNo = strData.Split(delim).IsValidIndex(0) ? strData.Split(delim)[0] : string.Empty;
                cavId = strData.Split(delim).IsValidIndex(1) ? strData.Split(delim)[1] : string.Empty;
                if (string.IsNullOrEmpty(cavNo))
                    continue;
                if (string.IsNullOrEmpty(cavId))
                    continue;

                if (!cavInfos.ContainsKey(cavNo))
                    cavInfos.Add(cavNo, new List<string>() { cavId });
                else
                    cavInfos[cavNo].Add(cavId);
            }
            return cavInfos;
        }

        /// <summary>
        /// For the cavity number given as text, adds one to the row of each listed part that is a
        /// "Wire Seal" marked WaterProof with a non-empty SealType. Rows are keyed by the part's
        /// LibBase.Id in the shared report map. A new ReportData is built on each match but is only
        /// stored when no row exists yet.
        /// </summary>
        private void SetWaterProofSealData(Dictionary<string, LibraryInfo> lb, LibraryInfo li, EntityPack ep, Dictionary<string, List<string>> cavInfos, Dictionary<string, ReportData> report, string cavNo, string itemNo)
        {
            if (!cavInfos.ContainsKey(cavNo))
                return;
            foreach (var cavId in cavInfos[cavNo])
            {
                if (!lb.ContainsKey(cavId))
                    continue;
                var cavLib = lb[cavId];
                if (null == cavLib)
                    continue;
                // The EtcData check is on the connector's library li, while the WaterProof and
                // SealType reads below use the cavity part's own EtcData.
                if (null == cavLib.LibBase || null == li.EtcData)
                    continue;
                if (cavLib.LibBase.Type != "Wire Seal")
                    continue;
                if (cavLib.LibBase.Type != "Wire Seal")
                    continue;
                if (!cavLib.EtcData.WaterProof)
                    continue;
                if (string.IsNullOrEmpty(cavLib.EtcData.SealType))
                    continue;

                ReportData rData = new ReportData()
                {
                    Domain = AccessConfiguration.Domain,
                    ItemNo = itemNo,
                    Qty = 0,
                };
                SetReportData(rData, null, cavLib);
                if (string.IsNullOrEmpty(rData.Unit))
                    rData.Unit = "EA";
                if (!report.ContainsKey(cavLib.LibBase.Id))
                    report.Add(cavLib.LibBase.Id, rData);
                report[cavLib.LibBase.Id].Qty += 1;
            }
        }
        /// <summary>
        /// For each contact under the cavity schematic, reads its CSA and adds one to the row of
        /// every cavity part whose MinCSA..MaxCSA range, bounds included, holds that value.
        /// Waterproof seals are skipped here because SetWaterProofSealData counts them. ep must be
        /// a node attachment; its Order and Name label the error entries.
        /// </summary>
        private void SetTerminalAndSealData(DesignDB dgnDb, Dictionary<string, LibraryInfo> lb, EntityPack ep, Dictionary<string, List<string>> cavInfos, Dictionary<string, ReportData> report, SchmConn chdSchm, string cavNo, string itemNo)
        {
            var wp = ep as WhpaNodeAttachment;
            if (null == wp)
                return;
            var order = wp.Order;
            foreach (string key in chdSchm.ChildIds.Keys)
            {
                var schm2 = FindQueries.Schm(_design, key);
                if (null == schm2)
                    continue;
                var wp2 = _design.CDocument.EntityMgr.Find<WhpaContact>(schm2.Id);
                if (null == wp2)
                    continue;
                double csa = 0;
                try
                {
                    csa = System.Convert.ToDouble(wp2.Csa);
                }
                catch (Exception)
                {
                    _eas[EntityType.Contact].Add(dgnDb.Name, dgnDb.Id, schm2.Id, wp2.Id, wp2.Name, (int)EntityType.Contact, _doc._lcz.GetCaption(MenuStrings.PnlTerminalAssignCriteria_error01));
                    _eas[EntityType.Contact].Add(itemNo, wp2.Id, wp2.Name, ErrType.Attribute, _doc._lcz.GetCaption(MenuStrings.PnlTerminalAssignCriteria_error01));
                    continue;
                }
                if (!cavInfos.ContainsKey(cavNo))
                    continue;

                //unlock 할 서브파트 정보
                var subIds1 = new Dictionary<string, List<string>>();
                var subIds2 = new Dictionary<string, List<string>>();
                foreach (var cavId in cavInfos[cavNo])
                {
                    if (!lb.ContainsKey(cavId))
                        continue;
                    var cavLib = lb[cavId];
                    // A "Wire Seal" that is WaterProof or has SealType "WP" (in any case) is left
                    // to the waterproof-seal pass.
                    if (cavLib.LibBase.Type == "Wire Seal" && (cavLib.EtcData.WaterProof || cavLib.EtcData.SealType.ToUpper() == "WP"))//방수단자는 넘어감.
                        continue;
                    if (!subIds1.ContainsKey(cavNo))
                        subIds1.Add(cavNo, new List<string>());
                    if (!subIds2.ContainsKey(cavNo))
                        subIds2.Add(cavNo, new List<string>());
                    double min = cavLib.PhysicalData.MinCSA;
                    double max = cavLib.PhysicalData.MaxCSA;
                    // Example: a contact with Csa 0.5 fits a terminal whose range is 0.3 to 0.75,
                    // so that terminal's row gains 1. A seal whose range starts at 1.0 does not
                    // fit and raises the error below.
                    if (min <= csa && max >= csa)
                    {
                        if (cavLib.LibBase.Type == "Terminal")
                            subIds1[cavNo].Add(cavLib.LibBase.PARTNo);
                        if (cavLib.LibBase.Type == "Wire Seal")
                            subIds2[cavNo].Add(cavLib.LibBase.PARTNo);
                        ReportData rData = new ReportData()
                        {
                            Domain = AccessConfiguration.Domain,
                            Qty = 0,
                        };
                        rData.ItemNo = itemNo;
                        SetReportData(rData, null, cavLib);
                        if (string.IsNullOrEmpty(rData.Unit))
                            rData.Unit = "EA";
                        if (!report.ContainsKey(cavLib.LibBase.Id))
                            report.Add(cavLib.LibBase.Id, rData);
                        report[cavLib.LibBase.Id].Qty += 1;
                    }
                    else
                    {
                        //csa에 맞는 데이터가 없는 경우
                        _eas[EntityType.Node].Add(dgnDb.Name, dgnDb.Id, schm2.Id, wp2.Id, order + "  " + ep.Name + " (" + cavNo + ")",
                           (int)EntityType.Node, _doc._lcz.GetCaption(MenuStrings.PnlTerminalAssignCriteria_error02));
                        _eas[EntityType.Node].Add(itemNo, order + "  " + ep.Name + " (" + cavNo + ")", order + "  " + ep.Name + " (" + cavNo + ")", ErrType.Attribute, _doc._lcz.GetCaption(MenuStrings.PnlTerminalAssignCriteria_error02));
                    }
                }
                //terminal과 seal 등록이 여러 개인 경우 
                foreach (string key1 in subIds1.Keys)
                {
                    if (!subIds1.ContainsKey(key1))
                        continue;
                    if (!subIds2.ContainsKey(key1))
                        continue;
                    // More than one fitting terminal or more than one fitting wire seal for the
                    // same contact is flagged as an ambiguous assignment. Every fitting part has
                    // still been counted above.
                    if (1 < subIds1[key1].Count || 1 < subIds2[key1].Count)
                    {
                        _eas[EntityType.Node].Add(dgnDb.Name, dgnDb.Id, schm2.Id, wp2.Id, order + "  " + ep.Name + " (" + key1 + ")",
                            (int)EntityType.Node, _doc._lcz.GetCaption(MenuStrings.PnlTerminalAssignCriteria_error03));
                        _eas[EntityType.Node].Add(itemNo, order + "  " + ep.Name + " (" + key1 + ")", order + "  " + ep.Name + " (" + key1 + ")", ErrType.Attribute, _doc._lcz.GetCaption(MenuStrings.PnlTerminalAssignCriteria_error03));
                    }
                }
            }
        }
        private void SetSubpartData(Dictionary<string, int> subPartIds, Dictionary<string, ReportData> report, string itemNo)
        {
            var libraryMaps = CircuitDesignPresentor.Helper.Library.DBCommand.GetLibraryInfosByIds(subPartIds.Keys.ToList(), Apps.CircuitDesign);
            //Netdata로 subpart에 저장된 part number의 정보를 구해옴
            if (null != libraryMaps)
            {
                foreach (string key in libraryMaps.Keys)
                {
                    if (!libraryMaps.ContainsKey(key))
                        continue;
                    if (null == libraryMaps[key].LibBase)
                        continue;
                    var lbId = key + "/" + libraryMaps[key].LibBase.Rev;
                    ReportData rData = new ReportData()
                    {
                        Domain = AccessConfiguration.Domain,
                        ItemNo = itemNo,
                        Qty = 0,
                    };
                    SetReportData(rData, null, libraryMaps[key]);
                    if (string.IsNullOrEmpty(rData.Unit))
                        rData.Unit = "EA";
                    if (!report.ContainsKey(lbId))
                        report.Add(lbId, rData);
                    report[lbId].Qty += subPartIds[key];
                }
            }
        }
        #endregion

        #region Tape 추가
        /// <summary>
        /// Precondition: key is absent from tapeReport, which the caller checks. The unit defaults
        /// to "M", and Qty starts at 0 and is filled from bundle lengths.
        /// </summary>
        private void SetTapeData(string itemNo, string key, Dictionary<string, ReportData> tapeReport, ObjectDocument om, LibraryInfo li)
        {
            ReportData rData = new ReportData()
            {
                Domain = AccessConfiguration.Domain,
                ItemNo = itemNo,
                Qty = 0,
            };
            SetReportData(rData, om, li);
            if (string.IsNullOrEmpty(rData.Unit))
                rData.Unit = "M";
            tapeReport.Add(key, rData);
        }
        #endregion

        /// <summary>
        /// Adds one entity's quantity to row key; partNo here carries the item number and is used
        /// only in error entries. Rows absent from r or tr are left alone, so an entity whose row
        /// was never created adds nothing.
        /// </summary>
        private void SetQtyData(DesignDB dgnDb, string partNo, string key, Dictionary<string, string> chk, LibraryInfo li, Pair<RemoveFigureContainer, PartNumberDesingOutput> od, ObjectDocument om,
            Dictionary<string, ReportData> r, Dictionary<string, ReportData> tr)
        {
            #region Wire 길이 적산 (wire의 시작-종료 컨넥터 찾아서 셋 간 거리에, 컨넥터의 유효 길이를 추가)
            //Wire, Tube
            if (om.enty is WhpaContact)
            {
                // Both ends of a wire share its name, so the first end to arrive measures the
                // whole wire and any later end returns here.
                if (chk.ContainsKey(om.enty.Name))
                    return;
                chk.Add(om.enty.Name, om.enty.Name);

                //연결된 와이어 객체를 리스트에 담는다.
                // The wire's ends are the contacts of the report document, which the design itself
                // does not hold: the route is measured between their schematics and the
                // adjusting lengths are theirs.
                var cntrWires = _doc._objMap.Where(e => e.Value.enty is WhpaContact && e.Value.enty.Name == om.enty.Name && (!od.FirstItem.Removers[HarnessLayerType.Others].ContainsKey(e.Value.enty.Id) && !od.SecondItem.RemoveIds.ContainsKey(e.Value.enty.Id))).Select(e => e.Value).ToList();
                if (2 == cntrWires.Count)
                {
                    // A route length of 0 adds nothing and also skips the bundle step below.
                    double len = FindQueries.RouteLength(_design, cntrWires[0].schm, cntrWires[1].schm);
                    if (0 == len)
                        return;

                    double adjAdd = 0;
                    var wp0 = cntrWires[0].enty as WhpaContact;
                    var wp1 = cntrWires[1].enty as WhpaContact;
                    if (null != wp0 && null != wp1)
                    {
                        adjAdd = wp0.AdjLen + wp1.AdjLen;
                    }

                    //경로와 adjLen 합을 m 단위로 변환
                    len += adjAdd;
                    // Example: a 1500 route with AdjLen 20 and 30 gives 1550, and 1550 / 1000 adds
                    // 1.55 to Qty.
                    len /= 1000;
                    if (r.ContainsKey(key))
                        r[key].Qty += System.Convert.ToDouble(len);
                }
                else
                {
                    //체결점이 2개가 아닌 경우 ERROR Report
                    _eas[EntityType.Contact].Add(dgnDb.Name, dgnDb.Id, om.schm.Id, om.enty.Id, om.enty.Name, (int)EntityType.Contact, _doc._lcz.GetCaption(MenuStrings.WhpaCond_error01));
                    // Any count other than two, including one end or three or more, records the
                    // error under both overloads, and the wire adds no length.
                    _eas[EntityType.Contact].Add(partNo, om.enty.Id, om.enty.Name, ErrType.Attribute, _doc._lcz.GetCaption(MenuStrings.WhpaCond_error01));
                    return;
                }
            }
            else
            {
                // Every non-contact entity that passes the filters adds 1, so a part's count is
                // the number of its entities in _objMap.
                if (r.ContainsKey(key))
                    r[key].Qty += 1;//wire 가 아닌 경우 수량을 1씩 추가 함.
            }
            #endregion

            #region 튜브나 테이프이면 번들 길이 적산
            // For types -9000 and -8995, adds each parent bundle's Length divided by 1000 to the
            // TAPEReport row; for example, bundles of 800 and 1200 add 2.0. Parents that are not
            // WhtBundle are skipped.
            if (om.enty.Type == -8995 || om.enty.Type == -9000)
            {
                if (null == om.parentEnties)
                    return;
                if (0 == om.parentEnties.Count)
                    return;
                foreach (var ep in om.parentEnties)
                {
                    var wb = ep as WhtBundle;
                    if (null == wb)
                        continue;
                    var len = wb.Length;
                    if (tr.ContainsKey(key))
                        tr[key].Qty += System.Convert.ToDouble(len) / 1000;
                }
            }
            #endregion
        }


        /// <summary>
        /// Copies library fields into rd. od is null for cavity parts, which leaves their DesignId,
        /// EntType and Id unset. Each library section is copied only when present, so for missing
        /// sections rd keeps its prior values. Unit is taken from PhysicalData and left for callers
        /// to default when empty.
        /// </summary>
        private void SetReportData(ReportData rd, ObjectDocument od, LibraryInfo li)
        {
            if (null != od)
            {
                rd.DesignId = od.designId;
                rd.EntType = od.enty.Type;
                rd.Id = od.enty.Id;
            }
            if (null != li.LibBase)
            {
                rd.PartNumber = li.LibBase.PARTNo;
                rd.PartName = li.LibBase.PARTName;
                rd.SerialNumber = li.LibBase.SerialNo;
                rd.SerialName = li.LibBase.SerialName;
                rd.Manufacturer = li.LibBase.Manufacturer;
                rd.Cost = li.LibBase.Cost.ToString();
                rd.Type = li.LibBase.Type;
                rd.SubType = li.LibBase.SubType;
                rd.Description = li.LibBase.Description;
                // An empty Rev becomes 0; any other value goes through Convert.ToInt32, which
                // throws when the text is not an integer.
                rd.Rev = string.IsNullOrEmpty(li.LibBase.Rev) ? 0 : System.Convert.ToInt32(li.LibBase.Rev);    //Double 형 문제로 Latest 값에서 Rev값이 없어 Error 발생 수정
            }
            if (null != li.PhysicalData)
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
                rd.Unit = li.PhysicalData.Unit;
            }
            if (null != li.ElectricalData)
            {
                rd.CurrentRating = li.ElectricalData.CurrentRating.ToString();
                rd.ContactResisTance = li.ElectricalData.ContactResisTance.ToString();
                rd.InsulationResistance = li.ElectricalData.InsulationResistance.ToString();
                rd.DieletricStriength = li.ElectricalData.DieletricStriength.ToString();
                rd.RatedVoltage = li.ElectricalData.RatedVoltage.ToString();
                rd.VoltageDrop = li.ElectricalData.VoltageDrop.ToString();
                rd.ConductorResistance = li.ElectricalData.ConductorResistance.ToString();
            }
            if (null != li.EtcData)
            {
                rd.Color = li.EtcData.Color;
                rd.SealType = li.EtcData.SealType;
                rd.Plate = li.EtcData.Plate;
                rd.Material = li.EtcData.Material;
                rd.MaterialCode = li.EtcData.MaterialCode;
                rd.Abbreviation = li.EtcData.Abbreviation;
            }
        }

        private double GetTubeTapeQty(LibraryInfo li, double len)
        {
            var qty = li.PhysicalData.Diameter * Math.PI * 1.2 / len;
            return qty;

        }

        private double GetSegmentTapeQty()
        {
            double qty = 0;

            foreach (string key in _doc.SegmentContainCircuitInfoMap.Keys)
            {
                double diameter = _doc.SegmentContainCircuitInfoMap[key].SegmentDiameter;
            }
            return qty;
        }


		#region 비교 함수
		private int Compare(ReportData rd1, ReportData rd2)
		{
			return CircuitDesignPresentor.Util.StringLogicalComparer.Compare(rd1.Type, rd2.Type);
		}
		#endregion
	}
}
