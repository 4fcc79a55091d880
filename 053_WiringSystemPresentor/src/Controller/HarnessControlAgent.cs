/*
 * Propagates a drag in the harness editor from the figure being moved to the figures tied to it in
 * the model. For a node or segment, the helpers read its Node or Segment record and follow its
 * connected segments, end nodes, part assignments and associated or parent assignments, looking up
 * each related figure in the Node, Segment or Others layer. Each related figure outside the
 * current selection gets a body-moving or sizing controller from the BaseHarnessController, and
 * connected segments have their attached endpoint switched to MovingByNode. SetNodeOrder numbers
 * the red or blue nodes for DivideNodeAndSegment, which relinks only the nodes ordered after the
 * selected one. GetEnforcedPointMoveSegmentsByNode later collects the segment controllers whose
 * endpoints were switched.
 */
using System.Collections.Generic;
using System.Linq;
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;
using ZenbeNex;
using WiringSystem.Model.Topology;
using ZenbeNex.Controller;
using System.Diagnostics;
using Lemonade;
using WiringSystem.Presentor.Helper;
// using Lemonade.Geometry; (no file declares this namespace)
// using WiringSystem.Model.PartConfigDefinitions; (no file declares this namespace)
using ZenbeNex.Kernel;
using WiringSystem.Presentor.Properties;
using WiringSystem.Presentor.Linq;
// using WiringSystem.Presentor.Command; (no file declares this namespace)
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
// using WiringSystem.Presentor.Model.WireHarnessTable; (no file declares this namespace)
// using WiringSystem.Presentor.Algorithm.Subsidiary; (no file declares this namespace)
// using WiringSystem.Presentor.Algorithm.Design; (no file declares this namespace)
// using WiringSystem.Presentor.Algorithm; (no file declares this namespace)
using Lemonade.Mathmatics;

namespace WiringSystem.Presentor.Controller
{
    public static class HarnessControlAgent
    {
        /// <summary>
        /// Public mutable static flag, so a single value is shared by every caller in the process;
        /// it starts false.
        /// </summary>
        public static bool FreezeSegmentConstraint = false;
        /// <summary>
        /// 节点割/移位关系约束：节点割前后位置对应关系
        /// Only for MoveSegment Node Constraint
        /// </summary>
        public static void DivideNodeAndSegment(IHarnessDesign design, BaseHarnessController controller, IFigure SelNodeFigure, Dictionary<double, string> NodeOrder, Dictionary<string, IFigure> NodeDic, Dictionary<string, IFigure> NodeCopyDic, bool MoveFlag)
        {
            // Flips to true once the loop over NodeOrder reaches the selected node; only nodes
            // after that point are relinked.
            bool IsFrom = false;
            ILayer lyr = AppHelper.GetLayer(design, HarnessLayerType.Node);
            string selNodeId = SelNodeFigure.UniqueName as string;
            Node selNode = design.Document.Topologies.FindItem<WiringSystem.Model.Topology.Node>(selNodeId);
            IList<WiringSystem.Model.Topology.Node> Nodes = design.Document.Topologies.GetItems<WiringSystem.Model.Topology.Node>();
            // Collects every node whose node-layer figure is filled red or blue, sorted by id.
            // Each node must have a FillCircleFigure in the node layer, because otherwise the
            // as-cast yields null and reading FillColor throws.
            var query_Dic =
                from node in Nodes
                where ((lyr.FindFigure(node.Id) as FillCircleFigure)).FillColor == Color.Red ||
                (lyr.FindFigure(node.Id) as FillCircleFigure).FillColor == Color.Blue
                orderby node.Id
                select new MoveMResult
                {
                    nodeId = node.Id,
                    fillColor = (lyr.FindFigure(node.Id) as FillCircleFigure).FillColor,
                    nodeConnectedSegments = (from segment in node.ConnectedSegments
                                             select new WiringSystem.Model.Topology.SegmentAttachInfo
                                             {
                                                 SegmentId = segment.SegmentId,
                                                 Position = segment.Position,
                                             }),
                };
            // ToList runs the query once. NodeDic.Add then throws on an id that is already
            // present, so the caller must pass a NodeDic that holds none of these ids.
            var res = query_Dic.ToList();
            foreach (var node in res)
            {
                NodeDic.Add(node.nodeId, lyr.FindFigure(node.nodeId));
            }
            // With MoveFlag false the method only fills NodeDic.
            if (MoveFlag)
            {
                // The selected node's own part assignments are linked here, before the loop, so
                // the loop only has to relink the nodes after it.
                SetNodeToPartAssignmentsRelation(design, controller, SelNodeFigure);
                // Walks NodeOrder by ascending key, as numbered by SetNodeOrder. Example: with
                // {0:A, 1:B, 2:C} and B selected, all three figures are copied into NodeCopyDic,
                // IsFrom is set at B, and only C is relinked; if the selected id is absent from
                // NodeOrder, nothing is relinked.
                foreach (KeyValuePair<double, string> kp in NodeOrder.OrderBy(i => i.Key))
                {
                    // Every id in NodeOrder must resolve in the node layer, since Copy is called
                    // on the result. NodeCopyDic.Add throws if an id is already present.
                    IFigure dupNode = lyr.FindFigure(kp.Value).Copy();
                    NodeCopyDic.Add(kp.Value, dupNode);
                    if (kp.Value == selNodeId)
                    {
                        IsFrom = true;
                    }
                    else if (IsFrom == true)
                    {
                        //却分点关联的attachmentInfo改变了
                        SetNodeToPartAssignmentsRelation(design, controller, lyr.FindFigure(kp.Value));
                        SetNodeToSegmentsRelation(design, controller, lyr.FindFigure(kp.Value));
                    }
                }
            }
        }

        /// <summary>
        /// Numbers the red or blue nodes 0, 1, 2… in id order, using the same colour filter as
        /// DivideNodeAndSegment; those keys decide which nodes that method treats as coming after
        /// the selected one. Example: red nodes C and A plus blue node B give {0:A, 1:B, 2:C}.
        /// NodeOrders.Add throws on an existing key, so the dictionary should start empty.
        /// </summary>
        public static void SetNodeOrder(IHarnessDesign design, Dictionary<double, string> NodeOrders)
        {
            double OrderNum = 0;
            IList<WiringSystem.Model.Topology.Node> Nodes = design.Document.Topologies.GetItems<WiringSystem.Model.Topology.Node>();


            var query_Dic =
                from batchNode in Nodes
                where ((AppHelper.GetLayer(design, HarnessLayerType.Node).FindFigure(batchNode.Id) as FillCircleFigure)).FillColor == Color.Red ||
                (AppHelper.GetLayer(design, HarnessLayerType.Node).FindFigure(batchNode.Id) as FillCircleFigure).FillColor == Color.Blue
                orderby batchNode.Id
                select new IdItem<string>(batchNode.Id);
            IEnumerable<IdItem<string>> BranchNodes = query_Dic;
            foreach (var BranchNode in BranchNodes)
            {
                NodeOrders.Add(OrderNum, BranchNode.Id);
                OrderNum++;
            }
        }

        /// <summary>
        /// Links a node's part assignments to a drag. Each assignment figure found in the Others
        /// layer that is not selected gets a body-moving controller, and the associated assignments
        /// of each are handled by SetTopolgyToAssociatedPartRelation.
        /// </summary>
        public static void SetNodeToPartAssignmentsRelation(IHarnessDesign design, BaseHarnessController controller, IFigure nodeFigure)
        {
            string uniqueName = nodeFigure.UniqueName;
            Node node = design.Document.Topologies.FindItem<Node>(uniqueName);
            // The assert is active only in debug builds; if the node is missing, the loop below
            // throws.
            Debug.Assert(node != null);

            ILayer layer = AppHelper.GetLayer(design, HarnessLayerType.Others);

            foreach (AssignmentInfo info in node.Assignments)
            {
                IFigure partFigure = layer.FindFigure(info.Id);
                if (partFigure != null && AppHelper.NotSelected(design.Presentor.SelectionService, info.Id))
                {
                    controller.SetFigureControllerByBodyMoving(partFigure, false);
                }
                // Runs whether or not the part itself is selected; a null partFigure makes the
                // callee return without effect.
                SetTopolgyToAssociatedPartRelation(design, controller, partFigure);
            }
        }

        /// <summary>
        /// Binds each segment attached to a node so that the endpoint touching the node follows it
        /// during a drag.
        /// </summary>
        public static void SetNodeToSegmentsRelation(IHarnessDesign design, BaseHarnessController controller, IFigure nodeFigure)
        {
            string uniqueName = nodeFigure.UniqueName;
            Node node = design.Document.Topologies.FindItem<Node>(uniqueName) as Node;
            // Unlike SetNodeToPartAssignmentsRelation, an unknown node id is simply ignored here.
            if (node == null) return;

            ISelectionService selectionService = design.Presentor.SelectionService;
            ILayer layer = AppHelper.GetLayer(design, HarnessLayerType.Segment);

            foreach (SegmentAttachInfo attachment in node.ConnectedSegments)
            {
                string segId = attachment.SegmentId;
                IFigure segFigure = layer.FindFigure(segId);
                if (segFigure == null) continue;
                //若线段没在选择组里
                ISegmentController segFigureController = null;
                // Unselected segment: it gets a sizing controller (argument 1), and the change is
                // passed on to the parent assignments of its multi-segment location parts.
                if (AppHelper.NotSelected(selectionService, segId))
                {
                    controller.SetFigureControllerBySizing(segFigure, 1);
                    SetSegmentToMultiSegmentLocationRelation(design, controller, segFigure);
                }
                else
                {
                    // Selected segment: if its controller can move the whole body, the segment
                    // travels with the selection and its endpoint is left unbound.
                    segFigureController = selectionService.FigureControllers[segId] as ISegmentController;
                    if (segFigureController == null) continue;
                    IFigureController figController = segFigureController as IFigureController;
                    if (figController.CanBodyMove) continue;
                }
                //(1.1):绑定反向线段Start节点！
                segFigureController = selectionService.FigureControllers[segId] as ISegmentController;
                if (segFigureController == null) continue;
                // Which endpoint is bound depends on which end of the segment attaches to this
                // node; only that end gets MovingByNode.
                if (attachment.Position == Position.Start)
                    segFigureController.StartPointControl = SegmentControlType.MovingByNode;
                //(1.2):绑定正向线段End节点！
                if (attachment.Position == Position.End)
                    segFigureController.EndPointControl = SegmentControlType.MovingByNode;
            }
        }


        /// <summary>
        /// Gives each unselected associated part assignment a body-moving controller. The
        /// assignment is found through the container for the figure's category. A null figure, a
        /// missing container, a missing key or an item that is not a PartAssignment leads to no
        /// change.
        /// </summary>
        private static void SetTopolgyToAssociatedPartRelation(IHarnessDesign design, BaseHarnessController controller, IFigure partAssignmentFigure)
        {
            if (partAssignmentFigure == null) return;
            ILayer layer = AppHelper.GetLayer(design, HarnessLayerType.Others);
            string uniqueName = partAssignmentFigure.UniqueName;
            IDictionary<string, BaseItem> container = design.Document.PartAssignments.GetItemContainer(partAssignmentFigure.Category);
            if (container != null)
            {
                if (container.ContainsKey(uniqueName))
                {
                    PartAssignment assignment = container[uniqueName] as PartAssignment;
                    if (assignment != null)
                    {
                        foreach (KeyValuePair<string, AssignmentInfo> associated in assignment.AssociatedPartAssignments)
                        {
                            string associatedId = associated.Key;
                            if (AppHelper.NotSelected(design.Presentor.SelectionService, associatedId))
                            {
                                IFigure associatedFigure = layer.FindFigure(associatedId);
                                if (associatedFigure == null) continue;
                                controller.SetFigureControllerByBodyMoving(associatedFigure, false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 设置相关性分割件(typical:跳线连接器、)与其相关的分割件[连接器]图元
        /// </summary>
        public static void SetConnectorToTableRelation(IHarnessDesign design, BaseHarnessController controller, IFigure connFigure)
        {
            // Body-moves every unselected connector assignment this connector references that has
            // a figure in the Others layer. It returns at once for a null figure, an unknown
            // connector, or a null or empty reference list.
            if (connFigure == null) return;
            ILayer layer = AppHelper.GetLayer(design, HarnessLayerType.Others);
            ConnectorAssignment conn = design.Document.PartAssignments.FindItem<ConnectorAssignment>(connFigure.UniqueName) as ConnectorAssignment;
            if (conn == null) return;
            if (conn.ReferencedConnectorAssignments == null) return;
            if (conn.ReferencedConnectorAssignments.Count == 0) return;
            foreach (string id in conn.ReferencedConnectorAssignments)
            {
                if (AppHelper.NotSelected(design.Presentor.SelectionService, id))
                {
                    IFigure figure = layer.FindFigure(id);
                    if (figure != null)
                        controller.SetFigureControllerByBodyMoving(figure, false);
                }
            }
        }

        public static void SetSegmentToConnectorRelation(IHarnessDesign design, BaseHarnessController controller, IFigure segmentFigure)
        {
            // Body-moves every unselected assignment of category -9980 on the segment. The segment
            // must exist and each such assignment must have a figure in the Others layer, since
            // neither lookup is null-checked.
            ILayer layer = AppHelper.GetLayer(design, HarnessLayerType.Others);
            Segment segment = design.Document.Topologies.FindItem<Segment>(segmentFigure.UniqueName) as Segment;
            foreach (AssignmentInfo info in segment.Assignments)
            {
                if (info.Category == -9980)
                {
                    if (AppHelper.NotSelected(design.Presentor.SelectionService, info.Id))
                    {
                        IFigure connFigure = layer.FindFigure(info.Id);
                        controller.SetFigureControllerByBodyMoving(connFigure, false);
                    }
                }
            }
        }

        /// <summary>
        /// 从线段绑定术语：几类保护件管，分割件集合中只存在线段
        /// </summary>
        public static void SetSegmentToMultiSegmentLocationRelation(IHarnessDesign design, BaseHarnessController controller, IFigure segmentFigure)
        {
            // For assignments with one of the three category codes below, resolves the child
            // location assignment and gives its parent's figure a sizing controller rather than a
            // body-moving one. The segment must exist, as it is not null-checked.
            ILayer layer = AppHelper.GetLayer(design, HarnessLayerType.Others);
            Segment segment = design.Document.Topologies.FindItem<Segment>(segmentFigure.UniqueName) as Segment;
            foreach (AssignmentInfo info in segment.Assignments)
            {
                int category = info.Category;
                if (category == -9984 ||
                    category == -9976 ||
                    category == -9975)
                {
                    string assignmentId = info.Id;
                    ChildGrommetAssignment grommetAssignment =
                        design.Document.PartAssignments.FindItem<ChildGrommetAssignment>(assignmentId);
                    ChildProtectionAssignment protectAssignment =
                        design.Document.PartAssignments.FindItem<ChildProtectionAssignment>(assignmentId);
                    ChildWireProtectionAssignment wireAssignment =
                        design.Document.PartAssignments.FindItem<ChildWireProtectionAssignment>(assignmentId);
                    // Resolution order is grommet, then protection, then wire protection, and the
                    // first lookup that returned non-null wins. Example: an id found only as a
                    // protection assignment yields that protection assignment.
                    ChildMultiSegmentLocationAssignment multiSegmentAssignment =
                        (grommetAssignment == null) ? protectAssignment as ChildMultiSegmentLocationAssignment : grommetAssignment;
                    multiSegmentAssignment =
                        (multiSegmentAssignment == null) ? wireAssignment as ChildMultiSegmentLocationAssignment : multiSegmentAssignment;

                    if (multiSegmentAssignment != null)
                    {
                        string parentAssigmentId = multiSegmentAssignment.ParentAssignmentId;
                        // A selected parent is left to the selection's own controller; an
                        // unselected parent with no figure in the Others layer is skipped.
                        if (AppHelper.NotSelected(design.Presentor.SelectionService, parentAssigmentId))
                        {
                            IFigure proFigure = layer.FindFigure(parentAssigmentId);
                            if (proFigure != null)
                                controller.SetFigureControllerBySizing(proFigure, 1);
                        }
                    }
                }
            }
        }

        public static void SetSegmentToDefaultRelation(IHarnessDesign design, BaseHarnessController controller, IFigure segmentFigure)
        {
            // Body-moves every unselected assignment of category -9989 on the segment that has a
            // figure in the Others layer. The segment must exist, as it is not null-checked.
            ILayer layer = AppHelper.GetLayer(design, HarnessLayerType.Others);

            Segment segment = design.Document.Topologies.FindItem<Segment>(segmentFigure.UniqueName) as Segment;
            foreach (AssignmentInfo info in segment.Assignments)
            {
                if (info.Category == -9989)
                {
                    if (AppHelper.NotSelected(design.Presentor.SelectionService, info.Id))
                    {
                        IFigure figure = layer.FindFigure(info.Id);
                        if (figure != null)
                        {
                            controller.SetFigureControllerByBodyMoving(figure, false);
                        }
                    }
                }
            }
        }

        public static void SetSegmentToNodesRalation(IHarnessDesign design, BaseHarnessController controller, IFigure segmentFigure)
        {
            // Gives each unselected end node of the segment a body-moving controller, passing true
            // where the other helpers pass false. Both end ids must resolve in the node layer, and
            // the segment must exist; the assert guards this only in debug builds.
            string segId = segmentFigure.UniqueName as string;
            Segment seg = design.Document.Topologies.FindItem<Segment>(segId) as Segment;
            Debug.Assert(seg != null);

            ILayer layer = AppHelper.GetLayer(design, HarnessLayerType.Node);


            string startNodeId = seg.StartNodeId;
            string endNodeId = seg.EndNodeId;
            if (AppHelper.NotSelected(design.Presentor.SelectionService, startNodeId))
            {
                IFigure nodeFigure = layer.FindFigure(startNodeId);
                controller.SetFigureControllerByBodyMoving(nodeFigure, true);
            }

            if (AppHelper.NotSelected(design.Presentor.SelectionService, endNodeId))
            {
                IFigure nodeFigure = layer.FindFigure(endNodeId);
                controller.SetFigureControllerByBodyMoving(nodeFigure, true);
            }
        }

        /// <summary>
        /// for Node to establish constraint on segment which attaches to it
        /// 将线段与连接节点约束强制变为线段端点与节点同步
        /// Constraint that disable segment to move while node is moving
        /// </summary>
        public static IEnumerable<IFigureController> GetEnforcedPointMoveSegmentsByNode(IHarnessDesign design, BaseHarnessController controller, IFigure nodeFigure)
        {
            // This is an iterator, so nothing runs until the result is enumerated, and it reports
            // endpoint controls as they are at that moment, normally after
            // SetNodeToSegmentsRelation has set them. A segment qualifies if either of its
            // endpoints is MovingByNode, not only the end attached to this node. Segments without
            // a registered controller are skipped.
            string nodeId = nodeFigure.UniqueName as string;

            // The node must exist; a missing id makes node.ConnectedSegments throw when
            // enumeration begins.
            WiringSystem.Model.Topology.Node node = design.Document.Topologies.FindItem<WiringSystem.Model.Topology.Node>(nodeId) as WiringSystem.Model.Topology.Node;
            ISelectionService selectionService = design.Presentor.SelectionService;
            ILayer layer = AppHelper.GetLayer(design, HarnessLayerType.Segment);
            //约束节点绑定的线段位置
            foreach (SegmentAttachInfo attachment in node.ConnectedSegments)
            {
                string segId = attachment.SegmentId;
                IFigure segFigure = layer.FindFigure(segId);

                if (!selectionService.FigureControllers.ContainsKey(segId)) continue;
                var segFigureController = selectionService.FigureControllers[segId] as ISegmentController;
                if (segFigureController == null) continue;
                if (segFigureController.StartPointControl == SegmentControlType.MovingByNode ||
                    segFigureController.EndPointControl == SegmentControlType.MovingByNode)
                {
                    yield return selectionService.FigureControllers[segId];
                }
            }
        }
    }
}
