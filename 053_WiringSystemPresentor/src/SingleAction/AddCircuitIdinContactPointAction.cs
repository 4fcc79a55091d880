/*
 * Undoable action that appends a circuit reference id to a contact point's CircuitReferencesID
 * collection, so that the collection never holds the id twice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WiringSystem.Model.Connectivity;

namespace WiringSystem.Presentor.SingleAction
{
    public class AddCircuitIdinContactPointAction : GuiLabs.Undo.AbstractAction
    {
        readonly ContactPoint m_contactPoint;
        readonly string m_circuitRefId;
        bool m_added;

        public AddCircuitIdinContactPointAction(ContactPoint contactpoint, string circuitRefId)
        {
            m_contactPoint = contactpoint;
            m_circuitRefId = circuitRefId;
        }

        /// <summary>
        /// Adds the id only if it is absent. Undo removes it only when this action added it.
        /// </summary>
        protected override void ExecuteCore()
        {
            // Reset on every execute so a redo checks the collection again; after this block,
            // m_added is true only if this run inserted the id.
            m_added = false;
            if (!m_contactPoint.CircuitReferencesID.Contains(m_circuitRefId))
            {
                m_contactPoint.CircuitReferencesID.Add(m_circuitRefId);
                m_added = true;
            }
        }

        protected override void UnExecuteCore()
        {
            if (m_added)
                m_contactPoint.CircuitReferencesID.Remove(m_circuitRefId);
        }

    }
}
