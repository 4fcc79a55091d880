/*
 * Looks up wires, connectors and their schematic nodes from the design's wire report, connector
 * report and entity manager, turns them into figures for highlighting, and refreshes the MFG
 * grids. A wire report row links a wire name to a FROM and a TO connector name. Connector names
 * resolve to SchmConn objects through Connector entities, and a connector's parent SchmConn is
 * treated as its node. Pairs of nodes go to FindQueries to get route ids, which are then found as
 * figures on the matching layer. The grid refresh methods rebuild rows from the logic report, push
 * them through UpdateMFGGrid, and finish by recomputing the wire cost label from the wire length
 * grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Lemonade;
using ZenbeNex;
using WiringSystem.Presentor.Tool;
using TTDataGrid.Grid;
// using Lemonade.Utility; (no file declares this namespace)
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Library;
using CircuitDesignPackage.Entity;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Model;
// using Lemonade.Geometry.Shapes; (no file declares this namespace)
// using Lemonade.Mathmatics.Geometry; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using CircuitDesignPresentor.Gui.MFG.Component;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Lemonade.Mathmatics;
using CircuitDesignPackage.Connectivity;
using System.Diagnostics;
using CircuitDesignPackage.Serializer;
using LayoutAlgorithm;
using CircuitDesignPresentor.Helper.Geometry;
using System.Windows.Forms;
using CircuitDesignPresentor.Helper.Document;
using CircuitDesignPresentor.Gui.Controls;
using DevExpress.XtraGrid.Views.Grid;
using CircuitDesignPresentor.Gui.Local;
using TTDataGrid.Presentor.ToolElement.Tool;
using TTDataGrid.Presentor;
using CircuitDesignPresentor.Gui.MFG.Dialog;

namespace CircuitDesignPresentor.Helper.MFG
{
    /// <summary>
    /// Logic Report&Grid 更新，立体线，选择线等
    /// </summary>
    public static partial class MFGHelper
    {
        /// <summary>
        /// 选择栏位产生的线
        /// </summary>
        /// <param name="design"></param>
        /// <returns></returns>
        public static List<IFigure> GetItemPath(ICircuitDesign design, string itemName)
        {
            // Collects the path figures of every connector grid row whose Item equals itemName.
            // The rows are read from the connector grid's current data source, not from the
            // report, so the result reflects whatever UpdateMfgMapAndGrid or
            // UpdateMFGDesignAndGrid last loaded.
            List<IFigure> result = new List<IFigure>();
            BindingList<ConnectorDataGrid> connectorList = MFGGuiHelper.Tree_GC_Conn.DataSource as BindingList<ConnectorDataGrid>;
            // A data source of another type makes the cast yield null, and that case returns an
            // empty list just like an empty grid.
            if (connectorList == null || connectorList.Count.Equals(0)) return result;

            foreach (ConnectorDataGrid conn in connectorList)
            {
                if (conn.Item != itemName) continue;
                // Rows without a location, or with an empty Used column, have no path to draw.
                // This includes the design-only rows added with an empty Used value.
                if (string.IsNullOrEmpty(conn.LocationName) || string.IsNullOrEmpty(conn.Used)) continue;

                // The location name and the row's option are resolved to path figures together.
                // Only FirstItem of the returned triple is used here.
                Triple<List<IFigure>, List<IFigure>, List<IFigure>> locationPath = GetConnectorPathFigures(design, conn.LocationName, conn.Opt);
                if (locationPath == null) continue;

                foreach (IFigure fig in locationPath.FirstItem)
                {
                    // A figure shared by several rows of the same item is added once, so the
                    // result has no duplicates.
                    if (!result.Contains(fig)) result.Add(fig);
                }
            }

            return result;
        }
        /// <summary>
        /// 高光显示栏位连接路径线
        /// </summary>
        /// <param name="design"></param>
        /// <param name="itemName"></param>
        public static void ViewItemPath(ICircuitDesign design, string itemName)
        {
            // The wait cursor covers only the lookup and is reset before the empty check, so it
            // never stays on after an early return.
            Cursor.Current = Cursors.WaitCursor;
            List<IFigure> result = GetItemPath(design, itemName);
            Cursor.Current = Cursors.Default;

            // When nothing is found, the current selection and controller are left untouched.
            if (result.Count.Equals(0)) return;
            design.Presentor.SelectionService.ClearAllSelections();
            design.Presentor.SelectionService.Selects(result);
            // Setting the HilightTool as controller happens after the selection, so the tool
            // starts with the same figures already selected.
            design.Presentor.Controller = new HilightTool(design, result, null, null, itemName, false);
        }
        /// <summary>
        /// 显示Wire清单表
        /// </summary>
        public static void ViewWireList(ICircuitDesign design, List<string> wires, string text = "")
        {
            if (design == null) return;

            // The form is shown modally and kept on top, so this call blocks until the user closes
            // the list.
            FrmMFGSimpleWireList activeForm = new FrmMFGSimpleWireList(design, wires, text) { TopMost = true };
            activeForm.ShowDialog();
        }
        public static List<IFigure> GetCircuitTextFigureByWireNames(ICircuitDesign design, List<string> wireNames)
        {
            // For each wire name, its connectors are taken from the wire report, and each
            // connector's schematic figures are searched for CircuitReference text whose content
            // is one of the given wire names. No de-duplication is done, so a connector shared by
            // two given wires is searched twice.
            List<IFigure> rtnVal = new List<IFigure>();

            ILayer layer = AppHelper.GetLayer(design, MfgLayerCategory.CircuitRefAndWireNo);
            foreach (var wire in wireNames)
            {
                List<String> conns = GetConnectorNamesByWireName(design, wire);
                foreach (var conn in conns)
                {
                    List<SchmConn> schms = MFGHelper.GetConnectorSchmsByConnectorName(design, conn);
                    foreach (var schmConn in schms)
                    {
                        // The figure on the CircuitRefAndWireNo layer carries the same id as the
                        // connector's SchmConn. A missing figure comes back as null and is ignored
                        // by the recursive search.
                        IFigure connF = layer.FindFigure(schmConn.Id);
                        MFGHelper.GetCircuitTextFigure_Recusive(rtnVal, connF, wireNames);
                    }
                }
            }
            return rtnVal;
        }
        public static void GetCircuitTextFigure_Recusive(List<IFigure> result, IFigure connF, List<string> wireNames = null)
        {
            // Walks one figure tree depth-first and appends the matching text figures to the
            // caller's list, which acts as the accumulator across calls.
            if (connF == null) return;
            TextFigure circuitTextF = connF as TextFigure;
            if (circuitTextF != null && circuitTextF.Tag != null)
            {
                // A tagged text figure whose tag is not CircuitReference ends the search for this
                // branch at once, before the compound check below.
                if (circuitTextF.Tag.ToString() != "CircuitReference") return;

                // A null wireNames accepts every CircuitReference text. A list accepts only texts
                // that exactly match one of its entries.
                if (wireNames == null)
                {
                    result.Add(circuitTextF);
                }
                else
                {
                    if (wireNames.Contains(circuitTextF.Text)) result.Add(circuitTextF);
                }
            }

            CompoundFigure compound = connF as CompoundFigure;
            if (compound != null)
            {
                // A compound with no child collection stops here. Otherwise every child is
                // searched recursively with the same filter.
                if (compound.Figures == null) return;
                foreach (IFigure f in compound.Figures)
                {
                    GetCircuitTextFigure_Recusive(result, f, wireNames);
                }
            }
        }

        /// <summary>
        /// 由所输入的Connector所组成的Wires，取得其线路
        /// 根据选择的Connector，找出他们的Wire list，并取得两两Wire之间的路径方式
        /// </summary>
        /// <param name="design"></param>
        /// <param name="nodeIds"></param>
        public static List<IFigure> GetSegmentFiguresByNodeIds(ICircuitDesign design, List<string> nodeIds)
        {
            // Resolves each id to its SchmConn. Ids with no SchmConn are dropped, and a repeated
            // SchmConn is kept once, before the route search.
            List<SchmConn> schms = new List<SchmConn>();

            SchmConn schm;
            foreach (var id in nodeIds)
            {
                schm = FindQueries.Schm(design, id);
                if (schm != null && !schms.Contains(schm))
                    schms.Add(schm);
            }

            return GetSegmentFiguresByNodeSchms(design, schms);
        }
        /// <summary>
        /// 由所输入的Connector Schm所组成的Wires，取得其线路
        /// 根据选择的Connector，找出他们的Wire list，并取得两两Wire之间的路径方式
        /// </summary>
        /// <param name="design"></param>
        /// <param name="nodeSchms"></param>
        public static List<IFigure> GetSegmentFiguresByNodeSchms(ICircuitDesign design, List<SchmConn> nodeSchms)
        {
            // Gathers the WireRoute figures on the routes between every unordered pair of the
            // given nodes. For example, nodes A, B and C give the pairs (B,A), (C,A) and (C,B).
            List<IFigure> result = new List<IFigure>();

            ILayer layer = AppHelper.GetLayer(design, MfgLayerCategory.WireRoute);
            // Without a WireRoute layer there is nothing to look figures up in, so an empty list
            // is returned.
            if (layer == null) return result;

            // A single node has no pair. An empty list also ends up empty, because the loops below
            // never run.
            if (nodeSchms == null || nodeSchms.Count == 1) return result;
            List<string> nodeIds = new List<string>();
            for (int i = 0; i < nodeSchms.Count; i++)
            {
                for (int j = 0; j < nodeSchms.Count; j++)
                {
                    // Skipping i <= j visits each pair once and never pairs a node with itself.
                    if (i <= j) continue;

                    // Two entries with the same Id would describe the same node, so no route is
                    // requested for them.
                    if (nodeSchms[i].Id == nodeSchms[j].Id) continue;

                    //取得两个node之间的segment ids
                    nodeIds.AddRange(FindQueries.RouteSegments(design, nodeSchms[i], nodeSchms[j]));
                }
            }

            // Routes between different pairs often share segments, so the ids are made distinct
            // before the figure lookups.
            nodeIds = nodeIds.Distinct().ToList();
            IFigure fig;
            foreach (var id in nodeIds)
            {
                fig = layer.FindFigure(id);
                // Ids with no figure on the layer are skipped. The Contains check also keeps out a
                // figure found under two ids.
                if (fig == null) continue;
                if (!result.Contains(fig))
                    result.Add(fig);
            }

            return result;
        }
        /// <summary>
        /// 根据Wire Name找出他所有的 Connector
        /// </summary>
        /// <param name="design"></param>
        /// <param name="wireName"></param>
        /// <returns></returns>
        public static List<string> GetConnectorNamesByWireName(ICircuitDesign design, string wireName)
        {
            // Returns the union of the FROM and TO connectors of every report row carrying this
            // wire name, in first-seen order. For example, rows W1:A→B and W1:B→C give [A, B, C].
            List<string> result = new List<string>();
            if (string.IsNullOrEmpty(wireName)) return result;
            //读取wire 对应表
            IEnumerable<MFGWireData> wires = ReportQueries.FindWireList<MFGWireData>(design);
            foreach (var wireData in wires)
            {
                if (wireName != wireData.WIRE) continue;

                if (!result.Contains(wireData.FROM_CONNECTOR))
                    result.Add(wireData.FROM_CONNECTOR);

                if (!result.Contains(wireData.TO_CONNECTOR))
                    result.Add(wireData.TO_CONNECTOR);
            }
            return result;
        }
        /// <summary>
        /// 取得对于此connector的wire list
        /// </summary>
        /// <param name="design"></param>
        /// <param name="connName"></param>
        /// <returns></returns>
        public static Dictionary<string, MFGWireData> GetWiresByConnName(ICircuitDesign design, string connName)
        {
            // Maps each wire touching connName at either end to its report row. When the same wire
            // name appears in several rows, only the first row is kept.
            Dictionary<string, MFGWireData> result = new Dictionary<string, MFGWireData>();
            if (string.IsNullOrEmpty(connName)) return result;

            //读取wire 对应表
            IEnumerable<MFGWireData> wires = ReportQueries.FindWireList<MFGWireData>(design);
            foreach (var wireData in wires)
            {
                if (wireData.FROM_CONNECTOR != connName && wireData.TO_CONNECTOR != connName) continue;
                if (!result.ContainsKey(wireData.WIRE))
                    result.Add(wireData.WIRE, wireData);
            }

            return result;
        }
        /// <summary>
        /// 取得对于此connector的wire list
        /// </summary>
        /// <param name="design"></param>
        /// <param name="connName"></param>
        /// <returns></returns>
        public static List<string> GetWireNamesByConnName(ICircuitDesign design, string connName)
        {
            // Same match as GetWiresByConnName, but only the distinct wire names are returned, in
            // report order.
            List<string> result = new List<string>();
            if (string.IsNullOrEmpty(connName)) return result;

            //读取wire 对应表
            IEnumerable<MFGWireData> wires = ReportQueries.FindWireList<MFGWireData>(design);
            foreach (var wireData in wires)
            {
                if (wireData.FROM_CONNECTOR != connName && wireData.TO_CONNECTOR != connName) continue;
                if (!result.Contains(wireData.WIRE))
                    result.Add(wireData.WIRE);
            }

            return result;
        }
        /// <summary>
        /// 根据connector name找出connector schm
        /// </summary>
        /// <param name="design"></param>
        /// <param name="connName"></param>
        /// <returns></returns>
        public static SchmConn GetConnectorSchmByConnectorName(ICircuitDesign design, string connName, string opt)
        {
            // Returns the SchmConn of the first Connector entity whose name and OptionExpression
            // both match exactly. The string != comparison treats a null opt and an empty opt as
            // different. Entities without a SchmConn are passed over, and null is returned when
            // none match.
            if (string.IsNullOrEmpty(connName)) return null;
            foreach (EntityPack connEnt in design.CDocument.EntityMgr.Entities.Values)
            {
                if (connEnt == null) continue;
                if (!(connEnt.Type == EntityPack.EntityPackType.Connector)) continue;
                if (connEnt.Name != connName || connEnt.OptionExpression != opt) continue;

                SchmConn schmConn = FindQueries.Schm(design, connEnt.Id);
                if (schmConn != null) return schmConn;
            }

            return null;
        }
        /// <summary>
        /// 根据connector name找出connector schm list
        /// </summary>
        /// <param name="design"></param>
        /// <param name="connName"></param>
        /// <returns></returns>
        public static List<SchmConn> GetConnectorSchmsByConnectorName(ICircuitDesign design, string connName)
        {
            // Unlike the single-result lookup, this ignores the option and returns the SchmConn of
            // every Connector entity with this name, in entity order.
            List<SchmConn> result = new List<SchmConn>();
            if (string.IsNullOrEmpty(connName)) return result;

            foreach (EntityPack connEnt in design.CDocument.EntityMgr.Entities.Values)
            {
                if (connEnt == null) continue;
                if (!(connEnt.Type == EntityPack.EntityPackType.Connector)) continue;
                if (connEnt.Name != connName) continue;
                SchmConn schmConn = FindQueries.Schm(design, connEnt.Id);
                if (schmConn != null) result.Add(schmConn);
            }
            return result;
        }
        /// <summary>
        /// 把线所经过的所有Connemitor，比如Repeater，Splice列出。
        /// </summary>
        /// <param name="design"></param>
        /// <param name="wireName"></param>
        /// <returns></returns>
        public static List<SchmConn> GetRouteAllNodeSchmByWireName(ICircuitDesign design, string wireName, ref List<string> usedWires)
        {
            // Expands a wire into every node its route passes through. First the end nodes are
            // found, then the route between each pair of them is asked for the nodes on the way.
            List<SchmConn> schms = new List<SchmConn>();
            if (string.IsNullOrEmpty(wireName)) return schms;
            //取得对应connes
            List<SchmConn> connes = GetNodeSchmByWireName(design, wireName, ref usedWires);

            if (connes.Count > 1)
            {
                List<string> routeNodeSegs = new List<string>();
                for (int i = 0; i < connes.Count; i++)
                {
                    for (int j = 0; j < connes.Count; j++)
                    {
                        // Only pairs with i > j are used, so each unordered pair of end nodes is
                        // routed once.
                        if (i == j || i < j) continue;
                        var result = FindQueries.RouteNodeAndSegment(design, connes[i], connes[j]);
                        // Only the node ids of the route result are kept, and they are not
                        // de-duplicated, so a node lying on several pair routes is added more than
                        // once.
                        routeNodeSegs.AddRange(result.FirstItem);
                    }
                }

                SchmConn nodeSchm;
                foreach (var nodeId in routeNodeSegs)
                {
                    nodeSchm = FindQueries.Schm(design, nodeId);
                    if (nodeSchm == null) continue;
                    schms.Add(nodeSchm);
                }
            }
            else if (connes.Count == 1)
            {
                schms.Add(connes[0]);
            }

            return schms;
        }
        /// <summary>
        /// 根据所输入的connector wire name，找出他对应的node
        /// </summary>
        /// <param name="design"></param>
        /// <param name="wireName"></param>
        /// <returns></returns>
        public static List<SchmConn> GetNodeSchmByWireName(ICircuitDesign design, string wireName, ref List<string> usedWires)
        {
            // Finds the nodes a wire connects, in three stages. First come the parents of its FROM
            // and TO connector schematics. If fewer than two are found, joint connectors listed in
            // the wire report are followed. If there are still fewer than two, splice joint
            // connectors are tried.
            List<SchmConn> result = new List<SchmConn>();

            if (string.IsNullOrEmpty(wireName)) return result;
            //如果重复出现，就不用再找
            if (usedWires.Contains(wireName)) return result;

            // The wire is marked as visited before any recursive call, so a route that leads back
            // to this wire stops instead of looping.
            usedWires.Add(wireName);

            IEnumerable<MFGWireData> wireList = ReportQueries.FindWireList<MFGWireData>(design);
            MFGWireData wireData = null;
            foreach (var wire in wireList)
            { 
                // Only the first report row with this wire name is used, because the loop breaks
                // after handling it. wireData stays null when no row matches, which skips both
                // later stages.
                if (!wireName.Equals(wire.WIRE)) continue;
                wireData = wire;

                #region - 从wire读取 -
                List<SchmConn> fromConnectorSchms = GetConnectorSchmsByConnectorName(design, wire.FROM_CONNECTOR);
                foreach (var connSchm in fromConnectorSchms)
                {
                    SchmConn nodeSchm = connSchm;
                    // A connector schematic's node is its parent SchmConn. A connector whose
                    // parent does not resolve adds no node.
                    SchmConn node = FindQueries.Schm(design, nodeSchm.ParentId);
                    if (node == null) continue;
                    if (!result.Contains(node))
                        result.Add(node);
                }

                List<SchmConn> toConnectorSchms = GetConnectorSchmsByConnectorName(design, wire.TO_CONNECTOR);
                foreach (var connSchm in toConnectorSchms)
                {
                    SchmConn nodeSchm = connSchm;
                    SchmConn node = FindQueries.Schm(design, nodeSchm.ParentId);
                    if (node == null) continue;
                    if (!result.Contains(node))
                        result.Add(node);
                }

                break;
                #endregion
            }

            #region - 从Logic Report 1 读取 Repeater 与 Connector -
            // Stage two runs only when the direct lookup left the wire with fewer than two nodes.
            if (result.Count < 2 && wireData != null)
            {
                IEnumerable<MFGConnectorData> connectorDatas = ReportQueries.FindConnectorList<MFGConnectorData>(design);
                // An end name that is not in the connector report, and that IsJointWireByConnName
                // accepts, is followed as a wire name of its own through
                // GetRouteAllNodeSchmByWireName.
                List<string> connectorNames = connectorDatas.Select(x => x.Name).ToList();

                string fromConn = wireData.FROM_CONNECTOR;
                string toConn = wireData.TO_CONNECTOR;

                //如果只有一个，跳到另一个wire
                //如果确定是正確的線的話，會存在Repeater或Splice
                if (result.Count == 1)
                {
                    // With one node known, the route node of each joint end that lies closest to
                    // it is added as the other node.
                    SchmConn nodeSchm = result[0];
                    if (!connectorNames.Contains(fromConn) && IsJointWireByConnName(design, fromConn))
                    {
                        List<SchmConn> routeSchms = GetRouteAllNodeSchmByWireName(design, fromConn, ref usedWires);
                        SchmConn routeSchm = GetNearNodeInNodeList(design, routeSchms, nodeSchm);
                        if (routeSchm != null) result.Add(routeSchm);
                    }
                    if (!connectorNames.Contains(toConn) && IsJointWireByConnName(design, toConn))
                    {
                        List<SchmConn> routeSchms = GetRouteAllNodeSchmByWireName(design, toConn, ref usedWires);
                        SchmConn routeSchm = GetNearNodeInNodeList(design, routeSchms, nodeSchm);
                        if (routeSchm != null) result.Add(routeSchm);
                    }
                }
                //如果沒有任何點，就找兩個相對應的線，自動連結兩個點
                else if (result.Count == 0)
                {
                    // Both ends must be joints here. The two closest nodes, one from each joint
                    // route, then become the wire's pair.
                    if (!connectorNames.Contains(fromConn) && IsJointWireByConnName(design, fromConn) && 
                        !connectorNames.Contains(toConn) && IsJointWireByConnName(design, toConn))
                    {
                        List<SchmConn> fromRouteSchms = new List<SchmConn>();
                        fromRouteSchms = GetRouteAllNodeSchmByWireName(design, fromConn, ref usedWires);
                        List<SchmConn> toRouteSchms = new List<SchmConn>();
                        toRouteSchms = GetRouteAllNodeSchmByWireName(design, toConn, ref usedWires);

                        //選取最近的兩個點來做連接
                        Pair<SchmConn, SchmConn> nearNodes = GetNearNodeInDoubleNodeList(design, fromRouteSchms, toRouteSchms);
                        if (nearNodes != null)
                        {
                            result.Add(nearNodes.FirstItem);
                            result.Add(nearNodes.SecondItem);
                        }
                    }
                }
            }
            #endregion

            #region - 从Logic Report 2 读取 Splice -

            // Stage three works from the same report row and adds the parents of splice joint
            // connector schematics, again skipping nodes already in the list.
            if (result.Count < 2 && wireData != null)
            {
                List<SchmConn> fromConnectorSchms = MFGJointHelper.GetSpliceJointConnectorSchmsByConnectorName(design, wireData.FROM_CONNECTOR);
                foreach (var connSchm in fromConnectorSchms)
                {
                    SchmConn nodeSchm = connSchm;
                    SchmConn node = FindQueries.Schm(design, nodeSchm.ParentId);
                    if (node == null) continue;
                    if (!result.Contains(node))
                        result.Add(node);
                }

                List<SchmConn> toConnectorSchms = MFGJointHelper.GetSpliceJointConnectorSchmsByConnectorName(design, wireData.TO_CONNECTOR);
                foreach (var connSchm in toConnectorSchms)
                {
                    SchmConn nodeSchm = connSchm;
                    SchmConn node = FindQueries.Schm(design, nodeSchm.ParentId);
                    if (node == null) continue;
                    if (!result.Contains(node))
                        result.Add(node);
                }
            }
            #endregion

            return result;
        }
        /// <summary>
        /// 更新Logic ReportII，对应Grid
        /// </summary>
        /// <param name="design"></param>
        public static void UpdateMfgMapAndGrid(ICircuitDesign design, int intColor = 1, bool connTableChange = true, bool connSizeFix = false)
        {
            // Recomputes wire lengths in the logic report, then reloads the connector, connector
            // detail, wire and wire length grids. Each grid update flashes with intColor.
            if (design == null) return;

            List<string> thisWires = UpdateLogicReport_Len(design);
            // Connector table figures are redrawn only for the wires just updated, and only when
            // the caller asks for it. connSizeFix is passed through to that redraw.
            if (connTableChange && thisWires.Count != 0)
            {
                ChangeConnTableFigures(design.App, thisWires, false, true, true, connSizeFix);
            }

            BindingList<ConnectorDataGrid> connectorDatas = LogicReportToConnectorGrid(design);
            List<string> onlyDesignConns = GetOnlyDesignConnector(design);     
            foreach (var conn in onlyDesignConns)
            {
                if (string.IsNullOrEmpty(conn)) continue;
                // Connectors drawn in the design but not named by any wire are added as extra rows
                // with an empty Used column and X in the last position.
                var newRow = new ConnectorDataGrid("", "", conn, "", "", "X");
                connectorDatas.Add(newRow);
            }

            MFGHelper.UpdateMFGGrid(MFGGuiHelper.Tree_GC_Conn, connectorDatas, intColor);
            // The focused row is read after the connector grid has been reloaded, so the detail
            // grid follows the row focused in the new data.
            ColumnView currentView = (ColumnView)MFGGuiHelper.Tree_GC_Conn.FocusedView;
            ConnectorDataGrid focusRowData = currentView.GetFocusedRow() as ConnectorDataGrid;
            if (focusRowData != null)
                MFGHelper.UpdateMFGGrid(MFGGuiHelper.Tree_GC_ConnDetail, LogicReportToConnectorDetailGrid(design, focusRowData.LocationName), intColor);

            MFGHelper.UpdateMFGGrid(MFGGuiHelper.Tree_GC_Wire, LogicReportToWireGrid(design), intColor);
            MFGHelper.UpdateMFGGrid(MFGGuiHelper.Tree_GC_WireLen, LogicReportToWireLenGrid(design), intColor);

            #region - W&H Count -
            // Runs last because it sums the wire length grid that was just loaded.
            UpdateWireCostLabel();
            #endregion
        }
        /// <summary>
        /// 针对Connemitor，更新Logic ReportII，对应Grid
        /// 此处列出的Connemitor，为在图面上与Connemitor Attribute相符合的Connemitor
        /// </summary>
        /// <param name="app"></param>
        public static void UpdateMFGDesignAndGrid(IApp app, int intColor = 1)
        {
            // Copies library ids from the connector report onto the design's Connector entities,
            // redraws their connector tables, and then reloads the grids the same way
            // UpdateMfgMapAndGrid does, but without the wire length update.
            if (app == null || app.ActiveDesign == null) return;
            ICircuitDesign design = app.ActiveDesign;

            #region - 更新library id -
            IEnumerable<MFGConnectorData> connectorDatas = ReportQueries.FindConnectorList<MFGConnectorData>(design);

            Stopwatch sw = new Stopwatch();
            sw.Start();

            List<string> thisNames = new List<string>();
            foreach (EntityPack entity in design.CDocument.EntityMgr.Entities.Values)
            {
                if (entity == null) continue;
                if (!(entity.Type == EntityPack.EntityPackType.Connector)) continue;

                // Each Connector entity name is collected once, so that ChangeConnTableFigures
                // redraws every named connector.
                if (!thisNames.Contains(entity.Name)) thisNames.Add(entity.Name);

                foreach (var data in connectorDatas)
                {
                    // Each report row whose name matches overwrites the id. When several rows
                    // share a name, the last one wins.
                    if (entity.Name == data.Name) entity.LibraryId = data.Libraryid;
                }
            }

            // The table figures are redrawn after all library ids have been set, so each table
            // uses the updated ids.
            ChangeConnTableFigures(app, thisNames, true, false, false, false);

            BindingList<ConnectorDataGrid> connectorDatas2 = LogicReportToConnectorGrid(design);

            List<string> onlyDesignConns = GetOnlyDesignConnector(design);
            foreach (var conn in onlyDesignConns)
            {
                if (string.IsNullOrEmpty(conn)) continue;
                var newRow = new ConnectorDataGrid("", "", conn, "", "", "X");
                connectorDatas2.Add(newRow);
            }

            MFGHelper.UpdateMFGGrid(MFGGuiHelper.Tree_GC_Conn, connectorDatas2, intColor);
            ColumnView currentView = (ColumnView)MFGGuiHelper.Tree_GC_Conn.FocusedView;
            ConnectorDataGrid focusRowData = currentView.GetFocusedRow() as ConnectorDataGrid;
            if (focusRowData != null)
                MFGHelper.UpdateMFGGrid(MFGGuiHelper.Tree_GC_ConnDetail, LogicReportToConnectorDetailGrid(design, focusRowData.LocationName), intColor);

            MFGHelper.UpdateMFGGrid(MFGGuiHelper.Tree_GC_Wire, LogicReportToWireGrid(design), intColor);
            MFGHelper.UpdateMFGGrid(MFGGuiHelper.Tree_GC_WireLen, LogicReportToWireLenGrid(design), intColor);
            
            #region - W&H Count -
            UpdateWireCostLabel();
            #endregion

            // The message is written after all grids and the cost label have been refreshed.
            design.App.AppendOutputTxt("Updated the drawing.");
            sw.Stop();
            sw = null;
            #endregion
        }
        /// <summary>
        /// 取得沒有單獨設定Catalog的Connemitor name，所以都是Table的Design
        /// </summary>
        /// <param name="design"></param>
        /// <returns></returns>
        public static List<string> GetOnlyDesignConnector(ICircuitDesign design)
        {
            // Returns the names of Connector entities that appear in no wire report row as FROM or
            // TO. Names containing "|" are left out.
            List<string> result = new List<string>();
            if (design == null) return result;
 
            IEnumerable<MFGWireData> wires = ReportQueries.FindWireList<MFGWireData>(design);

            List<string> connectorNames1 = new List<string>();
            foreach (var w in wires)
            {
                if (!connectorNames1.Contains(w.FROM_CONNECTOR))
                    connectorNames1.Add(w.FROM_CONNECTOR);

                if (!connectorNames1.Contains(w.TO_CONNECTOR))
                    connectorNames1.Add(w.TO_CONNECTOR);
            }

            List<string> connectorNames2 = new List<string>();
            foreach (EntityPack connEnt in design.CDocument.EntityMgr.Entities.Values)
            {
                if (connEnt == null) continue;
                if (!(connEnt.Type == EntityPack.EntityPackType.Connector)) continue;
                // A name already collected is skipped. Otherwise it is skipped if it contains "|",
                // or else it is added.
                if (!connectorNames2.Contains(connEnt.Name))
                    if (connEnt.Name.Contains("|")) continue;
                    else connectorNames2.Add(connEnt.Name);
            }
            // Except gives the set difference with duplicates removed. For example, entities [A,
            // B, C] and wire ends [A, C] give [B].
            result = connectorNames2.Except(connectorNames1).ToList();
            return result;
        }
        /// <summary>
        /// W&H Cost 计算后的加载
        /// </summary>
        public static void UpdateWireCostLabel()
        {
            // Sums the parsed Cost of every wire length row with a non-empty Cost, and flashes the
            // new total into the cost label. A zero total leaves the label unchanged.
            if (MFGGuiHelper.Tree_GC_WireLen == null) return;

            IList<WireLenDataGrid> wireDatas = MFGGuiHelper.Tree_GC_WireLen.DataSource as IList<WireLenDataGrid>;
            double totalWHcost = 0;
            foreach (WireLenDataGrid data in wireDatas)
            {
                if (string.IsNullOrEmpty(data.Cost)) continue;
                totalWHcost += MFGHelper.StringToDouble(data.Cost);
            }
            if (totalWHcost != 0)
                new CadControl.Controls.Utilities.FlashLabelControlChange(MFGGuiHelper.Tree_LC_WireCost, MFGGuiHelper.Tree_LC_WireCost.Text,
                    MFGHelper.DoubleToString(totalWHcost, false, false));
        }

        /// <summary>
        /// 针对Data Grid Control 进行数据源 与 闪烁效果 的更新
        /// </summary>
        public static void UpdateMFGGrid(GridControl gc, object datasource, int intColor = 1)
        {
            if (gc == null) return;
            // The element type of the list selects which GridUpdateMFG construction is used, and
            // that update replaces the data with the flash effect. A BindingList of connector rows
            // matches the first check.
            IList<ConnectorDataGrid> connList = datasource as IList<ConnectorDataGrid>;
            if (connList != null)
            {
                new GridUpdateMFG(gc, connList, intColor);
                return;
            }
            IList<ConnectorDetailGrid> detailList = datasource as IList<ConnectorDetailGrid>;
            if (detailList != null)
            {
                new GridUpdateMFG(gc, detailList, intColor);
                return;
            }
            IList<WireDataGrid> wireList = datasource as IList<WireDataGrid>;
            if (wireList != null)
            {
                new GridUpdateMFG(gc, wireList, intColor);
                return;
            }
            IList<WireLenDataGrid> wireLenList = datasource as IList<WireLenDataGrid>;
            if (wireLenList != null)
            {
                new GridUpdateMFG(gc, wireLenList, intColor);
                return;
            }

            // Any other data source is assigned directly and refreshed, without the flash effect.
            gc.DataSource = datasource;
            gc.Refresh();
        }
        public static void UpdateMFGGrid(GridControl gc, int rowIndex, string fieldName, int intColor = 1)
        {
            // Flashes one cell: the single row index and the single field name are each wrapped in
            // a list for FlashGridCell.
            GridView gridView = gc.MainView as GridView;
            List<int> rowIndexs = new List<int> { rowIndex };
            new FlashGridCell(gridView, rowIndexs, new List<string> { fieldName }, intColor);
        }
        public static void UpdateMFGGrid(GridControl gc, int rowIndex, List<string> fieldNames, int intColor = 1)
        {
            // Flashes several fields of a single row.
            GridView gridView = gc.MainView as GridView;
            new FlashGridCell(gridView, new List<int> { rowIndex }, fieldNames, intColor);
        }
        public static void UpdateMFGGrid(GridControl gc, List<int> rowIndexs, string fieldName, int intColor = 1)
        {
            // Flashes one field across several rows.
            GridView gridView = gc.MainView as GridView;
            new FlashGridCell(gridView, rowIndexs, new List<string> { fieldName }, intColor);
        }
        public static void UpdateMFGGrid(GridControl gc, List<int> rowIndexs, List<string> fieldNames, int intColor = 1)
        {
            // Flashes every given field in every given row of the main GridView.
            GridView gridView = gc.MainView as GridView;
            new FlashGridCell(gridView, rowIndexs, fieldNames, intColor);
        }

        public static bool FindEntityByConnName(ICircuitDesign design, string locationTxt, string Option)
        {           
            foreach (EntityPack entityPack in design.CDocument.EntityMgr.Entities.Values)
            {
                if (entityPack == null) continue;
                if (!(entityPack.Type == EntityPack.EntityPackType.Connector)) continue;
                if (!entityPack.Name.Equals(locationTxt)) continue;
            }

            return true;
        }

        #region - GetPtLeft&Right&Top -
        public static double GetPtLeft(List<IFigure> fs)
        {
            // Returns the smallest FitBox.Left among the figures, starting from the first figure's
            // value. For example, lefts 5, 2 and 8 give 2. An empty list gives 0.
            if (fs.Count == 0) return 0;
            double val = fs[0].FitBox.Left;
            foreach (var item in fs)
            {
                if (item == null) continue;

                if (item.FitBox.Left < val)
                {
                    val = item.FitBox.Left;
                }
            }
            return val;
        }
        public static double GetPtRight(List<IFigure> fs)
        {
            // Returns the largest FitBox.Right among the figures, starting from the first figure's
            // value. An empty list gives 0. Null entries after the first are skipped.
            if (fs.Count == 0) return 0;
            double val = fs[0].FitBox.Right;
            foreach (var item in fs)
            {
                if (item == null) continue;

                if (item.FitBox.Right > val)
                {
                    val = item.FitBox.Right;
                }
            }
            return val;
        }
        public static double GetPtTop(List<IFigure> fs)
        {
            // Returns the largest FitBox.Top among the figures, not the smallest. For example,
            // tops 3, 9 and 4 give 9. An empty list gives 0.
            if (fs.Count == 0) return 0;
            double val = fs[0].FitBox.Top;
            foreach (var item in fs)
            {
                if (item == null) continue;

                if (item.FitBox.Top > val)
                {
                    val = item.FitBox.Top;
                }
            }
            return val;
        }
        #endregion
    }
}
