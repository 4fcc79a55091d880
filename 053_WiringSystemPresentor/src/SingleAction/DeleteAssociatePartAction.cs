/*
 * Undoable counterpart of adding an associate part: execute removes the entry keyed by the
 * AssignmentInfo's Id from the PartAssignment's AssociatedPartAssignments. Undo inserts the
 * AssignmentInfo that was given to the constructor under that key, not whatever value had been
 * removed.
 */
using System.Collections.Generic;

using WiringSystem.Model.PartAssignments;

using Lemonade;

namespace WiringSystem.Presentor.SingleAction
{
    public class DeleteAssociatePartAction : GuiLabs.Undo.AbstractAction
    {
        readonly PartAssignment m_partAssignment;
        readonly AssignmentInfo m_assignmentInfo;

        public DeleteAssociatePartAction(PartAssignment partAssignment, AssignmentInfo assignmentInfo)
        {
            m_partAssignment = partAssignment;
            m_assignmentInfo = assignmentInfo;
        }

        protected override void ExecuteCore()
        {
            DictionaryUtil.Remove(m_partAssignment.AssociatedPartAssignments, m_assignmentInfo.Id);
        }

        protected override void UnExecuteCore()
        {
            DictionaryUtil.Add(m_partAssignment.AssociatedPartAssignments, m_assignmentInfo.Id, m_assignmentInfo);
        }
    }
}
