/*
 * Undoable action that links a cavity assignment to a slot from both sides: the cavity records the
 * slot's Id as its parent, and the slot's CavityAssignments gains the cavity's Id. Undo sets the
 * parent to an empty string rather than to any earlier parent, and removes the Id.
 */
using System;
using System.Collections.Generic;

using WiringSystem.Model.Connectivity;

namespace WiringSystem.Presentor.SingleAction
{
    public class AddCavityOnSlotAction : GuiLabs.Undo.AbstractAction
    {
        readonly CavityAssignment m_cavityAssignment;
        readonly SlotAssignment m_slot;


        public AddCavityOnSlotAction(CavityAssignment cavityAssignment, SlotAssignment slot)
        {
            m_cavityAssignment = cavityAssignment;
            m_slot = slot;
        }


        protected override void ExecuteCore()
        {
            m_cavityAssignment.ParentSlotAssignment = m_slot.Id;

            m_slot.CavityAssignments.Add(m_cavityAssignment.Id);
        }

        protected override void UnExecuteCore()
        {
            m_cavityAssignment.ParentSlotAssignment = String.Empty;

            m_slot.CavityAssignments.Remove(m_cavityAssignment.Id);
        }
    }
}
