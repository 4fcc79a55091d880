/*
 * Merges one node into another. Every segment end attached to the source node is attached to the
 * destination, and each segment found in the topologies has its reference switched from the source
 * id to the destination id at the same end. The source node is then deleted through
 * HarnessItemDeletion on the node layer, and those deletion actions come after all of the
 * re-attachments.
 */
using GuiLabs.Undo;
using ZenbeNex;
using System.Collections.Generic;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.SingleAction;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.CompositeAction.DeleteAction;


namespace WiringSystem.Presentor.CompositeAction.UtilAction
{
    public class NodeMigration : CompositeAction
    {
        private Node m_srcNode;
        private Node m_dstNode;
        public NodeMigration(IHarnessDesign design, Node srcNode, Node dstNode) : base(design)
        {
            m_srcNode = srcNode;
            m_dstNode = dstNode;
        }
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {

                var retAction = new List<AbstractAction>();
                ILayer nodeLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Node);
                foreach (var item in m_srcNode.ConnectedSegments)
                {
                    retAction.Add(new AddPointConnectionOnNodeAction(m_dstNode, new SegmentAttachInfo(item)));
                    // Segments not found in the topologies are still attached to the destination
                    // node but keep their old node reference.
                    Segment sgt = m_design.Document.Topologies.FindItem<Segment>(item.SegmentId); //for effectivity
                    if (null != sgt)
                    {
                        retAction.Add(new UpdateNodeReferenceAction(sgt, m_srcNode.Id, m_dstNode.Id, item.Position));
                    }
                }


                // NullAssignment is passed as the assignment type for this deletion, and its
                // actions are appended after the loop.
                HarnessItemDeletion<Node, NullAssignment> connectionDeletion = new HarnessItemDeletion<Node, NullAssignment>(
                    m_design, nodeLayer,m_srcNode.Id);
                retAction.AddRange(connectionDeletion.ExecutionItems);
                return retAction;
            }
        }
    }
}
