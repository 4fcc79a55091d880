/*
 * Builds the actions that join two endpoints with a segment, creating nodes for endpoints that
 * have none. Each endpoint is a point with an optional figure: a figure means an existing node
 * found by its unique name, no figure means a new node at the point. Node creation actions come
 * first, then the segment actions. For FBD designs a tube is added as well and, with tape checked,
 * the from node's relations, assignments and child figures are carried over to the to node. The
 * five-argument constructor leaves the layout info null and tape handling off.
 */
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Core;
using Lemonade.Mathmatics;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.SingleAction;
using System.Collections.Generic;
using GuiLabs.Undo;
using WiringSystem.Presentor.Controller.CompositeAction;
using WiringSystem.Model;
using WiringSystem.Presentor.Gui.FBD_UI;
using WiringSystem.Model.PartAssignments;

namespace WiringSystem.Presentor.CompositeAction
{
    public class NodeWithSegmentCreation : CompositeAction
    {
        private readonly Pair<PointD, IFigure> m_from;
        private readonly Pair<PointD, IFigure> m_to;

        private readonly Segment m_segment; 
        private readonly IFigure m_segmentFigure;


        private readonly LayoutUIInfo _loui;
        private readonly bool _tapeChk = false;


        public NodeWithSegmentCreation(IHarnessDesign design, Pair<PointD, IFigure> from, Pair<PointD, IFigure> to, Segment segment, IFigure segmentFigure)
            : base(design)
        {
            m_from = from;
            m_to = to;
            m_segment = segment;
            m_segmentFigure = segmentFigure;
        }
        public NodeWithSegmentCreation(IHarnessDesign design, Pair<PointD, IFigure> from, Pair<PointD, IFigure> to, Segment segment, IFigure segmentFigure, LayoutUIInfo loui, bool chk)
            : base(design)
        {
            m_from = from;
            m_to = to;
            m_segment = segment;
            m_segmentFigure = segmentFigure;
            _loui = loui;
            _tapeChk = chk;
        }

        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> actions = new List<AbstractAction>();


                IDictionary<string, IOneToOneRelation> oorelations = m_design.RelationContainer.OneToOneRelations;
                Node fromNode = GetNode(m_from);
                Node toNode = GetNode(m_to);

                // For each endpoint exactly one of GetNode and CreateNodeCreationInfo yields a
                // node: a null figure gives no lookup but a new node, which replaces the null
                // here.
                NodeCreationInfo ncif1 = CreateNodeCreationInfo(m_from);
                if (ncif1 != null)
                {
                    fromNode = ncif1.Node;
                    NodeCreation ncc1 = new NodeCreation(m_design, ncif1);
                    var aActions1 = ncc1.ExecutionItems;
                    actions.AddRange(aActions1);
                }

                NodeCreationInfo ncif2 = CreateNodeCreationInfo(m_to);
                if (ncif2 != null)
                {
                    toNode = ncif2.Node;
                    NodeCreation ncc2 = new NodeCreation(m_design, ncif2);
                    var aActions2 = ncc2.ExecutionItems;
                    actions.AddRange(aActions2);
                }

                SegmentCreationInfo sci = new SegmentCreationInfo(fromNode, toNode, m_segment, m_segmentFigure);
                sci.Segment = m_segment;
                // The category is compared as the enum's name string.
                if (m_design.Category == DesignCategory.FBD.ToString())
                {
                    FBDTubeCreationInfo fbdTubeCreationInfo = new FBDTubeCreationInfo(m_from, m_to, _loui);
                    fbdTubeCreationInfo.Segment = m_segment;
                    fbdTubeCreationInfo.SegmentFigure = m_segmentFigure;

                    // In FBD designs the segment is built with the layout info, and the tube
                    // actions are appended after it below.
                    SegmentCreation sc = new SegmentCreation(m_design, sci, _loui, null);
                    actions.AddRange(sc.ExecutionItems);

                    //TAPE ON/OFF
                    if (_tapeChk)
                    {
                        bool assignmentsMoved = false;
                        // The relations were read before any of these actions run, so only
                        // relations already in the container are re-pointed from the from node to
                        // the to node.
                        foreach (KeyValuePair<string, IOneToOneRelation> kvp in oorelations)
                        {
                            if (((IRelation)kvp.Value).ParentRelationId == fromNode.Id)
                            {
                                UpdateOORParentIdChangeAction updateOorPC = new UpdateOORParentIdChangeAction(kvp.Value, fromNode.Id, toNode.Id);
                                actions.Add(updateOorPC);

                                // The assignments move once, by undoable actions, whatever the
                                // number of matching relations.
                                if (!assignmentsMoved)
                                {
                                    // Each assignment is added to the to node before it is removed
                                    // from the from node.
                                    foreach (AssignmentInfo ai in fromNode.Assignments)
                                    {
                                        actions.Add(new AddFixingOnTopologyAction(toNode, ai));
                                        actions.Add(new RemoveFixingOnTopologyAction(fromNode, ai.Id));
                                    }
                                    assignmentsMoved = true;
                                }
                            }
                        }

                        //1. width range
                        int range = _loui.LayoutLength;
                        double angle = _loui.LayoutAngle;
                        // The move vector has length LayoutLength and is turned by LayoutAngle;
                        // the layout info must be set here, which only the seven-argument
                        // constructor does.
                        PointD np = GeometryUtil.GetRotatePointByAngle(0, 0, range, 0, angle);
                        Vector2D vt = new Vector2D(np.X, np.Y);

                        //2. find child item
                        List<IFigure> cfl = FindHelper.GetChildFigureListByParentId(m_design, fromNode.Id);
                        foreach (IFigure i in cfl)
                        {
                            MoveAction ma = new MoveAction(i, vt);
                            // These moves are recorded on the design's action manager at once
                            // while the list is being built, rather than being added to the
                            // returned list.
                            m_design.ActionManager.RecordAction(ma);
                        }
                    }
                    //TUBE UI
                    FBDTubeCreation tbc = new FBDTubeCreation(m_design, fbdTubeCreationInfo, sci, _loui);
                    if (tbc != null)
                    {
                        actions.AddRange(tbc.ExecutionItems);
                    }
                }
                else
                {
                    SegmentCreation sc = new SegmentCreation(m_design, sci);
                    actions.AddRange(sc.ExecutionItems);
                }

                return actions;
            }
        }

        /// <summary>
        /// Returns null when the endpoint has no figure, or whatever the topology lookup finds for
        /// its unique name.
        /// </summary>
        private Node GetNode(Pair<PointD, IFigure> item)
        {
            if (item.SecondItem == null) return null;

            return this.m_design.Document.Topologies.FindItem<Node>(item.SecondItem.UniqueName);
        }

        /// <summary>
        /// Returns null for an endpoint that already has a figure; otherwise a circle at the point
        /// with the design's node radius and a fresh Node.
        /// </summary>
        private NodeCreationInfo CreateNodeCreationInfo(Pair<PointD, IFigure> item)
        {
            if (item.SecondItem != null) return null;

            NodeCreationInfo ncif = new NodeCreationInfo();

            double x = item.FirstItem.X;
            double y = item.FirstItem.Y;
            double r = AppHelper.GetNodeRadius(m_design);
            ncif.Circle = new Circle(x, y, r);
            ncif.Node = new Node();
            return ncif;
        }
    }
}
