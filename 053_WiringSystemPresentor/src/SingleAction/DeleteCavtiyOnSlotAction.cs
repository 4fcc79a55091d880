/*
 * An undoable action that detaches a cavity assignment from a slot. Execute clears the cavity's
 * parent slot reference and removes the cavity's id from the slot's CavityAssignments. Undo sets
 * both links back.
 */
using System.Collections.Generic;

using GuiLabs.Undo;
using WiringSystem.Model.Connectivity;

namespace WiringSystem.Presentor.SingleAction
{
    public class DeleteCavtiyOnSlotAction : AbstractAction
    {
        private readonly CavityAssignment m_cavityAssignment;
        private readonly SlotAssignment m_slot;

        public DeleteCavtiyOnSlotAction(CavityAssignment cavityAssignment, SlotAssignment slot)
        {
            m_cavityAssignment = cavityAssignment;
            m_slot = slot;
        }

        protected override void ExecuteCore()
        {
            m_cavityAssignment.ParentSlotAssignment = "";
            m_slot.CavityAssignments.Remove( m_cavityAssignment.Id );
        }

        protected override void UnExecuteCore()
        {
            // Undo restores the parent from m_slot.Id rather than from a saved earlier value, so
            // it puts the cavity back only on the slot given to the constructor.
            m_cavityAssignment.ParentSlotAssignment = m_slot.Id;
            m_slot.CavityAssignments.Add( m_cavityAssignment.Id );
        }
    }
}
