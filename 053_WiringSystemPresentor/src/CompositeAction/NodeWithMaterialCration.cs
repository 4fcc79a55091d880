/*
 * Builds the undoable action list that connects two picked points with a segment, creating a node
 * at any point that has no figure. Each endpoint pair is either resolved to an existing Node
 * through its figure's unique name or replaced by a new node built at its point. The segment
 * creation actions follow the node creation actions. Unlike LayOutCreation, no tube, layout info
 * or non-tapping option is involved.
 */
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using System.Collections.Generic;
using System.Linq;
using WiringSystem.Model.Topology;
using WiringSystem.Model;
using WiringSystem.Presentor.Gui.FBD_UI;

using WiringSystem.Presentor.Helper;
using Lemonade.Mathmatics;


namespace WiringSystem.Presentor.CompositeAction
{
    public class NodeWithMaterialCration : CompositeAction
    {
        #region Variables

        readonly private Pair<PointD, IFigure> m_from;
        readonly private Pair<PointD, IFigure> m_to;
        readonly private Segment m_segment;
        readonly private IFigure m_segmentFigure;

        #endregion

        #region Constructors
        public NodeWithMaterialCration(IHarnessDesign design, Pair<PointD, IFigure> from, Pair<PointD, IFigure> to,
             Segment segment, IFigure segmentFigure)
            : base(design)
        {


            m_from = from;
            m_to = to;
            m_segment = segment;
            m_segmentFigure = segmentFigure;

        }


        #endregion

        #region Properties

        /// <summary>
        /// The order is start-node creation, then end-node creation, then segment creation. Each
        /// read builds new Node objects for figure-less points.
        /// </summary>
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> actions = new List<AbstractAction>();

                Node fromNode = GetNode(m_from);
                Node toNode = GetNode(m_to);

                NodeCreationInfo nodeCreationInfoFrom = CreateNodeCreationInfo(m_from);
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

                // This constructor takes only the two nodes, the segment and its figure, without
                // the point-figure pairs that LayOutCreation passes.
                SegmentCreationInfo sgCratInfo = new SegmentCreationInfo(fromNode, toNode, m_segment, m_segmentFigure);
                sgCratInfo.Segment = m_segment;
                SegmentCreation sc = new SegmentCreation(m_design, sgCratInfo);
                
                actions.AddRange(sc.ExecutionItems);

                return actions;
            }
        }

        /// <summary>
        /// Null for a pair without a figure; otherwise, the topology Node keyed by the figure's
        /// unique name.
        /// </summary>
        private Node GetNode(Pair<PointD, IFigure> item)
        {
            if(item.SecondItem == null)
                return null;
            return m_design.Document.Topologies.FindItem<Node>(item.SecondItem.UniqueName);
        }

        /// <summary>
        /// Mirror of GetNode: only a figure-less pair gets info, with a circle of the design's node
        /// radius centred on its point and a new Node.
        /// </summary>
        private NodeCreationInfo CreateNodeCreationInfo(Pair<PointD, IFigure> item)
        {
            if (item.SecondItem != null) return null;

            NodeCreationInfo nodeCreationInfo = new NodeCreationInfo();
            double x = item.FirstItem.X;
            double y = item.FirstItem.Y;
            double radius3 = AppHelper.GetNodeRadius(m_design);
            nodeCreationInfo.Circle = new ZenbeNex.Kernel.Circle(x, y, radius3);
            nodeCreationInfo.Node = new Node();
            return nodeCreationInfo;
        }

        #endregion
    }
}
