/*
 * Finds every wire electrically linked to a starting wire or connector in the design's wire list,
 * shows that network on the drawing, and builds length-based analyses of such networks.
 * GetLinkedWireNames_Topology first fills a connector-name-to-schematic map, then a recursive walk
 * follows shared connector pins, two-connector joints on a node, joint main wires and same-item
 * branch wires. The ViewAll methods turn the resulting wire names into highlighted segments,
 * connectors, enlarged single-segment nodes and wire labels, and hand them to a HilightTool. TEST
 * and BestPathReport route each network's wires through the schematic and compare the total
 * segment length with a single path from DFSRoute, while GetItemAnalysisData sums length, cost,
 * weight and terminal counts per item. The static map is shared state read by the joint lookup, so
 * InitSchmMap must run before a walk, which the init flag does by default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Algorithm;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
// using CircuitDesignPackage.Object; (no file declares this namespace)
// using CircuitDesignPackage.Assist; (no file declares this namespace)
// using CircuitDesignPackage.Netlist; (no file declares this namespace)
using CircuitDesignPackage.Schematic;
using WiringSystem.Model;
using WiringSystem.Presentor.Tool;
// using ZenbeNex.Dialog; (no file declares this namespace)
using WiringSystem.Presentor;
// using WiringSystem.Presentor.Command.Assist; (no file declares this namespace)
// using WiringSystem.Presentor.Command; (no file declares this namespace)
// using WiringSystem.Presentor.Logic; (no file declares this namespace)
// using WiringSystem.Presentor.Methods; (no file declares this namespace)
// using WiringSystem.Presentor.ViewData; (no file declares this namespace)
using ZenbeNex;
using Lemonade.Mathmatics;
using ZenbeNex.Controller;
// using ZenbeNex.Definition; (no file declares this namespace)
using CircuitDesignPresentor.Gui.MFG.Component;
using CircuitDesignPresentor.Sub;
using System.Diagnostics;

namespace CircuitDesignPresentor.Helper.MFG
{
    // 토폴로지 관련 헬퍼 클래스
    public static class TopologyHelper
    {
        /// <summary>
        /// Maps a connector name to its schematic connector. InitSchmMap fills it and
        /// GetMatchingInlineConnectorNameByDesign reads it during the recursive walk. Until a build
        /// has run it is empty, so a walk started with init false before any build finds no
        /// joint-partner links.
        /// </summary>
        private static Dictionary<string, SchmConn> _connLocSchmMap = new Dictionary<string, SchmConn>();                        // 커넥터명과 스킴의 매핑

        /// <summary>
        /// Rebuilds the map by scanning every entity and keeping connector entities that have a
        /// schematic connector. Null entries, other entity types and connectors with no schematic
        /// are skipped.
        /// </summary>
        public static void InitSchmMap(ICircuitDesign design)
        {
            // A new dictionary replaces the old one, so names removed from the design since the
            // last build do not linger.
            _connLocSchmMap = new Dictionary<string, SchmConn>();
            foreach (EntityPack ep in design.CDocument.EntityMgr.Entities.Values)
            {
                if (ep == null) continue;
                if (ep.Type != LogicEntityType.Connector) continue;

                var schem = FindQueries.Schm(design, ep.Id);
                if (schem == null) continue;

                lock (_connLocSchmMap)
                {
                    // When two connectors share a name, the first one met in entity order is kept
                    // and later ones are ignored rather than causing a duplicate-key error.
                    if (!_connLocSchmMap.ContainsKey(ep.Name)) _connLocSchmMap.Add(ep.Name, schem);
                }
            }
        }

        /// <summary>
        /// Highlights everything reachable from the named connector. Each wire on the connector is
        /// expanded into its linked network, and the union is drawn as wire paths, connectors,
        /// enlarged single-segment nodes and wire labels before control passes to a HilightTool.
        /// The method returns without doing anything when the connector has no schematic entity or
        /// no figure.
        /// </summary>
        public static void ViewAllConnPath_Topology(ICircuitDesign design, string connName, bool showMsg = false)
        {
            var sketchLayer = AppHelper.GetLayer(design, MfgLayerCategory.Assembly);   // the connector layer 051 ConnectorTool places a connector on
            IFigure baseConn;   // 기준삼을 커넥터
            List<string> nodeIds = new List<string>();

            SchmConn baseConnSchm = MFGHelper.GetConnectorSchmByConnectorName(design, connName, "");                                // 검색하고자하는 Connector 이름으로 Schematic Connector Entity을 찾아서
            if (baseConnSchm == null) return;

            // Connector figures live on the assembly layer, so the base connector's figure is
            // looked up there by its schematic id.
            baseConn = sketchLayer.FindFigure(baseConnSchm.Id);
            if (baseConn == null) return;

            // The wires ending on this connector are the seeds. Each seed's network is merged into
            // resultDic, whose keys act as a set of wire names and whose values are unused.
            List<string> wList = MFGHelper.GetWireNamesByConnName(design, connName);
            Dictionary<string, string> resultDic = new Dictionary<string, string>();

            foreach (var w in wList)
            {
                // init is true, so the connector map is rebuilt once per seed wire. Pair linking
                // is off because usePair keeps its default.
                var subRes = GetLinkedWireNames_Topology(design, w, true, true);
                if (!subRes.ContainsKey(w)) subRes.Add(w, "");
                foreach (var k in subRes.Keys)
                {
                    if (!resultDic.ContainsKey(k)) resultDic.Add(k, "");
                }
            }

            List<IFigure> highlights = new List<IFigure>();

            // 경로상의 와이어, 그룹에 붙어있는 라인 표현
            foreach (var item in resultDic)
            {
                // GetWirePath gives a pair whose FirstItem holds the figures of the wire's route.
                // A null result adds nothing for that wire.
                var resultFig = MFGHelper.GetWirePath(design, item.Key);
                if (resultFig == null) { }
                else
                    highlights.AddRange(resultFig.FirstItem);
            }
            // 연결된 커늑터 표현
            foreach (var item in resultDic)
            {
                // Connector figures at the wire's ends go into the same list, so the selection
                // below covers both the routes and the connectors.
                var connList = MFGHelper.GetConnectorFigureByWireName(design, item.Key);
                if (connList.Count == 0) { }
                else
                    highlights.AddRange(connList);
            }

            // 경로상에 Inline Node or End Node 찾기
            List<string> nids = new List<string>();
            // Only segment figures matter here; connector figures fail the cast and are skipped. A
            // node at either end of a segment is kept only when exactly one segment is attached to
            // it, so nodes with two or more segments are not enlarged. nids holds each id once.
            foreach (var fig in highlights)
            {
                var seg = fig as SegmentFigure;
                if (seg == null) { continue; }

                var tp = MFGHelper.GetStartEndNodeBySegment(design, seg);
                if (tp.FirstItem != null && tp.FirstItem.AttachSegmentSchmIds.Count() == 1)
                {
                    if (!nids.Contains(tp.FirstItem.Id)) nids.Add(tp.FirstItem.Id);
                }

                if (tp.SecondItem != null && tp.SecondItem.AttachSegmentSchmIds.Count() == 1)
                {
                    if (!nids.Contains(tp.SecondItem.Id)) nids.Add(tp.SecondItem.Id);
                }
            }

            // 경로상 Inline Node or End Node 강조 / 가공대상 심볼은 강조표시를 더 크게
            var sketch = AppHelper.GetLayer(design, MfgLayerCategory.Node);   // the node layer NodeWithSegmentCreator draws the nodes on
            // The node layer's figure count picks how much each kept node is enlarged, so markers
            // stay visible on larger drawings. For example, 250 figures falls in the 200 to 299
            // band and gives scale 15, fewer than 100 keeps 5, and 400 or more gives 30.
            var totalSketchCnt = sketch.Figures.Count();

            List<IFigure> nodeHilights = new List<IFigure>();
            double scale = 5;

            if (100 <= totalSketchCnt && totalSketchCnt < 200) scale = 10;
            else if (200 <= totalSketchCnt && totalSketchCnt < 300) scale = 15;
            else if (300 <= totalSketchCnt && totalSketchCnt < 400) scale = 20;
            else if (400 <= totalSketchCnt) scale = 30;
            foreach (var nid in nids)
            {
                var nf = sketch.FindFigure(nid);
                if (nf == null) { continue; }
                // Scaling is about the centre of the node's fit box, so the enlarged circle stays
                // over the node. The result is recoloured lime and kept in its own list, apart
                // from the main highlights.
                var nfFigure = nf.ScaleAt(scale, new PointD(nf.FitBox.CenterX, nf.FitBox.CenterY)) as FillCircleFigure;
                nfFigure.FillColor = System.Drawing.Color.Lime;
                nfFigure.StrokeColor = System.Drawing.Color.Lime;
                nodeHilights.Add(nfFigure);
            }

            // Labels for every wire in the network are fetched by name and passed to the tool
            // along with the other highlight sets.
            var wireTexts = MFGHelper.GetCircuitTextFigureByWireNames(design, resultDic.Keys.ToList());

            // The previous selection is cleared first, so only this network stays selected.
            design.Presentor.SelectionService.ClearAllSelections();
            design.Presentor.SelectionService.Selects(highlights);

            // The base connector is appended after Selects, so it reaches HilightTool for display
            // but is not part of the selection.
            highlights.Add(baseConn);
            // Assigning the presenter's Controller makes this HilightTool the active tool, holding
            // the four highlight sets and the connector name.
            design.Presentor.Controller = new HilightTool(design, highlights, nodeHilights, wireTexts, connName, true);
            if (showMsg) XtraMessageBox.Show("Connector Connection: " + connName);
        }

        /// <summary>
        /// Follows the same flow as the name-based overload. Here the base connector and its seed
        /// wires are found from a joint EntityPack, and the entity's name is used for the tool and
        /// the message.
        /// </summary>
        public static void ViewAllConnPath_Topology(ICircuitDesign design, EntityPack ep, bool showMsg = false)
        {
            var sketchLayer = AppHelper.GetLayer(design, MfgLayerCategory.Assembly);   // the connector layer 051 ConnectorTool places a connector on
            IFigure baseConn;   // 기준삼을 커넥터
            List<string> nodeIds = new List<string>();
            
            SchmConn baseConnSchm = MFGHelper.GetConnectorSchmByJointEp(design, ep, "");                                // Joint EntityPack으로 Schematic Connector Entity을 찾아서
            if (baseConnSchm == null) return;

            baseConn = sketchLayer.FindFigure(baseConnSchm.Id);
            if (baseConn == null) return;

            List<string> wList = MFGHelper.GetWireNamesByJointEp(design, ep);
            
            Dictionary<string, string> resultDic = new Dictionary<string, string>();

            foreach (var w in wList)
            {
                // Only waitCursor is passed, so init keeps its default of true and the connector
                // map is rebuilt for each seed wire, as in the other overload.
                var subRes = GetLinkedWireNames_Topology(design, w, true);
                if (!subRes.ContainsKey(w)) subRes.Add(w, "");
                foreach (var k in subRes.Keys)
                {
                    if (!resultDic.ContainsKey(k)) resultDic.Add(k, "");
                }
            }

            List<IFigure> highlights = new List<IFigure>();

            // 경로상의 와이어, 그룹에 붙어있는 라인 표현
            foreach (var item in resultDic)
            {
                var resultFig = MFGHelper.GetWirePath(design, item.Key);
                if (resultFig == null) { }
                else
                    highlights.AddRange(resultFig.FirstItem);
            }
            // 연결된 커늑터 표현
            foreach (var item in resultDic)
            {
                var connList = MFGHelper.GetConnectorFigureByWireName(design, item.Key);
                if (connList.Count == 0) { }
                else
                    highlights.AddRange(connList);
            }

            // 경로상에 Inline Node or End Node 찾기
            List<string> nids = new List<string>();
            foreach (var fig in highlights)
            {
                var seg = fig as SegmentFigure;
                if (seg == null) { continue; }

                var tp = MFGHelper.GetStartEndNodeBySegment(design, seg);
                if (tp.FirstItem != null && tp.FirstItem.AttachSegmentSchmIds.Count() == 1)
                {
                    if (!nids.Contains(tp.FirstItem.Id)) nids.Add(tp.FirstItem.Id);
                }

                if (tp.SecondItem != null && tp.SecondItem.AttachSegmentSchmIds.Count() == 1)
                {
                    if (!nids.Contains(tp.SecondItem.Id)) nids.Add(tp.SecondItem.Id);
                }
            }

            // 경로상 Inline Node or End Node 강조 / 가공대상 심볼은 강조표시를 더 크게
            var sketch = AppHelper.GetLayer(design, MfgLayerCategory.Node);   // the node layer NodeWithSegmentCreator draws the nodes on
            // Uses the same size bands as the other overloads: 100 to 199 figures gives scale 10,
            // and 300 to 399 gives 20.
            var totalSketchCnt = sketch.Figures.Count();

            List<IFigure> nodeHilights = new List<IFigure>();
            double scale = 5;

            if (100 <= totalSketchCnt && totalSketchCnt < 200) scale = 10;
            else if (200 <= totalSketchCnt && totalSketchCnt < 300) scale = 15;
            else if (300 <= totalSketchCnt && totalSketchCnt < 400) scale = 20;
            else if (400 <= totalSketchCnt) scale = 30;
            foreach (var nid in nids)
            {
                var nf = sketch.FindFigure(nid);
                if (nf == null) { continue; }
                var nfFigure = nf.ScaleAt(scale, new PointD(nf.FitBox.CenterX, nf.FitBox.CenterY)) as FillCircleFigure;
                nfFigure.FillColor = System.Drawing.Color.Lime;
                nfFigure.StrokeColor = System.Drawing.Color.Lime;
                nodeHilights.Add(nfFigure);
            }

            var wireTexts = MFGHelper.GetCircuitTextFigureByWireNames(design, resultDic.Keys.ToList());

            design.Presentor.SelectionService.ClearAllSelections();
            design.Presentor.SelectionService.Selects(highlights);

            // As in the other overload, this is added only after selection, so the base connector
            // is displayed by the tool but left unselected.
            highlights.Add(baseConn);
            design.Presentor.Controller = new HilightTool(design, highlights, nodeHilights, wireTexts, ep.Name, true);
            if (showMsg) XtraMessageBox.Show("Connector Connection: " + ep.Name);
        }

        /// <summary>
        /// Highlights the network of a single wire, using the same path, connector, end-node and
        /// label steps as the connector overloads but with no base connector. The space-separated
        /// list of network wire names goes to the tool and to the optional message.
        /// </summary>
        public static void ViewAllWirePath_Topology(ICircuitDesign design, string wire, bool showMsg = false)
        {
            // init true rebuilds the connector map before the walk. Pair linking stays off because
            // usePair is not passed.
            var resultDic = GetLinkedWireNames_Topology(design, wire, true, true);
            if (!resultDic.ContainsKey(wire)) resultDic.Add(wire, "");
            // 하이라이트 처리
            List<IFigure> highlights = new List<IFigure>();

            // 경로상의 와이어, 그룹에 붙어있는 라인 표현
            foreach (var item in resultDic)
            {
                var resultFig = MFGHelper.GetWirePath(design, item.Key);
                if (resultFig == null) { }
                else
                    highlights.AddRange(resultFig.FirstItem);
            }
            // 연결된 커늑터 표현
            foreach (var item in resultDic)
            {
                var connList = MFGHelper.GetConnectorFigureByWireName(design, item.Key);
                if (connList.Count == 0) { }
                else
                    highlights.AddRange(connList);
            }

            // 경로상에 Inline Node or End Node 찾기
            List<string> nids = new List<string>();
            foreach (var fig in highlights)
            {
                var seg = fig as SegmentFigure;
                if (seg == null) { continue; }

                var tp = MFGHelper.GetStartEndNodeBySegment(design, seg);
                if (tp.FirstItem != null && tp.FirstItem.AttachSegmentSchmIds.Count() == 1)
                {
                    if (!nids.Contains(tp.FirstItem.Id)) nids.Add(tp.FirstItem.Id);
                }

                if (tp.SecondItem != null && tp.SecondItem.AttachSegmentSchmIds.Count() == 1)
                {
                    if (!nids.Contains(tp.SecondItem.Id)) nids.Add(tp.SecondItem.Id);
                }
            }

            // 경로상 Inline Node or End Node 강조 / 가공대상 심볼은 강조표시를 더 크게
            var sketch = AppHelper.GetLayer(design, MfgLayerCategory.Node);   // the node layer NodeWithSegmentCreator draws the nodes on
            // Scale follows the node layer's size; for example, 120 figures gives 10 and 450 gives
            // 30.
            var totalSketchCnt = sketch.Figures.Count();

            List<IFigure> nodeHilights = new List<IFigure>();
            double scale = 5;

            if (100 <= totalSketchCnt && totalSketchCnt < 200) scale = 10;
            else if (200 <= totalSketchCnt && totalSketchCnt < 300) scale = 15;
            else if (300 <= totalSketchCnt && totalSketchCnt < 400) scale = 20;
            else if (400 <= totalSketchCnt) scale = 30;
            foreach (var nid in nids)
            {
                var nf = sketch.FindFigure(nid);
                if (nf == null) { continue; }
                var nfFigure = nf.ScaleAt(scale, new PointD(nf.FitBox.CenterX, nf.FitBox.CenterY)) as FillCircleFigure;
                nfFigure.FillColor = System.Drawing.Color.Lime;
                nfFigure.StrokeColor = System.Drawing.Color.Lime;
                nodeHilights.Add(nfFigure);
            }

            var wireTexts = MFGHelper.GetCircuitTextFigureByWireNames(design, resultDic.Keys.ToList());
            // Each name is preceded by a space, so the text starts with one; wires W1 and W2 give
            // ' W1 W2'.
            string wireList = "";
            foreach (var dummy in resultDic)
            {
                wireList = wireList + " " + dummy.Key;
            }

            design.Presentor.SelectionService.ClearAllSelections();
            design.Presentor.SelectionService.Selects(highlights);
            design.Presentor.Controller = new HilightTool(design, highlights, nodeHilights, wireTexts, wireList, true);
            if (showMsg) XtraMessageBox.Show("Wire Connection: " + wireList);
        }


        // 해당와이어에 연결된 주변 와이어 검색
        public static Dictionary<string, string> GetLinkedWireNames_Topology(ICircuitDesign design, string wire,
                                                                            bool waitCursor = true, bool init = true, bool usePair = false)
        {
            // Returns the set of wire names linked to wire, always including wire itself, even
            // when it is missing from the wire list. With init true the connector map is rebuilt
            // first; with init false the map from an earlier build is used. With waitCursor, the
            // wait cursor is shown during the walk and the default cursor is restored afterwards.
            if (waitCursor) Cursor.Current = Cursors.WaitCursor;   
            Dictionary<string, string> result = new Dictionary<string, string>();   // 와이어명, 없음
            if (init) InitSchmMap(design);
            // The whole wire list is fetched once and passed down the recursion, so every level
            // searches the same in-memory list.
            var wList = ReportQueries.FindWireList<MFGWireData>(design);
            GetLinkedWireNames_Topology_Reculsive(ref result, design, wList, wire, usePair);
            // A wire missing from the list ends the walk at once, and this line still gives it a
            // one-entry result. BestPathReport reads a count of one as a wire that forms no
            // circuit.
            if (!result.ContainsKey(wire)) result.Add(wire, "");
            
            if (waitCursor) Cursor.Current = Cursors.Default;
            return result;
        }

        // 재귀호출로 연결된 와이어 검색 (주요 비지니스 로직)
        private static void GetLinkedWireNames_Topology_Reculsive(ref Dictionary<string, string> result, ICircuitDesign design, IEnumerable<MFGWireData> wList, string wireName, bool usePair = false)
        {
            // Searches the list by WIRE name. An unknown name returns without adding anything,
            // which also ends that branch of the walk.
            var w = GetWireData(wList, wireName);
            if (w == null) return;

            // PAIR TERM 와이어 검색
            if (usePair && !string.IsNullOrEmpty(w.Pair))
            {
                // With usePair, every wire that shares this wire's non-empty Pair value joins the
                // network. Recursive calls leave usePair out, so pairs are followed only from the
                // starting wire.
                var findPairs = from x in wList where x.Pair == w.Pair select x.WIRE;
                foreach (var pw in findPairs)
                {
                    if (result.ContainsKey(pw)) continue;
                    result.Add(pw, "");
                    GetLinkedWireNames_Topology_Reculsive(ref result, design, wList, pw);
                }
            }

            // FROM 터미널로 연결된 와이어 검색
            var connectInfoFrom = GetWireNamesByLocNameAndPin(wList, w.FROM_CONNECTOR, w.PIN_ID1);
            // Links wires that land on the same connector and pin as this wire's FROM end. The
            // current wire matches its own end, so it enters result here. Because of the
            // ContainsKey check before each Add, a wire already in result is not expanded again,
            // which ends the recursion on loops.
            foreach (var wn in connectInfoFrom)
            {
                if (result.ContainsKey(wn)) continue;
                result.Add(wn, "");
                GetLinkedWireNames_Topology_Reculsive(ref result, design, wList, wn);
            }

            // TO 터미널로 연결된 와이어 검색
            var connectInfoTo = GetWireNamesByLocNameAndPin(wList, w.TO_CONNECTOR, w.PIN_ID2);
            foreach (var wn in connectInfoTo)
            {
                if (result.ContainsKey(wn)) continue;
                result.Add(wn, "");
                GetLinkedWireNames_Topology_Reculsive(ref result, design, wList, wn);
            }

            // FROM 터미널의 조인된 터미널로 연결된 와이어 검색
            var fromInlineConnName = GetMatchingInlineConnectorNameByDesign(design, w.FROM_CONNECTOR);
            // The FROM connector may sit on a node that holds exactly two connectors; if so, the
            // other connector is searched with the same PIN_ID1. For example, with the FROM end on
            // connector A pin 3 and A and B sharing such a node, the wires on B pin 3 are added. A
            // null name means there is no partner.
            if (!string.IsNullOrEmpty(fromInlineConnName))
            {
                var connectInfoFromJoint = GetWireNamesByLocNameAndPin(wList, fromInlineConnName, w.PIN_ID1);
                foreach (var wn in connectInfoFromJoint)
                {
                    if (result.ContainsKey(wn)) continue;
                    result.Add(wn, "");
                    GetLinkedWireNames_Topology_Reculsive(ref result, design, wList, wn);
                }
            }

            // TO 터미널의 조인된 터미널로 연결된 와이어 검색
            var toInlineConnName = GetMatchingInlineConnectorNameByDesign(design, w.TO_CONNECTOR);
            // Does the same partner lookup for the TO end, matching on PIN_ID2.
            if (!string.IsNullOrEmpty(toInlineConnName))
            {
                var connectInfoToJoint = GetWireNamesByLocNameAndPin(wList, toInlineConnName, w.PIN_ID2);
                foreach (var wn in connectInfoToJoint)
                {
                    if (result.ContainsKey(wn)) continue;
                    result.Add(wn, "");
                    GetLinkedWireNames_Topology_Reculsive(ref result, design, wList, wn);
                }
            }

            // 조인된 와이어 검색 / 조인 시리즈의 메인이 되는 와이어 ex) Frame@Joint_00_35


            var jointMainWire = MFGHelper.GetJointMainWireByWireName(design, wList, wireName);
            // The joint main wire is followed only when the helper returns a name that also exists
            // in the wire list, so a name with no wire data cannot enter result.
            if (!string.IsNullOrEmpty(jointMainWire) && GetWireData(wList, jointMainWire) != null)
            {
                if (!result.ContainsKey(jointMainWire))
                {
                    result.Add(jointMainWire, "");
                    GetLinkedWireNames_Topology_Reculsive(ref result, design, wList, jointMainWire);
                }
            }

            // meterial_cond 같은 아아템에 대해서 meterial 이 같은 건 찾아서 리스트에 넣어주기 
            var itmeWires = GetBranchWires(wList, w.Item, w.WIRE);
            // Wires of the same Item whose end connector names point back to this wire are added
            // as branches and expanded in turn.
            foreach (var bow in itmeWires)
            {
                if (!result.ContainsKey(bow))
                {
                    result.Add(bow, "");
                    GetLinkedWireNames_Topology_Reculsive(ref result, design, wList, bow);
                }
            }
        }

        /// <summary>
        /// Collects wires that share item with mainWire, are not mainWire itself, and have an end
        /// connector that matches mainWire under JointCheck and is a key of
        /// MFGHelper.JointConnectorMap. A wire that matches at both ends is listed once. For
        /// example, with mainWire W10, a same-item wire whose FROM_CONNECTOR is W10_2 is kept when
        /// W10_2 is in the map.
        /// </summary>
        private static List<string> GetBranchWires(IEnumerable<MFGWireData> list, string item, string mainWire)
        {
            List<string> res = new List<string>(); // WIRE 리스트 리턴

            foreach (var w in list)
            {
                if (w.Item != item) continue;
                // 메인 와이어와 같은건 패스
                if (w.WIRE == mainWire) continue;
                if (JointCheck(w.FROM_CONNECTOR,mainWire))
                    if (MFGHelper.JointConnectorMap.ContainsKey(w.FROM_CONNECTOR))
                        if (!res.Contains(w.WIRE)) res.Add(w.WIRE);
                if (JointCheck(w.TO_CONNECTOR,mainWire))
                    if (MFGHelper.JointConnectorMap.ContainsKey(w.TO_CONNECTOR))
                        if (!res.Contains(w.WIRE)) res.Add(w.WIRE);
            }

            return res;
        }

        /// <summary>
        /// Returns true when conn equals wire, or when the part of conn before its first underscore
        /// equals wire. For example, W10_2 gives W10, and W10 with no underscore is compared whole.
        /// For _X the cut would leave an empty string, so the full _X is compared instead.
        /// </summary>
        private static bool JointCheck(string conn, string wire)
        {
            if (conn == wire) return true;
            string jointWireName = conn;
            if (conn.Contains('_'))
                jointWireName = conn.Remove(conn.IndexOf('_'));
            if (jointWireName.Length == 0) jointWireName = conn;
            if (jointWireName == wire) return true;
            return false;
        }

        /// <summary>
        /// Returns the first record whose WIRE equals wireName, or null. With duplicate names,
        /// later records are never reached.
        /// </summary>
        private static MFGWireData GetWireData(IEnumerable<MFGWireData> list, string wireName)
        {
            foreach (var item in list)
            {
                if (item.WIRE == wireName) return item;
            }
            return null;
        }

        /// <summary>
        /// Finds the partner connector of locName on a shared node. locName must be in the map, its
        /// parent node must have at least two attached segments, and the parent must hold exactly
        /// two connector children. The name of the child that is not locName's connector is
        /// returned, and any failed condition returns null.
        /// </summary>
        private static string GetMatchingInlineConnectorNameByDesign(ICircuitDesign design, string locName, string opt = "")
        {
            if (!_connLocSchmMap.ContainsKey(locName)) return null;

            SchmConn connSchm = _connLocSchmMap[locName];
            if (connSchm == null) return null;

            SchmConn parentSchm = FindQueries.Schm(design, connSchm.ParentId);
            if (parentSchm == null) return null;

            if (parentSchm.AttachSegmentSchmIds.Count() < 2) return null;

            EntityPack dst = null;
            int pinCnt = 0;
            // Counts the parent's connector children while remembering the last one whose id
            // differs from locName's connector. With children A (locName) and B, pinCnt ends at 2
            // and dst is B; with three connectors pinCnt is 3 and null is returned.
            foreach (var t in parentSchm.ChildIds)
            {
                SchmConn t1 = FindQueries.Schm(design, t.Key);
                if (t1 == null) continue;

                EntityPack t1Ep = design.CDocument.EntityMgr.Entities[t1.Id] as EntityPack;
                if (t1Ep == null) continue;
                if (t1Ep.Type != LogicEntityType.Connector) continue;

                if (t1Ep.Id != connSchm.Id) dst = t1Ep;
                pinCnt++;
            }

            if (pinCnt != 2) return null;
            if (dst == null) return null;

            return dst.Name;
        }

        /// <summary>
        /// Returns every wire with an end on connector loc at pin, checking FROM against PIN_ID1
        /// and TO against PIN_ID2. A wire matching at both ends appears twice, which callers absorb
        /// through their ContainsKey checks.
        /// </summary>
        private static List<string> GetWireNamesByLocNameAndPin(IEnumerable<MFGWireData> wList, string loc, string pin)
        {
            List<string> res = new List<string>();
            foreach (var w in wList)
            {
                if (w.FROM_CONNECTOR == loc && w.PIN_ID1 == pin) res.Add(w.WIRE);
                if (w.TO_CONNECTOR == loc && w.PIN_ID2 == pin) res.Add(w.WIRE);
            }

            return res;
        }

        /// <summary>
        /// Filters nodeIds down to nodes that have a schematic connector, exactly two attached
        /// segments and exactly two connector children. A null design or null list gives an empty
        /// list, and ids with no schematic are dropped. For example, a node with segments S1 and S2
        /// and connectors C1 and C2 is kept, while a node with one connector is not.
        /// </summary>
        public static List<string> GetInlineNodeIds(ICircuitDesign design, List<string> nodeIds)
        {
            List<string> result = new List<string>();

            if (design == null) return result;
            if (nodeIds == null) return result;

            foreach (var nodeId in nodeIds)
            {
                SchmConn schmConn = FindQueries.Schm(design, nodeId);
                if (schmConn == null) { continue; }

                if (schmConn.AttachSegmentSchmIds.Count() != 2) continue;

                int cnt = 0;
                // Children that have no entity or are not connectors are not counted, so only
                // connector children can make up the two.
                foreach (var child in schmConn.ChildIds)
                {
                    SchmConn childSchmConn = FindQueries.Schm(design, child.Key);
                    if (childSchmConn == null) { continue; }

                    EntityPack childEntity = design.CDocument.EntityMgr.Entities[childSchmConn.Id] as EntityPack;
                    if (childEntity == null) { continue; }
                    if (childEntity.Type != LogicEntityType.Connector) { continue; }

                    cnt += 1;
                }

                if (cnt == 2)
                    result.Add(nodeId);
            }

            return result;
        }

        /// <summary>
        /// 설계에 사용된 인라인 노드 구하기
        /// </summary>
        /// <param name="design"></param>
        /// <returns></returns>
        public static List<string> GetInlineNodeIds(ICircuitDesign design)
        {
            // Applies the same two-segment, two-connector test as the list overload to the
            // UniqueName of every figure on the sketch layer. Figures with no schematic node fail
            // the lookup and are skipped.
            List<string> result = new List<string>();

            if (design == null) return result;

            var sketchLayer = AppHelper.GetLayer(design, MfgLayerCategory.Sketch);
            foreach (var fig in sketchLayer.Figures)
            {
                string nodeId = fig.UniqueName;

                SchmConn schmConn = FindQueries.Schm(design, nodeId);
                if (schmConn == null) { continue; }

                if (schmConn.AttachSegmentSchmIds.Count() != 2) continue;

                int cnt = 0;
                foreach (var child in schmConn.ChildIds)
                {
                    SchmConn childSchmConn = FindQueries.Schm(design, child.Key);
                    if (childSchmConn == null) { continue; }

                    EntityPack childEntity = design.CDocument.EntityMgr.Entities[childSchmConn.Id] as EntityPack;
                    if (childEntity == null) { continue; }
                    if (childEntity.Type != LogicEntityType.Connector) { continue; }

                    cnt += 1;
                }

                if (cnt == 2)
                    result.Add(nodeId);
            }

            return result;
        }

        /// <summary>
        /// Keeps ids whose schematic connector has exactly one attached segment. Unknown ids are
        /// dropped, and null inputs give an empty list.
        /// </summary>
        private static List<string> GetEndNodeIds(ICircuitDesign design, List<string> nodeIds)
        {
            List<string> result = new List<string>();

            if (design == null) return result;
            if (nodeIds == null) return result;

            foreach (var nodeId in nodeIds)
            {
                SchmConn schmConn = FindQueries.Schm(design, nodeId);
                if (schmConn == null) { continue; }

                if (schmConn.AttachSegmentSchmIds.Count() == 1)
                    result.Add(nodeId);
            }

            return result;
        }

        /// <summary>
        /// Runs the inline filter on one id and returns true only when that id survives it.
        /// </summary>
        private static bool isInlineNode(ICircuitDesign design, string nodeId)
        {
            var drt = GetInlineNodeIds(design, new List<string> { nodeId });
            if (drt.Count == 1) return true;
            else return false;
        }

        /// <summary>
        /// Returns true when the single id passes the one-segment end-node test.
        /// </summary>
        private static bool isEndNode(ICircuitDesign design, string nodeId)
        {
            var nodes = GetEndNodeIds(design, new List<string> { nodeId });
            if (nodes.Count == 1) return true;
            else return false;
        }


        /// <summary>
        /// Gathers one wire's linked network and routes each wire between its two nodes. It then
        /// compares the summed length of every routed segment with the single path DFSRoute finds
        /// for the network's end nodes, selects that path and shows both lengths.
        /// </summary>
        public static void TEST(ICircuitDesign design, string wireName)
        {
            List<string> wList = GetLinkedWireNames_Topology(design, wireName).Keys.ToList();
            string dummy = "연결된 회로 목록:";
            foreach (var t in wList)
            {
                dummy = dummy + " " + t;
            }


            Dictionary<string, List<string>> nidDic = new Dictionary<string, List<string>>();
            Dictionary<string, List<string>> sidDic = new Dictionary<string, List<string>>();
            foreach (var w in wList)
            {
                List<string> childConn = new List<string>();
                // Only wires that resolve to exactly two node schematics are routed.
                // RouteNodeAndSegment returns the node ids in FirstItem and the segment ids in
                // SecondItem for the route between them.
                var schms = MFGHelper.GetNodeSchmByWireName(design, w, ref childConn);
                if (schms.Count() != 2) continue;

                var searRst = FindQueries.RouteNodeAndSegment(design, schms[0], schms[1]);
                if (!nidDic.ContainsKey(w)) nidDic.Add(w, searRst.FirstItem);
                if (!sidDic.ContainsKey(w)) sidDic.Add(w, searRst.SecondItem);

            }

            // Routes of different wires share nodes and segments, so the ids are flattened and
            // de-duplicated before counting; otherwise a shared segment would be counted several
            // times.
            List<string> all1 = nidDic.SelectMany(d => d.Value).ToList();
            List<string> all = sidDic.SelectMany(d => d.Value).ToList();

            // 노드 Id의 중복을 제거
            all1 = all1.Distinct().ToList();
            all = all.Distinct().ToList();

            List<string> endIds = new List<string>();
            // An end node is one glued to exactly one segment of the combined route. For example,
            // a node where a route enters and leaves has two glued segments and is not an end.
            foreach (var nid in all1)
            {
                var schm = FindQueries.Schm(design, nid);
                int cnt = 0;
                foreach (var gp in schm.GluePoints)
                {
                    foreach (var gel in gp.Glueiers)
                    {
                        if (all.Contains(gel.SchemSegmentId)) cnt++;
                    }
                }
                if (cnt == 1) endIds.Add(nid);
            }

            all = all.Distinct().ToList();
            // totalLen is the length of every segment the wires use. bestPathLen is the length of
            // the segments in SecondItem of the path that FindPath_Single returns for the end
            // nodes.
            var totalLen = DFSRoute.GetLenth(design, all);
            var bestPath = DFSRoute.FindPath_Single(design, endIds);
            var bestPathLen = DFSRoute.GetLenth(design, bestPath.SecondItem);

            // The best path's segment ids are looked up on the segment layer and selected, so the
            // path shows on screen.
            var layer = AppHelper.GetLayer(design, MfgLayerCategory.Segment);
            List<IFigure> bestFigs = new List<IFigure>();
            foreach (var item in bestPath.SecondItem)
            {
                bestFigs.Add(layer.FindFigure(item));
            }

            design.Presentor.SelectionService.ClearAllSelections();
            design.Presentor.SelectionService.Selects(bestFigs);

            XtraMessageBox.Show(dummy + "\r\n" + totalLen.ToString() + " → " + bestPathLen.ToString());
        }

        /// <summary>
        /// Builds a report of wire networks whose routed length can be reduced. Each network in the
        /// wire grid is analysed once, and an entry is added only when the single best path is
        /// strictly shorter than the combined routes. A progress dialog and the elapsed time are
        /// updated for every grid row.
        /// </summary>
        public static List<OptimalPathData> BestPathReport(ICircuitDesign design)
        {
            Cursor.Current = Cursors.WaitCursor;
            List<OptimalPathData> result = new List<OptimalPathData>();

            // The rows analysed are those bound to the wire grid, read as IList<WireDataGrid>.
            var wList = MFGGuiHelper.Tree_GC_Wire.DataSource as IList<WireDataGrid>;
            Dictionary<string, string> wDic = new Dictionary<string, string>();
            var stopWatch = new Stopwatch();
            stopWatch.Start();

            // The dialog is shown non-modally with Show, so this loop can keep updating its labels
            // and bar.
            FrmMFGProgress dlg = new FrmMFGProgress(false);
            dlg.labelControl1.Text = "Wire analysis...";
            dlg.labelControl2.Text = "0 / " + wList.Count();
            dlg.progressBarControl1.EditValue = 0;
            dlg.labelControl1.Refresh();
            dlg.progressBarControl1.Refresh();
            dlg.labelControl2.Refresh();

            // The bar runs from 0 to the row count with step 1, so one PerformStep per row fills
            // it exactly.
            dlg.progressBarControl1.Properties.Step = 1;
            dlg.progressBarControl1.Properties.Minimum = 0;
            dlg.progressBarControl1.Properties.Maximum = wList.Count();
            dlg.Show();

            int cnt = 0;
            foreach (var item in wList)
            {
                // Progress advances before any skip check, so skipped rows still move the bar and
                // it reaches its maximum at the end.
                cnt++;
                dlg.progressBarControl1.PerformStep();
                dlg.labelControl2.Text = cnt.ToString() + " / " + wList.Count().ToString();
                // Elapsed time is shown as hours, minutes, seconds and hundredths; 65.237 seconds
                // shows as 00:01:05.23 sec.
                dlg.labelControl3.Text = string.Format("{0:00}:{1:00}:{2:00}.{3:00}", stopWatch.Elapsed.Hours, stopWatch.Elapsed.Minutes, stopWatch.Elapsed.Seconds, stopWatch.Elapsed.Milliseconds / 10) + " sec";
                // Update repaints the dialog immediately, because the loop keeps the UI thread
                // busy and the dialog would not redraw otherwise.
                dlg.Update(); // 매번 업뎃해줘야함

                if (string.IsNullOrEmpty(item.Len)) continue;     // 길이 없는건 걍 패스

                // wDic marks every wire already placed in an analysed network. For example, if A,
                // B and C are linked, analysing A marks all three, so the rows for B and C are
                // skipped.
                if (wDic.ContainsKey(item.Name)) continue;        // 이미 한번 체크 한건 패스

                // init defaults to true, so the connector map is rebuilt for each analysed
                // network.
                var wList2 = GetLinkedWireNames_Topology(design, item.Name).Keys.ToList();
                foreach (var w in wList2)
                {
                    if (!wDic.ContainsKey(w)) wDic.Add(w, "");
                }

                // A network of one wire is only the wire itself, so there is nothing to reroute;
                // it has still been marked in wDic above.
                if (wList2.Count == 1) continue;        // 회로형성 안된건 패스

                Dictionary<string, List<string>> nidDic = new Dictionary<string, List<string>>();
                Dictionary<string, List<string>> sidDic = new Dictionary<string, List<string>>();

                foreach (var w in wList2)
                {
                    List<string> childConn = new List<string>();
                    var schms = MFGHelper.GetNodeSchmByWireName(design, w, ref childConn);
                    if (schms.Count() != 2) continue;

                    // Routes each wire as in TEST, keyed by wire name so each wire contributes its
                    // nodes and segments once.
                    var searRst = FindQueries.RouteNodeAndSegment(design, schms[0], schms[1]);
                    if (!nidDic.ContainsKey(w)) nidDic.Add(w, searRst.FirstItem);
                    if (!sidDic.ContainsKey(w)) sidDic.Add(w, searRst.SecondItem);
                }

                List<string> all1 = nidDic.SelectMany(d => d.Value).ToList();
                List<string> all = sidDic.SelectMany(d => d.Value).ToList();

                // 노드 Id의 중복을 제거
                all1 = all1.Distinct().ToList();
                all = all.Distinct().ToList();

                //  엔드 단자 파일링
                List<string> endIds = new List<string>();
                // End terminals are the nodes glued to exactly one segment of the network's
                // combined route; they are the input to FindPath_Single.
                foreach (var nid in all1)
                {
                    var schm = FindQueries.Schm(design, nid);
                    int cnt1 = 0;
                    foreach (var gp in schm.GluePoints)
                    {
                        foreach (var gel in gp.Glueiers)
                        {
                            if (all.Contains(gel.SchemSegmentId)) cnt1++;
                        }
                    }
                    if (cnt1 == 1) endIds.Add(nid);
                }

                var bestPath = DFSRoute.FindPath_Single(design, endIds);
                var baseLen = DFSRoute.GetLenth(design, all);
                var bestPathLen = DFSRoute.GetLenth(design, bestPath.SecondItem);

                // Only a strict improvement is reported; equal lengths add nothing.
                if (baseLen > bestPathLen)
                {
                    OptimalPathData data = new OptimalPathData();
                    // The base and short paths are stored with their lengths and with the inline
                    // nodes on each. Inline nodes are found from the base route's node ids and
                    // from the best path's node ids in FirstItem.
                    data.basePathSegIds = all;
                    data.shortPathSegIds = bestPath.SecondItem;
                    data.endNodeIds = endIds;

                    data.basePathLen = DFSRoute.GetLenth(design, all);
                    data.baseInlineNodeIds = GetInlineNodeIds(design, all1);
                    data.shortPathLen = DFSRoute.GetLenth(design, bestPath.SecondItem);
                    data.shortInlineNodeIds = GetInlineNodeIds(design, bestPath.FirstItem);

                    // 좌충우돌식 리포트 데이터
                    foreach (var dummy in wList2)
                    {
                        // Each network wire gets an as-is row copied from its wire data and a
                        // to-be row holding only the wire name, with weight and cost left empty on
                        // both.
                        var wOri = SubExClass.MfgWireData(design, dummy);
                        CompareWireData dataOri = new CompareWireData();
                        dataOri.ITEM = wOri.Item;
                        dataOri.WIRE = dummy;
                        dataOri.FROM_CONNECTOR = wOri.FROM_CONNECTOR;
                        dataOri.PIN_ID1 = wOri.PIN_ID1;
                        dataOri.TO_CONNECTOR = wOri.TO_CONNECTOR;
                        dataOri.PIN_ID2 = wOri.PIN_ID2;
                        dataOri.LEN = wOri.Len;
                        dataOri.WEIGHT = "";  // 아직 계산안함
                        dataOri.COST = "";  // 아직 계산안함
                        data.asisWireData.Add(dataOri);

                        CompareWireData dataTobe = new CompareWireData();
                        dataTobe.ITEM = "";
                        dataTobe.WIRE = dummy;
                        dataTobe.FROM_CONNECTOR = "";
                        dataTobe.PIN_ID1 = "";
                        dataTobe.TO_CONNECTOR = "";
                        dataTobe.PIN_ID2 = dataTobe.PIN_ID2;
                        dataTobe.LEN = "";
                        dataTobe.WEIGHT = "";  // 아직 계산안함
                        dataTobe.COST = "";  // 아직 계산안함
                        data.tobeWireData.Add(dataTobe);
                    }
                    result.Add(data);
                }
            }

            // The timer is stopped and the dialog closed before the default cursor is restored and
            // the list returned.
            stopWatch.Stop();
            stopWatch = null;
            dlg.Close();
            Cursor.Current = Cursors.Default;
            return result;
        }

        /// <summary>
        /// Sorts the caller's list in place, then joins its non-empty entries with middleChar. For
        /// example, b, an empty entry and a give 'a b' with the default space.
        /// </summary>
        public static string ListToString(List<string> list, string middleChar = " ")
        {
            list.Sort();
            string dataS = string.Empty;
            foreach (var s in list)
            {
                if (string.IsNullOrEmpty(s)) continue;

                if (string.IsNullOrEmpty(dataS)) dataS = s;
                else dataS = dataS + middleChar + s;
            }

            return dataS;
        }

        /// <summary>
        /// Splits on middleChar and drops empty pieces, so 'a  b' with a double space still yields
        /// two entries. Together with ListToString this round-trips only the non-empty values, in
        /// sorted order.
        /// </summary>
        public static List<string> StringToList(string str, string middleChar = " ")
        {
            return str.Split(new string[] { middleChar }, StringSplitOptions.RemoveEmptyEntries).ToList<string>();
        }

        /// <summary>
        /// Builds one TopologyItemData per distinct wire Item. Bundle length comes from the item's
        /// path, wire totals come from wires that have a length, and connector, terminal, cost and
        /// weight figures come from the connectors those wires touch. The wait cursor is shown
        /// while it runs.
        /// </summary>
        public static Dictionary<string, TopologyItemData> GetItemAnalysisData(ICircuitDesign design)
        {
            Cursor.Current = Cursors.WaitCursor;

            var wList = ReportQueries.FindWireList<MFGWireData>(design);
            Dictionary<string, TopologyItemData> res = new Dictionary<string, TopologyItemData> { };
            Dictionary<string, List<MFGWireData>> itemWireList = new Dictionary<string, List<MFGWireData>>();
            // The first wire of an item creates both its group and its result entry, so res and
            // itemWireList always have the same keys.
            foreach (var item in wList)
            {
                if (itemWireList.ContainsKey(item.Item))
                {
                    itemWireList[item.Item].Add(item);
                }
                else
                {
                    itemWireList.Add(item.Item, new List<MFGWireData> { item });
                    res.Add(item.Item, new TopologyItemData() { Item = item.Item });
                }
            }

            foreach (var item in itemWireList)
            {
                var data = res[item.Key];

                // BundleLen is the length of the segments on the item's path from GetItemPath,
                // independent of the individual wire lengths.
                var resL = MFGHelper.GetItemPath(design, item.Key);
                data.BundleLen = DFSRoute.GetLenth(design, resL);
                List<string> connList = new List<string>();
                foreach (var w in item.Value)
                {
                    // 길이는 무조건!! 있어야한다.. 토폴로지는 길이기반으로 분석하는 툴이다!!
                    if (string.IsNullOrEmpty(w.Len)) continue;
                    if (!connList.Contains(w.FROM_CONNECTOR)) connList.Add(w.FROM_CONNECTOR);
                    if (!connList.Contains(w.TO_CONNECTOR)) connList.Add(w.TO_CONNECTOR);

                    // Wire cost and weight scale with length times 0.001. For example, Len 1500
                    // with a cost rate of 2 adds 1500 times 0.001 times 2, which is 3, to
                    // Wire_Cost.
                    double len = MFGHelper.StringToDouble(w.Len);
                    double wegh = MFGHelper.GetWireWeight(w);
                    double cost = MFGHelper.GetWireCost(w.MAT, w.SQUA, w.COL);
                    data.Wire_Len = data.Wire_Len + len;
                    data.Wire_Cost = data.Wire_Cost + len * 0.001 * cost;
                    data.Wire_Weight = data.Wire_Weight + len * 0.001 * wegh;

                    // Wires with no Pair count as general and paired wires as special; wires
                    // without a length count as neither.
                    if (string.IsNullOrEmpty(w.Pair)) data.Wire_General++;
                    else data.Wire_Special++;
                }

                // Each connector touched by a measured wire of this item is counted once, because
                // connList holds distinct names.
                foreach (var conn in connList)
                {
                    // Joint connectors add to Tml_Joint only and skip node classification,
                    // terminal counting, cost and weight.
                    if (MFGHelper.IsJointWireByConnName(design, conn))
                    {
                        data.Tml_Joint++;
                        continue;
                    }

                    SchmConn sc = MFGHelper.GetConnectorSchmByConnectorName(design, conn, "");
                    if (sc == null) continue;

                    EntityPack ep = design.CDocument.EntityMgr.Entities[sc.Id] as EntityPack;
                    if (ep == null) continue;

                    // The connector is classed by its parent node: a node with one attached
                    // segment is an end, a node with two segments and two connector children is
                    // inline, and any other node is also counted as an end.
                    if (isEndNode(design, sc.ParentId))
                    {
                        data.Conn_End++;
                    }
                    else
                    {
                        if (isInlineNode(design, sc.ParentId))
                        {
                            data.Conn_Inline++;
                        }
                        else
                        {
                            data.Conn_End++; // 인라인도 끝점도 아니면 끝점으로 집계
                        }
                    }

                    // 턱 개수
                    var lRes = MFGHelper.LogicReportToConnectorDetailGrid(design, conn);
                    // Counts distinct pins that carry a wire with a length, so two wires on the
                    // same pin add one terminal. For example, details on pins 1, 1 and 2 give 2.
                    Dictionary<string, int> pinDic = new Dictionary<string, int>();
                    foreach (var detail in lRes)
                    {
                        if (string.IsNullOrEmpty(detail.Len)) continue;
                        if (!pinDic.ContainsKey(detail.Pin)) pinDic.Add(detail.Pin, 1);
                        else pinDic[detail.Pin]++;
                    }

                    // The name is upper-cased before the EARTH test, so a name such as Earth_1
                    // counts as an earth terminal.
                    if (conn.ToUpper().Contains("EARTH")) data.Tml_Earth = data.Tml_Earth + pinDic.Count(); // 작업상 Earth 별도 분류
                    else data.Tml_General = data.Tml_General + pinDic.Count();

                    // 가격 무게
                    var connData = SubExClass.MfgConnectorData(design, conn);
                    // Connector cost and weight come from the connector's own data and are added
                    // once per connector.
                    var cost1 = MFGHelper.GetConnectorCost(connData);
                    var wegh1 = MFGHelper.GetConnectorWeight(connData);
                    data.Conn_Cost = data.Conn_Cost + cost1;
                    data.Conn_Weight = data.Conn_Weight + wegh1;
                }
                // Total item cost is the sum of connector, wire and terminal cost.
                data.Cost = data.Conn_Cost + data.Wire_Cost + data.Tml_Cost;
            }

            Cursor.Current = Cursors.Default;
            return res;
        }
    }
}
