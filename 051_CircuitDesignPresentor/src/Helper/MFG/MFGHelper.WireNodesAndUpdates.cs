/*
 * Finds the schematic nodes at both ends of a named wire, and refreshes the MFG connector,
 * connector-detail, wire and wire-length grids and the wire cost label from the design's report
 * data. The two node lookups first try the wire's FROM and TO connectors directly. When fewer than
 * two nodes come back, they follow joint (breakpoint) wire ends, and after that splice joint
 * connectors. A caller-owned usedWires list records every main wire name visited, and it is passed
 * by ref into GetRouteAllNodeSchmByWireName as well. The two refresh methods rebuild the connector
 * grid, append connectors from GetOnlyDesignConnector, then fill the detail grid from the newly
 * focused row and recompute the cost from the wire-length grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Diagnostics;
using Lemonade;

using DevExpress.XtraEditors;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraSpreadsheet.Import.Excel;

using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPresentor.Sub;
// using Lemonade.Utility; (no file declares this namespace)
// using Lemonade.FileUtilities; (no file declares this namespace)
// using Lemonade.Mathmatics.Geometry.Shapes; (no file declares this namespace)
// using Lemonade.Utility.Planar; (no file declares this namespace)
// using Lemonade.Mathmatics.SystemMathmatics; (no file declares this namespace)
using System.IO.Compression;

namespace CircuitDesignPresentor.Helper.MFG
{
    /// <summary>
    /// 設計圖跑圖工作人員
    /// </summary>
    public static partial class MFGHelper
    {
        /// <summary>
        /// 線材找尋連接點
        /// </summary>
        public static List<SchmConn> GetNodeSchmByWireName(ICircuitDesign design, string wireName, ref List<string> usedWires
            , IEnumerable<Whpa> connMs = null)
        {
            // 節點為兩個
            var result = new List<SchmConn>();
            // A null or empty name returns before usedWires is touched, so nothing is marked as
            // visited.
            if (string.IsNullOrEmpty(wireName)) return result;
            var wires = CircuitDesignPackage.Report.ReportQueries.FindWireList<MFGWireData>(design);
            // Names are reduced to their joint main name before any check, so any names that map
            // to the same main name count as one wire for the visited test and the row lookup.
            var mainWireName = GetJointMainName(wireName, wires as List<MFGWireData>);
            // A main name already in the shared list yields an empty result. Because the same list
            // is handed to GetRouteAllNodeSchmByWireName below, a name marked there or here is
            // skipped on any later call that uses this list.
            if (usedWires.Contains(mainWireName)) return result;
            // The name is marked before the search, so it stays marked even when no node is found.
            usedWires.Add(mainWireName);

            MFGWireData wire = null;

            // Only the first row whose WIRE equals the main name is used; the break at the end of
            // the match stops the scan.
            foreach (var w in wires)
            {
                if (mainWireName.Equals(w.WIRE))
                {
                    wire = w;

                    // Each connector Whpa found for the FROM end is mapped to its parent SchmConn
                    // through ParentId. Missing parents are skipped and repeats are suppressed, so
                    // if both ends share one parent node, result holds a single entry and the
                    // fallbacks below run.
                    var fromConns = GetConnectorSchmsByConnectorName(design, w.FROM_CONNECTOR, connMs);
                    foreach (var conn in fromConns)
                    {
                        var fromConn = FindQueries.Schm(design, conn.ParentId);
                        if (fromConn == null) continue;
                        if (!result.Contains(fromConn)) result.Add(fromConn);
                    }

                    var toConns = GetConnectorSchmsByConnectorName(design, w.TO_CONNECTOR, connMs);
                    foreach (var conn in toConns)
                    {
                        var toConn = FindQueries.Schm(design, conn.ParentId);
                        if (toConn == null) continue;
                        if (!result.Contains(toConn)) result.Add(toConn);
                    }

                    break;
                }
            }
            // The first fallback treats an end name as a breakpoint wire only if it is not an MFG
            // connector report name and IsJointWireByConnName accepts it. The raw FROM/TO names
            // are used here without main-name mapping.
            if (result.Count < 2 && wire != null)
            {
                var mfgList = CircuitDesignPackage.Report.ReportQueries.FindConnectorList<MFGConnectorData>(design);
                var cList = mfgList.Select(x => x.Name).ToList();

                var fromConn = wire.FROM_CONNECTOR;
                var toConn = wire.TO_CONNECTOR;


                // With one node fixed, each qualifying end is routed and GetNearNodeInNodeList
                // chooses a node relative to fixNode. Both ends are checked independently, so more
                // than one node can be appended.
                if (result.Count == 1)
                {
                    var fixNode = result[0];
                    // 因為有斷點線號的關係.
                    if (!cList.Contains(fromConn) && IsJointWireByConnName(design, fromConn))
                    {
                        var cons = GetRouteAllNodeSchmByWireName(design, fromConn, ref usedWires);
                        var nearNode = GetNearNodeInNodeList(design, cons, fixNode);
                        if (nearNode != null) result.Add(nearNode);
                    }

                    // 因為有斷點線號的關係.
                    if (!cList.Contains(toConn) && IsJointWireByConnName(design, toConn))
                    {
                        var cons = GetRouteAllNodeSchmByWireName(design, toConn, ref usedWires);
                        var nearNode = GetNearNodeInNodeList(design, cons, fixNode);
                        if (nearNode != null) result.Add(nearNode);
                    }
                }
                else if (result.Count == 0)
                {
                    // 因為有斷點線號的關係.
                    if (!cList.Contains(fromConn) && IsJointWireByConnName(design, fromConn) &&
                        !cList.Contains(toConn) && IsJointWireByConnName(design, toConn))
                    {
                        // 沒節點是來個斷路線
                        var fromCons = new List<SchmConn>();
                        // With no node at all, both ends must qualify as joint wires. The FROM
                        // route is searched first, so the TO search sees the names the FROM search
                        // added to usedWires.
                        fromCons = GetRouteAllNodeSchmByWireName(design, fromConn, ref usedWires);
                        var toCons = new List<SchmConn>();
                        toCons = GetRouteAllNodeSchmByWireName(design, toConn, ref usedWires);
                        var nearNodes = GetNearNodeInDoubleNodeList(design, fromCons, toCons);
                        // A null pair leaves result empty; the splice fallback below still gets
                        // its chance.
                        if (nearNodes != null)
                        {
                            result.Add(nearNodes.FirstItem);
                            result.Add(nearNodes.SecondItem);
                        }
                    }
                }
            }

            // The second fallback runs whenever the count is still below two. It asks
            // MFGJointHelper for splice joint connectors on the raw end names and adds their
            // parent nodes without duplicates.
            if (result.Count < 2 && wire != null)
            {
                var spFromConns = MFGJointHelper.GetSpliceJointConnectorSchmsByConnectorName(design, wire.FROM_CONNECTOR, connMs);
                foreach (var conn in spFromConns)
                {
                    var fromConn = FindQueries.Schm(design, conn.ParentId);
                    if (fromConn == null) continue;
                    if (!result.Contains(fromConn)) result.Add(fromConn);
                }

                var spToConns = MFGJointHelper.GetSpliceJointConnectorSchmsByConnectorName(design, wire.TO_CONNECTOR, connMs);
                foreach (var conn in spToConns)
                {
                    var toConn = FindQueries.Schm(design, conn.ParentId);
                    if (toConn == null) continue;
                    if (!result.Contains(toConn)) result.Add(toConn);
                }
            }

            return result;
        }

        /// <summary>
        /// 線材找尋連接點
        /// </summary>
        public static List<SchmConn> GetNodeSchmByWireNameForSublist(ICircuitDesign design, string wireName, ref List<string> usedWires
            , IEnumerable<Whpa> connMs = null)
        {
            // 節點為兩個
            var result = new List<SchmConn>();
            if (string.IsNullOrEmpty(wireName)) return result;
            var wires = ReportQueries.FindWireList<MFGWireData>(design);

            // Visited-name handling is the same as in GetNodeSchmByWireName.
            var mainWireName = GetJointMainName(wireName, wires as List<MFGWireData>);
            if (usedWires.Contains(mainWireName)) return result;
            usedWires.Add(mainWireName);

            MFGWireData wire = null;

            foreach (var w in wires)
            {
                if (mainWireName.Equals(w.WIRE))
                {
                    wire = w;

                    var fromConns = GetConnectorSchmsByConnectorName(design, w.FROM_CONNECTOR, connMs);
                    foreach (var conn in fromConns)
                    {
                        var fromConn = FindQueries.Schm(design, conn.ParentId);
                        if (fromConn == null) continue;
                        // Unlike GetNodeSchmByWireName, direct matches are added without a
                        // duplicate check. Two connector Whpas with the same parent therefore give
                        // Count 2, and both fallbacks are skipped.
                        result.Add(fromConn);
                    }

                    var toConns = GetConnectorSchmsByConnectorName(design, w.TO_CONNECTOR, connMs);
                    foreach (var conn in toConns)
                    {
                        var toConn = FindQueries.Schm(design, conn.ParentId);
                        if (toConn == null) continue;
                        result.Add(toConn);
                    }

                    break;
                }
            }
            if (result.Count < 2 && wire != null)
            {
                var mfgList = CircuitDesignPackage.Report.ReportQueries.FindConnectorList<MFGConnectorData>(design);
                var cList = mfgList.Select(x => x.Name).ToList();

                // End names are mapped through GetJointMainName before the cList and joint-wire
                // tests. The mapped names, not the raw ones, are what get routed.
                var fromConn = GetJointMainName(wire.FROM_CONNECTOR, wires as List<MFGWireData>);
                var toConn = GetJointMainName(wire.TO_CONNECTOR, wires as List<MFGWireData>);
                if (result.Count == 1)
                {
                    var fixNode = result[0];
                    if (!cList.Contains(fromConn) && IsJointWireByConnName(design, fromConn))
                    {
                        var cons = GetRouteAllNodeSchmByWireName(design, fromConn, ref usedWires);
                        var nearNode = GetNearNodeInNodeList(design, cons, fixNode);
                        if (nearNode != null) result.Add(nearNode);
                    }
                    if (!cList.Contains(toConn) && IsJointWireByConnName(design, toConn))
                    {
                        var cons = GetRouteAllNodeSchmByWireName(design, toConn, ref usedWires);
                        var nearNode = GetNearNodeInNodeList(design, cons, fixNode);
                        if (nearNode != null) result.Add(nearNode);
                    }
                }
                else if (result.Count == 0)
                {
                    // 沒節點是來個斷路線
                    if (!cList.Contains(fromConn) && IsJointWireByConnName(design, fromConn) &&
                        !cList.Contains(toConn) && IsJointWireByConnName(design, toConn))
                    {
                        var fromCons = new List<SchmConn>();
                        fromCons = GetRouteAllNodeSchmByWireName(design, fromConn, ref usedWires);
                        var toCons = new List<SchmConn>();
                        toCons = GetRouteAllNodeSchmByWireName(design, toConn, ref usedWires);
                        var nearNodes = GetNearNodeInDoubleNodeList(design, fromCons, toCons);
                        if (nearNodes != null)
                        {
                            result.Add(nearNodes.FirstItem);
                            result.Add(nearNodes.SecondItem);
                        }
                    }
                }
            }

            // The splice fallback uses the raw wire end names, not the mapped fromConn and toConn,
            // and it does remove duplicates.
            if (result.Count < 2 && wire != null)
            {
                var spFromConns = MFGJointHelper.GetSpliceJointConnectorSchmsByConnectorName(design, wire.FROM_CONNECTOR, connMs);
                foreach (var conn in spFromConns)
                {
                    var fromConn = FindQueries.Schm(design, conn.ParentId);
                    if (fromConn == null) continue;
                    if (!result.Contains(fromConn)) result.Add(fromConn);
                }

                var spToConns = MFGJointHelper.GetSpliceJointConnectorSchmsByConnectorName(design, wire.TO_CONNECTOR, connMs);
                foreach (var conn in spToConns)
                {
                    var toConn = FindQueries.Schm(design, conn.ParentId);
                    if (toConn == null) continue;
                    if (!result.Contains(toConn)) result.Add(toConn);
                }
            }

            return result;
        }
        /// <summary>
        /// 更新MFG render map and grid(材料)
        /// </summary>
        public static void UpdateMfgMapAndGrid(ICircuitDesign design, int intColor = 1, bool connTableChange = true, bool connSizeFix = false, Pair<string, List<string>> jointInfo = null)
        {
            // A null design leaves every grid untouched.
            if (design == null) return;

            // 更新Connector Table
            var specGards = UpdateLogicReport_Len(design, jointInfo);
            // UpdateLogicReport_Len has already run unconditionally. The connector table figures
            // are rewritten only when the caller allows it and the length update returned at least
            // one name.
            if (connTableChange && specGards.Count != 0)
            {
                var count = ChangeConnTableFigures(design.App, specGards, false, true, true, connSizeFix);
            }

            // Connector rows come from the logic report. Connectors returned by
            // GetOnlyDesignConnector are appended with their key and value as the third and second
            // constructor arguments and "X" as the last argument. Empty keys are skipped.
            var connGrid = LogicReportToConnectorGrid(design);

            var connDict = GetOnlyDesignConnector(design);

            foreach (var conn in connDict)
            {
                if (conn.Key == "") continue;
                var newGridData = new ConnectorDataGrid("", conn.Value, conn.Key, "", "", "X");
                connGrid.Add(newGridData);
            }


            UpdateMFGGrid(MFGGuiHelper.Tree_GC_Conn, connGrid, intColor);
            
            // The focused row is read after the connector grid is rebound, so the detail grid
            // follows whichever row is focused after the refresh. With no focused row, the detail
            // grid keeps its old data. The cast throws if the focused view is not a ColumnView.
            var focusedView = (DevExpress.XtraGrid.Views.Base.ColumnView)MFGGuiHelper.Tree_GC_Conn.FocusedView;
            var newPick = focusedView.GetFocusedRow() as ConnectorDataGrid;
            if (newPick != null)
                UpdateMFGGrid(MFGGuiHelper.Tree_GC_ConnDetail, LogicReportToConnectorDetailGrid(design, newPick.LocationName), intColor);
            UpdateMFGGrid(MFGGuiHelper.Tree_GC_Wire, LogicReportToWireGrid(design), intColor);
            UpdateMFGGrid(MFGGuiHelper.Tree_GC_WireLen, LogicReportToWireLenGrid(design), intColor);
            // This runs last because it reads the DataSource that the wire-length grid was just
            // given.
            UpdateWireCostLabel();
        }

        /// <summary>
        /// 更新MFG Table資料
        /// </summary>
        public static void UpdateMFGDesignAndGrid(IApp app, int intColor = 1)
        {
            // Both an app and an active design are required.
            if (app == null || app.ActiveDesign == null) return;
            var design = app.ActiveDesign;
            var rcs = CircuitDesignPackage.Report.ReportQueries.FindConnectorList<MFGConnectorData>(design);
            // treeListView 刷新
            var stopwatch = new Stopwatch();
            stopwatch.Start();
            var specGards = new List<string>();
            // Entities of Type -8000 are collected by name once each. Each such entity takes
            // LibraryId from every connector report row with an equal Name, so when several rows
            // match, the last one wins.
            foreach (EntityPack entity in design.CDocument.EntityMgr.Entities.Values)
            {
                if (entity == null) continue;
                if (entity.Type != -8000) continue;
                if (!specGards.Contains(entity.Name)) specGards.Add(entity.Name);

                foreach (var rc in rcs)
                {
                    if (entity.Name == rc.Name)
                        entity.LibraryId = rc.Libraryid;
                }
            }
            // 更新Connector Table
            ChangeConnTableFigures(app, specGards, true, false, true, false);

            // Unlike UpdateMfgMapAndGrid, the connector table above is redrawn for every collected
            // name with different flags. From here the grid refresh is the same.
            var connGrid = LogicReportToConnectorGrid(design);

            var connDict = GetOnlyDesignConnector(design);

            foreach (var conn in connDict)
            {
                if (conn.Key == "") continue;
                var newGridData = new ConnectorDataGrid("", conn.Value, conn.Key, "", "", "X");
                connGrid.Add(newGridData);
            }


            UpdateMFGGrid(MFGGuiHelper.Tree_GC_Conn, connGrid, intColor);

            var focusedView = (DevExpress.XtraGrid.Views.Base.ColumnView)MFGGuiHelper.Tree_GC_Conn.FocusedView;
            var newPick = focusedView.GetFocusedRow() as ConnectorDataGrid;
            if (newPick != null)
                UpdateMFGGrid(MFGGuiHelper.Tree_GC_ConnDetail, LogicReportToConnectorDetailGrid(design, newPick.LocationName), intColor);
            UpdateMFGGrid(MFGGuiHelper.Tree_GC_Wire, LogicReportToWireGrid(design), intColor);
            UpdateMFGGrid(MFGGuiHelper.Tree_GC_WireLen, LogicReportToWireLenGrid(design), intColor);
            
            UpdateWireCostLabel();
            design.App.AppendOutputTxt("Updated the drawing.");
            stopwatch.Stop();
            stopwatch = null;
        }

        /// <summary>
        /// 取得Only Design Connector
        /// </summary>
        public static Dictionary<string, string> GetOnlyDesignConnector(ICircuitDesign design)
        {
            // The result maps a connector name to a harness string, or to "" for connectors with
            // no wire context.
            if (design == null) return new Dictionary<string, string>();
            var wires = CircuitDesignPackage.Report.ReportQueries.FindWireList<MFGWireData>(design);
            var mfgList = CircuitDesignPackage.Report.ReportQueries.FindConnectorList<MFGConnectorData>(design);
            var cList = mfgList.Select(x => x.Name).ToList();

            // This dictionary holds every name already claimed by a wire end or a Dummy match; a
            // connector without a Dummy is added only if its name is absent here.
            var connectorLibs = new Dictionary<string, string>();

            // Maps a name taken from a "CS[...]" end type to the wires that carry that type.
            var CS_List = new Dictionary<string, List<string>>();

            // Splice-type end names mapped to the HARN of the first wire seen with them.
            var spConn = new Dictionary<string, string>();

            // Ordinary wire-end names with their HARN; these are subtracted from the result at the
            // end.
            var splice = new Dictionary<string, string>();

            foreach (var wire in wires)
            {
                // 整理出splice
                if (wire.FROM_TYPE != null && wire.FROM_TYPE == "SP")
                {
                    if (!spConn.ContainsKey(wire.FROM_CONNECTOR)) 
                        spConn.Add(wire.FROM_CONNECTOR, wire.HARN);
                }
                if (wire.TO_TYPE != null && wire.TO_TYPE == "SP")
                {
                    if (!spConn.ContainsKey(wire.TO_CONNECTOR))
                        spConn.Add(wire.TO_CONNECTOR, wire.HARN);
                }

                // 通過Wire類型產生的自動CSxxx
                if (wire.FROM_TYPE != null && wire.FROM_TYPE.StartsWith("CS"))
                {
                    string newPick = "";
                    // The key is the text between the first '[' and the first ']'. For "CS[ABC]",
                    // start is 3 and end is 6, giving "ABC". Without brackets, nothing is
                    // recorded.
                    var start = wire.FROM_TYPE.IndexOf('[') + 1;
                    var end = wire.FROM_TYPE.IndexOf(']');
                    if (start > 0 && end > start) newPick = wire.FROM_TYPE.Substring(start, end - start);
                    if (!string.IsNullOrEmpty(newPick))
                    {
                        if (CS_List.ContainsKey(newPick)) CS_List[newPick].Add(wire.WIRE);
                        else CS_List.Add(newPick, new List<string>() { wire.WIRE });
                    }
                }
                // 通過Wire類型產生的自動CSxxx
                if (wire.TO_TYPE != null && wire.TO_TYPE.StartsWith("CS"))
                {
                    string newPick = "";
                    var start = wire.TO_TYPE.IndexOf('[') + 1;
                    var end = wire.TO_TYPE.IndexOf(']');
                    if (start > 0 && end > start) newPick = wire.TO_TYPE.Substring(start, end - start);
                    if (!string.IsNullOrEmpty(newPick))
                    {
                        if (CS_List.ContainsKey(newPick)) CS_List[newPick].Add(wire.WIRE);
                        else CS_List.Add(newPick, new List<string>() { wire.WIRE });
                    }
                }

                if (!splice.ContainsKey(wire.FROM_CONNECTOR))
                {
                    var type = wire.FROM_TYPE;
                    if (type == null) type = "";
                    if (type != "SP" && !type.StartsWith("CS"))
                    {
                        // An end name counts as a numbered copy when it has an integer after its
                        // last '_' and is not an MFG connector name. For example, "J1_2" is
                        // excluded when absent from cList, while "J1_A" is kept. Such copies are
                        // not added to splice.
                        bool mfgCountToTime = wire.FROM_CONNECTOR.Contains("_") && int.TryParse(wire.FROM_CONNECTOR.Substring(wire.FROM_CONNECTOR.LastIndexOf("_") + 1), out _) && !cList.Contains(wire.FROM_CONNECTOR);
                        if (!mfgCountToTime)
                        {
                            splice.Add(wire.FROM_CONNECTOR, wire.HARN);
                            connectorLibs.Add(wire.FROM_CONNECTOR, "");
                        }
                    }
                }
                if (!splice.ContainsKey(wire.TO_CONNECTOR))
                {
                    var type = wire.TO_TYPE;
                    if (type == null) type = "";
                    if (type != "SP" && !type.StartsWith("CS"))
                    {
                        bool mfgCountToTime = wire.TO_CONNECTOR.Contains("_") && int.TryParse(wire.TO_CONNECTOR.Substring(wire.TO_CONNECTOR.LastIndexOf("_") + 1), out _) && !cList.Contains(wire.TO_CONNECTOR);
                        if (!mfgCountToTime)
                        {
                            splice.Add(wire.TO_CONNECTOR, wire.HARN);
                            connectorLibs.Add(wire.TO_CONNECTOR, "");
                        }
                    }
                }
            }

            // Collects the candidate design connectors with their harness values before splice
            // names are subtracted.
            var aaa = new Dictionary<string, string>();

            // Connector entities of type -8000 are the candidates; their Dummy text decides which
            // path each takes.
            var connectors = CircuitDesignPresentor.Sub.SubExClass.Whpas(design, -8000).ToList();
            // 把多扣的都找回來
            foreach (var c in connectors)
            {
                // 有splice from就算進來.
                if (!string.IsNullOrEmpty(c.Dummy))
                {
                    // A connector with Dummy text that is also a splice end name is kept, with the
                    // splice's harness.
                    if (spConn.ContainsKey(c.Name))
                    {
                        if (!aaa.ContainsKey(c.Name))
                        {
                            aaa.Add(c.Name, spConn[c.Name]);
                            connectorLibs.Add(c.Name, "");
                        }
                    }
                    if (CS_List.ContainsKey(c.Name))
                    {
                        // Dummy holds '/'-separated wire names. The connector's CS wires are added
                        // only when every listed wire belongs to that CS group.
                        var group = c.Dummy.Split('/').ToList();
                        var add = group.All(item => CS_List[c.Name].Contains(item));
                        if (add)
                        {
                            foreach (var wire in wires)
                            {
                                // The first wire in the Dummy group supplies the connector ends
                                // whose CS type mentions this connector's name.
                                if (wire.WIRE == group[0])
                                {
                                    if (wire.FROM_TYPE != null && wire.FROM_TYPE.StartsWith("CS") && wire.FROM_TYPE.Contains(c.Name))
                                    {
                                        if (!aaa.ContainsKey(wire.FROM_CONNECTOR))
                                        {
                                            aaa.Add(wire.FROM_CONNECTOR, wire.HARN);
                                            connectorLibs.Add(wire.FROM_CONNECTOR, "");
                                        }
                                    }
                                    if (wire.TO_TYPE != null && wire.TO_TYPE.StartsWith("CS") && wire.TO_TYPE.Contains(c.Name))
                                    {
                                        if (!aaa.ContainsKey(wire.TO_CONNECTOR))
                                        {
                                            aaa.Add(wire.TO_CONNECTOR, wire.HARN);
                                            connectorLibs.Add(wire.TO_CONNECTOR, "");
                                        }
                                    }
                                }
                            }
                        }
                    }

                }

                // 沒Dummy的connectorLibs丟回splice.
                if (string.IsNullOrEmpty(c.Dummy))
                {
                    // A connector without Dummy text is kept with an empty harness unless some
                    // wire end or earlier match has already claimed its name.
                    if (!connectorLibs.ContainsKey(c.Name) && !aaa.ContainsKey(c.Name)) aaa.Add(c.Name, "");
                }
            }

            // Except compares whole key/value pairs, so an entry is removed only when splice holds
            // the same name with the same harness. For example, {"X1":"H1"} is dropped by splice
            // {"X1":"H1"} but survives splice {"X1":"H2"}.
            var result = aaa.Except(splice).ToDictionary(d => d.Key, d => d.Value);

            return result;
        }

#region 其他

        /// <summary>
        /// 更新Wire小計
        /// </summary>
        public static void UpdateWireCostLabel()
        {
            // Without a wire-length grid there is nothing to total.
            if (MFGGuiHelper.Tree_GC_WireLen == null) return;
            // The grid's DataSource must be an IList<WireLenDataGrid>; any other type leaves list
            // null, and the loop then fails.
            var list = MFGGuiHelper.Tree_GC_WireLen.DataSource as IList<WireLenDataGrid>;
            double cost = 0;
            foreach (var row in list)
            {
                // Blank cost cells are skipped, and the remaining cells are summed through
                // StringToDouble.
                if (string.IsNullOrEmpty(row.Cost)) continue;
                cost += StringToDouble(row.Cost);
            }

            // The label changes only for a non-zero total, so a zero total leaves the previous
            // text in place. The old text and the formatted new total are passed together.
            if (cost != 0) new FlashLabelControlChange((MFGGuiHelper.Tree_LC_WireCost), (MFGGuiHelper.Tree_LC_WireCost).Text, DoubleToString(cost, false, false));
        }

#endregion
    }
}
