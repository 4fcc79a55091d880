/*
 * Two undoable reference changes. One points one end of a segment at a different node id, with the
 * end chosen by Position. The other changes a one-to-one relation's parent id. Each action stores
 * the old and the new value from its caller and writes one or the other.
 */
using System;

using WiringSystem.Model.Topology;
using GuiLabs.Undo;
using Lemonade;
using Lemonade.Core;
using WiringSystem.Model;

namespace WiringSystem.Presentor.SingleAction
{
    public class UpdateNodeReferenceAction : AbstractAction
    {
        private Segment m_segment;
        private string m_oldNodeId;
        private string m_newNodeId;
        private Position m_position;

        public UpdateNodeReferenceAction(Segment segment, string oldNodeId, string nodeId, Position position)
        {
            m_segment = segment;
            m_oldNodeId = oldNodeId;
            m_newNodeId = nodeId;
            m_position = position;
        }

        protected override void ExecuteCore()
        {
            // Any Position other than Start is treated as the end. For example, Position.Start
            // updates StartNodeId and every other value updates EndNodeId.
            if (m_position.Equals( Position.Start ))
            {
                m_segment.StartNodeId = m_newNodeId;
            }
            else
            {
                m_segment.EndNodeId = m_newNodeId;
            }
        }

        protected override void UnExecuteCore()
        {
            // Undo writes back the old id supplied by the caller, not one read from the segment.
            // The caller must therefore pass the id that is current before execute.
            if (m_position.Equals( Position.Start ))
            {
                m_segment.StartNodeId = m_oldNodeId;
            }
            else
            {
                m_segment.EndNodeId = m_oldNodeId;
            }
        }
    }

    public class UpdateOORParentIdChangeAction : AbstractAction
    {
        private IOneToOneRelation m_oor;
        private string m_fromNodeId;
        private string m_toNodeId;

        public UpdateOORParentIdChangeAction(IOneToOneRelation oor, string fromNodeId, string toNodeId)
        {
            m_oor = oor;
            m_fromNodeId = fromNodeId;
            m_toNodeId = toNodeId;
        }

        protected override void ExecuteCore()
        {
            m_oor.ParentRelationId = m_toNodeId;
        }

        protected override void UnExecuteCore()
        {
            // Restores fromNodeId as given by the caller, which should be the parent id in place
            // before execute.
            m_oor.ParentRelationId = m_fromNodeId;
        }
    }
}
