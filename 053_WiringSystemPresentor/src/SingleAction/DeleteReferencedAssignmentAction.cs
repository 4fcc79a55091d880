/*
 * An undoable removal of one reference id from a connector assignment's
 * ReferencedConnectorAssignments, done through ListUtil, with undo adding the id back. The
 * connector assignment and the id are fixed at construction.
 */
using System.Collections.Generic;

using GuiLabs.Undo;
using Lemonade;
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;

namespace WiringSystem.Presentor.SingleAction
{
    public class DeleteReferencedAssignmentAction : AbstractAction
    {
        private readonly ConnectorAssignment m_connectorAssignment;
        private readonly string m_referenceId;

        public DeleteReferencedAssignmentAction(ConnectorAssignment connectorAssignment, string referenceId)
        {
            m_connectorAssignment = connectorAssignment;
            m_referenceId = referenceId;
        }

        protected override void ExecuteCore()
        {
            // A null connector assignment makes both execute and undo do nothing. The id itself is
            // passed to ListUtil without any check.
            if (m_connectorAssignment != null)
                ListUtil.Remove( m_connectorAssignment.ReferencedConnectorAssignments, m_referenceId );
        }

        protected override void UnExecuteCore()
        {
            if (m_connectorAssignment != null)
                ListUtil.Add( m_connectorAssignment.ReferencedConnectorAssignments, m_referenceId );
        }
    }
}
