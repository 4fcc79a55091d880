/*
 * Computes an outside bundle diameter for every harness segment from the circuits routed through
 * it, queues undoable actions that write those sizes into the design, and then queues jig figures
 * at nodes, all inside the constructor. After the type dialog returns OK, Init builds the node
 * maps and jig table, and SetCircuirPairList feeds SetSegIdcircuitListMap, whose map feeds
 * SetSegIdBundleSizeMap. Then either JigInsert or 구조도면지그삽입 reads m_segIdBundleSizeMap to choose
 * jig sizes. Every step appends to _executionItems, which Update records as one ActionManager
 * transaction. The jig passes share _allNodeMap, whose bool flag marks a node once it has a jig so
 * that later passes skip it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
// using ZenbeNex.FigureModel; (no file declares this namespace)
using ZenbeNex.Model;
using ZenbeNex.Util;
using Lemonade.Core;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Relation; (no file declares this namespace)
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.Foundation;
using WiringSystem.Model.Parts;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Gui;
using WiringSystem.Presentor.Gui.FBD_UI;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.CreationTool
{
    public class BundleSizeCalculationTool : CreateHarnessTool, IController
    {
        #region ::Field
        /// <summary>
        /// Segment-layer figures, fetched in Init. The jig passes look up segment figures here by
        /// segment id to reach each segment's end node figures for angle and length calculations.
        /// </summary>
        private ILayer m_segLyr;
        /// <summary>
        /// Node-layer figures, fetched in Init. Every jig pass skips a node that has no figure
        /// here, because the jig is positioned at that figure's center.
        /// </summary>
        private ILayer m_nodeLyr;

        /// <summary>
        /// Filled from the selection service in Init. SetSegIdcircuitListMap drops a whole circuit
        /// pair when its first circuit reference id is a key here, and drops single segments whose
        /// id is a key.
        /// </summary>
        private IDictionary<string, string> m_unEditableMap; // 지정선 목록
        /// <summary>
        /// Filled first by SetSegIdcircuitListMap and then extended by 조인트회로분기까지만적용.
        /// SetSegIdBundleSizeMap tests each stored expression against part list rows, and
        /// FBDHelper.BundleInfoExecutionItems receives the finished map.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> m_segIdcircuitListMap; // Segment - ( CircuitName - Expression )
        /// <summary>
        /// Holds whole-number sizes after Math.Ceiling. For segments with a tapping material at
        /// property index 1 to 3, the value is then replaced by the material-based result. The jig
        /// passes read it to pick jigs whose bundle ranges contain the size.
        /// </summary>
        private Dictionary<string, double> m_segIdBundleSizeMap; // SegmentId - BundleSize, 최종

        #region :펜, 브러쉬
        private Pen m_circuitCntPen;
        private SolidBrush m_circuitCntBrush;
        private Pen m_bundleSizePen;
        private SolidBrush m_bundleSizeBrush;
        /// <summary>
        /// Both pens and brushes get fixed colors in Init. The DarkGray pair uses alpha 100, so
        /// that color is drawn partly transparent.
        /// </summary>
        private Pen m_circlePen;
        private SolidBrush m_circleBrush;
        #endregion :펜, 브러쉬
        #endregion :Field

        #region :Jig관련 Declaration
        /// <summary>
        /// Assigned by the constructor only when the dialog returns OK. GetNoneTapeLengthCheck
        /// reads its connMap, and the FBDHelper jig checks receive it.
        /// </summary>
        private CacheDB _cacheDB;
        /// <summary>
        /// Actions queued by FBDHelper calls through ref: the bundle-size actions first, then the
        /// jig actions in pass order. Update records them. The list stays null if the dialog is
        /// cancelled, which Update checks.
        /// </summary>
        private List<AbstractAction> _executionItems;
        /// <summary>
        /// Key is the node id; the bool is a per-node handled flag and the Node is the model. This
        /// map holds nodes with exactly one connected segment and is read only in
        /// SetSegIdBundleSizeMap, for its Node. Its Pair objects are separate from those in
        /// _allNodeMap, so setting a flag there does not change these.
        /// </summary>
        private Dictionary<string, Pair<bool, Node>> _endNodeMap;
        private Dictionary<string, Pair<bool, Node>> _branchNodeMap;
        /// <summary>
        /// Union of end and branch nodes; nodes with no connected segment appear in neither. Jig
        /// passes set FirstItem to true after queuing a jig for a node, and every later pass skips
        /// such nodes, so pass order decides which jig a node receives.
        /// </summary>
        private Dictionary<string, Pair<bool, Node>> _allNodeMap;
        /// <summary>
        /// Keyed by jig name. Init replaces the empty map with FBDHelper.GetJigDBMap, and the
        /// passes pull jig series lists or single jigs from it.
        /// </summary>
        private Dictionary<string, Jig> _jigDBMap; // <Name, Jig>
        private IDictionary<string, IOneToOneRelation> _oor;
        /// <summary>
        /// Name fragments tested with Contains against the first connector's name in 기능성지그; any
        /// match marks that node for an end jig.
        /// </summary>
        private List<string> _icln; // interconnectlist // 전장품 list
        /// <summary>
        /// Copied from the type dialog. When true, end jigs get an extra KPSD jig beside them, and
        /// both 포선U자지그 and the bundle-holder part of 조립U자지그 run.
        /// </summary>
        private bool _largeTypeDesignChk = false; // 가이드설계 Type
        /// <summary>
        /// Copied from the type dialog. True runs the JigInsert passes; false runs 구조도면지그삽입
        /// instead.
        /// </summary>
        private bool _조립Chk = false; // 가이드설계 Type

        #endregion :Jig관련 Declaration

        #region ::Constructor
        /// <summary>
        /// All work happens here rather than through mouse input. If the dialog is closed with any
        /// result other than OK, no field is set and nothing is calculated or queued.
        /// </summary>
        public BundleSizeCalculationTool(IHarnessDesign design, CacheDB cacheDB)
            : base(design)
        {
            var typeSelectForm = new DesignTypeSelectForm("");
            if (typeSelectForm.ShowDialog() == DialogResult.OK)
            {
                _cacheDB = cacheDB;
                _largeTypeDesignChk = typeSelectForm._largeTypeDesignChk;
                _조립Chk = typeSelectForm._조립Chk;

                // Any splash form still open is closed first, so the loading panel shown next is
                // the only wait form.
                if ((SplashScreenManager.Default != null))
                    SplashScreenManager.CloseForm();
                SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
                SplashScreenManager.Default.SetWaitFormCaption("BundleSize Calculation..");
                SplashScreenManager.Default.SetWaitFormDescription("Wait..");

                // Order matters. Init creates every map and layer reference this chain uses, and
                // SetCircuirPairList sets Design.CircuitPairList, which SetSegIdcircuitListMap
                // reads. SetSegIdBundleSizeMap then sizes the circuit map built there. The jig
                // passes come last because they read the finished sizes.
                Init();
                SetCircuirPairList();
                SetSegIdcircuitListMap();
                SetSegIdBundleSizeMap();

                if (_조립Chk) JigInsert();
                else
                    구조도면지그삽입();
                // The bundle-size actions and the jig actions are recorded here together inside
                // one transaction.
                Update(); // (중요) 같은 ActionManager.RecordAction(action) 에 들어갈 Figure 정보 계산이 끝난 후에 Apply()를 해줘야 된다.

                SplashScreenManager.CloseForm();
                Design.Presentor.View.RenderAll(true);
                Design.Presentor.View.RestoreSelectionMode();
            }
        }
        #endregion ::Constructor

        #region :Method
        /// <summary>
        /// Resets the design's circuit pair list, creates every map, pen and layer reference, and
        /// sorts nodes by connected segment count. Returns false when the jig table is empty. The
        /// constructor ignores the result, so JigInsert detects that case through _icln staying
        /// null.
        /// </summary>
        private bool Init()
        {
            // Cleared here so that a previous run's pairs are gone before SetCircuirPairList
            // assigns the new list.
            Design.CircuitPairList = new List<CircuitPair>();

            m_unEditableMap = Design.Presentor.SelectionService.UnEditableFigureIds;
            m_segIdcircuitListMap = new Dictionary<string, Dictionary<string, string>>();
            m_segIdBundleSizeMap = new Dictionary<string, double>();

            #region :펜, 브러쉬
            m_circuitCntPen = new Pen(Color.Blue);
            m_circuitCntBrush = new SolidBrush(Color.Blue);
            m_bundleSizePen = new Pen(Color.Red);
            m_bundleSizeBrush = new SolidBrush(Color.Red);
            m_circlePen = new Pen(Color.FromArgb(100, Color.DarkGray));
            m_circleBrush = new SolidBrush(Color.FromArgb(100, Color.DarkGray));
            #endregion :펜, 브러쉬

            _executionItems = new List<AbstractAction>();

            m_segLyr = AppHelper.GetLayer(Design, HarnessLayerType.Segment);
            m_nodeLyr = AppHelper.GetLayer(Design, HarnessLayerType.Node);

            _oor = Design.RelationContainer.OneToOneRelations;
            _endNodeMap = new Dictionary<string, Pair<bool, Node>>();
            _branchNodeMap = new Dictionary<string, Pair<bool, Node>>();
            _allNodeMap = new Dictionary<string, Pair<bool, Node>>();
            _jigDBMap = new Dictionary<string, Jig>();

            IList<Node> nodeList = Design.Document.Topologies.GetItems<Node>();
            // Example: a node with one segment goes into _endNodeMap and _allNodeMap, and a node
            // with three segments goes into _branchNodeMap and _allNodeMap. A node with no segment
            // is left out of all maps, so no jig pass ever visits it. Each map gets its own Pair
            // instance with the flag set to false.
            foreach (var node in nodeList)
            {
                if (node.ConnectedSegments.Count == 1)
                {
                    _endNodeMap.Add(node.Id, new Pair<bool, Node>(false, node));
                    _allNodeMap.Add(node.Id, new Pair<bool, Node>(false, node));
                }
                else if (node.ConnectedSegments.Count > 1)
                {
                    _branchNodeMap.Add(node.Id, new Pair<bool, Node>(false, node));
                    _allNodeMap.Add(node.Id, new Pair<bool, Node>(false, node));
                }
            }

            // The empty map created above is replaced here. The node maps are already filled, so
            // they remain available after the early return below.
            _jigDBMap = FBDHelper.GetJigDBMap();
            // When this returns early, _icln stays null, and JigInsert then places no jig.
            if (_jigDBMap.Count == 0) return false;

            // The second group of 15 mostly repeats the first with the two parts around the
            // underscore swapped, so a connector name containing either order matches. The one
            // name that reads the same both ways appears twice, which makes no difference to a
            // Contains test.
            _icln = new List<string>();
            #region :IC
            _icln.Add("FRNT_MAIN");
            _icln.Add("FLRS_MAIN");
            _icln.Add("MAIN_ROOF");
            _icln.Add("FLRS_FRNT");
            _icln.Add("FRNT_PEM");
            _icln.Add("FEMT_FRNT");
            _icln.Add("FRNT_FWEX");
            _icln.Add("FLRS_DRDR");
            _icln.Add("FLRS_DRAS");
            _icln.Add("FLRS_DRRL");
            _icln.Add("FLRS_DRRR");
            _icln.Add("BWEX_FLRS");
            _icln.Add("FLRS_TGAT");
            _icln.Add("FRNT_FEMX");
            _icln.Add("CONT_FRNT");

            _icln.Add("MAIN_FRNT");
            _icln.Add("MAIN_FLRS");
            _icln.Add("ROOF_MAIN");
            _icln.Add("FRNT_FLRS");
            _icln.Add("PEM_FRNT");
            _icln.Add("FRNT_FEMT");
            _icln.Add("FWEX_FRNT");
            _icln.Add("DRDR_FLRS");
            _icln.Add("DRAS_FLRS");
            _icln.Add("DRRL_FLRS");
            _icln.Add("DRRR_FLRS");
            _icln.Add("FLRS_BWEX");
            _icln.Add("FLRS_TGAT");
            _icln.Add("FEMX_FRNT");
            _icln.Add("FRNT_CONT");
            #endregion :IC
            return true;
        }
        
        // Circuit Pair를 구성한다
        private void SetCircuirPairList()
        {
            // Gathers distinct circuit names in the order they first appear, asks FindHelper for
            // the routed pairs of each name, and concatenates them. Names with no routed pair
            // contribute nothing. The result replaces Design.CircuitPairList, which
            // SetSegIdcircuitListMap then walks.
            IList<CircuitReference> circuitList = Design.Document.Connectivities.GetItems<CircuitReference>();
            List<string> circuitNameList = new List<string>();
            List<CircuitPair> circuitPairList = new List<CircuitPair>();

            // Distinct CircuitName List
            foreach (CircuitReference circuitRef in circuitList)
            {
                if (!circuitNameList.Contains(circuitRef.CircuitName))
                    circuitNameList.Add(circuitRef.CircuitName);
            }
            foreach (string circuitName in circuitNameList)
            {
                List<CircuitPair> routeCircuitList = FindHelper.GetRouteCircuitListByCircuitName(Design, circuitName);
                if (routeCircuitList.Count == 0)
                    continue;
                foreach (CircuitPair routeCircuit in routeCircuitList)
                {
                    circuitPairList.Add(routeCircuit);
                }
            }
            Design.CircuitPairList = circuitPairList;
        }

        private void SetSegIdcircuitListMap()
        {
            // for 회로(WireList)
            string optStr = string.Empty;
            // Builds a map from segment id to (circuit name to option string). The option string
            // is empty when a pair has no option expressions; otherwise it is the AND-combined
            // text from OptHelper. Example: pair W1 with options A and B over segments S1 and S2
            // gives S1 → {W1: combined text} and S2 → {W1: combined text}.
            foreach (CircuitPair circuitPair in Design.CircuitPairList)
            {
                string wireName = circuitPair.FirstCircuitReference.CircuitName;
                if (circuitPair.OptionExpressions.Count == 0) optStr = string.Empty;
                else optStr = OptHelper.GetOptStrByOptList_And(circuitPair.OptionExpressions);

                // Pairs whose first reference has no circuit name are skipped, because that name
                // becomes the inner key.
                if (string.IsNullOrEmpty(wireName))
                    continue;

                // An excluded circuit adds nothing to any segment, while an excluded segment id
                // removes only that one segment from every circuit.
                if (m_unEditableMap.ContainsKey(circuitPair.FirstCircuitReference.Id)) // 지정선 Check
                {
                    continue;
                }

                foreach (string segId in circuitPair.SegmentIdList)
                {
                    if (m_unEditableMap.ContainsKey(segId)) // 지정선 Check
                    {
                        continue;
                    }
                    else if (m_segIdcircuitListMap.ContainsKey(segId))
                    {
                        // When the same circuit name reaches a segment again through another pair,
                        // the first option string stays and later ones are dropped, so each
                        // segment counts a circuit name once.
                        if (!m_segIdcircuitListMap[segId].ContainsKey(wireName))
                            m_segIdcircuitListMap[segId].Add(wireName, optStr);
                    }
                    else
                    {
                        Dictionary<string, string> map = new Dictionary<string, string>();
                        map.Add(wireName, optStr);
                        m_segIdcircuitListMap.Add(segId, map);
                    }
                }
            }
            조인트회로분기까지만적용(); // joint부품의 일부회로만 포트폴리오에 존재할 때 포트폴리오에 존재하지 않는 양단회로 포함을 위해.
        }

        // joint부품의 일부회로만 포트폴리오에 존재할 때 포트폴리오에 존재하지 않는 양단회로 포함을 위해.
        private void 조인트회로분기까지만적용()
        {
            // Adds circuits found by walking from a circuit's node along FBDHelper.FindBranchPath,
            // which fills segIdList through ref. Only wire list names for which FindHelper returns
            // exactly one circuit reference are used; names with none or several are skipped.
            List<CircuitReference> circuitModelList = new List<CircuitReference>();
            // The wire list comes from the design's database through FindHelper, and each wire
            // name is looked up among the design's circuit references.
            IList<WireList> wireListTable = FindHelper.GetDbWireListByIHarnessDesign(Design, null);
            foreach (WireList wireListRow in wireListTable)
            {
                Dictionary<string, CircuitReference> circuitModelMap = FindHelper.GetCircuitModelMapByCircuitName(Design, wireListRow.WireName);
                if (circuitModelMap.Count != 1)
                    continue;

                foreach (var pair in circuitModelMap)
                {
                    circuitModelList.Add(pair.Value);
                }                
            }

            foreach (var circuitModel in circuitModelList)
            {
                // A circuit whose node cannot be resolved adds nothing. Here the option text is
                // the reference's raw OptionExpression.Content, not an OptHelper combination.
                Node nodeModel = FindHelper.GetNodeModelByCircuitModel(Design, circuitModel);
                if (nodeModel == null)
                    continue;

                List<string> segIdList = new List<string>();
                FBDHelper.FindBranchPath(Design, ref segIdList, nodeModel.Id);

                foreach (var segId in segIdList)
                {
                    // Segments not yet in the map get a new inner map, so path segments that
                    // carried no routed circuit still get a size later.
                    if (m_segIdcircuitListMap.ContainsKey(segId))
                    {
                        m_segIdcircuitListMap[segId].Add(circuitModel.CircuitName, circuitModel.OptionExpression.Content);
                    }
                    else
                    {
                        Dictionary<string, string> map = new Dictionary<string, string>();
                        map.Add(circuitModel.CircuitName, circuitModel.OptionExpression.Content);
                        m_segIdcircuitListMap.Add(segId, map);
                    }
                }
            }
        }

        // Segment의 Bundle Dia.를 계산한다.
        private void SetSegIdBundleSizeMap()
        {
            // m_segIdcircuitListMap에 들어있는 경로의 Circuit의 Outside Dia.를 계산
            Revision revision = FindHelper.GetDbRevisionModelByIHarnessDesign(Design, null);
            // Two wire sources are used. The revision's own wire list serves only the strip split
            // Ethernet check. The design-level wire list serves diameter calculation and shield
            // pairing.
            IList<WireList> wireListRevison = revision.WireList;
            IList<PartList> partListRevison = revision.PartList;

            IList<WireList> wireListTable = FindHelper.GetDbWireListByIHarnessDesign(Design, null);

            List<PartList> partRevisionList = new List<PartList>();

            // Large part lists are sampled: with more than 100 rows, only the 30 rows with the
            // most circuits and the 30 with the fewest are evaluated. Example: 150 rows give 60
            // evaluated rows, which cannot overlap because 150 exceeds 60. With 100 rows or fewer,
            // every row is used.
            if (partListRevison.Count > 100)
            {
                List<PartList> descPartList = partListRevison.OrderByDescending(x => x.NumberOfCircuits).ToList();
                if (descPartList.Count > 0)
                {
                    for (int idx = 0; idx < 30; idx++)
                        partRevisionList.Add(descPartList[idx]);
                }
                List<PartList> ascPartList = partListRevison.OrderBy(x => x.NumberOfCircuits).ToList();
                if (ascPartList.Count > 0)
                {
                    for (int idx = 0; idx < 30; idx++)
                        partRevisionList.Add(ascPartList[idx]);
                }
            }
            else
                partRevisionList.AddRange(partListRevison);
            Dictionary<string, double> endCircuitSizeMap;
            Dictionary<string, double> middleCircuitSizeMap;
            // For every sampled part row and every segment, the circuits whose option string
            // passes that row are sized as one bundle and rounded up. The largest result across
            // rows is kept. Example: a segment sized 7.2 under one row and 8.6 under another ends
            // with 9.
            foreach (PartList partListRow in partRevisionList)
            {
                foreach (KeyValuePair<string, Dictionary<string, string>> pair in m_segIdcircuitListMap)
                {
                    List<string> circtuitList = new List<string>();
                    foreach (KeyValuePair<string, string> wirePair in pair.Value)
                    {
                        // Spaces are stripped from the option text before PartList.Pass decides
                        // whether this row includes the circuit. Circuits the row excludes do not
                        // count toward this row's size.
                        if (!partListRow.Pass(wirePair.Value.Replace(" ", ""), true))
                            continue;

                        foreach (var wireListRow in wireListTable)
                        {
                            // For a ShieldCore wire, the first Shield wire that shares its PairId
                            // and is not yet collected is added before the core itself, so the
                            // shield counts in the bundle. The outer break stops after the first
                            // ShieldCore row with that name. The core name is added afterwards
                            // whether or not a shield was found.
                            if (wirePair.Key == wireListRow.WireName && wireListRow.Wiretype.Equals("ShieldCore"))
                            {
                                foreach (var wireListRow2 in wireListTable)
                                {
                                    if (wireListRow.PairId == wireListRow2.PairId && wireListRow2.Wiretype.Equals("Shield"))
                                    {
                                        if (!circtuitList.Contains(wireListRow2.WireName))
                                        {
                                            circtuitList.Add(wireListRow2.WireName);
                                            break;
                                        }
                                    }
                                }
                                break;
                            }
                        }
                        circtuitList.Add(wirePair.Key);
                    }

                    #region :Check Strip Split
                    bool stripSplitFlag = false;
                    // The segment's assignments of category -9990 are loaded as
                    // StripSplitJointAssignment. The flag turns true as soon as a left or right
                    // joint circuit, with '#' removed, matches a revision wire whose type is not
                    // Ethernet; names absent from the revision list do not set it. The result
                    // depends only on the segment, so it is the same for every part row.
                    IEnumerable<AssignmentInfo> joinLits = ((TopologyItem)Design.Document.Topologies.FindItem<Segment>(pair.Key)).Assignments.Where(s => s.Category == -9990);
                    foreach (AssignmentInfo assignjoin in joinLits)
                    {
                        StripSplitJointAssignment splitJoint = Design.Document.PartAssignments.FindItem<StripSplitJointAssignment>(assignjoin.Id);
                        foreach (string LeftJointCircuit in splitJoint.LeftJointInfo.CircuitNames)
                        {
                            WireList circuit = wireListRevison.FirstOrDefault(w => w.WireName.Equals(LeftJointCircuit.Replace("#", "")));
                            if (circuit != null && circuit.Wiretype != "Ethernet")
                            {
                                stripSplitFlag = true;
                                // This break ends only the left-side loop. The right side is still
                                // scanned, and the check below then leaves the assignment loop.
                                break;
                            }
                        }
                        foreach (string RightJointCircuit in splitJoint.RightJointInfo.CircuitNames)
                        {
                            WireList circuit = wireListRevison.FirstOrDefault(w => w.WireName.Equals(RightJointCircuit.Replace("#", "")));
                            if (circuit != null && circuit.Wiretype != "Ethernet")
                            {
                                stripSplitFlag = true;
                                break;
                            }
                        }
                        if (stripSplitFlag)
                            break;
                    }
                    #endregion :Check Strip Split

                    // The size helper receives the collected names, the design wire list and the
                    // strip split flag. Math.Ceiling then turns, for example, 6.1 into 7 before
                    // the comparison.
                    var size = FindHelper.GetTubeOutsideDiameterCSA(wireListTable, circtuitList, stripSplitFlag);
                    size = Math.Ceiling(size);
                    // The first row for a segment inserts a value and later rows can only raise
                    // it, so the stored size is the maximum over rows.
                    if (!m_segIdBundleSizeMap.ContainsKey(pair.Key))
                    {
                        m_segIdBundleSizeMap.Add(pair.Key, size);
                    }
                    else
                    {
                        if (m_segIdBundleSizeMap[pair.Key] < size) m_segIdBundleSizeMap[pair.Key] = size;
                    }
                }
            }

            // Fallback for segments left at 0: their whole circuit list is sized again, with no
            // option test and no shield pairing. Every key here came from m_segIdcircuitListMap,
            // so the lookup below finds an entry. If no part row was evaluated, the map is empty,
            // and this pass and later ones see no segments.
            endCircuitSizeMap = new Dictionary<string, double>();
            foreach (KeyValuePair<string, double> pair in m_segIdBundleSizeMap)
            {
                if (pair.Value != 0)
                    continue;

                List<string> circtuitList = m_segIdcircuitListMap[pair.Key].Keys.ToList<string>();

                #region :Check Strip Split
                bool stripSplitFlag = false;
                IEnumerable<AssignmentInfo> joinLits = ((TopologyItem)Design.Document.Topologies.FindItem<Segment>(pair.Key)).Assignments.Where(s => s.Category == -9990);
                foreach (AssignmentInfo assignjoin in joinLits)
                {
                    StripSplitJointAssignment splitJoint = Design.Document.PartAssignments.FindItem<StripSplitJointAssignment>(assignjoin.Id);
                    foreach (string LeftJointCircuit in splitJoint.LeftJointInfo.CircuitNames)
                    {
                        WireList circuit = wireListRevison.FirstOrDefault(w => w.WireName.Equals(LeftJointCircuit.Replace("#", "")));
                        if (circuit != null && circuit.Wiretype != "Ethernet")
                        {
                            stripSplitFlag = true;
                            break;
                        }
                    }
                    foreach (string RightJointCircuit in splitJoint.RightJointInfo.CircuitNames)
                    {
                        WireList circuit = wireListRevison.FirstOrDefault(w => w.WireName.Equals(RightJointCircuit.Replace("#", "")));
                        if (circuit != null && circuit.Wiretype != "Ethernet")
                        {
                            stripSplitFlag = true;
                            break;
                        }
                    }
                    if (stripSplitFlag)
                        break;
                }
                #endregion :Check Strip Split

                var size = FindHelper.GetTubeOutsideDiameterCSA(wireListTable, circtuitList, stripSplitFlag);
                endCircuitSizeMap.Add(pair.Key, size);
            }

            // New values are written only after enumeration ends, because assigning into
            // m_segIdBundleSizeMap while it is being enumerated can invalidate that enumerator.
            // endCircuitSizeMap holds the values in the meantime.
            foreach(KeyValuePair<string, double> p in endCircuitSizeMap)
            {
                m_segIdBundleSizeMap[p.Key] = Math.Ceiling(p.Value);
            }

            // Material pass: for each sized segment, property indices 3, 2 and 1 are checked, and
            // index 0 is never read. A value is stored only when the segment has none yet, so the
            // highest index with a tapping material name wins. Lower indices are still evaluated
            // but discarded. Segments with no tapping material at those indices keep their rounded
            // size.
            middleCircuitSizeMap = new Dictionary<string, double>();
            foreach (KeyValuePair<string, double> pair in m_segIdBundleSizeMap)
            {
                Segment segModel = Design.Document.Topologies.FindItem<Segment>(pair.Key);
                int i = 3;
                while (i > 0)
                {
                    string tappingMaterialName = string.Empty;
                    // PartProperties is indexed directly at 3, 2 and 1, so each sized segment must
                    // have at least four property entries.
                    PartProperty partProperty = segModel.PartProperties[i];
                    if (string.IsNullOrEmpty(partProperty.TappingMaterial.Name))
                    {
                        i--;
                        continue;
                    }

                    double diameterLength = 0;
                    tappingMaterialName = partProperty.TappingMaterial.Name;
                    // Mixed 번들의 Diameter 계산용 - Start
                    if (tappingMaterialName.Contains("COT"))
                    {
                        // For COT materials, a diameter written in the material's annotation text
                        // takes priority over the computed adjustment.
                        var annotaionFigId = partProperty.TappingMaterial.AnnotationId;
                        if (!string.IsNullOrEmpty(annotaionFigId))
                        {
                            TextFigure annotaionFig = Design.Presentor.FigureContainer.FindFigure(annotaionFigId) as TextFigure;
                            if (annotaionFig != null && !string.IsNullOrEmpty(annotaionFig.Text))
                            {
                                string[] cot_diameter_1 = annotaionFig.Text.Split(new char[] { '(' });
                                if (cot_diameter_1.Length > 1)
                                {
                                    string[] cot_diameter_2 = cot_diameter_1[1].Split(new char[] { 'Φ', ')' });
                                    if (cot_diameter_2.Length == 3)
                                        diameterLength = Convert.ToDouble(cot_diameter_2[1]);
                                }
                            }
                        }
                    }
                    // Mixed 번들의 Diameter 계산용 - End

                    bool noneAdjustmentLengthFlag = true;
                    // Finds the end node whose single segment is this segment. Slots are read in
                    // the order 3, 2, 1. A non-empty slot without COT or PVC sets the flag to
                    // false, and reading continues. The first slot with COT or PVC sets the flag
                    // from GetNoneTapeLengthCheck for that connector part and ends the node
                    // search.
                    foreach (KeyValuePair<string, Pair<bool, Node>> b in _endNodeMap)
                    {
                        if (b.Value.SecondItem.ConnectedSegments.Count != 1) continue;

                        if (b.Value.SecondItem.ConnectedSegments[0].SegmentId == pair.Key)
                        {
                            // Layout info is fetched for each matching end node. A zero layout
                            // length or a missing connector skips that end node and leaves the
                            // flag true.
                            Layoutinfo layoutInfo = FBDHelper.GetLayoutInfo(Design, pair.Key);
                            if (layoutInfo.LayoutLength == 0)
                            {
                                continue;
                            }

                            ConnectorAssignment connectorModel = FindHelper.GetConnectorModelByNodeId(Design, b.Key);
                            if (connectorModel == null)
                            {
                                continue;
                            }

                            // 날개 유무에 따른 테이핑 길이 추가
                            if (!string.IsNullOrEmpty(layoutInfo.Tapping3Material))
                            {
                                if (layoutInfo.Tapping3Material.Contains("COT") || layoutInfo.Tapping3Material.Contains("PVC"))
                                {
                                    noneAdjustmentLengthFlag = GetNoneTapeLengthCheck(Design, connectorModel.PartId);
                                    break;
                                }
                                else noneAdjustmentLengthFlag = false;
                            }
                            if (!string.IsNullOrEmpty(layoutInfo.Tapping2Material))
                            {
                                if (layoutInfo.Tapping2Material.Contains("COT") || layoutInfo.Tapping2Material.Contains("PVC"))
                                {
                                    noneAdjustmentLengthFlag = GetNoneTapeLengthCheck(Design, connectorModel.PartId);
                                    break;
                                }
                                else noneAdjustmentLengthFlag = false;
                            }
                            if (!string.IsNullOrEmpty(layoutInfo.Tapping1Material))
                            {
                                if (layoutInfo.Tapping1Material.Contains("COT") || layoutInfo.Tapping1Material.Contains("PVC"))
                                {
                                    noneAdjustmentLengthFlag = GetNoneTapeLengthCheck(Design, connectorModel.PartId);
                                    break;
                                }
                                else noneAdjustmentLengthFlag = false;
                            }
                        }
                    }
                    // Without an annotation diameter, FBDHelper derives the value from the
                    // material name, the current rounded bundle size and the flag above.
                    if (diameterLength == 0)
                        diameterLength = FBDHelper.GetAdjustmentLengthByMaterialName(tappingMaterialName, pair.Value, noneAdjustmentLengthFlag);
                    if (!middleCircuitSizeMap.ContainsKey(pair.Key))
                        middleCircuitSizeMap.Add(pair.Key, diameterLength);
                    i--;
                }
            }

            // m_segIdBundleSizeMap update
            foreach (KeyValuePair<string, double> pair in middleCircuitSizeMap)
            {
                // Segments for which the material pass produced a value take it here, replacing
                // the rounded bundle size.
                if (m_segIdBundleSizeMap.ContainsKey(pair.Key))
                    m_segIdBundleSizeMap[pair.Key] = pair.Value;
            }

            // The map is rebuilt as a fresh dictionary holding the same entries before it is
            // passed on.
            Dictionary<string, double> newDictionary = new Dictionary<string, double>();
            foreach (KeyValuePair<string, double> pair in m_segIdBundleSizeMap)
            {
                if (!newDictionary.ContainsKey(pair.Key))
                    newDictionary.Add(pair.Key, pair.Value);
            }
            m_segIdBundleSizeMap = newDictionary;

            // Turns the final sizes and circuit lists into actions appended to _executionItems.
            // These come before every jig action in the list.
            FBDHelper.BundleInfoExecutionItems(Design, m_segIdBundleSizeMap, m_segIdcircuitListMap, ref _executionItems);
        }

        /// <summary>
        /// Reports whether any JigAssignment in the document has a one-to-one relation whose parent
        /// id equals this node's id. Assignments with empty ids or no relation are ignored. The
        /// list is read afresh on every call, once per node per pass. Jigs queued during this run
        /// are kept from repeating by the FirstItem flag.
        /// </summary>
        private bool isExistJig(Node node)
        {
            IList<JigAssignment> models = Design.Document.PartAssignments.GetItems<JigAssignment>();
            if (models == null) return false;

            IDictionary<string, IOneToOneRelation> oor = Design.RelationContainer.OneToOneRelations;
            foreach (var model in models)
            {
                if(string.IsNullOrEmpty(model.Id))
                    continue;
                if (!oor.ContainsKey(model.Id))
                    continue;

                // The relation is cast to Lemonade.Core.IRelation to read ParentRelationId, which
                // is then compared with the node's id.
                string nodeId = ((Lemonade.Core.IRelation)oor[model.Id]).ParentRelationId;
                if (nodeId == node.Id)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Runs only when there are nodes and Init reached the jig table. The passes run in a fixed
        /// order, and each skips nodes already flagged, so a node gets the jig of the first pass in
        /// this list that accepts it, starting with 기능성지그.
        /// </summary>
        private void JigInsert()
        {
            if(_allNodeMap.Count == 0 || _icln == null)
                return;

            기능성지그();
            자석드롭4분기지그();
            자석드롭3분기지그();
            자석드롭U자지그();
            조립4분기지그();
            조립3분기지그();
            포선U자지그();
            조립L자지그();
            어스지그();
            마킹지그();
            조립U자지그();
        }


        #region :MouseEvent
        /// <summary>
        /// The IController input handlers are empty: the tool finishes its work in the constructor
        /// and reacts to no mouse or key event.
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
        #endregion :MouseEvent

        /// <summary>
        /// Records every queued action, in list order, inside one GuiLabs.Undo transaction on the
        /// design's ActionManager. The transaction closes when the using block disposes it. Returns
        /// without recording when Init never ran.
        /// </summary>
        public void Update()
        {
            if (_executionItems == null) return;

            using (Transaction.Create(Design.ActionManager))
            {
                foreach (AbstractAction action in _executionItems)
                {
                    Design.ActionManager.RecordAction(action);
                }
            }
        }

        public void Redraw(Graphics graphics)
        {
        }

        #region :Circle Ui 

        /// <summary>
        /// Reads the counter inherited from CreateHarnessTool and is true for any value of -1 or
        /// above.
        /// </summary>
        public override bool CanDraw
        {
            get { return m_clickCounter >= -1; }
        }

        private bool CanCreate
        {
            get { return m_clickCounter == 0; }
        }

        #endregion :Circle Ui

        /// <summary>
        /// Three passes over all nodes. The first queues end jigs for nodes that a connector name
        /// or an ENDJIG assignment marks. The second covers single-segment nodes that
        /// FBDHelper.EndJigCheck accepts and FormingJigCheck rejects. The third covers
        /// single-segment nodes that FormingJigCheck accepts, adding a forming jig and a direction
        /// jig. Every placed node is flagged.
        /// </summary>
        private void 기능성지그()
        {
            // Jig
            List<Jig> jigList = FBDHelper.GetJIgDBListByJigSeries(_jigDBMap, "기능성");
            // Both are looked up once by name and reused: endJig in the first two passes and
            // moldJig in the third.
            Jig endJig = FBDHelper.GetJIgDBByJigName(_jigDBMap, "끝단지그");
            Jig moldJig = FBDHelper.GetJIgDBByJigName(_jigDBMap, "성형지그");

            // 노드단위로 지그 생성
            foreach (KeyValuePair<string, Pair<bool, Node>> pair in _allNodeMap)
            {
                bool formingjigflag = false;

                if (isExistJig(pair.Value.SecondItem))
                    continue;

                // Nodes that already hold a jig, or that have no connector, get none here. Only
                // the first connector's name is tested against _icln.
                List<ConnectorAssignment> connectorList = FindHelper.GetConnectorModelListByNodeId(Design, pair.Key);
                if (connectorList.Count == 0)
                {
                    continue;
                }

                // 커넥터 명으로 Endjig 판별
                string connectorPartName = connectorList[0].Name;
                if (string.IsNullOrEmpty(connectorPartName))
                {
                    continue;
                }

                if (_icln.Exists(x => connectorPartName.Contains(x)))
                    formingjigflag = true;

                if (pair.Value.FirstItem)
                    continue;

                // The node figure supplies both the anchor point at its center and the figure
                // passed to JigExecutionItems.
                IFigure nodeFigure = m_nodeLyr.FindFigure(pair.Key);
                if (nodeFigure == null)
                    continue;

                foreach (ConnectorAssignment connectorModel in connectorList)
                {
                    foreach (var kv in connectorModel.AssociatedPartAssignments)
                    {
                        DefaultAssignment assignModel = kv.Value.AssignmentItem as DefaultAssignment;
                        if (assignModel == null)
                            continue;
                        if (assignModel.Type.Equals(HarnessTags.ENDJIG))
                            formingjigflag = true;
                    }                       
                }

                // Only the first connector's assignments can clear the flag. A MOLDINGDIRECTION
                // entry there overrides both the name match and any ENDJIG found above, unless an
                // ENDJIG comes after it in the same collection.
                foreach (var kv in connectorList[0].AssociatedPartAssignments)
                {
                    DefaultAssignment assignModel = kv.Value.AssignmentItem as DefaultAssignment;
                    if (assignModel == null)
                        continue;
                    if (assignModel.Type.Equals(HarnessTags.ENDJIG))
                        formingjigflag = true;
                    // 강제단자 성형유무
                    if (assignModel.Type.Equals(HarnessTags.MOLDINGDIRECTION)) // 옆 성형
                        formingjigflag = false;
                }

                //Endjig 생성
                if (formingjigflag)
                {
                    // A null end jig figure leaves the node unflagged, so the second and third
                    // loops can still place a jig there.
                    CompoundFigure ret = FBDHelper.GetEndJigFigure(Design, connectorList, _cacheDB, pair.Key);
                    if (ret == null)
                    {
                        continue;
                    }

                    ret.SetBoundBoxes();

                    // The angle reaches JigExecutionItems from FBDHelper.SegmentAngleByNodeId
                    // instead of being applied to the figure here, unlike the branch passes, which
                    // pass 0.
                    double angle = FBDHelper.SegmentAngleByNodeId(Design, pair.Key);

                    #region :Large Type Design Function
                    Pair<Jig, CompoundFigure> ret_cirJig = null;
                    // With large-type design, a KPSD jig is queued first. If that jig cannot be
                    // loaded, the node gets no end jig at all and stays unflagged.
                    if (_largeTypeDesignChk)
                    {
                        ret_cirJig = FBDHelper.GetJigFigureByJigName(Design, "KPSD", false);
                        if (ret_cirJig.FirstItem == null || ret_cirJig.SecondItem == null)
                        {
                            continue;
                        }

                        // Translates KPSD so its left edge sits 8 units right of the end jig's
                        // left edge and its bottom meets the end jig's top, then turns it 90
                        // degrees about its own bottom-left corner. Example: an end jig with left
                        // 100 and top 50, and a KPSD with left 0 and bottom 20, give v = (108,
                        // 30).
                        Vector2D v = new Vector2D(ret.FitBox.Left - ret_cirJig.SecondItem.FitBox.Left + 8, ret.FitBox.Top - ret_cirJig.SecondItem.FitBox.Bottom);
                        ret_cirJig.SecondItem.Move(v);
                        ret_cirJig.SecondItem = ret_cirJig.SecondItem.RotateAt(90, new PointD(ret_cirJig.SecondItem.FitBox.Left, ret_cirJig.SecondItem.FitBox.Bottom)) as CompoundFigure;
                        ret_cirJig.SecondItem.RotationAngle = 90;

                        FBDHelper.JigExecutionItems(Design, ret_cirJig.FirstItem, ret_cirJig.SecondItem, angle, pair.Value.SecondItem, nodeFigure, new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY), ref _executionItems);
                    }
                    #endregion :Large Type Design Function

                    // The end jig is anchored at the node figure's center, and the node is then
                    // flagged.
                    FBDHelper.JigExecutionItems(Design, endJig, ret, angle, pair.Value.SecondItem, nodeFigure, new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY), ref _executionItems);
                    pair.Value.FirstItem = true;
                }
            }

            // 기능성 지그
            foreach (KeyValuePair<string, Pair<bool, Node>> pair in _allNodeMap)
            {
                if (isExistJig(pair.Value.SecondItem))
                    continue;

                if (pair.Value.FirstItem)
                {
                    continue;
                }

                IFigure nodeFigure = m_nodeLyr.FindFigure(pair.Key);
                if (nodeFigure == null)
                    continue;

                List<ConnectorAssignment> connectorList = FindHelper.GetConnectorModelListByNodeId(Design, pair.Key);
                if (connectorList.Count == 0)
                {
                    continue;
                }

                // Only nodes with exactly one segment qualify in this loop. Nodes that
                // FormingJigCheck accepts are left for the third loop.
                if (pair.Value.SecondItem.ConnectedSegments.Count != 1)
                {
                    continue;
                }

                bool formingJigFlag = FBDHelper.FormingJigCheck(Design, connectorList, _cacheDB);
                if (formingJigFlag)
                    continue;

                // A node needs EndJigCheck to be true and FormingJigCheck to be false. No _icln
                // match or ENDJIG assignment is needed here.
                bool endJigFlag = FBDHelper.EndJigCheck(Design, connectorList, _cacheDB);
                if (!endJigFlag)
                    continue;

                //Endjig 생성
                CompoundFigure endJigFig = FBDHelper.GetEndJigFigure(Design, connectorList, _cacheDB, pair.Key);
                if (endJigFig == null)
                {
                    continue;
                }

                double angle = FBDHelper.SegmentAngleByNodeId(Design, pair.Key);

                #region :Large Type Design Function
                Pair<Jig, CompoundFigure> ret_cirJig = null;
                if (_largeTypeDesignChk)
                {
                    ret_cirJig = FBDHelper.GetJigFigureByJigName(Design, "KPSD", false);
                    if (ret_cirJig.FirstItem == null || ret_cirJig.SecondItem == null)
                    {
                        continue;
                    }

                    Vector2D v = new Vector2D(endJigFig.FitBox.Left - ret_cirJig.SecondItem.FitBox.Left + 8, endJigFig.FitBox.Top - ret_cirJig.SecondItem.FitBox.Bottom);
                    ret_cirJig.SecondItem.Move(v);
                    ret_cirJig.SecondItem = ret_cirJig.SecondItem.RotateAt(90, new PointD(ret_cirJig.SecondItem.FitBox.Left, ret_cirJig.SecondItem.FitBox.Bottom)) as CompoundFigure;
                    ret_cirJig.SecondItem.RotationAngle = 90;

                    FBDHelper.JigExecutionItems(Design, ret_cirJig.FirstItem, ret_cirJig.SecondItem, angle, pair.Value.SecondItem, nodeFigure, new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY), ref _executionItems);
                }
                #endregion :Large Type Design Function

                // Same KPSD handling and end jig placement as in the first loop, using the figure
                // built by GetEndJigFigure.
                FBDHelper.JigExecutionItems(Design, endJig, endJigFig, angle, pair.Value.SecondItem, nodeFigure, new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY), ref _executionItems);
                pair.Value.FirstItem = true;
            }

            // 성형지그
            foreach (KeyValuePair<string, Pair<bool, Node>> pair in _allNodeMap)
            {
                if (pair.Value.FirstItem)
                {
                    continue;
                }

                if (isExistJig(pair.Value.SecondItem))
                    continue;

                IFigure nodeFigure = m_nodeLyr.FindFigure(pair.Key);
                if (nodeFigure == null)
                    continue;

                List<ConnectorAssignment> connectorList = FindHelper.GetConnectorModelListByNodeId(Design, pair.Key);
                if (connectorList.Count == 0)
                {
                    continue;
                }

                if (pair.Value.SecondItem.ConnectedSegments.Count != 1)
                    continue;

                // The single segment's id is passed to GetSGJigFigure together with the bundle
                // size map and this series' jig list.
                string routeId = pair.Value.SecondItem.ConnectedSegments[0].SegmentId;
                if (string.IsNullOrEmpty(routeId))
                    continue;

                bool formingJigFlag = FBDHelper.FormingJigCheck(Design, connectorList, _cacheDB);

                if (!formingJigFlag)
                {
                    continue;
                }

                //Endjig 생성
                CompoundFigure endJigFig = FBDHelper.GetFormingEndJigFigure(Design, connectorList, _cacheDB, pair.Key);
                // GetFormingEndJigFigure builds the figure here instead of GetEndJigFigure, and a
                // null result skips the node.
                if (endJigFig == null)
                {
                    continue;
                }

                double angle = FBDHelper.SegmentAngleByNodeId(Design, pair.Key);

                #region :Large Type Design Function
                Pair<Jig, CompoundFigure> ret_cirJig = null;
                if (_largeTypeDesignChk)
                {
                    ret_cirJig = FBDHelper.GetJigFigureByJigName(Design, "KPSD", false);
                    if (ret_cirJig.FirstItem == null || ret_cirJig.SecondItem == null)
                    {
                        continue;
                    }

                    Vector2D v = new Vector2D(endJigFig.FitBox.Left - ret_cirJig.SecondItem.FitBox.Left + 8, endJigFig.FitBox.Top - ret_cirJig.SecondItem.FitBox.Bottom);
                    ret_cirJig.SecondItem.Move(v);
                    ret_cirJig.SecondItem = ret_cirJig.SecondItem.RotateAt(90, new PointD(ret_cirJig.SecondItem.FitBox.Left, ret_cirJig.SecondItem.FitBox.Bottom)) as CompoundFigure;
                    ret_cirJig.SecondItem.RotationAngle = 90;

                    FBDHelper.JigExecutionItems(Design, ret_cirJig.FirstItem, ret_cirJig.SecondItem, angle, pair.Value.SecondItem, nodeFigure, new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY), ref _executionItems);
                }
                #endregion :Large Type Design Function

                // The forming end jig figure is queued with moldJig. The direction jig from
                // GetSGJigFigure follows, moved to the node center and turned 180 degrees about
                // it, and only then is the node flagged.
                FBDHelper.JigExecutionItems(Design, moldJig, endJigFig, angle, pair.Value.SecondItem, nodeFigure, new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY), ref _executionItems);

                //방향성 지그
                Pair<Jig, CompoundFigure> ret = FBDHelper.GetSGJigFigure(Design, jigList, m_segIdBundleSizeMap, routeId);
                if (ret == null || ret.SecondItem == null)
                {
                    continue;
                }

                Vector2D v2 = new Vector2D(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY);
                ret.SecondItem.Move(v2);
                ret.SecondItem = ret.SecondItem.RotateAt(180, new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY)) as CompoundFigure;
                ret.SecondItem.RotationAngle = 180;
                FBDHelper.JigExecutionItems(Design, ret.FirstItem, ret.SecondItem, angle, pair.Value.SecondItem, nodeFigure, new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY), ref _executionItems);

                pair.Value.FirstItem = true;
            }
        }

        /// <summary>
        /// Handles nodes that carry a category -9978 assignment and have exactly four segments, all
        /// with a bundle size. The largest segment is the reference, and every other segment must
        /// lie within 10 degrees of 90, 180 or 270 from it; otherwise the node is skipped. The
        /// opposite segment is dropped, and the remaining three sizes, largest first, must each
        /// fall in the matching range of a three-range jig.
        /// </summary>
        private void 자석드롭4분기지그()
        {
            List<Jig> jigList = FBDHelper.GetJIgDBListByJigSeries(_jigDBMap, "자석드롭 4분기");

            foreach (KeyValuePair<string, Pair<bool, Node>> pair in _allNodeMap)
            {
                bool fastResetFlag = false;

                if (isExistJig(pair.Value.SecondItem))
                    continue;

                if (pair.Value.FirstItem)
                {
                    continue;
                }

                IFigure nodeFigure = m_nodeLyr.FindFigure(pair.Key);
                if (nodeFigure == null)
                    continue;

                foreach (AssignmentInfo assignModel in pair.Value.SecondItem.Assignments)
                {
                    if (assignModel.Category == -9978)  // Assignment:-9978 자석드롭
                    {
                        fastResetFlag = true;
                        break;
                    }
                }
                if (fastResetFlag)
                {
                    Dictionary<string, double> pairBundleMap = new Dictionary<string, double>(); // Segment Id, Bundle Size
                    if (pair.Value.SecondItem.ConnectedSegments.Count != 4)
                    {
                        continue;
                    }

                    foreach (SegmentAttachInfo segAttachInfo in pair.Value.SecondItem.ConnectedSegments)
                    {
                        if (m_segIdBundleSizeMap.ContainsKey(segAttachInfo.SegmentId))
                        {
                            double size = m_segIdBundleSizeMap[segAttachInfo.SegmentId];
                            pairBundleMap.Add(segAttachInfo.SegmentId, size);
                        }                          
                    }

                    // 직경 내림차순으로 Sort
                    var pairBundleMapItems = from pair2 in pairBundleMap
                                             orderby pair2.Value descending
                                             select pair2;
                    // Re-inserting the sorted pairs into a new Dictionary is what makes index 0
                    // the largest; the code relies on enumeration returning entries in insertion
                    // order.
                    pairBundleMap = new Dictionary<string, double>();
                    foreach (KeyValuePair<string, double> pair2 in pairBundleMapItems)
                    {
                        pairBundleMap.Add(pair2.Key, pair2.Value);
                    }

                    // The count is checked again here because a segment without a bundle size
                    // drops out of pairBundleMap.
                    if (pairBundleMap.Count != 4) continue;

                    // 자석드롭의 중심에서 가장 직경이 큰 방향을 참조선으로
                    // 가운데 참조선과의 각도가 90, 180, 270가 아닌경우 지그 찾지 못함
                    Dictionary<string, double> pairAngleMap = new Dictionary<string, double>();
                    // The reference's node figures are swapped when needed so that its start is
                    // this node. The same is done for each other segment, so both vectors point
                    // away from the node before GetInnerAngle compares them.
                    string refSegId = pairBundleMap.Keys.ToList<string>()[0];
                    bool checkAngleFlag = true;
                    string the180FigId = string.Empty;
                    IFigure refSegFig = null;
                    IFigure refStartFig = null, refEndFig = null;
                    foreach (KeyValuePair<string, double> pair2 in pairBundleMap)
                    {
                        // The reference itself is skipped, and its figures are resolved once, on
                        // the first other segment.
                        if (refSegId.Equals(pair2.Key)) continue;

                        if (refSegFig == null)
                        {
                            refSegFig = m_segLyr.FindFigure(refSegId);
                            Segment seg = Design.Document.Topologies.FindItem<Segment>(refSegFig.UniqueName);
                            refStartFig = m_nodeLyr.FindFigure(seg.StartNodeId);
                            refEndFig = m_nodeLyr.FindFigure(seg.EndNodeId);
                            if (!pair.Key.Equals(refStartFig.UniqueName))
                                UsefulUtil.Swap<IFigure>(ref refStartFig, ref refEndFig);
                        }

                        IFigure segFig2 = m_segLyr.FindFigure(pair2.Key);
                        Segment seg2 = Design.Document.Topologies.FindItem<Segment>(segFig2.UniqueName);
                        IFigure startFig2 = m_nodeLyr.FindFigure(seg2.StartNodeId);
                        IFigure endFig2 = m_nodeLyr.FindFigure(seg2.EndNodeId);

                        if (!pair.Key.Equals(startFig2.UniqueName))
                            UsefulUtil.Swap<IFigure>(ref startFig2, ref endFig2);

                        double innerAngle = GeometryUtil.GetInnerAngle(refStartFig.FitBox.CenterX, refStartFig.FitBox.CenterY, refEndFig.FitBox.CenterX, refEndFig.FitBox.CenterY
                            , startFig2.FitBox.CenterX, startFig2.FitBox.CenterY, endFig2.FitBox.CenterX, endFig2.FitBox.CenterY);
                        double segAngle2 = GeometryUtil.GetAngle(startFig2.FitBox.CenterX, startFig2.FitBox.CenterY, endFig2.FitBox.CenterX, endFig2.FitBox.CenterY);

                        // Example: with the reference pointing along 0, segments at inner angles
                        // 92, 178 and 271 are classed as 90, 180 and 270. A segment at 135 fails
                        // the check, and the node gets no jig from this pass. Only the 90 and 270
                        // segments record their absolute angle from GetAngle.
                        if (80 < innerAngle && innerAngle < 100)
                        {
                            if (!pairAngleMap.ContainsKey(pair2.Key)) pairAngleMap.Add(pair2.Key, segAngle2);
                        }
                        else if (170 < innerAngle && innerAngle < 190)
                        {
                            the180FigId = pair2.Key;
                        }
                        else if (260 < innerAngle && innerAngle < 280)
                        {
                            if (!pairAngleMap.ContainsKey(pair2.Key)) pairAngleMap.Add(pair2.Key, segAngle2);
                        }
                        else
                        {
                            checkAngleFlag = false;
                            break;
                        }
                    }
                    if (!checkAngleFlag) continue;
                    // Only the opposite segment is removed; both the 90 and 270 segments stay
                    // among the sizes matched against the jig ranges.
                    pairBundleMap.Remove(the180FigId);

                    // 선택된 노드의 세그먼트들 중 180방향을 제외한 방향의 번들 쌍 반환
                    double firstSize = pairBundleMap.ToList<KeyValuePair<string, double>>()[0].Value;
                    // Sizes are read by position after the removal. Example: sizes 12, 9, 8 and 5,
                    // with the 9 segment opposite the reference, leave 12, 8 and 5. A jig with
                    // ranges 10-14, 6-8 and 4-6 matches because the bounds are inclusive.
                    double secondSize = pairBundleMap.ToList<KeyValuePair<string, double>>()[1].Value;
                    double thirdSize = pairBundleMap.ToList<KeyValuePair<string, double>>()[2].Value;

                    // 하네스쌍
                    foreach (Jig jig in jigList)
                    {
                        // Jigs are tried in series order, and the first one whose three ranges all
                        // hold is placed; the break then stops the search.
                        if (jig.BundleRangeList.Count != 3)
                            continue;

                        ValueRange firstSizeRange = jig.BundleRangeList[0];
                        ValueRange secondSizeRange = jig.BundleRangeList[1];
                        ValueRange thirdSizeRange = jig.BundleRangeList[2];
                        if (firstSizeRange.Minimum <= firstSize && firstSize <= firstSizeRange.Maximum)
                        {
                            if (secondSizeRange.Minimum <= secondSize && secondSize <= secondSizeRange.Maximum)
                            {
                                if (thirdSizeRange.Minimum <= thirdSize && thirdSize <= thirdSizeRange.Maximum)
                                {
                                    Pair<Jig, CompoundFigure> ret = FBDHelper.GetJigFigureByJigName(Design, jig.Name, false);
                                    // A jig whose figure cannot be loaded is passed over, and the
                                    // next jig in the series is tried.
                                    if (ret.FirstItem == null || ret.SecondItem == null)
                                    {
                                        continue;
                                    }

                                    double math = 0.0;
                                    // The rotation comes from the second remaining segment when it
                                    // is a 90 or 270 one: its absolute angle minus 90. Example:
                                    // that segment at 90 gives 0, so the jig keeps its stored
                                    // orientation. Otherwise the rotation stays 0. The figure
                                    // itself is rotated, so JigExecutionItems gets angle 0.
                                    if (pairAngleMap.ContainsKey(pairBundleMap.Keys.ToList<string>()[1]))
                                    {
                                        math = pairAngleMap[pairBundleMap.Keys.ToList<string>()[1]];
                                        math -= 90;
                                    }

                                    Vector2D v = new Vector2D(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY);
                                    ret.SecondItem.Move(v);
                                    ret.SecondItem = ret.SecondItem.RotateAt(math, new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY)) as CompoundFigure;
                                    ret.SecondItem.RotationAngle = math;

                                    FBDHelper.JigExecutionItems(Design, ret.FirstItem, ret.SecondItem, 0, pair.Value.SecondItem, nodeFigure, new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY), ref _executionItems);
                                    pair.Value.FirstItem = true;

                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same rules as the four-way pass, for category -9978 nodes with exactly three sized
        /// segments and jigs with two ranges. The first two sizes left after removing the opposite
        /// segment are matched, and rotation is applied only when an opposite segment was found.
        /// </summary>
        private void 자석드롭3분기지그()
        {
            List<Jig> jigList = FBDHelper.GetJIgDBListByJigSeries(_jigDBMap, "자석드롭 3분기");

            foreach (KeyValuePair<string, Pair<bool, Node>> pair in _allNodeMap)
            {
                bool fastResetFlag = false;

                if (isExistJig(pair.Value.SecondItem))
                    continue;

                if (pair.Value.FirstItem)
                {
                    continue;
                }

                IFigure nodeFigure = m_nodeLyr.FindFigure(pair.Key);
                if (nodeFigure == null)
                    continue;

                foreach (AssignmentInfo assignModel in pair.Value.SecondItem.Assignments)
                {
                    if (assignModel.Category == -9978)  // Assignment:-9978 자석드롭
                    {
                        fastResetFlag = true;
                        break;
                    }
                }
                if (fastResetFlag)
                {
                    Dictionary<string, double> pairBundleMap = new Dictionary<string, double>(); // Segment Id, Bundle Size
                    if (pair.Value.SecondItem.ConnectedSegments.Count != 3)
                    {
                        continue;
                    }

                    foreach (SegmentAttachInfo segAttachInfo in pair.Value.SecondItem.ConnectedSegments)
                    {
                        if (m_segIdBundleSizeMap.ContainsKey(segAttachInfo.SegmentId))
                        {
                            double size = m_segIdBundleSizeMap[segAttachInfo.SegmentId];
                            pairBundleMap.Add(segAttachInfo.SegmentId, size);
                        }
                    }

                    // 직경 내림차순으로 Sort
                    var pairBundleMapItems = from pair2 in pairBundleMap
                                             orderby pair2.Value descending
                                             select pair2;
                    pairBundleMap = new Dictionary<string, double>();
                    foreach (KeyValuePair<string, double> pair2 in pairBundleMapItems)
                    {
                        pairBundleMap.Add(pair2.Key, pair2.Value);
                    }

                    // As in the four-way pass, all three connected segments must have sizes.
                    if (pairBundleMap.Count != 3) continue;

                    // 자석드롭의 중심에서 가장 직경이 큰 방향을 참조선으로
                    // 가운데 참조선과의 각도가 90, 180, 270가 아닌경우 지그 찾지 못함
                    Dictionary<string, double> pairAngleMap = new Dictionary<string, double>();
                    string refSegId = pairBundleMap.Keys.ToList<string>()[0];
                    bool checkAngleFlag = true;
                    string the180FigId = string.Empty;
                    IFigure refSegFig = null;
                    IFigure refStartFig = null, refEndFig = null;
                    foreach (KeyValuePair<string, double> pair2 in pairBundleMap)
                    {
                        if (refSegId.Equals(pair2.Key)) continue;

                        if (refSegFig == null)
                        {
                            refSegFig = m_segLyr.FindFigure(refSegId);
                            Segment seg = Design.Document.Topologies.FindItem<Segment>(refSegFig.UniqueName);
                            refStartFig = m_nodeLyr.FindFigure(seg.StartNodeId);
                            refEndFig = m_nodeLyr.FindFigure(seg.EndNodeId);
                            if (!pair.Key.Equals(refStartFig.UniqueName))
                                UsefulUtil.Swap<IFigure>(ref refStartFig, ref refEndFig);
                        }

                        IFigure segFig2 = m_segLyr.FindFigure(pair2.Key);
                        Segment seg2 = Design.Document.Topologies.FindItem<Segment>(segFig2.UniqueName);
                        IFigure startFig2 = m_nodeLyr.FindFigure(seg2.StartNodeId);
                        IFigure endFig2 = m_nodeLyr.FindFigure(seg2.EndNodeId);

                        if (!pair.Key.Equals(startFig2.UniqueName))
                            UsefulUtil.Swap<IFigure>(ref startFig2, ref endFig2);

                        double innerAngle = GeometryUtil.GetInnerAngle(refStartFig.FitBox.CenterX, refStartFig.FitBox.CenterY, refEndFig.FitBox.CenterX, refEndFig.FitBox.CenterY
                            , startFig2.FitBox.CenterX, startFig2.FitBox.CenterY, endFig2.FitBox.CenterX, endFig2.FitBox.CenterY);
                        double segAngle2 = GeometryUtil.GetAngle(startFig2.FitBox.CenterX, startFig2.FitBox.CenterY, endFig2.FitBox.CenterX, endFig2.FitBox.CenterY);

                        if (80 < innerAngle && innerAngle < 100)
                        {
                            if (!pairAngleMap.ContainsKey(pair2.Key)) pairAngleMap.Add(pair2.Key, segAngle2);
                        }
                        else if (170 < innerAngle && innerAngle < 190)
                        {
                            the180FigId = pair2.Key;
                        }
                        else if (260 < innerAngle && innerAngle < 280)
                        {
                            if (!pairAngleMap.ContainsKey(pair2.Key)) pairAngleMap.Add(pair2.Key, segAngle2);
                        }
                        else
                        {
                            checkAngleFlag = false;
                            break;
                        }
                    }
                    if (!checkAngleFlag) continue;
                    pairBundleMap.Remove(the180FigId);

                    // 선택된 노드의 세그먼트들 중 180방향을 제외한 방향의 번들 쌍 반환
                    double firstSize = pairBundleMap.ToList<KeyValuePair<string, double>>()[0].Value;
                    double secondSize = pairBundleMap.ToList<KeyValuePair<string, double>>()[1].Value;

                    // 하네스쌍
                    foreach (Jig jig in jigList)
                    {
                        // Only two-range jigs of this series are considered, and the first match
                        // is placed.
                        if (jig.BundleRangeList.Count != 2)
                            continue;

                        ValueRange firstSizeRange = jig.BundleRangeList[0];
                        ValueRange secondSizeRange = jig.BundleRangeList[1];
                        if (firstSizeRange.Minimum <= firstSize && firstSize <= firstSizeRange.Maximum)
                        {
                            if (secondSizeRange.Minimum <= secondSize && secondSize <= secondSizeRange.Maximum)
                            {
                                Pair<Jig, CompoundFigure> ret = FBDHelper.GetJigFigureByJigName(Design, jig.Name, false);
                                if (ret.FirstItem == null || ret.SecondItem == null)
                                {
                                    continue;
                                }

                                double math = 0.0;
                                // Without an opposite segment, the jig is placed unrotated even if
                                // the second segment has a recorded angle.
                                if (!string.IsNullOrEmpty(the180FigId) && pairAngleMap.ContainsKey(pairBundleMap.Keys.ToList<string>()[1]))
                                {
                                    math = pairAngleMap[pairBundleMap.Keys.ToList<string>()[1]];
                                    math -= 90;
                                }

                                Vector2D v = new Vector2D(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY);
                                ret.SecondItem.Move(v);
                                ret.SecondItem = ret.SecondItem.RotateAt(math, new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY)) as CompoundFigure;
                                ret.SecondItem.RotationAngle = math;

                                FBDHelper.JigExecutionItems(Design, ret.FirstItem, ret.SecondItem, 0, pair.Value.SecondItem, nodeFigure, new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY), ref _executionItems);
                                pair.Value.FirstItem = true;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Remaining category -9978 nodes with at least two sized segments, of any count, get a
        /// one-range jig chosen by the largest segment's size. The angle comes from that segment's
        /// start-to-end direction as stored, not reoriented from this node.
        /// </summary>
        private void 자석드롭U자지그()
        {
            List<Jig> jigList = FBDHelper.GetJIgDBListByJigSeries(_jigDBMap, "자석드롭 U");

            foreach (KeyValuePair<string, Pair<bool, Node>> pair in _allNodeMap)
            {
                bool fastResetFlag = false;

                if (isExistJig(pair.Value.SecondItem))
                    continue;

                if (pair.Value.FirstItem)
                {
                    continue;
                }

                IFigure nodeFigure = m_nodeLyr.FindFigure(pair.Key);
                if (nodeFigure == null)
                    continue;

                foreach (AssignmentInfo assignModel in pair.Value.SecondItem.Assignments)
                {
                    if (assignModel.Category == -9978)  // Assignment:-9978 자석드롭
                    {
                        fastResetFlag = true;
                        break;
                    }
                }
                if (fastResetFlag)
                {
                    Dictionary<string, double> pairBundleMap = new Dictionary<string, double>(); // Segment Id, Bundle Size

                    foreach (SegmentAttachInfo segAttachInfo in pair.Value.SecondItem.ConnectedSegments)
                    {
                        if (m_segIdBundleSizeMap.ContainsKey(segAttachInfo.SegmentId))
                        {
                            double size = m_segIdBundleSizeMap[segAttachInfo.SegmentId];
                            pairBundleMap.Add(segAttachInfo.SegmentId, size);
                        }                            
                    }

                    // 직경 내림차순으로 Sort
                    var pairBundleMapItems = from pair2 in pairBundleMap
                                             orderby pair2.Value descending
                                             select pair2;
                    pairBundleMap = new Dictionary<string, double>();
                    foreach (KeyValuePair<string, double> pair2 in pairBundleMapItems)
                    {
                        pairBundleMap.Add(pair2.Key, pair2.Value);
                    }

                    // At least two segments with sizes are required, though only the largest is
                    // used.
                    if (pairBundleMap.Count < 2) continue; // previousBundleSegId, pairBundleMap 모두 세그먼트
                    
                    // 선택된 숫자의 세그먼트들 중 가장 큰 굵기
                    string firstSegId = pairBundleMap.Keys.ToList<string>()[0];
                    double firstSize = pairBundleMap.Values.ToList<double>()[0];

                    Segment seg = Design.Document.Topologies.FindItem<Segment>(firstSegId);
                    IFigure startFigure = m_nodeLyr.FindFigure(seg.StartNodeId);
                    IFigure endFigure = m_nodeLyr.FindFigure(seg.EndNodeId);
                  
                    // 자석드롭U
                    foreach (Jig jig in jigList)
                    {
                        if (jig.BundleRangeList.Count != 1)
                            continue;

                        ValueRange firstSizeRange = jig.BundleRangeList[0];
                        if (firstSizeRange.Minimum <= firstSize && firstSize <= firstSizeRange.Maximum)
                        {
                            Pair<Jig, CompoundFigure> ret = FBDHelper.GetJigFigureByJigName(Design, jig.Name, false);
                            if (ret.FirstItem == null || ret.SecondItem == null)
                            {
                                continue;
                            }

                            Vector2D v = new Vector2D(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY);
                            ret.SecondItem.Move(v);

                            // Unlike the other passes, the figure is not turned with RotateAt
                            // here; the angle is only stored in RotationAngle and passed to
                            // JigExecutionItems.
                            double angle = GeometryUtil.GetAngle(startFigure.FitBox.CenterX, startFigure.FitBox.CenterY, endFigure.FitBox.CenterX, endFigure.FitBox.CenterY);
                            ret.SecondItem.RotationAngle = angle;

                            FBDHelper.JigExecutionItems(Design, ret.FirstItem, ret.SecondItem, angle, pair.Value.SecondItem, nodeFigure, new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY), ref _executionItems);
                            pair.Value.FirstItem = true;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same selection and rotation as the four-way -9978 pass, but with no assignment
        /// requirement, and with at least four sized segments needed rather than exactly four. With
        /// more than four, every non-reference segment must still pass the angle check, and the
        /// first three left after removing the opposite one are matched.
        /// </summary>
        private void 조립4분기지그()
        {
            // Jig
            List<Jig> jigList = FBDHelper.GetJIgDBListByJigSeries(_jigDBMap, "조립 4분기");

            foreach (KeyValuePair<string, Pair<bool, Node>> pair in _allNodeMap)
            {
                Dictionary<string, double> pairBundleMap = new Dictionary<string, double>(); // Segment Id, Bundle Size

                if (isExistJig(pair.Value.SecondItem))
                    continue;

                if (pair.Value.FirstItem)
                {
                    continue;
                }

                IFigure nodeFigure = m_nodeLyr.FindFigure(pair.Key);
                if (nodeFigure == null)
                    continue;

                foreach (SegmentAttachInfo segAttachInfo in pair.Value.SecondItem.ConnectedSegments)
                {
                    if (m_segIdBundleSizeMap.ContainsKey(segAttachInfo.SegmentId))
                    {
                        double size = m_segIdBundleSizeMap[segAttachInfo.SegmentId];
                        pairBundleMap.Add(segAttachInfo.SegmentId, size);
                    }        
                }

                // 직경 내림차순으로 Sort
                var pairBundleMapItems = from pair2 in pairBundleMap
                                         orderby pair2.Value descending
                                         select pair2;
                pairBundleMap = new Dictionary<string, double>();
                foreach (KeyValuePair<string, double> pair2 in pairBundleMapItems)
                {
                    pairBundleMap.Add(pair2.Key, pair2.Value);
                }

                // At least four sized segments are required; nodes with fewer are left for later
                // passes.
                if (pairBundleMap.Count < 4) continue;

                // 조립의 중심에서 가장 직경이 큰 방향을 참조선으로
                // 가운데 참조선과의 각도가 90, 180, 270가 아닌경우 지그 찾지 못함
                Dictionary<string, double> pairAngleMap = new Dictionary<string, double>();
                string refSegId = pairBundleMap.Keys.ToList<string>()[0];
                bool checkAngleFlag = true;
                string the180FigId = string.Empty;
                IFigure refSegFig = null;
                IFigure refStartFig = null, refEndFig = null;
                foreach (KeyValuePair<string, double> pair2 in pairBundleMap)
                {
                    if (refSegId.Equals(pair2.Key)) continue;

                    if (refSegFig == null)
                    {
                        refSegFig = m_segLyr.FindFigure(refSegId);
                        Segment seg = Design.Document.Topologies.FindItem<Segment>(refSegFig.UniqueName);
                        refStartFig = m_nodeLyr.FindFigure(seg.StartNodeId);
                        refEndFig = m_nodeLyr.FindFigure(seg.EndNodeId);
                        if (!pair.Key.Equals(refStartFig.UniqueName))
                            UsefulUtil.Swap<IFigure>(ref refStartFig, ref refEndFig);
                    }

                    IFigure segFig2 = m_segLyr.FindFigure(pair2.Key);
                    Segment seg2 = Design.Document.Topologies.FindItem<Segment>(segFig2.UniqueName);
                    IFigure startFig2 = m_nodeLyr.FindFigure(seg2.StartNodeId);
                    IFigure endFig2 = m_nodeLyr.FindFigure(seg2.EndNodeId);

                    if (!pair.Key.Equals(startFig2.UniqueName))
                        UsefulUtil.Swap<IFigure>(ref startFig2, ref endFig2);

                    double innerAngle = GeometryUtil.GetInnerAngle(refStartFig.FitBox.CenterX, refStartFig.FitBox.CenterY, refEndFig.FitBox.CenterX, refEndFig.FitBox.CenterY
                        , startFig2.FitBox.CenterX, startFig2.FitBox.CenterY, endFig2.FitBox.CenterX, endFig2.FitBox.CenterY);
                    double segAngle2 = GeometryUtil.GetAngle(startFig2.FitBox.CenterX, startFig2.FitBox.CenterY, endFig2.FitBox.CenterX, endFig2.FitBox.CenterY);

                    if (80 < innerAngle && innerAngle < 100)
                    {
                        if (!pairAngleMap.ContainsKey(pair2.Key)) pairAngleMap.Add(pair2.Key, segAngle2);
                    }
                    else if (170 < innerAngle && innerAngle < 190)
                    {
                        the180FigId = pair2.Key;
                    }
                    else if (260 < innerAngle && innerAngle < 280)
                    {
                        if (!pairAngleMap.ContainsKey(pair2.Key)) pairAngleMap.Add(pair2.Key, segAngle2);
                    }
                    else
                    {
                        checkAngleFlag = false;
                        break;
                    }
                }
                if (!checkAngleFlag) continue;
                pairBundleMap.Remove(the180FigId);

                // 선택된 노드의 세그먼트들 중 180방향을 제외한 방향의 번들 쌍 반환
                double firstSize = pairBundleMap.ToList<KeyValuePair<string, double>>()[0].Value;
                double secondSize = pairBundleMap.ToList<KeyValuePair<string, double>>()[1].Value;
                double thirdSize = pairBundleMap.ToList<KeyValuePair<string, double>>()[2].Value;                

                // 하네스쌍
                string jigName = string.Empty;
                foreach (Jig jig in jigList)
                {
                    if (jig.BundleRangeList.Count != 3)
                        continue;

                    ValueRange firstSizeRange = jig.BundleRangeList[0];
                    ValueRange secondSizeRange = jig.BundleRangeList[1];
                    ValueRange thirdSizeRange = jig.BundleRangeList[2];
                    if (firstSizeRange.Minimum <= firstSize && firstSize <= firstSizeRange.Maximum)
                    {
                        if (secondSizeRange.Minimum <= secondSize && secondSize <= secondSizeRange.Maximum)
                        {
                            if (thirdSizeRange.Minimum <= thirdSize && thirdSize <= thirdSizeRange.Maximum)
                            {
                                Pair<Jig, CompoundFigure> ret = FBDHelper.GetJigFigureByJigName(Design, jig.Name, false);
                                if (ret.FirstItem == null || ret.SecondItem == null)
                                {
                                    continue;
                                }

                                double math = 0.0;
                                if (pairAngleMap.ContainsKey(pairBundleMap.Keys.ToList<string>()[1]))
                                {
                                    math = pairAngleMap[pairBundleMap.Keys.ToList<string>()[1]];
                                    math -= 90;
                                }

                                Vector2D v = new Vector2D(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY);
                                ret.SecondItem.Move(v);
                                ret.SecondItem = ret.SecondItem.RotateAt(math, new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY)) as CompoundFigure;
                                ret.SecondItem.RotationAngle = math;

                                FBDHelper.JigExecutionItems(Design, ret.FirstItem, ret.SecondItem, 0, pair.Value.SecondItem, nodeFigure, new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY), ref _executionItems);
                                pair.Value.FirstItem = true;

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Three-way counterpart of the assembly pass: no assignment requirement, at least three
        /// sized segments, jigs with two ranges, and rotation only when an opposite segment exists.
        /// </summary>
        private void 조립3분기지그()
        {
            List<Jig> jigList = FBDHelper.GetJIgDBListByJigSeries(_jigDBMap, "조립 3분기");

            foreach (KeyValuePair<string, Pair<bool, Node>> pair in _allNodeMap)
            {
                Dictionary<string, double> pairBundleMap = new Dictionary<string, double>(); // Segment Id, Bundle Size

                if (isExistJig(pair.Value.SecondItem))
                    continue;

                if (pair.Value.FirstItem)
                {
                    continue;
                }

                IFigure nodeFigure = m_nodeLyr.FindFigure(pair.Key);
                if (nodeFigure == null)
                    continue;

                foreach (SegmentAttachInfo segAttachInfo in pair.Value.SecondItem.ConnectedSegments)
                {
                    if (m_segIdBundleSizeMap.ContainsKey(segAttachInfo.SegmentId))
                    {
                        double size = m_segIdBundleSizeMap[segAttachInfo.SegmentId];
                        pairBundleMap.Add(segAttachInfo.SegmentId, size);
                    }           
                }

                // 직경 내림차순으로 Sort
                var pairBundleMapItems = from pair2 in pairBundleMap
                                         orderby pair2.Value descending
                                         select pair2;
                pairBundleMap = new Dictionary<string, double>();
                foreach (KeyValuePair<string, double> pair2 in pairBundleMapItems)
                {
                    pairBundleMap.Add(pair2.Key, pair2.Value);
                }

                // At least three sized segments are required.
                if (pairBundleMap.Count < 3) continue;

                // 조립의 중심에서 가장 직경이 큰 방향을 참조선으로
                // 가운데 참조선과의 각도가 90, 180, 270가 아닌경우 지그 찾지 못함
                Dictionary<string, double> pairAngleMap = new Dictionary<string, double>();
                string refSegId = pairBundleMap.Keys.ToList<string>()[0];
                bool checkAngleFlag = true;
                string the180FigId = string.Empty;
                IFigure refSegFig = null;
                IFigure refStartFig = null, refEndFig = null;
                foreach (KeyValuePair<string, double> pair2 in pairBundleMap)
                {
                    if (refSegId.Equals(pair2.Key)) continue;

                    if (refSegFig == null)
                    {
                        refSegFig = m_segLyr.FindFigure(refSegId);
                        Segment seg = Design.Document.Topologies.FindItem<Segment>(refSegFig.UniqueName);
                        refStartFig = m_nodeLyr.FindFigure(seg.StartNodeId);
                        refEndFig = m_nodeLyr.FindFigure(seg.EndNodeId);
                        if (!pair.Key.Equals(refStartFig.UniqueName))
                            UsefulUtil.Swap<IFigure>(ref refStartFig, ref refEndFig);
                    }

                    IFigure segFig2 = m_segLyr.FindFigure(pair2.Key);
                    Segment seg2 = Design.Document.Topologies.FindItem<Segment>(segFig2.UniqueName);
                    IFigure startFig2 = m_nodeLyr.FindFigure(seg2.StartNodeId);
                    IFigure endFig2 = m_nodeLyr.FindFigure(seg2.EndNodeId);

                    if (!pair.Key.Equals(startFig2.UniqueName))
                        UsefulUtil.Swap<IFigure>(ref startFig2, ref endFig2);

                    double innerAngle = GeometryUtil.GetInnerAngle(refStartFig.FitBox.CenterX, refStartFig.FitBox.CenterY, refEndFig.FitBox.CenterX, refEndFig.FitBox.CenterY
                        , startFig2.FitBox.CenterX, startFig2.FitBox.CenterY, endFig2.FitBox.CenterX, endFig2.FitBox.CenterY);
                    double segAngle2 = GeometryUtil.GetAngle(startFig2.FitBox.CenterX, startFig2.FitBox.CenterY, endFig2.FitBox.CenterX, endFig2.FitBox.CenterY);

                    if (80 < innerAngle && innerAngle < 100)
                    {
                        if (!pairAngleMap.ContainsKey(pair2.Key)) pairAngleMap.Add(pair2.Key, segAngle2);
                    }
                    else if (170 < innerAngle && innerAngle < 190)
                    {
                        the180FigId = pair2.Key;
                    }
                    else if (260 < innerAngle && innerAngle < 280)
                    {
                        if (!pairAngleMap.ContainsKey(pair2.Key)) pairAngleMap.Add(pair2.Key, segAngle2);
                    }
                    else
                    {
                        checkAngleFlag = false;
                        break;
                    }
                }
                if (!checkAngleFlag) continue;
                pairBundleMap.Remove(the180FigId);

                // 선택된 노드의 세그먼트들 중 180방향을 제외한 방향의 번들 쌍 반환
                double firstSize = pairBundleMap.ToList<KeyValuePair<string, double>>()[0].Value;
                double secondSize = pairBundleMap.ToList<KeyValuePair<string, double>>()[1].Value;

                // 하네스쌍
                foreach (Jig jig in jigList)
                {
                    if (jig.BundleRangeList.Count != 2)
                        continue;

                    ValueRange firstSizeRange = jig.BundleRangeList[0];
                    ValueRange secondSizeRange = jig.BundleRangeList[1];
                    if (firstSizeRange.Minimum <= firstSize && firstSize <= firstSizeRange.Maximum)
                    {
                        if (secondSizeRange.Minimum <= secondSize && secondSize <= secondSizeRange.Maximum)
                        {
                            Pair<Jig, CompoundFigure> ret = FBDHelper.GetJigFigureByJigName(Design, jig.Name, false);
                            if (ret.FirstItem == null || ret.SecondItem == null)
                            {
                                continue;
                            }

                            double math = 0.0;
                            if (!string.IsNullOrEmpty(the180FigId) && pairAngleMap.ContainsKey(pairBundleMap.Keys.ToList<string>()[1]))
                            {
                                math = pairAngleMap[pairBundleMap.Keys.ToList<string>()[1]];
                                math -= 90;
                            }

                            Vector2D v = new Vector2D(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY);
                            ret.SecondItem.Move(v);
                            ret.SecondItem = ret.SecondItem.RotateAt(math, new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY)) as CompoundFigure;
                            ret.SecondItem.RotationAngle = math;

                            FBDHelper.JigExecutionItems(Design, ret.FirstItem, ret.SecondItem, 0, pair.Value.SecondItem, nodeFigure, new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY), ref _executionItems);
                            pair.Value.FirstItem = true;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs only for large-type design. A single-segment node qualifies when any of its
        /// connectors has more than three circuits. The segment's size then picks a one-range jig,
        /// except that FSU-05 is passed over when any of the segment's three tapping materials
        /// contains COT.
        /// </summary>
        private void 포선U자지그()
        {
            // Jig
            List<Jig> jigList = FBDHelper.GetJIgDBListByJigSeries(_jigDBMap, "포선 U자");
            Jig spiralClickJig = FBDHelper.GetJIgDBByJigName(_jigDBMap, "FSU-05");

            if (_largeTypeDesignChk)
            {
                foreach (KeyValuePair<string, Pair<bool, Node>> pair in _allNodeMap)
                {
                    bool coatCheckFlag = false;

                    if (isExistJig(pair.Value.SecondItem))
                        continue;

                    if (pair.Value.FirstItem)
                    {
                        continue;
                    }

                    // Only end nodes, those with one segment, are considered.
                    if (pair.Value.SecondItem.ConnectedSegments.Count != 1)
                    {
                        continue;
                    }

                    IFigure nodeFigure = m_nodeLyr.FindFigure(pair.Key);
                    if (nodeFigure == null)
                        continue;

                    List<ConnectorAssignment> connectorList = FindHelper.GetConnectorModelListByNodeId(Design, pair.Key);
                    if (connectorList.Count == 0)
                    {
                        continue;
                    }

                    foreach (ConnectorAssignment connectorModel in connectorList)
                    {
                        Dictionary<string, CircuitReference> circuitModelMap = FindHelper.GetCircuitModelMapByConnectorId(Design, connectorModel.Id);
                        if (circuitModelMap.Count == 0) continue;

                        if (circuitModelMap.Count > 3)
                        {
                            coatCheckFlag = true;
                            break;
                        }
                    }

                    if (!coatCheckFlag)
                        continue;

                    //각도 구하기
                    double angle = FBDHelper.SegmentAngleByNodeId(Design, pair.Key);

                    string routeId = pair.Value.SecondItem.ConnectedSegments[0].SegmentId;
                    Layoutinfo layoutInfo = FBDHelper.GetLayoutInfo(Design, routeId);
                    string tappingMeterial1 = layoutInfo.Tapping1Material;
                    string tappingMeterial2 = layoutInfo.Tapping2Material;
                    string tappingMeterial3 = layoutInfo.Tapping3Material;

                    // A segment without a bundle size leaves the node without this jig.
                    if (m_segIdBundleSizeMap.ContainsKey(routeId))
                    {
                        double size = m_segIdBundleSizeMap[routeId];

                        // 하네스쌍
                        foreach (Jig jig in jigList)
                        {
                            if (jig.BundleRangeList.Count != 1)
                                continue;

                            ValueRange firstSizeRange = jig.BundleRangeList[0];
                            if (firstSizeRange.Minimum <= size && size <= firstSizeRange.Maximum)
                            {
                                if (jig.Name.Equals("FSU-05"))
                                { if (tappingMeterial1.Contains("COT") || tappingMeterial2.Contains("COT") || tappingMeterial3.Contains("COT")) continue; }
                                Pair<Jig, CompoundFigure> ret = FBDHelper.GetJigFigureByJigName(Design, jig.Name, false);
                                if (ret.FirstItem == null || ret.SecondItem == null)
                                {
                                    continue;
                                }

                                Vector2D v = new Vector2D(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY);
                                ret.SecondItem.Move(v);
                                // The jig is turned about the node center by the segment angle
                                // minus 90; for example, a segment at 30 gives a jig at -60.
                                ret.SecondItem = ret.SecondItem.RotateAt(angle - 90, new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY)) as CompoundFigure;
                                ret.SecondItem.RotationAngle = angle - 90;

                                FBDHelper.JigExecutionItems(Design, ret.FirstItem, ret.SecondItem, 0, pair.Value.SecondItem, nodeFigure, new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY), ref _executionItems);
                                pair.Value.FirstItem = true;

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Places an L-shaped jig at nodes that join exactly two sized segments and have no
        /// one-level child figures, unless the segments are nearly straight. The thicker bundle's
        /// size picks a one-range jig.
        /// </summary>
        private void 조립L자지그()
        {
            // Jig
            List<Jig> jigList = FBDHelper.GetJIgDBListByJigSeries(_jigDBMap, "조립 L");

            foreach (KeyValuePair<string, Pair<bool, Node>> pair in _allNodeMap)
            {
                if (isExistJig(pair.Value.SecondItem))
                    continue;

                if (pair.Value.FirstItem)
                {
                    continue;
                }

                IFigure nodeFigure = m_nodeLyr.FindFigure(pair.Key);
                if (nodeFigure == null)
                    continue;

                if (pair.Value.SecondItem.ConnectedSegments.Count != 2)
                {
                    continue;
                }

                // Two-segment nodes with any child figure one level down are skipped.
                List<IFigure> childFigList = FindHelper.GetOneLevelChildFigureListByParentId(Design, pair.Key);
                if (childFigList.Count != 0) continue;

                string segFirId = pair.Value.SecondItem.ConnectedSegments[0].SegmentId;
                string segSecId = pair.Value.SecondItem.ConnectedSegments[1].SegmentId;

                string bundleMaxId = string.Empty;
                string bundleMinId = string.Empty;
                double bundleMaxSize = 0;
                double bundleMinSize = 0;
                if (m_segIdBundleSizeMap.ContainsKey(segFirId))
                {
                    bundleMaxSize = m_segIdBundleSizeMap[segFirId];
                    bundleMaxId = segFirId;
                }
                if (m_segIdBundleSizeMap.ContainsKey(segSecId))
                {
                    bundleMinSize = m_segIdBundleSizeMap[segSecId];
                    bundleMinId = segSecId;
                }

                // A missing size, or a size of 0 on either side, skips the node.
                if (bundleMaxSize == 0 || bundleMinSize == 0) continue;

                // After the swap, the bundleMax variables refer to the thicker segment; at equal
                // sizes, the first connected segment stays first.
                if (bundleMaxSize < bundleMinSize)
                {
                    UsefulUtil.Swap<double>(ref bundleMaxSize, ref bundleMinSize);
                    UsefulUtil.Swap<string>(ref bundleMaxId, ref bundleMinId);
                }

                IFigure firSegFig = m_segLyr.FindFigure(bundleMaxId);
                Segment firSeg = Design.Document.Topologies.FindItem<Segment>(firSegFig.UniqueName);
                IFigure firFigStartNode = m_nodeLyr.FindFigure(firSeg.StartNodeId);
                IFigure firFigEndNode = m_nodeLyr.FindFigure(firSeg.EndNodeId);
                if (!pair.Key.Equals(firFigStartNode.UniqueName))
                    UsefulUtil.Swap<IFigure>(ref firFigStartNode, ref firFigEndNode);

                IFigure secSegFig = m_segLyr.FindFigure(bundleMinId);
                Segment secSeg = Design.Document.Topologies.FindItem<Segment>(secSegFig.UniqueName);
                IFigure secFigStartNode = m_nodeLyr.FindFigure(secSeg.StartNodeId);
                IFigure secFigEndNode = m_nodeLyr.FindFigure(secSeg.EndNodeId);
                if (!pair.Key.Equals(secFigStartNode.UniqueName))
                    UsefulUtil.Swap<IFigure>(ref secFigStartNode, ref secFigEndNode);

                double innerAngle = GeometryUtil.GetInnerAngle(firFigStartNode.FitBox.CenterX, firFigStartNode.FitBox.CenterY, firFigEndNode.FitBox.CenterX, firFigEndNode.FitBox.CenterY,
                                                               secFigStartNode.FitBox.CenterX, secFigStartNode.FitBox.CenterY, secFigEndNode.FitBox.CenterX, secFigEndNode.FitBox.CenterY);
                // Example: inner angles of 179.5 or 180.5 count as straight and get no L jig,
                // while 178 still does.
                if (179 < innerAngle && innerAngle < 181) continue;

                // 지그의 연계길이
                double firDist = GeometryUtil.GetDistance(firFigStartNode.FitBox.CenterX, firFigStartNode.FitBox.CenterY, firFigEndNode.FitBox.CenterX, firFigEndNode.FitBox.CenterY);
                // Builds a bisector. The longer segment's direction is scaled to the shorter
                // segment's length, and adding it to the other segment's vector gives two
                // equal-length vectors whose sum points into the corner. GetRotatePoint places
                // pointCn at distance lenCn from the node along angleCsn.
                double secDist = GeometryUtil.GetDistance(secFigStartNode.FitBox.CenterX, secFigStartNode.FitBox.CenterY, secFigEndNode.FitBox.CenterX, secFigEndNode.FitBox.CenterY);

                double lenCn = 0;
                double angleCsn = 0;
                string thewireInfo = string.Empty;

                Vector2D v = new Vector2D();
                Vector2D v2 = new Vector2D();
                if (firDist > secDist)
                {
                    lenCn = secDist;
                    angleCsn = GeometryUtil.GetAngle(firFigStartNode.FitBox.CenterX, firFigStartNode.FitBox.CenterY, firFigEndNode.FitBox.CenterX, firFigEndNode.FitBox.CenterY);
                    thewireInfo = "a";
                }
                else
                {
                    lenCn = firDist;
                    angleCsn = GeometryUtil.GetAngle(secFigStartNode.FitBox.CenterX, secFigStartNode.FitBox.CenterY, secFigEndNode.FitBox.CenterX, secFigEndNode.FitBox.CenterY);
                    thewireInfo = "b";
                }

                PointD pointCn = GeometryUtil.GetRotatePoint(new PointD(firFigStartNode.FitBox.CenterX, firFigStartNode.FitBox.CenterY), lenCn, MathUtil.DegreeToRadian(angleCsn));
                if (thewireInfo.Equals("a"))
                {
                    v = new Vector2D(pointCn.X - firFigStartNode.FitBox.CenterX, pointCn.Y - firFigStartNode.FitBox.CenterY);
                    v2 = new Vector2D(secFigEndNode.FitBox.CenterX - secFigStartNode.FitBox.CenterX, secFigEndNode.FitBox.CenterY - secFigStartNode.FitBox.CenterY);
                }
                else if (thewireInfo.Equals("b"))
                {
                    v = new Vector2D(firFigEndNode.FitBox.CenterX - firFigStartNode.FitBox.CenterX, firFigEndNode.FitBox.CenterY - firFigStartNode.FitBox.CenterY);
                    v2 = new Vector2D(pointCn.X - secFigStartNode.FitBox.CenterX, pointCn.Y - secFigStartNode.FitBox.CenterY);
                }
                PointD pointCsms = new PointD(v.X + v2.X, v.Y + v2.Y);

                PointD point2Cs = new PointD((firFigStartNode.FitBox.CenterX + pointCsms.X),
                                              (firFigStartNode.FitBox.CenterY + pointCsms.Y));

                Vector2D vnv = new Vector2D((firFigEndNode.FitBox.CenterX - point2Cs.X),
                                              (firFigEndNode.FitBox.CenterY - point2Cs.Y));

                // jigAngle points from the node away from the corner. Example: with the thicker
                // segment along 0 and the thinner along 90, both 50 long, the sum vector is (50,
                // 50). That bisector is at 45 when GetAngle measures counterclockwise from +x,
                // giving a jig angle of 225.
                double jigAngle = GeometryUtil.GetAngle(firFigStartNode.FitBox.CenterX, firFigStartNode.FitBox.CenterY, point2Cs.X, point2Cs.Y);
                jigAngle += 180;

                // Jigs are matched by the thicker bundle's size only.
                foreach (Jig jig in jigList)
                {
                    if (jig.BundleRangeList.Count != 1)
                        continue;

                    ValueRange firstSizeRange = jig.BundleRangeList[0];
                    if (firstSizeRange.Minimum <= bundleMaxSize && bundleMaxSize <= firstSizeRange.Maximum)
                    {
                        Pair<Jig, CompoundFigure> ret = FBDHelper.GetJigFigureByJigName(Design, jig.Name, false);
                        if (ret.FirstItem == null || ret.SecondItem == null)
                        {
                            continue;
                        }

                        Vector2D v5 = new Vector2D(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY);
                        ret.SecondItem.Move(v5);
                        ret.SecondItem = ret.SecondItem.RotateAt(jigAngle, new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY)) as CompoundFigure;
                        ret.SecondItem.RotationAngle = jigAngle;
                        // After rotating at the node, the jig is shifted 8 units against jigAngle,
                        // toward the inside of the corner. It is anchored at its own center
                        // instead of the node's.
                        PointD pa = GeometryUtil.GetRotatePoint(new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY), -8, MathUtil.DegreeToRadian(jigAngle));
                        ret.SecondItem.Move(new Vector2D((pa.X - nodeFigure.FitBox.CenterX), pa.Y - nodeFigure.FitBox.CenterY));

                        FBDHelper.JigExecutionItems(Design, ret.FirstItem, ret.SecondItem, 0, pair.Value.SecondItem, nodeFigure, new PointD(ret.SecondItem.FitBox.CenterX, ret.SecondItem.FitBox.CenterY), ref _executionItems);
                        pair.Value.FirstItem = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Places IP-09 at single-segment nodes where every connector name contains EARTH; a node
        /// with any other connector is skipped. The jig is turned to the segment angle and pushed
        /// out from the node along that angle by a distance that depends on the connectors.
        /// </summary>
        private void 어스지그()
        {
            // Jig
            Jig endJig = FBDHelper.GetJIgDBByJigName(_jigDBMap, "IP-09");

            if (endJig != null)
            {
                foreach (KeyValuePair<string, Pair<bool, Node>> pair in _allNodeMap)
                {
                    bool earthFlag = true;
                    double angle = 0.0;
                    double lenCn = 0.0;

                    if (isExistJig(pair.Value.SecondItem))
                        continue;

                    if (pair.Value.FirstItem)
                    {
                        continue;
                    }

                    IFigure nodeFigure = m_nodeLyr.FindFigure(pair.Key);
                    if (nodeFigure == null)
                        continue;

                    if (pair.Value.SecondItem.ConnectedSegments.Count != 1)
                    {
                        continue;
                    }

                    List<ConnectorAssignment> connectorList = FindHelper.GetConnectorModelListByNodeId(Design, pair.Key);
                    if (connectorList.Count == 0)
                    {
                        continue;
                    }

                    foreach (ConnectorAssignment connectorModel in connectorList)
                    {
                        if (!connectorModel.Name.Contains("EARTH"))
                        {
                            earthFlag = false;
                            break;
                        }
                    }

                    if (earthFlag)
                    {
                        angle = FBDHelper.SegmentAngleByNodeId(Design, pair.Key);

                        // Offset examples: one connector gives 20 and two give 25. Three or more
                        // give 25, unless any connector's series name contains MULT, which gives
                        // 40.
                        if (connectorList.Count == 1) lenCn = 20;
                        if (connectorList.Count == 2) lenCn = 25;
                        if (connectorList.Count > 2)                               //어스 3겹 이하는 25 Mm, 3겹 이상은 40mm
                        {
                            lenCn = 25;
                            foreach (ConnectorAssignment conn2Model in connectorList)
                            {
                                if (conn2Model.SeriesName.Contains("MULT"))
                                {
                                    lenCn = 40;
                                    break;
                                }
                            }
                        }

                        // If IP-09 cannot be loaded as a figure, the node stays unflagged.
                        Pair<Jig, CompoundFigure> ret = FBDHelper.GetJigFigureByJigName(Design, endJig.Name, false);
                        if (ret.FirstItem != null && ret.SecondItem != null)
                        {
                            Vector2D v = new Vector2D(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY);
                            ret.SecondItem.Move(v);
                            ret.SecondItem = ret.SecondItem.RotateAt(angle, new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY)) as CompoundFigure;
                            ret.SecondItem.RotationAngle = angle;
                            // pa is the point lenCn away from the node center along the segment
                            // angle, and the jig moves by that difference. With angle 0 and two
                            // connectors, it ends 25 units from the node along angle 0.
                            PointD pa = GeometryUtil.GetRotatePoint(new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY), lenCn, MathUtil.DegreeToRadian(angle));

                            ret.SecondItem.Move(new Vector2D((pa.X - nodeFigure.FitBox.CenterX), pa.Y - nodeFigure.FitBox.CenterY));

                            FBDHelper.JigExecutionItems(Design, ret.FirstItem, ret.SecondItem, 0, pair.Value.SecondItem, nodeFigure, new PointD(ret.SecondItem.FitBox.CenterX, ret.SecondItem.FitBox.CenterY), ref _executionItems);
                            pair.Value.FirstItem = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles two-segment nodes where both segments' index-0 virtual lengths are at least 40,
        /// their sum lies between 80 and 300 inclusive, and the segments' tapping differs. Example:
        /// 50 and 120 sum to 170 and pass, while 30 and 200 fail the 40 minimum. The jig is MK-B,
        /// set along the first segment's direction.
        /// </summary>
        private void 마킹지그()
        {
            foreach (KeyValuePair<string, Pair<bool, Node>> pair in _allNodeMap)
            {
                if (isExistJig(pair.Value.SecondItem))
                    continue;

                if (pair.Value.FirstItem)
                {
                    continue;
                }

                IFigure nodeFigure = m_nodeLyr.FindFigure(pair.Key);
                if (nodeFigure == null)
                    continue;

                List<IFigure> oneLevelChildFigureList = new List<IFigure>();
                if (pair.Value.SecondItem.ConnectedSegments.Count < 2) continue;

                Pair<Jig, CompoundFigure> ret = new Pair<Jig, CompoundFigure>();
                foreach (IFigure chileFigure in oneLevelChildFigureList)
                {
                    if (chileFigure.Tag == null || string.IsNullOrEmpty(chileFigure.Tag.ToString()))
                        continue;

                    if (chileFigure.Category.Equals(-9983))  // MarkTape
                    {
                        if (chileFigure.Tag.ToString().Contains("B" + HarnessTags.MarkingTape)) ret = FBDHelper.GetJigFigureByJigName(Design, "MK-B", false);
                        if (chileFigure.Tag.ToString().Contains("W" + HarnessTags.MarkingTape)) ret = FBDHelper.GetJigFigureByJigName(Design, "MK-W", false);
                        if (chileFigure.Tag.ToString().Contains("L" + HarnessTags.MarkingTape)) ret = FBDHelper.GetJigFigureByJigName(Design, "MK-L", false);
                        if (chileFigure.Tag.ToString().Contains("R" + HarnessTags.MarkingTape)) ret = FBDHelper.GetJigFigureByJigName(Design, "MK-R", false);
                        if (chileFigure.Tag.ToString().Contains("Y" + HarnessTags.MarkingTape)) ret = FBDHelper.GetJigFigureByJigName(Design, "MK-Y", false);
                        if (chileFigure.Tag.ToString().Contains("G" + HarnessTags.MarkingTape)) ret = FBDHelper.GetJigFigureByJigName(Design, "MK-Gr", false);
                        if (ret == null)
                        {
                            continue;
                        }
                    }
                }
                if ((pair.Value.SecondItem.ConnectedSegments.Count == 2))
                {
                    string routeId1 = pair.Value.SecondItem.ConnectedSegments[0].SegmentId;
                    string routeId2 = pair.Value.SecondItem.ConnectedSegments[1].SegmentId;

                    if (string.IsNullOrEmpty(routeId1) || string.IsNullOrEmpty(routeId2)) continue;

                    Segment seg1 = Design.Document.Topologies.FindItem<Segment>(routeId1);
                    Segment seg2 = Design.Document.Topologies.FindItem<Segment>(routeId2);

                    // Both segment models must exist.
                    if (seg1 == null || seg2 == null)
                        continue;
                    // 단자 짝끼리 길이
                    if (seg1.PartProperties[0].VirtualLength.Value.Component < 40 || seg2.PartProperties[0].VirtualLength.Value.Component < 40) continue;
                    if (seg1.PartProperties[0].VirtualLength.Value.Component == seg2.PartProperties[1].VirtualLength.Value.Component) continue;

                    double totalLength = seg1.PartProperties[0].VirtualLength.Value.Component + seg2.PartProperties[0].VirtualLength.Value.Component;
                    if (totalLength < 80 || totalLength > 300) continue;

                    // 양단에 Tapping Material과 Tapping Method 가 같은지 판별
                    string seg1TappingInfo = string.Empty;
                    // Each side's tapping text is the material plus method name at its highest
                    // property index, from 1 up, that has either one set. When both sides match
                    // there, the index-0 texts decide: the jig is skipped when those are both
                    // empty or equal. It is therefore placed only where tapping changes across the
                    // node.
                    string seg2TappingInfo = string.Empty;
                    for (int i = 1; i < seg1.PartProperties.Count; i++)
                    {
                        string materialName1 = seg1.PartProperties[i].TappingMaterial.Name;
                        string methodName1 = seg1.PartProperties[i].TappingMethod.Name;

                        if (string.IsNullOrEmpty(materialName1) && string.IsNullOrEmpty(methodName1))
                            continue;
                        else seg1TappingInfo = (materialName1 + methodName1);
                    }
                    for (int i = 1; i < seg2.PartProperties.Count; i++)
                    {
                        string materialName2 = seg2.PartProperties[i].TappingMaterial.Name;
                        string methodName2 = seg2.PartProperties[i].TappingMethod.Name;

                        if (string.IsNullOrEmpty(materialName2) && string.IsNullOrEmpty(methodName2))
                            continue;
                        else seg2TappingInfo = (materialName2 + methodName2);
                    }
                    if (seg1TappingInfo == seg2TappingInfo)
                    {
                        seg1TappingInfo = string.Empty;
                        seg2TappingInfo = string.Empty;

                        seg1TappingInfo = seg1.PartProperties[0].TappingMaterial.Name + seg1.PartProperties[0].TappingMethod.Name;
                        seg2TappingInfo = seg2.PartProperties[0].TappingMaterial.Name + seg2.PartProperties[0].TappingMethod.Name;
                        if (string.IsNullOrEmpty(seg1TappingInfo) && string.IsNullOrEmpty(seg2TappingInfo))
                            continue;
                        if (seg1TappingInfo == seg2TappingInfo)
                            continue;
                    }

                    // MK-B is the only marking jig this branch loads.
                    ret = FBDHelper.GetJigFigureByJigName(Design, "MK-B", false);
                }

                if (ret.FirstItem != null && ret.SecondItem != null)
                {
                    // The marking jig follows the first connected segment's start-to-end direction
                    // and is anchored at its own center.
                    string routeid = pair.Value.SecondItem.ConnectedSegments[0].SegmentId;
                    Segment seg = Design.Document.Topologies.FindItem<Segment>(routeid);
                    IFigure startNodeFigure = m_nodeLyr.FindFigure(seg.StartNodeId);
                    IFigure endNodeFigure = m_nodeLyr.FindFigure(seg.EndNodeId);

                    if (startNodeFigure == null || endNodeFigure == null)
                        continue;

                    double segmentAngle = GeometryUtil.GetAngle(new PointD(startNodeFigure.FitBox.CenterX, startNodeFigure.FitBox.CenterY),
                                                                    new PointD(endNodeFigure.FitBox.CenterX, endNodeFigure.FitBox.CenterY));

                    Vector2D v = new Vector2D(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY);
                    ret.SecondItem.Move(v);
                    ret.SecondItem = ret.SecondItem.RotateAt(segmentAngle, new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY)) as CompoundFigure;
                    ret.SecondItem.RotationAngle = segmentAngle;
                    FBDHelper.JigExecutionItems(Design, ret.FirstItem, ret.SecondItem, 0, pair.Value.SecondItem, nodeFigure, new PointD(ret.SecondItem.FitBox.CenterX, ret.SecondItem.FitBox.CenterY), ref _executionItems);
                    pair.Value.FirstItem = true;
                }
            }
        }

        private void 구조링지그()
        {
        }

        /// <summary>
        /// Two parts. The first, only for large-type design, places a one-range jig at
        /// single-segment nodes where some connector has at most four circuits. The second covers
        /// remaining nodes that have no category -9997 assignment, have at least one segment and
        /// pass FBDHelper.SegmentLengthCheck with 25; there the largest sized segment picks a
        /// one-range jig.
        /// </summary>
        private void 조립U자지그()
        {
            List<Jig> jigList = FBDHelper.GetJIgDBListByJigSeries(_jigDBMap, "조립 U자");

            if (_largeTypeDesignChk)
            {
                #region :Bundle Holder
                foreach (KeyValuePair<string, Pair<bool, Node>> pair in _allNodeMap)
                {
                    bool coatCheckFlag = false;

                    if (isExistJig(pair.Value.SecondItem))
                        continue;

                    if (pair.Value.FirstItem)
                    {
                        continue;
                    }

                    IFigure nodeFigure = m_nodeLyr.FindFigure(pair.Key);
                    if (nodeFigure == null)
                        continue;

                    Dictionary<string, ConnectorAssignment> connectorMap = FindHelper.GetConnectorModelMapByNodeId(Design, pair.Key);
                    // Only single-segment nodes enter the bundle-holder part.
                    if (pair.Value.SecondItem.ConnectedSegments.Count == 1)
                    {
                        string routeId = pair.Value.SecondItem.ConnectedSegments[0].SegmentId;

                        // A node whose connector map is empty leaves the flag false and is
                        // skipped.
                        foreach (KeyValuePair<string, ConnectorAssignment> connPair in connectorMap)
                        {
                            Dictionary<string, CircuitReference> circuitModelMap = FindHelper.GetCircuitModelMapByConnectorId(Design, connPair.Key);
                            if (circuitModelMap.Count <= 4)
                            {
                                coatCheckFlag = true;
                                break;
                            }
                        }

                        if (coatCheckFlag)
                        {
                            if (!m_segIdBundleSizeMap.ContainsKey(routeId)) continue;

                            double size = m_segIdBundleSizeMap[routeId];
                            // Example: a size of 14 becomes 9 before range matching, while exactly
                            // 10 is kept.
                            if (size > 10) size = 9; // Bundle Holder는 10 Φ 최대

                            // 하네스쌍
                            foreach (Jig jig in jigList)
                            {
                                if (jig.BundleRangeList.Count != 1)
                                    continue;

                                ValueRange firstSizeRange = jig.BundleRangeList[0];
                                if (firstSizeRange.Minimum <= size && size <= firstSizeRange.Maximum)
                                {
                                    Pair<Jig, CompoundFigure> ret = FBDHelper.GetJigFigureByJigName(Design, jig.Name, false);
                                    if (ret.FirstItem == null || ret.SecondItem == null)
                                    {
                                        continue;
                                    }

                                    // The rotation follows the segment's start-to-end direction.
                                    // Missing node figures skip this jig, and the next jig is
                                    // tried.
                                    Segment seg = Design.Document.Topologies.FindItem<Segment>(routeId);
                                    IFigure startNodeFigure = m_nodeLyr.FindFigure(seg.StartNodeId);
                                    IFigure endNodeFigure = m_nodeLyr.FindFigure(seg.EndNodeId);
                                    if (startNodeFigure == null || endNodeFigure == null)
                                        continue;

                                    double angle = GeometryUtil.GetAngle(new PointD(startNodeFigure.FitBox.CenterX, startNodeFigure.FitBox.CenterY),
                                                                                new PointD(endNodeFigure.FitBox.CenterX, endNodeFigure.FitBox.CenterY));

                                    Vector2D v = new Vector2D(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY);
                                    ret.SecondItem.Move(v);
                                    ret.SecondItem = ret.SecondItem.RotateAt(angle, new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY)) as CompoundFigure;
                                    ret.SecondItem.RotationAngle = angle;

                                    FBDHelper.JigExecutionItems(Design, ret.FirstItem, ret.SecondItem, 0, pair.Value.SecondItem, nodeFigure, new PointD(ret.SecondItem.FitBox.CenterX, ret.SecondItem.FitBox.CenterY), ref _executionItems);
                                    pair.Value.FirstItem = true;

                                    break;
                                }
                            }
                        }
                    }
                }
                #endregion :Bundle Holder
            }

            #region :PP
            foreach (KeyValuePair<string, Pair<bool, Node>> pair in _allNodeMap)
            {
                // A single category -9997 assignment on the node excludes it from this part.
                bool undenType = false;

                foreach (var assingModel in pair.Value.SecondItem.Assignments)
                {
                    if (assingModel.Category == -9997)
                    {
                        undenType = true;
                        break;
                    }
                }

                if (undenType)
                    continue;

                if (isExistJig(pair.Value.SecondItem))
                    continue;

                if (pair.Value.FirstItem)
                {
                    continue;
                }
                IFigure nodeFigure = m_nodeLyr.FindFigure(pair.Key);
                if (nodeFigure == null)
                    continue;

                if (pair.Value.SecondItem.ConnectedSegments.Count == 0)
                {
                    continue;
                }

                // The 25 threshold is passed to FBDHelper.SegmentLengthCheck, and nodes it rejects
                // get no jig.
                bool lengPass = FBDHelper.SegmentLengthCheck(Design, pair.Value.SecondItem, 25);
                if (!lengPass)
                {
                    continue;
                }

                Dictionary<string, double> nodeMap = new Dictionary<string, double>();

                foreach (SegmentAttachInfo segAttachInfo in pair.Value.SecondItem.ConnectedSegments)
                {
                    if (m_segIdBundleSizeMap.ContainsKey(segAttachInfo.SegmentId))
                    {
                        double size = m_segIdBundleSizeMap[segAttachInfo.SegmentId];
                        nodeMap.Add(segAttachInfo.SegmentId, size);
                    }
                }

                // Descending 
                var nodeItems = from p2 in nodeMap
                                orderby p2.Value descending
                                select p2;
                nodeMap = new Dictionary<string, double>();
                foreach (KeyValuePair<string, double> p2 in nodeItems)
                {
                    nodeMap.Add(p2.Key, p2.Value);
                }

                // Nodes whose segments have no sizes are skipped.
                if (nodeMap.Count == 0) continue;

                // The largest segment both picks the jig and sets its rotation, from that
                // segment's start-to-end direction.
                string segId = nodeMap.Keys.ToList<string>()[0];
                if (!m_segIdBundleSizeMap.ContainsKey(segId)) continue;

                double value = m_segIdBundleSizeMap[segId];

                foreach (Jig jig in jigList)
                {
                    if (jig.BundleRangeList.Count != 1)
                        continue;

                    ValueRange ret = jig.BundleRangeList[0];

                    if (ret.Minimum <= value && value <= ret.Maximum)
                    {
                        Pair<Jig, CompoundFigure> ret2 = FBDHelper.GetJigFigureByJigName(Design, jig.Name, false);
                        if (ret2.FirstItem == null || ret2.SecondItem == null)
                        {
                            continue;
                        }

                        Segment seg = Design.Document.Topologies.FindItem<Segment>(segId);
                        IFigure startNodeFigure = m_nodeLyr.FindFigure(seg.StartNodeId);
                        IFigure endNodeFigure = m_nodeLyr.FindFigure(seg.EndNodeId);
                        if (startNodeFigure == null || endNodeFigure == null)
                            continue;

                        double angle = GeometryUtil.GetAngle(new PointD(startNodeFigure.FitBox.CenterX, startNodeFigure.FitBox.CenterY),
                                                                    new PointD(endNodeFigure.FitBox.CenterX, endNodeFigure.FitBox.CenterY));

                        Vector2D v2 = new Vector2D(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY);
                        ret2.SecondItem.Move(v2);
                        ret2.SecondItem = ret2.SecondItem.RotateAt(angle, new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY)) as CompoundFigure;
                        ret2.SecondItem.RotationAngle = angle;

                        FBDHelper.JigExecutionItems(Design, ret2.FirstItem, ret2.SecondItem, 0, pair.Value.SecondItem, nodeFigure, new PointD(ret2.SecondItem.FitBox.CenterX, ret2.SecondItem.FitBox.CenterY), ref _executionItems);
                        pair.Value.FirstItem = true;
                        break;
                    }
                }
            }
            #endregion :PP
        }

        /// <summary>
        /// Returns true only when the connector part is cached and its diagonal length is above 0
        /// and at most 10. Examples: 8 gives true; 15 gives false; 0, 40 or an uncached part give
        /// false. SetSegIdBundleSizeMap passes the answer as the flag to the adjustment length
        /// helper.
        /// </summary>
        public bool GetNoneTapeLengthCheck(IHarnessDesign design, string connPartid)
        {
            if (_cacheDB.connMap.ContainsKey(connPartid))
            {
                double tapelen = 10;
                ConnectorHousing connModel = _cacheDB.connMap[connPartid];

                if (connModel.DiagonalLength > 0 && 10 >= connModel.DiagonalLength)
                {
                    tapelen = 5;
                }
                else if (connModel.DiagonalLength > 10 && 30 >= connModel.DiagonalLength)
                {
                    tapelen = 10;
                }

                if (tapelen >= 10)
                    return false;
                else if (tapelen == 5)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Used instead of JigInsert when _조립Chk is false. For each clip on the Others layer, it
        /// loads a fresh 일반 유동형 jig, finds the clip's parent node through its one-to-one relation,
        /// and turns the jig to the start-to-end direction of the node's largest sized segment. A
        /// second pass then adds GIP-09 at unflagged two-segment corner nodes.
        /// </summary>
        private void 구조도면지그삽입()
        {
            IDictionary<string, IOneToOneRelation> oor = Design.RelationContainer.OneToOneRelations;
            ILayer layLyr = AppHelper.GetLayer(Design, HarnessLayerType.Others);
            ILayer nodeLyr = AppHelper.GetLayer(Design, HarnessLayerType.Node);

            IList<ClipAssignment> clipList = Design.Document.PartAssignments.GetItems<ClipAssignment>();
            if (clipList.Count == 0)
            {
                Design.Presentor.View.RenderAll(true);
                Design.Presentor.View.RestoreSelectionMode();
            }

            foreach (ClipAssignment clipModel in clipList)
            {
                // Clips are skipped when they have no figure on that layer, or when their relation
                // yields no parent node id, node model or node figure.
                IFigure clipFigure = layLyr.FindFigure(clipModel.Id);
                if (clipFigure == null)
                {
                    continue;
                }

                //Endjig 생성
                Pair<Jig, CompoundFigure> ret = FBDHelper.GetJigFigureByJigName(Design, "일반 유동형", false);

                if (oor.ContainsKey(clipFigure.UniqueName))
                {
                    string nodeId = ((Lemonade.Core.IRelation)oor[clipFigure.UniqueName]).ParentRelationId;
                    if (string.IsNullOrEmpty(nodeId)) continue;
                    Node nodeModel = Design.Document.Topologies.FindItem<Node>(nodeId);
                    if (nodeModel == null) continue;
                    IFigure nodeFigure = nodeLyr.FindFigure(nodeId);
                    if (nodeFigure == null) continue;

                    // The sizes of the node's segments are sorted so that index 0 is the largest,
                    // and a node with no sized segment is skipped.
                    Dictionary<string, double> pairBundleMap = new Dictionary<string, double>(); // Segment Id, Bundle Size
                    foreach (SegmentAttachInfo segAttachInfo in nodeModel.ConnectedSegments)
                    {
                        if (m_segIdBundleSizeMap.ContainsKey(segAttachInfo.SegmentId))
                        {
                            double size = m_segIdBundleSizeMap[segAttachInfo.SegmentId];
                            pairBundleMap.Add(segAttachInfo.SegmentId, size);
                        }
                    }

                    // 직경 내림차순으로 Sort
                    var pairBundleMapItems = from pair in pairBundleMap
                                             orderby pair.Value descending
                                             select pair;
                    pairBundleMap = new Dictionary<string, double>();
                    foreach (KeyValuePair<string, double> pair in pairBundleMapItems)
                    {
                        pairBundleMap.Add(pair.Key, pair.Value);
                    }

                    if (pairBundleMap.Count == 0) continue;

                    string maxSegId = pairBundleMap.Keys.ToList<string>()[0];
                    Segment seg = Design.Document.Topologies.FindItem<Segment>(maxSegId);

                    IFigure segStartFig = nodeLyr.FindFigure(seg.StartNodeId);
                    IFigure segEndFig = nodeLyr.FindFigure(seg.EndNodeId);
                    if (segStartFig == null || segEndFig == null) continue;

                    double segAngle = GeometryUtil.GetAngle(new PointD(segStartFig.FitBox.CenterX, segStartFig.FitBox.CenterY), new PointD(segEndFig.FitBox.CenterX, segEndFig.FitBox.CenterY));

                    if (ret.FirstItem != null && ret.SecondItem != null)
                    {
                        Vector2D v = new Vector2D(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY);
                        ret.SecondItem.Move(v);
                        ret.SecondItem = ret.SecondItem.RotateAt(segAngle, new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY)) as CompoundFigure;
                        ret.SecondItem.RotationAngle = segAngle;

                        PointD pa = GeometryUtil.GetRotatePoint(new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY), 0, MathUtil.DegreeToRadian(segAngle));
                        ret.SecondItem.Move(new Vector2D((pa.X - nodeFigure.FitBox.CenterX), pa.Y - nodeFigure.FitBox.CenterY));

                        // The node is flagged through _allNodeMap so that the following pass skips
                        // it.
                        FBDHelper.JigExecutionItems(Design, ret.FirstItem, ret.SecondItem, 0, _allNodeMap[nodeId].SecondItem, nodeFigure, new PointD(ret.SecondItem.FitBox.CenterX, ret.SecondItem.FitBox.CenterY), ref _executionItems);
                        _allNodeMap[nodeId].FirstItem = true;
                    }
                }
            }

            //Itc Jig Check
            foreach (KeyValuePair<string, Pair<bool, Node>> pair in _allNodeMap)
            {
                // Same selection as 조립L자지그: exactly two sized segments, no one-level child
                // figures, and not nearly straight. The jig here is always GIP-09, whatever the
                // size.
                if (isExistJig(pair.Value.SecondItem))
                    continue;

                if (pair.Value.FirstItem)
                    continue;

                IFigure nodeFigure = m_nodeLyr.FindFigure(pair.Key);
                if (nodeFigure == null)
                    continue;

                if (pair.Value.SecondItem.ConnectedSegments.Count != 2)
                {
                    continue;
                }

                List<IFigure> childFigList = FindHelper.GetOneLevelChildFigureListByParentId(Design, pair.Key);
                if (childFigList.Count != 0) continue;

                string segFirId = pair.Value.SecondItem.ConnectedSegments[0].SegmentId;
                string segSecId = pair.Value.SecondItem.ConnectedSegments[1].SegmentId;

                string bundleMaxId = string.Empty;
                string bundleMinId = string.Empty;
                double bundleMaxSize = 0;
                double bundleMinSize = 0;
                if (m_segIdBundleSizeMap.ContainsKey(segFirId))
                {
                    bundleMaxSize = m_segIdBundleSizeMap[segFirId];
                    bundleMaxId = segFirId;
                }
                if (m_segIdBundleSizeMap.ContainsKey(segSecId))
                {
                    bundleMinSize = m_segIdBundleSizeMap[segSecId];
                    bundleMinId = segSecId;
                }
                if (bundleMaxSize == 0 || bundleMinSize == 0) continue;

                if (bundleMaxSize < bundleMinSize)
                {
                    UsefulUtil.Swap<double>(ref bundleMaxSize, ref bundleMinSize);
                    UsefulUtil.Swap<string>(ref bundleMaxId, ref bundleMinId);
                }

                IFigure firSegFig = m_segLyr.FindFigure(bundleMaxId);
                Segment firSeg = Design.Document.Topologies.FindItem<Segment>(firSegFig.UniqueName);
                IFigure firFigStartNode = m_nodeLyr.FindFigure(firSeg.StartNodeId);
                IFigure firFigEndNode = m_nodeLyr.FindFigure(firSeg.EndNodeId);
                if (!pair.Key.Equals(firFigStartNode.UniqueName))
                    UsefulUtil.Swap<IFigure>(ref firFigStartNode, ref firFigEndNode);

                IFigure secSegFig = m_segLyr.FindFigure(bundleMinId);
                Segment secSeg = Design.Document.Topologies.FindItem<Segment>(secSegFig.UniqueName);
                IFigure secFigStartNode = m_nodeLyr.FindFigure(secSeg.StartNodeId);
                IFigure secFigEndNode = m_nodeLyr.FindFigure(secSeg.EndNodeId);
                if (!pair.Key.Equals(secFigStartNode.UniqueName))
                    UsefulUtil.Swap<IFigure>(ref secFigStartNode, ref secFigEndNode);

                double innerAngle = GeometryUtil.GetInnerAngle(firFigStartNode.FitBox.CenterX, firFigStartNode.FitBox.CenterY, firFigEndNode.FitBox.CenterX, firFigEndNode.FitBox.CenterY,
                                                               secFigStartNode.FitBox.CenterX, secFigStartNode.FitBox.CenterY, secFigEndNode.FitBox.CenterX, secFigEndNode.FitBox.CenterY);
                if (179 < innerAngle && innerAngle < 181) continue;

                // 지그의 연계길이
                double firDist = GeometryUtil.GetDistance(firFigStartNode.FitBox.CenterX, firFigStartNode.FitBox.CenterY, firFigEndNode.FitBox.CenterX, firFigEndNode.FitBox.CenterY);
                // The bisector, the jig angle and the 8-unit inward shift are computed exactly as
                // in 조립L자지그.
                double secDist = GeometryUtil.GetDistance(secFigStartNode.FitBox.CenterX, secFigStartNode.FitBox.CenterY, secFigEndNode.FitBox.CenterX, secFigEndNode.FitBox.CenterY);

                double lenCn = 0;
                double angleCsn = 0;
                string thewireInfo = string.Empty;

                Vector2D v = new Vector2D();
                Vector2D v2 = new Vector2D();
                if (firDist > secDist)
                {
                    lenCn = secDist;
                    angleCsn = GeometryUtil.GetAngle(firFigStartNode.FitBox.CenterX, firFigStartNode.FitBox.CenterY, firFigEndNode.FitBox.CenterX, firFigEndNode.FitBox.CenterY);
                    thewireInfo = "a";
                }
                else
                {
                    lenCn = firDist;
                    angleCsn = GeometryUtil.GetAngle(secFigStartNode.FitBox.CenterX, secFigStartNode.FitBox.CenterY, secFigEndNode.FitBox.CenterX, secFigEndNode.FitBox.CenterY);
                    thewireInfo = "b";
                }

                PointD pointCn = GeometryUtil.GetRotatePoint(new PointD(firFigStartNode.FitBox.CenterX, firFigStartNode.FitBox.CenterY), lenCn, MathUtil.DegreeToRadian(angleCsn));
                if (thewireInfo.Equals("a"))
                {
                    v = new Vector2D(pointCn.X - firFigStartNode.FitBox.CenterX, pointCn.Y - firFigStartNode.FitBox.CenterY);
                    v2 = new Vector2D(secFigEndNode.FitBox.CenterX - secFigStartNode.FitBox.CenterX, secFigEndNode.FitBox.CenterY - secFigStartNode.FitBox.CenterY);
                }
                else if (thewireInfo.Equals("b"))
                {
                    v = new Vector2D(firFigEndNode.FitBox.CenterX - firFigStartNode.FitBox.CenterX, firFigEndNode.FitBox.CenterY - firFigStartNode.FitBox.CenterY);
                    v2 = new Vector2D(pointCn.X - secFigStartNode.FitBox.CenterX, pointCn.Y - secFigStartNode.FitBox.CenterY);
                }
                PointD pointCsms = new PointD(v.X + v2.X, v.Y + v2.Y);

                PointD point2Cs = new PointD((firFigStartNode.FitBox.CenterX + pointCsms.X),
                                              (firFigStartNode.FitBox.CenterY + pointCsms.Y));

                Vector2D vnv = new Vector2D((firFigEndNode.FitBox.CenterX - point2Cs.X),
                                              (firFigEndNode.FitBox.CenterY - point2Cs.Y));

                double jigAngle = GeometryUtil.GetAngle(firFigStartNode.FitBox.CenterX, firFigStartNode.FitBox.CenterY, point2Cs.X, point2Cs.Y);
                jigAngle += 180;

                #region :GIP-09
                // GIP-09 is loaded afresh for each node, and if it cannot be loaded, the node is
                // skipped.
                Pair<Jig, CompoundFigure> ret = FBDHelper.GetJigFigureByJigName(Design, "GIP-09", false);
                if (ret.FirstItem == null || ret.SecondItem == null)
                {
                    continue;
                }

                Vector2D vn = new Vector2D(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY);
                ret.SecondItem.Move(vn);
                ret.SecondItem = ret.SecondItem.RotateAt(jigAngle, new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY)) as CompoundFigure;
                ret.SecondItem.RotationAngle = jigAngle;
                PointD pa = GeometryUtil.GetRotatePoint(new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY), -8, MathUtil.DegreeToRadian(jigAngle));
                ret.SecondItem.Move(new Vector2D((pa.X - nodeFigure.FitBox.CenterX), pa.Y - nodeFigure.FitBox.CenterY));

                FBDHelper.JigExecutionItems(Design, ret.FirstItem, ret.SecondItem, 0, pair.Value.SecondItem, nodeFigure, new PointD(ret.SecondItem.FitBox.CenterX, ret.SecondItem.FitBox.CenterY), ref _executionItems);
                pair.Value.FirstItem = true;

                break;

                #endregion :GIP-09
            }
        }
        #endregion :Method
    }
}
