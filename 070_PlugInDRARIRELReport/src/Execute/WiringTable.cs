/*
 * Builds a wiring table report: for each output part number it walks the design's wire contacts,
 * merges the two ends sharing a wire name into one ReportData row, and fills terminal, seal,
 * strip, clip, accessory and length data from library and BOM lookups. Do runs ExecuteReports and
 * CreateReports on a BackgroundWorker and copies the rows into _subListMap; Create shows WiringMap
 * in a panel, so Do must run first. After a part's rows exist, strip info, joint grouping with
 * from/to mirroring, error checks, sorting and numbering run in that order. JointMap and ConnMap
 * persist across parts, while LibMap is reloaded per cavity lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Report.Error;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.Library;
using CircuitDesignPresentor.Network;
using NetDataPkg;
using NetDataPkg.LibBaseData;
// using NetDataPkg.LibBaseData.Compress; (no file declares this namespace)
using ZenbeNex;
using ZenbeNex.Kernel;
using LocalizationPackage;
using Lemonade;
using System.ComponentModel;


namespace PlugInDRARIRELReport.Execute
{
    /// <summary>
    /// Report generator built on AboveReport; it reads the document's object circuit map, output
    /// designs, library, design and BOM maps, and produces rows keyed by part number.
    /// </summary>
    public class WiringTable : AboveReport
    {
        #region Field
        /// <summary>
        /// Circuit design that every FindQueries and EntityMgr lookup in this class searches; its
        /// Id is also stamped into each row's DesignId.
        /// </summary>
        private ICircuitDesign _design;

        /// <summary>
        /// Result of the last Do run, keyed by part number; it is null until Do runs and also when
        /// no part key was produced, and both Do and Create test it for null.
        /// </summary>
        private Dictionary<string, List<ReportData>> WiringMap;
        /// <summary>
        /// Library info for the candidate terminals and the node last looked up by
        /// SetCavityRelation; each call replaces the whole dictionary, so its content only matters
        /// inside that call.
        /// </summary>
        private Dictionary<string, LibraryInfo> LibMap;
        /// <summary>
        /// Ids of type -7999 ends that have already received node and tape accessories; it is never
        /// cleared, so within one WiringTable such an end adds accessories for the first wire that
        /// reaches it and for no later wire.
        /// </summary>
        private Dictionary<string, string> JointMap;
        /// <summary>
        /// Connector schematic ids already expanded by GetJoints, each mapped to the contact names
        /// found in its cavities; an id present here makes GetJoints return null, so joint
        /// accessories are added for a connector at most once per WiringTable.
        /// </summary>
        private Dictionary<string, List<string>> ConnMap;
        #endregion

        #region Constructor
        /// <summary>
        /// WiringMap is left null here and is only assigned by Do.
        /// </summary>
        public WiringTable(ReportDocument doc, ICircuitDesign design)
            : base(doc)
        {
            _design = design;

            LibMap = new Dictionary<string, LibraryInfo>();
            JointMap = new Dictionary<string, string>();
            ConnMap = new Dictionary<string, List<string>>();
        }
        #endregion

        #region GUI
        /// <summary>
        /// Runs on the background worker: sender must be a BackgroundWorker because ReportProgress
        /// is called on it without a null test. On success every part's rows are copied as new
        /// ReportData objects built from the originals into _subListMap, and an empty string is
        /// returned; with no result it sets e.Cancel and returns the localized report caption.
        /// </summary>
        public override string Do(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bw = sender as BackgroundWorker;
            bw.ReportProgress(0);

            WiringMap = ExecuteReports(bw);
            if (WiringMap != null)
            {
                foreach (String part in WiringMap.Keys) //組別
                {
                    // A part already present in _subListMap keeps its existing list and is not
                    // refilled, so running Do again does not add duplicate rows for it.
                    if (_subListMap.ContainsKey(part)) continue;
                    _subListMap.Add(part, new List<ReportData>()); 
                    foreach (ReportData rd in WiringMap[part])
                    {  //子報表初始資料
                        ReportData tmprd = new ReportData(rd);
                        _subListMap[part].Add(tmprd);
                    }
                }
            }

            // A null map means ExecuteReports produced no part keys; the worker is marked as
            // cancelled and the caller receives the report title text.
            if (WiringMap == null)
            {
                e.Cancel = true;
                return _doc._lcz.GetCaption(MenuStrings.地端子線分析報表);
            }
            else return String.Empty;
        }
        /// <summary>
        /// Builds the result panel from WiringMap; it returns null when Do has not produced a map
        /// or when the document or its App is missing, so callers must handle a null control. The
        /// same localized caption serves as the title and as the Tag.
        /// </summary>
        public override DevExpress.XtraEditors.XtraUserControl Create()
        {
            if (WiringMap == null) return null;
            else if (_doc == null) return null;
            else if (_doc.App == null) return null;
            else return new ReportResult.Gui.PnlReportList(WiringMap, _doc.App, _doc._lcz.GetCaption(MenuStrings.地端子線分析報表), null) { Tag = _doc._lcz.GetCaption(MenuStrings.地端子線分析報表) };
        }
        #endregion

        #region Execute
        /// <summary>
        /// Wraps CreateReports with progress 0 and 100. A map without keys is turned into null so
        /// Do treats it as no result; parts whose row lists are empty still count as keys.
        /// </summary>
        private Dictionary<string, List<ReportData>> ExecuteReports(BackgroundWorker bw)
        {
            if (bw != null) bw.ReportProgress(0);
            // 報表 ...
            Dictionary<string, List<ReportData>> reportMap = CreateReports(bw);
            if (reportMap == null) return null;
            else if (reportMap.Count == 0) return null;

            if (bw != null) bw.ReportProgress(100);

            return reportMap;
        }

        /// <summary>
        /// For each part number in _doc.OutputDesigns, every object of _doc._objCircuitMap that
        /// passes CheckModel and CheckDB, is a WhpaContact and is not in that part's RemoveIds is
        /// visited. The first contact with a wire name creates a row and fills its From side; the
        /// next one fills its To side and the length. Tracking maps are recreated per part, so the
        /// same wire name can get a row in each part's list.
        /// </summary>
        private Dictionary<string, List<ReportData>> CreateReports(BackgroundWorker bw)
        {
            String SEGMEMTTYPE = _doc.App.Localizer.GetCaption(MenuStrings.片段);

            // Create Reports
            Dictionary<string, List<ReportData>> reportMap = new Dictionary<string, List<ReportData>>();
            Dictionary<string, string> biLabelMap = new Dictionary<string, string>();
            Dictionary<string, List<SchmConn>> repeatMap = new Dictionary<string, List<SchmConn>>();
            Dictionary<string, string> ecLabelMap = new Dictionary<string, string>();
            // Crimp data is loaded once before the part loop; SetCompress later reads it through
            // _doc._compressMap.
            _doc._compressMap = NetObjGetter.FindCategoryDocuments<CompressInfo>(Tables.Library, "CompressDB", CommPackage.Apps.ECIAD.ToString());
            foreach (string partNo in _doc.OutputDesigns.Keys)
            {  //partNo in group List<rds>
                // biLabelMap holds wire names that already started a row, ecLabelMap names already
                // reported as multi-connected, and repeatMap the schematics of the ends seen for
                // each name; all three start empty for every part.
                biLabelMap = new Dictionary<string, string>();
                ecLabelMap = new Dictionary<string, string>();
                repeatMap = new Dictionary<string, List<SchmConn>>();
                if (!reportMap.ContainsKey(partNo)) reportMap.Add(partNo, new List<ReportData>());

                // SecondItem of this pair supplies RemoveIds, the contacts left out of this part's
                // report.
                Pair<RemoveFigureContainer, PartNumberDesingOutput> screenResult = _doc.OutputDesigns[partNo];

                // The 90 percent budget is split over parts with integer division and then over
                // objects, e.g. 3 parts and 60 objects give 30 per part and 0.5 per object.
                int screenResultCnt = _doc.OutputDesigns.Count;
                int progPerScreenResult = 90 / screenResultCnt;
				double progPerObject = 1.0 / _doc._objCircuitMap.Count * progPerScreenResult;		

                double prog_obj = 0.0;
                foreach (KeyValuePair<string, ObjectDocument> objDocs in _doc._objCircuitMap)
                {
                    if (!CheckModel(objDocs.Value)) continue;
                    SchmConn schm = objDocs.Value.schm;
                    WhpaContact wec = objDocs.Value.enty as WhpaContact;
                    if (wec == null) continue;
                    // The first parent entity and parent schematic are used as the connector
                    // holding this contact, so both lists need at least one item here.
                    EntityPack enty = objDocs.Value.parentEnties[0];
                    SchmConn pschm = objDocs.Value.parentSchms[0];
                    if (screenResult.SecondItem.RemoveIds.ContainsKey(wec.Id)) continue;
                    // wli is the wire library picked by LibraryForRevision against
                    // _doc.RecentData; pli is the connector library from _doc._libMap, null when
                    // its id is absent, and CheckDB decides whether this object is reported.
                    LibraryInfo wli = LibraryForRevision(wec, _doc.RecentData);
                    LibraryInfo pli = _doc._libMap.ContainsKey(enty.LibraryId) ? _doc._libMap[enty.LibraryId] : null;
                    if (!CheckDB(wli, pli, objDocs.Value, partNo)) continue;
                    // wdb is null when the object's design id is missing from _doc.DesignMap or
                    // the entry is not a DesignDB.
                    DesignDB wdb = (_doc.DesignMap.ContainsKey(objDocs.Value.designId) ? _doc.DesignMap[objDocs.Value.designId] : null) as DesignDB;

                    // A name already in biLabelMap means this contact is a further end of a wire
                    // that has been seen in this part.
                    if (biLabelMap.ContainsKey(wec.Name))
                    {
                        // The row is found by WireName in this part's list; it is missing when
                        // GetReportData returned null for the first end, and then this contact
                        // changes nothing.
                        ReportData rd = reportMap[partNo].Find(r => r.WireName == wec.Name);
                        if (rd != null)
                        {  //  bi-lableM1
                            // An empty ToConnector means the row still waits for its second end;
                            // rows blanked by the multi-connect branch below also pass this test.
                            if (string.IsNullOrEmpty(rd.ToConnector))
                            {
                                repeatMap[wec.Name].Add(objDocs.Value.schm);
                                // topology is handed to RouteLength, and SetAccessory reads its
                                // FirstItem as node ids and SecondItem as segment ids; when the
                                // end count is not 2 it is passed on as created here.
                                Pair<List<string>, List<string>> topology = new Pair<List<string>, List<string>>();
                                // Length is computed only when the second end is recorded:
                                // existing length plus route length plus this end's AdjLen.
                                // Example: the first end's AdjLen 150 leaves Length "150"; a route
                                // of 2000.5 and a second AdjLen of 100 give 150 + 2000.5 + 100 =
                                // 2250.5.
                                if (repeatMap[wec.Name].Count == 2)
                                {
                                    double bltLen = FindQueries.RouteLength(_design, topology, repeatMap[wec.Name][0], repeatMap[wec.Name][1]);
                                    int awgLabelLen = (string.IsNullOrEmpty(rd.Length) ? 0 : Convert.ToInt32(rd.Length));
                                    double wiringLen = awgLabelLen + bltLen + wec.AdjLen;
                                    rd.Length = wiringLen.ToString();
                                }

                                // Accessories are looked up between the first two recorded ends of
                                // the wire.
                                SetAccessory(rd, topology, repeatMap[wec.Name][0], repeatMap[wec.Name][1]);

                                WhpaNodeAttachment peNode = enty as WhpaNodeAttachment;
                                if (peNode != null)
                                {
                                    // For a type -8000 node the end label is its Order followed by
                                    // the cavity number padded to two digits, e.g. Order "A" and
                                    // cavity "3" give "A03"; for type -7999 it is "S" plus the
                                    // padded cavity, "S03", and the group is emptied. Other node
                                    // types leave To and ToGrp as they are.
                                    if (peNode.Type == -8000)
                                    {
                                        rd.ToGrp = peNode.Order;
                                        if (!string.IsNullOrEmpty(wec.CavityNumber)) rd.To = peNode.Order + wec.CavityNumber.PadLeft(2, '0');
                                    }
                                    else if (peNode.Type == -7999)
                                    {
                                        rd.ToGrp = string.Empty;
                                        if (!string.IsNullOrEmpty(wec.CavityNumber)) rd.To = "S" + wec.CavityNumber.PadLeft(2, '0');
                                    }
                                }
                                rd.ToConnector = enty.Name;
                                rd.ToCavity = wec.CavityNumber;
                                // A HEAT_SHRINK_TUBE attribute on the contact gives the tube part
                                // and its quantity for this end.
                                if (wec.Attributes.ContainsKey("HEAT_SHRINK_TUBE"))
                                {
                                    rd.ToTube = wec.Attributes["HEAT_SHRINK_TUBE"].Value;
                                    rd.ToTubeLen = wec.Attributes["HEAT_SHRINK_TUBE"].Qty;
                                }
                                // These calls fill the To-side clip, terminal, seal, strip, manual
                                // and before-crimp fields, plus the shared TUBE and BULB values.
                                SetParentChildData(rd, pschm, WireLocation.Endpoint);
                                SetCavityRelation(wdb, rd, schm, wec, pli.RelationData, WireLocation.Endpoint, partNo);
                                SetAdditionalData(rd, schm, wec, WireLocation.Endpoint);
                            }
                            else
                            {
                                // A further end after the row is complete: connectors, cavities
                                // and length are blanked so ExecuteErrorCheck sees the row as
                                // unconnected. The multi-connect error is logged only the first
                                // time in this part, as two entries, one keyed by design,
                                // schematic and entity ids and one by part number and wire name.
                                if (!ecLabelMap.ContainsKey(wec.Name))
                                {
                                    rd.FromConnector = string.Empty;
                                    rd.FromCavity = string.Empty;
                                    rd.ToConnector = string.Empty;
                                    rd.ToCavity = string.Empty;
                                    rd.Length = string.Empty;
                                    ecLabelMap.Add(wec.Name, wec.Name);

                                    //error/多重連接(5003)/圖檔/網表/裝配圖/料號/料名/端子/備註(status)
                                    this._eas[EntityType.MULTICONNECT].Add(
                                           wdb.Name, wdb.Id, schm.Id, objDocs.Value.enty.Id,
                                           objDocs.Value.enty.Name, (int)EntityType.MULTICONNECT,
                                           _doc._lcz.GetCaption(MenuStrings.多重連接));
                                    this._eas[EntityType.MULTICONNECT].Add(
                                        partNo, schm, wec.Name,
                                        ErrType.ERROR, _doc._lcz.GetCaption(MenuStrings.多重連接));
                                }
                            }                            
                        }
                    }
                    else
                    {
                        // First end of a wire name in this part: its schematic is kept for the
                        // later route, and the name is marked before the row is built, so a name
                        // whose row cannot be built still sends its later ends down the other
                        // branch.
                        if (!repeatMap.ContainsKey(wec.Name))
                            repeatMap.Add(wec.Name, new List<SchmConn>() { objDocs.Value.schm });
                        biLabelMap.Add(wec.Name, wec.Name);
                        // GetReportData returns null when the wire library or any of its four data
                        // sections is missing, and such a wire gets no row.
                        ReportData rd = GetReportData(partNo, wli, wec);
                        //根據資料庫條件不用也找不到料的端子線不紀錄
                        if (rd == null) continue;
                        rd.Enty = wec;
                        // DesignId comes from _design, not from the object's own designId used to
                        // find wdb.
                        rd.DesignId = _design.Id;
                        rd.Id = wec.Id;
                        rd.EntType = wec.Type;
                        rd.WireName = wec.Name;
                        WhpaNodeAttachment peNode = enty as WhpaNodeAttachment;
                        if (peNode != null)
                        {
                            // From-side labels use the same node-type rule as the To side: type
                            // -8000 gives Order plus the padded cavity, and type -7999 gives S
                            // plus the padded cavity.
                            if (peNode.Type == -8000)
                            {
                                rd.FromGrp = peNode.Order;
                                if (!string.IsNullOrEmpty(wec.CavityNumber)) rd.From = peNode.Order + wec.CavityNumber.PadLeft(2, '0');
                            }
                            else if (peNode.Type == -7999)
                            {
                                rd.FromGrp = string.Empty;
                                if (!string.IsNullOrEmpty(wec.CavityNumber)) rd.From = "S" + wec.CavityNumber.PadLeft(2, '0');
                            }
                        }
                        rd.FromConnector = enty.Name;
                        rd.FromCavity = wec.CavityNumber;
                        // Length starts as this end's AdjLen and is extended when the second end
                        // arrives.
                        rd.Length = wec.AdjLen.ToString();
                        if (wec.Attributes.ContainsKey("HEAT_SHRINK_TUBE"))
                        {
                            rd.FromTube = wec.Attributes["HEAT_SHRINK_TUBE"].Value;
                            rd.FromTubeLen = wec.Attributes["HEAT_SHRINK_TUBE"].Qty;
                        }
                        SetParentChildData(rd, pschm, WireLocation.Main);
                        SetCavityRelation(wdb, rd, schm, wec, pli.RelationData, WireLocation.Main, partNo);
                        SetAdditionalData(rd, schm, wec, WireLocation.Main);
                        // PartRev copies the library revision parsed in GetReportData.
                        rd.PartRev = rd.Rev;
                        reportMap[partNo].Add(rd);
                    }

			        // Progress builds up per object and is reported once it exceeds 1, then
			        // restarts from zero; with 0.5 per object, 1 is reported on every third object
			        // (0.5, 1.0, 1.5). The value passed is the accumulated slice, not a running
			        // total.
			        prog_obj += progPerObject;
			        if (prog_obj > 1.0) 
			        {
				        bw.ReportProgress((int)prog_obj);
				        prog_obj = 0;
			        }
                }
                
                // The order matters: joint grouping reads From and To connectors, which are
                // complete only after every object is visited; the joint pass sets SUBGROUP, which
                // the sort uses; and numbering runs last so WireNo follows the sorted order.
                List<ReportData> rds = reportMap[partNo];
                ExecuteMainCircuitStripInfo(rds); //主回路的左右端子條號
                ExecuteJointGroup(rds, partNo); //接頭分組
                ExecuteErrorCheck(rds, partNo); //錯誤檢查
                // Both keys are compared as strings, so G10 sorts before G2; rows with the same
                // SUBGROUP are ordered by wire name.
                rds.Sort((rd1, rd2) => { //以組別及線號排序
                    int compare = (rd1.SUBGROUP).CompareTo(rd2.SUBGROUP);
                    if (compare == 0) return (rd1.WireName).CompareTo(rd2.WireName);
                    else return compare;
                });
                SetWireNo(rds); //重新給線號
            }
            return reportMap;
        }


        /// <summary>
        /// 連線配件
        /// </summary>
        /// <param name="rd"></param>
        /// <param name="topology"></param>
        private void SetAccessory(ReportData rd, Pair<List<string>, List<string>> topology, SchmConn contact1, SchmConn contact2)
        {
            // Needs BOM rows for the row's ItemNo, which holds the part number. When both
            // connected schematics are type -8000, node and tape accessories are added, plus
            // heat-shrink tubes and labels of joints found by GetJoints; otherwise the first end
            // of type -7999, checked from contact1, adds node and tape accessories once per
            // JointMap.
            if (BomListMap == null) return;
            if (!BomListMap.ContainsKey(rd.ItemNo)) return;
            if (topology == null) return;
            List<string> nodes = topology.FirstItem; //節點
            List<string> segments = topology.SecondItem; //片段
            // FindConnSchm gives the schematic each contact connects to; if either is not found,
            // nothing is added.
            SchmConn sc1 = FindQueries.FindConnSchm(_design, contact1);
            if (sc1 == null) return;
            SchmConn sc2 = FindQueries.FindConnSchm(_design, contact2);
            if (sc2 == null) return;
            if (sc1.Type == -8000 && sc2.Type == -8000)
            {
                SetAccessoryAssignNode(rd, nodes);
                SetAccessoryTape(rd, segments);
                // GetJoints returns null once either connector was expanded before, so joint tubes
                // and labels are added only for the first wire seen at that connector.
                List<SchmConn> joints = GetJoints(sc1, sc2);
                if (joints != null)
                {
                    if (joints.Count != 0)
                    {
                        foreach (SchmConn jointSchm in joints)
                        {
                            SetAccessoryHeatShrinkTube(rd, jointSchm);
                            SetAccessoryLabel(rd, jointSchm);
                        }
                    }
                }
            }
            else
            {
                if (sc1.Type == -7999)
                {
                    // JointMap lets a type -7999 end add node and tape accessories for a single
                    // wire; later wires reaching the same end get none from here.
                    if (JointMap.ContainsKey(sc1.Id)) return;
                    else JointMap.Add(sc1.Id, sc1.Id);
                    SetAccessoryAssignNode(rd, nodes);
                    SetAccessoryTape(rd, segments);
                }
                else if (sc2.Type == -7999)
                {
                    if (JointMap.ContainsKey(sc2.Id)) return;
                    else JointMap.Add(sc2.Id, sc2.Id);
                    SetAccessoryAssignNode(rd, nodes);
                    SetAccessoryTape(rd, segments);
                }
            }
        }
        /// <summary>
        /// Walks every node on the routed topology and adds one accessory per child: the BOM row
        /// with the child's LibraryId gives part number and quantity, except that type -7999
        /// children take them from their HEAT_SHRINK_TUBE attribute. Children without a match are
        /// skipped.
        /// </summary>
        private void SetAccessoryAssignNode(ReportData rd, List<string> nodes)
        {
            // The BOM list of the part; SetAccessory has already checked that this key exists.
            List<ReportData> accs = BomListMap[rd.ItemNo];
            foreach (string nodeId in nodes)
            {
                SchmConn node = FindQueries.Schm(_design, nodeId);
                if (node == null) continue;
                if (!node.ExistChilds) continue;
                foreach (string childId in node.ChildIds.Keys)
                {
                    SchmConn chdSchm = FindQueries.Schm(_design, childId);
                    if (chdSchm == null) continue;
                    EntityPack chdEnty = FindQueries.EntityById<EntityPack>(_design, chdSchm.Id);
                    if (chdEnty == null) continue;
                    string partNo = string.Empty;
                    string qty = string.Empty;
                    if (chdSchm.Type == -7998)
                    {
                        ReportData rdAcc = accs.Find(b => b.LibraryId == chdEnty.LibraryId);
                        if (rdAcc == null) continue;
                        partNo = rdAcc.PartNumber;
                        qty = rdAcc.Qty.ToString();
                    }
                    else if (chdSchm.Type == -7999)
                    {   //以熱縮管屬性取代縮套數量
                        if (chdEnty.Attributes == null) continue;
                        if (!chdEnty.Attributes.ContainsKey("HEAT_SHRINK_TUBE")) continue;
                        AttributeEntity at = chdEnty.Attributes["HEAT_SHRINK_TUBE"];
                        partNo = at.Value;
                        qty = at.Qty;

                    }                    
                    else if (chdSchm.Type == -9992) //  橡膠止水栓
                    {
                        ReportData rdAcc = accs.Find(b => b.LibraryId == chdEnty.LibraryId);
                        if (rdAcc == null) continue;
                        partNo = rdAcc.PartNumber;
                        qty = rdAcc.Qty.ToString();                            
                    } 
                    else
                    {
                        ReportData rdAcc = accs.Find(b => b.LibraryId == chdEnty.LibraryId);
                        if (rdAcc == null) continue;
                        partNo = rdAcc.PartNumber;
                        qty = rdAcc.Qty.ToString();     
                    }
                    // Four accessory slots fill in order, and a part number takes the first empty
                    // slot only if it differs from each slot before it. Example: with AccCd1 = P1
                    // and slot 2 empty, a second P1 fails slot 2 and, because slots 3 and 4 also
                    // require a difference from AccCd1, it is dropped; a fifth distinct part is
                    // dropped too.
                    if (string.IsNullOrEmpty(rd.AccCd1))
                    {
                        rd.AccCd1 = partNo;
                        rd.AccQty1 = qty;
                    }
                    else if (string.IsNullOrEmpty(rd.AccCd2) && rd.AccCd1 != partNo)
                    {
                        rd.AccCd2 = partNo;
                        rd.AccQty2 = qty;
                    }
                    else if (string.IsNullOrEmpty(rd.AccCd3) && rd.AccCd1 != partNo && rd.AccCd2 != partNo)
                    {
                        rd.AccCd3 = partNo;
                        rd.AccQty3 = qty;
                    }
                    else if (string.IsNullOrEmpty(rd.AccCd4) && rd.AccCd1 != partNo && rd.AccCd2 != partNo && rd.AccCd3 != partNo)
                    {
                        rd.AccCd4 = partNo;
                        rd.AccQty4 = qty;
                    }
                }
            }
        }
        /// <summary>
        /// Adds tape accessories from segment children of type -8995 only; part number comes from
        /// the matching BOM row and slots follow the same first-empty, no-repeat rule as
        /// SetAccessoryAssignNode.
        /// </summary>
        private void SetAccessoryTape(ReportData rd, List<string> segments)
        {
            List<ReportData> accs = BomListMap[rd.ItemNo];
            foreach (string segmentId in segments)
            {
                SchmConn segm = FindQueries.Schm(_design, segmentId);
                if (segm == null) continue;
                if (!segm.ExistChilds) continue;
                foreach (string childId in segm.ChildIds.Keys)
                {
                    SchmConn chdSchm = FindQueries.Schm(_design, childId);
                    if (chdSchm == null) continue;
                    if (chdSchm.Type != -8995) continue;

                    EntityPack chdEnty = FindQueries.EntityById<EntityPack>(_design, chdSchm.Id);
                    if (chdEnty == null) continue;
                    ReportData rdAcc = accs.Find(b => b.LibraryId == chdEnty.LibraryId);
                    if (rdAcc == null) continue;
                    // The BOM quantity is multiplied by 1000 before it is written, e.g. Qty 0.25
                    // becomes "250".
                    double length = rdAcc.Qty * 1000;
                    if (string.IsNullOrEmpty(rd.AccCd1))
                    {
                        rd.AccCd1 = rdAcc.PartNumber;
                        rd.AccQty1 = length.ToString();
                    }
                    else if (string.IsNullOrEmpty(rd.AccCd2) && rd.AccCd1 != rdAcc.PartNumber)
                    {
                        rd.AccCd2 = rdAcc.PartNumber;
                        rd.AccQty2 = length.ToString();
                    }
                    else if (string.IsNullOrEmpty(rd.AccCd3) && rd.AccCd1 != rdAcc.PartNumber && rd.AccCd2 != rdAcc.PartNumber)
                    {
                        rd.AccCd3 = rdAcc.PartNumber;
                        rd.AccQty3 = length.ToString();
                    }
                    else if (string.IsNullOrEmpty(rd.AccCd4) && rd.AccCd1 != rdAcc.PartNumber && rd.AccCd2 != rdAcc.PartNumber && rd.AccCd3 != rdAcc.PartNumber)
                    {
                        rd.AccCd4 = rdAcc.PartNumber;
                        rd.AccQty4 = length.ToString();
                    }
                }
            }
        }
        /// <summary>
        /// Both connectors are registered in ConnMap before collecting, so any later call with
        /// either id returns null; a non-null result can still be empty when no cavity leads to a
        /// joint.
        /// </summary>
        private List<SchmConn> GetJoints(SchmConn cs1, SchmConn cs2)
        {
            if (ConnMap.ContainsKey(cs1.Id)) return null;
            else if (ConnMap.ContainsKey(cs2.Id)) return null;
            else
            {
                ConnMap.Add(cs1.Id, new List<string>());
                ConnMap.Add(cs2.Id, new List<string>());
                List<SchmConn> joints = new List<SchmConn>();
                joints.AddRange(Joint(cs1));
                joints.AddRange(Joint(cs2));
                return joints;
            }
        }
        /// <summary>
        /// Follows children of cs whose ChildIds value is cit_cavity_num, then each terminal under
        /// such a cavity. Every contact name found is recorded in ConnMap[cs.Id], which GetJoints
        /// must have created, and the schematic the terminal connects to is kept unless it is type
        /// -8000.
        /// </summary>
        private List<SchmConn> Joint(SchmConn cs)
        {
            List<SchmConn> joints = new List<SchmConn>();
            foreach (KeyValuePair<string, string> chdSchmPair in cs.ChildIds)
            {
                if (chdSchmPair.Value != "cit_cavity_num") continue;

                SchmConn chdSchm = FindQueries.Schm(_design, chdSchmPair.Key);
                if (chdSchm == null) continue;
                if (!chdSchm.ExistChilds) continue;
                foreach (string terminalId in chdSchm.ChildIds.Keys)
                {
                    SchmConn termianl = FindQueries.Schm(_design, terminalId);
                    if (termianl == null) continue;
                    WhpaContact contact = FindQueries.EntityById<WhpaContact>(_design, termianl.Id);
                    if (contact == null) continue;
                    
                    ConnMap[cs.Id].Add(contact.Name);
                    
                    SchmConn jointSchm = FindQueries.FindConnSchm(_design, termianl);
                    if (jointSchm.Type == -8000) continue;
                    joints.Add(jointSchm);
                }
            }
            return joints;
        }

        /// <summary>
        /// 熱縮管
        /// </summary>
        /// <param name="rd"></param>
        /// <param name="js"></param>
        private void SetAccessoryHeatShrinkTube(ReportData rd, SchmConn js)
        {
            // Reads the joint entity's HEAT_SHRINK_TUBE attribute and puts its value and quantity
            // into the first free accessory slot under the no-repeat rule; a joint without the
            // attribute adds nothing.
            List<ReportData> accs = BomListMap[rd.ItemNo];

            EntityPack jointEnty = FindQueries.EntityById<EntityPack>(_design, js.Id);
            if (jointEnty == null) return;
            if (jointEnty.Attributes == null) return;
            if (!jointEnty.Attributes.ContainsKey("HEAT_SHRINK_TUBE")) return;
            AttributeEntity at = jointEnty.Attributes["HEAT_SHRINK_TUBE"];
            string partNo = at.Value;
            string qty = at.Qty;
            if (string.IsNullOrEmpty(rd.AccCd1))
            {
                rd.AccCd1 = partNo;
                rd.AccQty1 = qty;
            }
            else if (string.IsNullOrEmpty(rd.AccCd2) && rd.AccCd1 != partNo)
            {
                rd.AccCd2 = partNo;
                rd.AccQty2 = qty;
            }
            else if (string.IsNullOrEmpty(rd.AccCd3) && rd.AccCd1 != partNo && rd.AccCd2 != partNo)
            {
                rd.AccCd3 = partNo;
                rd.AccQty3 = qty;
            }
            else if (string.IsNullOrEmpty(rd.AccCd4) && rd.AccCd1 != partNo && rd.AccCd2 != partNo && rd.AccCd3 != partNo)
            {
                rd.AccCd4 = partNo;
                rd.AccQty4 = qty;
            }
        }

        /// <summary>
        /// 標籤
        /// </summary>
        /// <param name="rd"></param>
        /// <param name="js"></param>
        private void SetAccessoryLabel(ReportData rd, SchmConn js)
        {
            // Scans the siblings of the joint, meaning all children of its parent schematic, and
            // adds each child of type -9988 or -9992 whose LibraryId has a BOM row; a joint
            // without a parent id adds nothing.
            if (string.IsNullOrEmpty(js.ParentId)) return;
            List<ReportData> accs = BomListMap[rd.ItemNo];
            string parentId = js.ParentId;
            SchmConn parentSchm = FindQueries.Schm(_design, parentId);
            if (parentSchm == null) return;
            foreach (string childId in parentSchm.ChildIds.Keys)
            {
                SchmConn chdSchm = FindQueries.Schm(_design, childId);
                if (chdSchm == null) continue;
                EntityPack chdEnty = FindQueries.EntityById<EntityPack>(_design, chdSchm.Id);
                if (chdEnty == null) continue;
                string partNo = string.Empty;
                string qty = string.Empty;
                if (chdSchm.Type == -9988 || chdSchm.Type == -9992)
                {
                    ReportData rdAcc = accs.Find(b => b.LibraryId == chdEnty.LibraryId);
                    if (rdAcc == null) continue;
                    partNo = rdAcc.PartNumber;
                    qty = rdAcc.Qty.ToString();
                    if (string.IsNullOrEmpty(rd.AccCd1))
                    {
                        rd.AccCd1 = partNo;
                        rd.AccQty1 = qty;
                    }
                    else if (string.IsNullOrEmpty(rd.AccCd2) && rd.AccCd1 != partNo)
                    {
                        rd.AccCd2 = partNo;
                        rd.AccQty2 = qty;
                    }
                    else if (string.IsNullOrEmpty(rd.AccCd3) && rd.AccCd1 != partNo && rd.AccCd2 != partNo)
                    {
                        rd.AccCd3 = partNo;
                        rd.AccQty3 = qty;
                    }
                    else if (string.IsNullOrEmpty(rd.AccCd4) && rd.AccCd1 != partNo && rd.AccCd2 != partNo && rd.AccCd3 != partNo)
                    {
                        rd.AccCd4 = partNo;
                        rd.AccQty4 = qty;
                    }
                }
            }
        }

        private void ExecuteMainCircuitStripInfo(List<ReportData> rds)
        {
            // Copies LEFT_STRIP and RIGHT_STRIP from node attachments onto the row whose wire name
            // equals their MAIN_CIRCUIT value. Every object in _doc._objCircuitMap is scanned, but
            // only rows in rds can change; a node missing any of the three attributes, or with an
            // empty value, is ignored.
            if (_doc._objCircuitMap == null) return;
            if (_doc._objCircuitMap.Count == 0) return;
            foreach (KeyValuePair<string, ObjectDocument> objDocs in _doc._objCircuitMap)
            { //網表物件的Attribute
                if (objDocs.Value == null) continue;
                else if (objDocs.Value.parentEnties == null) continue;
                else if (objDocs.Value.parentEnties.Count == 0) continue;
                foreach (EntityPack enty in objDocs.Value.parentEnties)
                {
                    if (enty.Type != (int)EntityType.NODE_ATTACH) continue;
                    if (!enty.Attributes.ContainsKey("MAIN_CIRCUIT")) continue;
                    if (!enty.Attributes.ContainsKey("LEFT_STRIP")) continue;
                    if (!enty.Attributes.ContainsKey("RIGHT_STRIP")) continue;
                    AttributeEntity mainCircuit = enty.Attributes["MAIN_CIRCUIT"];
                    if (mainCircuit == null) continue;
                    if (string.IsNullOrEmpty(mainCircuit.Value)) continue;
                    ReportData rd = rds.Find(w => w.WireName == mainCircuit.Value);
                    if (rd == null) continue;
                    AttributeEntity leftStrip = enty.Attributes["LEFT_STRIP"];
                    if (leftStrip == null) continue;
                    if (string.IsNullOrEmpty(leftStrip.Value)) continue;
                    AttributeEntity rightStrip = enty.Attributes["RIGHT_STRIP"];
                    if (rightStrip == null) continue;
                    if (string.IsNullOrEmpty(rightStrip.Value)) continue;

                    rd.LeftStrip = leftStrip.Value;
                    rd.RightStrip = rightStrip.Value;
                }
            }

        }

        /// <summary>
        /// Numbers rows 1, 2, 3 and so on in list order, so it must run after the sort.
        /// </summary>
        private void SetWireNo(List<ReportData> rds)
        {
            int wireNo = 1;
            foreach (ReportData rd in rds)
            {
                rd.WireNo = wireNo;
                wireNo++;
            }
        }

        private void ExecuteJointGroup(List<ReportData> rds, string partNo)
        {
            // One flag per group G1 to G25; ExecuteJointGroup sets at most one true at a time,
            // marking the group of the joint being processed.
            bool[] isGroup = new bool[25];
            for (int grpIdx = 0; grpIdx < isGroup.Length; grpIdx++)
            {
                isGroup[grpIdx] = false;
            }

            foreach (SchmConn jointSchm in _doc.JointSchms)
            {//接頭Schm
                if (!jointSchm.ExistChilds) continue;
                WhpaNodeAttachment jointEnt = _design.CDocument.EntityMgr.Find<WhpaNodeAttachment>(jointSchm.Id);
                if (jointEnt == null) continue;
                string entyName = jointEnt.Name;
                // The group number is the joint name with every non-digit removed, e.g. J03 gives
                // 3, which sets isGroup[2] and so G3. A name without digits, or with a number too
                // large for Int32, makes Int32.Parse throw; that is logged as a joint error and
                // the joint is skipped. A number of 0 or above 25 parses but leaves every flag
                // false.
                string pureNo = Regex.Replace(entyName, @"\D", "");
                int grpNo;
                try
                {
                    grpNo = Int32.Parse(pureNo);
                    for (int grpIdx = 0; grpIdx < isGroup.Length; grpIdx++)
                    { //初始化組別
                        if (grpIdx == (grpNo - 1)) isGroup[grpIdx] = true;
                        else isGroup[grpIdx] = false;
                    }
                }
                catch (System.Exception)
                {   //error/(-7999)/圖檔/網表/裝配圖/料號/料名/接頭/((MenuStrings.接頭錯誤)
                    this._eas[EntityType.NODE_ATTACH].Add(String.Empty, String.Empty, jointSchm.Id, jointEnt.Id, jointEnt.Name,
                        (int)EntityType.NODE_ATTACH, _doc._lcz.GetCaption(MenuStrings.接頭錯誤));
                    this._eas[EntityType.NODE_ATTACH].Add(
                        partNo, jointEnt.Name, jointEnt.Name,
                        ErrType.ERROR, _doc._lcz.GetCaption(MenuStrings.接頭錯誤));

                    continue;
                }
                // group maps each wire name at this joint to its side letter, and wcs maps wire
                // names to their contacts; names from MAIN_CIRCUIT and BRIDGE_CIRCUIT enter wcs
                // with a null contact, and an existing entry is never replaced.
                Dictionary<string, string> group = new Dictionary<string, string>(); //字典 key:WireName; Value: Direction (B)>(A)
                Dictionary<string, WhpaContact> wcs = new Dictionary<string, WhpaContact>(); //以wire/wire Dictionary
                foreach (string terminalId in jointSchm.ChildIds.Keys)
                {   //以端子去取得線,接頭最後顯示列位於A方向
                    if (string.IsNullOrEmpty(terminalId)) continue;
                    SchmConn terminalSchm = FindQueries.Schm(_design, terminalId);
                    if (terminalSchm == null) continue;
                    if (!terminalSchm.ExistChilds) continue;
                    // The wire of a terminal is taken from the terminal's first child only.
                    string wireId = terminalSchm.ChildIds.Keys.First();
                    if (string.IsNullOrEmpty(wireId)) continue;
                    SchmConn wSchm = FindQueries.Schm(_design, wireId);
                    if (wSchm == null) continue;
                    WhpaContact wc = _design.CDocument.EntityMgr.Find<WhpaContact>(wSchm.Id);
                    if (wc == null) continue;
                    ReportData rd = rds.Find(r => r.WireName == wc.Name);
                    if (rd == null) continue;
                    // A wire that reaches the joint through a second terminal is logged as a
                    // multi-joint error, and that terminal is not grouped.
                    if (group.ContainsKey(rd.WireName))
                    {   //error/多重接頭(5003)/圖檔/網表/裝配圖/料號/料名/線號/端子號(status)
                        this._eas[EntityType.MULTICONNECT].Add(String.Empty, rd.DesignId, wSchm.Id, wc.Id, wc.Name, (int)EntityType.MULTICONNECT,
                            _doc._lcz.GetCaption(MenuStrings.多重接頭));
                        this._eas[EntityType.MULTICONNECT].Add(
                            partNo, rd.WireName, rd.WireName,
                            ErrType.ERROR, _doc._lcz.GetCaption(MenuStrings.多重接頭));

                        continue;
                    }
                    // The MAIN_CIRCUIT wire is added to group with an empty side only on the first
                    // pass that sees it; mainRd is set only on that pass, so only then does
                    // SetJointGroup give the main wire's row this joint's SUBGROUP.
                    ReportData mainRd = null;
                    if (jointEnt.Attributes != null)
                    {
                        if (jointEnt.Attributes.ContainsKey("MAIN_CIRCUIT"))
                        {
                            AttributeEntity mainWire = jointEnt.Attributes["MAIN_CIRCUIT"];
                            if (mainWire != null)
                            {
                                if (!string.IsNullOrEmpty(mainWire.Value))
                                {
                                    if (!group.ContainsKey(mainWire.Value))
                                    {
                                        group.Add(mainWire.Value, string.Empty);
                                        mainRd = rds.Find(r => r.WireName == mainWire.Value);
                                        if (!wcs.ContainsKey(mainWire.Value)) wcs.Add(mainWire.Value, null);
                                    }
                                }
                            }
                        }
                        if (jointEnt.Attributes.ContainsKey("BRIDGE_CIRCUIT"))
                        {
                            AttributeEntity mainWire = jointEnt.Attributes["BRIDGE_CIRCUIT"];
                            if (mainWire != null)
                            {
                                if (!string.IsNullOrEmpty(mainWire.Value))
                                {
                                    if (!wcs.ContainsKey(mainWire.Value)) wcs.Add(mainWire.Value, null);
                                }
                            }
                        }
                    }
                    // Contact direction ▷ gives B, ◁ gives A and anything else an empty side; only
                    // the first entry for a name is kept.
                    if (wc.Direction == "▷")
                    {
                        if (!group.ContainsKey(rd.WireName)) group.Add(rd.WireName, "B");
                    }
                    else if (wc.Direction == "◁")
                    {
                        if (!group.ContainsKey(rd.WireName)) group.Add(rd.WireName, "A");
                    }
                    else
                    {
                        if (!group.ContainsKey(rd.WireName)) group.Add(rd.WireName, string.Empty);
                    }
                    if (!wcs.ContainsKey(rd.WireName)) wcs.Add(rd.WireName, wc);
                    SetJointGroup(mainRd, rd, wc.Name, isGroup, group); //設定組別               
                }
                // With all terminals grouped, the rows of this joint are turned so their joint end
                // agrees with the contact direction.
                SetFromToInfoByJointDirection(rds, wcs, group, jointEnt);
            }
        }
        



        /// <summary>
        /// Picks a reference wire: the first name in group's enumeration order that has a side
        /// letter and is not the BRIDGE_CIRCUIT wire. Its row receives the joint library's part
        /// number as terminal on the joint side, the joint's manual flag and tube data, and is
        /// mirrored when its direction disagrees. Other rows with a contact in wcs are mirrored
        /// when FromConnector is the joint and the contact is ◁, or ToConnector is the joint and
        /// the contact is ▷.
        /// </summary>
        private void SetFromToInfoByJointDirection(List<ReportData> rds, Dictionary<string, WhpaContact> wcs, Dictionary<string, string> group, WhpaNodeAttachment jointEnt)
        {
            if (group.Count == 0) return;
            group.OrderBy(r => r.Key);
            string bridgeAttr = string.Empty;
            // bridgeAttr stays empty when the joint has no BRIDGE_CIRCUIT attribute.
            if (jointEnt.Attributes.ContainsKey("BRIDGE_CIRCUIT")) {
                AttributeEntity bridgeWire = jointEnt.Attributes["BRIDGE_CIRCUIT"];
                bridgeAttr = bridgeWire.Value;
            }

            string rcvWireName = string.Empty;
            foreach (string wireName in group.Keys)
            { //取得第一筆有方向的資料
                if (wireName == bridgeAttr) continue;
                if (string.IsNullOrEmpty(group[wireName])) continue;
                rcvWireName = wireName;
                if (!string.IsNullOrEmpty(rcvWireName)) break;
            }
            if (string.IsNullOrEmpty(rcvWireName)) return;
            // isSwitch starts true, so when the joint library is not found or neither connector of
            // the reference row is the joint, the row is treated as having the joint on its From
            // side.
            bool isSwitch = true; //判斷是否要顛倒資料
            var c = wcs.Where(w => w.Value != null);
            if (c == null) return;
            if (c.Count() == 0) return;
            // First needs a non-null contact in wcs named after the reference wire.
            var tnl_tmp = c.First(w1 => w1.Value.Name == rcvWireName);
            if (tnl_tmp.Value == null) return;
            // Base library data of the joint itself; its part number is written as the terminal on
            // the joint side.
            NetDataPkg.LibBaseData.LibraryBasis tml = DBCommand.GetBaseData(jointEnt.LibraryId);
            bool isChange = false;
            ReportData rdd = rds.Find(r => r.WireName == rcvWireName);
            if (rdd != null)
            {
                if (tml != null)
                {
                    if (rdd.FromConnector == jointEnt.Name)
                    {
                        rdd.FromTerminal = tml.PARTNo;
                        isSwitch = true;
                    }
                    else if (rdd.ToConnector == jointEnt.Name)
                    {
                        rdd.ToTerminal = tml.PARTNo;
                        isSwitch = false;
                    }
                }
                // manual becomes V when the joint's TML_COMPRESS_MAN value is TRUE or T in any
                // letter case, otherwise it is empty, and it overwrites the manual flag on the
                // joint side.
                string manual = "";
                if(jointEnt.Attributes.ContainsKey("TML_COMPRESS_MAN")) {
                    string value = jointEnt.Attributes["TML_COMPRESS_MAN"].Value;
                    if (value.ToUpper() == "TRUE" || value.ToUpper() == "T")
                        manual = "V";
                }
                // Reference row: with the joint on From a ◁ contact mirrors the row, and with the
                // joint on To a ▷ contact does. Example: FromConnector J1, ToConnector C2 and a ◁
                // contact end up as FromConnector C2, ToConnector J1.
                if (isSwitch)
                {   
                    rdd.FromManual = manual;
                    if (tnl_tmp.Value.Direction == "◁") isChange = true;
                }
                else
                {   
                    rdd.ToManual = manual;
                    if (tnl_tmp.Value.Direction == "▷") isChange = true;
                }
                
                // Mirroring swaps fifteen From/To pairs; Length, LeftStrip, RightStrip, the JointG
                // fields, SUBGROUP, TUBE and TUBELEN are not swapped.
                if (isChange)
                {
                    ConvertData(rdd, "Dir");
                    ConvertData(rdd, "Grp");
                    ConvertData(rdd, "Connector");
                    ConvertData(rdd, "Tube");
                    ConvertData(rdd, "TubeLen");
                    ConvertData(rdd, "Clip");
                    ConvertData(rdd, "Cavity");
                    ConvertData(rdd, "Seal");
                    ConvertData(rdd, "Terminal");
                    ConvertData(rdd, "Strip");                    
                    ConvertData(rdd, "Manual");
                    ConvertData(rdd, "BeforeCrimp");
                    ConvertData(rdd, "SubMaterial1");
                    ConvertData(rdd, "SubMaterial2");
                    ConvertData(rdd, "SubMaterial3");
                }
                // TUBE and TUBELEN of the reference row are replaced by the joint's
                // HEAT_SHRINK_TUBE value and quantity, or emptied when the joint has no such
                // attribute.
                rdd.TUBE = jointEnt.Attributes.ContainsKey("HEAT_SHRINK_TUBE") ? jointEnt.Attributes["HEAT_SHRINK_TUBE"].Value : string.Empty;
                rdd.TUBELEN = jointEnt.Attributes.ContainsKey("HEAT_SHRINK_TUBE") ? jointEnt.Attributes["HEAT_SHRINK_TUBE"].Qty : string.Empty;
            }
            if (!wcs.ContainsKey(rcvWireName)) return;
            string revInfo = tnl_tmp.Value.Direction;
            // The remaining rows follow the same mirroring rule with their own contact; names
            // whose wcs entry is null are skipped before any change.
            foreach (string wireName in group.Keys)
            {
                isChange = false;
                ReportData rd = rds.Find(r => r.WireName == wireName);
                if (rd == null) continue;
                if (wireName == rcvWireName) continue;
                if (string.IsNullOrEmpty(wireName)) continue;
                if (!wcs.ContainsKey(wireName)) continue;
                WhpaContact wc = wcs[wireName];
                if (wc == null) continue;
                if (!string.IsNullOrEmpty(bridgeAttr) && wireName == bridgeAttr && tml != null)
                {
                    if (wc.Direction == "◁") rd.FromTerminal = tml.PARTNo;
                    if (wc.Direction == "▷") rd.ToTerminal = tml.PARTNo;
                }
                if (rd.FromConnector == jointEnt.Name)
                {//線又有Connector資料或主線路不反過來則不作動
                    if (wc.Direction == "◁") isChange = true;
                }
                else if (rd.ToConnector == jointEnt.Name)
                {
                    if (wc.Direction == "▷") isChange = true;
                }
                if (isChange)
                {
                    ConvertData(rd, "Dir");
                    ConvertData(rd, "Grp");
                    ConvertData(rd, "Connector");
                    ConvertData(rd, "Tube");
                    ConvertData(rd, "TubeLen");
                    ConvertData(rd, "Clip");
                    ConvertData(rd, "Cavity");
                    ConvertData(rd, "Seal");
                    ConvertData(rd, "Terminal");
                    ConvertData(rd, "Strip");                    
                    ConvertData(rd, "Manual");
                    ConvertData(rd, "BeforeCrimp");
                    ConvertData(rd, "SubMaterial1");
                    ConvertData(rd, "SubMaterial2");
                    ConvertData(rd, "SubMaterial3");
                }
            }
        }

        /// <summary>
        /// Swaps one From/To field pair of rd chosen by the key cc; an unknown key changes nothing,
        /// and calling it twice with the same key restores the row.
        /// </summary>
        private void ConvertData(ReportData rd, string cc)
        {
            string from = "";
            
            if (cc == "Dir") {
                from = rd.From;
                rd.From = rd.To;
                rd.To = from;
            }
            if (cc == "Grp") {
                from = rd.FromGrp;
                rd.FromGrp = rd.ToGrp;
                rd.ToGrp = from;
            }
            if (cc == "Connector") {
                from = rd.FromConnector;
                rd.FromConnector = rd.ToConnector;
                rd.ToConnector = from;
            }
            if (cc == "Tube") {
                from = rd.FromTube;
                rd.FromTube = rd.ToTube;
                rd.ToTube = from;
            }
            if (cc == "TubeLen") {
                from = rd.FromTubeLen;
                rd.FromTubeLen = rd.ToTubeLen;
                rd.ToTubeLen = from;
            }
            if (cc == "Clip") {
                from = rd.FromClip;
                rd.FromClip = rd.ToClip;
                rd.ToClip = from;
            }
            if (cc == "Cavity") {
                from = rd.FromCavity;
                rd.FromCavity = rd.ToCavity;
                rd.ToCavity = from;
            }
            if (cc == "Seal") {
                from = rd.FromSeal;
                rd.FromSeal = rd.ToSeal;
                rd.ToSeal = from;
            }
            if (cc == "Terminal") {
                from = rd.FromTerminal;
                rd.FromTerminal = rd.ToTerminal;
                rd.ToTerminal = from;
            }
            if (cc == "Strip") {
                from = rd.FromStrip;
                rd.FromStrip = rd.ToStrip;
                rd.ToStrip = from;
            }
            if (cc == "Manual") {
                from = rd.FromManual;
                rd.FromManual = rd.ToManual;
                rd.ToManual = from;
            }
            if (cc == "BeforeCrimp") {
                from = rd.FromBeforeCrimp;
                rd.FromBeforeCrimp = rd.ToBeforeCrimp;
                rd.ToBeforeCrimp = from;
            }
            if (cc == "SubMaterial1") {
                from = rd.FromSubMaterial1;
                rd.FromSubMaterial1 = rd.ToSubMaterial1;
                rd.ToSubMaterial1 = from;
            }
            if (cc == "SubMaterial2") {
                from = rd.FromSubMaterial2;
                rd.FromSubMaterial2 = rd.ToSubMaterial2;
                rd.ToSubMaterial2 = from;
            }
            if (cc == "SubMaterial3") {
                from = rd.FromSubMaterial3;
                rd.FromSubMaterial3 = rd.ToSubMaterial3;
                rd.ToSubMaterial3 = from;
            }
            
        }

        /// <summary>
        /// Uses the first true flag to write this wire's side letter into the matching JointG field
        /// and set SUBGROUP to G1 to G25; with no flag set, rd keeps its values.
        /// </summary>
        private void SetJointGroup(ReportData mainRd, ReportData rd, string wireName, bool[] isGroup, Dictionary<string, string> group)
        {
            if (isGroup[0])
            {
                rd.JointG1 = group[wireName];
                rd.SUBGROUP = "G1";//重新整理報表後需要顯示這個    [組別]之前的變數都不能再用
            }
            else if (isGroup[1])
            {
                rd.JointG2 = group[wireName];
                rd.SUBGROUP = "G2";
            }
            else if (isGroup[2])
            {
                rd.JointG3 = group[wireName];
                rd.SUBGROUP = "G3";
            }
            else if (isGroup[3])
            {
                rd.JointG4 = group[wireName];
                rd.SUBGROUP = "G4";
            }
            else if (isGroup[4])
            {
                rd.JointG5 = group[wireName];
                rd.SUBGROUP = "G5";
            }
            else if (isGroup[5])
            {
                rd.JointG6 = group[wireName];
                rd.SUBGROUP = "G6";
            }
            else if (isGroup[6])
            {
                rd.JointG7 = group[wireName];
                rd.SUBGROUP = "G7";
            }
            else if (isGroup[7])
            {
                rd.JointG8 = group[wireName];
                rd.SUBGROUP = "G8";
            }
            else if (isGroup[8])
            {
                rd.JointG9 = group[wireName];
                rd.SUBGROUP = "G9";
            }
            else if (isGroup[9])
            {
                rd.JointG10 = group[wireName];
                rd.SUBGROUP = "G10";
            }
            else if (isGroup[10])
            {
                rd.JointG11 = group[wireName];
                rd.SUBGROUP = "G11";
            }
            else if (isGroup[11])
            {
                rd.JointG12 = group[wireName];
                rd.SUBGROUP = "G12";
            }
            else if (isGroup[12])
            {
                rd.JointG13 = group[wireName];
                rd.SUBGROUP = "G13";
            }
            else if (isGroup[13])
            {
                rd.JointG14 = group[wireName];
                rd.SUBGROUP = "G14";
            }
            else if (isGroup[14])
            {
                rd.JointG15 = group[wireName];
                rd.SUBGROUP = "G15";
            }
            else if (isGroup[15])
            {
                rd.JointG16 = group[wireName];
                rd.SUBGROUP = "G16";
            }
            else if (isGroup[16])
            {
                rd.JointG17 = group[wireName];
                rd.SUBGROUP = "G17";
            }
            else if (isGroup[17])
            {
                rd.JointG18 = group[wireName];
                rd.SUBGROUP = "G18";
            }
            else if (isGroup[18])
            {
                rd.JointG19 = group[wireName];
                rd.SUBGROUP = "G19";
            }
            else if (isGroup[19])
            {
                rd.JointG20 = group[wireName];
                rd.SUBGROUP = "G20";
            }
            else if (isGroup[20])
            {
                rd.JointG21 = group[wireName];
                rd.SUBGROUP = "G21";
            }
            else if (isGroup[21])
            {
                rd.JointG22 = group[wireName];
                rd.SUBGROUP = "G22";
            }
            else if (isGroup[22])
            {
                rd.JointG23 = group[wireName];
                rd.SUBGROUP = "G23";
            }
            else if (isGroup[23])
            {
                rd.JointG24 = group[wireName];
                rd.SUBGROUP = "G24";
            }
            else if (isGroup[24])
            {
                rd.JointG25 = group[wireName];
                rd.SUBGROUP = "G25";
            }
            // The main wire's row takes rd's SUBGROUP so it sorts together with this joint's
            // wires.
            if(mainRd != null)
                mainRd.SUBGROUP = rd.SUBGROUP;
        }

        /// <summary>
        /// 加壓式端子
        /// </summary>
        /// <param name="rd"></param>
        /// <param name="wec"></param>
        private void SetCompress(ReportData rd, WhpaContact wec, string libraryId)
        {
            // Finds the crimp record of the terminal library whose Material and CSA equal the
            // wire's and copies the left and right height, insulation, tolerance and min/max
            // values onto the row; with no map entry or no matching record the row is left as it
            // was. It is called from the CSA-range terminal search in SetCavityRelation.
            if (wec == null) return;
            if (_doc._compressMap == null) return;
            if (_doc._compressMap.Count == 0) return;
            if (!_doc._compressMap.ContainsKey(libraryId)) return;

            CompressInfo li = _doc._compressMap[libraryId];
            CompressData rd2 = li.Compresses.Find( c => c.Material == wec.Material && c.CSA == wec.Csa );
            if ( rd2 != null )
            {
                rd.LHEIGHT = rd2.LHEIGHT;
                rd.LHEIGHT_TOR = rd2.LHEIGHT_TOR;
                rd.LINSULATION = rd2.LINSULATION;
                rd.LINSULATION_TOR = rd2.LINSULATION_TOR;
                rd.RHEIGHT = rd2.RHEIGHT;
                rd.RHEIGHT_TOR = rd2.RHEIGHT_TOR;
                rd.RINSULATION = rd2.RINSULATION;
                rd.RINSULATION_TOR = rd2.RINSULATION_TOR;
                rd.LWMIN = rd2.LWMIN;
                rd.LWMAX = rd2.LWMAX;
                rd.LIMIN = rd2.LIMIN;
                rd.LIMAX = rd2.LIMAX;
                rd.RWMIN = rd2.RWMIN;
                rd.RWMAX = rd2.RWMAX;
                rd.RIMIN = rd2.RIMIN;
                rd.RIMAX = rd2.RIMAX;
            }
        }
        private void SetAdditionalData(ReportData rd, SchmConn wsc, EntityPack wec, WireLocation wl)
        {
            // Main writes From fields and Endpoint writes To fields; an attribute that is present
            // but null returns at once, so attributes checked after it are not read.
            if (wec == null) return;
            if (wec.Attributes == null) return;

            if (wec.Attributes.ContainsKey("TML_COMPRESS_MAN"))
            {
                AttributeEntity at = wec.Attributes["TML_COMPRESS_MAN"];
                if (at == null) return;
                if (wl == WireLocation.Main)
                {
                    // Only TRUE or T, in any letter case, sets V; any other value leaves the field
                    // unchanged.
                    if (at.Value.ToUpper() == "TRUE" || at.Value.ToUpper() == "T") rd.FromManual = "V";
                }
                if (wl == WireLocation.Endpoint)
                {
                    if (at.Value.ToUpper() == "TRUE" || at.Value.ToUpper() == "T") rd.ToManual = "V";
                }
            }
            if (wec.Attributes.ContainsKey("BEFORE_CRIMP"))
            {
                AttributeEntity at = wec.Attributes["BEFORE_CRIMP"];
                if (at == null) return;
                if (wl == WireLocation.Main) rd.FromBeforeCrimp = at.Value;
                if (wl == WireLocation.Endpoint) rd.ToBeforeCrimp = at.Value;
            }
            //熱縮管
            if (wec.Attributes.ContainsKey("HEAT_SHRINK_TUBE"))
            {
                AttributeEntity at = wec.Attributes["HEAT_SHRINK_TUBE"];
                if (at == null) return;
                // TUBE is shared by both ends, so the Endpoint call overwrites the Main end's
                // value when both contacts carry the attribute.
                rd.TUBE = at.Value;
            }
        }
        private void SetParentChildData(ReportData rd, SchmConn psc, WireLocation wl)
        {
            // Scans children of the connector schematic for etc attachments: the first with Type
            // or DrivenType -7998 whose base data is found gives the clip part number, and the
            // first with -9991 gives the lamp part number.
            if (psc == null) return;
            if (!psc.ExistChilds) return;
            string clip = string.Empty;
            string lamp = string.Empty;
            foreach (string childId in psc.ChildIds.Keys)
            {
                SchmConn chdSchm = FindQueries.Schm(_design, childId);
                if (chdSchm == null) continue;
                WhpaEtcAttachment wcas = FindQueries.EntityById<WhpaEtcAttachment>(_design, chdSchm.Id);
                if (wcas == null) continue;
                if (wcas.Type == -7998 || wcas.DrivenType == -7998)
                {
                    if (string.IsNullOrEmpty(clip))
                    {
                        LibraryBasis libBase = DBCommand.FindBaseData(wcas.LibraryId);
                        if (libBase != null) clip = libBase.PARTNo;
                    }
                }
                if (wcas.Type == -9991 || wcas.DrivenType == -9991)
                {
                    if (string.IsNullOrEmpty(lamp))
                    {
                        LibraryBasis libBase = DBCommand.FindBaseData(wcas.LibraryId);
                        if (libBase != null) lamp = libBase.PARTNo;
                    }
                }
            }
            if (wl == WireLocation.Main)
            {
                rd.FromClip = clip;
            }
            else if (wl == WireLocation.Endpoint)
            {
                rd.ToClip = clip;
            }
            // The clip is written to the side chosen by wl even when empty, while BULB is set only
            // if still empty, so a lamp found at the Main end is kept.
            if (string.IsNullOrEmpty(rd.BULB)) rd.BULB = lamp;
        }
        private void SetCavityRelation(DesignDB dgnDb, ReportData rd, SchmConn wsc, WhpaContact wec, RelationData rel, WireLocation wl, string partNo)
        {
            // Finds terminal, seal and strip for the end of contact wec. The cavity is the parent
            // of wsc and the connector node is the parent of the cavity; RelationData entries
            // whose cavity part matches the cavity name supply candidate terminal library ids.
            if (wsc == null) return;
            if (wec == null) return;
            if (string.IsNullOrEmpty(wsc.ParentId)) return;
            if (rel == null) return;
            SchmConn ps = FindQueries.Schm(_design, wsc.ParentId);
            if (ps == null) return;
            IFigure fig = CircuitFindHelper.FindFigure(_design, ps.Id, MfgLayerCategory.PART_NUMBER_TEXTS);
            if (fig == null) return;
            IText txt = fig as IText;
            if (txt == null) return;
            List<string> terms = new List<string>(); //焊母端子Id
            foreach (string cavTermPair in rel.ChildId)
            {
                // Each entry is split on '/', and missing parts become empty strings. Example:
                // with cavity text 3, entry 3/T1 adds T1 and 4/T2 is ignored.
                string fstStr = cavTermPair.Split('/').IsValidIndex(0) ? cavTermPair.Split('/')[0] : string.Empty; //Cavity
                string secStr = cavTermPair.Split('/').IsValidIndex(1) ? cavTermPair.Split('/')[1] : string.Empty; //Terminal
                if (fstStr == txt.Text) terms.Add(secStr);
            }
            string seal = string.Empty;
            string terminal = string.Empty;
            double strip = 0.0;
            double csa = 0;
            // The wire's Csa must convert to a double; otherwise a terminal-not-connected error is
            // logged as two entries and this end gets no terminal data.
            try
            {
                csa = Convert.ToDouble(wec.Csa);
            }
            catch (System.Exception)
            {//error/(5003)/圖檔/網表/裝配圖/料號/料名/注線/
                this._eas[EntityType.MULTICONNECT].Add(
                    dgnDb.Name, dgnDb.Id, wsc.Id, wec.Id, wec.Name,
                    (int)EntityType.MULTICONNECT, _doc._lcz.GetCaption(MenuStrings.電線端子無連接));
                this._eas[EntityType.MULTICONNECT].Add(
                    partNo, wec.Name, wec.Name,
                    ErrType.ERROR, _doc._lcz.GetCaption(MenuStrings.電線端子無連接));
                return;
            }
            // The connector node is the parent of the cavity; a node without a library id ends the
            // method with no fields written.
            SchmConn pwsc = FindQueries.Schm(_design, ps.ParentId);
            if (pwsc == null) return;
            WhpaNodeAttachment nodeAt = FindQueries.EntityById<WhpaNodeAttachment>(_design, pwsc.Id);
            if (nodeAt == null) return;
            if (string.IsNullOrEmpty(nodeAt.LibraryId)) return;
            // The node's own library id joins the candidates before LibMap is reloaded, so the
            // -7999 branch can find the node in LibMap; a null lookup result ends the method.
            terms.Add(nodeAt.LibraryId);
            LibMap = DBCommand.GetLibraryInfosByIds(terms, CommPackage.Apps.ECIAD);
            if (LibMap == null) return;
            // For a type -8000 node, per-cavity attributes come first: findSealName holds the
            // TERMINAL key, whose library gives terminal part and strip, and findTermName holds
            // the WIRESEAL key, whose library gives the seal. If a named id is missing from LibMap
            // the method returns before writing anything.
            if (nodeAt.Type == -8000)
            {
                string findSealName = "TERMINAL/" + txt.Text;
                string findTermName = "WIRESEAL/" + txt.Text;
                AttributeEntity at = null;
                if (nodeAt.Attributes.ContainsKey(findSealName))
                {
                    at = nodeAt.Attributes[findSealName];
                    if (!LibMap.ContainsKey(at.Id)) return;
                    terminal = LibMap[at.Id].LibBase.PARTNo;
                    strip = LibMap[at.Id].PhysicalData.Strip;
                }
                if (nodeAt.Attributes.ContainsKey(findTermName))
                {
                    at = nodeAt.Attributes[findTermName];
                    if (!LibMap.ContainsKey(at.Id)) return;
                    seal = LibMap[at.Id].LibBase.PARTNo;
                }
                // With neither attribute present, every LibMap entry whose MinCSA to MaxCSA range
                // includes the wire CSA is used by its type: Terminal sets terminal, strip and
                // crimp data, Wire Seal sets the seal. Bounds are inclusive, e.g. CSA 0.5 matches
                // 0.5 to 0.85, and when several entries match, the last one enumerated wins.
                if (!nodeAt.Attributes.ContainsKey(findSealName) && !nodeAt.Attributes.ContainsKey(findTermName))
                {   //deal with base
                    foreach (string libraryId in LibMap.Keys)
                    {
                        if (!LibMap.ContainsKey(libraryId)) continue;
                        if (LibMap[libraryId].LibBase == null) continue;
                        if (LibMap[libraryId].PhysicalData == null) continue;
                        
                        LibraryInfo li = LibMap[libraryId];
                        double min = li.PhysicalData.MinCSA;
                        double max = li.PhysicalData.MaxCSA;
                        if (min <= csa && max >= csa)
                        {
                            if (li.LibBase.Type == "Terminal")
                            {
                                SetCompress(rd, wec, li.LibBase.Id);
                                terminal = li.LibBase.PARTNo;
                                strip = li.PhysicalData.Strip;
                            }
                            if (li.LibBase.Type == "Wire Seal") 
                                seal = li.LibBase.PARTNo;
                        }
                    }
                }
            }
            else if (nodeAt.Type == -7999)
            {   //嵌入式接頭 Strip需要填入
                // For a type -7999 node only the strip of its own Joint library is used and
                // terminal and seal stay empty; any other node type writes empty terminal and seal
                // with strip 0.
                if (!LibMap.ContainsKey(nodeAt.LibraryId)) return;
                LibraryInfo li = LibMap[nodeAt.LibraryId];
                if (li.LibBase.Type == "Joint")
                {
                    strip = li.PhysicalData.Strip;
                }
            }
            // Strip is written with one decimal, e.g. 3 becomes "3.0" and 4.16 becomes "4.2".
            if (wl == WireLocation.Main)
            {
                rd.FromTerminal = terminal;
                rd.FromSeal = seal;
                rd.FromStrip = String.Format("{0:0.0}", strip);
            }
            if (wl == WireLocation.Endpoint)
            {
                rd.ToTerminal = terminal;
                rd.ToSeal = seal;
                rd.ToStrip = String.Format("{0:0.0}", strip);
            }
            //加壓式端子
            if (wec.InsertInfo != null) {
                // INSERT is marked V when the contact's InsertInfo has a PartNo key, whichever end
                // is being processed.
                if (wec.InsertInfo.ContainsKey("PartNo"))
                    rd.INSERT = "V";
            }
        }
        private void ExecuteErrorCheck(List<ReportData> rds, string partNo)
        {
            // Checks three cases in order: both connectors empty, only From empty, only To empty.
            // Only the first row of the first case found is logged before returning, so each part
            // gets at most one such error; rows blanked as multi-connected in CreateReports fall
            // into the first case.
            if (rds == null) return;
            if (rds.Count == 0) return;
            ReportData rdGrp = rds.Find((rd) =>
            {
                return string.IsNullOrEmpty(rd.FromConnector) && string.IsNullOrEmpty(rd.ToConnector);
            });
            ReportData rdFrom = rds.Find((rd) =>
            {
                return string.IsNullOrEmpty(rd.FromConnector) && !string.IsNullOrEmpty(rd.ToConnector);
            });
            ReportData rdTo = rds.Find((rd) =>
            {
                return !string.IsNullOrEmpty(rd.FromConnector) && string.IsNullOrEmpty(rd.ToConnector);
            });
            if (rdGrp != null)
            {//error/電線端子連線(5003)/圖檔/網表/裝配圖/端子/注線號碼/料號
                this._eas[EntityType.MULTICONNECT].Add(
                    string.Empty, rdGrp.DesignId, string.Empty, rdGrp.Id, rdGrp.WireName,
                    (int)EntityType.MULTICONNECT, _doc._lcz.GetCaption(MenuStrings.電線端子無連接));
                this._eas[EntityType.MULTICONNECT].Add(
                    partNo, rdGrp.Id, rdGrp.WireName,
                    ErrType.ERROR, _doc._lcz.GetCaption(MenuStrings.電線端子無連接));
                return;
            }
            if (rdFrom != null)
            {//error/水泥包布線(5003)/圖檔/網表/裝配圖/端子/注線號碼/料號
                this._eas[EntityType.MULTICONNECT].Add(
                    string.Empty, rdFrom.DesignId, string.Empty, rdFrom.Id, rdFrom.WireName,
                    (int)EntityType.MULTICONNECT, _doc._lcz.GetCaption(MenuStrings.水泥包布線));
                this._eas[EntityType.MULTICONNECT].Add(
                    partNo, rdFrom.Id, rdFrom.WireName,
                    ErrType.ERROR, _doc._lcz.GetCaption(MenuStrings.水泥包布線));
                return;
            }
            if (rdTo != null)
            {//error/水泥包布線(5003)/圖檔/網表/裝配圖/端子/注線號碼/料號(該筆只有終端資料)
                this._eas[EntityType.MULTICONNECT].Add(
                    string.Empty, rdTo.DesignId, string.Empty, rdTo.Id, rdTo.WireName,
                    (int)EntityType.MULTICONNECT, _doc._lcz.GetCaption(MenuStrings.水泥包布線));
                this._eas[EntityType.MULTICONNECT].Add(
                    partNo, rdTo.Id, rdTo.WireName,
                    ErrType.ERROR, _doc._lcz.GetCaption(MenuStrings.水泥包布線));
                return;
            }
        }
        private ReportData GetReportData(string itemNo, LibraryInfo li, WhpaContact wc)
        {
            // Returns null unless the library and all four of its data sections exist; Rev must be
            // empty or an integer string, and empty gives 0.
            if (li == null) return null;
            else if (li.LibBase == null || li.PhysicalData == null || li.ElectricalData == null || li.EtcData == null) return null;
            ReportData rd = new ReportData();
            // ItemNo holds the part number, which SetAccessory uses as the BOM key.
            rd.ItemNo = itemNo;
            rd.Rev = string.IsNullOrEmpty(li.LibBase.Rev) ? 0 : Convert.ToInt32(li.LibBase.Rev);
            //ECI_WIRE
            if (wc != null)
            {
                // Material, CSA and Color from the wire contact are replaced below by the
                // library's CSA and its EtcData color and material, since all four sections are
                // non-null by this point.
                rd.Material = wc.Material;
                rd.CSA = wc.Csa;
                rd.Color = wc.Color;
            }
            //Library
            if (li != null)
            {
                //Library.LibraryBasis
                if (li.LibBase != null)
                {
                    rd.PartNumber = li.LibBase.PARTNo;
                    rd.PartName = li.LibBase.PARTName;
                    rd.SerialNumber = li.LibBase.SerialNo;
                    rd.SerialName = li.LibBase.SerialName;
                    rd.Manufacturer = li.LibBase.Manufacturer;

                    rd.Cost = li.LibBase.Cost.ToString();//成本
                    rd.Type = li.LibBase.Type;
                    rd.SubType = li.LibBase.SubType;
                    rd.Description = li.LibBase.Description;
                }
                //Library.PhysicalData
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
                }
                //Library.ElectricalData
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
                //Library.EtcData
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
            return rd;
        }
        #endregion
    }
}
