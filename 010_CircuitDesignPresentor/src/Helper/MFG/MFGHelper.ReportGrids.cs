/*
 * Builds manufacturing report grids and single-harness grouping data from a circuit design. The
 * connector, wire and wire-length grids are built from the MFGConnectorData and MFGWireData lists
 * that ReportQueries returns, and the connector detail grid filters those wire rows by connector
 * name. GetSingleHarnessData asks GetLinkedConnectors and its recursive helper for groups of
 * connectors joined by shared wires. It then uses the segment-to-wire map to decide which
 * connectors, segments and child schematic entities each group keeps or drops.
 * SetBoundbox_Recusive refreshes figure bound boxes depth-first. The collection builders return an
 * empty result when the design is null.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Report;
using CircuitSchematic;
using CircuitWireHarness;
using ElectronicDataReportMfg;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Helper.MFG
{
    public static partial class MFGHelper
    {
        /// <summary>
        /// Uses the vendor part number and falls back to the QUARIREN number only when the vendor
        /// one is null or empty.
        /// </summary>
        public static BindingList<ConnectorDataGrid> LogicReportToConnectorGrid(ICircuitDesign design)
        {
            // One row per MFGConnectorData entry, in the order ReportQueries yields them.
            BindingList<ConnectorDataGrid> list = new BindingList<ConnectorDataGrid>();

            if (design == null)
                return list;

            IEnumerable<MFGConnectorData> mfgDatas = ReportQueries.FindConnectorList<MFGConnectorData>(design);

            foreach (var mfgData in mfgDatas)
            {
                string pn = mfgData.VendorPartNumber;

                // When both numbers are empty, the row carries the QUARIREN value as it is, so Pn
                // may still be null or empty.
                if (string.IsNullOrEmpty(pn))
                    pn = mfgData.QUARIRENPartNumber;

                ConnectorDataGrid grid = new ConnectorDataGrid(mfgData.Libraryid, mfgData.Item, mfgData.Name, pn, mfgData.Opt, mfgData.Used);

                list.Add(grid);
            }

            return list;
        }


        /// <summary>
        /// Returns one row per wire end on the named connector: pin, wire, cross-section, plating,
        /// colour, length and option. It tries an exact name match first. Only if that finds
        /// nothing and the name contains '|' does it retry with the name split into several
        /// connector names. The rows come back sorted by pin.
        /// </summary>
        public static List<ConnectorDetailGrid> LogicReportToConnectorDetailGrid(ICircuitDesign design, string connName)
        {
            List<ConnectorDetailGrid> lstGrid = new List<ConnectorDetailGrid>();

            // An empty connector name returns an empty list before the design is checked.
            if (string.IsNullOrEmpty(connName))
                return lstGrid;

            if (design == null)
                return lstGrid;

            // The same enumerable is walked again in the '|' fallback below, so ReportQueries'
            // result is enumerated a second time when the exact match yields no rows.
            IEnumerable<MFGWireData> mfgDatas = ReportQueries.FindWireList<MFGWireData>(design);

            foreach (var data in mfgDatas)
            {
                MFGWireData wireReportData = data;

                // Only the matching end's pin and plating are shown: PIN_ID1/T1 for the FROM side,
                // PIN_ID2/T2 for the TO side. A wire whose both ends sit on this connector yields
                // a single row from the FROM side. A null FROM_CONNECTOR or TO_CONNECTOR simply
                // does not match.
                if (connName.Equals(wireReportData.FROM_CONNECTOR))
                {
                    // A field whose source value is null is not assigned, so the row keeps
                    // whatever ConnectorDetailGrid's constructor gives it.
                    ConnectorDetailGrid grid = new ConnectorDetailGrid();

                    if (wireReportData.PIN_ID1 != null)
                        grid.Pin = wireReportData.PIN_ID1;

                    if (wireReportData.WIRE != null)
                        grid.Wire = wireReportData.WIRE;

                    if (wireReportData.SQUA != null)
                        grid.Sq = wireReportData.SQUA;

                    if (wireReportData.T1 != null)
                        grid.Plt = wireReportData.T1;

                    if (wireReportData.COL != null)
                        grid.Col = wireReportData.COL;

                    if (wireReportData.Len != null)
                        grid.Len = wireReportData.Len;

                    if (wireReportData.APPCODE != null)
                        grid.Opt = wireReportData.APPCODE;

                    lstGrid.Add(grid);
                }
                else if (connName.Equals(wireReportData.TO_CONNECTOR))
                {
                    ConnectorDetailGrid grid = new ConnectorDetailGrid();

                    if (wireReportData.PIN_ID2 != null)
                        grid.Pin = wireReportData.PIN_ID2;

                    if (wireReportData.WIRE != null)
                        grid.Wire = wireReportData.WIRE;

                    if (wireReportData.SQUA != null)
                        grid.Sq = wireReportData.SQUA;

                    if (wireReportData.T2 != null)
                        grid.Plt = wireReportData.T2;

                    if (wireReportData.COL != null)
                        grid.Col = wireReportData.COL;

                    if (wireReportData.Len != null)
                        grid.Len = wireReportData.Len;

                    if (wireReportData.APPCODE != null)
                        grid.Opt = wireReportData.APPCODE;

                    lstGrid.Add(grid);
                }
            }

            // The fallback runs only when the exact match produced no rows. For example, "J1|J2"
            // becomes the names J1 and J2, and every wire with either end on one of them yields a
            // row.
            if (lstGrid.Count == 0)
            {
                if (connName.Contains('|'))
                {
                    List<string> components = TopologyHelper.StringToList(connName, "|");

                    foreach (var data in mfgDatas)
                    {
                        MFGWireData wireReportData = data;

                        // Null or empty connector fields are skipped explicitly here. A wire
                        // running from J1 to J2 with both names in the list yields one row, taken
                        // from the FROM side with PIN_ID1 and T1.
                        if (!string.IsNullOrEmpty(wireReportData.FROM_CONNECTOR) && components.Contains(wireReportData.FROM_CONNECTOR))
                        {
                            ConnectorDetailGrid grid = new ConnectorDetailGrid();

                            if (wireReportData.PIN_ID1 != null)
                                grid.Pin = wireReportData.PIN_ID1;

                            if (wireReportData.WIRE != null)
                                grid.Wire = wireReportData.WIRE;

                            if (wireReportData.SQUA != null)
                                grid.Sq = wireReportData.SQUA;

                            if (wireReportData.T1 != null)
                                grid.Plt = wireReportData.T1;

                            if (wireReportData.COL != null)
                                grid.Col = wireReportData.COL;

                            if (wireReportData.Len != null)
                                grid.Len = wireReportData.Len;

                            if (wireReportData.APPCODE != null)
                                grid.Opt = wireReportData.APPCODE;

                            lstGrid.Add(grid);
                        }
                        else if (!string.IsNullOrEmpty(wireReportData.TO_CONNECTOR) && components.Contains(wireReportData.TO_CONNECTOR))
                        {
                            ConnectorDetailGrid grid = new ConnectorDetailGrid();

                            if (wireReportData.PIN_ID2 != null)
                                grid.Pin = wireReportData.PIN_ID2;

                            if (wireReportData.WIRE != null)
                                grid.Wire = wireReportData.WIRE;

                            if (wireReportData.SQUA != null)
                                grid.Sq = wireReportData.SQUA;

                            if (wireReportData.T2 != null)
                                grid.Plt = wireReportData.T2;

                            if (wireReportData.COL != null)
                                grid.Col = wireReportData.COL;

                            if (wireReportData.Len != null)
                                grid.Len = wireReportData.Len;

                            if (wireReportData.APPCODE != null)
                                grid.Opt = wireReportData.APPCODE;

                            lstGrid.Add(grid);
                        }
                    }
                }

            }

            // Pins compare as integers when both convert, so "2" sorts before "10". If
            // Convert.ToInt32 throws for a pin such as "A1", that pair is compared as strings
            // instead. Convert.ToInt32 turns a null string into 0.
            lstGrid.Sort((p1, p2) => {
                try
                {
                    return Convert.ToInt32(p1.Pin).CompareTo(Convert.ToInt32(p2.Pin));
                }
                catch
                {
                    return p1.Pin.CompareTo(p2.Pin);
                }
            });

            return lstGrid;
        }

        /// <summary>
        /// One row per wire entry, with no connector filtering, unlike the length totals below.
        /// </summary>
        public static BindingList<WireDataGrid> LogicReportToWireGrid(ICircuitDesign design)
        {
            BindingList<WireDataGrid> list = new BindingList<WireDataGrid>();

            if (design == null)
                return list;

            IEnumerable<MFGWireData> mfgDatas = ReportQueries.FindWireList<MFGWireData>(design);

            foreach (var mfgData in mfgDatas)
            {
                WireDataGrid grid = new WireDataGrid(mfgData.Item, mfgData.WIRE, mfgData.MAT, mfgData.APPCODE, mfgData.Len, mfgData.Used);
                list.Add(grid);
            }

            return list;
        }

        /// <summary>
        /// Sums wire length per material, cross-section and colour combination and prices each
        /// total. Wires are skipped when isExitConnInDesign rejects their FROM/TO connectors. The
        /// rows come back ordered by material, then cross-section, then colour.
        /// </summary>
        public static BindingList<WireLenDataGrid> LogicReportToWireLenGrid(ICircuitDesign design)
        {
            BindingList<WireLenDataGrid> list = new BindingList<WireLenDataGrid>();

            if (design == null)
                return list;

            Dictionary<string, double> dic = new Dictionary<string, double>();

            IEnumerable<MFGWireData> mfgDatas = ReportQueries.FindWireList<MFGWireData>(design);

            foreach (var mfgData in mfgDatas)
            {
                if (!isExitConnInDesign(design, mfgData.FROM_CONNECTOR, mfgData.TO_CONNECTOR))
                    continue;

                // The three values are joined with '|' so the split below can recover them. That
                // recovery needs exactly three parts, so none of the values may contain '|'. A
                // null value joins as an empty string.
                string key = mfgData.MAT + "|" + mfgData.SQUA + "|" + mfgData.COL;

                double len = MFGHelper.StringToDouble(mfgData.Len);

                // Lengths for the same key accumulate. For example, two AVS|0.5|B wires with Len
                // "1200" and "800" give a total of 2000.
                if (dic.ContainsKey(key))
                    dic[key] = dic[key] + len;
                else
                    dic.Add(key, len);
            }

            foreach (var pair in dic)
            {
                string Mat = "";
                string Sq = "";
                string Col = "";

                List<string> strs = pair.Key.Split(new char[] { '|' }).ToList();

                Mat = strs[0];
                Sq = strs[1];
                Col = strs[2];

                string Len = "";

                // A zero total leaves Len empty. Otherwise "{0:n0}" rounds to a whole number and
                // uses the current culture's group separator, so 2000 shows as "2,000" under
                // en-US.
                if (pair.Value != 0)
                    Len = string.Format("{0:n0}", pair.Value);

                //Wire Cost
                double cost = GetWireCost(Mat, Sq, Col);
                // The cost is applied per 1000 units of length and the product is rounded to two
                // decimals. For example, a cost of 50 and a total of 2000 give 50 × 2000 × 0.001 =
                // 100.
                double price = Math.Round((cost * pair.Value * 0.001), 2);
                string total = DoubleToString(price, false, true);

                WireLenDataGrid data = new WireLenDataGrid(Mat, Sq, Col, Len, total);
                list.Add(data);
            }

            // A BindingList has no Sort, so the rows are copied to a List, sorted there and
            // wrapped in a new BindingList. The comparisons are string comparisons, so Sq "10"
            // sorts before "2".
            List<WireLenDataGrid> wires = list.ToList();

            wires.Sort((p1, p2) =>
            {
                if (p1.Mat != p2.Mat)
                    return p1.Mat.CompareTo(p2.Mat);
                else if (p1.Sq != p2.Sq)
                    return p1.Sq.CompareTo(p2.Sq);
                else
                    return p1.Col.CompareTo(p2.Col);
            });

            list = new BindingList<WireLenDataGrid>(wires);

            return list;
        }


        public static bool UpdateLogicReport(ICircuitDesign design, List<ConnectorDetailGrid> connectorGrid)
        {
            return true;
        }

        /// <summary>
        /// Refreshes bound boxes depth-first. A text figure first gets SetTextBoundBoxes with the
        /// view handler and then its own SetBoundBoxes. A compound figure recurses into its
        /// children before recomputing its own boxes. Every figure then gets a final SetBoundBoxes,
        /// so text and compound figures have it called twice.
        /// </summary>
        public static void SetBoundbox_Recusive(ViewHandler vh, IFigure figure)
        {
            if (figure == null)
                return;

            TextFigure txt = figure as TextFigure;

            if (txt != null)
            {
                FigureItemUtil.SetTextBoundBoxes(txt, vh);

                txt.SetBoundBoxes();
            }

            CompoundFigure compound = figure as CompoundFigure;


            if (compound != null)
            {
                // A compound with a null Figures list returns here, before its own and the final
                // SetBoundBoxes calls.
                if (compound.Figures == null)
                    return;

                foreach (IFigure fig in compound.Figures)
                {
                    SetBoundbox_Recusive(vh, fig);
                }

                compound.SetBoundBoxes();
            }

            figure.SetBoundBoxes();
        }

        /// <summary>
        /// For each linked-connector group from GetLinkedConnectors, this fills the create and
        /// delete id lists. Segments on the group's nodes go into CreateSegIds. Children of
        /// segments that carry only the group's wires go into CreateOtherIds. A scan of every
        /// entity then fills the delete lists. The group objects are updated in place and returned.
        /// </summary>
        public static List<SingleHarnessData> GetSingleHarnessData(ICircuitDesign design)
        {
            List<SingleHarnessData> lstData = new List<SingleHarnessData>();

            if (design == null)
                return lstData;

            List<SingleHarnessData> lstLinkedConnectors = GetLinkedConnectors(design);

            Dictionary<string, List<string>> dicSegWiredName = GetSegmentWireNameMap(design);

            ILayer layerLogic = AppHelper.GetLayer(design, MfgLayerCategory.Logic);

            foreach (SingleHarnessData data in lstLinkedConnectors)
            {
                List<string> wireNames = data.WireNames;

                List<string> connNames = data.ConnNames;

                List<string> nodeids = data.ConnNodeIds;

                List<IFigure> lstPolyLines = GetSegmentFiguresByNodeIds(design, nodeids);

                foreach (var fig in lstPolyLines)
                {
                    if (fig == null)
                        continue;

                    // A segment reached through several node ids is handled only once per group.
                    if (data.CreateSegIds.Contains(fig.UniqueName))
                        continue;

                    // The segment is recorded as created before the wire-map check, so it stays in
                    // the group even when no wire maps to it.
                    data.CreateSegIds.Add(fig.UniqueName);

                    if (!dicSegWiredName.ContainsKey(fig.UniqueName))
                        continue;

                    // A segment counts only if every wire on it belongs to the group. For example,
                    // a segment carrying W1 and W2 in a group that has only W1 adds none of its
                    // children.
                    bool allInclude = true;

                    foreach (string wirename in dicSegWiredName[fig.UniqueName])
                    {
                        if (!wireNames.Contains(wirename))
                        {
                            allInclude = false;
                            break;
                        }
                    }

                    if (allInclude)
                    {
                        List<IFigure> childs = GetChildFigures(design, fig.UniqueName);

                        foreach (var child in childs)
                        {
                            if (!design.CDocument.EntityMgr.Entities.ContainsKey(child.UniqueName))
                                continue;

                            EntityPack entity = design.CDocument.EntityMgr.Entities[child.UniqueName] as EntityPack;

                            // Marker-segment children are skipped here, because segments are
                            // tracked through CreateSegIds.
                            if (entity.Type == (int)SymbolType.MarkerSeg)
                                continue;

                            SchmConn schm = FindQueries.Schm(design, child.UniqueName);

                            if (schm == null)
                                continue;

                            if (!data.CreateOtherIds.Contains(schm.Id))
                                data.CreateOtherIds.Add(schm.Id);
                        }
                    }
                }

                // Every entity in the document is checked against this group. Connectors not in
                // CreateConnIds and marker segments not in CreateSegIds are marked for deletion.
                // Any other entity with a schematic parent is marked unless that parent, or the
                // entity itself, is among the created ids. Entities with no SchmConn or no parent
                // land in neither list.
                foreach (ICircuitEntity icirentity in design.CDocument.EntityMgr.Entities.Values)
                {
                    EntityPack entity = (EntityPack)icirentity;

                    if (entity == null)
                        continue;

                    if (entity.Type == (int)SymbolType.Connector)
                    {
                        if (!data.CreateConnIds.Contains(entity.Id))
                            data.DeleteConnIds.Add(entity.Id);
                    }
                    else if (entity.Type == (int)SymbolType.MarkerSeg)
                    {
                        if (!data.CreateSegIds.Contains(entity.Id))
                            data.DeleteSegIds.Add(entity.Id);
                    }
                    else
                    {
                        SchmConn schm = FindQueries.Schm(design, entity.Id);

                        if (schm == null)
                            continue;

                        if (string.IsNullOrEmpty(schm.ParentId))
                            continue;

                        if (!data.CreateConnIds.Contains(schm.ParentId) && !data.CreateOtherIds.Contains(schm.ParentId))
                        {
                            if (!data.CreateOtherIds.Contains(entity.Id))
                                data.DeleteOtherIds.Add(entity.Id);
                        }
                    }
                }
            }

            return lstLinkedConnectors;
        }

        /// <summary>
        /// Splits connectors into groups that are reachable from one another through shared wires,
        /// one SingleHarnessData per group. Only connectors with a SchmConn that has a ParentId can
        /// start a group. For example, J1–W1–J2 plus a separate J3 gives the groups [J1, J2] and
        /// [J3].
        /// </summary>
        public static List<SingleHarnessData> GetLinkedConnectors(ICircuitDesign design)
        {
            List<SingleHarnessData> lstData = new List<SingleHarnessData>();

            if (design == null)
                return lstData;

            foreach (EntityPack entity in design.CDocument.EntityMgr.Entities.Values)
            {
                if (entity == null)
                    continue;

                if (entity.Type != (int)SymbolType.Connector)
                    continue;

                SchmConn schmConn = FindQueries.Schm(design, entity.Id);

                if (schmConn == null)
                    continue;

                if (string.IsNullOrEmpty(schmConn.ParentId))
                    continue;


                bool exist = false;

                // A connector already collected into any earlier group, matched by name, does not
                // start a new one.
                foreach (SingleHarnessData data in lstData)
                {
                    foreach (string connName in data.ConnNames)
                    {
                        if (connName == entity.Name)
                        {
                            exist = true;
                            break;
                        }
                    }

                    if (exist)
                        break;
                }

                if (exist)
                    continue;


                SingleHarnessData dt = new SingleHarnessData();
                dt.OriDesignId = design.Id;
                // The recursion fills the new group with this connector and everything reachable
                // from it.
                GetLinkedConnector_reculsive(ref dt, entity.Name, schmConn.Id, schmConn.ParentId, design);

                lstData.Add(dt);
            }

            return lstData;
        }

        /// <summary>
        /// Depth-first walk over connectors. The current connector is added once, together with its
        /// schematic id and parent node id. All of its wires are then recorded, and the walk
        /// recurses into each connector on those wires that is not yet in ConnNames. Because
        /// ConnNames is checked before each recursion, cycles of wires do not loop forever.
        /// </summary>
        private static void GetLinkedConnector_reculsive(ref SingleHarnessData data, string connName, string connId, string nodeId, ICircuitDesign design)
        {
            if (!data.ConnNames.Contains(connName))
            {
                data.ConnNames.Add(connName);
                data.CreateConnIds.Add(connId);
                data.ConnNodeIds.Add(nodeId);
            }

            // All wire names are stored before any recursion, so the group's WireNames includes
            // this connector's wires even if a neighbour turns out to be unreachable.
            List<string> wireNames = GetWireNamesByConnName(design, connName);

            foreach (var wire in wireNames)
            {
                var wirename = wire;

                if (!data.WireNames.Contains(wirename))
                    data.WireNames.Add(wirename);
            }

            foreach (var wire in wireNames)
            {
                var wirename = wire;

                List<string> conns = GetConnectorNamesByWireName(design, wirename);

                foreach (var conn in conns)
                {
                    var newConnName = conn;

                    if (connName == newConnName)
                        continue;

                    if (data.ConnNames.Contains(newConnName))
                        continue;

                    string id = string.Empty;

                    string nd = string.Empty;

                    // Finds the first connector entity with the neighbour's name that has a
                    // SchmConn. The loop breaks there even when that SchmConn has no ParentId, so
                    // a later entity with the same name is never tried.
                    foreach (EntityPack entity in design.CDocument.EntityMgr.Entities.Values)
                    {
                        if (entity == null)
                            continue;

                        if (entity.Type != (int)SymbolType.Connector)
                            continue;

                        if (!entity.Name.Equals(newConnName))
                            continue;

                        SchmConn schmConn = FindQueries.Schm(design, entity.Id);

                        if (schmConn == null)
                            continue;

                        id = schmConn.Id;

                        if (!string.IsNullOrEmpty(schmConn.ParentId))
                            nd = schmConn.ParentId;

                        break;
                    }

                    // Neighbours without a schematic id or parent node are not followed, so they
                    // stay outside the group unless they are reached some other way.
                    if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(nd))
                        continue;

                    GetLinkedConnector_reculsive(ref data, newConnName, id, nd, design);
                }
            }
        }

        /// <summary>
        /// Maps each segment figure's UniqueName to the distinct names of wires routed through it.
        /// Each connector's wires are resolved to node SchmConns and then to segment figures. A
        /// wire seen from both of its end connectors is processed twice, and the Contains check
        /// keeps each name once per segment.
        /// </summary>
        public static Dictionary<string, List<string>> GetSegmentWireNameMap(ICircuitDesign design)
        {
            Dictionary<string, List<string>> dic = new Dictionary<string, List<string>>();

            if (design == null)
                return dic;

            foreach (EntityPack entity in design.CDocument.EntityMgr.Entities.Values)
            {
                if (entity == null)
                    continue;

                if (entity.Type != (int)SymbolType.Connector)
                    continue;

                List<string> wireNames = GetWireNamesByConnName(design, entity.Name);

                foreach (var tmp in wireNames)
                {
                    var wireName = tmp;

                    List<string> nodeids = new List<string>();

                    // nodeids is passed only because GetNodeSchmByWireName takes it by ref. A null
                    // result skips the wire.
                    List<SchmConn> nodeSchms = GetNodeSchmByWireName(design, wireName, ref nodeids);

                    if (nodeSchms == null)
                        continue;

                    List<IFigure> segments = GetSegmentFiguresByNodeSchms(design, nodeSchms);

                    if (segments == null)
                        continue;

                    foreach (var fig in segments)
                    {
                        if (dic.ContainsKey(fig.UniqueName))
                        {
                            if (!dic[fig.UniqueName].Contains(wireName))
                                dic[fig.UniqueName].Add(wireName);
                        }
                        else
                        {
                            List<string> wires = new List<string>();

                            wires.Add(wireName);

                            dic.Add(fig.UniqueName, wires);
                        }
                    }
                }
            }

            return dic;
        }

        /// <summary>
        /// Works like GetSegmentWireNameMap, but stores the MFGWireData records and keeps only
        /// wires whose APPCODE passes MFGPartnumberHelper.Pass for the given part number.
        /// </summary>
        public static Dictionary<string, List<MFGWireData>> GetSegmentWireMap(ICircuitDesign design, MFGPartNumberData part)
        {
            Dictionary<string, List<MFGWireData>> dic = new Dictionary<string, List<MFGWireData>>();

            if (design == null)
                return dic;

            foreach (EntityPack entity in design.CDocument.EntityMgr.Entities.Values)
            {
                if (entity == null)
                    continue;

                if (entity.Type != (int)SymbolType.Connector)
                    continue;

                // The dictionary key is the wire name, which is used below to look up the wire's
                // node schematics.
                Dictionary<string, MFGWireData> wires = GetWiresByConnName(design, entity.Name);

                foreach (var wire in wires)
                {
                    if (!MFGPartnumberHelper.Pass(part, wire.Value.APPCODE))
                        continue;

                    List<string> nodeids = new List<string>();

                    List<SchmConn> nodeSchms = GetNodeSchmByWireName(design, wire.Key, ref nodeids);

                    if (nodeSchms == null)
                        continue;

                    List<IFigure> segments = GetSegmentFiguresByNodeSchms(design, nodeSchms);

                    if (segments == null)
                        continue;

                    foreach (var fig in segments)
                    {
                        if (dic.ContainsKey(fig.UniqueName))
                        {
                            // The duplicate check relies on MFGWireData's Equals, so the same
                            // record reached from both end connectors is listed once.
                            if (!dic[fig.UniqueName].Contains(wire.Value))
                                dic[fig.UniqueName].Add(wire.Value);
                        }
                        else
                        {
                            List<MFGWireData> lst = new List<MFGWireData>();

                            lst.Add(wire.Value);

                            dic.Add(fig.UniqueName, lst);
                        }
                    }
                }
            }

            return dic;
        }
    }
}
