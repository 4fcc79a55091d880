/*
 * Builds the undoable action list that lays a segment between two picked points, creating nodes
 * where a point has no figure and adding tube and segment creation. Each endpoint is a point
 * paired with an optional figure. A figure is resolved to an existing Node by its unique name;
 * otherwise a new node is built at the point. With the non-tapping option on, relations and
 * fixings on the start node are handed to the end node, and the start node's child figures are
 * shifted along the layout direction. The tube and segment actions are appended after that.
 */
using System.Collections.Generic;
using System.Linq;
using Lemonade;
using GuiLabs.Undo;
using ZenbeNex;
using WiringSystem.Model.Topology;
using WiringSystem.Model;
using WiringSystem.Presentor.Gui.FBD_UI;
using WiringSystem.Presentor.Helper;
using ZenbeNex.Command;
using WiringSystem.Presentor.Controller.CompositeAction;
using ZenbeNex.Util;
using Lemonade.Core;
using WiringSystem.Presentor.SingleAction;
using Lemonade.Mathmatics;

namespace WiringSystem.Presentor.CompositeAction
{
    public class LayOutCreation : CompositeAction
    {
        #region Variables

        readonly private Pair<PointD, IFigure> m_from;
        readonly private Pair<PointD, IFigure> m_to;
        readonly private Segment m_segment;
        readonly private IFigure m_segmentFigure;
        readonly private LayoutUIInfo m_layoutinfo;
        /// <summary>
        /// When true, ExecutionItems moves what hangs on the start node over to the end node before
        /// the tube and segment are created.
        /// </summary>
        readonly private bool m_noneTappingChk;

        #endregion

        #region Constructors 
        public LayOutCreation(IHarnessDesign design, Pair<PointD, IFigure> from, Pair<PointD, IFigure> to, Segment segment,
               IFigure segmentFigure, LayoutUIInfo layoutinfo, bool chk)
            : base(design)
        {
            m_design = design;
            m_from = from;
            m_to = to;
            m_segment = segment;
            m_segmentFigure = segmentFigure;
            m_layoutinfo = layoutinfo;
            m_noneTappingChk = chk;
        }

        #endregion


        #region Properties

        /// <summary>
        /// Actions come in this order: node creation for the start point, node creation for the end
        /// point, relation and fixing changes, tube creation, then segment creation. Each read
        /// builds a new list, and new Node objects for figure-less points.
        /// </summary>
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> actions = new List<AbstractAction>();
                System.Collections.Generic.IDictionary<  string, IOneToOneRelation> relations = m_design.RelationContainer.OneToOneRelations;

                Node fromNode = GetNode(m_from);                
                Node toNode = GetNode(m_to);

                NodeCreationInfo nodeCreationInfoFrom = CreateNodeCreationInfo(m_from);
				
                // For a point without a figure, the null from GetNode is replaced with the freshly
                // created node, so the segment info below refers to that new node object.
                if (nodeCreationInfoFrom != null)
                {
                    fromNode = nodeCreationInfoFrom.Node;
                    NodeCreation nc = new NodeCreation(m_design, nodeCreationInfoFrom);
                    IEnumerable<AbstractAction> colln = nc.ExecutionItems;
                    actions.AddRange(colln);
                }
				
                NodeCreationInfo nodeCreationInfoTo = CreateNodeCreationInfo(m_to);
                if (nodeCreationInfoTo != null)
                {
                    toNode = nodeCreationInfoTo.Node;
                    NodeCreation nct = new NodeCreation(m_design, nodeCreationInfoTo);
                    IEnumerable<AbstractAction> collnT = nct.ExecutionItems;
                    actions.AddRange(collnT);
                }               
                                
                FBDTubeCreationInfo tubeCreationInfo = new FBDTubeCreationInfo(m_from, m_to, m_layoutinfo);
                tubeCreationInfo.Segment = m_segment;
                tubeCreationInfo.SegmentFigure = m_segmentFigure;
                // The segment info gets the resolved or newly created nodes together with both
                // original point-figure pairs, while the tube info shares the same segment and
                // segment figure.
                SegmentCreationInfo segmentCreationInfo = new SegmentCreationInfo(fromNode, toNode, m_segment, m_segmentFigure, m_from, m_to);
                segmentCreationInfo.Segment = m_segment;

                SegmentCreation sc = new SegmentCreation(m_design, segmentCreationInfo, m_layoutinfo, tubeCreationInfo);
                 
                
                    // if user checks non-tapping option in property bar, move tubes,materials and nodes towards segment direction
                if (m_noneTappingChk)
                {
                    bool assignmentsMoved = false;
                    // Every one-to-one relation whose parent is the start node is re-parented to
                    // the end node.
                    foreach (var pair in relations)
                    {
                        if (pair.Value.ParentRelationId == fromNode.Id)
                        {
                            // update oto parent id
                            UpdateOORParentIdChangeAction updateOORParentIdChangeAction = new UpdateOORParentIdChangeAction(pair.Value, fromNode.Id, toNode.Id);
                            actions.Add(updateOORParentIdChangeAction);

                            // update assignments, once and by undoable actions
                            if (!assignmentsMoved)
                            {
                                foreach (WiringSystem.Model.PartAssignments.AssignmentInfo assignment in fromNode.Assignments)
                                {
                                    actions.Add(new AddFixingOnTopologyAction(toNode, assignment));
                                    actions.Add(new RemoveFixingOnTopologyAction(fromNode, assignment.Id));
                                }
                                assignmentsMoved = true;
                            }
                        }
                    }
                    int length = m_layoutinfo.LayoutLength;                    
                    double angle = m_layoutinfo.LayoutAngle;
                    // The offset is GetRotatePointByAngle applied to origin (0,0), end point
                    // (length,0) and the layout angle, and the resulting point becomes the vector
                    // for each move.
                    PointD targetPoint = GeometryUtil.GetRotatePointByAngle(0, 0, length, 0, angle);
                    Vector2D vect = new Vector2D(targetPoint.X, targetPoint.Y);
                    // get all the sub figures including materials and a node
                    List<IFigure> TempFigures = WiringSystem.Presentor.Helper.FindHelper.GetChildFigureListByParentId(m_design, fromNode.Id);
                    foreach (IFigure deleteFiure in TempFigures)
                    {
                        MoveAction colorAction = new MoveAction(deleteFiure, vect);
                        // These moves are recorded on the design's ActionManager at once while the
                        // property is read, instead of being returned in the list like the other
                        // steps. So every read of ExecutionItems with the option on records them
                        // again.
                        m_design.ActionManager.RecordAction(colorAction);                        
                    }                    
                }

                // Tube actions go into the list before the segment actions that sc yields.
                FBDTubeCreation tubeCreationMananger = new FBDTubeCreation(m_design, tubeCreationInfo, segmentCreationInfo, m_layoutinfo);
                if(tubeCreationMananger != null)
                    actions.AddRange(tubeCreationMananger.ExecutionItems);

                actions.AddRange(sc.ExecutionItems);

                return actions;
            }
        }

        /// <summary>
        /// Returns the topology Node keyed by the figure's unique name, or null when the pair
        /// carries no figure.
        /// </summary>
        private Node GetNode(Pair<PointD, IFigure> item)
        {
            if (item.SecondItem == null)
                return null;
            return m_design.Document.Topologies.FindItem<Node>(item.SecondItem.UniqueName);
        }

        /// <summary>
        /// Only a pair without a figure gets creation info: a circle centred on its point with the
        /// design's node radius, and a new Node.
        /// </summary>
        private NodeCreationInfo CreateNodeCreationInfo(Pair<PointD, IFigure> item)
        {
            if (item.SecondItem != null) return null;

            NodeCreationInfo nodeCreationInfo = new NodeCreationInfo();
            double x = item.FirstItem.X;
            double y = item.FirstItem.Y;
            double radius = AppHelper.GetNodeRadius(m_design);
            nodeCreationInfo.Circle = new ZenbeNex.Kernel.Circle(x, y, radius);
            nodeCreationInfo.Node = new Node();
            return nodeCreationInfo;
        }

        #endregion
    }
}
