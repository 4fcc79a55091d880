/*
 * Builds a per-part wire cutting report from the circuit design. Do runs ExecuteReports on a
 * BackgroundWorker, which calls CreateReports to turn wire contacts into ReportData rows keyed by
 * part number; Create later wraps the stored WiringMap in a PnlReportList. For each part,
 * CreateReports joins the first and second contact that share a wire name into one row's From and
 * To ends and adds the route length between them. SetCavityRelation then fills terminal, seal and
 * strip for each end. Problems found along the way, and by ExecuteErrorCheck afterwards, go into
 * the inherited _eas error collections, and Do must run before Create.
 */
using CircuitDesignPackage;
// using CircuitDesignPackage.CircuitFunctions; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Report.Error;
// using CircuitDesignPackage.Report.Scanners; (no file declares this namespace)
// using CircuitDesignPackage.Report.Table; (no file declares this namespace)
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.Library;
using CommPackage;
using DevExpress.XtraEditors;
using ZenbeNex;
using ZenbeNex.Kernel;
// using Lemonade.CollectionHelper; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.MessageHelper; (no file declares this namespace)
using LocalizationPackage;
using NetDataPkg.LibBaseData;
// using PlugInIXBELORReport.Data.Writer; (no file declares this namespace)
// using PlugInIXBELORReport.Data.XmlDataEntry; (no file declares this namespace)
using ReportResult.Gui;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace PlugInIXBELORReport.Execute
{
    /// <summary>
    /// Report step built on AboveReport; Do fills the fields below on the worker thread and Create
    /// reads them afterwards.
    /// </summary>
    public class WiringTable : AboveReport
    {
        /// <summary>
        /// Design passed to the constructor; it is used for route length, schematic and figure
        /// lookups, not _doc.App.ActiveDesign.
        /// </summary>
        private ICircuitDesign _design;
        /// <summary>
        /// Result of the last Do, mapping each part number to its sorted wire rows. It stays null
        /// when nothing was produced, and Create then returns null.
        /// </summary>
        private Dictionary<string, List<ReportData>> WiringMap;
        /// <summary>
        /// Library infos fetched inside SetCavityRelation; each call replaces the whole map with a
        /// fresh DB result for that wire end.
        /// </summary>
        private Dictionary<string, LibraryInfo> LibMap;
        private Dictionary<string, string> JointMap;
        public WiringTable(ReportDocument doc, ICircuitDesign design)
            : base(doc)
        {
            _design = design;
            LibMap = new Dictionary<string, LibraryInfo>();
            JointMap = new Dictionary<string, string>();
        }

        /// <summary>
        /// Worker entry point. It returns an empty string on success; when no rows were produced it
        /// sets e.Cancel and returns the localized report caption as the message.
        /// </summary>
        public override string Do(object sender, DoWorkEventArgs e)
        {
            // sender may not be a BackgroundWorker; bw is then null and progress reporting is
            // skipped further down.
            BackgroundWorker bw = sender as BackgroundWorker;
            WiringMap = ExecuteReports(bw);
            if (WiringMap == null)
            {
                e.Cancel = true;
                return _doc._lcz.GetCaption(MenuStrings.AUTO_EVER_WIRE_CUTTING_INSTRUCTION);
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Called after Do; each null guard yields no panel. The localized caption serves both as
        /// the panel title and as its Tag.
        /// </summary>
        public override XtraUserControl Create()
        {
            if (WiringMap == null) return null;
            if (_doc == null) return null;
            if (_doc.App == null) return null;
            return new PnlReportList(WiringMap, _doc.App, _doc._lcz.GetCaption(MenuStrings.AUTO_EVER_WIRE_CUTTING_INSTRUCTION), null) { Tag = _doc._lcz.GetCaption(MenuStrings.AUTO_EVER_WIRE_CUTTING_INSTRUCTION) };
        }

        /// <summary>
        /// Wraps CreateReports with progress 0 and 100. An empty dictionary becomes null, so Do
        /// treats an empty result the same as a null one.
        /// </summary>
        private Dictionary<string, List<ReportData>> ExecuteReports(BackgroundWorker bw)
        {
            int progress = 0;
            if (bw != null) bw.ReportProgress(progress);

            Dictionary<string, List<ReportData>> result = CreateReports(bw);

            if (result == null) return null;
            // CreateReports adds a key for every output design even when its list stays empty, so
            // this only triggers when OutputDesigns has no keys.
            if (result.Count == 0) return null;
            if (bw != null) bw.ReportProgress(100);
            return result;
        }

        /// <summary>
        /// Main pass: the outer loop runs over part numbers and the inner loop over every circuit
        /// object. The per-part maps are reset, so wire names are paired only within one part.
        /// </summary>
        private Dictionary<string, List<ReportData>> CreateReports(BackgroundWorker bw)
        {
            string caption = _doc.App.Localizer.GetCaption(MenuStrings.Terminal);
            Dictionary<string, List<ReportData>> result = new Dictionary<string, List<ReportData>>();
            Dictionary<string, string> wireMap = new Dictionary<string, string>();
            Dictionary<string, List<SchmConn>> fromTo = new Dictionary<string, List<SchmConn>>();
            Dictionary<string, string> ErrCheck = new Dictionary<string, string>();
            foreach (string partData in _doc.OutputDesigns.Keys)
            {
                // wireMap marks wires already flagged as over-connected, ErrCheck marks names that
                // already have a row, and fromTo collects each name's schematic connectors for the
                // route length.
                wireMap = new Dictionary<string, string>();
                ErrCheck = new Dictionary<string, string>();
                fromTo = new Dictionary<string, List<SchmConn>>();
                if (!result.ContainsKey(partData))
                    result.Add(partData, new List<ReportData>());
                var itemData = _doc.OutputDesigns[partData];
                foreach (var designObjKey in _doc._objCircuitMap)
                {
                    if (designObjKey.Value == null) continue;
                    if (designObjKey.Value.schm == null) continue;
                    // An object needs a schematic connector and at least one parent entity and
                    // parent schematic; only index 0 of each parent list is used below.
                    if (designObjKey.Value.parentEnties == null || designObjKey.Value.parentSchms == null) continue;
               
                    if (designObjKey.Value.parentEnties.Count == 0 || designObjKey.Value.parentSchms.Count == 0) continue;
                    var schm = designObjKey.Value.schm;

                    // Only wire contacts are reported; objects of any other entity type are
                    // skipped.
                    var enty = designObjKey.Value.enty as WhpaContact;
                    if (enty == null) continue;
                    var parent = designObjKey.Value.parentEnties[0];
                    var parentSch = designObjKey.Value.parentSchms[0];

                    if (!itemData.SecondItem.RemoveIds.ContainsKey(enty.Id)) //Remove가 필요없는 케이스
                    {
                        #region 라이브러리 관련 데이터 관리
                        // dLi is the contact's own library for the recent revision and feeds
                        // GetReportData; pLi is the parent connector's library, whose RelationData
                        // supplies the terminal and seal candidates.
                        var dLi = LibraryForRevision(enty, _doc.RecentData);
                        var pLi = _doc._libMap.ContainsKey(parent.LibraryId) ? _doc._libMap[parent.LibraryId] : null;
                        // CheckDB decides whether this object may be reported for the part; a
                        // false result skips the object.
                        if (!CheckDB(dLi, pLi, designObjKey.Value, partData))
                            continue;
                        #endregion
                        #region 도면 관련 데이터 관리
                        var db = _doc.DesignMap.ContainsKey(designObjKey.Value.designId) ? _doc.DesignMap[designObjKey.Value.designId] : null;
                        #endregion

                        // A later contact whose name already has a row either fills the To end or
                        // is flagged as an over-connection.
                        if (ErrCheck.ContainsKey(enty.Name))
                        {
                            var rds = result[partData];
                            // When GetReportData returned null for the first contact no row
                            // exists, and this contact is ignored.
                            var rd = rds.Find(r => r.WireName == enty.Name);
                            if (rd != null)
                            {
                                // An empty ToConnector means only the From end has been filled so
                                // far.
                                if (string.IsNullOrEmpty(rd.ToConnector))
                                {
                                    fromTo[enty.Name].Add(designObjKey.Value.schm);
                                    // Route length is computed only when exactly two connectors
                                    // have been collected, which is the first From/To pairing.
                                    if (fromTo[enty.Name].Count == 2)
                                    {
                                        var length = FindQueries.RouteLength(_design, fromTo[enty.Name][0], fromTo[enty.Name][1]);
                                        // Length is written back as a double string, so the
                                        // earlier value is read back as a double here.
                                        double originalLength = string.IsNullOrEmpty(rd.Length) ? 0 : System.Convert.ToDouble(rd.Length);
                                        // Example: a first contact with AdjLen 50 stored Length
                                        // "50"; a route of 1200 and this contact's AdjLen 30 give
                                        // 50 + 1200 + 30 = 1280.
                                        double wireLen = originalLength + length + enty.AdjLen;

                                        rd.Length = wireLen.ToString();
                                    }

                                    rd.ToConnector = parent.Name;
                                    rd.ToCavity = enty.CavityNumber;
                                    
                                    // Fills ToTerminal, ToSeal and ToStrip; it may instead log
                                    // errors and leave them unset.
                                    SetCavityRelation(db, rd, designObjKey.Value.schm, enty, pLi.RelationData, WireLocation.To, partData);
                                }
                                else
                                {
                                    // A further contact on a wire that already has both ends. The
                                    // wireMap check makes the clearing and the errors happen once
                                    // per wire name per part.
                                    if (!wireMap.ContainsKey(enty.Name))
                                    {
                                        // The ends and the length are cleared, so the row no
                                        // longer shows a pairing.
                                        rd.FromConnector = string.Empty;
                                        rd.FromCavity = string.Empty;
                                        rd.ToConnector = string.Empty;
                                        rd.ToCavity = string.Empty;
                                        rd.Length = string.Empty;
                                        wireMap.Add(enty.Name, enty.Name);
                                        //작도 에러 체크 Overlab conn
                                        //PartNo.Design error checklist
                                        _eas[EntityType.CONNECTOR].Add(db.Name, db.Id, designObjKey.Value.schm.Id, designObjKey.Value.enty.Id, designObjKey.Value.enty.Name, (int)EntityType.CONNECTOR, _doc._lcz.GetCaption(MenuStrings.Wire_connection_error_occurred));
                                        //PartNo Design error Wire connection occurred.
                                        _eas[EntityType.CONNECTOR].Add(partData, designObjKey.Value.schm, enty.Name, ErrType.CONNECTOR, _doc._lcz.GetCaption(MenuStrings.Wire_connection_error_occurred));
                                    }
                                }
                            }
                        }
                        else
                        {
                            // First contact for this name, which becomes the From end.
                            if (!fromTo.ContainsKey(enty.Name))
                                fromTo.Add(enty.Name, new List<SchmConn>() { designObjKey.Value.schm });
                            // The name is marked before GetReportData runs, so later contacts with
                            // this name take the branch above even when no row is built.
                            ErrCheck.Add(enty.Name, enty.Name);
                            var design = GetReportData(partData, dLi, enty);
                            if (design == null) continue;

                            // DesignId comes from the application's active design, not from the
                            // object's designId.
                            design.DesignId = _doc.App.ActiveDesign.Id;
                            design.Id = enty.Id;
                            design.EntType = enty.Type;
                            design.WireName = enty.Name;
                            design.FromConnector = parent.Name;
                            design.FromCavity = enty.CavityNumber;
                            // Length starts as this contact's adjustment length; the route and the
                            // To contact's adjustment are added when the To end is found.
                            design.Length = enty.AdjLen.ToString();

                            SetCavityRelation(db, design, designObjKey.Value.schm, enty, pLi.RelationData, WireLocation.From, partData);

                            result[partData].Add(design);
                        }
                    }
                }
                var values = result[partData];

                // Runs before sorting and numbering, and reports at most one incomplete row per
                // part.
                ExecuteErrorCheck(values, partData);

                // Rows are ordered by SUBGROUP, with ties broken by WireName; WireNo follows this
                // order.
                values.Sort((rd1, rd2) =>
                    {
                        int compare = rd1.SUBGROUP.CompareTo(rd2.SUBGROUP);
                        if (compare == 0) return rd1.WireName.CompareTo(rd2.WireName);
                        else return compare;
                    });
                SetWireNo(values);
            }


            return result;
        }

        /// <summary>
        /// Numbers the rows 1 to n in list order, so three sorted rows get WireNo 1, 2 and 3; it
        /// must be called after sorting.
        /// </summary>
        private void SetWireNo(List<ReportData> rds)
        {
            int second = 1;
            foreach (var rd in rds)
            {
                rd.WireNo = second;
                second++;
            }
        }

        /// <summary>
        /// Sets terminal, seal and strip for the end chosen by wl. The lookup goes from the wire's
        /// connector to its parent connector, whose CONNECTOR-layer text is the pin, and then to
        /// that connector's parent node, a joint or a tube. Any early return leaves these fields of
        /// rd unchanged.
        /// </summary>
        private void SetCavityRelation(DesignDB dgnDb, ReportData rd, SchmConn wsc, WhpaContact wec, RelationData rel, WireLocation wl, string partNo)
        {
            if (wsc == null) return;
            if (wec == null) return;
            if (string.IsNullOrEmpty(wsc.ParentId)) return;
            if (rel == null) return;
            SchmConn parentSchm = FindQueries.Schm(_design, wsc.ParentId);
            if (parentSchm == null) return;
            // The figure's text is the pin index that the RelationData child IDs are matched
            // against.
            IFigure parentFigure = CircuitFindHelper.FindFigure(_design, parentSchm.Id, MfgLayerCategory.CONNECTOR);
            if (parentFigure == null) return;
            IText text = parentFigure as IText;
            if (text == null) return;
            List<string> relLibIds = new List<string>();
            foreach (string child in rel.ChildId)
            {
                // Each child ID is split on '/': the first part is compared with the pin text and
                // the second is a library ID. Example: with text "3", child "3/A1" adds "A1" and
                // "4/A2" is skipped; an entry without '/' that equals the text adds an empty
                // string.
                var splits = child.Split('/');
                var conPinIndex = splits.IsValidIndex(0) ? child.Split('/')[0] : string.Empty;
                var shellIndex = splits.IsValidIndex(1) ? child.Split('/')[1] : string.Empty;
                if (conPinIndex == text.Text)
                    relLibIds.Add(shellIndex);
            }

            string terminal = string.Empty;
            string seal = string.Empty;
            double strip = 0;
            double csa = 0;
            try
            {
                // Csa must parse as a number, because it is compared against each library's MinCSA
                // and MaxCSA range.
                csa = System.Convert.ToDouble(wec.Csa);
            }
            catch (Exception)
            {
                // When Csa does not parse, two errors are logged and this end gets no terminal
                // data.
                _eas[EntityType.CONNECTOR].Add(dgnDb.Name, dgnDb.Id, wsc.Id, wec.Id, wec.Name, (int)EntityType.CONNECTOR, _doc._lcz.GetCaption(MenuStrings.Cannot_find_csa_artwork));
                _eas[EntityType.CONNECTOR].Add(partNo, wec.Id, wec.Name, ErrType.CONNECTOR, _doc._lcz.GetCaption(MenuStrings.Cannot_find_csa_artwork));
                return;
            }

            // Walks one level further up, from the parent connector to the node that owns it.
            SchmConn parentWsc = FindQueries.Schm(_design, parentSchm.ParentId);
            if (parentWsc == null) return;
            WhpaNodeAttachment node = FindQueries.EntityById<WhpaNodeAttachment>(_design, parentWsc.Id);
            if (node == null) return;
            if (string.IsNullOrEmpty(node.LibraryId)) return;

            // The node's own library is fetched together with the related ones, because the TUBE
            // branch needs it.
            relLibIds.Add(node.LibraryId);
            LibMap = DBCommand.GetLibraryInfosByIds(relLibIds, Apps.CircuitDesign);
            if (LibMap == null) return;

            // For a joint, every fetched library whose inclusive CSA range holds csa may supply a
            // value; when several libraries of one type match, the last one enumerated wins.
            // Example: csa 0.5 fits a Terminal rated 0.3 to 0.75 but not one rated 1.0 to 2.0.
            if (node.Type == (int)CircuitDesignPackage.EntityType.JOINT)
            {
                foreach (string relLid in LibMap.Keys)
                {
                    if (!LibMap.ContainsKey(relLid)) continue;
                    if (LibMap[relLid].LibBase == null) continue;
                    if (LibMap[relLid].PhysicalData == null) continue;
                    var rel1Li = LibMap[relLid];

                    double min = rel1Li.PhysicalData.MinCSA;
                    double max = rel1Li.PhysicalData.MaxCSA;
                    if (min <= csa && max >= csa)
                    {
                        if (rel1Li.LibBase.Type == "Terminal")
                        {
                            terminal = rel1Li.LibBase.PARTNo;
                            strip = rel1Li.PhysicalData.Strip;
                        }
                        if (rel1Li.LibBase.Type == "Wire Seal")
                        {
                            seal = rel1Li.LibBase.PARTNo;
                        }
                    }
                }
            }
            else if (node.Type == (int)CircuitDesignPackage.EntityType.TUBE)
            {
                // For a tube, only the strip is taken, from the node's own library and only when
                // its type is "Joint"; terminal and seal stay empty.
                if (!LibMap.ContainsKey(node.LibraryId)) return;
                var nodeLi = LibMap[node.LibraryId];
                if (nodeLi.LibBase.Type == "Joint")
                {
                    strip = nodeLi.PhysicalData.Strip;
                }
            }

            // Strip is written with one decimal, so 3 becomes "3.0". Terminal and seal stay empty
            // strings when no library matched.
            if (wl == WireLocation.From)
            {
                rd.FromTerminal = terminal;
                rd.FromSeal = seal;
                rd.FromStrip = string.Format("{0:0.0}", strip);
            }
            if (wl == WireLocation.To)
            {
                rd.ToTerminal = terminal;
                rd.ToSeal = seal;
                rd.ToStrip = string.Format("{0:0.0}", strip);
            }
        }

        /// <summary>
        /// Looks for incomplete rows in priority order: both ends empty, then only From empty, then
        /// only To empty. Only the first row of the highest category present is reported, with two
        /// error entries, so a part gets at most one such pair from here.
        /// </summary>
        private void ExecuteErrorCheck(List<ReportData> rds, string partNo)
        {
            if (rds == null) return;
            if (rds.Count == 0) return;
            var g1 = rds.Find(rd => string.IsNullOrEmpty(rd.FromConnector) && string.IsNullOrEmpty(rd.ToConnector));
            var g2 = rds.Find(rd => string.IsNullOrEmpty(rd.FromConnector) && !string.IsNullOrEmpty(rd.ToConnector));
            var g3 = rds.Find(rd => !string.IsNullOrEmpty(rd.FromConnector) && string.IsNullOrEmpty(rd.ToConnector));
            if (g1 != null)
            {
                _eas[EntityType.CONNECTOR].Add(string.Empty, g1.DesignId, string.Empty, g1.Id, g1.WireName, (int)EntityType.CONNECTOR, _doc._lcz.GetCaption(MenuStrings.Cannot_find_csa_artwork));
                _eas[EntityType.CONNECTOR].Add(partNo, g1.Id, g1.WireName, ErrType.CONNECTOR, _doc._lcz.GetCaption(MenuStrings.Cannot_find_csa_artwork));
            }
            else if (g2 != null)
            {
                _eas[EntityType.CONNECTOR].Add(string.Empty, g2.DesignId, string.Empty, g2.Id, g2.WireName, (int)EntityType.CONNECTOR, _doc._lcz.GetCaption(MenuStrings.Wire_not_connected_from_sectionalize));
                _eas[EntityType.CONNECTOR].Add(partNo, g2.Id, g2.WireName, ErrType.CONNECTOR, _doc._lcz.GetCaption(MenuStrings.Wire_not_connected_from_sectionalize));
            }
            else if (g3 != null)
            {
                _eas[EntityType.CONNECTOR].Add(string.Empty, g3.DesignId, string.Empty, g3.Id, g3.WireName, (int)EntityType.CONNECTOR, _doc._lcz.GetCaption(MenuStrings.Wire_not_connected_from_sectionalize));
                _eas[EntityType.CONNECTOR].Add(partNo, g3.Id, g3.WireName, ErrType.CONNECTOR, _doc._lcz.GetCaption(MenuStrings.Wire_not_connected_from_sectionalize));
            }
        }

        /// <summary>
        /// Builds a row from the contact's own library. It returns null unless the library and all
        /// four of its data sections are present, so the later null checks always pass.
        /// </summary>
        private ReportData GetReportData(string itemNo, LibraryInfo li, WhpaContact wc)
        {
            if (li == null) return null;
            if (li.LibBase == null || li.PhysicalData == null || li.ElectricalData == null || li.EtcData == null) return null;
            var rd = new ReportData();
            rd.ItemNo = itemNo;
            // A non-empty Rev must be an integer string; an empty Rev maps to 0.
            rd.Rev = string.IsNullOrEmpty(li.LibBase.Rev) ? 0 : System.Convert.ToInt32(li.LibBase.Rev);
            
            if (wc != null)
            {
                // The contact's values are set first. CSA, Color and Material are then overwritten
                // by PhysicalData and EtcData below, since neither section can be null at that
                // point.
                rd.Material = wc.Material;
                rd.CSA = wc.Csa;
                rd.Color = wc.Color;
            }
            if (li != null)
            {
                if (li.LibBase != null)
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
                }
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


            return rd;
        }
    }
}
