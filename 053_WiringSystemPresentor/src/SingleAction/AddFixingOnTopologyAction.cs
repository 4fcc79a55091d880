/*
 * Undoable action that attaches an AssignmentInfo to a topology item through the item's own
 * AddAssignment, and on undo detaches it by the info's Id through RemoveAssignment.
 */
using GuiLabs.Undo;

using WiringSystem.Model.Topology;
using WiringSystem.Model.PartAssignments;


namespace WiringSystem.Presentor.SingleAction
{
    public class AddFixingOnTopologyAction : AbstractAction
    {
        readonly TopologyItem m_item;
        readonly AssignmentInfo m_attach;

        public AddFixingOnTopologyAction(TopologyItem item, AssignmentInfo ai)
        {
            m_item = item;
            m_attach = ai;
        }


        protected override void ExecuteCore()
        {
            m_item.AddAssignment(m_attach);
        }

        protected override void UnExecuteCore()
        {
            m_item.RemoveAssignment(m_attach.Id);
        }
    }
}
