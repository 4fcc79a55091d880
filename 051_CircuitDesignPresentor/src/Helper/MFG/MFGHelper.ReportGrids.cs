/*
 * Builds display rows for the report grids from a circuit design and works out single-harness
 * groups over the same design. The grid builders each query the design's connector or wire report
 * afresh and return an empty collection for a null design. Single-harness output starts in
 * GetLinkedConnectors, which groups connectors that share wires through a recursive walk.
 * GetSingleHarnessData then uses those groups and a segment-to-wire-name map to decide, per group,
 * which entities are created and which are deleted. SetBoundbox_Recusive refreshes bounding boxes
 * over a figure tree, children before parents.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Sub;
using DevExpress.XtraTreeList.Nodes;
using ZenbeNex;
using ZenbeNex.Kernel;
// using ZenbeNex.Structure; (no file declares this namespace)
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace CircuitDesignPresentor.Helper.MFG
{
    public static partial class MFGHelper
    {
        /// <summary>
        /// Builds one row per connector record from the connector report. When the design holds no
        /// entity packs of type -8000, each record's Used is set to empty before its row is built.
        /// </summary>
        public static BindingList<ConnectorDataGrid> LogicReportToConnectorGrid(ICircuitDesign design)
        {
            BindingList<ConnectorDataGrid> bindingList = new BindingList<ConnectorDataGrid>();
            if (design == null)
                return bindingList;

            // The count is only tested against zero, so its exact value does not matter beyond
            // that.
            int connCount = 0;
            foreach (EntityPack entityPack in design.CDocument.EntityMgr.Entities.Values)
            {
                if (entityPack == null)
                    continue;
                if (entityPack.Type != -8000)
                    continue;
                connCount++;
            }

            var connList = CircuitDesignPackage.Report.ReportQueries.FindConnectorList<MFGConnectorData>(design);
            foreach (MFGConnectorData conn in connList)
            {
                if (connCount == 0)
                    conn.Used = "";

                var part = conn.VendorPartNumber;
                // Falls back to the QUARIREN part number when the vendor part number is null or
                // empty.
                if (string.IsNullOrEmpty(part))
                    part = conn.QUARIRENPartNumber;

                // Constructor argument order is library id, harness, name, the chosen part number,
                // option, used.
                ConnectorDataGrid d = new ConnectorDataGrid(conn.Libraryid, conn.Harness, conn.Name, part, conn.Opt, conn.Used);
                bindingList.Add(d);
            }

            return bindingList;
        }

        /// <summary>
        /// Returns one row per wire end on the named connector, sorted by pin. An empty name or a
        /// null design gives an empty list. A first pass matches the name exactly; a second pass
        /// runs only when that finds nothing.
        /// </summary>
        public static List<ConnectorDetailGrid> LogicReportToConnectorDetailGrid(ICircuitDesign design, string connName)
        {
            List<ConnectorDetailGrid> connDetailList = new List<ConnectorDetailGrid>();
            if (string.IsNullOrEmpty(connName))
                return connDetailList;
            if (design == null)
                return connDetailList;

            var wireList = CircuitDesignPackage.Report.ReportQueries.FindWireList<MFGWireData>(design);
            foreach (MFGWireData wire in wireList)
            {
                // A wire whose FROM and TO both name this connector yields a single row with the
                // FROM-side pin and terminal, because of the else-if. A null FROM_CONNECTOR or
                // TO_CONNECTOR does not match.
                if (connName.Equals(wire.FROM_CONNECTOR))
                {
                    // FROM-side row: the pin comes from PIN_ID1 and the terminal from T1. A null
                    // source value leaves that property as the ConnectorDetailGrid constructor set
                    // it.
                    ConnectorDetailGrid d = new ConnectorDetailGrid();
                    if (wire.PIN_ID1 != null)
                        d.Pin = wire.PIN_ID1;
                    if (wire.WIRE != null)
                        d.Wire = wire.WIRE;
                    if (wire.SQUA != null)
                        d.Sq = wire.SQUA;
                    if (wire.T1 != null)
                        d.Plt = wire.T1;
                    if (wire.COL != null)
                        d.Col = wire.COL;
                    if (wire.Len != null)
                        d.Len = wire.Len;
                    if (wire.APPCODE != null)
                        d.Opt = wire.APPCODE;

                    connDetailList.Add(d);
                }
                else if (connName.Equals(wire.TO_CONNECTOR))
                {
                    // TO-side row: the pin comes from PIN_ID2 and the terminal from T2. The other
                    // columns are copied as on the FROM side.
                    ConnectorDetailGrid d = new ConnectorDetailGrid();
                    if (wire.PIN_ID2 != null)
                        d.Pin = wire.PIN_ID2;
                    if (wire.WIRE != null)
                        d.Wire = wire.WIRE;
                    if (wire.SQUA != null)
                        d.Sq = wire.SQUA;
                    if (wire.T2 != null)
                        d.Plt = wire.T2;
                    if (wire.COL != null)
                        d.Col = wire.COL;
                    if (wire.Len != null)
                        d.Len = wire.Len;
                    if (wire.APPCODE != null)
                        d.Opt = wire.APPCODE;

                    connDetailList.Add(d);
                }
            }

            // The fallback treats the name as a '|'-joined list, for example "A|B" becomes A and
            // B. A wire from A to B then yields one FROM-side row, because the else-if stops at
            // the first match.
            if (connDetailList.Count == 0 && connName.Contains('|'))
            {
                var list = TopologyHelper.StringToList(connName, "|");
                foreach (MFGWireData wire in wireList)
                {
                    // The empty check keeps null or empty connector names out of the list lookup.
                    if (!string.IsNullOrEmpty(wire.FROM_CONNECTOR) && list.Contains(wire.FROM_CONNECTOR))
                    {
                        ConnectorDetailGrid d = new ConnectorDetailGrid();
                        if (wire.PIN_ID1 != null)
                            d.Pin = wire.PIN_ID1;
                        if (wire.WIRE != null)
                            d.Wire = wire.WIRE;
                        if (wire.SQUA != null)
                            d.Sq = wire.SQUA;
                        if (wire.T1 != null)
                            d.Plt = wire.T1;
                        if (wire.COL != null)
                            d.Col = wire.COL;
                        if (wire.Len != null)
                            d.Len = wire.Len;
                        if (wire.APPCODE != null)
                            d.Opt = wire.APPCODE;

                        connDetailList.Add(d);
                    }
                    else if (!string.IsNullOrEmpty(wire.TO_CONNECTOR) && list.Contains(wire.TO_CONNECTOR))
                    {
                        ConnectorDetailGrid d = new ConnectorDetailGrid();
                        if (wire.PIN_ID2 != null)
                            d.Pin = wire.PIN_ID2;
                        if (wire.WIRE != null)
                            d.Wire = wire.WIRE;
                        if (wire.SQUA != null)
                            d.Sq = wire.SQUA;
                        if (wire.T2 != null)
                            d.Plt = wire.T2;
                        if (wire.COL != null)
                            d.Col = wire.COL;
                        if (wire.Len != null)
                            d.Len = wire.Len;
                        if (wire.APPCODE != null)
                            d.Opt = wire.APPCODE;

                        connDetailList.Add(d);
                    }
                }
            }

            // When both pins convert to int, they compare as numbers, so "2" sorts before "10". If
            // either conversion throws, both compare as strings, where "10" sorts before "2".
            connDetailList.Sort((p1, p2) =>
            {
                try
                {
                    int p1pin = Convert.ToInt32(p1.Pin);
                    return p1pin.CompareTo(Convert.ToInt32(p2.Pin));
                }
                catch
                {
                    return p1.Pin.CompareTo(p2.Pin);
                }
            });

            return connDetailList;
        }

        /// <summary>
        /// One row per wire record, with no filtering. Constructor argument order is harness, wire,
        /// material, application code, length, used.
        /// </summary>
        public static BindingList<WireDataGrid> LogicReportToWireGrid(ICircuitDesign design)
        {
            BindingList<WireDataGrid> bindingList = new BindingList<WireDataGrid>();
            if (design == null)
                return bindingList;

            var wireList = CircuitDesignPackage.Report.ReportQueries.FindWireList<MFGWireData>(design);
            foreach (MFGWireData wire in wireList)
            {
                WireDataGrid d = new WireDataGrid(wire.HARN, wire.WIRE, wire.MAT, wire.APPCODE, wire.Len, wire.Used);
                bindingList.Add(d);
            }

            return bindingList;
        }

        /// <summary>
        /// Totals wire length per material, size and colour, then prices each total and sorts the
        /// rows by those three text fields.
        /// </summary>
        public static BindingList<WireLenDataGrid> LogicReportToWireLenGrid(ICircuitDesign design)
        {
            BindingList<WireLenDataGrid> bindingList = new BindingList<WireLenDataGrid>();
            if (design == null)
                return bindingList;

            Dictionary<string, double> wireLenDic = new Dictionary<string, double>();
            var wireList = CircuitDesignPackage.Report.ReportQueries.FindWireList<MFGWireData>(design).ToList();
            foreach (var wire in wireList)
            {
                // The key joins the three fields with '|' so that they can be split back apart
                // later. For example, M1, 0.5 and R give "M1|0.5|R". A null field becomes an empty
                // part.
                string name = wire.MAT + "|" + wire.SQUA + "|" + wire.COL;
                // Lengths of wires that share a key are added together, so the dictionary holds
                // one running total per combination.
                double len = StringToDouble(wire.Len);

                if (wireLenDic.ContainsKey(name))
                    wireLenDic[name] += len;
                else
                    wireLenDic.Add(name, len);
            }

            foreach (var item in wireLenDic)
            {
                string mat = "";
                string sq = "";
                string col = "";
                // Splitting the key recovers the three fields in the order they were joined:
                // material, size, colour.
                var list = item.Key.Split('|').ToList();
                mat = list[0];
                sq = list[1];
                col = list[2];
                string len = "";
                // A zero total leaves the length column blank. Any other total is shown with no
                // decimals and with group separators, so 12345.6 shows as "12,346".
                if (item.Value != 0)
                    len = string.Format("{0:n0}", item.Value);

                double cost = GetWireCost(mat, sq, col);
                // Multiplies the per-unit cost by the total length and by 0.001, then rounds to 2
                // places. For example, cost 2.5 and total 1200 give 2.5 × 1200 × 0.001 = 3.00.
                double costPerWire = Math.Round(cost * item.Value * 0.001, 2);
                string costPerWireStr = DoubleToString(costPerWire, false, true);

                WireLenDataGrid d = new WireLenDataGrid(mat, sq, col, len, costPerWireStr);
                bindingList.Add(d);
            }

            List<WireLenDataGrid> listWire = bindingList.ToList();
            // BindingList has no Sort, so the rows are sorted as a List and wrapped again. Size is
            // compared as text, so "10" comes before "2".
            listWire.Sort((p1, p2) =>
            {
                if (p1.Mat != p2.Mat)
                    return p1.Mat.CompareTo(p2.Mat);

                if (p1.Sq != p2.Sq)
                    return p1.Sq.CompareTo(p2.Sq);

                return p1.Col.CompareTo(p2.Col);
            });

            bindingList = new BindingList<WireLenDataGrid>(listWire);

            return bindingList;
        }

        //BoundBox sometimes wrongly calculated due to textfigure's linecount has not updated.
        public static void SetBoundbox_Recusive(ViewHandler vh, IFigure figure)
        {
            if (figure == null)
                return;

            // Text figures first get their text boxes set through FigureItemUtil with the view
            // handler, then recompute their own boxes.
            if (figure is TextFigure textFigure)
            {
                FigureItemUtil.SetTextBoundBoxes(textFigure, vh);
                textFigure.SetBoundBoxes();
            }

            if (figure is CompoundFigure compoundFigure)
            {
                // A compound figure with a null child collection returns here and skips the final
                // SetBoundBoxes call.
                if (compoundFigure.Figures == null)
                    return;

                // Children are refreshed before the compound's own SetBoundBoxes, so the parent
                // works from updated child boxes.
                foreach (var childFigure in compoundFigure.Figures)
                {
                    SetBoundbox_Recusive(vh, childFigure);
                }

                compoundFigure.SetBoundBoxes();
            }


            // Runs for every figure that reaches this point, so text and compound figures have
            // SetBoundBoxes called a second time here.
            figure.SetBoundBoxes();
        }

        //single harness를 가져옴.
        public static List<SingleHarnessData> GetSingleHarnessData(ICircuitDesign design)
        {
            // For each linked-connector group, collects the segments and other entities to create
            // and then lists every remaining entity to delete. A null design gives an empty list.
            List<SingleHarnessData> datas = new List<SingleHarnessData>();
            if (design == null)
                return datas;

            datas = GetLinkedConnectors(design); //connector를 기준으로 wire를 찾음.
            // The segment map is built once and shared by all groups. Each key is a segment name
            // and its value is the names of the wires routed over it.
            var segWireMap = GetSegmentWireNameMap(design); //segment의 dic. wire를 기준으로 segment를 찾음.

            ILayer layer = AppHelper.GetLayer(design, MfgLayerCategory.Schm);
            foreach (SingleHarnessData data in datas)
            {
                var wireNames = data.WireNames;
                var connNames = data.ConnNames;
                var connNodeIds = data.ConnNodeIds;

                //selectedconn을 지나는 모든 segment를 체크
                var segments = GetSegmentFiguresByNodeIds(design, connNodeIds);
                // Each segment passing the group's connector nodes is recorded in CreateSegIds the
                // first time it is seen. This happens even when the map has no entry for it or its
                // wires fall outside the group.
                foreach (var segment in segments)
                {
                    if (segment == null)
                        continue;
                    if (data.CreateSegIds.Contains(segment.UniqueName)) //이미 설정된 경우 패스할 수 있게 함.
                        continue;
                    data.CreateSegIds.Add(segment.UniqueName);

                    if (!segWireMap.ContainsKey(segment.UniqueName))
                        continue;

                    //segment위를 지나는 모든 wire가 wireList 안에 포함되는지 확인
                    bool isSame = true;
                    // A segment qualifies only if every wire on it belongs to the group. For
                    // example, a segment carrying W1 and W2 is rejected for a group holding only
                    // W1.
                    foreach (var item in segWireMap[segment.UniqueName])
                    {
                        if (!wireNames.Contains(item))
                        {
                            isSame = false;
                            break;
                        }
                    }

                    //wire가 동일하면 segment에 붙어있는 subc를 체크
                    if (isSame)
                    {
                        // Child figures of a qualifying segment are added to CreateOtherIds by
                        // their schematic id, once each. The exceptions are figures missing from
                        // the entity table, figures of type -6999, and figures with no schematic
                        // record.
                        var childfigures = GetChildFigures(design, segment.UniqueName);
                        foreach (var childFigure in childfigures)
                        {
                            if (!design.CDocument.EntityMgr.Entities.ContainsKey(childFigure.UniqueName))
                                continue;
                            var entityPack = design.CDocument.EntityMgr.Entities[childFigure.UniqueName] as EntityPack;
                            if (entityPack.Type == -6999)
                                continue;

                            var schmConn = CircuitDesignPackage.FindQueries.Schm(design, childFigure.UniqueName);
                            if (schmConn == null)
                                continue;
                            if (!data.CreateOtherIds.Contains(schmConn.Id))
                                data.CreateOtherIds.Add(schmConn.Id);
                        }
                    }
                }

                //deleteId를 설정
                foreach (EntityPack entityPack in design.CDocument.EntityMgr.Entities.Values)
                {
                    if (entityPack == null)
                        continue;

                    // Every type -8000 entity not in CreateConnIds goes to DeleteConnIds. Every
                    // type -6999 entity whose Id is not in CreateSegIds goes to DeleteSegIds.
                    if (entityPack.Type == -8000) //connector
                    {
                        if (!data.CreateConnIds.Contains(entityPack.Id))
                            data.DeleteConnIds.Add(entityPack.Id);
                    }
                    else if (entityPack.Type == -6999) //segment
                    {
                        if (!data.CreateSegIds.Contains(entityPack.Id))
                            data.DeleteSegIds.Add(entityPack.Id);
                    }
                    else //other subc
                    {
                        // Other entities are considered only when they have a schematic record
                        // with a parent.
                        var schmConn = CircuitDesignPackage.FindQueries.Schm(design, entityPack.Id);
                        if (schmConn == null)
                            continue;
                        if (string.IsNullOrEmpty(schmConn.ParentId))
                            continue;

                        // An entity whose parent is a created connector or a created other entity
                        // is kept. Otherwise it is deleted unless it is itself in CreateOtherIds.
                        if (!data.CreateConnIds.Contains(schmConn.ParentId) &&
                            !data.CreateOtherIds.Contains(schmConn.ParentId))
                        {
                            if (!data.CreateOtherIds.Contains(entityPack.Id))
                                data.DeleteOtherIds.Add(entityPack.Id);
                        }
                    }
                }
            }

            return datas;
        }

        //design에 존재하는 connector들 중 wire로 서로 연결된 모든 connector들의 list를 가져옴.
        //sigle harness출력에 사용
        public static List<SingleHarnessData> GetLinkedConnectors(ICircuitDesign design)
        {
            // Starts one group from each type -8000 entity that has a schematic record with a
            // parent and is not already named in an earlier group. The group is grown by the
            // recursive walk.
            List<SingleHarnessData> datas = new List<SingleHarnessData>();
            if (design == null)
                return datas;

            foreach (EntityPack entityPack in design.CDocument.EntityMgr.Entities.Values)
            {
                if (entityPack == null)
                    continue;
                if (entityPack.Type != -8000) //connector
                    continue;

                var schmConn = CircuitDesignPackage.FindQueries.Schm(design, entityPack.Id);
                if (schmConn == null)
                    continue;
                if (string.IsNullOrEmpty(schmConn.ParentId))
                    continue;

                // Membership is checked by name across all groups found so far, so each connector
                // lands in at most one group.
                bool isChecked = false;
                foreach (var item in datas)
                {
                    foreach (var conn in item.ConnNames)
                    {
                        if (conn == entityPack.Name)
                        {
                            isChecked = true;
                            break;
                        }
                    }
                    if (isChecked)
                        break;
                }
                if (isChecked)
                    continue;


                SingleHarnessData data = new SingleHarnessData();
                data.OriDesignId = design.Id;
                // Passes the connector's schematic id and its parent id as the node id of the
                // starting connector.
                GetLinkedConnector_reculsive(ref data, entityPack.Name, schmConn.Id, schmConn.ParentId, design);
                datas.Add(data);
            }

            return datas;
        }

        private static void GetLinkedConnector_reculsive(ref SingleHarnessData data, string connName, string connId, string nodeId, ICircuitDesign design)
        {
            // A connector is added only once by name. Its id and node id are appended in the same
            // step, so the three lists stay index-aligned.
            if (!data.ConnNames.Contains(connName))
            {
                data.ConnNames.Add(connName);
                data.CreateConnIds.Add(connId);
                data.ConnNodeIds.Add(nodeId);
            }

            // Merges this connector's wire names into the group, without duplicates.
            List<string> wireNames = GetWireNamesByConnName(design, connName);
            foreach (string name in wireNames)
            {
                if (!data.WireNames.Contains(name))
                    data.WireNames.Add(name);
            }

            // Recurses into each connector that shares a wire and is not yet in the group. Each
            // call adds its own name first, which stops the walk from revisiting a connector. For
            // example, C1–W1–C2–W2–C3 gives connectors C1, C2, C3 and wires W1, W2.
            foreach (var wireName in wireNames)
            {
                List<string> connNames = GetConnectorNamesByWireName(design, wireName);
                foreach (string name in connNames)
                {
                    if (connName == name)
                        continue;
                    if (data.ConnNames.Contains(name))
                        continue;

                    string connId2 = string.Empty;
                    string nodeId2 = string.Empty;
                    // Uses the first type -8000 entity with this name that has a schematic record.
                    // The break stops the search even when that record has no parent.
                    foreach (EntityPack entityPack in design.CDocument.EntityMgr.Entities.Values)
                    {
                        if (entityPack == null)
                            continue;
                        if (entityPack.Type != -8000) //connector
                            continue;
                        if (!entityPack.Name.Equals(name))
                            continue;

                        var schmConn = CircuitDesignPackage.FindQueries.Schm(design, entityPack.Id);
                        if (schmConn == null)
                            continue;

                        connId2 = schmConn.Id;
                        if (!string.IsNullOrEmpty(schmConn.ParentId))
                            nodeId2 = schmConn.ParentId;
                        break;
                    }

                    // A connector with no schematic id or no parent node is skipped, so it and
                    // anything reachable only through it stay out of the group.
                    if (string.IsNullOrEmpty(connId2) || string.IsNullOrEmpty(nodeId2))
                        continue;

                    GetLinkedConnector_reculsive(ref data, name, connId2, nodeId2, design);
                }
            }
        }

        //opt별 harness출력에 사용
        //key : segmentName, value : list of wirename 형태로 return
        public static Dictionary<string, List<string>> GetSegmentWireNameMap(ICircuitDesign design)
        {
            // Maps each segment name to the names of the wires routed over it. Routes are found
            // from each connector's wires through their node schematics, and segments are found
            // from those nodes.
            Dictionary<string, List<string>> map = new Dictionary<string, List<string>>();
            if (design == null)
                return map;

            foreach (EntityPack entityPack in design.CDocument.EntityMgr.Entities.Values)
            {
                if (entityPack == null)
                    continue;
                if (entityPack.Type != -8000)
                    continue;

                // A wire is reached once from each connector it touches. The Contains check keeps
                // each wire name to one entry per segment.
                List<string> wirenames = GetWireNamesByConnName(design, entityPack.Name);
                foreach (string wirename in wirenames)
                {
                    List<string> nodeIds = new List<string>();
                    // The node-id list filled by reference is not used afterwards.
                    var connNodeSchm = GetNodeSchmByWireName(design, wirename, ref nodeIds, null);
                    if (connNodeSchm == null)
                        continue;

                    var segfigures = GetSegmentFiguresByNodeSchms(design, connNodeSchm);
                    if (segfigures == null)
                        continue;

                    foreach (var item in segfigures)
                    {
                        if (map.ContainsKey(item.UniqueName))
                        {
                            if (!map[item.UniqueName].Contains(wirename))
                                map[item.UniqueName].Add(wirename);
                        }
                        else
                        {
                            List<string> list = new List<string>();
                            list.Add(wirename);
                            map.Add(item.UniqueName, list);
                        }
                    }
                }
            }

            return map;
        }

        /// <summary>
        /// Works like GetSegmentWireNameMap, but it stores wire records instead of names. It only
        /// includes wires whose application code MFGPartnumberHelper.Pass accepts for the given
        /// part.
        /// </summary>
        public static Dictionary<string, List<MFGWireData>> GetSegmentWireMap(ICircuitDesign design, MFGPartNumberData part)
        {
            Dictionary<string, List<MFGWireData>> map = new Dictionary<string, List<MFGWireData>>();
            if (design == null)
                return map;

            // Connectors come from SubExClass.Whpas with type -8000, and their wires are keyed by
            // wire name.
            IEnumerable<Whpa> whpas = SubExClass.Whpas(design, -8000);
            foreach (var connNode in whpas)
            {
                Dictionary<string, MFGWireData> wireDic = GetWiresByConnName(design, connNode.Name);
                foreach (KeyValuePair<string, MFGWireData> items in wireDic)
                {
                    if (!MFGPartnumberHelper.Pass(part, items.Value.APPCODE))
                        continue;

                    List<string> nodeIds = new List<string>();
                    var connNodeSchm = GetNodeSchmByWireName(design, items.Key, ref nodeIds, null);
                    if (connNodeSchm == null)
                        continue;

                    var segfigures = GetSegmentFiguresByNodeSchms(design, connNodeSchm);
                    if (segfigures == null)
                        continue;

                    foreach (var item in segfigures)
                    {
                        if (map.ContainsKey(item.UniqueName))
                        {
                            // Duplicates are detected with List.Contains, so the equality of
                            // MFGWireData decides whether a record reached from both of its
                            // connectors is stored once.
                            if (!map[item.UniqueName].Contains(items.Value))
                                map[item.UniqueName].Add(items.Value);
                        }
                        else
                        {
                            List<MFGWireData> list = new List<MFGWireData>();
                            list.Add(items.Value);
                            map.Add(item.UniqueName, list);
                        }
                    }
                }
            }

            return map;
        }
    }
}
