/*
 * Undoable action that stores an AssignmentInfo in a PartAssignment's AssociatedPartAssignments
 * dictionary under the info's Id, and removes that key again on undo. Both targets are readonly
 * fields set at construction, so execute and undo always work on the same dictionary and the same
 * key.
 */
using System.Collections.Generic;

using WiringSystem.Model.PartAssignments;

using Lemonade;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using ZenbeNex.Kernel;
using ZenbeNex.Util;

namespace WiringSystem.Presentor.SingleAction
{
    public class AddAssociatePartAction : GuiLabs.Undo.AbstractAction
    {
        readonly PartAssignment m_partAssignment;
        readonly AssignmentInfo m_assignmentInfo;

        public AddAssociatePartAction(PartAssignment partAssignment, AssignmentInfo assignmentInfo)
        {
            m_partAssignment = partAssignment;
            m_assignmentInfo = assignmentInfo;
        }


        protected override void ExecuteCore()
        {
            DictionaryUtil.Add(m_partAssignment.AssociatedPartAssignments, m_assignmentInfo.Id, m_assignmentInfo);
        }

        protected override void UnExecuteCore()
        {
            DictionaryUtil.Remove(m_partAssignment.AssociatedPartAssignments,  m_assignmentInfo.Id);
        }
    }
}
