/*
 * Highlights the wiring route of one or more circuits on the harness view and lets the user pick
 * one route from a list to emphasise it. The constructors collect segment, node, circuit and
 * connector models from each CircuitPair into maps keyed by Id. They then copy the matching
 * figures from the node, segment, annotation and others layers into parallel figure maps; the
 * model maps must be filled first, because the copy helpers read them. Redraw paints those copies
 * with fixed highlight pens, rings each circuit figure and overlays the double-clicked route in
 * lime. EditTotalSegmentModelForJoint reshapes the segment maps around joint assignments, and
 * Dispose unhooks the list view handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;

using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Action;
using ZenbeNex.View;
using Lemonade.Mathmatics;

using WiringSystem.Model;
using WiringSystem.Model.Topology;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.Helper;

using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using Lemonade.Core;

namespace WiringSystem.Presentor.CreationTool
{
    /// <summary>
    ///  회로 경로 찾기 툴입니다.
    /// </summary>
    public class FindCircuitConnectionTool : CreateHarnessTool, IController, IDisposable
    {
        // 멤버 변수
        private readonly IHarnessDesign m_design;
        /// <summary>
        /// Printed in the header text by Redraw; the list constructor stores only the first of its
        /// names here.
        /// </summary>
        private string m_circuitName;
        /// <summary>
        /// Indexed by the route number read from the list view, so a row whose first column reads 0
        /// selects the first pair.
        /// </summary>
        private List<CircuitPair> m_circuitPairList;
        /// <summary>
        /// One-shot override: when set, the next double-click uses this number instead of the
        /// focused row and then resets it to null.
        /// </summary>
        public string m_routeNum { get; set; }

        /// <summary>
        /// Set by Dispose(bool) so that any later call returns at once.
        /// </summary>
        private bool m_isDisposed = false;

        /// <summary>
        /// Either control may be null; RouteListViewSetting and Dispose check before touching them.
        /// </summary>
        private DockPanel m_dockPanel;
        private System.Windows.Forms.ListView m_listView;

        private Pen m_penRed7;              // 세그먼트에 붉은색으로 highlight
        private Pen m_penBlue7;             // 세그먼트에 파란색으로 highlight
        private Pen m_penRed10;             // 회로에 붉은색으로 higlight
        private Pen m_penLime10;            // 회로에 라임색으로 highlight
        private Pen m_penYellow5;           //커넥터에 노란색으로 highlight
        private Pen m_penYellowGreen5;      //노드에 노란색으로 highlight

        /// <summary>
        /// Models gathered from every pair in the list, keyed by model Id; the copied figure maps
        /// below are built from these keys.
        /// </summary>
        private Dictionary<string, CircuitReference> m_circuitModelMap;
        private Dictionary<string, ConnectorAssignment> m_connectorModelMap;
        private Dictionary<string, Node> m_nodeModelMap;
        private Dictionary<string, Segment> m_segmentModelMap;

        /// <summary>
        /// Copies of layer figures keyed by the same Ids as the model maps, plus joint lines that
        /// EditTotalSegmentModelForJoint adds under their UniqueName.
        /// </summary>
        private Dictionary<string, IFigure> m_copyCircuitFigureMap;
        private Dictionary<string, IFigure> m_copyConnectorFigureMap;
        private Dictionary<string, IFigure> m_copyNodeFigureMap;
        private Dictionary<string, IFigure> m_copySegmentFigureMap;
        


        // route 리스트에서 마우스 더블 클릭했을때 선택된 회로의 노드와 세그먼트
        private Dictionary<string, CircuitReference> m_routeCircuitModelMap;
        /// <summary>
        /// Route maps hold only the pair picked in the list; each double-click clears and refills
        /// them, and Redraw draws them only while m_clickNum is non-empty.
        /// </summary>
        private Dictionary<string, ConnectorAssignment> m_routeConnectorModelMap;
        private Dictionary<string, Node> m_routeNodeModelMap;
        private Dictionary<string, Segment> m_routeSegmentModelMap;
        private Dictionary<string, IFigure> m_copyRouteCircuitFigureMap;
        private Dictionary<string, IFigure> m_copyRouteConnectorFigureMap;
        private Dictionary<string, IFigure> m_copyRouteNodeFigureMap;
        private Dictionary<string, IFigure> m_copyRouteSegmentFigureMap;

        //data table에서 클릭한 path의 route숫자 사용
        private string m_clickNum;
        //연결정보를 담아야 하는데 명확한 모델이 존재하지않아 임시방편으로
        public Dictionary<string, ConnectorAssignment> m_outDataConectionConnector = new Dictionary<string, ConnectorAssignment>();


        /// <summary>
        /// Relation lookup by model Id; for a joint, the ParentRelationId of its entry is used as
        /// the Id of the segment that carries the joint.
        /// </summary>
        private IDictionary<string, IOneToOneRelation> m_oor;
        /// <summary>
        /// Joint assignments found for the circuit name or names; the list constructor drops
        /// duplicates by Id.
        /// </summary>
        private List<StripSplitJointAssignment> m_jointModelList;
        /// <summary>
        /// Segments that carry those joints; the list constructor can add one segment more than
        /// once when several joints sit on it.
        /// </summary>
        private List<Segment> m_jointSegmentList;
        /// <summary>
        /// The node layer supplies node centres and the others layer supplies joint figures for the
        /// lines built in EditTotalSegmentModelForJoint.
        /// </summary>
        private ILayer m_nodeLyr;
        private ILayer m_otherLyr;

        /// <summary>
        ///  생성자입니다.
        /// </summary>    
        public FindCircuitConnectionTool(IHarnessDesign design, string circuitName, List<CircuitPair> circuitPairList, 
            DockPanel dockPanel, System.Windows.Forms.ListView listView, bool zoom) : base(design)
        {
            m_design = design;
            m_circuitName = circuitName;
            m_circuitPairList = circuitPairList;
            m_dockPanel = dockPanel;
            m_listView = listView;

            // Setup order matters: pens before any drawing, and model maps before figure maps,
            // because SaveTotalRouteFigureMap copies figures only for the Ids those maps hold.
            RouteListViewSetting();
            PenSetting();
            SaveTotalRouteModelMap(m_circuitPairList);
            SaveTotalRouteFigureMap();

            // These layers are looked up once for EditTotalSegmentModelForJoint; the copy helpers
            // fetch their own layers on each call.
            m_nodeLyr = AppHelper.GetLayer(m_design, HarnessLayerType.Node);
            m_otherLyr = AppHelper.GetLayer(m_design, HarnessLayerType.Others);

            m_jointSegmentList = new List<Segment>();
            m_oor = m_design.RelationContainer.OneToOneRelations;

            // With a null or empty name no joints are looked up, and m_jointModelList is left
            // null.
            if (!String.IsNullOrEmpty(m_circuitName))
            {
                m_jointModelList = FindHelper.GetJointModelListByCircuitName(m_design, m_circuitName);

                if (m_jointModelList.Count != 0)
                {
                    foreach (StripSplitJointAssignment jointModel in m_jointModelList)
                    {
                        // The relation's parent Id names the segment the joint sits on; joints
                        // whose segment is not found in the topology are skipped.
                        var jointModelParentRelId = m_oor[jointModel.Id].ParentRelationId;
                        var jointSegment = m_design.Document.Topologies.FindItem<Segment>(jointModelParentRelId);

                        if (jointSegment != null)
                            m_jointSegmentList.Add(jointSegment);
                    }
                }
            }

            // Asks the view to refresh its dynamic drawing once all the highlight maps are filled.
            Design.Presentor.View.UpdateDynamicView();

            // The zoom fits the view to the copied circuit, connector, node and segment figures of
            // all routes together.
            if (zoom)
            {
                List<IFigure> total = new List<IFigure>();

                total.AddRange(m_copyCircuitFigureMap.Values);
                total.AddRange(m_copyConnectorFigureMap.Values);
                total.AddRange(m_copyNodeFigureMap.Values);
                total.AddRange(m_copySegmentFigureMap.Values);

                ZoomToFiguresAction zoomFiguresAction = new ZoomToFiguresAction(m_design.Presentor.View, total, 1.0);
                zoomFiguresAction.Run();
            }

            // The route maps start empty; only the list view double-click handler fills them.
            m_routeCircuitModelMap = new Dictionary<string, CircuitReference>();
            m_routeConnectorModelMap = new Dictionary<string, ConnectorAssignment>();
            m_routeSegmentModelMap = new Dictionary<string, Segment>();
            m_routeNodeModelMap = new Dictionary<string, Node>();
            m_copyRouteCircuitFigureMap = new Dictionary<string, IFigure>();
            m_copyRouteConnectorFigureMap = new Dictionary<string, IFigure>();
            m_copyRouteNodeFigureMap = new Dictionary<string, IFigure>();
            m_copyRouteSegmentFigureMap = new Dictionary<string, IFigure>();
            
        }

        /// <summary>
        /// Same setup as the single-name constructor, but joints are gathered for every name; an
        /// empty circuitNames list throws at circuitNames[0].
        /// </summary>
        public FindCircuitConnectionTool(IHarnessDesign design, List<string> circuitNames, List<CircuitPair> circuitPairList,
            DockPanel dockPanel, System.Windows.Forms.ListView listView, bool zoom) : base(design)
        {
            m_design = design;
            // Only the first name is kept, for the header text.
            m_circuitName = circuitNames[0];
            m_circuitPairList = circuitPairList;
            m_dockPanel = dockPanel;
            m_listView = listView;

            RouteListViewSetting();
            PenSetting();
            SaveTotalRouteModelMap(m_circuitPairList);
            SaveTotalRouteFigureMap();

            m_nodeLyr = AppHelper.GetLayer(m_design, HarnessLayerType.Node);
            m_otherLyr = AppHelper.GetLayer(m_design, HarnessLayerType.Others);

            m_jointSegmentList = new List<Segment>();
            m_oor = m_design.RelationContainer.OneToOneRelations;
            // Unlike in the single-name constructor, this list always exists here, even when no
            // joints are found.
            m_jointModelList = new List<StripSplitJointAssignment>();

            foreach (string circuitName in circuitNames)
            {
                List<StripSplitJointAssignment> tmpJointModelList = FindHelper.GetJointModelListByCircuitName(m_design, circuitName);

                if (tmpJointModelList.Count != 0)
                {
                    foreach (StripSplitJointAssignment jointModel in tmpJointModelList)
                    {
                        var jointModelParentRelId = m_oor[jointModel.Id].ParentRelationId;
                        var jointSegment = m_design.Document.Topologies.FindItem<Segment>(jointModelParentRelId);

                        if (jointSegment != null)
                            m_jointSegmentList.Add(jointSegment);

                        // Joint models are deduplicated by Id across names, while their segments
                        // are added once per occurrence, so m_jointSegmentList can repeat a
                        // segment.
                        if(!m_jointModelList.Any(j=>j.Id==jointModel.Id))
                            m_jointModelList.Add(jointModel);
                    }
                }
            }
            

            Design.Presentor.View.UpdateDynamicView();

            if (zoom)
            {
                List<IFigure> total = new List<IFigure>();

                total.AddRange(m_copyCircuitFigureMap.Values);
                total.AddRange(m_copyConnectorFigureMap.Values);
                total.AddRange(m_copyNodeFigureMap.Values);
                total.AddRange(m_copySegmentFigureMap.Values);

                ZoomToFiguresAction zoomFiguresAction = new ZoomToFiguresAction(m_design.Presentor.View, total, 1.0);
                zoomFiguresAction.Run();
            }

            m_routeCircuitModelMap = new Dictionary<string, CircuitReference>();
            m_routeConnectorModelMap = new Dictionary<string, ConnectorAssignment>();
            m_routeSegmentModelMap = new Dictionary<string, Segment>();
            m_routeNodeModelMap = new Dictionary<string, Node>();
            m_copyRouteCircuitFigureMap = new Dictionary<string, IFigure>();
            m_copyRouteConnectorFigureMap = new Dictionary<string, IFigure>();
            m_copyRouteNodeFigureMap = new Dictionary<string, IFigure>();
            m_copyRouteSegmentFigureMap = new Dictionary<string, IFigure>();

        }

        /// <summary>
        /// listview 초기화 시켜줍니다.
        /// </summary>
        public void RouteListViewSetting()
        {
            // The dock panel and list are optional; without a list there is no double-click route
            // selection.
            if (m_dockPanel != null)
                m_dockPanel.Show();

            if (m_listView != null)
            {
                m_listView.Show();
                m_listView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(m_listView_MouseDoubleClick);
            }

            // Focus goes back to the presentor so keyboard input reaches the harness view rather
            // than the list; the cast expects the presentor to be a WinForms control.
            var presentor = (m_design.Presentor as System.Windows.Forms.Control);
            presentor.Select();
        }



        /// <summary>
        /// 도구에 사용하는 펜을 셋팅합니다.
        /// </summary>
        public void PenSetting()
        {
            // Redraw uses red 7 and blue 7 for segments, yellow-green 5 for nodes, yellow 5 for
            // connectors, red 10 for circuit rings and lime 10 for the picked route.
            m_penRed7 = PenSettingHelper.HilightPen_255Red7Round();   
            m_penBlue7 = PenSettingHelper.HilightPen_255Blue7Round();
            m_penRed10 = PenSettingHelper.HilightPen_255Red10Round();
            m_penLime10 = PenSettingHelper.HilightPen_255Lime10Round();
            m_penYellow5 = PenSettingHelper.HilightPen_255Yellow5Round();
            m_penYellowGreen5 = PenSettingHelper.HilightPen_255YellowGreen5Round();
        }


        /// <summary>
        ///  CircuitModelMap과 ConnectorModelMap,NodeModelMap, SegmentModelMap에 값을 저장합니다.
        /// </summary>    
        public void SaveTotalRouteModelMap(List<CircuitPair> circuitPairList)
        {
            // The maps are recreated, so calling this again replaces earlier contents rather than
            // merging with them.
            m_segmentModelMap = new Dictionary<string, Segment>();
            m_nodeModelMap = new Dictionary<string, Node>();
            m_circuitModelMap = new Dictionary<string, CircuitReference>();
            m_connectorModelMap = new Dictionary<string, ConnectorAssignment>();

            // Pairs often share segments and nodes; the ContainsKey checks keep the first model
            // for each Id, and Ids with no topology item are dropped.
            foreach (CircuitPair circuit in circuitPairList)
            {
                // 세그먼트 원판을 저장한다.
                foreach (string id in circuit.SegmentIdList)
                {
                    Segment model = m_design.Document.Topologies.FindItem<Segment>(id);
                    if (model==null)
                    {
                        continue;
                    }
                    else if (!m_segmentModelMap.ContainsKey(id))
                        m_segmentModelMap.Add(id, model);
                }
                // 노드 원판을 저장한다.
                foreach (string id in circuit.NodeIdList)
                {
                    Node model = m_design.Document.Topologies.FindItem<Node>(id);
                    if (model == null)
                    {
                        continue;
                    }
                    else if (!m_nodeModelMap.ContainsKey(id))
                        m_nodeModelMap.Add(id, model);
                }
                // 회로 원판을 저장합니다.
                if (circuit.FirstCircuitReference != null)
                {
                    // Each pair contributes up to two circuit references; a null reference is
                    // skipped.
                    if (!m_circuitModelMap.ContainsKey(circuit.FirstCircuitReference.Id))
                        m_circuitModelMap.Add(circuit.FirstCircuitReference.Id, circuit.FirstCircuitReference);
                }

                if (circuit.SecondCircuitReference != null)
                {
                    if (!m_circuitModelMap.ContainsKey(circuit.SecondCircuitReference.Id))
                        m_circuitModelMap.Add(circuit.SecondCircuitReference.Id, circuit.SecondCircuitReference);
                }

                // 커넥터의 원판을 저장합니다.
                var connectorModelFirst = FindHelper.GetConnectorModelByCircuitModel(m_design , circuit.FirstCircuitReference);
                // The connector is resolved from each circuit reference, even a null one; only
                // non-null results are kept, once per connector Id.
                if (connectorModelFirst != null)
                {
                    if (!m_connectorModelMap.ContainsKey(connectorModelFirst.Id))
                        m_connectorModelMap.Add(connectorModelFirst.Id, connectorModelFirst);

                }
                var connectorModelSecond = FindHelper.GetConnectorModelByCircuitModel(m_design, circuit.SecondCircuitReference);
                if (connectorModelSecond != null)
                {
                    if (!m_connectorModelMap.ContainsKey(connectorModelSecond.Id))
                        m_connectorModelMap.Add(connectorModelSecond.Id, connectorModelSecond);

                }
            }
        }

        /// <summary>
        ///  CopySegmentFigures와 CopyNodeFigures, CopyCircuitFigures, CopyConnectorFigures를 사용하여 Map에 저장합니다. 
        /// </summary>    
        public void SaveTotalRouteFigureMap()
        {
            // Must run after SaveTotalRouteModelMap; each map receives copies only for Ids whose
            // figure exists in the matching layer, so a figure map can hold fewer entries than its
            // model map.
            m_copySegmentFigureMap = new Dictionary<string, IFigure>(); // 복사된 세그먼트의 원판 도형을 저장합니다.
            m_copyNodeFigureMap = new Dictionary<string, IFigure>(); // 노드 원판 도형을 저장한다.
            m_copyCircuitFigureMap = new Dictionary<string, IFigure>();
            m_copyConnectorFigureMap = new Dictionary<string, IFigure>();

            foreach (KeyValuePair<string, IFigure> pair in CopySegmentFigures(m_segmentModelMap))
            {
                if (!m_copySegmentFigureMap.ContainsKey(pair.Key))
                    m_copySegmentFigureMap.Add(pair.Key, pair.Value);
            }

            foreach (KeyValuePair<string, IFigure> pair in CopyNodeFigures(m_nodeModelMap))
            {
                if (!m_copyNodeFigureMap.ContainsKey(pair.Key))
                    m_copyNodeFigureMap.Add(pair.Key, pair.Value);
            }

            foreach (KeyValuePair<string, IFigure> pair in CopyCircuitFigures(m_circuitModelMap))
            {
                if (!m_copyCircuitFigureMap.ContainsKey(pair.Key))
                    m_copyCircuitFigureMap.Add(pair.Key, pair.Value);
            }

            foreach (KeyValuePair<string, IFigure> pair in CopyConnectorFigures(m_connectorModelMap))
            {
                if (!m_copyConnectorFigureMap.ContainsKey(pair.Key))
                    m_copyConnectorFigureMap.Add(pair.Key, pair.Value);
            }
            
        }

        // 더블 클릭하면 데이터 테이블에서 몇번째 route를 더블 클릭했는지 실행
        public void m_listView_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The first column of the focused row holds the route number; with no focused row,
            // m_clickNum keeps its earlier value.
            if (m_listView.FocusedItem != null)
                m_clickNum = m_listView.FocusedItem.SubItems[0].Text;

            int routeNum;

            // Convert.ToInt32 returns 0 for null and throws FormatException on text that is not a
            // whole number; for example, row text "2" gives routeNum 2, which selects the third
            // pair.
            if (String.IsNullOrEmpty(m_routeNum))
            {
                routeNum = Convert.ToInt32(m_clickNum);
            }
            else
            {
                routeNum = Convert.ToInt32(m_routeNum);
                // Cleared so that the override applies to one double-click only.
                m_routeNum = null;
            }

            // 이전 정보 삭제

            m_routeCircuitModelMap.Clear();
            m_routeConnectorModelMap.Clear();
            m_routeNodeModelMap.Clear();
            m_routeSegmentModelMap.Clear();
            m_copyRouteCircuitFigureMap.Clear();
            m_copyRouteConnectorFigureMap.Clear();
            m_copyRouteNodeFigureMap.Clear();
            m_copyRouteSegmentFigureMap.Clear();

            // Both early returns come after the clear, so the previous route's maps are emptied
            // but the view is not re-rendered here.
            if (m_circuitPairList.Count == 0)
                return;

            // 클릭한 선택된 경로 저장

            if (routeNum < 0 || routeNum >= m_circuitPairList.Count)
                return;

            // Unlike SaveTotalRouteModelMap, the pair's two circuit references are used here
            // without a null check. Add on m_routeCircuitModelMap also
            // throws if both references share one Id.
            m_routeCircuitModelMap.Add(m_circuitPairList[routeNum].FirstCircuitReference.Id, m_circuitPairList[routeNum].FirstCircuitReference);
            m_routeCircuitModelMap.Add(m_circuitPairList[routeNum].SecondCircuitReference.Id, m_circuitPairList[routeNum].SecondCircuitReference);

            // Connectors are looked up for both ends and stored once each, so two ends on one
            // connector give a single entry.
            var firstConnectorModel = FindHelper.GetConnectorModelByCircuitModel(m_design, m_circuitPairList[routeNum].FirstCircuitReference);
            var secondConnectorModel = FindHelper.GetConnectorModelByCircuitModel(m_design, m_circuitPairList[routeNum].SecondCircuitReference);
            if (firstConnectorModel != null && !m_routeConnectorModelMap.ContainsKey(firstConnectorModel.Id))
                m_routeConnectorModelMap.Add(firstConnectorModel.Id, firstConnectorModel);
            if (secondConnectorModel != null && !m_routeConnectorModelMap.ContainsKey(secondConnectorModel.Id))
                m_routeConnectorModelMap.Add(secondConnectorModel.Id, secondConnectorModel);

            // 세그먼트 원판을 저장한다.
            foreach (string id in m_circuitPairList[routeNum].SegmentIdList)
            {
                // Same filtering as SaveTotalRouteModelMap: Ids with no topology item are skipped
                // and repeats are ignored.
                Segment model = m_design.Document.Topologies.FindItem<Segment>(id);
                if (model == null)
                {
                    continue;
                }
                else if (!m_routeSegmentModelMap.ContainsKey(id))
                    m_routeSegmentModelMap.Add(id, model);
            }
            // 노드 원판을 저장한다.
            foreach (string id in m_circuitPairList[routeNum].NodeIdList)
            {
                Node model = m_design.Document.Topologies.FindItem<Node>(id);
                if (model == null)
                {
                    continue;
                }
                else if (!m_routeNodeModelMap.ContainsKey(id))
                    m_routeNodeModelMap.Add(id, model);
            }



            // Copies go through the same helpers as the full route, so route items whose figure is
            // missing from its layer get no copy.
            foreach (KeyValuePair<string, IFigure> pair in CopyNodeFigures(m_routeNodeModelMap))
            {
                if (!m_copyRouteNodeFigureMap.ContainsKey(pair.Key))
                    m_copyRouteNodeFigureMap.Add(pair.Key, pair.Value);
            }

            foreach (KeyValuePair<string, IFigure> pair in CopySegmentFigures(m_routeSegmentModelMap))
            {
                if (!m_copyRouteSegmentFigureMap.ContainsKey(pair.Key))
                    m_copyRouteSegmentFigureMap.Add(pair.Key, pair.Value);
            }

            foreach (KeyValuePair<string, IFigure> pair in CopyConnectorFigures(m_routeConnectorModelMap))
            {
                if (!m_copyRouteConnectorFigureMap.ContainsKey(pair.Key))
                    m_copyRouteConnectorFigureMap.Add(pair.Key, pair.Value);
            }


            foreach (KeyValuePair<string, IFigure> pair in CopyCircuitFigures(m_routeCircuitModelMap))
            {
                if (!m_copyRouteCircuitFigureMap.ContainsKey(pair.Key))
                    m_copyRouteCircuitFigureMap.Add(pair.Key, pair.Value);
            }
            

            // RenderAll repaints the view so Redraw can show the new overlay; the overlay appears
            // only when m_clickNum is non-empty, so an override number with no focused row fills
            // the maps without showing them.
            m_design.Presentor.View.RenderAll(true);
        }


        /// <summary>
        /// 도구를 다시 그립니다.
        /// </summary>
        /// <param name="graphics">그림을 그릴 그래픽스</param>
        public void Redraw(Graphics graphics)
        {
            // Drawing order is fixed: nodes, segments, connectors, circuit rings, then the picked
            // route and the header text last, so later pens cover earlier ones.
            foreach (IFigure figure in m_copyNodeFigureMap.Values)
            {
                figure.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_penYellowGreen5, null);
            }

            // 런 정보가 있는 세그먼트의 경우 기존 폭이 넓은 펜으로 그림
            foreach (KeyValuePair<string, IFigure> segment in m_copySegmentFigureMap)
            {
                // A segment with exactly one property is drawn red, and any other count is drawn
                // blue. Joint lines have no segment model and are drawn blue; copies of segments
                // removed from m_segmentModelMap are not drawn.
                Segment segmentModel;
                if (m_segmentModelMap.TryGetValue(segment.Key, out segmentModel))
                {
                    if (segmentModel.Properties.Count == 1)
                        segment.Value.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_penRed7, null);
                    else
                        segment.Value.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_penBlue7, null);
                }
                else if (m_design.Document.Topologies.FindItem<Segment>(segment.Key) == null)
                {
                    segment.Value.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_penBlue7, null);
                }
            }
                

            // Connectors get a yellow outline and a cyan fill brush.
            foreach (IFigure figure in m_copyConnectorFigureMap.Values)
            {
                figure.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_penYellow5, Brushes.Cyan);
            }

            //CircleFigure
            foreach (IFigure figure in m_copyCircuitFigureMap.Values)
            {
                // The ring radius is the larger half-extent times 1.2; a 10 by 6 box gives
                // halfSize 5 and a circle of radius 6 centred on the box.
                double halfSize = figure.VisibleBox.HalfWidth;
                if (figure.VisibleBox.HalfHeight > halfSize)
                    halfSize = figure.VisibleBox.HalfHeight;

                CircleFigure circle = new CircleFigure(figure.VisibleBox.CenterX, figure.VisibleBox.CenterY, halfSize*1.2);
                circle.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_penRed10, null);
            }

            // Only the route's segments and circuit rings are drawn here; its node and connector
            // copies are kept in their maps but not painted.
            if (!String.IsNullOrEmpty(m_clickNum))
            {
                foreach (IFigure figure in m_copyRouteSegmentFigureMap.Values)
                {
                    figure.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_penLime10, null);
                }


                foreach (IFigure figure in m_copyRouteCircuitFigureMap.Values)
                {
                    double halfSize = figure.VisibleBox.HalfWidth;
                    if (figure.VisibleBox.HalfHeight > halfSize)
                        halfSize = figure.VisibleBox.HalfHeight;

                    CircleFigure circle = new CircleFigure(figure.VisibleBox.CenterX, figure.VisibleBox.CenterY, halfSize * 1.2);
                    circle.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_penLime10, null);
                }
            }

            // Scaling by 15 enlarges both the font and the offsets, so the second line at y 1.2
            // lands 18 device units below the first.
            graphics.ScaleTransform(15.0f, 15.0f);
            // String 그리기
            graphics.DrawString("Circuit : " + m_circuitName, GraphicsFactory.GetFont("Arial"), Brushes.White, 0.0f, 0.0f);
            graphics.DrawString("Cancel : ESC", GraphicsFactory.GetFont("Arial"), Brushes.White, 0.0f, 1.2f);
            // ResetTransform returns the graphics to the identity matrix after the text is drawn.
            graphics.ResetTransform();
        }

        /// <summary>
        /// 마우스 다운 이벤트 함수입니다.
        /// </summary>
        /// <param name="e"></param>
        public void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {

        }

        /// <summary>
        /// 마우스 더블클릭 이벤트 함수입니다.
        /// </summary>
        /// <param name="e"></param>
        public void OnMouseDoubleDown(System.Windows.Forms.MouseEventArgs e)
        {
        }

        /// <summary>
        /// 마우스 이동 이벤트 함수입니다.
        /// </summary>
        /// <param name="e"></param>
        public void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
        }

        /// <summary>
        /// 마우스 업 이벤트 함수입니다.
        /// </summary>
        /// <param name="e"></param>
        public void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {

        }

        /// <summary>
        /// 키 다운 이벤트 함수입니다.
        /// </summary>
        public void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {

        }

        /// <summary>
        /// 도구를 업데이트합니다.
        /// </summary>
        public void Update()
        {
        }

        /// <summary>
        /// 라우팅 도커가 나올지를 반환합니다.
        /// </summary>
        public override bool CanDraw
        {
            // True while m_clickCounter is -1 or greater.
            get { return m_clickCounter >= -1; }
        }

        /// <summary>
        /// Route 도커가 나올지를 반환합니다.
        /// </summary>
        private bool CanCreate
        {
            // True only when m_clickCounter is exactly 0.
            get { return m_clickCounter == 0; }
        }

        /// <summary>
        /// 소멸자에서 Dispose 코드를 생성합니다.
        /// </summary>
        /// 
        ~FindCircuitConnectionTool()
        {
            // The finalizer passes false, so only the handler removal and the flag update run.
            Dispose(false);
        }

        /// <summary>
        /// Dispose()메소드를 만들어주고, 코드를 삽입합니다.
        /// </summary>
        public void Dispose()
        {
            // Suppressing finalization after an explicit dispose keeps the finalizer from running
            // Dispose(false) again.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            //if 문의 담아있는 코드는 중복 호출 방지를 위한 코드 입니다.
            if (m_isDisposed) return;
            if (disposing)
            {
                //여기는 dispose메소드가 호출됬을때 리소스를 해제해주는 부분입니다.
            }
            // Removing a newly created delegate works because delegates compare equal by target
            // and method, so this detaches the handler added in RouteListViewSetting; it runs on
            // both the disposing and the finalizer paths.
            if (m_listView != null) m_listView.MouseDoubleClick -= new System.Windows.Forms.MouseEventHandler(m_listView_MouseDoubleClick); 
            m_isDisposed = true;
        }

        /// <summary>
        /// NLJ의 SegmentModel을 기존 회로에 추가 시키는 메소드입니다.
        /// </summary>
        public void EditTotalSegmentModelForJoint()
        {
            // 조인트한 회로에 아무것도 없으면서 NLJ가 1개 일때
            if (m_segmentModelMap.Count == 1)
            {
                // When the route holds exactly one segment, the joint segments are merged in and
                // repeats are absorbed; for example, map {S1} with joint segments [S1, S1] stays
                // at one entry, which lets the branch below run.
                for (int i = 0; i < m_jointSegmentList.Count; i++)
                {
                    if (!m_segmentModelMap.ContainsKey(m_jointSegmentList[i].Id))
                    {
                        m_segmentModelMap.Add(m_jointSegmentList[i].Id, m_jointSegmentList[i]);
                    }
                }
            }
            
            // This branch runs only when the route holds one segment and exactly two joint models;
            // it draws one line between the two joint pivots and then empties the segment model
            // map. Redraw skips copies whose segment is no longer in m_segmentModelMap, so the
            // original segment copies are no longer drawn once it is cleared.
            if (m_segmentModelMap.Count == 1 && m_jointModelList.Count == 2)
            {
                // Both joint figures are cast to CompoundFigure to read their pivot points, which
                // become the two ends of the new line.
                var jointStripFigureFirst = m_otherLyr.FindFigure(m_jointModelList[0].Id);
                var jointCompoundFigureFirst = jointStripFigureFirst as CompoundFigure;
                PointD pivotPt1 = new PointD(jointCompoundFigureFirst.PivotX, jointCompoundFigureFirst.PivotY);

                var jointStripFigureSecond = m_otherLyr.FindFigure(m_jointModelList[1].Id);
                var jointCompoundFigureSecond = jointStripFigureSecond as CompoundFigure;
                PointD pivotPt2 = new PointD(jointCompoundFigureSecond.PivotX, jointCompoundFigureSecond.PivotY);

                var jointSegment = new SegmentFigure(pivotPt1, pivotPt2);

                m_copySegmentFigureMap.Add(jointSegment.UniqueName, jointSegment);
                m_segmentModelMap.Clear();
            }

            // 회로 보드 안에 drivenParts가 몇개나 있건 상관 없이 조인트가 2개라는 가정하에 확장
            else
            {
                
                // Each joint whose segment exists is classified with JointSegmentConnectionCheck,
                // and a line from the node on the route side to the joint's pivot takes the place
                // of that segment's highlight.
                for (int i = 0; i < m_jointModelList.Count; i++)
                {
                    var jointSegmentModel = m_design.Document.Topologies.FindItem<Segment>(m_oor[m_jointModelList[i].Id].ParentRelationId);
                    if (jointSegmentModel == null)
                        continue;
                    var jointStripFigure = m_otherLyr.FindFigure(m_jointModelList[i].Id);
                    var jointCompoundFigure = jointStripFigure as CompoundFigure;
                    PointD pivotPt = new PointD(jointCompoundFigure.PivotX, jointCompoundFigure.PivotY);

                    // 경로 정보 중에서, 현재 조인트의 정보가 하나의 세그먼트만 표시하고 있을 때 Figure 확장
                    if (JointSegmentConnectionCheck(jointSegmentModel, m_segmentModelMap) == 1)
                    {
                        // Result 1 means another route segment meets the joint segment at its
                        // start node, so the line runs from that node's centre to the joint pivot.
                        var nodeFigureEnd = m_nodeLyr.FindFigure(jointSegmentModel.StartNodeId);
                        PointD nodePt = new PointD(nodeFigureEnd.FitBox.CenterX, nodeFigureEnd.FitBox.CenterY);
                        SegmentFigure connFigure = new SegmentFigure(nodePt, pivotPt);

                        // The key is the new figure's UniqueName rather than a segment id, so no
                        // entry in m_segmentModelMap points to it. Redraw draws such copies
                        // without a segment model in blue.
                        m_copySegmentFigureMap.Add(connFigure.UniqueName, connFigure);

                        // Dropping the Id leaves only the partial line visible for this segment.
                        if (m_segmentModelMap.ContainsKey(jointSegmentModel.Id))
                            m_segmentModelMap.Remove(jointSegmentModel.Id);
                    }

                    else if (JointSegmentConnectionCheck(jointSegmentModel, m_segmentModelMap) == 2)
                    {
                        // Result 2 is the mirror case, where the route continues from the end
                        // node; results 0, 3 and 4 leave the segment and both maps unchanged.
                        var nodeFigureStart = m_nodeLyr.FindFigure(jointSegmentModel.EndNodeId);
                        PointD nodePt = new PointD(nodeFigureStart.FitBox.CenterX, nodeFigureStart.FitBox.CenterY);
                        SegmentFigure connFigure = new SegmentFigure(nodePt, pivotPt);

                        m_copySegmentFigureMap.Add(connFigure.UniqueName, connFigure);

                        if (m_segmentModelMap.ContainsKey(jointSegmentModel.Id))
                            m_segmentModelMap.Remove(jointSegmentModel.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Tells on which side of a joint segment the route continues. It returns 3 when the map
        /// holds a single segment; otherwise 0 if other route segments touch both its start and end
        /// nodes, 1 for start only, 2 for end only and 4 for neither. For example, a start node
        /// shared with route segment S1 and an end node touching only the joint segment gives 1.
        /// </summary>
        public int JointSegmentConnectionCheck(Segment jointSegment, Dictionary<string, Segment> segmentModelMap)
        {
            if (segmentModelMap.Count == 1)      // type = 3
            {
                return 3;
            }
            // Both nodes are dereferenced below, so the joint segment's start and end nodes must
            // exist in the topology.
            var nodeStartModel = m_design.Document.Topologies.FindItem<Node>(jointSegment.StartNodeId);
            var nodeEndModel = m_design.Document.Topologies.FindItem<Node>(jointSegment.EndNodeId);

            bool startCheck = false;
            foreach (SegmentAttachInfo connectedSegment in nodeStartModel.ConnectedSegments)
            {
                if (connectedSegment.SegmentId == jointSegment.Id)
                {
                    continue;
                }
                else if (segmentModelMap.ContainsKey(connectedSegment.SegmentId))
                {
                    startCheck = true;
                    break;
                }
            }

            bool endCheck = false;
            foreach (SegmentAttachInfo connectedSegment in nodeEndModel.ConnectedSegments)
            {
                if (connectedSegment.SegmentId == jointSegment.Id)
                {
                    continue;
                }
                else if (segmentModelMap.ContainsKey(connectedSegment.SegmentId))
                {
                    endCheck = true;
                    break;
                }
            }

            if (startCheck & endCheck)       // type = 0
                return 0;
            else if (startCheck && !endCheck)   // type = 1
                return 1;
            else if (!startCheck & endCheck)    // type = 2
                return 2;
            else    // type =4 // 그럴리 없으니?
                return 4;
        }

        #region Helper Method
        /// <summary>
        /// Each copy helper looks up the figure with a model's Id in one layer, stores the result
        /// of Copy() under that Id and skips Ids with no figure; nodes come from the node layer,
        /// segments from the segment layer, connectors from the others layer and circuits from the
        /// annotation layer.
        /// </summary>
        private Dictionary<string, IFigure> CopyNodeFigures(Dictionary<string, Node> nodeMap)
        {
            var copyNodeFigureMap = new Dictionary<string, IFigure>();
            var nodeLayer = AppHelper.GetLayer(Design, HarnessLayerType.Node);

            foreach (KeyValuePair<string, Node> pair in nodeMap)
            {
                var simbolFigure = nodeLayer.FindFigure(pair.Key);
                if (simbolFigure == null)
                {
                    continue;
                }
                var copySymbol = simbolFigure.Copy();
                copyNodeFigureMap.Add(pair.Key, copySymbol);
            }

            return copyNodeFigureMap;
        }

        /// <summary>
        /// The keys match segment Ids, which Redraw uses to find each copy's segment model and
        /// choose its pen.
        /// </summary>
        private Dictionary<string, IFigure> CopySegmentFigures(Dictionary<string, Segment> segmentMap)
        {
            var copySegmentFigureMap = new Dictionary<string, IFigure>();
            var segmentLayer = AppHelper.GetLayer(Design, HarnessLayerType.Segment);

            foreach (KeyValuePair<string, Segment> pair in segmentMap)
            {
                var segmentFigure = segmentLayer.FindFigure(pair.Key);
                if (segmentFigure == null)
                {
                    continue;
                }
                var copySegmentFigure = segmentFigure.Copy();
                copySegmentFigureMap.Add(pair.Key, copySegmentFigure);
            }

            return copySegmentFigureMap;
        }

        /// <summary>
        /// Connector figures are found in the others layer by connector assignment Id; the same
        /// layer type holds the joint figures that EditTotalSegmentModelForJoint reads.
        /// </summary>
        private Dictionary<string, IFigure> CopyConnectorFigures(Dictionary<string, ConnectorAssignment> connectorMap)
        {
            var copyConnecterFigureMap = new Dictionary<string, IFigure>();
            var otherLayer = AppHelper.GetLayer(Design, HarnessLayerType.Others);

            foreach (KeyValuePair<string, ConnectorAssignment> pair in connectorMap)
            {
                //  임시 방편으로... 
                var connectorFigure = otherLayer.FindFigure(pair.Key);
               
                if (connectorFigure == null)
                {
                    continue;
                }
                var copyConnectFigure = connectorFigure.Copy();
                copyConnecterFigureMap.Add(pair.Key, copyConnectFigure);
            }

            return copyConnecterFigureMap;
        }

        /// <summary>
        /// Circuit figures are found in the annotation layer by circuit reference Id; Redraw uses
        /// only their visible boxes, to place the rings.
        /// </summary>
        private Dictionary<string, IFigure> CopyCircuitFigures(IDictionary<string, CircuitReference> circuitMap)
        {
            var copyCircuitFigureMap = new Dictionary<string, IFigure>();
            var annotationLayer = AppHelper.GetLayer(Design, HarnessLayerType.Annotation);

            foreach (KeyValuePair<string, CircuitReference> pair in circuitMap)
            {
                var circuitFigure = annotationLayer.FindFigure(pair.Key);
                if (circuitFigure == null)
                {
                    continue;
                }
                var copycircuitFigure = circuitFigure.Copy();
                copyCircuitFigureMap.Add(pair.Key, copycircuitFigure);
            }
            return copyCircuitFigureMap;
        }



        #endregion
    }
}
