/*
 * Places a strip-split joint on a harness segment, with a preview that follows the cursor and a
 * live readout of how the segment length splits. The constructor works from the joint name, the
 * main circuit and the branch circuit names. It gathers the main-path circuits, nodes, segments
 * and connectors, plus the branch circuits. It copies their figures for highlighting and sets up a
 * collision checker that only tests the copied main segments. OnMouseMove hit-tests and moves the
 * symbol, and Redraw, through JointHighlight, stores the split lengths, side node ids and box pins
 * in fields. OnMouseDown reads those fields, so a Redraw after a hit must come before a click; it
 * then checks distances, puts branch circuits on sides, collects high-voltage parts and runs
 * CenterStripJointCreator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
// using CadControl; (no file declares this namespace)
using DevExpress.XtraEditors;
using Lemonade;
using ZenbeNex;
using Lemonade.Mathmatics;
using System.Drawing;
using ZenbeNex.Controller;
using ZenbeNex.View;
using ZenbeNex.Util;
using ZenbeNex.Kernel;
using ZenbeNex.Action;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.Foundation;
using WiringSystem.Presentor;
using WiringSystem.Presentor.Management;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Parts;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.CompositeAction;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Symbol;
using Lemonade.Core;

namespace WiringSystem.Harness.Commands
{
    /// <summary>
    /// 회로를 중간에 삽입할 때 사용(메인회로의 선과 노드는 남김).
    /// 기존 StripJoint로 회로가 추가되면 메인회로의 노드와 선이 합쳐짐.
    /// </summary>
    public class AddGeneralJointTool : WiringSystem.Presentor.CreationTool.CreateHarnessTool, IController
    {
        /// <summary>
        /// Design the tool works on; every model lookup, layer, sheet grid value and view call goes
        /// through it.
        /// </summary>
        private WiringSystem.Presentor.IHarnessDesign m_design;

        /// <summary>
        /// Annotation layer; the constructor looks up branch circuit figures in it by circuit id.
        /// </summary>
        private ZenbeNex.ILayer m_annoLyr;

        /// <summary>
        /// Segment layer; the collision checker tests against it, and JointHighlight looks up
        /// neighbouring segment figures in it.
        /// </summary>
        private ZenbeNex.ILayer m_segLyr;

        /// <summary>
        /// Highlight pens set in the constructor: yellow-green for the main path, red for the
        /// branch path and box-joint symbol, yellow for connectors.
        /// </summary>
        private Pen m_mainPathPen;

        private Pen m_branchPathPen;

        private Pen m_connectorPen;

        /// <summary>
        /// Hit tester whose candidate list is the copied main-path segments only. Its Success,
        /// CollisionFigure and CollisionLocation feed JointHighlight, OnMouseDown and the symbol
        /// helpers.
        /// </summary>
        private readonly ZenbeNex.Kernel.ICollisionChecker m_collCheck;

        /// <summary>
        /// Sheet grid step (X, Y), passed to every joint symbol; its X part also sizes the text
        /// labels and node markers.
        /// </summary>
        private PointD m_grid;

        /// <summary>
        /// Cursor in CAD coordinates, refreshed by OnMouseMove; JointHighlight rotates the preview
        /// symbol about it and projects it onto the hit line piece.
        /// </summary>
        private PointD m_movePoint;

        /// <summary>
        /// Carries the joint symbol preview, built at the origin, along with the mouse;
        /// JointHighlight reads its Figure every frame.
        /// </summary>
        private readonly PointFigureMover m_figureMover;

        /// <summary>
        /// Segment model of the last hit found by JointHighlight; it is a new empty Segment until
        /// the first hit.
        /// </summary>
        private Segment m_selSegModel;

        /// <summary>
        /// m_selSegLength is the length split into left and right, and a box joint replaces it with
        /// DefaultInnerCircuitLength. m_orgSegLength always keeps the segment property length,
        /// which getBoxJointAdjLength subtracts from.
        /// </summary>
        private double m_selSegLength;
        private double m_orgSegLength;

        /// <summary>
        /// Left part of m_selSegLength, rounded to tens in JointHighlight and written into the
        /// joint's LeftJointInfo on click.
        /// </summary>
        private double m_leftLength;

        /// <summary>
        /// Right part, always m_selSegLength minus m_leftLength, so the two sum to the segment
        /// length shown in the readout.
        /// </summary>
        private double m_rightLength;

        /// <summary>
        /// Node id of the hit segment on the joint's left side; it is its start or end node
        /// depending on which symbol end lies nearer the segment start.
        /// </summary>
        private string m_leftNodeId;

        /// <summary>
        /// Counterpart of m_leftNodeId; together they become the HeadNodeId values and the side
        /// nodes for branch assignment.
        /// </summary>
        private string m_rightNodeId;

        /// <summary>
        /// Set in the constructor when a branch name carries the Sld, Sth or Hv marker; changes how
        /// the main circuit is found and how sides are chosen.
        /// </summary>
        private bool m_isShieldJoint = false;

        /// <summary>
        /// Set from the usm argument. When true, segments of branch circuits join the main path,
        /// box joints are off, the status text changes and the two-way warning is skipped.
        /// </summary>
        private bool m_usm;

        /// <summary>
        /// Set only by SetBoxJoint; it drives the red symbol, the length override, the pin labels,
        /// the cavity numbers and the adjustment lengths.
        /// </summary>
        private bool m_boxJoint = false;

        /// <summary>
        /// Lower of the two sorted cavity names from the main circuits; written into
        /// LeftJointInfo.BoxedJointCavityNumber.
        /// </summary>
        private string m_leftBoxPin;

        /// <summary>
        /// Higher of the two sorted cavity names; written into
        /// RightJointInfo.BoxedJointCavityNumber.
        /// </summary>
        private string m_rightBoxPin;

        /// <summary>
        /// Joint name and option content copied into the assignment on click; the option also picks
        /// which segment property length is used.
        /// </summary>
        private string m_strJointName;

        private string m_strJointOption;

        /// <summary>
        /// Main circuit name. When a branch name carries a marker, this becomes that branch name
        /// with the marker removed.
        /// </summary>
        private string m_strMainCircuit;

        /// <summary>
        /// Branch circuit names as passed in; some loops skip empty entries and others do not.
        /// </summary>
        private List<string> m_strBranchCircuitList;

        /// <summary>
        /// Shrink tube code, tube colour and material list, copied unchanged onto the new joint.
        /// </summary>
        private string m_strTubeCode;

        private string m_strTubeColor;

        private List<string> m_materialList;

        /// <summary>
        /// Thresholds checked by jointStateCheck: the main-circuit node to joint distance (120) and
        /// the joint to joint distance (60).
        /// </summary>
        private int MainCircuitLenSpec;

        private int jointLenSpec;

        /// <summary>
        /// Project revision; its WireList feeds SetSpecialCircuitFromWireList.
        /// </summary>
        private Revision m_revision;

        /// <summary>
        /// Nodes of the main path keyed by id; SetBoxJoint extends it and it picks the segments of
        /// the main path.
        /// </summary>
        private Dictionary<string, Node> m_nodeModelMap_mainPath;

        /// <summary>
        /// Main-path circuit models keyed by id; a box joint needs exactly two of these to label
        /// pins.
        /// </summary>
        private Dictionary<string, CircuitReference> m_circuitModelMap_mainPath;

        /// <summary>
        /// Branch circuit models keyed by circuit id, gathered from branch names without a marker.
        /// </summary>
        private Dictionary<string, CircuitReference> m_circuitModelMap_branchPath;

        /// <summary>
        /// Segments joining main-path nodes, and with m_usm also the segments between branch
        /// circuit nodes; the collision targets are copied from it.
        /// </summary>
        private Dictionary<string, Segment> m_segmentModelMap_mainPath;

        /// <summary>
        /// Original main-path circuit figures; only their copies are drawn.
        /// </summary>
        private Dictionary<string, IFigure> m_circuitFigureMap_mainPath;

        /// <summary>
        /// Copies of the main circuit figures, keeping the original UniqueName as key; Redraw
        /// circles them and GetCavities walks their keys.
        /// </summary>
        private Dictionary<string, IFigure> m_copyCircuitFigureMap_mainPath;

        private Dictionary<string, IFigure> m_circuitFigureMap_branchPath;

        private Dictionary<string, IFigure> m_copyCircuitFigureMap_branchPath;

        /// <summary>
        /// Copies of main segment figures with UniqueName set to the segment id, so a hit figure's
        /// UniqueName finds the Segment model.
        /// </summary>
        private Dictionary<string, IFigure> m_copySegmentFigureMap_mainPath;

        /// <summary>
        /// Branch-side highlight figures, cleared at the start of every Redraw and refilled by
        /// JointHighlight.
        /// </summary>
        private Dictionary<string, IFigure> m_copySegmentFigureMap_branchPath;

        /// <summary>
        /// Connectors of the main circuit; the copy map is highlighted, and getBoxJointAdjLength
        /// uses its first key.
        /// </summary>
        private Dictionary<string, ConnectorAssignment> m_connectorModelMap_mainPath;

        private Dictionary<string, IFigure> m_connectorFigureMap_mainPath;

        private Dictionary<string, IFigure> m_copyConnectorFigureMap_mainPath;

        #region Constructor
        /// <summary>
        /// AddGeneralJointTool
        /// </summary>
        /// <param name="design"></param>
        /// <param name="zoom"></param>
        /// <param name="usm"></param>
        /// <param name="strJointName"></param>
        /// <param name="strJointOption"></param>
        /// <param name="strMainCircuit"></param>
        /// <param name="strBranchCircuitList"></param>
        /// <param name="strTubeCode"></param>
        /// <param name="strTubeColor"></param>
        /// <param name="strMaterialList"></param>
        public AddGeneralJointTool(IHarnessDesign design, bool zoom, bool usm,
            string strJointName, string strJointOption, string strMainCircuit,
            List<string> strBranchCircuitList, string strTubeCode, string strTubeColor,
            List<string> strMaterialList) : base(design)
        {
            m_design = design;
            // Revision is fetched once here; later wire-list lookups in the HV helpers use this
            // snapshot.
            m_revision = HarnessProjectHelper.GetRevision(design);

            m_annoLyr = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            m_segLyr = AppHelper.GetLayer(m_design, HarnessLayerType.Segment);

            m_mainPathPen = PenSettingHelper.HilightPen_255YellowGreen5Round();
            m_branchPathPen = PenSettingHelper.HilightPen_255Red5Round();
            m_connectorPen = PenSettingHelper.HilightPen_255Yellow5Round();
            m_selSegModel = new Segment();

            // Grid step is read once, so a grid change while the tool is active does not resize
            // the symbol.
            m_grid = new PointD(m_design.SheetInformation.GridStepX, m_design.SheetInformation.GridStepY);
            m_movePoint = new PointD(0, 0);

            m_usm = usm;
            m_strJointName = strJointName;
            m_strJointOption = strJointOption;
            m_strMainCircuit = strMainCircuit;
            m_strBranchCircuitList = strBranchCircuitList;
            m_strTubeCode = strTubeCode;
            m_strTubeColor = strTubeColor;
            m_materialList = strMaterialList;

            // Fixed specs matching the figures quoted in the jointStateCheck prompts.
            MainCircuitLenSpec = 120;
            jointLenSpec = 60;

            // These maps must exist before the loop, because the marker branch merges lookup
            // results into them.
            m_circuitModelMap_branchPath = new Dictionary<string, CircuitReference>();
            m_circuitModelMap_mainPath = new Dictionary<string, CircuitReference>();
            m_circuitFigureMap_mainPath = new Dictionary<string, IFigure>();
            m_nodeModelMap_mainPath = new Dictionary<string, Node>();

            // tempSld is declared outside the loop and never cleared. Once one name carries a
            // marker, every later name also takes the marker branch, and Replace leaves unmarked
            // names unchanged.
            string tempSld = "";
            foreach (var branchCircuit in m_strBranchCircuitList.Where(branchCircuit => !string.IsNullOrEmpty(branchCircuit)))
            {
                // The three checks run in order and each overwrites tempSld, so in a name with
                // several markers Hv wins over Sth, which wins over Sld.
                if (branchCircuit.Contains(HarnessAppSettings.SldChar))
                {
                    tempSld = HarnessAppSettings.SldChar;
                }
                if (branchCircuit.Contains(HarnessAppSettings.SthChar))
                {
                    tempSld = HarnessAppSettings.SthChar;
                }
                if (branchCircuit.Contains(HarnessAppSettings.HvChar))
                {
                    tempSld = HarnessAppSettings.HvChar;
                }
                if (!string.IsNullOrEmpty(tempSld))
                {
                    // Main circuit becomes the marked name without its marker; with several marked
                    // names, the last one processed sets it.
                    m_strMainCircuit = branchCircuit.Replace(tempSld, "");
                    // Circuit models, figures and nodes of that stripped name are merged without
                    // duplicates, so several marked names pool into one main path.
                    Dictionary<string, CircuitReference> cirModelMap = FindHelper.GetCircuitModelMapByCircuitName(design, m_strMainCircuit);
                    foreach (var cM in cirModelMap)
                    {
                        if (!m_circuitModelMap_mainPath.ContainsKey(cM.Key))
                        {
                            m_circuitModelMap_mainPath.Add(cM.Key, cM.Value);
                        }
                    }
                    Dictionary<string, IFigure> cirFigMap = FindHelper.GetCircuitFigureMapByCircuitName(design, m_strMainCircuit);
                    foreach (var cF in cirFigMap)
                    {
                        if (!m_circuitFigureMap_mainPath.ContainsKey(cF.Key))
                        {
                            m_circuitFigureMap_mainPath.Add(cF.Key, cF.Value);
                        }
                    }
                    Dictionary<string, Node> nodeModelMap = FindHelper.GetNodeModelMapByCircuitName(design, m_strMainCircuit);
                    foreach (var nM in nodeModelMap)
                    {
                        if (!m_nodeModelMap_mainPath.ContainsKey(nM.Key))
                        {
                            m_nodeModelMap_mainPath.Add(nM.Key, nM.Value);
                        }
                    }
                    m_isShieldJoint = true;
                }
                else
                {
                    // Plain branch names give their circuit models, keyed by id; duplicates across
                    // names are dropped by the Where filter.
                    var branchModelMap = FindHelper.GetCircuitModelMapByCircuitName(design, branchCircuit);
                    foreach (var branchCircuitModel in branchModelMap.Values.Where(branchCircuitModel => !m_circuitModelMap_branchPath.ContainsKey(branchCircuitModel.Id)))
                    {
                        m_circuitModelMap_branchPath.Add(branchCircuitModel.Id, branchCircuitModel);
                    }
                }
            }
            m_circuitFigureMap_branchPath = new Dictionary<string, IFigure>();
            foreach (var cirModel in m_circuitModelMap_branchPath.Values)
            {
                // Figures are looked up by circuit id on the annotation layer, so they share keys
                // with the branch model map.
                IFigure fig = m_annoLyr.FindFigure(cirModel.Id);
                m_circuitFigureMap_branchPath.Add(cirModel.Id, fig);
            }

            // With no marker seen, the main path maps are replaced outright by lookups on the
            // given main circuit name.
            if (string.IsNullOrEmpty(tempSld))
            {
                m_circuitModelMap_mainPath = FindHelper.GetCircuitModelMapByCircuitName(design, m_strMainCircuit);
                m_circuitFigureMap_mainPath = FindHelper.GetCircuitFigureMapByCircuitName(design, m_strMainCircuit);
                m_nodeModelMap_mainPath = FindHelper.GetNodeModelMapByCircuitName(design, m_strMainCircuit);
            }
            // Connectors always come from the final m_strMainCircuit, which may be a stripped
            // branch name.
            m_connectorModelMap_mainPath = FindHelper.GetConnectorModelMapByCircuitName(design, m_strMainCircuit);
            m_connectorFigureMap_mainPath = FindHelper.GetConnectorFigureMapByCircuitName(design, m_strMainCircuit);

            // With no main-path nodes, the nodes of the branch circuits stand in, deduplicated by
            // node id.
            if (m_nodeModelMap_mainPath.Count == 0)
            {
                foreach (KeyValuePair<string, CircuitReference> cirM in m_circuitModelMap_branchPath)
                {
                    Node node = FindHelper.GetNodeModelByCircuitModel(m_design, cirM.Value);
                    if (!m_nodeModelMap_mainPath.ContainsKey(node.Id))
                        m_nodeModelMap_mainPath.Add(node.Id, node);
                }
            }

            // A single node means the main circuit ends at one point. SetBoxJoint may turn on box
            // mode and adds the neighbour nodes so segments can be found.
            if (m_nodeModelMap_mainPath.Count == 1)
            {
                #region Set Box Joint
                SetBoxJoint();
                // If no main circuit models exist, the first and last branch circuits fill in;
                // with one branch circuit both are the same entry and ContainsKey keeps one.
                if (m_circuitModelMap_mainPath.Count == 0)
                {
                    if (!m_circuitModelMap_mainPath.ContainsKey(m_circuitModelMap_branchPath.First().Key))
                        m_circuitModelMap_mainPath.Add(m_circuitModelMap_branchPath.First().Key, m_circuitModelMap_branchPath.First().Value);
                    if (!m_circuitModelMap_mainPath.ContainsKey(m_circuitModelMap_branchPath.Last().Key))
                        m_circuitModelMap_mainPath.Add(m_circuitModelMap_branchPath.Last().Key, m_circuitModelMap_branchPath.Last().Value);
                }
                #endregion
            }

            // Segments are derived from the node map after the box-joint step, so the added
            // neighbour nodes contribute their segments.
            m_segmentModelMap_mainPath = FindHelper.GetSegmentModelMapByNodeModelMap_TEST(m_design, m_nodeModelMap_mainPath);

            if (m_usm)
            {
                #region 연결된 세그는 무조건 메인회로에 반영
                Dictionary<string, Node> nodeModelMap_branchPath = new Dictionary<string, Node>();
                // Collects every node of every branch circuit by circuit name; the Where filter
                // keeps the first entry per node id.
                foreach (var nodeM in m_circuitModelMap_branchPath.Values.Select(cirModel => FindHelper.GetNodeModelMapByCircuitName(m_design, cirModel.CircuitName))
                                                                        .SelectMany(nodeModelMap => nodeModelMap, (nodeModelMap, nodeM) => new { nodeModelMap, nodeM })
                                                                        .Where(a => !nodeModelMap_branchPath.ContainsKey(a.nodeM.Key))
                                                                        .Select(a => a.nodeM))
                {
                    nodeModelMap_branchPath.Add(nodeM.Key, nodeM.Value);
                }
                var segmentModelMap_branchPath = FindHelper.GetSegmentModelMapByNodeModelMap(m_design, nodeModelMap_branchPath);
                // Branch segments are appended only when their id is not already on the main path.
                foreach (var segM in segmentModelMap_branchPath.Where(segM => !m_segmentModelMap_mainPath.ContainsKey(segM.Key)))
                {
                    m_segmentModelMap_mainPath.Add(segM.Key, segM.Value);
                }
                #endregion
            }
            // Copies are taken after all maps are final; highlight and collision work only on
            // these copies.
            m_copySegmentFigureMap_mainPath = CopySegmentFigures(m_segmentModelMap_mainPath);
            m_copyCircuitFigureMap_mainPath = CopyCircuitFigures(m_circuitFigureMap_mainPath);
            m_copyCircuitFigureMap_branchPath = CopyCircuitFigures(m_circuitFigureMap_branchPath);
            m_copyConnectorFigureMap_mainPath = CopyConnectorFigures(m_connectorModelMap_mainPath);

            // Preview symbol built at the origin with no direction; the mover then moves it to the
            // cursor.
            var symbol = new CenterStripJointSymbol(new SymbolCreationInfo(new PointD(0, 0), m_grid, Direction.NONE)).Create();
            m_figureMover = new PointFigureMover(m_design.Presentor.View, symbol, new PointD(0, 0));

            // Candidate list is the copied main segments only, so the tool can hit only main-path
            // segments.
            m_collCheck = new CollisionChecker<IFigure>(m_design.Presentor.View, m_design.Presentor.SelectionService, m_segLyr, new List<IFigure>(m_copySegmentFigureMap_mainPath.Values));

            // Zoom fits main segments, main connectors and branch circuit figures; the trailing 1
            // is passed through to ZoomToFiguresAction unchanged.
            if (zoom)
            {
                List<IFigure> highlightFigureList = new List<IFigure>();
                highlightFigureList.AddRange(m_copySegmentFigureMap_mainPath.Values);
                highlightFigureList.AddRange(m_copyConnectorFigureMap_mainPath.Values);
                highlightFigureList.AddRange(m_circuitFigureMap_branchPath.Values);
                ZoomToFiguresAction zoomAction = new ZoomToFiguresAction(m_design.Presentor.View, highlightFigureList, 1);
                zoomAction.Run();
            }
        }
        #endregion

        #region Controller Member
        /// <summary>
        /// Redraw
        /// </summary>
        /// <param name="graphics"></param>
        public void Redraw(Graphics graphics)
        {
            // Rebuilt every frame; JointHighlight fills it, and the drawing loop below it relies
            // on that order.
            m_copySegmentFigureMap_branchPath = new Dictionary<string, IFigure>();
            foreach (IFigure fig in m_copySegmentFigureMap_mainPath.Values)
            {
                fig.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_mainPathPen, null);
            }
            // JointHighlight runs only while the cursor hits a main segment; it also updates the
            // split fields OnMouseDown uses.
            if (m_collCheck.Success) JointHighlight(graphics);
            if (m_copySegmentFigureMap_branchPath.Count > 0)
            {
                foreach (KeyValuePair<string, IFigure> branchSeg in m_copySegmentFigureMap_branchPath)
                {
                    branchSeg.Value.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_branchPathPen, null);
                }
            }
            foreach (IFigure fig in m_copyConnectorFigureMap_mainPath.Values)
            {
                // Connectors get a cyan fill as well as the yellow outline, unlike the other
                // highlights.
                fig.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_connectorPen, Brushes.Cyan);
            }
            foreach (IFigure fig in m_copyCircuitFigureMap_mainPath.Values)
            {
                // Circle radius is the larger half side of the visible box times 1.2; a 10 x 4 box
                // gives max(5, 2) x 1.2 = 6.
                var radius = fig.VisibleBox.HalfWidth;
                if (fig.VisibleBox.HalfHeight > radius) radius = fig.VisibleBox.HalfHeight;
                CircleFigure ellipse = new CircleFigure(fig.VisibleBox.CenterX, fig.VisibleBox.CenterY, radius * 1.2);
                ellipse.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_mainPathPen, null);
            }
            foreach (IFigure fig in m_copyCircuitFigureMap_branchPath.Values)
            {
                var radius = fig.VisibleBox.HalfWidth;
                if (fig.VisibleBox.HalfHeight > radius) radius = fig.VisibleBox.HalfHeight;
                CircleFigure ellipse = new CircleFigure(fig.VisibleBox.CenterX, fig.VisibleBox.CenterY, radius * 1.2);
                ellipse.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_branchPathPen, null);
            }
        }
        /// <summary>
        /// JointHighlight
        /// </summary>
        /// <param name="graphics"></param>
        private void JointHighlight(Graphics graphics)
        {
            // d, d2 and index are out values of GetClosestLineSegmentInfo; index is later the cut
            // position in the hit figure's point list.
            double d = 0, d2 = 0;
            int index = 0;
            ILineSegment lineSeg = AppHelper.GetClosestLineSegmentInfo(m_collCheck.CollisionFigure, m_collCheck.CollisionLocation, out d, out d2, out index);
            // Without a line piece or segment model the method returns early; the fields keep the
            // values from the previous hit.
            if (lineSeg == null) return;
            Segment segment = m_design.Document.Topologies.FindItem<Segment>(m_collCheck.CollisionFigure.UniqueName);
            if (segment == null) return;
            m_selSegModel = segment;

            IFigure rotateFigure = null;
            // Angle of the hit line piece; the preview rotates about the cursor only for a
            // positive angle, otherwise the unrotated symbol is used.
            double angle = SegmentOnTextCreator.GetTextRotationAngleOnSegment(lineSeg.X1, lineSeg.Y1, lineSeg.X2, lineSeg.Y2);
            if (angle > 0)
            {
                rotateFigure = m_figureMover.Figure.RotateAt(angle, m_movePoint);
            }
            else
            {
                rotateFigure = m_figureMover.Figure;
            }
            // Box joints draw the symbol with the red branch pen; other joints use the pen from
            // HilightPen_143255123Width5.
            if(m_boxJoint)
            rotateFigure.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_branchPathPen, null);
            else
            rotateFigure.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, PenSettingHelper.HilightPen_143255123Width5(), null);

            // Each property overwrites both lengths; the loop stops at a property whose option
            // equals the joint option, otherwise the last property's length remains.
            foreach (SegmentProperty property in m_selSegModel.Properties)
            {
                m_selSegLength = property.VirtualLength.Value.Component;
                m_orgSegLength = property.VirtualLength.Value.Component;
                if (!string.IsNullOrEmpty(m_strJointOption) && m_strJointOption == property.OptionExpression.Content)
                {
                    break;
                }
            }
            // A box joint splits the default inner circuit length, while m_orgSegLength keeps the
            // real segment length.
            if (m_boxJoint) m_selSegLength = HarnessAppSettings.DefaultInnerCircuitLength;

            // Cursor projected onto the hit line piece; it becomes the cut point for the branch
            // highlight polylines.
            PointD newPointD = GeometryUtil.GetOrthogonalPoint(new PointD(lineSeg.X1, lineSeg.Y1), new PointD(lineSeg.X2, lineSeg.Y2), m_movePoint);

            // Assumes the rotated symbol is a CompoundFigure whose first figure is a polyline with
            // at least six points.
            var compoundFigure = rotateFigure as CompoundFigure;
            var polyFigure = compoundFigure.Figures[0] as PolylineFigure;
            PointD[] copy = polyFigure.Points;
            PointD mid = copy[2];  //left Point
            PointD mid1 = copy[5]; //right Point
            // The reflected points are anchors for the length and pin labels drawn further down.
            PointD mid2 = GeometryUtil.GetReflectionPointAtLine(copy[1], copy[2], copy[3]); //Left Box Position
            PointD mid3 = GeometryUtil.GetReflectionPointAtLine(copy[1], copy[5], copy[4]); //Right Box Position
            PointD mid4 = GeometryUtil.GetReflectionPointAtLine(copy[1], copy[3], copy[4]); //Line Center

            PointD p1 = new PointD(lineSeg.X1, lineSeg.Y1);
            PointD p2 = new PointD(lineSeg.X2, lineSeg.Y2);

            // Each symbol end is measured to the line piece start p1; if the left end is nearer,
            // the segment's start node belongs to the left side.
            LineSegment leftLine = new LineSegment(mid, p1);
            LineSegment rightLine = new LineSegment(mid1, p1);

            PointD firstSearchTarget = default(PointD), secondSearchTarget = default(PointD);
            // lineSrc runs from the side chosen as left to the projected point; the else branch
            // flips it to start from the other end.
            LineSegment lineSrc = new LineSegment(new PointD(lineSeg.X1, lineSeg.Y1), newPointD);
            LineSegment lineDest = new LineSegment(new PointD(lineSeg.X2, lineSeg.Y2), newPointD);

            // Node points of the hit figure, marked in green (first target) and blue (second
            // target) further down.
            Pair<PointD, PointD> nodePoint = AppHelper.GetNodePoints(m_collCheck.CollisionFigure);
            double nLength = lineSeg.Length;
            if (leftLine.Length < rightLine.Length)
            {
                m_leftNodeId = m_selSegModel.StartNodeId;
                m_rightNodeId = m_selSegModel.EndNodeId;

                firstSearchTarget = nodePoint.FirstItem;
                secondSearchTarget = nodePoint.SecondItem;
            }
            else
            {
                m_leftNodeId = m_selSegModel.EndNodeId;
                m_rightNodeId = m_selSegModel.StartNodeId;
                firstSearchTarget = nodePoint.SecondItem;
                secondSearchTarget = nodePoint.FirstItem;

                lineSrc = new LineSegment(new PointD(lineSeg.X2, lineSeg.Y2), newPointD);
                lineDest = new LineSegment(new PointD(lineSeg.X1, lineSeg.Y1), newPointD);
                // d2 becomes d minus old d2 minus this piece's length, so it pairs with the
                // flipped lineSrc measured from the other end.
                d2 = d - d2 - nLength;
            }

            // cutLength = segment length x (lineSrc.Length + d2) / (10 x d). With d = 200,
            // lineSrc.Length + d2 = 50 and segment length 400: ratio 0.05, tmpRatio 2.5, cutLength
            // 10, left 100, right 300.
            double ratio = 10d / d;
            double tmpRatio = (lineSrc.Length + d2) * ratio;
            double cutLength = m_selSegLength * (tmpRatio * 0.01d);

            // Rounding then times ten snaps the left length to tens. Math.Round rounds halves to
            // even, so a cutLength of 12.5 gives 12 and a left length of 120.
            m_leftLength = Math.Round(cutLength);
            m_leftLength *= 10;
            // Right side takes the remainder, so left + right equals m_selSegLength even after
            // rounding.
            m_rightLength = m_selSegLength - m_leftLength;

            #region Draw Length Confirm
            // Later assignments win, so the status line reads Box over Shield over Ultra Sonic
            // over General.
            string sldChar = "Insert General Joint.";
            if (m_usm) sldChar = "Insert Ultra Sonic Melting Joint.";
            if (m_isShieldJoint) sldChar = "Insert Shield Joint.";
            if (m_boxJoint) sldChar = "Box Joint.";

            var textFont = GraphicsFactory.GetFont("굴림");
            // Text is drawn under a 15x scale from the origin, so each 1.2 row step is 18 device
            // units; ResetTransform must follow before figures are drawn in view space.
            graphics.ScaleTransform(15f, 15f);
            graphics.DrawString(sldChar, textFont, Brushes.White, 0, 0);
            graphics.DrawString("Segment : " + m_selSegLength.ToString(), textFont, Brushes.White, 0, 1.2f);
            graphics.DrawString("Left    : " + m_leftLength.ToString(), textFont, Brushes.Green, 0, 2.4f);
            graphics.DrawString("Right   : " + m_rightLength.ToString(), textFont, Brushes.Blue, 0, 3.6f);

            graphics.ResetTransform();

            if (m_boxJoint)
            {
                // Each label is built at an anchor, moved so its fit box centre sits on it, then
                // rotated about its own centre by the segment angle.
                TextFigure tf = new TextFigure(m_strMainCircuit, mid4, m_design.SheetInformation.GridStepX * .5) { FillColor = Color.Red };
                tf.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(tf, m_design.Presentor.View.ViewHandler));
                Vector2D vt = new Vector2D(mid4.X - tf.FitBox.CenterX, mid4.Y - tf.FitBox.CenterY);
                tf.Move(vt);
                IFigure colorMoveLen = tf.RotateAt(angle, new PointD(tf.FitBox.CenterX, tf.FitBox.CenterY));
                colorMoveLen.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, new Pen(Color.Red), Brushes.Red);

                // Pin labels appear only with exactly two main circuits, one cavity each.
                if (m_circuitModelMap_mainPath.Count == 2)
                {
                    var tp = m_circuitModelMap_mainPath.Values.ToList();

                    CavityAssignment cAssign1 = FindHelper.GetCavityModelByCircuitModel(m_design, tp[0]);
                    CavityAssignment cAssign2 = FindHelper.GetCavityModelByCircuitModel(m_design, tp[1]);

                    List<string> tpAssignList = new List<string>();
                    tpAssignList.Add(cAssign1.Name);
                    tpAssignList.Add(cAssign2.Name);
                    // Cavity names sort with culture-aware string.CompareTo, not by number: for
                    // "3" and "12" the left pin is "12", since '1' sorts before '3'.
                    tpAssignList.Sort((name1, name2) =>
                    {
                        return name1.CompareTo(name2);
                    });

                    m_leftBoxPin = tpAssignList[0].ToString();
                    m_rightBoxPin = tpAssignList[1].ToString();

                    // The box positions are reflected across the copy[3]-copy[4] line to place the
                    // pin labels on the other side of the symbol.
                    PointD mid6 = GeometryUtil.GetReflectionPointAtLine(mid2, copy[3], copy[4]);
                    PointD mid7 = GeometryUtil.GetReflectionPointAtLine(mid3, copy[3], copy[4]);

                    TextFigure tf2 = new TextFigure(m_leftBoxPin, mid6, m_design.SheetInformation.GridStepX * .5) { FillColor = Color.Red };
                    tf2.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(tf2, m_design.Presentor.View.ViewHandler));
                    Vector2D vt2 = new Vector2D(mid6.X - tf2.FitBox.CenterX, mid6.Y - tf2.FitBox.CenterY);
                    tf2.Move(vt2);
                    IFigure colorMoveLen2 = tf2.RotateAt(angle, new PointD(tf2.FitBox.CenterX, tf2.FitBox.CenterY));
                    colorMoveLen2.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, new Pen(Color.Red), Brushes.Red);

                    TextFigure tf3 = new TextFigure(m_rightBoxPin, mid7, m_design.SheetInformation.GridStepX * .5) { FillColor = Color.Red };
                    tf3.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(tf3, m_design.Presentor.View.ViewHandler));
                    Vector2D vt3 = new Vector2D(mid7.X - tf3.FitBox.CenterX, mid7.Y - tf3.FitBox.CenterY);
                    tf3.Move(vt3);
                    IFigure colorMoveLen3 = tf3.RotateAt(angle, new PointD(tf3.FitBox.CenterX, tf3.FitBox.CenterY));
                    colorMoveLen3.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, new Pen(Color.Red), Brushes.Red);
                }
            }

            // Left length shows in green near the left box and right length in blue near the right
            // box, matching the readout colours.
            TextFigure tf0 = new TextFigure(m_leftLength.ToString(), mid2, m_design.SheetInformation.GridStepX * .5) { FillColor = Color.Green };
            tf0.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(tf0, m_design.Presentor.View.ViewHandler));
            Vector2D vt0 = new Vector2D(mid2.X - tf0.FitBox.CenterX, mid2.Y - tf0.FitBox.CenterY);
            tf0.Move(vt0);
            IFigure colorMoveLen0 = tf0.RotateAt(angle, new PointD(tf0.FitBox.CenterX, tf0.FitBox.CenterY));
            colorMoveLen0.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, new Pen(Color.Green), Brushes.Green);

            TextFigure tf1 = new TextFigure(m_rightLength.ToString(), mid3, m_design.SheetInformation.GridStepX * .5) { FillColor = Color.Blue };
            tf1.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(tf1, m_design.Presentor.View.ViewHandler));
            Vector2D vt1 = new Vector2D(mid3.X - tf1.FitBox.CenterX, mid3.Y - tf1.FitBox.CenterY);
            tf1.Move(vt1);
            IFigure nonColorMoveLen0 = tf1.RotateAt(angle, new PointD(tf1.FitBox.CenterX, tf1.FitBox.CenterY));
            nonColorMoveLen0.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, new Pen(Color.Blue), Brushes.Blue);

            // Node markers sized at 0.17 grid steps; green for the end taken as left, blue for the
            // right.
            FillCircleFigure Circles01 = new FillCircleFigure(firstSearchTarget, m_design.SheetInformation.GridStepX * .17, Color.Green);
            Circles01.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, new Pen(Color.Green), Brushes.Green);
            FillCircleFigure Circles02 = new FillCircleFigure(secondSearchTarget, m_design.SheetInformation.GridStepX * .17, Color.Blue);
            Circles02.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, new Pen(Color.Blue), Brushes.Blue);

            // Point equality tolerance; a grid step of 10 gives 0.001.
            double compSpec = m_design.SheetInformation.GridStepX * 0.0001d;

            // For each branch node the branch highlight runs from the hit segment's far node to
            // that branch node, and the hit segment is cut at the cursor.
            foreach (string circuitName in m_strBranchCircuitList)
            {
                var nodeModelMap = FindHelper.GetNodeModelMapByCircuitName(m_design, circuitName);
                foreach (var nodeModel in nodeModelMap)
                {
                    // The indexer finds the key because every collision candidate is a copy keyed
                    // by its main segment id.
                    Segment keySearchTarget = m_segmentModelMap_mainPath[m_collCheck.CollisionFigure.UniqueName];
                    Node SrchNode = m_design.Document.Topologies.FindItem<Node>(keySearchTarget.StartNodeId);

                    // Search partner is the hit segment's start node, or its end node when the
                    // branch node is itself the start.
                    if (keySearchTarget.StartNodeId == nodeModel.Key) SrchNode = m_design.Document.Topologies.FindItem<Node>(keySearchTarget.EndNodeId);

                    Dictionary<string, Node> testNodeArray = new Dictionary<string, Node>();
                    testNodeArray.Add(nodeModel.Key, nodeModel.Value);
                    testNodeArray.Add(SrchNode.Id, SrchNode);

                    // Segments joining the branch node and the partner node, plus the hit segment,
                    // which is skipped when gathering neighbour end points.
                    var getColorSegs = FindHelper.GetSegmentModelMapByNodeModelMap_TEST(m_design, testNodeArray);

                    Segment hitSegment = m_design.Document.Topologies.FindItem<Segment>(m_collCheck.CollisionFigure.UniqueName);
                    if (!getColorSegs.ContainsKey(hitSegment.Id))
                        getColorSegs.Add(hitSegment.Id, hitSegment);
                    List<PointD> anotherTarget = new List<PointD>();
                    foreach (var seg in getColorSegs)
                    {
                        if (seg.Key.Equals(hitSegment.Id)) continue;
                        IFigure fig1 = m_segLyr.FindFigure(seg.Value.Id);
                        Pair<PointD, PointD> nodePoint1 = AppHelper.GetNodePoints(fig1);
                        anotherTarget.Add(nodePoint1.FirstItem);
                        anotherTarget.Add(nodePoint1.SecondItem);
                    }
                    // Swap stays true when the hit figure's first end touches a neighbour point or
                    // when neither end does.
                    Pair<PointD, PointD> thisNode = AppHelper.GetNodePoints(m_collCheck.CollisionFigure);
                    PointD fri = thisNode.FirstItem;
                    PointD sec = thisNode.SecondItem;
                    bool Swap = true;
                    List<PointD> plList = AppHelper.GetSegmentPoints(m_collCheck.CollisionFigure);
                    foreach (PointD searchTarget in anotherTarget)
                    {
                        if (GeometryUtil.AreEqual(fri, searchTarget, compSpec))
                        {
                            break;
                        }
                        else if (GeometryUtil.AreEqual(sec, searchTarget, compSpec))
                        {
                            Swap = false;
                            break;
                        }
                    }
                    int plCount = plList.Count;
                    List<PointD> subList = new List<PointD>();
                    // Swap keeps points 0..index, then the cut point. Otherwise the list is the
                    // cut point, the points from the last down to index+1, then the cut point
                    // again.
                    if (Swap)
                    {
                        for (int i = 0; i <= index; i++)
                        {
                            subList.Add(plList[i]);
                        }
                    }
                    else
                    {
                        subList.Add(new PointD(newPointD));
                        for (int i = plCount - 1; i > index; i--)
                        {
                            subList.Add(plList[i]);
                        }
                    }
                    subList.Add(new PointD(newPointD));
                    // The full hit-segment copy is replaced by the partial polyline under a fixed
                    // key. Keys already present are not re-added, so only the first branch node's
                    // cut polyline is kept each frame.
                    Dictionary<string, IFigure> getColorSegFigs = CopySegmentFigures(getColorSegs);
                    getColorSegFigs.Remove(hitSegment.Id);
                    getColorSegFigs.Add("constantKey", new PolylineFigure(subList.ToArray()));
                    foreach (var copyBranch in getColorSegFigs.Where(copyBranch => !m_copySegmentFigureMap_branchPath.ContainsKey(copyBranch.Key)))
                    {
                        m_copySegmentFigureMap_branchPath.Add(copyBranch.Key, copyBranch.Value);
                    }
                }
            }
            #endregion
        }
        /// <summary>
        /// OnMouseDown
        /// </summary>
        /// <param name="e"></param>
        public void OnMouseDown(MouseEventArgs e)
        {
            // Only a left click with a current hit places a joint.
            if (e.Button != MouseButtons.Left) return;
            if (!m_collCheck.Success) return;
            double d = 0, d2 = 0;
            int index = 0;
            ILineSegment lineSeg = AppHelper.GetClosestLineSegmentInfo(m_collCheck.CollisionFigure, m_collCheck.CollisionLocation, out d, out d2, out index);

            if (lineSeg == null) return;
            PointD clickPoint = new PointD(0, 0);
            // Hit test is redone at the exact click location so the collision figure matches the
            // click, not the last move.
            ViewUtil.ConvertToCadCoord(Design.Presentor.View, e.Location, ref clickPoint);

            Design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            m_collCheck.Execute(clickPoint);

            // Snaps the click onto the nearest line piece of the hit figure when the projection
            // parameter is not negative.
            clickPoint = GetAdjustmentClickPoint(clickPoint);
            // Lengths and head node ids come from the last JointHighlight pass.
            StripSplitJointAssignment newJointItem = new StripSplitJointAssignment()
            {
                IsUltraSonicMelting = m_usm,
                LeftJointInfo = { Length = new NumericalValue(m_leftLength), HeadNodeId = m_leftNodeId },
                RightJointInfo = { Length = new NumericalValue(m_rightLength), HeadNodeId = m_rightNodeId },
            };
            // Shield joints leave MainCircuit unset; jointStateCheck then skips its main-circuit
            // distance test.
            if (!m_isShieldJoint) newJointItem.MainCircuit = m_strMainCircuit;
            newJointItem.OptionExpression.Content = m_strJointOption;
            newJointItem.Name = m_strJointName;
            newJointItem.ShrinkTubeCode = m_strTubeCode;
            newJointItem.ShrinkTubeColor = m_strTubeColor;
            newJointItem.MaterialList = m_materialList;

            //추가된 조인트와 주선길이 체크 (추가된 조인트가 주선의 노드 아래 120 길이 미만이거나 주선간 연결 길이 60 미만이면 확인)
            if (!jointStateCheck(newJointItem)) return;

            #region Connector Add Function
            // Left and right nodes of the hit segment are the reference points for deciding each
            // branch circuit's side.
            Node branchNode = m_design.Document.Topologies.FindItem<Node>(m_leftNodeId);
            Node secNode = m_design.Document.Topologies.FindItem<Node>(m_rightNodeId);

            #region Just make 2way or ShieldJoint Opportunity
            if (!m_isShieldJoint)
            {
                foreach (string circuitName in m_strBranchCircuitList)
                {
                    // Branch circuit nodes, fetched by the joint-excluding lookup; with none found
                    // the circuit goes to the right side.
                    var nodeModelMap = FindHelper.GetNodeModelMapByCircuitNameWithoutJoint(m_design, circuitName);
                    
                    if(nodeModelMap.Count == 0)
                    {
                        if (!newJointItem.RightJointInfo.CircuitNames.Contains(circuitName))
                        {
                            newJointItem.RightJointInfo.CircuitNames.Add(circuitName);
                        }
                    }
                    else                  
                    {
                        // Keeps the smallest path length from any branch node to either side node.
                        // A tie between sides for the same node stays left, since the right only
                        // wins when strictly smaller.
                        double minLen = 9999.99;
                        bool leftRognize = true;
                        foreach (KeyValuePair<string, Node> nodeModel in nodeModelMap)
                        {
                            // Any length greater than double.MinValue passes; if all lengths are
                            // 9999.99 or more, leftRognize stays true and the circuit goes left.
                            double tmpLen = PathFinder.GetLengthNodeToNode(m_design, nodeModel.Value, branchNode);
                            if (tmpLen > double.MinValue && minLen > tmpLen)
                            {
                                minLen = tmpLen;
                                leftRognize = true;
                            }
                            double tmpLen2 = PathFinder.GetLengthNodeToNode(m_design, nodeModel.Value, secNode);
                            if (tmpLen2 > double.MinValue && minLen > tmpLen2)
                            {
                                minLen = tmpLen2;
                                leftRognize = false;
                            }
                        }
                        if (leftRognize)
                        {
                            // A circuit name is added to a side only when neither side holds it
                            // yet, so repeated branch names cannot land on both sides.
                            if (!(newJointItem.LeftJointInfo.CircuitNames.Contains(circuitName))
                                && !(newJointItem.RightJointInfo.CircuitNames.Contains(circuitName)))
                            {
                                newJointItem.LeftJointInfo.CircuitNames.Add(circuitName);
                            }
                        }
                        else
                        {
                            if (!(newJointItem.LeftJointInfo.CircuitNames.Contains(circuitName))
                                && !(newJointItem.RightJointInfo.CircuitNames.Contains(circuitName)))
                            {
                                newJointItem.RightJointInfo.CircuitNames.Add(circuitName);
                            }
                        }
                    }
                }
            }
            else
            {
                // Finds the stripped name of a marked branch. Sld and Hv stop the search at once,
                // but Sth keeps scanning, so a later Sld or Hv name can replace it.
                string tempStr_ = "";
                string str_Sld = HarnessAppSettings.SldChar;
                string str_Sth = HarnessAppSettings.SthChar;
                string str_Hv = HarnessAppSettings.HvChar;
                foreach (string strcircuitName in m_strBranchCircuitList)
                {
                    if (strcircuitName.Contains(str_Sld))
                    {
                        tempStr_ = strcircuitName.Replace(str_Sld, "");
                        break;
                    }
                    else if (strcircuitName.Contains(str_Sth))
                    {
                        tempStr_ = strcircuitName.Replace(str_Sth, "");
                    }
                    else if (strcircuitName.Contains(str_Hv))
                    {
                        tempStr_ = strcircuitName.Replace(str_Hv, "");
                        break;
                    }
                }
                if (!string.IsNullOrEmpty(tempStr_))
                {
                    Dictionary<string, Node> tempNodeModelMap = FindHelper.GetNodeModelMapByCircuitName(m_design, tempStr_);
                    List<Node> tempNodeModels = tempNodeModelMap.Values.ToList();

                    // With fewer than two nodes for the stripped circuit a message saying so is
                    // shown, and the search still continues.
                    if (!(tempNodeModels.Count > 1))
                    {
                        System.Windows.Forms.DialogResult dr = DevExpress.XtraEditors.XtraMessageBox.Show("회로가 연결된 두 노드점을 찾을 수 없습니다.");
                    }

                    double leftlength;
                    double rightlength;
                    leftlength = newJointItem.LeftJointInfo.Length.Component;
                    rightlength = newJointItem.RightJointInfo.Length.Component;
                    // Connector node with the smallest positive total of path length to a side
                    // node plus that side's joint length.
                    Node conNode = getNearConnNode(tempNodeModels, branchNode, leftlength, secNode, rightlength);
                    // With no such node the user is told no connector was found near the joint,
                    // and no joint is created.
                    if (conNode == null)
                    {
                        System.Windows.Forms.DialogResult dr = DevExpress.XtraEditors.XtraMessageBox.Show("조인트 위치에서 가까운 커넥터를 찾을 수 없습니다.");
                        return;
                    }
                    //노드와 길이의 degrade 계산
                    double degrade1 = PathFinder.GetLengthNodeToNode(m_design, conNode, branchNode) + leftlength;
                    // Total reach through each side. For example, 300 + 100 = 400 via the left and
                    // 200 + 500 = 700 via the right puts every branch circuit on the right.
                    double degrade2 = PathFinder.GetLengthNodeToNode(m_design, conNode, secNode) + rightlength;

                    bool conNodeRight = degrade1 < degrade2 ? true : false;
                    foreach (string circuitName in m_strBranchCircuitList)
                    {
                        if (string.IsNullOrEmpty(circuitName)) continue;
                        if(conNodeRight)
                        {
                            if (!(newJointItem.RightJointInfo.CircuitNames.Contains(circuitName))
                            && !(newJointItem.LeftJointInfo.CircuitNames.Contains(circuitName)))
                            {
                                newJointItem.RightJointInfo.CircuitNames.Add(circuitName);
                            }
                        }
                        else 
                        {
                            if (!(newJointItem.LeftJointInfo.CircuitNames.Contains(circuitName))
                            && !(newJointItem.RightJointInfo.CircuitNames.Contains(circuitName)))
                            {
                                newJointItem.LeftJointInfo.CircuitNames.Add(circuitName);
                            }
                        }
                    }
                }
            }
            #endregion
            #endregion

            #region Different with Box Joint
            // Box joints record the sorted pin names from the last JointHighlight pass on each
            // side.
            if (m_boxJoint)
            {
                newJointItem.LeftJointInfo.BoxedJointCavityNumber = m_leftBoxPin;
                newJointItem.RightJointInfo.BoxedJointCavityNumber = m_rightBoxPin;
            }
            #endregion

            ISymbolCreator symCreator = GetSymbolCreator(clickPoint);

            List<string> hvTerminalParts = new List<string>();
            List<string> hvCrimpMaterials = new List<string>();
            Dictionary<string, string> hvJointLength = new Dictionary<string, string>();
            // Must run after the side lists are filled, because it matches high-voltage circuits
            // against the joint's left and right circuit names.
            SetAttachableHighvoltagePart(m_collCheck.CollisionFigure.UniqueName, newJointItem, hvTerminalParts, hvCrimpMaterials, hvJointLength);

            PartAdditionInfo pInfo = new PartAdditionInfo(m_collCheck.CollisionFigure.UniqueName, newJointItem, null) { };

            //set up circuits to be split at the symbol
            List<CircuitReference> jointLeadCircuits = new List<CircuitReference>();

            // Database wire list for the design; it supplies each branch circuit's option and the
            // shield core counts.
            IList<WireList> dbWireList = FindHelper.GetDbWireListByIHarnessDesign(m_design);

            foreach (var circuitName in m_strBranchCircuitList)
            {
                if (!string.IsNullOrEmpty(circuitName))
                {
                    // A branch name missing from the DB wire list gets an empty option.
                    WireList cirData = dbWireList.FirstOrDefault(c => c.WireName.Equals(circuitName));
                    // The option comes from the first wire with the same name.
                    string stdLengthOption = cirData != null ? cirData.OptionExpression : string.Empty;
                    // Shield core count is the number of wires sharing the found wire's PairId
                    // with type "ShieldCore", counted only for names with the Sld marker.
                    int ShieldCoreCount = cirData != null && circuitName.Contains(HarnessAppSettings.SldChar) ? 
                        dbWireList.Where(c => c.PairId.Equals(cirData.PairId) && c.Wiretype.Equals("ShieldCore")).Count() : 0;

                    CircuitReference jointCircuit = new CircuitReference(circuitName, new OptionExpression()) { OptionExpression = { Content = stdLengthOption } };

                    // Only Sth or Hv branches get the per-circuit lengths and the shared terminal
                    // and crimp material lists from SetAttachableHighvoltagePart.
                    if (circuitName.Contains(HarnessAppSettings.SthChar) || circuitName.Contains(HarnessAppSettings.HvChar))
                    {
                        if (hvJointLength.ContainsKey(circuitName))
                        {
                            SetCircuitAdditionalLength(jointCircuit, hvJointLength[circuitName]);
                        }

                        if (hvTerminalParts.Count != 0)
                        {
                            ListUtil.Copy(hvTerminalParts, jointCircuit.Terminals);
                        }

                        if (hvCrimpMaterials.Count != 0)
                        {
                            ListUtil.Copy(hvCrimpMaterials, jointCircuit.Materials);
                        }
                    }
                    // More than three shield cores adds one fixed material code to the circuit.
                    if (ShieldCoreCount > 3) jointCircuit.Materials.Add("ZBOND-004");
                    if (m_boxJoint)
                    {
                        // Box joint circuits get an adjustment length from getBoxJointAdjLength.
                        jointCircuit.AdjustmentLength = getBoxJointAdjLength(newJointItem, circuitName);
                    }
                    jointLeadCircuits.Add(jointCircuit);
                }
            }
            // Non-ultrasonic joints with circuits on both sides show a two-way joint warning
            // asking to check the branch binding direction; creation still continues.
            if (!m_usm)
            {
                if (newJointItem.LeftJointInfo.CircuitNames.Count > 0 && newJointItem.RightJointInfo.CircuitNames.Count > 0)
                    DevExpress.XtraEditors.XtraMessageBox.Show("양방향 조인트\n - 가지선 결속방향을 확인하세요.");
            }
            // Creator gets the segment id, joint model, symbol, lead circuits, hit line piece and
            // snapped click point.
            CenterStripJointCreator<Segment> splitJointCreator = new CenterStripJointCreator<Segment>
                (m_design, pInfo, symCreator, jointLeadCircuits, lineSeg, clickPoint);
            splitJointCreator.Execute();

            // Full re-render shows the new joint; then the view returns to selection mode.
            m_design.Presentor.View.RenderAll(true);
            m_design.Presentor.View.RestoreSelectionMode();
        }
        /// <summary>
        /// OnMouseDoubleDown
        /// </summary>
        /// <param name="e"></param>
        public void OnMouseDoubleDown(MouseEventArgs e)
        {}
        /// <summary>
        /// OnMouseUp
        /// </summary>
        /// <param name="e"></param>
        public void OnMouseUp(MouseEventArgs e)
        {}
        /// <summary>
        /// OnKeyDown
        /// </summary>
        /// <param name="e"></param>
        public void OnKeyDown(KeyEventArgs e)
        {}
        /// <summary>
        /// Update
        /// </summary>
        public void Update()
        {
        }
        /// <summary>
        /// OnMouseMove
        /// </summary>
        /// <param name="e"></param>
        public void OnMouseMove(MouseEventArgs e)
        {
            // m_movePoint is refreshed before the hit test and redraw so JointHighlight uses the
            // current cursor.
            ViewUtil.ConvertToCadCoord(m_design.Presentor.View, e.Location, ref m_movePoint);
            // Hit test info is set up before Execute, the same order OnMouseDown uses.
            Design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            m_collCheck.Execute(m_movePoint);
            // Mover takes screen coordinates, while the collision checker takes CAD coordinates.
            m_figureMover.Move(e.Location);
            if (CanDraw) m_design.Presentor.View.UpdateDynamicView();
        }
        /// <summary>
        /// CanDraw
        /// </summary>
        public override bool CanDraw
        {
            get { return m_clickCounter >= -1; }
        }
        /// <summary>
        /// CanCreate
        /// </summary>
        private bool CanCreate
        {
            // Mirrors the collision checker's hit state.
            get { return m_collCheck.Success; }
        }
        #endregion

        #region Custom Member
        /// <summary>
        /// SetBoxJoint
        /// </summary>
        private void SetBoxJoint()
        {
            // Box mode needs a main circuit name and is off for shield and ultrasonic joints.
            if (!m_isShieldJoint && !m_usm && !string.IsNullOrEmpty(m_strMainCircuit)) m_boxJoint = true;

            // Takes the last node in the map; the caller runs this only when the map holds exactly
            // one node.
            Node nullnode = new Node();
            foreach (Node node in m_nodeModelMap_mainPath.Values)
            {
                nullnode = node;
            }
            // Segments connected to that node, resolved to Segment models by id.
            var modify = from seg in nullnode.ConnectedSegments
                         select m_design.Document.Topologies.FindItem<Segment>(seg.SegmentId);

            // For each connected segment the node at its other end is added; Dictionary.Add throws
            // if that neighbour is already in the map.
            foreach (var ConnSegs in modify)
            {
                if (ConnSegs.StartNodeId != nullnode.Id)
                {
                    Node tmpNode = m_design.Document.Topologies.FindItem<Node>(ConnSegs.StartNodeId);
                    m_nodeModelMap_mainPath.Add(tmpNode.Id, tmpNode);
                }
                else
                {
                    if (ConnSegs.EndNodeId != nullnode.Id)
                    {
                        Node tmpNode = m_design.Document.Topologies.FindItem<Node>(ConnSegs.EndNodeId);
                        m_nodeModelMap_mainPath.Add(tmpNode.Id, tmpNode);
                    }
                }
            }
        }
        /// <summary>
        /// JointStateCheck
        /// </summary>
        /// <param name="sja"></param>
        /// <returns></returns>
        public bool jointStateCheck(StripSplitJointAssignment sja)
        {
            // jVal starts at 999, so with no other joints both checks see 999 and pass.
            int jVal = 999;
            // Every strip-split joint already in the document is compared with the new one.
            var joins = m_design.Document.PartAssignments.GetItems<StripSplitJointAssignment>();

            foreach (var jItem in joins)
            {
                var circList = new List<string>();
                circList.AddRange(jItem.LeftJointInfo.CircuitNames);
                circList.AddRange(jItem.RightJointInfo.CircuitNames);
                // Joints that hold any name with the Sld marker are left out of the distance
                // check.
                var chkList = circList.Any(cir => cir.Contains(HarnessAppSettings.SldChar));
                if (!chkList)
                {
                    // jVal keeps the smallest joint distance.
                    int jDist = (int)FindHelper.GetLengthJointToJoint(m_design, sja, jItem);
                    // A negative distance is treated as a broken joint link: the user is told to
                    // delete and re-enter it, and creation stops.
                    if (jDist < 0)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("조인트 링크연결이 잘못되었습니다. \n삭제 후 재입력하세요.(Main wire : " + jItem.MainCircuit + ")");
                        return false;
                    }
                    if (jDist < jVal) jVal = jDist;
                }
            }

            // When the smallest joint distance is under 60, the user confirms with Yes to go on;
            // No cancels creation.
            if (jVal < jointLenSpec)
            {
                System.Windows.Forms.DialogResult dr = DevExpress.XtraEditors.XtraMessageBox.Show("조인트간 거리가 " + jVal + "입니다.\n(SPEC : 60 이상)" + "\r\n진행하시겠습니까?",
                                "", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (dr == System.Windows.Forms.DialogResult.No) return false;
            }

            // Reset before the main-circuit check so the joint distance is not carried over.
            jVal = 999;
            if (!string.IsNullOrEmpty(sja.MainCircuit))
            {
                Dictionary<string, Node> mainNodes = FindHelper.GetNodeModelMapByCircuitName(m_design, sja.MainCircuit);
                foreach (Node node in mainNodes.Values)
                {
                    // Each node overwrites jVal, so the compared value is the one for the last
                    // node enumerated.
                    jVal = (int)FindHelper.GetLengthBranchNodeToJoint(m_design, sja, node);
                }
            }
            // When the main-line strip length is under 120, the user confirms with Yes to go on;
            // No cancels.
            if (jVal < MainCircuitLenSpec)
            {
                System.Windows.Forms.DialogResult dr = DevExpress.XtraEditors.XtraMessageBox.Show("주선 중간스트립 길이가 " + jVal + "입니다.\n(SPEC : 120 이상)" + "\r\n진행하시겠습니까?",
                                "", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (dr == System.Windows.Forms.DialogResult.No) return false;
            }
            return true;
        }
        /// <summary>
        /// GetSegmentModelsByPathlist
        /// </summary>
        /// <param name="pathList"></param>
        /// <returns></returns>
        public Dictionary<string, Segment> GetSegmentModelsByPathlist(IList<IList> pathList)
        {
            // Only the first path is read, and it must be an object array of segment id strings;
            // Add throws on a repeated id.
            Dictionary<string, Segment> matchingSegments = new Dictionary<string, Segment>();
            foreach (var edgeId in pathList[0] as object[])
            {
                Segment matchingSegment = m_design.Document.Topologies.FindItem<Segment>(edgeId as string);
                matchingSegments.Add(edgeId as string, matchingSegment);
            }
            return matchingSegments;
        }
        /// <summary>
        /// SetCircuitAdditionalLength
        /// </summary>
        /// <param name="cr"></param>
        /// <param name="hvJointLength"></param>
        private void SetCircuitAdditionalLength(CircuitReference cr, string hvJointLength)
        {
            // Input is "adjustment/strip/shield strip". "30/15/10" sets 30, 15 and 10, while
            // "30//10" leaves StripLength unchanged because the empty part fails to parse.
            if (string.IsNullOrEmpty(hvJointLength)) return;
            string[] lengths = hvJointLength.Split(new char[] { '/' });
            int value = 0;
            if (lengths.IsValidIndex(0))
            {
                if (int.TryParse(lengths[0], out value)) cr.AdjustmentLength = value;
            }
            if (lengths.IsValidIndex(1))
            {
                if (int.TryParse(lengths[1], out value)) cr.StripLength = value;
            }
            if (lengths.IsValidIndex(2))
            {
                if (int.TryParse(lengths[2], out value)) cr.ShieldStripLength = value;
            }
        }
        /// <summary>
        /// GetPartInternalNumber
        /// </summary>
        /// <param name="jointPartIds"></param>
        /// <returns></returns>
        private List<string> GetPartInternalNumber(List<string> jointPartIds)
        {
            // Distinct internal numbers of the database parts whose ids are listed; an empty list
            // or no parts gives an empty result.
            List<string> internalNumbers = new List<string>();
            if (jointPartIds.Count == 0) return internalNumbers;
            IList<EtcPart> parts = HarnessAppSettings.PartDB.Parts<EtcPart>(ep => jointPartIds.Contains(ep.Id));
            if (parts == null) return internalNumbers;
            foreach (EtcPart part in parts)
            {
                if (!internalNumbers.Contains(part.InternalNumber)) internalNumbers.Add(part.InternalNumber);
            }
            return internalNumbers;
        }
        /// <summary>
        /// GetCavities
        /// </summary>
        /// <returns></returns>
        private List<CavityAssignment> GetCavities()
        {
            // A circuit's cavity is the parent in its one-to-one relation; circuits without a
            // relation or with no cavity found are skipped.
            IRelationContainer relations = m_design.RelationContainer;
            List<CavityAssignment> cavities = new List<CavityAssignment>();
            foreach (string circuitId in m_copyCircuitFigureMap_mainPath.Keys)
            {
                CircuitReference circuit = m_design.Document.Connectivities.FindItem<CircuitReference>(circuitId);
                if (!relations.OneToOneRelations.ContainsKey(circuit.Id)) continue;
                string parentId = ((IRelation)relations.OneToOneRelations[circuit.Id]).ParentRelationId;
                CavityAssignment cavity = m_design.Document.Connectivities.FindItem<CavityAssignment>(parentId);
                if (cavity == null) continue;
                cavities.Add(cavity);
            }
            // Branch circuits are collected after main ones, so main cavities come first.
            foreach (string circuitId in m_copyCircuitFigureMap_branchPath.Keys)
            {
                CircuitReference circuit = m_design.Document.Connectivities.FindItem<CircuitReference>(circuitId);
                if (!relations.OneToOneRelations.ContainsKey(circuit.Id)) continue;
                string parentId = ((IRelation)relations.OneToOneRelations[circuit.Id]).ParentRelationId;
                CavityAssignment cavity = m_design.Document.Connectivities.FindItem<CavityAssignment>(parentId);
                if (cavity == null) continue;
                cavities.Add(cavity);
            }
            return cavities;
        }
        /// <summary>
        /// GetConnectorModel
        /// </summary>
        /// <param name="stdSegmentId"></param>
        /// <param name="jointOption"></param>
        /// <returns></returns>
        private ConnectorAssignment GetConnectorModel(string stdSegmentId, string jointOption)
        {
            // Splits main-path segments at the clicked segment: those enumerated before it form
            // group 0 and those after it group 1.
            SegmentInfo stdSegmentInfo = new SegmentInfo();
            Dictionary<int, SegmentInfo> segmentInfos = new Dictionary<int, SegmentInfo>();
            int groupIndex = 0;
            // Segment ids are unique keys, so groupIndex rises at most once and there are at most
            // two groups.
            foreach (string segmentId in m_segmentModelMap_mainPath.Keys)
            {
                if (segmentId == stdSegmentId)
                {
                    stdSegmentInfo.Segments.Add(m_segmentModelMap_mainPath[segmentId]);
                    groupIndex++;
                    continue;
                }
                Segment segment = m_segmentModelMap_mainPath[segmentId];
                if (segment == null) continue;
                if (segment.Properties == null) continue;
                if (segment.Properties.Count == 0) continue;
                // A segment's length is its largest property length, or the length of the first
                // property whose option equals the joint option.
                double length = 0d;
                foreach (SegmentProperty property in segment.Properties)
                {
                    if (property == null) continue;
                    if (property.OptionExpression == null) continue;
                    if (property.VirtualLength == null) continue;
                    if (length < property.VirtualLength.Value.Component) length = property.VirtualLength.Value.Component;
                    if (!string.IsNullOrEmpty(jointOption) && jointOption == property.OptionExpression.Content)
                    {
                        length = property.VirtualLength.Value.Component;
                        break;
                    }
                }
                if (!segmentInfos.ContainsKey(groupIndex)) segmentInfos.Add(groupIndex, new SegmentInfo());
                SegmentInfo groupInfo = segmentInfos[groupIndex];
                groupInfo.Segments.Add(segment);
                groupInfo.LengthSumOfSegments += length;
            }
            // If the main path holds only the clicked segment, no group exists and no connector is
            // returned.
            if (segmentInfos.Count == 0) return null;

            SegmentInfo nearestInfo = null;
            // One group means the clicked segment was first or last in enumeration; the clicked
            // segment itself is searched then.
            if (segmentInfos.Count == 1)
            {
                nearestInfo = stdSegmentInfo;
            }
            else if (segmentInfos.Count == 2)
            {
                // With two groups, the one with the smaller total length is searched.
                nearestInfo = segmentInfos.First().Value;
                foreach (SegmentInfo info in segmentInfos.Values)
                {
                    if (nearestInfo.LengthSumOfSegments > info.LengthSumOfSegments) nearestInfo = info;
                }
            }
            ConnectorAssignment connector = null;
            // A node with one connected segment is a path end; the start node is tried first. Each
            // segment overwrites connector, so the last segment checked decides.
            foreach (Segment nearSegment in nearestInfo.Segments)
            {
                Node startNode = m_design.Document.Topologies.FindItem<Node>(nearSegment.StartNodeId);
                if (startNode.ConnectedSegments.Count == 1)
                {
                    connector = ConnectorAttachedNode(startNode, jointOption);
                }
                else
                {
                    Node endNode = m_design.Document.Topologies.FindItem<Node>(nearSegment.EndNodeId);
                    if (endNode.ConnectedSegments.Count == 1) connector = ConnectorAttachedNode(endNode, jointOption);
                }
            }
            if (connector == null) return null;
            // Only connectors whose Description equals Col.HighVoltage are returned.
            if (connector.Description != Col.HighVoltage) return null;
            return connector;
        }
        /// <summary>
        /// SetAttachableHighvoltagePart
        /// </summary>
        /// <param name="segmentId"></param>
        /// <param name="sja"></param>
        /// <param name="hvTerminalParts"></param>
        /// <param name="hvCrimpMaterials"></param>
        /// <param name="hvJointLength"></param>
        private void SetAttachableHighvoltagePart(string segmentId, StripSplitJointAssignment sja, List<string> hvTerminalParts, List<string> hvCrimpMaterials, Dictionary<string, string> hvJointLength)
        {
            if (string.IsNullOrEmpty(segmentId)) return;
            ConnectorAssignment connectorModel = GetConnectorModel(segmentId, sja.OptionExpression.Content);
            // Gets high-voltage parts only when the nearest end connector's housing is marked
            // HighVoltage.
            if (connectorModel == null) return;
            ConnectorHousing housing = HarnessAppSettings.PartDB.FindPart<ConnectorHousing>(connectorModel.PartId);
            if (!housing.HighVoltage) return;

            // Joint circuit names from both sides, skipping names that carry all three markers at
            // once.
            Dictionary<string, string> jointCircuitInfos = new Dictionary<string, string>();
            SetJointCircuitInfos(jointCircuitInfos, sja.LeftJointInfo.CircuitNames);
            SetJointCircuitInfos(jointCircuitInfos, sja.RightJointInfo.CircuitNames);

            // Cavity name to circuit names for the connector, then cavity name to its paired Sth
            // or Hv wire name.
            Dictionary<string, CavityAssignment> cavityModels = FindHelper.GetCavityModelMapByConnectorModel(m_design, connectorModel);
            Dictionary<string, List<string>> cavityCircuitInfos = new Dictionary<string, List<string>>();
            SetCavityCircuitInfos(cavityCircuitInfos, cavityModels);

            Dictionary<string, string> highvoltageCircuits = new Dictionary<string, string>();
            SetSpecialCircuitFromWireList(highvoltageCircuits, cavityCircuitInfos);

            Dictionary<string, string> jointHighvoltageCircuits = new Dictionary<string, string>();
            // Only cavities whose high-voltage wire is one of the joint's circuits are kept.
            foreach (string cavityName in highvoltageCircuits.Keys)
            {
                string circuitName = highvoltageCircuits[cavityName];
                if (jointCircuitInfos.ContainsKey(circuitName)) jointHighvoltageCircuits.Add(cavityName, circuitName);
            }

            IList<Cavity> cavities = HarnessAppSettings.PartDB.Parts<Cavity>(cav => cav.ParentConnectorId == connectorModel.PartId);
            List<string> hvTerminalPartIds = new List<string>();
            List<string> hvCrimpMaterialIds = new List<string>();
            foreach (Cavity cavity in cavities)
            {
                if (cavity == null) continue;
                bool attached = false;
                foreach (CavityInfo cavityInfo in cavity.CavityInfos)
                {
                    // HvJointLength is taken from the first matching database cavity per circuit;
                    // later matches for the same circuit are ignored.
                    if (jointHighvoltageCircuits.ContainsKey(cavityInfo.Name))
                    {
                        attached = true;
                        if (!hvJointLength.ContainsKey(jointHighvoltageCircuits[cavityInfo.Name]))
                            hvJointLength.Add(jointHighvoltageCircuits[cavityInfo.Name], cavity.HvJointLength);
                    }
                }
                // Part id lists may repeat ids; they are deduplicated when turned into internal
                // numbers below.
                if (attached)
                {
                    if (cavity.AttachableHvTerminalPartIds != null && cavity.AttachableHvTerminalPartIds.Count != 0)
                        hvTerminalPartIds.AddRange(cavity.AttachableHvTerminalPartIds);
                    if (cavity.AttachableHvCrimpMaterialIds != null && cavity.AttachableHvCrimpMaterialIds.Count != 0)
                        hvCrimpMaterialIds.AddRange(cavity.AttachableHvCrimpMaterialIds);
                }
            }

            IList<EtcPart> etcParts = HarnessAppSettings.PartDB.Parts<EtcPart>(ep => hvTerminalPartIds.Contains(ep.Id) || hvCrimpMaterialIds.Contains(ep.Id));
            if (etcParts == null) return;
            foreach (EtcPart part in etcParts)
            {
                // A part can add its internal number to both lists when its id sits in both id
                // lists.
                if (hvTerminalPartIds.Contains(part.Id) && !hvTerminalParts.Contains(part.InternalNumber)) hvTerminalParts.Add(part.InternalNumber);
                if (hvCrimpMaterialIds.Contains(part.Id) && !hvCrimpMaterials.Contains(part.InternalNumber)) hvCrimpMaterials.Add(part.InternalNumber);
            }
        }
        /// <summary>
        /// SetCavityCircuitInfos
        /// </summary>
        /// <param name="cavityCircuitInfos"></param>
        /// <param name="cavityModels"></param>
        private void SetCavityCircuitInfos(Dictionary<string, List<string>> cavityCircuitInfos, Dictionary<string, CavityAssignment> cavityModels)
        {
            // Cavities sharing a name pool their circuit names into one entry; circuits without a
            // name are left out.
            foreach (string cavityId in cavityModels.Keys)
            {
                CavityAssignment cavityModel = cavityModels[cavityId];
                string cavityName = cavityModel.Name;
                if (!cavityCircuitInfos.ContainsKey(cavityName)) cavityCircuitInfos.Add(cavityName, new List<string>());
                Dictionary<string, CircuitReference> circuitModels = FindHelper.GetCircuitModelMapByCavityID(m_design, cavityId);
                foreach (KeyValuePair<string, CircuitReference> circuitModel in circuitModels)
                {
                    if (circuitModel.Value == null) continue;
                    if (string.IsNullOrEmpty(circuitModel.Value.CircuitName)) continue;
                    cavityCircuitInfos[cavityName].Add(circuitModel.Value.CircuitName);
                }
            }
        }
        /// <summary>
        /// SetSpecialCircuitFromWireList
        /// </summary>
        /// <param name="highvoltageCircuits"></param>
        /// <param name="cavityCircuits"></param>
        private void SetSpecialCircuitFromWireList(Dictionary<string, string> highvoltageCircuits, Dictionary<string, List<string>> cavityCircuits)
        {
            // Every cavity name gets an entry, empty by default. For each wire with a listed name,
            // every wire sharing its PairId is checked, and the last one with an Sth or Hv marker
            // is stored.
            List<WireList> wireList = m_revision.WireList.ToList();
            foreach (string cavityName in cavityCircuits.Keys)
            {
                if (!highvoltageCircuits.ContainsKey(cavityName)) highvoltageCircuits.Add(cavityName, string.Empty);
                foreach (string circuit in cavityCircuits[cavityName])
                {
                    WireList wireByName = wireList.Find(w => w.WireName == circuit);
                    if (wireByName == null) continue;
                    List<WireList> pairWires = wireList.FindAll(w => w.PairId == wireByName.PairId);
                    foreach (WireList pairWire in pairWires)
                    {
                        if (pairWire.WireName.Contains(HarnessAppSettings.SthChar) || pairWire.WireName.Contains(HarnessAppSettings.HvChar))
                        {
                            highvoltageCircuits[cavityName] = pairWire.WireName;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// SetJointCircuitInfos
        /// </summary>
        /// <param name="jointCircuitInfos"></param>
        /// <param name="circuitNames"></param>
        private void SetJointCircuitInfos(Dictionary<string, string> jointCircuitInfos, List<string> circuitNames)
        {
            // Names are skipped only when they hold the Sld, Sth and Hv markers together; a name
            // with one or two markers is still kept.
            foreach (string circuitName in circuitNames)
            {
                if (circuitName.Contains(HarnessAppSettings.SldChar)
                    && circuitName.Contains(HarnessAppSettings.SthChar)
                    && circuitName.Contains(HarnessAppSettings.HvChar))
                {
                    continue;
                }
                if (!jointCircuitInfos.ContainsKey(circuitName)) jointCircuitInfos.Add(circuitName, circuitName);
            }
        }
        /// <summary>
        /// ConnectorAttachedNode
        /// </summary>
        /// <param name="node"></param>
        /// <param name="jointOption"></param>
        /// <returns></returns>
        private ConnectorAssignment ConnectorAttachedNode(Node node, string jointOption)
        {
            // Returns a connector only when exactly one assignment on the node has category -9998
            // and an option equal to the joint option; zero or several give null.
            if (node == null) return null;
            if (node.AssignmentMap == null) return null;
            if (node.AssignmentMap.Count == 0) return null;
            List<ConnectorAssignment> connectors = new List<ConnectorAssignment>();
            foreach (string key in node.AssignmentMap.Keys)
            {
                AssignmentInfo assignmentInfo = node.AssignmentMap[key];
                if (assignmentInfo == null) continue;
                if (assignmentInfo.Category != -9998) continue;
                ConnectorAssignment connector = assignmentInfo.AssignmentItem as ConnectorAssignment;
                string option = connector.OptionExpression.Content;
                if (option == jointOption) connectors.Add(connector);
            }
            if (connectors.Count != 1) return null;
            return connectors.First();
        }
        /// <summary>
        /// getBoxJointAdjLength
        /// </summary>
        /// <param name="sja"></param>
        /// <param name="circuitName"></param>
        /// <returns></returns>
        private double getBoxJointAdjLength(StripSplitJointAssignment sja, string circuitName)
        {
            // Circuits get 100 when there is no main connector or when they also reach the first
            // main connector.
            if (m_copyConnectorFigureMap_mainPath.Count == 0) return 100d;
            string mainConnectorId = m_copyConnectorFigureMap_mainPath.First().Key;
            Dictionary<string, IFigure> connectorFigures = FindHelper.GetConnectorFigureMapByCircuitName(m_design, circuitName);
            if (connectorFigures.ContainsKey(mainConnectorId)) return 100d;
            // Otherwise it is the original segment length minus that side's joint length, floored
            // at 0. With 400 and a left length of 100 it is 300; with a left length of 500 it is
            // 0.
            double jointLength = sja.LeftJointInfo.CircuitNames.Contains(circuitName) ? m_leftLength : m_rightLength;
            return jointLength > m_orgSegLength ? 0d : m_orgSegLength - jointLength;
        }
        /// <summary>
        /// getNearConnNode
        /// </summary>
        /// <param name="nodeList"></param>
        /// <param name="leftNode"></param>
        /// <param name="leftLen"></param>
        /// <param name="rightNode"></param>
        /// <param name="rightLen"></param>
        /// <returns></returns>
        private Node getNearConnNode(List<Node> nodeList, Node leftNode, double leftLen, Node rightNode, double rightLen)
        {
            // For each candidate node, the score via a side is that side's joint length, plus the
            // path to the node when it is not the side node itself.
            double minLen = 99999.99;
            Node nearNode = null;
            foreach (Node node in nodeList)
            {
                double tmpLeftLen = node.Id.Equals(leftNode.Id) ? leftLen : PathFinder.GetLengthNodeToNode(m_design, leftNode, node) + leftLen;
                // Only positive scores count; the first node with the smallest score wins, so on a
                // tie the earlier node is kept.
                if (tmpLeftLen > 0d && minLen > tmpLeftLen)
                {
                    minLen = tmpLeftLen;
                    nearNode = node;
                }
                double tmpRightLen = node.Id.Equals(rightNode.Id) ? rightLen : PathFinder.GetLengthNodeToNode(m_design, rightNode, node) + rightLen;
                if (tmpRightLen > 0d && minLen > tmpRightLen)
                {
                    minLen = tmpRightLen;
                    nearNode = node;
                }
            }
            return nearNode;
        }
        #region CopyDictionary to Member
        /// <summary>
        /// CopyCircuitFigures
        /// </summary>
        /// <param name="circuitFigures"></param>
        /// <returns></returns>
        private Dictionary<string, IFigure> CopyCircuitFigures(IDictionary<string, IFigure> circuitFigures)
        {
            // Copies keep the source UniqueName and are keyed by it, so a copy finds the same
            // model as its original.
            var figs = new Dictionary<string, IFigure>();
            foreach (var figure in circuitFigures.Values)
            {
                var adjustingFigure = figure.Copy();
                adjustingFigure.UniqueName = figure.UniqueName;
                figs.Add(figure.UniqueName, adjustingFigure);
            }
            return figs;
        }
        /// <summary>
        /// CopyNodeFigures
        /// </summary>
        /// <param name="nodeMap"></param>
        /// <returns></returns>
        private Dictionary<string, IFigure> CopyNodeFigures(Dictionary<string, WiringSystem.Model.Topology.Node> nodeMap)
        {
            // Node figures are copied from the node layer, keyed and named by node id.
            var nodeLyr = AppHelper.GetLayer(m_design, HarnessLayerType.Node);
            var figs = new Dictionary<string, IFigure>();
            foreach (var nodeModel in nodeMap)
            {
                var nodeFigure = nodeLyr.FindFigure(nodeModel.Key);
                var adjustingFigure = nodeFigure.Copy();
                adjustingFigure.UniqueName = nodeModel.Key;
                figs.Add(nodeModel.Key, adjustingFigure);
            }
            return figs;
        }
        /// <summary>
        /// CopySegmentFigures
        /// </summary>
        /// <param name="segmentMap"></param>
        /// <returns></returns>
        private Dictionary<string, IFigure> CopySegmentFigures(Dictionary<string, WiringSystem.Model.Topology.Segment> segmentMap)
        {
            // Segment figures are copied from the segment layer; keys and UniqueName equal the
            // segment id, which JointHighlight relies on.
            var segLyr = AppHelper.GetLayer(m_design, HarnessLayerType.Segment);
            var figs = new Dictionary<string, IFigure>();
            foreach (var segmentModel in segmentMap)
            {
                var segmentFigure = segLyr.FindFigure(segmentModel.Key);
                var adjustingFigure = segmentFigure.Copy();
                adjustingFigure.UniqueName = segmentModel.Key;
                figs.Add(segmentModel.Key, adjustingFigure);
            }
            return figs;
        }
        /// <summary>
        /// CopyConnectorFigures
        /// </summary>
        /// <param name="connectorMap"></param>
        /// <returns></returns>
        private Dictionary<string, IFigure> CopyConnectorFigures(Dictionary<string, WiringSystem.Model.PartAssignments.ConnectorAssignment> connectorMap)
        {
            // Connector figures come from the Others layer, keyed by connector id.
            var connectorLyr = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
            var figs = new Dictionary<string, IFigure>();
            foreach (var connectorModel in connectorMap)
            {
                var connectorFigure = connectorLyr.FindFigure(connectorModel.Key);
                var adjustingFigure = connectorFigure.Copy();
                adjustingFigure.UniqueName = connectorModel.Key;
                figs.Add(connectorModel.Key, adjustingFigure);
            }
            return figs;
        }
        #endregion
        #region JointCreator Member
        /// <summary>
        /// GetFigure
        /// </summary>
        /// <param name="clickPoint"></param>
        /// <returns></returns>
        private IFigure GetFigure(PointD clickPoint)
        {
            // Builds a symbol at the click point, rotated about it by the hit line piece's angle
            // when positive; null without a hit.
            if (m_collCheck.Success)
            {
                ILineSegment lineSeg = AppHelper.GetLineSegment(m_collCheck.CollisionFigure);
                if (lineSeg != null)
                {
                    double angle = GeometryUtil.GetAngle(lineSeg.X1, lineSeg.Y1, lineSeg.X2, lineSeg.Y2);
                    var symbol = new CenterStripJointSymbol(new SymbolCreationInfo(clickPoint, m_grid, Direction.NONE)).Create();
                    if (angle > 0) return symbol.RotateAt(angle, clickPoint);
                    return symbol;
                }
            }
            return null;
        }
        /// <summary>
        /// GetSymbolCreator
        /// </summary>
        /// <param name="clickPoint"></param>
        /// <returns></returns>
        private ISymbolCreator GetSymbolCreator(PointD clickPoint)
        {
            // Symbol creator at the click point, coloured red for box joints; null without a hit
            // or line piece.
            if (m_collCheck.Success)
            {
                ILineSegment lineSeg = AppHelper.GetLineSegmentNearPoint(m_collCheck.CollisionFigure, clickPoint);
                if (lineSeg != null)
                {
                    CenterStripJointSymbol symbol = new CenterStripJointSymbol(new SymbolCreationInfo(clickPoint, m_grid, Direction.NONE));
                    if(m_boxJoint) symbol.JointColor = Color.Red;
                    return symbol;
                }
            }
            return null;
        }
        /// <summary>
        /// GetAdjustmentClickPoint
        /// </summary>
        /// <param name="clickPoint"></param>
        /// <returns></returns>
        private PointD GetAdjustmentClickPoint(PointD clickPoint)
        {
            // Projects the click onto the line piece near it; if there is no piece or the
            // parameter is negative, the click is returned unchanged.
            if (m_collCheck.Success)
            {
                ILineSegment lineSeg = AppHelper.GetLineSegmentNearPoint(m_collCheck.CollisionFigure, clickPoint);
                if (lineSeg == null) return clickPoint;
                double perpendicular = GeometryUtil.GetPerpendicularDistance(lineSeg, clickPoint);
                double parameter = GeometryUtil.GetLineSegmentParameter(lineSeg, clickPoint, perpendicular);
                if (parameter < 0) return clickPoint;
                return GeometryUtil.GetPointOnLineSegment(lineSeg, parameter);
            }
            return clickPoint;
        }
        #endregion
        #endregion
    }
}
