/*
 * Highlights everything wired to a chosen set of connectors. The constructor resolves each
 * connector figure to its assignment model. It then collects every circuit that shares a name with
 * that connector's circuits, the nodes those circuit names run through and the segments found from
 * those nodes. Finally it copies the matching figures from their layers. Redraw paints these
 * copies in a fixed sequence of colours and writes a legend with counts and the total virtual
 * length. A strip/split joint also contributes its main circuit, which is drawn in yellow-green.
 * All maps are filled in the constructor, and the input handlers are empty, so the tool only
 * displays results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using WiringSystem.Model.Topology;

using ZenbeNex;
// using ZenbeNex.Class; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using ZenbeNex.View;
using ZenbeNex.Action;
using ZenbeNex.Controller;
// using ZenbeNex.Serialization; (no file declares this namespace)

using WiringSystem.Presentor.Helper;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
// using WiringSystem.Presentor.Action; (no file declares this namespace)
// using WiringSystem.Model.Enums; (no file declares this namespace)
// using WiringSystem.Model.Locations; (no file declares this namespace)

namespace WiringSystem.Presentor.CreationTool
{
    /// <summary>
    /// Design, m_clickCounter and the overridden CanDraw come from CreateHarnessTool; IController
    /// supplies the input and drawing hooks below.
    /// </summary>
    public class FindConnectorConnectionTool : CreateHarnessTool, IController
    {
        readonly IHarnessDesign m_design;

        /// <summary>
        /// Model maps keyed by model Id. The ContainsKey checks in the constructor keep each model
        /// once, even when several connectors reach the same circuit, node or segment.
        /// </summary>
        Dictionary<string, CircuitReference> m_circuitModelMap;
        Dictionary<string, ConnectorAssignment> m_connectorModelMap;
        Dictionary<string, Node> m_nodeModelMap;
        Dictionary<string, Segment> m_segmentModelMap;

        /// <summary>
        /// Marker sets where only the keys matter, because each value equals its key. Connector
        /// entries use the figure's unique name and circuit entries use the circuit Id; Redraw
        /// checks them to switch colours.
        /// </summary>
        Dictionary<string, string> m_SameConnModelMap;
        Dictionary<string, string> m_SameCirModelMap;

        /// <summary>
        /// Copies of layer figures, keyed like the model maps; Redraw draws these copies rather
        /// than the layer's own figures.
        /// </summary>
        Dictionary<string, IFigure> m_copyCircuitFigureMap;
        Dictionary<string, IFigure> m_copyConnectorFigureMap;
        Dictionary<string, IFigure> m_copyNodeFigureMap;
        Dictionary<string, IFigure> m_copySegmentFigureMap;

        /// <summary>
        /// Figures for a joint's main circuit and its segments. Their segments are skipped in the
        /// red segment pass and painted yellow-green at the end of Redraw.
        /// </summary>
        Dictionary<string, IFigure> m_copyJointMainCircuitFigureMap;
        Dictionary<string, IFigure> m_copyJointMainSegmentFigureMap;

        /// <summary>
        /// Sum of segment virtual lengths; CallTotalLehgth fills it and the legend shows it.
        /// </summary>
        double m_totalLength = 0;

        /// <summary>
        /// Only the Values of connectorFigures are read; its keys play no part. When zoom is true,
        /// the view zooms to all copied figures after every map is built.
        /// </summary>
        public FindConnectorConnectionTool(IHarnessDesign design, IDictionary<string, IFigure> connectorFigures, bool zoom)
            : base(design)
        {
            m_design = design;

            m_circuitModelMap = new Dictionary<string, CircuitReference>();
            m_connectorModelMap = new Dictionary<string, ConnectorAssignment>();
            m_nodeModelMap = new Dictionary<string, Node>();
            m_segmentModelMap = new Dictionary<string, Segment>();

            m_SameConnModelMap = new Dictionary<string, string>();
            m_SameCirModelMap = new Dictionary<string, string>();
            m_copyJointMainCircuitFigureMap = new Dictionary<string, IFigure>();
            m_copyJointMainSegmentFigureMap = new Dictionary<string, IFigure>();

            foreach (var figure in connectorFigures.Values)
            {
                // Connections
                var connectorModel = m_design.Document.PartAssignments.FindItem<ConnectorAssignment>(figure.UniqueName);
                // A figure that is not a plain connector assignment is tried as a strip/split
                // joint. The joint is held in the same variable, and the later 'as' cast picks it
                // out again.
                if(connectorModel==null)
                    connectorModel = m_design.Document.PartAssignments.FindItem<StripSplitJointAssignment>(figure.UniqueName);

                // A figure that resolves to neither model adds nothing to any map.
                if (connectorModel == null)
                    continue;

                if (!m_connectorModelMap.ContainsKey(connectorModel.Id))
                {
                    m_connectorModelMap.Add(connectorModel.Id, connectorModel);
                }

                // These are the circuits on this connector; the loop below widens each one by
                // circuit name across the design.
                var circuitModelMapByConnectorMoel = FindHelper.GetCircuitModelMapByConnectorModel(m_design, connectorModel);
                bool hasSameCircuit = false;

                foreach (var circuitModel in circuitModelMapByConnectorMoel.Values)
                {
                    // Circuits are collected by name rather than by this single reference, so
                    // every circuit model the helper returns for the name is added.
                    var circuitModelMap = FindHelper.GetCircuitModelMapByCircuitName(m_design, circuitModel.CircuitName);
                    foreach (var cirModel in circuitModelMap.Values)
                    {
                        if (!m_circuitModelMap.ContainsKey(cirModel.Id))
                        {
                            m_circuitModelMap.Add(cirModel.Id, cirModel);
                        }
                    }

                    // Nodes are looked up per circuit name. Segments are then derived from that
                    // name's node map only, not from the accumulated m_nodeModelMap.
                    var nodeModelMap = FindHelper.GetNodeModelMapByCircuitName(m_design, circuitModel.CircuitName);
                    foreach (var nodeModel in nodeModelMap.Values)
                    {
                        if (!m_nodeModelMap.ContainsKey(nodeModel.Id))
                        {
                            m_nodeModelMap.Add(nodeModel.Id, nodeModel);
                        }
                    }

                    var segmentModelMap = FindHelper.GetSegmentModelMapByNodeModelMap_TEST(m_design, nodeModelMap);
                    foreach (var segmentModel in segmentModelMap.Values)
                    {
                        if (!m_segmentModelMap.ContainsKey(segmentModel.Id))
                        {
                            m_segmentModelMap.Add(segmentModel.Id, segmentModel);
                        }
                    }

                    // 동일 Connenctor, 동일 Circuit 찾기
                    var circuitList = circuitModelMapByConnectorMoel.Values.Where(c => c.CircuitName.Equals(circuitModel.CircuitName));
                    // Counts this connector's circuits that have the current circuit's name. For
                    // example, two references with the same name give a count of 2, so each is
                    // marked when the loop visits it and later drawn blue. A single reference
                    // leaves the circuit unmarked.
                    if (circuitList.Count( )> 1)
                    {
                        m_SameCirModelMap[circuitModel.Id] = circuitModel.Id;
                        hasSameCircuit = true;
                    }
                }
                // The check is on this connector's own circuits. A connector is marked lime only
                // when one of its circuits is repeated on it.
                if(hasSameCircuit)
                    m_SameConnModelMap.Add(figure.UniqueName, figure.UniqueName);

                //Joint(Main, Branch)

                var jointModel = connectorModel as StripSplitJointAssignment;
                // Only a strip/split joint carries a main circuit. Its circuits and segments are
                // copied straight into the joint maps, and the main circuit's nodes are used only
                // to find those segments.
                if (jointModel != null)
                {
                    // Main
                    if (!String.IsNullOrEmpty(jointModel.MainCircuit))
                    {
                        var mainCircuitModelMap = FindHelper.GetCircuitModelMapByCircuitName(m_design, jointModel.MainCircuit);
                        var mainNodeModelMap = FindHelper.GetNodeModelMapByCircuitName(m_design, jointModel.MainCircuit);
                        var mainSegmentModelMap = FindHelper.GetSegmentModelMapByNodeModelMap_TEST(m_design, mainNodeModelMap);

                        // Assignment replaces the joint maps. When several joints with a main
                        // circuit are passed, only the last one processed keeps its figures.
                        m_copyJointMainCircuitFigureMap=CopyCircuitFigures(mainCircuitModelMap);
                        m_copyJointMainSegmentFigureMap = CopySegmentFigures(mainSegmentModelMap);
                    }
                }

                

            }

            // Copies are made once, after every connector has been processed, so each collected
            // model yields exactly one figure.
            m_copyCircuitFigureMap = CopyCircuitFigures(m_circuitModelMap);
            m_copyConnectorFigureMap = CopyConnectorFigures(m_connectorModelMap);
            m_copyNodeFigureMap = CopyNodeFigures(m_nodeModelMap);
            m_copySegmentFigureMap = CopySegmentFigures(m_segmentModelMap);

            // Adds to m_totalLength instead of resetting it, and must run before the legend is
            // drawn.
            CallTotalLehgth(m_segmentModelMap);

            if (zoom)
            {
                // The joint main figures are included so that the zoom frame covers them as well.
                List<IFigure> zoomList = new List<IFigure>();
                zoomList.AddRange(m_copyCircuitFigureMap.Values);
                zoomList.AddRange(m_copyConnectorFigureMap.Values);
                zoomList.AddRange(m_copyNodeFigureMap.Values);
                zoomList.AddRange(m_copySegmentFigureMap.Values);
                zoomList.AddRange(m_copyJointMainCircuitFigureMap.Values);
                zoomList.AddRange(m_copyJointMainSegmentFigureMap.Values);

                var zoomToFigureAction = new ZoomToFiguresAction(m_design.Presentor.View, zoomList, 1);
                zoomToFigureAction.Run();
            }
            
        }

        /// <summary>
        /// Adds the virtual length of every property of every segment. For example, a segment with
        /// properties 100 and 150 adds 250. The total accumulates, so a second call adds the same
        /// sum again.
        /// </summary>
        public void CallTotalLehgth(Dictionary<string, Segment> segmentMap)
        {
            //총 길이 구하기.
            foreach (var segmentPair in segmentMap)
            {
                foreach (var property in segmentPair.Value.Properties)
                {
                    var virualLength = Convert.ToDouble(property.VirtualLength.Value.Component);
                    m_totalLength += virualLength;
                }
            }
        }

        #region IController∏‚πˆ

        /// <summary>
        /// The input handlers are empty, so the tool reacts to no mouse or key input of its own.
        /// </summary>
        public void OnMouseDown(MouseEventArgs e)
        {
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {    
        }

        public void Update()
        {
        }

        /// <summary>
        /// Passes run in a fixed order, and later passes paint over earlier ones: nodes, red
        /// segments, connector boxes, circuit rings, blue multi-property segments, yellow-green
        /// joint main circuits and segments, then the legend.
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            // 결선된 Node Highlight Draw
            foreach (IFigure copyFigure in m_copyNodeFigureMap.Values)
            {
                Pen pen = PenSettingHelper.HilightPen_255YellowGreen5Round();

                copyFigure.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, pen, null);
            }

            /// <summary>
            /// 결선된 segment line Draw
            /// </summary>
            /// <param name="graphics"></param>
            foreach (var copyFigureSet in m_copySegmentFigureMap)
            {
                // Joint main segments are left to the yellow-green pass at the end.
                if (m_copyJointMainSegmentFigureMap.ContainsKey(copyFigureSet.Key))
                    continue;

                Pen pen = PenSettingHelper.HilightPen_255Red10Round();

                copyFigureSet.Value.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, pen, null);
            }

            /// <summary>
            /// 결선 Connector(중복 Str) 박스 Highlight Draw
            /// </summary>
            /// <param name="pair"></param>
            foreach (var pair in m_copyConnectorFigureMap)
            {
                // A connector with a repeated circuit gets a lime outline and fill; all others get
                // yellow.
                Pen pen = m_SameConnModelMap.ContainsKey(pair.Key) ? PenSettingHelper.HilightPen_255Lime5Round() : PenSettingHelper.HilightPen_255Yellow5Round();
                System.Drawing.Brush brush= m_SameConnModelMap.ContainsKey(pair.Key) ? System.Drawing.Brushes.Lime : System.Drawing.Brushes.Yellow;
                pair.Value.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, pen, brush);                      
            }
            /// <summary>
            /// 결선 Circuit(Str)
            /// </summary>
            /// <param name="pair"></param>
            foreach (var pair in m_copyCircuitFigureMap)
            {
                var circuitFigure = pair.Value;

                // A repeated circuit is ringed with the blue 7 pen, and every other circuit with
                // the red 10 pen.
                Pen pen = m_SameCirModelMap.ContainsKey(pair.Key) ? PenSettingHelper.HilightPen_255Blue7Round() : PenSettingHelper.HilightPen_255Red10Round();
                // The ring is centred on the circuit figure's visible box, with 1.2 times its half
                // width as the size argument. For example, a half width of 10 gives 12, so the
                // ring sits outside the box.
                CircleFigure circleFigure = new CircleFigure(circuitFigure.VisibleBox.CenterX, circuitFigure.VisibleBox.CenterY, circuitFigure.VisibleBox.HalfWidth * 1.2);
                circleFigure.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, pen, null);

            }

            // Virtual 구간 파란색으로 칠하기.           
            foreach (var segmentModel in m_segmentModelMap.Values)
            {
                // The segment model, layer and figure are looked up again and copied on every
                // redraw. Only segments with more than one property are drawn, in blue over their
                // earlier red line.
                var model = Design.Document.Topologies.FindItem<Segment>(segmentModel.Id);
                var layer = AppHelper.GetLayer(Design, HarnessLayerType.Segment);
                var f = layer.FindFigure(segmentModel.Id);
                var copy = f.Copy();

                Pen pen = PenSettingHelper.HilightPen_255Blue10Round();

                if (model.Properties.Count > 1)
                {
                    copy.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, pen, null);
                }
            }
            // Joint main circuits use the same ring geometry as above, in yellow-green.
            foreach (var copyFigure in m_copyJointMainCircuitFigureMap.Values)
            {
                Pen pen = PenSettingHelper.HilightPen_255YellowGreen10Round();
                
                CircleFigure circleFigure = new CircleFigure(copyFigure.VisibleBox.CenterX, copyFigure.VisibleBox.CenterY, copyFigure.VisibleBox.HalfWidth * 1.2);
                circleFigure.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, pen, null);
            }
            foreach (var copySegmentSet in m_copyJointMainSegmentFigureMap)
            {
                Pen pen = PenSettingHelper.HilightPen_255YellowGreen10Round();

                copySegmentSet.Value.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, pen, null);
            }

            string guideString1 = "Cancel : ESC";
            string guideString2 = "Connector : " + m_connectorModelMap.Count;
            // The copy map has one entry per collected circuit, so this count equals the size of
            // m_circuitModelMap.
            string guideString3 = "Circuit : " + m_copyCircuitFigureMap.Count;
            string guideString4 = "Segment : " + m_segmentModelMap.Count;
            string guideString5 = "TotalLength : " + m_totalLength.ToString();
            System.Drawing.Font font = GraphicsFactory.GetFont("Arial");

            // Text positions are in scaled units, and each line sits 1.2 units lower, which is 18
            // device units after the 15x scale. ResetTransform then clears the scale, including
            // any transform that was active before Redraw, so later drawing is not enlarged.
            graphics.ScaleTransform(15, 15);
            graphics.DrawString(guideString1, font, System.Drawing.Brushes.White, 0, 0);
            graphics.DrawString(guideString2, font, System.Drawing.Brushes.White, 0, 1.2f);
            graphics.DrawString(guideString3, font, System.Drawing.Brushes.White, 0, 2.4f);
            graphics.DrawString(guideString4, font, System.Drawing.Brushes.White, 0, 3.6f);
            graphics.DrawString(guideString5, font, System.Drawing.Brushes.White, 0, 4.8f);
            graphics.ResetTransform();

        }
        #endregion

        bool CanCreate
        {
            // True only while the base class's m_clickCounter is zero.
            get { return (m_clickCounter == 0); }
        }

        public override bool CanDraw
        {
            // Holds for any counter value from -1 upward.
            get { return (m_clickCounter >= -1); }
        }

        #region Copy 관련 메소드
        /// <summary>
        /// Each key is looked up in the Node layer and its figure copy is stored under the same
        /// key. Keys are unique because they come from a dictionary.
        /// </summary>
        private Dictionary<string, IFigure> CopyNodeFigures(Dictionary<string, Node> nodeMap)
        {
            var copyNodeFigureMap = new Dictionary<string, IFigure>();
            var layer = AppHelper.GetLayer(Design, HarnessLayerType.Node);

            foreach (var nodePair in nodeMap)
            {
                var srcFigure = layer.FindFigure(nodePair.Key);
                var copyFigure = srcFigure.Copy();
                copyNodeFigureMap.Add(nodePair.Key, copyFigure);
            }
            return copyNodeFigureMap;
        }

        private Dictionary<string, IFigure> CopySegmentFigures(Dictionary<string, Segment> segmentMap)
        {
            var copySegmentFigureMap = new Dictionary<string, IFigure>();
            var layer = AppHelper.GetLayer(Design, HarnessLayerType.Segment);

            foreach (var segmentPair in segmentMap)
            {
                var srcFigure = layer.FindFigure(segmentPair.Key);
                var copyFigure = srcFigure.Copy();
                copySegmentFigureMap.Add(segmentPair.Key, copyFigure);
            }
            return copySegmentFigureMap;
        }

        private Dictionary<string, IFigure> CopyConnectorFigures(Dictionary<string, ConnectorAssignment> connectorMap)
        {
            var copyConnectorFigureMap = new Dictionary<string, IFigure>();
            // Connector figures are found on the Others layer.
            var layer = AppHelper.GetLayer(Design, HarnessLayerType.Others);

            foreach (var connectorPair in connectorMap)
            {
                var srcFigure = layer.FindFigure(connectorPair.Key);
                var copyFigure = srcFigure.Copy();
                copyConnectorFigureMap.Add(connectorPair.Key, copyFigure);
            }
            return copyConnectorFigureMap;
        }

        private Dictionary<string, IFigure> CopyCircuitFigures(IDictionary<string, CircuitReference> circuitMap)
        {
            var copyCircuitFigureMap = new Dictionary<string, IFigure>();
            // Circuit figures are found on the Annotation layer, keyed by circuit Id.
            var layer = AppHelper.GetLayer(Design, HarnessLayerType.Annotation);

            foreach (var circuitPair in circuitMap)
            {
                var srcFigure = layer.FindFigure(circuitPair.Key);
                var copyFigure = srcFigure.Copy();
                copyCircuitFigureMap.Add(circuitPair.Key, copyFigure);
            }
            return copyCircuitFigureMap;
        }
        #endregion

    }
}
