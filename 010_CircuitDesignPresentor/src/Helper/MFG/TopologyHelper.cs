/*
 * Finds which wires in a harness design are electrically linked, then shows or reports that group.
 * GetLinkedWireNames_Topology walks the wire list recursively. It links wires that share a
 * connector pin, wires that continue through the mating half of an inline connector pair, a wire's
 * joint main wire, and wires that branch off a joint. It rebuilds the static connector map before
 * each walk, so the inline lookup needs that call order. The two View methods turn a linked set
 * into path figures, enlarge its end-node circles and install a HilightTool. TEST and
 * BestPathReport compare a group's routed length with a DFSRoute shortest path, and
 * GetItemAnalysisData totals length, cost, weight, connectors and terminals per item.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Algorithm;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.Gui.MFG.Component;
using DevExpress.XtraEditors;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WiringSystem.Presentor.Tool;


namespace CircuitDesignPresentor.Helper.MFG
{
    public static class TopologyHelper
    {
        #region Field

        /// <summary>
        /// Maps each connector entity's Name to its schematic connector. It is rebuilt by
        /// InitSchmMap at the start of every GetLinkedWireNames_Topology call and read only by
        /// GetMatchingInlineConnectorNameByDesign, so inline matching always reflects the design
        /// passed to the most recent walk.
        /// </summary>
        static Dictionary<string, SchmConn> _connLocSchmMap = new Dictionary<string, SchmConn>();

        #endregion

        #region Private Method

        static void InitSchmMap(ICircuitDesign design)
        {
            // A new dictionary replaces the old one, so entries from a previously analysed design
            // never leak into this one.
            _connLocSchmMap = new Dictionary<string, SchmConn>();

            foreach (EntityPack ep in design.CDocument.EntityMgr.Entities.Values)
            {
                if (ep == null) { continue; }
                // Null entries and any entity whose Type is not Connector are ignored, so only
                // connectors can be looked up by name.
                if (ep.Type != (int)SchmElementType.Connector) { continue; }
                SchmConn schem = FindQueries.Schm(design, ep.Id);
                // Dictionary.Add throws ArgumentException when two connector entities share the
                // same Name; connectors with no schematic are simply left out of the map.
                if (schem != null) _connLocSchmMap.Add(ep.Name, schem);
            }
        }

        #endregion


        #region ViewAllConnPath_Topology

        /// <summary>
        /// Highlights everything electrically linked to a connector. The linked sets of all wires
        /// attached to the connector are merged, their path figures and dead-end node circles are
        /// collected, and a HilightTool is installed. It returns without any change when either the
        /// connector's schematic or its figure on the multi-layer cannot be found.
        /// </summary>
        public static void ViewAllConnPath_Topology(ICircuitDesign design, String connName, bool showMsg = false)
        {
            ILayer layer = AppHelper.GetLayer(design, MfgLayerCategory.MultiLayer);
            IFigure connFigure;

            List<string> wireNameMap = new List<string>();

            SchmConn schm = MFGHelper.GetConnectorSchmByConnectorName(design, connName, "");
            if (schm == null) return;

            connFigure = layer.FindFigure(schm.Id);
            if (connFigure == null) return;

            List<string> wNames = MFGHelper.GetWireNamesByConnName(design, connName);
            // Used as a set (values are always empty), so a wire reached from two different
            // starting wires is drawn only once.
            Dictionary<string, string> linkedWireNames = new Dictionary<string, string>();
            foreach (string wName in wNames)
            {
                Dictionary<string, string> result = TopologyHelper.GetLinkedWireNames_Topology(design, wName);
                if (!result.ContainsKey(wName)) result.Add(wName, "");
                foreach (string lwName in result.Keys)
                {
                    if (!linkedWireNames.ContainsKey(lwName)) linkedWireNames.Add(lwName, "");
                }
            }

            List<IFigure> wirePath = new List<IFigure>();
            foreach (KeyValuePair<string, string> kv in linkedWireNames)
            {
                // GetWirePath yields three figure lists; only FirstItem is taken as the drawable
                // path, and wires with no path are skipped.
                Triple<List<IFigure>, List<IFigure>, List<IFigure>> result = MFGHelper.GetWirePath(design, kv.Key);
                if (result == null) continue;

                wirePath.AddRange(result.FirstItem);
            }

            List<string> ids = new List<string>();
            foreach (IFigure ifigure in wirePath)
            {
                var fig = ifigure;
                var segfig = fig as SegmentFigure;
                if (segfig == null) { continue; }

                // A node attached to exactly one segment is a dead end of the route. Both ends of
                // every segment are checked, and the Contains test keeps each node id once even
                // when several segments share it.
                Pair<SchmConn, SchmConn> nodes = MFGHelper.GetStartEndNodeBySegment(design, segfig);
                if (nodes.FirstItem != null && nodes.FirstItem.AttachSegmentSchmIds.Count() == 1)
                {
                    if (!ids.Contains(nodes.FirstItem.Id)) ids.Add(nodes.FirstItem.Id);
                }
                if (nodes.SecondItem != null && nodes.SecondItem.AttachSegmentSchmIds.Count() == 1)
                {
                    if (!ids.Contains(nodes.SecondItem.Id)) ids.Add(nodes.SecondItem.Id);
                }
            }

            // The layer variable is repointed from the multi-layer to the connector layer here;
            // connFigure was already looked up on the multi-layer, and the node ids below are
            // resolved on the connector layer.
            layer = AppHelper.GetLayer(design, MfgLayerCategory.Connector);
            int count = layer.Figures.Count();

            List<IFigure> hilightConnFigs = new List<IFigure>();
            // The enlargement grows with how crowded the connector layer is. For example, 99
            // figures give 5, 250 give 15, 399 give 20, and 450 or more give 30; the bands are
            // half-open, so exactly 100 gives 10.
            double scaleRate = 5;
            if (100 <= count && count < 200) scaleRate = 10;
            else if (200 <= count && count < 300) scaleRate = 15;
            else if (300 <= count && count < 400) scaleRate = 20;
            else if (400 <= count) scaleRate = 30;

            foreach (string id in ids)
            {
                var fig = layer.FindFigure(id);
                if (fig == null) { continue; }

                // Scaling is done about the node's own fit-box centre so the enlarged circle stays
                // in place; the result is cast to FillCircleFigure and recoloured lime for the
                // highlight.
                var scaledCircleFigure = fig.ScaleAt(scaleRate, new PointD(fig.FitBox.CenterX, fig.FitBox.CenterY)) as FillCircleFigure;
                scaledCircleFigure.FillColor = Color.Lime;
                scaledCircleFigure.StrokeColor = Color.Lime;
                hilightConnFigs.Add(scaledCircleFigure);
            }

            // Circuit text figures are fetched for every linked wire name, not only the wires on
            // the starting connector.
            List<IFigure> textFigures = MFGHelper.GetCircuitTextFigureByWireNames(design, linkedWireNames.Keys.ToList());


            design.Presentor.SelectionService.ClearAllSelections();
            design.Presentor.SelectionService.Selects(wirePath);
            // connFigure is appended only after Selects has been called with the list, and it is
            // then handed to HilightTool together with the wire figures.
            wirePath.Add(connFigure);
            // Assigning the presentor's Controller installs HilightTool as the active tool, with
            // the connector name as its title.
            design.Presentor.Controller = new HilightTool(design, wirePath, hilightConnFigs, textFigures, connName);

            if (showMsg) XtraMessageBox.Show("Connector Connection: " + connName);
        }

        /// <summary>
        /// Same pipeline as ViewAllConnPath_Topology, but it starts from a single wire, adds no
        /// connector figure, and titles the tool with the names of all linked wires.
        /// </summary>
        public static void ViewAllWirePath_Topology(ICircuitDesign design, string wire, bool showMsg = false)
        {
            Dictionary<string, string> result = GetLinkedWireNames_Topology(design, wire);
            if (!result.ContainsKey(wire)) result.Add(wire, "");

            List<IFigure> wirePath = new List<IFigure>();
            foreach (KeyValuePair<string, string> kv in result)
            {
                Triple<List<IFigure>, List<IFigure>, List<IFigure>> r = MFGHelper.GetWirePath(design, kv.Key);
                if (r == null) continue;

                wirePath.AddRange(r.FirstItem);
            }

            List<string> ids = new List<string>();
            foreach (IFigure ifigure in wirePath)
            {
                var fig = ifigure;
                var segfig = fig as SegmentFigure;
                if (segfig == null) { continue; }

                Pair<SchmConn, SchmConn> nodes = MFGHelper.GetStartEndNodeBySegment(design, segfig);
                if (nodes.FirstItem != null && nodes.FirstItem.AttachSegmentSchmIds.Count() == 1)
                {
                    if (!ids.Contains(nodes.FirstItem.Id)) ids.Add(nodes.FirstItem.Id);
                }
                if (nodes.SecondItem != null && nodes.SecondItem.AttachSegmentSchmIds.Count() == 1)
                {
                    if (!ids.Contains(nodes.SecondItem.Id)) ids.Add(nodes.SecondItem.Id);
                }
            }

            ILayer layer = AppHelper.GetLayer(design, MfgLayerCategory.Connector);
            int count = layer.Figures.Count();

            List<IFigure> hilightConnFigs = new List<IFigure>();
            double scaleRate = 5;
            if (100 <= count && count < 200) scaleRate = 10;
            else if (200 <= count && count < 300) scaleRate = 15;
            else if (300 <= count && count < 400) scaleRate = 20;
            else if (400 <= count) scaleRate = 30;

            foreach (string id in ids)
            {
                var fig = layer.FindFigure(id);
                if (fig == null) { continue; }

                var scaledCircleFigure = fig.ScaleAt(scaleRate, new PointD(fig.FitBox.CenterX, fig.FitBox.CenterY)) as FillCircleFigure;
                scaledCircleFigure.FillColor = Color.Lime;
                scaledCircleFigure.StrokeColor = Color.Lime;
                hilightConnFigs.Add(scaledCircleFigure);
            }

            List<IFigure> textFigures = MFGHelper.GetCircuitTextFigureByWireNames(design, result.Keys.ToList());

            string title = "";
            // Every name is prefixed by a space, so wires W1 and W2 give the title " W1 W2" with a
            // leading space; the order is the dictionary's enumeration order.
            foreach (KeyValuePair<string, string> kv in result)
            {
                title += " " + kv.Key;
            }
            design.Presentor.SelectionService.ClearAllSelections();
            design.Presentor.SelectionService.Selects(wirePath);
            design.Presentor.Controller = new HilightTool(design, wirePath, hilightConnFigs, textFigures, title);

            if (showMsg) XtraMessageBox.Show("Wire Connection: " + title);
        }

        /// <summary>
        /// Returns the linked wire names as dictionary keys, with values always empty. Each call
        /// rebuilds the connector map and reloads the full wire list, so callers that loop over
        /// many wires pay that cost every time. The wait cursor can be suppressed by callers that
        /// manage the cursor themselves.
        /// </summary>
        public static Dictionary<string, string> GetLinkedWireNames_Topology(ICircuitDesign design, string wire, bool waitCursor = true)
        {
            if (waitCursor) Cursor.Current = Cursors.WaitCursor;

            Dictionary<string, string> result = new Dictionary<string, string>();
            InitSchmMap(design);
            List<MFGWireData> wList = ReportQueries.FindWireList<MFGWireData>(design).ToList();
            // The recursion fills result in place; the ref keeps the same dictionary across every
            // level.
            GetLinkedWireNames_Topology_Reculsive(ref result, design, wList, wire);
            // If the wire is not in the wire list, the walk returns immediately and the result
            // holds only the wire itself.
            if (!result.ContainsKey(wire)) result.Add(wire, "");

            if (waitCursor) Cursor.Current = Cursors.Default;
            return result;
        }

        /// <summary>
        /// Depth-first walk over the links of one wire. Every branch adds a newly found wire to
        /// result before recursing and skips wires already present, so each wire is expanded at
        /// most once and cycles end. Recursion depth can grow to the size of a linked group.
        /// </summary>
        static void GetLinkedWireNames_Topology_Reculsive(ref Dictionary<string, string> result, ICircuitDesign design, List<MFGWireData> wList, string wireName)
        {
            MFGWireData wireData = GetWireData(wList, wireName);
            if (wireData == null) return;

            // 같은 경로
            List<string> wireNames = GetWireNamesByLocNameAndPin(wList, wireData.FROM_CONNECTOR, wireData.PIN_ID1);
            foreach (string wName in wireNames)
            {
                if (result.ContainsKey(wName)) continue;
                result.Add(wName, "");
                GetLinkedWireNames_Topology_Reculsive(ref result, design, wList, wName);
            }

            wireNames = GetWireNamesByLocNameAndPin(wList, wireData.TO_CONNECTOR, wireData.PIN_ID2);
            foreach (string wName in wireNames)
            {
                if (result.ContainsKey(wName)) continue;
                result.Add(wName, "");
                GetLinkedWireNames_Topology_Reculsive(ref result, design, wList, wName);
            }

            // 인라인 매칭
            string matchInline = GetMatchingInlineConnectorNameByDesign(design, wireData.FROM_CONNECTOR);
            if (!string.IsNullOrEmpty(matchInline))
            {
                wireNames = GetWireNamesByLocNameAndPin(wList, matchInline, wireData.PIN_ID1);
                foreach (string wName in wireNames)
                {
                    if (result.ContainsKey(wName)) continue;
                    result.Add(wName, "");
                    GetLinkedWireNames_Topology_Reculsive(ref result, design, wList, wName);
                }
            }

            matchInline = GetMatchingInlineConnectorNameByDesign(design, wireData.TO_CONNECTOR);
            if (!string.IsNullOrEmpty(matchInline))
            {
                wireNames = GetWireNamesByLocNameAndPin(wList, matchInline, wireData.PIN_ID2);
                foreach (string wName in wireNames)
                {
                    if (result.ContainsKey(wName)) continue;
                    result.Add(wName, "");
                    GetLinkedWireNames_Topology_Reculsive(ref result, design, wList, wName);
                }
            }

            // 조인
            string jointMain = MFGHelper.GetJointMainWireByWireName(design, wList, wireName);
            if (!string.IsNullOrEmpty(jointMain))
            {
                if (GetWireData(wList, jointMain) != null)
                {
                    if (!result.ContainsKey(jointMain))
                    {
                        result.Add(jointMain, "");
                        GetLinkedWireNames_Topology_Reculsive(ref result, design, wList, jointMain);
                    }
                }
            }

            // 분기 체크(조인, 인라인 커넥터 통해서 신호도는 회선들)
            List<string> branchWires = GetBranchWires(wList, wireData.Item, wireData.WIRE);
            foreach (string wName in branchWires)
            {
                if (!result.ContainsKey(wName))
                {
                    result.Add(wName, "");
                    GetLinkedWireNames_Topology_Reculsive(ref result, design, wList, wName);
                }
            }
        }

        /// <summary>
        /// Collects other wires of the same item whose FROM or TO connector matches mainWire under
        /// JointCheck and is also a key of MFGHelper.JointConnectorMap. The wire itself is
        /// excluded, and the result holds no duplicates.
        /// </summary>
        static List<string> GetBranchWires(List<MFGWireData> list, string item, string mainWire)
        {
            List<string> result = new List<string>();
            foreach (MFGWireData data in list)
            {
                if (data.Item != item) continue;
                if (data.WIRE == mainWire) continue;

                // 조인 확인
                if (JointCheck(data.FROM_CONNECTOR, mainWire))
                {
                    if (MFGHelper.JointConnectorMap.ContainsKey(data.FROM_CONNECTOR))
                    {
                        if(!result.Contains(data.WIRE)) result.Add(data.WIRE);
                    }
                }

                if (JointCheck(data.TO_CONNECTOR, mainWire))
                {
                    if (MFGHelper.JointConnectorMap.ContainsKey(data.TO_CONNECTOR))
                    {
                        if (!result.Contains(data.WIRE)) result.Add(data.WIRE);
                    }
                }
                
                
            }

            return result;
        }

        /// <summary>
        /// True when conn equals wire, or when the part of conn before its first underscore equals
        /// wire. For example, "J12_A" against "J12" gives "J12", which is true. For "_A", IndexOf
        /// is 0, the prefix is empty and is reset to "_A", so only a full match counts.
        /// </summary>
        static bool JointCheck(string conn, string wire)
        {
            if (conn == wire) return true;

            string loc = conn;
            if (conn.Contains('_')) loc = conn.Remove(conn.IndexOf('_'));
            if (loc.Length == 0) loc = conn;

            if (loc == wire) return true;

            return false;
        }

        /// <summary>
        /// Linear scan returning the first entry with that WIRE name, or null. It runs once per
        /// recursion step, so the walk costs grow with list length.
        /// </summary>
        static MFGWireData GetWireData(List<MFGWireData> list, string wireName)
        {
            foreach (MFGWireData wireData in list)
            {
                if (wireData.WIRE == wireName) return wireData;
            }

            return null;
        }

        /// <summary>
        /// Returns the name of the other connector under the same parent node, that is, the mate of
        /// an inline pair. The parent must touch at least two segments and have exactly two
        /// connector children. It returns null when locName is absent from the map built by the
        /// last InitSchmMap call.
        /// </summary>
        static string GetMatchingInlineConnectorNameByDesign(ICircuitDesign design, string locName, string opt = "")
        {
            if (!_connLocSchmMap.ContainsKey(locName)) return null;

            SchmConn connSchm = _connLocSchmMap[locName];
            if (connSchm == null) return null;

            SchmConn segmentSchm = FindQueries.Schm(design, connSchm.ParentId);
            if (segmentSchm == null) return null;
            if (segmentSchm.AttachSegmentSchmIds.Count() < 2) return null;

            EntityPack ep = null;
            int cnt = 0;
            foreach (KeyValuePair<string,string> kv in segmentSchm.ChildIds)
            {
                SchmConn childConnectorSchm = FindQueries.Schm(design, kv.Key);
                if (childConnectorSchm == null) continue;

                var childEntity = design.CDocument.EntityMgr.Entities[childConnectorSchm.Id] as EntityPack;
                if (childEntity == null) { continue; }
                if (childEntity.Type != (int)SchmElementType.Connector) { continue; }


                // ep ends up as the last connector child that is not connSchm; because cnt must be
                // exactly 2, that is the single other connector.
                if (childEntity.Id != connSchm.Id) ep = childEntity;
                
                cnt++;
            }

            // Nodes carrying one connector, or three or more, are not inline pairs.
            if (cnt != 2) return null;
            if (ep == null) return null;

            return ep.Name;
        }

        static List<string> GetWireNamesByLocNameAndPin(List<MFGWireData> wList, string loc, string pin)
        {
            List<string> result = new List<string>();
            foreach (MFGWireData wData in wList)
            {
                // Both ends are tested independently, so a wire whose FROM and TO are the same
                // connector and pin is listed twice.
                if (wData.FROM_CONNECTOR == loc && wData.PIN_ID1 == pin) result.Add(wData.WIRE);
                if (wData.TO_CONNECTOR == loc && wData.PIN_ID2 == pin) result.Add(wData.WIRE);
            }

            return result;
        }

        #endregion

        #region Inline Node Method
        /// <summary>
        /// nodeIds 에 속한 Inline 인 노드만 걸른다.
        /// </summary>
        /// <returns></returns>
        public static List<string> GetInlineNodeIds(ICircuitDesign design, List<string> nodeIds)
        {
            // A node qualifies only when it touches exactly two segments and has exactly two
            // connector children; input order is preserved. This is stricter than
            // GetMatchingInlineConnectorNameByDesign, which accepts two or more segments.
            var resultList = new List<string>();
            if (design == null) { return resultList; }
            if (nodeIds == null) { return resultList; }

            foreach (string id in nodeIds)
            {
                var connSchm = FindQueries.Schm(design, id);
                if (connSchm == null) { continue; }
                if (connSchm.AttachSegmentSchmIds.Count() != 2) { continue; }

                int cnt = 0; //SegmentSchem 의 하위 요소로 커넥터가 2개인지 체크.
                foreach (KeyValuePair<string, string> child in connSchm.ChildIds)
                {
                    var childConnectorSchm = FindQueries.Schm(design, child.Key);
                    if (childConnectorSchm == null) { continue; }

                    var childEntity = design.CDocument.EntityMgr.Entities[childConnectorSchm.Id] as EntityPack;
                    if (childEntity == null) { continue; }
                    if (childEntity.Type != (int)SchmElementType.Connector) { continue; }

                    cnt++;
                }

                if (cnt == 2) resultList.Add(id);
            }

            return resultList;
        }

        /// <summary>
        /// 인라인 전체 노드 반환
        /// </summary>
        /// <param name="design"></param>
        /// <returns></returns>
        public static List<string> GetInlineNodeIds(ICircuitDesign design)
        {
            var resultList = new List<string>();
            if (design == null) { return resultList; }

            ILayer layer = AppHelper.GetLayer(design, MfgLayerCategory.Connector);

            foreach (IFigure ifig in layer.Figures)
            {
                string id = ifig.UniqueName;

                var connSchm = FindQueries.Schm(design, id);
                if (connSchm == null) { continue; }
                if (connSchm.AttachSegmentSchmIds.Count() != 2) { continue; }

                int cnt = 0; //SegmentSchem 의 하위 요소로 커넥터가 2개인지 체크.
                foreach (KeyValuePair<string, string> child in connSchm.ChildIds)
                {
                    var childConnectorSchm = FindQueries.Schm(design, child.Key);
                    if (childConnectorSchm == null) { continue; }

                    var childEntity = design.CDocument.EntityMgr.Entities[childConnectorSchm.Id] as EntityPack;
                    if (childEntity == null) { continue; }
                    if (childEntity.Type != (int)SchmElementType.Connector) { continue; }

                    cnt++;
                }

                if (cnt == 2) resultList.Add(id);
            }

            return resultList;
        }


        /// <summary>
        /// node 에 해당하는 연결삼각형이 끝 노드(Segemnt와 연결되어있는 스키매틱 연결삼각형) 인지
        /// </summary>
        /// <returns></returns>
        static List<string> GetEndNodeIds(ICircuitDesign design, List<string> nodeIds)
        {
            var resultList = new List<string>();
            if (design == null) { return resultList; }
            if (nodeIds == null) { return resultList; }

            foreach (string id in nodeIds)
            {
                var connSchm = FindQueries.Schm(design, id);
                if (connSchm == null) { continue; }

                //Segment와 연결된 연결삼각형이 connSchem 하나면서
                if (connSchm.AttachSegmentSchmIds.Count() == 1)
                    resultList.Add(id);
            }

            return resultList;
        }


        /// <summary>
        /// Wraps the list overload for one id, so it is true exactly when that node passes the
        /// inline test.
        /// </summary>
        static bool isInlineNode(ICircuitDesign design, string nodeId)
        {
            List<string> ret = GetInlineNodeIds(design, new List<string> { nodeId });
            if (ret.Count == 1) return true;

            return false;
        }

        /// <summary>
        /// Wraps GetEndNodeIds for one id, so it is true exactly when the node touches one segment.
        /// </summary>
        static bool isEndNode(ICircuitDesign design, string nodeId)
        {
            List<string> ret = GetEndNodeIds(design, new List<string> { nodeId });
            if (ret.Count == 1) return true;

            return false;
        }

        #endregion

        #region TEST

        // 선정된 wire 와 연결된 모든 wire 에 대해 최적경로 비교 및 표출
        public static void TEST(ICircuitDesign design, string wireName)
        {
            // wires
            List<string> connectedWires = GetLinkedWireNames_Topology(design, wireName).Keys.ToList();
            string strBefore = "연결된 회로 목록:";
            foreach (string wire in connectedWires)
            {
                strBefore += " " + wire;
            }

            Dictionary<string, List<string>> linkedNodeIds = new Dictionary<string, List<string>>();
            Dictionary<string, List<string>> linkedSegmentIds = new Dictionary<string, List<string>>();
            foreach (string wire in connectedWires)
            {
                List<string> nodeIds = new List<string>();
                List<SchmConn> nodes = MFGHelper.GetNodeSchmByWireName(design, wire, ref nodeIds);
                // Wires whose endpoint lookup does not give exactly two nodes add no nodes or
                // segments to the group.
                if (nodes.Count() != 2) continue;

                Pair<List<string>, List<string>> pair = FindQueries.RouteNodeAndSegment(design, nodes[0], nodes[1]);

                if (!linkedNodeIds.ContainsKey(wire)) linkedNodeIds.Add(wire, pair.FirstItem);
                if (!linkedSegmentIds.ContainsKey(wire)) linkedSegmentIds.Add(wire, pair.SecondItem);
            }

            List<string> nId = linkedNodeIds.SelectMany(d => d.Value).ToList();
            List<string> sId = linkedSegmentIds.SelectMany(d => d.Value).ToList();

            nId = nId.Distinct().ToList();
            sId = sId.Distinct().ToList();

            // A node counts as a group end when exactly one glue element on it touches a segment
            // used by the group. For example, a node glued to S1 and S9 where only S1 is in the
            // group has a count of 1, so it is an end. The count is per glue element, not per
            // distinct segment.
            List<string> endNodes = new List<string>();
            foreach (string nodeId in nId)
            {
                var connSchm = FindQueries.Schm(design, nodeId);
                int cnt = 0;
                foreach (GluePoint gluePoint in connSchm.GluePoints)
                {
                    foreach (GlueElement glue in gluePoint.Glueiers)
                    {
                        if (sId.Contains(glue.SchemSegmentId)) cnt++;
                    }
                }

                if (cnt == 1) endNodes.Add(nodeId);
            }

            sId = sId.Distinct().ToList();
            // beforePathLen measures the distinct segments of the current routes; afterPathLen
            // measures the path DFSRoute finds connecting the end nodes.
            double beforePathLen = DFSRoute.GetLenth(design, sId);

            Pair<List<string>, List<string>> minimumPath = DFSRoute.FindPath_Single(design, endNodes);
            double afterPathLen = DFSRoute.GetLenth(design, minimumPath.SecondItem);


            ILayer layer = AppHelper.GetLayer(design, MfgLayerCategory.Segment);
            List<IFigure> wirePath = new List<IFigure>();
            foreach (string segId in minimumPath.SecondItem)
            {
                wirePath.Add(layer.FindFigure(segId));
            }

            design.Presentor.SelectionService.ClearAllSelections();
            design.Presentor.SelectionService.Selects(wirePath);
            XtraMessageBox.Show(strBefore + "\r\n" + beforePathLen.ToString() + " → " + afterPathLen.ToString());

            return;
        }

        /// <summary>
        /// Scans every wire in the wire grid and analyses each linked group once. For each group it
        /// compares the current routed length with a DFSRoute shortest path, and records an
        /// OptimalPathData entry only when the shortest path is strictly shorter. A progress form
        /// shows count and elapsed time while it runs.
        /// </summary>
        public static List<OptimalPathData> BestPathReport(ICircuitDesign design)
        {
            Cursor.Current = Cursors.WaitCursor;
            List<OptimalPathData> returnData = new List<OptimalPathData>();

            // The "as" cast gives null unless the grid's DataSource is an IList<WireDataGrid>, so
            // the grid must already be bound that way.
            IList<WireDataGrid> wList = MFGGuiHelper.Tree_GC_Wire.DataSource as IList<WireDataGrid>;

            Dictionary<string, string> completeMap = new Dictionary<string, string>();

            // 시간 측정
            Stopwatch sw = new Stopwatch();
            sw.Start();

            FrmMFGProgress progressForm = new FrmMFGProgress();
            progressForm.labelControl1.Text = "Wire analysis...";
            progressForm.labelControl2.Text = "0 / " + wList.Count().ToString();
            progressForm.progressBarControl1.EditValue = 0;
            progressForm.labelControl1.Refresh();
            progressForm.progressBarControl1.Refresh();
            progressForm.labelControl2.Refresh();
            progressForm.progressBarControl1.Properties.Step = 1;
            progressForm.progressBarControl1.Properties.Minimum = 0;
            // The maximum equals the wire count and the bar steps at the top of each iteration, so
            // it reaches the end even when wires are skipped.
            progressForm.progressBarControl1.Properties.Maximum = wList.Count();
            progressForm.Show();


            int count = 0;
            foreach (WireDataGrid wData in wList)
            {
                count++;
                progressForm.progressBarControl1.PerformStep();
                progressForm.labelControl2.Text = count.ToString() + " / " + wList.Count().ToString();
                // Formats elapsed time as hh:mm:ss.cc; for example, 1 minute 5.437 seconds shows
                // "00:01:05.43 sec".
                progressForm.labelControl3.Text = string.Format("{0:00}:{1:00}:{2:00}.{3:00}", sw.Elapsed.Hours, sw.Elapsed.Minutes, sw.Elapsed.Seconds, sw.Elapsed.Milliseconds / 10) + " sec";
                progressForm.Update();

                if (string.IsNullOrEmpty(wData.Len)) continue;
                // completeMap holds every wire already placed in a group, so each group is
                // analysed once, starting from its first wire in grid order.
                if (completeMap.ContainsKey(wData.Name)) continue;

                // wires
                List<string> connectedWires = GetLinkedWireNames_Topology(design, wData.Name).Keys.ToList();
                foreach (string wire in connectedWires)
                    if (!completeMap.ContainsKey(wire)) completeMap.Add(wire, "");
                // The wires are marked complete before this check, so single-wire groups are
                // skipped and never revisited.
                if (connectedWires.Count == 1) continue;



                Dictionary<string, List<string>> linkedNodeIds = new Dictionary<string, List<string>>();
                Dictionary<string, List<string>> linkedSegmentIds = new Dictionary<string, List<string>>();
                foreach (string wire in connectedWires)
                {
                    List<string> nodeIds = new List<string>();
                    List<SchmConn> nodes = MFGHelper.GetNodeSchmByWireName(design, wire, ref nodeIds);
                    if (nodes.Count() != 2) continue;

                    Pair<List<string>, List<string>> pair = FindQueries.RouteNodeAndSegment(design, nodes[0], nodes[1]);

                    if (!linkedNodeIds.ContainsKey(wire)) linkedNodeIds.Add(wire, pair.FirstItem);
                    if (!linkedSegmentIds.ContainsKey(wire)) linkedSegmentIds.Add(wire, pair.SecondItem);
                }

                List<string> nId = linkedNodeIds.SelectMany(d => d.Value).ToList();
                List<string> sId = linkedSegmentIds.SelectMany(d => d.Value).ToList();

                nId = nId.Distinct().ToList();
                sId = sId.Distinct().ToList();

                List<string> endNodes = new List<string>();
                foreach (string nodeId in nId)
                {
                    var connSchm = FindQueries.Schm(design, nodeId);
                    int cnt = 0;
                    foreach (GluePoint gluePoint in connSchm.GluePoints)
                    {
                        foreach (GlueElement glue in gluePoint.Glueiers)
                        {
                            if (sId.Contains(glue.SchemSegmentId)) cnt++;
                        }
                    }

                    if (cnt == 1) endNodes.Add(nodeId);
                }

                Pair<List<string>, List<string>> minimumPath = DFSRoute.FindPath_Single(design, endNodes);

                double beforePathLen = DFSRoute.GetLenth(design, sId);
                double afterPathLen = DFSRoute.GetLenth(design, minimumPath.SecondItem);

                // Equal lengths are not recorded; only a strict saving is reported.
                if (beforePathLen > afterPathLen)
                {
                    // Log 데이터 추가.
                    OptimalPathData data = new OptimalPathData();
                    data.basePathSegIds = sId;
                    data.shortPathSegIds = minimumPath.SecondItem;
                    data.endNodeIds = endNodes;
                    data.basePathLen = DFSRoute.GetLenth(design, sId);
                    // Inline nodes are counted on the current route's node set and, separately, on
                    // the nodes of the shortest path, for comparison.
                    data.baseInlineNodeIds = GetInlineNodeIds(design, nId);

                    data.shortPathLen = DFSRoute.GetLenth(design, minimumPath.SecondItem);
                    data.shortInlineNodeIds = GetInlineNodeIds(design, minimumPath.FirstItem);

                    foreach (string wire in connectedWires)
                    {
                        // For each wire, an as-is row copies its current item, ends, pins and
                        // length; the to-be row keeps only the wire name and leaves the other
                        // fields blank.
                        MFGWireData wireData = MFGHelper.GetMfgWireDataByWireName(design, wire);
                        CompareWireData comp = new CompareWireData();

                        comp.ITEM = wireData.Item;
                        comp.WIRE = wire;
                        comp.FROM_CONNECTOR = wireData.FROM_CONNECTOR;
                        comp.PIN_ID1 = wireData.PIN_ID1;
                        comp.TO_CONNECTOR = wireData.TO_CONNECTOR;
                        comp.PIN_ID2 = wireData.PIN_ID2;
                        comp.LEN = wireData.Len;
                        comp.WEIGHT = "";
                        comp.COST = "";

                        data.asisWireData.Add(comp);

                        comp = new CompareWireData();

                        comp.ITEM = "";
                        comp.WIRE = wire;
                        comp.FROM_CONNECTOR = "";
                        comp.PIN_ID1 = "";
                        comp.TO_CONNECTOR = "";
                        comp.PIN_ID2 = comp.PIN_ID2;
                        comp.LEN = "";
                        comp.WEIGHT = "";
                        comp.COST = "";

                        data.tobeWireData.Add(comp);
                    }


                    returnData.Add(data);
                }
            }

            sw.Stop();
            sw = null;

            progressForm.Close();

            Cursor.Current = Cursors.Default;
            return returnData;
        }
        #endregion


        #region String2List, List2String
        /// <summary>
        /// Sorts the caller's list in place before joining, then skips null or empty entries. For
        /// example, ["b", "", "a"] becomes "a b", and the list itself is left sorted.
        /// </summary>
        public static string ListToString(List<string> list, string middleChar = " ")
        {
            list.Sort();
            string str = string.Empty;
            foreach (string s in list)
            {
                if (string.IsNullOrEmpty(s)) continue;

                if (string.IsNullOrEmpty(str)) str = s;
                else str = str + middleChar + s;
            }

            return str;
        }

        public static List<string> StringToList(string str, string middleChar = " ")
        {
            // Empty pieces are dropped, so "a  b" gives ["a", "b"]; this reverses ListToString as
            // long as no name contains the separator.
            return str.Split(new string[] { middleChar }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }
        #endregion


        #region Topology 분석
        /// <summary>
        /// Groups all wires by Item, then computes per item a bundle length from the item's path
        /// figures, plus wire length, cost and weight. It also counts general and special wires,
        /// end and inline connectors, joint, earth and general terminals, and connector cost and
        /// weight. Cost is the sum of the connector, wire and terminal parts.
        /// </summary>
        public static Dictionary<string, TopologyItemData> GetItemAnalysisData(ICircuitDesign design)
        {
            Cursor.Current = Cursors.WaitCursor;

            IEnumerable<MFGWireData> wires = ReportQueries.FindWireList<MFGWireData>(design);
            Dictionary<string, TopologyItemData> resultMap = new Dictionary<string, TopologyItemData>();
            Dictionary<string, List<MFGWireData>> itemMap = new Dictionary<string, List<MFGWireData>>();

            foreach (MFGWireData data in wires)
            {
                MFGWireData wireData = data;
                // The first wire of each item creates both the wire list and the result entry, so
                // resultMap and itemMap always have the same keys.
                if (itemMap.ContainsKey(wireData.Item)) // 특정 아이템에 대한 와이어별 분석
                {
                    
                    itemMap[wireData.Item].Add(wireData);
                }
                else
                {
                    itemMap.Add(wireData.Item, new List<MFGWireData> { wireData });
                    resultMap.Add(wireData.Item, new TopologyItemData { Item = wireData.Item });
                }

            }

            foreach (KeyValuePair<string, List<MFGWireData>> kv in itemMap)
            {
                TopologyItemData topoData = resultMap[kv.Key];

                List<IFigure> figs = MFGHelper.GetItemPath(design, kv.Key);
                // BundleLen comes from the item's routed figures and is independent of the
                // individual wire lengths summed below.
                topoData.BundleLen = DFSRoute.GetLenth(design, figs);

                List<string> conns = new List<string>();
                foreach(MFGWireData data in kv.Value)
                {
                    MFGWireData wireData = data;
                    // Wires without a length are left out of every tally, including the set of
                    // connectors examined.
                    if (string.IsNullOrEmpty(wireData.Len)) continue;

                    if (!conns.Contains(wireData.FROM_CONNECTOR)) conns.Add(wireData.FROM_CONNECTOR);
                    if (!conns.Contains(wireData.TO_CONNECTOR)) conns.Add(wireData.TO_CONNECTOR);

                    double ln = MFGHelper.StringToDouble(wireData.Len);
                    double wg = MFGHelper.GetWireWeight(wireData);
                    double cs = MFGHelper.GetWireCost(wireData.MAT, wireData.SQUA, wireData.COL);

                    topoData.Wire_Len += ln;
                    // Length is scaled by 0.001 before applying unit cost and weight. For example,
                    // Len "1500" at cost 2.0 adds 1500 × 0.001 × 2.0 = 3.0.
                    topoData.Wire_Cost += ln*0.001 * cs;
                    topoData.Wire_Weight += ln * 0.001 * wg;

                    // A wire with an empty Pair field counts as general; any Pair value makes it
                    // special.
                    if (string.IsNullOrEmpty(wireData.Pair))
                        topoData.Wire_General += 1;
                    else
                        topoData.Wire_Special += 1;
                }

                foreach(string s in conns)
                {
                    // A joint connector adds one joint terminal and is excluded from the
                    // connector, terminal, cost and weight tallies below.
                    if (MFGHelper.IsJointWireByConnName(design, s))
                    {
                        topoData.Tml_Joint += 1;
                        continue;
                    }

                    SchmConn schm = MFGHelper.GetConnectorSchmByConnectorName(design, s);
                    if (schm == null) continue;

                    var ep = design.CDocument.EntityMgr.Entities[schm.Id] as EntityPack;
                    if (ep == null) continue;
                   
                    // The classification is made on the connector's parent node. A node touching
                    // one segment is an end, a node passing the inline test is inline, and
                    // anything else is also counted as an end.
                    if(isEndNode(design, schm.ParentId)) // 인라인 커넥터인지 엔드노드인지
                    {
                        topoData.Conn_End += 1;
                    }
                    else if(isInlineNode(design, schm.ParentId))
                    {
                        topoData.Conn_Inline += 1;
                    }else
                    {
                        topoData.Conn_End += 1;
                    }

                    List<ConnectorDetailGrid> pins = MFGHelper.LogicReportToConnectorDetailGrid(design, s);
                    // Counts distinct pins that carry a length; for example, rows on pins 1, 1 and
                    // 2 give 2 terminals. The per-pin tallies are kept, but only the number of
                    // distinct pins is used.
                    Dictionary<string, int> termnials = new Dictionary<string, int>();
                    foreach (ConnectorDetailGrid conDetail in pins)
                    {
                        if (string.IsNullOrEmpty(conDetail.Len)) continue;
                        if (!termnials.ContainsKey(conDetail.Pin))
                            termnials.Add(conDetail.Pin, 1);
                        else
                            termnials[conDetail.Pin] += 1;
                    }

                    // Earth or not.
                    if(s.ToUpper().Contains("EARTH"))
                    {
                        topoData.Tml_Earth += termnials.Count();
                    }else
                    {
                        topoData.Tml_General += termnials.Count();
                    }


                    
                    MFGConnectorData conData = MFGHelper.GetMFGConnectorDataByLocName(design, s);
                    double cost = MFGHelper.GetConnectorCost(conData);
                    double weight = MFGHelper.GetConnectorWeight(conData);

                    topoData.Conn_Cost += cost;
                    topoData.Conn_Weight += weight;
                    

                }

                // Tml_Cost is not assigned in this method, so its contribution is whatever value
                // TopologyItemData already holds.
                topoData.Cost = topoData.Conn_Cost + topoData.Wire_Cost + topoData.Tml_Cost;

            }

            Cursor.Current = Cursors.Default;
            return resultMap;
        }
        
        #endregion
    }
}
