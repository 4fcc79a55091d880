using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Controller;
using CircuitDesignPresentor.Create.MFG;
using CircuitDesignPresentor.Delete;
using CircuitDesignPresentor.Gui.PropertyM;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Update;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using Lemonade.Mathmatics;
using NetDataPkg;
using NetDataPkg.NewLibData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
// using CircuitDesignPresentor.Sorter; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.CompositeAction;

namespace CircuitDesignPresentor.Helper.Report
{
#if DUPLICATE_COPY // PartDrawingCreator builds from 010_CircuitDesignPresentor/src/Helper/Report/PartDrawingCreator.cs
    public class PartDrawingCreator
    {
        private ICircuitDesign _design;
        /// <summary>
        /// Figures waiting for deletion, keyed by unique name so a figure queued twice is deleted
        /// once. This is shared across checks and emptied by DeleteFigures.
        /// </summary>
        private Dictionary<string, IFigure> _delFs;
        public PartDrawingCreator(ICircuitDesign design)
        {
            _design = design;
            _delFs = new Dictionary<string, IFigure>();
        }

        public ICircuitDesign GetCircuitDesign(MFGPartNumberData part)
        {
            // The steps run in a fixed order. Segments are removed first, so wire route lengths
            // and the segment-wire map are built on the pruned drawing. Each DeleteFigures call
            // applies and clears the pending set before the next check reads the design.
            ICircuitDesign partDesign = DesignCopy();
            OptCheck_Segment(partDesign, part);
            DeleteFigures(partDesign);
            OptCheck_Connector(partDesign, part);
            OptCheck_Wire(partDesign, part);
            OptCheck_ETC(partDesign, part);
            DeleteFigures(partDesign);
            // Any segment that no remaining wire runs through is dropped, even if its option
            // expression passes.
            PathCheck_Segment(partDesign, part);
            DeleteFigures(partDesign);
            // Tubes are relabelled last, so the segment wire map reflects only the wires that
            // survive.
            Update_Tube(partDesign);
            DeleteFigures(partDesign);
            return partDesign;
        }

        public Dictionary<string, ICircuitDesign> GetCircuitDesigns(List<MFGPartNumberData> partlist)
        {
            Dictionary<string, ICircuitDesign> part_designs = new Dictionary<string, ICircuitDesign>();
            foreach (MFGPartNumberData part in partlist)
            {
                ICircuitDesign partDesign = GetCircuitDesign(part);
                // Add throws if two entries share a part number.
                part_designs.Add(part.PartNumber, partDesign);
            }
            return part_designs;
        }
        private ICircuitDesign DesignCopy()
        {
            if (_design == null)
                return null;

            // The copy needs a unit request manager, so an empty one is put on the source document
            // first.
            if (this._design.CDocument.UnitRequestMgr == null)
            {
                this._design.CDocument.UnitRequestMgr = new EntityManager();
            }

            ICircuitDesign partDesign = _design.Copy();
            // The copied design gets its own controller factory and grid snap, taken from its
            // sheet grid step.
            partDesign.Presentor.SelectionService.FigureControllerFactory = new CircuitControllerFactory(partDesign);
            IFigureMoveOffset offset = partDesign.Presentor.SelectionService.FigureMoveOffset;
            offset.GridX = partDesign.CDocument.Sheet.GridStepX;
            offset.GridY = partDesign.CDocument.Sheet.GridStepY;
            return partDesign;
        }
        private void OptCheck_Segment(ICircuitDesign partDesign, MFGPartNumberData part)
        {
            ILayer seg_layer = AppHelper.GetLayer(partDesign, MfgLayerCategory.Common_Component_Segment);
            foreach (IFigure fg in seg_layer.Figures)
            {
                WhtBundle wb = partDesign.CDocument.EntityMgr.Find<WhtBundle>(fg.UniqueName);
                if (wb == null)
                    continue;
                if (MFGPartnumberHelper.Pass(part, wb.OptionExpression))
                    continue;
                if (!_delFs.ContainsKey(fg.UniqueName))
                    _delFs.Add(fg.UniqueName, fg);
            }
        }
        private void OptCheck_Connector(ICircuitDesign partDesign, MFGPartNumberData part)
        {
            ILayer connectorLayer = AppHelper.GetLayer(partDesign, MfgLayerCategory.Segment_Connect_Connector_WireCavity);
            foreach (var info1 in partDesign.CDocument.EntityMgr.Entities.Values)
            {
                if (info1 == null)
                {
                    continue;
                }
                else if (info1.Type != unchecked((int)EntityType.CONNECTOR))
                {
                    continue;
                }
                if (MFGPartnumberHelper.Pass(part, info1.OptionExpression))
                {
                    continue;
                }
                var fg = connectorLayer.FindFigure(info1.Id);
                if (fg == null)
                    continue;
                if (!_delFs.ContainsKey(fg.UniqueName))
                    _delFs.Add(fg.UniqueName, fg);
            }
        }
        private void OptCheck_Wire(ICircuitDesign partDesign, MFGPartNumberData part)
        {
            ILayer connectorLayer = AppHelper.GetLayer(partDesign, MfgLayerCategory.Segment_Connect_Connector_WireCavity);
            var WireList = ReportQueries.FindWireList<MFGWireData>(partDesign);
            Dictionary<string, string> WireLen = new Dictionary<string, string>();
            foreach(var en in partDesign.CDocument.EntityMgr.Entities.Values)
            {
                if (en == null)
                    continue;
                if (en.Type != unchecked((int)EntityType.CONNECTOR))
                    continue;
                if (en.Name == null)
                    continue;
                var fg = connectorLayer.FindFigure(en.Id);
                if (fg == null)
                    continue;
                List<ConnectorDetailGrid> check = MFGHelper.LogicReportToConnectorDetailGrid(partDesign, en.Name);
                List<ConnectorDetailGrid> li = new List<ConnectorDetailGrid>();
                foreach (var g in check)
                {
                    if (MFGPartnumberHelper.Pass(part, g.Opt) == false)
                        continue; 
                    var g_copy = g.Copy();
                    // A route length is computed once per wire and reused for the other connector
                    // on the same wire. A wire with fewer than two schematic nodes keeps the
                    // length from the copied row.
                    if(WireLen.ContainsKey(g.Wire))
                    {
                        g_copy.Len = WireLen[g.Wire];
                    }
                    else
                    {
                        List<string> wireNames = new List<string>();
                        var nodeSchms = MFGHelper.GetNodeSchmByWireName(partDesign, g.Wire, ref wireNames);
                        if(nodeSchms.Count>=2)
                        {                
                            g_copy.Len = MFGHelper.DoubleToString(FindQueries.RouteLength(partDesign, nodeSchms[0], nodeSchms[1]));
                            WireLen.Add(g.Wire, g_copy.Len);
                        }
                    }                    
                    li.Add(g_copy);
                }
                if (li.Count() == 0)
                {
                    // A connector with no cavity rows for this variant is removed, except when its
                    // figure is tagged as a wire cavity.
                    if (!_delFs.ContainsKey(fg.UniqueName))
                        if (fg.Tag.ToString() != EntityType.WIRECAVITY.ToString())
                        _delFs.Add(fg.UniqueName, fg);
                }
                else
                {
                    if(fg.Tag.ToString().Contains("Text"))
                    {

                    }
                    else if (fg.Tag.ToString().Contains("Table"))
                    {
                        // The tag holds "Table" followed by the column count, so "Table3" gives
                        // col = 3. A tag without a number after "Table" throws here.
                        int col = Convert.ToInt32(fg.Tag.ToString().Replace("Table", ""));
                        ConnectorTableFigureCreator creator = new ConnectorTableFigureCreator(partDesign.App, en.Name, true);
                        // If the stock table already has as many rows as the variant keeps, the
                        // table is left as is and the next connector is handled.
                        if (creator._list.Count() == li.Count)
                        {
                            continue;
                        }
                        creator._list = li;
                        var fgnew = creator.GetTableFigure(col);
                        // The new figure is shifted so its box centre matches the old one, and it
                        // takes over the old name, category and tag. This keeps references to it
                        // valid.
                        var delta = new Vector2D(fg.FitBox.CenterX - fgnew.FitBox.CenterX, fg.FitBox.CenterY - fgnew.FitBox.CenterY);
                        fgnew.Move(delta);
                        fgnew.SetBoundBoxes();
                        fgnew.UniqueName = fg.UniqueName;
                        fgnew.Category = fg.Category;
                        fgnew.Tag = fg.Tag;
                        fgnew.SetBoundBoxes();
                        connectorLayer.DeleteFigure(fg);
                        connectorLayer.AddFigure(fgnew);
                    }
                    else if (fg.Tag.ToString().Contains("Symbol"))
                    {
                        CreateConnectorInfo create = new CreateConnectorInfo();
                        string LibraryId = MFGHelper.GetConnLibraryIdByLocName(partDesign, en.Name);
                        var info = new ConnectorDataGrid(LibraryId, String.Empty, en.Name, (en as Whpa).PartNumber, en.OptionExpression, string.Empty);
                        create.connData = info;
                        create.CreateConnType = "Symbol";
                        create.EntityType = EntityType.CONNECTOR;
                        if (WireList != null && WireList.Count() > 0)
                        {
                            List<MFGWireData> wirelist = new List<MFGWireData>();
                            // Wires are chosen from the unfiltered rows that have a length, so
                            // wires not valid for the variant can still show on the symbol.
                            if (check.Count != 0)
                            {
                                foreach(var l in check)
                                {
                                    if (string.IsNullOrEmpty(l.Len))
                                        continue;
                                    else
                                    {
                                        foreach(var w in WireList)
                                        {
                                            if(w.WIRE.Equals(l.Wire))
                                                wirelist.Add(w);
                                        }
                                    }
                                }
                            }
                            create.WireDatas = wirelist;
                            var wireColorViewer = new WireColorViewer(partDesign, MFGMemCachedLib.LibColor, true, false);
                            var fgnew = wireColorViewer.CreatePartConnectorSymbol(create, partDesign.Presentor.View.ViewHandler, part);
                            // A null symbol skips only this connector; later connectors are still
                            // processed.
                            if (fgnew == null)
                                continue;
                            var delta = new Vector2D(fg.FitBox.CenterX - fgnew.FitBox.CenterX, fg.FitBox.CenterY - fgnew.FitBox.CenterY);
                            fgnew.Move(delta);
                            fgnew.SetBoundBoxes();
                            fgnew.UniqueName = fg.UniqueName;
                            fgnew.Category = fg.Category;
                            fgnew.Tag = fg.Tag;
                            fgnew.SetBoundBoxes();
                            connectorLayer.DeleteFigure(fg);
                            connectorLayer.AddFigure(fgnew);
                        }
                    }
                }
            }
        }
        private void OptCheck_ETC(ICircuitDesign partDesign, MFGPartNumberData part)
        {
            ILayer connectorLayer = AppHelper.GetLayer(partDesign, MfgLayerCategory.Segment_Connect_Connector_WireCavity);
            foreach (var fg in connectorLayer.Figures)
            {
                if (fg.Category == unchecked((int)EntityType.CONNECTOR))
                    continue;
                // Only figures whose unique name is an entity id are checked. Connector figures
                // are handled by the connector checks.
                if (!partDesign.CDocument.EntityMgr.Entities.ContainsKey(fg.UniqueName))
                    continue;
                var info = partDesign.CDocument.EntityMgr.Entities[fg.UniqueName] as EntityPack;
                if (info == null)
                    continue;
                if (MFGPartnumberHelper.Pass(part, info.OptionExpression))
                {
                    continue;
                }
                if (!_delFs.ContainsKey(fg.UniqueName))
                    _delFs.Add(fg.UniqueName, fg);
            }
        }
        private void PathCheck_Segment(ICircuitDesign partDesign, MFGPartNumberData part)
        {
            var segWireMap = MFGHelper.GetSegmentWireMap(partDesign, part);
            ILayer seg_layer = AppHelper.GetLayer(partDesign, MfgLayerCategory.Common_Component_Segment);
            foreach (IFigure fg in seg_layer.Figures)
            {
                if (segWireMap.ContainsKey(fg.UniqueName))
                    continue;
                if (!_delFs.ContainsKey(fg.UniqueName))
                    _delFs.Add(fg.UniqueName, fg);
            }
        }

        private void DeleteFigures(ICircuitDesign partDesign)
        {
            MfgDeletor del = new MfgDeletor(partDesign, _delFs, null);
            var acs = del.Delete();
            // The deletion actions are recorded as one transaction, so a single undo restores them
            // all.
            using (Transaction.Create(partDesign.ActionManager))
            {
                foreach (var ac in acs)
                {
                    partDesign.ActionManager.RecordAction(ac as IAction);
                }
            }
            _delFs.Clear();
            partDesign.Presentor.View.RenderAll(true);
        }
        private void Update_Tube(ICircuitDesign partDesign)
        {
            ILayer tubeLayer = AppHelper.GetLayer(partDesign, MfgLayerCategory.Segment_Connect_Connector_WireCavity);
            var segWireMap = MFGHelper.GetSegmentWireNameMap(partDesign);
            EntityOperationInfo info = new EntityOperationInfo();
            foreach(var en in partDesign.CDocument.EntityMgr.Entities.Values)
            {
                if (en == null)
                    continue;
                if (en.Type != unchecked((int)EntityType.WHM))
                    continue;
                var scm = FindQueries.Schm(partDesign, en.Id);
                if (scm == null)
                    continue;
                var fg = tubeLayer.FindFigure(en.Id);
                if (fg == null)
                    continue;
                var oScm = FindQueries.Schm(partDesign, scm.ParentId);
                if (oScm == null)
                    continue;
                if (!segWireMap.ContainsKey(scm.ParentId))
                    continue;
                var tube = en as Whpa;
                if (tube == null)
                    continue;
                // The spec holds length, diameter and heat-shrink. The old tube figure is queued
                // for deletion and replaced by a new tube entity with a fresh id under the same
                // parent.
                var spec = MFGHelper.GetTubeSpecForBom(partDesign, scm, tube, segWireMap);
                if (spec != null)
                {
                    string len = spec.Item1.ToString();
                    string diameter = spec.Item2.ToString();
                    string heatshrink = spec.Item3.ToString();
                    if (!_delFs.ContainsKey(fg.UniqueName))
                        _delFs.Add(fg.UniqueName, fg);
                    var oScm_copy = new SchmConn(oScm);
                    Whpa nwhm = new Whpa() { Name = tube.PartNumber, OptionExpression = tube.OptionExpression, Type = unchecked((int)EntityType.WHM) };
                    if (string.IsNullOrEmpty(heatshrink)) heatshrink = "None";
                    nwhm.Id = Generator.NewId();
                    // The values are stored as "len|diameter|heatshrink". An empty heat-shrink is
                    // stored as "None", but the label below uses the raw value.
                    nwhm.Dummy = len + "|" + diameter + "|" + heatshrink;
                    info.CreateModels.Add(nwhm);

                    var cvty = new SchmConn()
                    {
                        Id = nwhm.Id,
                        Type = unchecked((int)EntityType.WHM)
                    };
                    cvty.ParentId = oScm_copy.Id;
                    info.CreateSchemCvties.Add(cvty);
                    var fgNew = fg.Copy();
                    foreach (var _fg in (fgNew as CompoundFigure).Figures)
                    {
                        if (_fg as TextFigure == null)
                            continue;
                        (_fg as TextFigure).Text = spec.Item1.ToString() + "x" + spec.Item2.ToString() + "-" + spec.Item3.ToString();
                    }
                    fgNew.UniqueName = nwhm.Id;
                    fgNew.Category = unchecked((int)EntityType.WHM);
                    oScm_copy.AddChildId(cvty.Id);
                    info.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(oScm, oScm_copy));
                    info.CreateFigures.Add(new Pair<IFigure, string>(fgNew, MfgLayerCategory.Segment_Connect_Connector_WireCavity.ToString()));
                    UpdateTreeAction action = new UpdateTreeAction(partDesign, true, false, false);
                    info.AddedObjectTreeNodeActions.Add(action);
                }
            }
            // All tube replacements are created in one execution after the loop.
            MfgComponentCreation mfg = new MfgComponentCreation(partDesign, info);
            mfg.Execute();
        }
    }
#endif
    // The rest of ReportReferenceDataGetter (010 Helper/Report/ReportReferenceDataGetter.cs): these are
    // the overloads on the newer library records that SublistBuilder and BRIMENIXReportBuilder call.
    public static partial class ReportReferenceDataGetter
    {
        /// <summary>
        /// Returns the first terminal on the cavity's matching pin whose plating, wire count and
        /// CSA range fit the pin info. It returns null when nothing matches or when either input is
        /// missing.
        /// </summary>
        public static Terminal GetTerminalByCavityNo(Connector li, Cavity cav, string pinNo, PininfoValue pinInfo, Dictionary<string, Terminal> terminalMap)
        {
            if (pinInfo == null)
                return null;
            if (li == null)
                return null;
            List<string> tmIds = new List<string>();
            // When several details share the pin number, the last one wins.
            foreach (var cd in cav.CavityDetails)
            {
                if (cd.Number.ToString() == pinNo)
                    tmIds = cd.TerminalIds;
            }

            if (tmIds.Count == 0)
                return null;

            double csa = pinInfo.CSA;
            // An empty plating on either side counts as "T", so an empty entry matches a "T"
            // terminal.
            string plate = string.IsNullOrEmpty(pinInfo.Plate) ? "T" : pinInfo.Plate;
            int cnt = pinInfo.WireCount;
            foreach (var tmId in tmIds)
            {
                if (!terminalMap.ContainsKey(tmId))
                    continue;
                var tm = terminalMap[tmId];
                string plate_copy = tm.PlatingMaterial;
                if (string.IsNullOrEmpty(plate_copy))
                    plate_copy = "T";
                if (plate_copy != plate)
                    continue;
                int wirenumber = string.IsNullOrEmpty(tm.WireNumber) ? 0 : Convert.ToInt32(tm.WireNumber);
                // A terminal's wire number of 0 or empty means no limit. Otherwise it must be at
                // least the pin's wire count. For example, 1 rejects a pin with 2 wires.
                if (wirenumber > 0 && wirenumber < cnt)
                    continue;
                // Both range bounds are inclusive.
                if (tm.CrossSectionAreaRange.Minimum <= csa && tm.CrossSectionAreaRange.Maximum >= csa)
                {
                    return tm;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns null for a missing pin info or connector, or for a pin with more than one wire.
        /// Returns "" for a pin that is not waterproof ("W") or has no seals. Returns "?WIRESEAL"
        /// when no seal fits or the pin number is not found.
        /// </summary>
        public static string GetWiresealByCavityNo(Connector li, Cavity cav, string pinNo, PininfoValue pinInfo, Dictionary<string, Seal> sealMap)
        {
            if (pinInfo == null)
                return null;
            if (pinInfo.WireCount > 1)
                return null;
            if (li == null)
                return null;

            List<string> seIds = new List<string>();
            foreach (var cd in cav.CavityDetails)
            {
                if (cd.Number.ToString() == pinNo)
                {
                    if (cd.WaterproofType != "W")
                        return "";
                    if (cd.SealIds.Count == 0)
                        return "";
                    seIds = cd.SealIds;
                }
            }

            if (seIds.Count == 0)
                return "?WIRESEAL";

            double os = pinInfo.wireOutsideDia;
            foreach (var seId in seIds)
            {
                if (!sealMap.ContainsKey(seId))
                    continue;
                var se = sealMap[seId];
                // The wire's outside diameter must lie inside the seal range, bounds included. The
                // first seal that fits in list order wins.
                if (se.OutsideDiameterRange.Minimum <= os && se.OutsideDiameterRange.Maximum >= os)
                {
                    return se.PartNumber;
                }
            }
            return "?WIRESEAL";
        }
    }
    public class PininfoValue
    {
        public string Plate { get; set; }
        public double CSA { get; set; }
        public double wireOutsideDia { get; set; }
        public int WireCount { get; set; }

        public PininfoValue()
        { }
    }
}
