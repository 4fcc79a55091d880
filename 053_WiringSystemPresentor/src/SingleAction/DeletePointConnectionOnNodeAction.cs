/*
 * An undoable removal of one segment attachment entry from a node's ConnectedSegments, with undo
 * adding the same entry back. The entry is either passed in directly or looked up once by segment
 * id when the action is built. If no entry is found, both execute and undo do nothing.
 */
using System;
using System.Collections.Generic;

using GuiLabs.Undo;
using WiringSystem.Model.Topology;

namespace WiringSystem.Presentor.SingleAction
{
    public class DeletePointConnectionOnNodeAction : AbstractAction
    {
        private readonly Node m_node;
        private readonly SegmentAttachInfo m_attachInfo;
        
        public DeletePointConnectionOnNodeAction(Node node, SegmentAttachInfo sai)
        {
            m_node = node;
            m_attachInfo = sai;
        }

        public DeletePointConnectionOnNodeAction(Node node, string segmentId)
        {
            m_node = node;
            // The lookup runs only once, at construction. The entry removed later is whichever one
            // matched at that moment, even if the node's list has changed since.
            m_attachInfo = FindSegmentAttachInfo(node, segmentId);
        }

        protected override void ExecuteCore()
        {
            // A null entry, from a failed lookup or from the first constructor, turns the action
            // into a no-op.
            if (m_attachInfo != null)
            {
                m_node.ConnectedSegments.Remove( m_attachInfo );
            }
        }

        protected override void UnExecuteCore()
        {
            if (m_attachInfo != null)
            {
                m_node.ConnectedSegments.Add( m_attachInfo );
            }
        }

        /// <summary>
        /// Scans the node's attachments in order and returns the first entry whose SegmentId equals
        /// segmentId, or null when none matches.
        /// </summary>
        protected SegmentAttachInfo FindSegmentAttachInfo( Node node, string segmentId )
        {
            foreach (SegmentAttachInfo sai in node.ConnectedSegments)
            {
                if (sai.SegmentId.Equals( segmentId )) return sai;
            }

            return null;
        }
    }
}
