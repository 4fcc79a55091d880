/*
 * An undoable removal of several segment attachment entries from one node, with undo adding them
 * all back. Segment ids are resolved to entries when the action is built. Ids with no matching
 * entry on the node are dropped from the batch and never cause an error.
 */
using System;
using System.Collections.Generic;

using GuiLabs.Undo;
using WiringSystem.Model.Topology;

namespace WiringSystem.Presentor.SingleAction
{
    public class DeletePointConnectionsOnNodeAction : AbstractAction
    {
        private readonly Node m_node;
        private readonly List<SegmentAttachInfo> m_attachInfos;
        
        public DeletePointConnectionsOnNodeAction(Node node, IEnumerable<string> segmentIds)
        {
            m_node = node;
            m_attachInfos = GetSegmentAttachInfos( node, segmentIds );
        }

        public DeletePointConnectionsOnNodeAction(Node node, List<SegmentAttachInfo> attachInfos)
        {
            m_node = node;
            // The caller's list is stored by reference, not copied. Any change the caller makes to
            // it after construction changes what execute removes and what undo re-adds.
            m_attachInfos = attachInfos;
        }

        protected override void ExecuteCore()
        {
            // Entries are removed in list order, and undo re-adds them in the same order.
            foreach (SegmentAttachInfo att in m_attachInfos)
            {
                m_node.ConnectedSegments.Remove( att );
            }
        }

        protected override void UnExecuteCore()
        {
            foreach (SegmentAttachInfo att in m_attachInfos)
            {
                m_node.ConnectedSegments.Add( att );
            }
        }

        /// <summary>
        /// Builds the batch from ids. For example, ids "a", "b" and "x" on a node that has
        /// attachments for only "a" and "b" give a list of two entries. An empty id sequence gives
        /// an empty list, which makes the action a no-op.
        /// </summary>
        protected List<SegmentAttachInfo> GetSegmentAttachInfos(Node node, IEnumerable<string> segmentIds)
        {
            List<SegmentAttachInfo> infos = new List<SegmentAttachInfo>();

            foreach(string segId in segmentIds)
            {
                SegmentAttachInfo sai = FindSegmentAttachInfo( node, segId );
                if (sai != null) infos.Add( sai );
            }

            return infos;
        }

        /// <summary>
        /// A linear scan that returns the first attachment whose SegmentId equals segmentId, or
        /// null when there is none.
        /// </summary>
        protected SegmentAttachInfo FindSegmentAttachInfo(Node node, string segmentId)
        {
            foreach (SegmentAttachInfo sai in node.ConnectedSegments)
            {
                if (sai.SegmentId.Equals( segmentId )) return sai;
            }

            return null;
        }
    }
}
