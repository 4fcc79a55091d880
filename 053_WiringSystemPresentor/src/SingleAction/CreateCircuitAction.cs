/*
 * Undoable action that connects a circuit to two contact points and records the link on both
 * sides. The circuit Id goes into each point's Circuits, and both point Ids go into the circuit's
 * ContactPoints. Undo removes the same four entries.
 */
using System.Collections.Generic;
using System.Linq;

using WiringSystem.Model.Connectivity;


namespace WiringSystem.Presentor.SingleAction
{
    public class CreateCircuitAction : GuiLabs.Undo.AbstractAction
    {
        readonly ContactPoint m_from;
        readonly ContactPoint m_to;
        readonly Circuit m_circuit;

        public CreateCircuitAction(ContactPoint from, ContactPoint to, Circuit circuit)
        {
            m_from = from;
            m_to = to;
            m_circuit = circuit;
        }

        protected override void ExecuteCore()
        {
            m_from.Circuits.Add(m_circuit.Id);
            m_to.Circuits.Add(m_circuit.Id);

            m_circuit.ContactPoints.Add(m_from.Id);
            m_circuit.ContactPoints.Add(m_to.Id);
        }

        protected override void UnExecuteCore()
        {
            m_from.Circuits.Remove(m_circuit.Id);
            m_to.Circuits.Remove(m_circuit.Id);

            m_circuit.ContactPoints.Remove(m_from.Id);
            m_circuit.ContactPoints.Remove(m_to.Id);
        }
    }
}
