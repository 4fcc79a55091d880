/*
 * Recomputes manufacturing wire lengths from routed schematic nodes, writes them into the wire
 * report, and marks which wires and connectors are in use. It also provides report lookups,
 * detection of joint connectors, nearest-node searches over route lengths, and conversion of
 * connector figures between text, table and symbol forms. Two static maps are shared:
 * JointConnectorMap, the set of joint connector names, and NodeLengthMap, a per-design cache of
 * route lengths keyed by "id/id". UpdateLogicReport_Len reads JointConnectorMap without building
 * it, so SetJointConnectorList or IsJointWireByConnName must have filled it first.
 */
#region

using System.Diagnostics;
using CircuitDesignPackage;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
// using Lemonade.Mathmatics.Geometries; (no file declares this namespace)
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GuiLabs.Undo;
using Lemonade;
using CircuitDesignPresentor.Create.MFG;
using CircuitDesignPresentor.Create.Text.MFG;
using CircuitDesignPresentor.Gui.PropertyM;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
#endregion

namespace CircuitDesignPresentor.Helper.MFG
{
    public static partial class MFGHelper
    {
        /// <summary>
        /// Builds a connector-to-wires map, resolves each wire to the parent node ids of its placed
        /// connectors, fills ends that sit on virtual joint connectors with the nearest route
        /// nodes, and measures the route between each wire's two nodes. It then rewrites report
        /// lengths that differ and sets the Used flags. It returns the names of the connectors
        /// whose wires had their length changed or cleared, or an empty list for a null design.
        /// </summary>
        public static List<string> UpdateLogicReport_Len(ICircuitDesign design)
        {
            if (design == null)
                return new List<string>();
            // The stopwatch only times each stage for Debug output and has no effect on the
            // result.
            Stopwatch sw = new Stopwatch();
            sw.Start();
            //왼쪽 와이어 리스트 및 하단 와이어 리스트 가져오기
            var wireList = ReportQueries.FindWireList<CircuitDesignPackage.Report.MFGWireData>(design);
            //<커넥터이름, 와이어 이름 리스트> 맵 생성
            Dictionary<string, List<string>> connWireMap = new Dictionary<string, List<string>>();
            foreach (var data in wireList)
            {
                // Wires without a name never get nodes or a computed length.
                if (string.IsNullOrEmpty(data.WIRE))
                    continue;
                // Each wire is filed under both of its end connectors. Example: W1 runs from A to
                // B and W2 from B to C, giving A:[W1], B:[W1,W2] and C:[W2].
                if (connWireMap.ContainsKey(data.FROM_CONNECTOR))
                    connWireMap[data.FROM_CONNECTOR].Add(data.WIRE);
                else
                    connWireMap.Add(data.FROM_CONNECTOR, new List<string>() { data.WIRE });
                if (connWireMap.ContainsKey(data.TO_CONNECTOR))
                    connWireMap[data.TO_CONNECTOR].Add(data.WIRE);
                else
                    connWireMap.Add(data.TO_CONNECTOR, new List<string>() { data.WIRE });
            }
            //Splice Joint Map
            Dictionary<string, List<string>> spliceJointMap = MFGJointHelper.GetSpliceJointMap(design);
            foreach (var spli in spliceJointMap)
            {
                // Splice joint entries are added only under keys that are not already connectors
                // from the wire list, so entries built from the wire list take precedence.
                if (!connWireMap.ContainsKey(spli.Key))
                    connWireMap.Add(spli.Key, spli.Value);
            }
            Debug.WriteLine("0. connWireMap: " + sw.Elapsed.ToString());
            sw.Restart();
            //<와이어 이름, 노드 이름 리스트> 및 <노드 이름, 와이어 이름 리스트> 맵 생성
            Dictionary<string, string> connNodeMap = new Dictionary<string, string>();
            Dictionary<string, string> wireNodeMap = new Dictionary<string, string>();
            Dictionary<string, List<string>> wireNodesMap = new Dictionary<string, List<string>>();
            var entities = design.CDocument.EntityMgr.Entities;
            // Only MConn entities whose schematic connection has a parent id contribute nodes.
            foreach (CircuitDesignPackage.Entity.EntityPack entity in entities.Values)
            {
                if (entity == null)
                    continue;
                if (entity.Type != (int)CircuitDesignPackage.MfgEntityType.MConn)
                    continue;
                CircuitDesignPackage.Connectivity.SchmConn schmConn = CircuitDesignPackage.FindQueries.Schm(design, entity.Id);
                if (schmConn == null)
                    continue;
                if (!string.IsNullOrEmpty(schmConn.ParentId))
                {
                    // connNodeMap maps an entity id to its parent node id. Later passes use it to
                    // tell placed ends from virtual ones.
                    connNodeMap.Add(entity.Id, schmConn.ParentId);
                    // The name/option pairs collected here are used only at the end to set Used on
                    // the connector report.
                    if (!wireNodeMap.ContainsKey(entity.Name + "/" + entity.OptionExpression))
                        wireNodeMap.Add(entity.Name + "/" + entity.OptionExpression, "");
                    // Every wire on this connector gets the node appended. A wire with both ends
                    // placed ends up with two node ids, and a wire with one placed end ends up
                    // with one.
                    if (connWireMap.ContainsKey(entity.Name))
                    {
                        var wireNames = connWireMap[entity.Name];
                        foreach (string wireName in wireNames)
                        {
                            if (wireNodesMap.ContainsKey(wireName))
                                wireNodesMap[wireName].Add(schmConn.ParentId);
                            else
                                wireNodesMap.Add(wireName, new List<string>() { schmConn.ParentId });
                        }
                    }
                }
            }
            Debug.WriteLine("1. connNodeMap, wireNodeMap: " + sw.Elapsed.ToString());
            sw.Restart();
            //가상 조인트에 대한 wireNode 맵 생성
            Dictionary<string, string> modWireMap = new Dictionary<string, string>();
            // This second pass handles wires whose missing end is a virtual joint: a connector
            // listed in JointConnectorMap that is not in connNodeMap.
            foreach (var data in wireList)
            {
                string fromConn = data.FROM_CONNECTOR;
                string toConn = data.TO_CONNECTOR;
                // With one known node, the joint's route node closest by route length to that node
                // becomes the wire's other end.
                if (wireNodesMap.ContainsKey(data.WIRE) && wireNodesMap[data.WIRE].Count == 1)
                {
                    var node1 = CircuitDesignPackage.FindQueries.Schm(design, wireNodesMap[data.WIRE][0]);
                    //가상 FROM_CONNECTOR
                    if ((!connNodeMap.ContainsKey(fromConn)) && JointConnectorMap.ContainsKey(fromConn))
                    {
                        var conn1RouteNodeNames = new List<string>();
                        // The names list passed by ref is filled by the call but is not read
                        // afterwards.
                        var conn1RouteNodes = GetRouteAllNodeSchmByWireName(design, fromConn, ref conn1RouteNodeNames);
                        var node2 = GetNearNodeInNodeList(design, conn1RouteNodes, node1);
                        if (node2 != null)
                        {
                            // modWireMap marks wires whose length runs through a virtual joint.
                            // Their lengths are later shown in parentheses.
                            wireNodesMap[data.WIRE].Add(node2.Id);
                            if (!modWireMap.ContainsKey(data.WIRE))
                                modWireMap.Add(data.WIRE, "");
                        }
                    }
                    //가상 TO_CONNECTOR
                    if ((!connNodeMap.ContainsKey(toConn)) && JointConnectorMap.ContainsKey(toConn))
                    {
                        var conn2RouteNodeNames = new List<string>();
                        var conn2RouteNodes = GetRouteAllNodeSchmByWireName(design, toConn, ref conn2RouteNodeNames);
                        var node3 = GetNearNodeInNodeList(design, conn2RouteNodes, node1);
                        if (node3 != null)
                        {
                            wireNodesMap[data.WIRE].Add(node3.Id);
                            if (!modWireMap.ContainsKey(data.WIRE))
                                modWireMap.Add(data.WIRE, "");
                        }
                    }
                    // A wire linked to splice joint wires is marked as modified, and its current
                    // Len is wrapped at once, for example "1250" becoming "(1250)". The Contains
                    // check prevents a second pair of parentheses.
                    var _listWire = MFGJointHelper.GetLinkedSpliceJointWire_WireList(design, data.WIRE);
                    if (MFGJointHelper.isSplicejoint(design, _listWire))
                    {
                        if (!modWireMap.ContainsKey(data.WIRE))
                            modWireMap.Add(data.WIRE, "");
                        if (!data.Len.Contains("("))
                            data.Len = "(" + data.Len + ")";
                    }
                }
                else if (!wireNodesMap.ContainsKey(data.WIRE))
                {
                    //가상 FROM_CONNECTOR
                    if ((!connNodeMap.ContainsKey(fromConn)) && JointConnectorMap.ContainsKey(fromConn))
                    {
                        //가상 TO_CONNECTOR
                        if ((!connNodeMap.ContainsKey(toConn)) && JointConnectorMap.ContainsKey(toConn))
                        {
                            // With no placed end, only a wire whose two ends are both virtual
                            // joints gets nodes. The closest pair across the two joints' routes
                            // becomes its two ends.
                            var conn1RouteNodeNames = new List<string>();
                            var conn1RouteNodes = GetRouteAllNodeSchmByWireName(design, fromConn, ref conn1RouteNodeNames);
                            var conn2RouteNodeNames = new List<string>();
                            var conn2RouteNodes = GetRouteAllNodeSchmByWireName(design, toConn, ref conn2RouteNodeNames);
                            //두 커넥터를 연결하는 루트에서 최단 라인 찾기
                            //가장 가까운 두 선택 반환.
                            var node = GetNearNodeInDoubleNodeList(design, conn1RouteNodes, conn2RouteNodes);
                            if (node != null)
                            {
                                wireNodesMap.Add(data.WIRE, new List<string>() { node.FirstItem.Id, node.SecondItem.Id });
                                if (!modWireMap.ContainsKey(data.WIRE))
                                    modWireMap.Add(data.WIRE, "");
                            }
                        }
                    }
                }
            }
            Debug.WriteLine("2. joint Wire - nodes Map[가상 조인트]: " + sw.Elapsed.ToString());
            sw.Restart();
            //와이어 길이 갱신하기
            Dictionary<string, double> wireLenMap = new Dictionary<string, double>();
            Dictionary<string, double> wireLengthMap = new Dictionary<string, double>();
            // Only wires with exactly two node ids are measured. Wires with zero, one or three ids
            // get no entry in wireLengthMap.
            foreach (var pair in wireNodesMap)
            {
                //노드 갯수 0 이면 길이 0 이므로 Pass.
                if (pair.Value.Count != 2)
                    continue;
                string node1Name = pair.Value[0];
                string node2Name = pair.Value[1];
                // wireLenMap is a per-call cache that is checked in both directions. Example: W1
                // on N1,N2 is measured at 500; W2 on N2,N1 then finds "N1/N2" through the reversed
                // key and reuses 500.
                if (wireLenMap.ContainsKey(node1Name + "/" + node2Name))
                {
                    wireLengthMap.Add(pair.Key, wireLenMap[node1Name + "/" + node2Name]);
                    continue;
                }
                if (wireLenMap.ContainsKey(node2Name + "/" + node1Name))
                {
                    wireLengthMap.Add(pair.Key, wireLenMap[node2Name + "/" + node1Name]);
                    continue;
                }
                double routeLength = 0.0;
                string nodeRouteKey = node1Name + "/" + node2Name;
                // NodeLengthMap outlives this call and stores only the key as given, in one
                // direction. Zero lengths are not cached, so an unroutable pair is measured again
                // every time.
                if (!NodeLengthMap.ContainsKey(design.Id))
                    NodeLengthMap.Add(design.Id, new Dictionary<string, double>());
                if (NodeLengthMap[design.Id].ContainsKey(nodeRouteKey))
                {
                    routeLength = NodeLengthMap[design.Id][nodeRouteKey];
                }
                else
                {
                    var node1 = CircuitDesignPackage.FindQueries.Schm(design, node1Name);
                    var node2 = CircuitDesignPackage.FindQueries.Schm(design, node2Name);
                    //단자1 to 단자2 사이의 길이 알아내기
                    routeLength = CircuitDesignPackage.FindQueries.RouteLength(design, node1, node2);
                    if (routeLength != 0)
                        NodeLengthMap[design.Id].Add(nodeRouteKey, routeLength);
                }

                wireLengthMap.Add(pair.Key, routeLength);
                wireLenMap.Add(node1Name + "/" + node2Name, routeLength);
            }
            Debug.WriteLine("3. 길이: " + sw.Elapsed.ToString());
            sw.Restart();

            // These maps cache conversions between report text and numbers, so equal values are
            // parsed or formatted only once per call.
            Dictionary<double, string> lenStringMap = new Dictionary<double, string>();
            Dictionary<string, double> lenDoubleMap = new Dictionary<string, double>();
            Dictionary<string, string> viaConnMap = new Dictionary<string, string>();
            foreach (var data in wireList)
            {
                double wLen = 0.0;
                if (lenDoubleMap.ContainsKey(data.Len))
                {
                    wLen = lenDoubleMap[data.Len];
                }
                else
                {
                    wLen = StringToDouble(data.Len);
                    lenDoubleMap.Add(data.Len, wLen);
                }
                double oLen = 0.0;
                // A wire with a computed length whose parsed report length differs gets the
                // formatted computed value, in parentheses if modified, and both its connectors
                // are reported. Example: Len "1200" with a computed 1250 is rewritten, and A and B
                // are returned. Used is set to "O" whether or not the length changed.
                if (wireLengthMap.ContainsKey(data.WIRE))
                {
                    oLen = wireLengthMap[data.WIRE];
                    if (wLen != oLen)
                    {
                        if (!viaConnMap.ContainsKey(data.FROM_CONNECTOR))
                            viaConnMap.Add(data.FROM_CONNECTOR, "");
                        if (!viaConnMap.ContainsKey(data.TO_CONNECTOR))
                            viaConnMap.Add(data.TO_CONNECTOR, "");

                        if (lenStringMap.ContainsKey(oLen))
                        {
                            data.Len = lenStringMap[oLen];
                        }
                        else
                        {

                            data.Len = DoubleToString(oLen, false, false);
                            lenStringMap.Add(oLen, data.Len);
                        }

                        if (modWireMap.ContainsKey(data.WIRE))
                        {
                            if (!data.Len.Contains("("))
                                data.Len = "(" + data.Len + ")";
                        }
                    }
                    data.Used = "O";
                }
                else
                {
                    // Without a computed length, oLen stays 0. Any nonzero report length, such as
                    // "300", is cleared to "" and its connectors are reported. Used is emptied.
                    if (wLen != oLen)
                    {
                        if (!viaConnMap.ContainsKey(data.FROM_CONNECTOR))
                            viaConnMap.Add(data.FROM_CONNECTOR, "");
                        if (!viaConnMap.ContainsKey(data.TO_CONNECTOR))
                            viaConnMap.Add(data.TO_CONNECTOR, "");
                        data.Len = "";
                    }
                    data.Used = string.Empty;
                }
            }
            Debug.WriteLine("4. wireList Len Update: " + sw.Elapsed.ToString());
            sw.Restart();
            //커넥터 리스트 순회하면서, wireNodeMap 에 있는지 확인해서 Used 입력하기
            var connList = ReportQueries.FindConnectorList<CircuitDesignPackage.Report.MFGConnectorData>(design);
            foreach (var data in connList)
            {
                if (wireNodeMap.ContainsKey(data.Name + "/" + data.Opt))
                    data.Used = "O";
                else data.Used = "";
            }
            Debug.WriteLine("5. ConnReport Update: " + sw.Elapsed.ToString());
            sw.Stop();
            sw = null;
            // Each connector name appears at most once, because viaConnMap is keyed by name.
            return viaConnMap.Keys.ToList();
        }

        /// <summary>
        /// Returns the first connector report row whose Name equals locName. Returns null for a
        /// null design, an empty name or no match.
        /// </summary>
        public static CircuitDesignPackage.Report.MFGConnectorData GetMFGConnectorDataByLocName(ICircuitDesign design, string locName)
        {
            if (design == null) return null;
            if (string.IsNullOrEmpty(locName)) return null;

            var connList = ReportQueries.FindConnectorList<CircuitDesignPackage.Report.MFGConnectorData>(design);
            foreach (var data in connList)
            {
                if (data.Name == locName)
                    return data;
            }
            return null;
        }
        /// <summary>
        /// Fetches the wire report again on every call and returns the first row with a matching
        /// WIRE, or null.
        /// </summary>
        public static CircuitDesignPackage.Report.MFGWireData GetMfgWireDataByWireName(ICircuitDesign design, string wireName)
        {
            if (design == null) return null;
            if (string.IsNullOrEmpty(wireName)) return null;

            var wireList = ReportQueries.FindWireList<CircuitDesignPackage.Report.MFGWireData>(design);
            foreach (var data in wireList)
            {
                if (data.WIRE == wireName)
                    return data;
            }
            return null;
        }
        /// <summary>
        /// Searches a list the caller already holds, which avoids fetching the report again when
        /// looking up many wires.
        /// </summary>
        public static CircuitDesignPackage.Report.MFGWireData GetMfgWireDataByWireName(
            List<CircuitDesignPackage.Report.MFGWireData> wireList, string wireName)
        {
            if (wireList == null || string.IsNullOrEmpty(wireName)) return null;

            foreach (var data in wireList)
            {
                if (data.WIRE == wireName)
                    return data;
            }
            return null;
        }


        /// <summary>
        /// Returns the end connector of the named wire that is a joint, checking FROM before TO.
        /// Returns empty when the wire is not found or neither end is a joint. The check may build
        /// JointConnectorMap on first use.
        /// </summary>
        public static String GetJointMainWireByWireName(ICircuitDesign design, string wireName)
        {
            if (design == null) return string.Empty;

            var wireData = GetMfgWireDataByWireName(design, wireName);
            if (wireData == null) return string.Empty;
            if (IsJointWireByConnName(design, wireData.FROM_CONNECTOR))
                return wireData.FROM_CONNECTOR;
            if (IsJointWireByConnName(design, wireData.TO_CONNECTOR))
                return wireData.TO_CONNECTOR;
            return string.Empty;
        }
        /// <summary>
        /// Scans every row carrying this wire name. The first row with a joint end supplies the
        /// result, FROM before TO; otherwise the result is empty.
        /// </summary>
        public static String GetJointMainWireByWireName(ICircuitDesign design,
            List<CircuitDesignPackage.Report.MFGWireData> wireList, string wireName)
        {
            if (design == null) return string.Empty;

            foreach (var data in wireList)
            {
                if (data.WIRE != wireName)
                    continue;
                if (IsJointWireByConnName(design, data.FROM_CONNECTOR))
                    return data.FROM_CONNECTOR;
                if (IsJointWireByConnName(design, data.TO_CONNECTOR))
                    return data.TO_CONNECTOR;
            }
            return string.Empty;
        }

        /// <summary>
        /// 기본 커넥터 리스트에 조인트 와이어 이름을 추가 할 때, 리스트에 이미 와이어 이름이 있는 경우 제외하고 추가하기 위함.
        /// </summary>
        public static void SetJointConnectorList(List<CircuitDesignPackage.Report.MFGWireData> wireList,
            List<CircuitDesignPackage.Report.MFGConnectorData> connList)
        {
            // The map is rebuilt from scratch on each call. A connector name is added when it
            // matches another wire's name by JointCheck and no connector row of that name exists.
            // Example: with a wire named W5, an end "W5_1" on another wire reduces to "W5" and is
            // added unless a connector "W5_1" exists. Every wire is compared with every other, so
            // the cost grows with the square of the wire count.
            JointConnectorMap = new Dictionary<string, string>();
            foreach (var fromData in wireList)
            {
                if (string.IsNullOrEmpty(fromData.WIRE))
                    continue;

                String fromConn = fromData.FROM_CONNECTOR;
                String toConn = fromData.TO_CONNECTOR;
                if (string.IsNullOrEmpty(fromConn) && string.IsNullOrEmpty(toConn))
                    continue;

                foreach (var toData in wireList)
                {
                    if (string.IsNullOrEmpty(toData.WIRE))
                        continue;

                    // Rows with the same wire name are never compared, so a wire cannot mark its
                    // own ends as joints.
                    if (fromData.WIRE == toData.WIRE)
                        continue;
                    //기본 커넥터 포함 검색중.
                    if (!string.IsNullOrEmpty(fromConn) && JointCheck(fromConn, toData.WIRE) && !JointConnectorMap.ContainsKey(fromConn))
                    {
                        if (!IsContainConnByECD(connList, fromConn))
                            JointConnectorMap.Add(fromConn, "");
                    }
                    if (!string.IsNullOrEmpty(toConn) && JointCheck(toConn, toData.WIRE) && !JointConnectorMap.ContainsKey(toConn))
                    {
                        if (!IsContainConnByECD(connList, toConn))
                            JointConnectorMap.Add(toConn, "");
                    }
                }
            }
        }

        /// <summary>
        /// Matches either exactly or after cutting conn from its first underscore, but only when
        /// the last underscore lies within the final two characters. Examples: "J1_2" gives 4-2=2,
        /// which is below 3, so it becomes "J1". "J1_23" gives 3, so it is not cut. "A_B_1" becomes
        /// "A". "_1" would become empty and so falls back to "_1".
        /// </summary>
        static bool JointCheck(string conn, string wire)
        {

            if (conn == wire) return true;

            string conn_no_suffix = conn;
            if(conn.Contains('_') && conn.Length - conn.LastIndexOf('_') < 3) conn_no_suffix = conn.Remove(conn.IndexOf('_'));
            if (conn_no_suffix.Length == 0) conn_no_suffix = conn;
            if (conn_no_suffix == wire) return true;
            return false;
        }
        /// <summary>
        /// A plain name match against the connector report.
        /// </summary>
        static bool IsContainConnByECD(List<CircuitDesignPackage.Report.MFGConnectorData> list, string connName)
        {
            foreach (var data in list)
            {
                if (data.Name == connName)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Once JointConnectorMap exists it is used as is, even if the reports have changed since.
        /// Only when it is null is the map built from the design's current wire and connector
        /// reports.
        /// </summary>
        public static bool IsJointWireByConnName(ICircuitDesign design, string FromToConn)
        {
            if (design == null) return false;
            if (string.IsNullOrEmpty(FromToConn)) return false;
            if (JointConnectorMap != null)
            {
                if (JointConnectorMap.ContainsKey(FromToConn)) return true;
                else return false;
            }
            var wireList = ReportQueries.FindWireList<CircuitDesignPackage.Report.MFGWireData>(design);
            var connList = ReportQueries.FindConnectorList<CircuitDesignPackage.Report.MFGConnectorData>(design);
            SetJointConnectorList(wireList.ToList(), connList.ToList());
            if (JointConnectorMap.ContainsKey(FromToConn))
                return true;
            return false;
        }

        /// <summary>
        /// 두개의 노드 리스트에서,
        /// 가장 가까운 거리에있는 노드 쌍을 나타냄.
        /// </summary>
        public static Lemonade.Pair<CircuitDesignPackage.Connectivity.SchmConn, CircuitDesignPackage.Connectivity.SchmConn> GetNearNodeInDoubleNodeList(
            ICircuitDesign design, List<CircuitDesignPackage.Connectivity.SchmConn> list1, List<CircuitDesignPackage.Connectivity.SchmConn> list2)
        {
            // Returns null for a null design or when either list is empty. Otherwise it starts
            // from the first element of each list, so that pair is returned when no pair has a
            // usable length.
            if (design == null) return null;

            var returnPair = new Lemonade.Pair<CircuitDesignPackage.Connectivity.SchmConn, CircuitDesignPackage.Connectivity.SchmConn>();
            if (list1.Count == 0 || list2.Count == 0) return null;
            else
            {
                returnPair.FirstItem = list1[0];
                returnPair.SecondItem = list2[0];
            }
            // Each pair of nodes is checked. The strict comparison keeps the earliest pair when
            // lengths tie. Cache keys use list1's id first, so the reversed order is cached
            // separately.
            double routeMinLength = double.MaxValue;
            for (int i = 0; i < list1.Count; i++)
                for (int j = 0; j < list2.Count; j++)
                {
                    double routeLength = 0.0;
                    string routeKey = list1[i].Id + "/" + list2[j].Id;
                    if (!NodeLengthMap.ContainsKey(design.Id))
                        NodeLengthMap.Add(design.Id, new Dictionary<string, double>());
                    if (NodeLengthMap[design.Id].ContainsKey(routeKey))
                    {
                        routeLength = NodeLengthMap[design.Id][routeKey];
                    }
                    else
                    {
                        routeLength = CircuitDesignPackage.FindQueries.RouteLength(design, list1[i], list2[j]);
                        if (routeLength != 0)
                            NodeLengthMap[design.Id].Add(routeKey, routeLength);
                    }
                    // A zero length counts only for the same node; an unroutable pair also gives zero.
                    if ((routeLength != 0 || list1[i].Id == list2[j].Id) && routeMinLength > routeLength)
                    {
                        routeMinLength = routeLength;
                        returnPair.FirstItem = list1[i];
                        returnPair.SecondItem = list2[j];
                    }
                }
            return returnPair;
        }
        /// <summary>
        /// 노드 리스트에서 node 부터 가장 가까운 거리에있는 노드를 나타냄.
        /// </summary>
        public static CircuitDesignPackage.Connectivity.SchmConn GetNearNodeInNodeList(
            ICircuitDesign design, List<CircuitDesignPackage.Connectivity.SchmConn> list, CircuitDesignPackage.Connectivity.SchmConn node)
        {
            // Returns null for a null design or an empty list. Otherwise it falls back to the
            // first element when no node has a usable length.
            if (design == null) return null;
            if (list == null || list.Count() == 0) return null;

            var returnNode = list[0];
            double routeMinLength = double.MaxValue;
            foreach (var n in list)
            {
                double routeLength = 0.0;
                string routeKey = n.Id + "/" + node.Id;
                if (!NodeLengthMap.ContainsKey(design.Id))
                    NodeLengthMap.Add(design.Id, new Dictionary<string, double>());
                if (NodeLengthMap[design.Id].ContainsKey(routeKey))
                {
                    routeLength = NodeLengthMap[design.Id][routeKey];
                }
                else
                {
                    routeLength = CircuitDesignPackage.FindQueries.RouteLength(design, n, node);
                    if (routeLength != 0)
                        NodeLengthMap[design.Id].Add(routeKey, routeLength);
                }
                // A zero length counts only when n is node itself. Example: lengths [0 for another
                // node, 300, 200] return the third node, and all zeros return the first.
                if ((routeLength != 0 || n.Id == node.Id) && routeMinLength > routeLength)
                {
                    returnNode = n;
                    routeMinLength = routeLength;
                }
            }
            return returnNode;
        }

        public static void DeleteConnector(ICircuitDesign design, string connName, string opt)
        {

        }

        #region Connector Figure Type 변경
        /// <summary>
        /// Replaces the figures of MConn entities on the symbol layer with a "Text", "Table" or
        /// "Symbol" rendering. A non-empty uniqueName limits this to one entity id. Every delete
        /// and create is recorded in one transaction, so undo restores all of them at once. The
        /// last new figure is then selected and the view redrawn.
        /// </summary>
        public static void ChangeConnectorFigureType(IApp app, string type, string uniqueName = "", int colCnt = 0)
        {
            if (app == null || app.ActiveDesign == null) return;
            Cursor.Current = Cursors.WaitCursor;
            var design = app.ActiveDesign;
            // Only wires with a non-empty Len are passed to symbol creation.
            var _wireList0 = ReportQueries.FindWireList<CircuitDesignPackage.Report.MFGWireData>(design).ToList();
            var _wireList1 = new List<CircuitDesignPackage.Report.MFGWireData>();
            foreach (var w in _wireList0)
            {
                if (string.IsNullOrEmpty(w.Len))
                    continue;
                _wireList1.Add(w);
            }
            var layer = AppHelper.GetLayer(design, MfgLayerCategory.Symbol);
            var actions = new List<AbstractAction>();
            IFigure newFig = null;
            foreach (var ent in design.CDocument.EntityMgr.Entities.Values)
            {
                if (ent == null)
                    continue;
                if (ent.Type != (int)CircuitDesignPackage.MfgEntityType.MConn)
                    continue;
                if (!string.IsNullOrEmpty(uniqueName) && ent.Id != uniqueName)
                    continue;
                var lfig = layer.FindFigure(ent.Id);
                if (lfig == null)
                    continue;

                // An untagged figure is treated as a text figure and tagged "Text" in place.
                if (lfig.Tag == null) lfig.Tag = "Text";

                // Joint figures are never converted.
                if (lfig.Tag.ToString() == "Joint")
                    continue;

                // Figures already of the requested kind are skipped. Table tags carry a column
                // count, so a "Table1" figure is still rebuilt when two columns are requested.
                if (type != "Table" && lfig.Tag.ToString().Contains(type))
                    continue;

                else if (type == "Table" && lfig.Tag.ToString().Equals("Table" + colCnt))
                    continue;
                
                IFigure cpFig = null;
                
                if (type == "Text")
                {
                    var txtCreator = new MFGTextCreator(design, CircuitDesignPackage.FindQueries.Schm(design, ent.Id), null);
                    cpFig = new CompoundFigure(new List<IFigure>() { txtCreator.Create(ent.Name, null) });
                    cpFig.UniqueName = lfig.UniqueName;
                    cpFig.Category = lfig.Category;
                    cpFig.Tag = "Text";
                }
                else if (type == "Table")
                {
                    // A colCnt of 0 means automatic. It starts with one column and switches to two
                    // when the table is more than 2.5 times as tall as it is wide. Example: 100
                    // wide and 300 tall gives 300 > 250, so two columns are used and the tag is
                    // "Table2".
                    int tableCol = 1;
                    if (colCnt != 0) tableCol = colCnt;
                    var tableCreator = new ConnectorTableFigureCreator(app, ent.Name);
                    cpFig = tableCreator.GetTableFigure(tableCol);
                    if (colCnt == 0 && cpFig.FitBox.Height > cpFig.FitBox.Width * 2.5)
                    {
                        tableCol = 2;
                        cpFig = tableCreator.GetTableFigure(2);
                    }
                    cpFig.UniqueName = lfig.UniqueName;
                    cpFig.Category = lfig.Category;
                    cpFig.Tag = "Table" + tableCol;
                }
                else if (type == "Symbol")
                {
                    string matLocName = GetConnLibraryIdByLocName(design, ent.Name);
                    var createConnInfo = new CreateConnectorInfo();
                    // The connector row is looked up by location name in the connector grid's
                    // binding list. If none matches, connData is left as the CreateConnectorInfo
                    // default.
                    var bindConn = MFGGuiHelper.Tree_GC_Conn.DataSource as BindingList<ConnectorDataGrid>;
                    foreach (var connData in bindConn)
                    {
                        if (connData.LocationName == ent.Name)
                        {
                            createConnInfo.connData = connData;
                            break;
                        }
                    }
                    createConnInfo.WireDatas = _wireList1;
                    var vColorViewer = new WireColorViewer(design, MFGMemCachedLib.LibColor);
                    cpFig = vColorViewer.CreateConnectorSymbol(createConnInfo, design.Presentor.View.ViewHandler);
                    // When no symbol can be built, a text figure is used instead, but it is still
                    // tagged "Symbol".
                    if (cpFig == null)
                    {
                        var txtCreator = new MFGTextCreator(design, CircuitDesignPackage.FindQueries.Schm(design, ent.Id), null);
                        cpFig = new CompoundFigure(new List<IFigure>() { txtCreator.Create(ent.Name, null) });
                    }
                    cpFig.UniqueName = lfig.UniqueName;
                    cpFig.Category = lfig.Category;
                    cpFig.Tag = "Symbol";
                }

                // Any other type value leaves cpFig null, and the entity is left unchanged.
                if (cpFig == null)
                    continue;

                // The new figure is moved so that its fit-box center matches the old figure's
                // center.
                cpFig.Move(new Vector2D(
                    lfig.FitBox.CenterX - cpFig.FitBox.CenterX,
                    lfig.FitBox.CenterY - cpFig.FitBox.CenterY));
                // Bounding boxes are recomputed through the view handler for the figure and its
                // children before the figure is placed.
                SetBoundbox_Recusive(design.Presentor.View.ViewHandler as ViewHandler, cpFig);

                // The old figure's delete is queued before the new figure's create. The new figure
                // keeps the old figure's UniqueName and Category.
                var delAct = new DeleteFigureOnLayerAction(lfig, layer, design.Presentor.SelectionService);
                actions.Add(delAct);
                var newAct = new CreateFigureOnLayerAction(cpFig, layer, design.Presentor.SelectionService);
                actions.Add(newAct);
                newFig = cpFig;
            }
            // All collected actions are recorded inside one transaction. If no figure was
            // converted, the transaction records nothing.
            using (var transaction = Transaction.Create(design.ActionManager))
            {
                foreach (var act in actions)
                    design.ActionManager.RecordAction(act);
            }
            // Only the last converted figure is selected, even when several were replaced.
            if (newFig != null)
                design.Presentor.SelectionService.Selects(new List<IFigure>() { newFig });
            design.Presentor.View.RenderAll(true);
            Cursor.Current = Cursors.Default;
        }
        #endregion Connector Figure Type 변경
    }
}
