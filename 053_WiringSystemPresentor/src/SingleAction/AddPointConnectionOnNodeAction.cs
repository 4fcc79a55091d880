/*
 * Undoable action that adds a segment attach record to a node's ConnectedSegments, unless the node
 * already holds a record with the same SegmentId. In that case execute changes nothing, and undo
 * skips the removal, so a connection that existed beforehand is left in place.
 */
using System.Collections.Generic;

using WiringSystem.Model.Topology;

namespace WiringSystem.Presentor.SingleAction
{
    public class AddPointConnectionOnNodeAction : GuiLabs.Undo.AbstractAction
    {
        readonly Node m_node;
        readonly SegmentAttachInfo m_attachInfo;

        bool m_existAttachInfo;

        public AddPointConnectionOnNodeAction(Node node, SegmentAttachInfo sai)
        {
            m_node = node;
            m_attachInfo = sai;

            m_existAttachInfo = false;
        }


        protected override void ExecuteCore()
        {
            foreach (var attachInfo in m_node.ConnectedSegments)
            {
                if (attachInfo.SegmentId == m_attachInfo.SegmentId)
                {
                    m_existAttachInfo = true;

                    return;
                }
            }

            m_node.ConnectedSegments.Add(m_attachInfo);
        }

        protected override void UnExecuteCore()
        {
            if (m_existAttachInfo)
                return;

            m_node.ConnectedSegments.Remove(m_attachInfo);
        }
    }
}
