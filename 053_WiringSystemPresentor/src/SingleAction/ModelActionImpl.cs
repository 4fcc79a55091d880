/*
 * Four undoable actions. Two create or delete a topology item in the document's topology container
 * through ModelAction, and each one's execute is the other's undo. A third removes a circuit
 * reference id from a contact point. The fourth removes a fixing assignment from a topology item
 * and restores the saved assignment object on undo.
 */
using System;
using System.Collections.Generic;

using GuiLabs.Undo;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;

namespace WiringSystem.Presentor.SingleAction
{
    public class CreateTopologyModelAction : AbstractAction
    {
        private readonly ModelAction m_action;

        public CreateTopologyModelAction(IHarnessDesign design, BaseItem assignment)
        {
            // The container is taken from the design once, at construction.
            m_action = new ModelAction( design.Document.Topologies, assignment );
        }

        protected override void ExecuteCore()
        {
            m_action.Create();
        }

        protected override void UnExecuteCore()
        {
            m_action.Delete();
        }
    }

    public class DeleteTopologyModelAction : AbstractAction
    {
        private readonly ModelAction m_action;

        public DeleteTopologyModelAction(IHarnessDesign design, BaseItem assignment)
        {
            m_action = new ModelAction( design.Document.Topologies, assignment );
        }

        protected override void ExecuteCore()
        {
            m_action.Delete();
        }

        protected override void UnExecuteCore()
        {
            m_action.Create();
        }
    }

    public class RemoveCircuitIdInContactPointAction : AbstractAction
    {
        private readonly ContactPoint m_contactPoint;
        private readonly string m_circuitRefId;

        public RemoveCircuitIdInContactPointAction(ContactPoint contactpoint,string circuitRefId)
        {
            m_contactPoint = contactpoint;
            m_circuitRefId = circuitRefId;
        }

        protected override void ExecuteCore()
        {
            m_contactPoint.CircuitReferencesID.Remove(m_circuitRefId);
        }

        protected override void UnExecuteCore()
        {
            // The Contains check keeps undo from adding a second copy of the id when it is already
            // present, for example if it was re-added elsewhere before undo ran.
            if(!m_contactPoint.CircuitReferencesID.Contains(m_circuitRefId))
                m_contactPoint.CircuitReferencesID.Add(m_circuitRefId);
        }
    }
    public class RemoveFixingOnTopologyAction : AbstractAction
    {
        private readonly TopologyItem m_item;
        private readonly AssignmentInfo m_attach;
        private readonly string m_fixingItemId;

        public RemoveFixingOnTopologyAction(TopologyItem item, string fixingItemId)
        {
            m_item = item;
            m_fixingItemId = fixingItemId;
            // The assignment is looked up here, before execute removes it by id, so that undo has
            // the original object to add back.
            m_attach = item.FindAssignment(fixingItemId);
        }

        protected override void ExecuteCore()
        {
            m_item.RemoveAssignment(m_fixingItemId);
        }

        protected override void UnExecuteCore()
        {
            m_item.AddAssignment(m_attach);
        }
    }
}
