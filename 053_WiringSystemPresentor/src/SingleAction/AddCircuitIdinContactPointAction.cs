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

        public AddCircuitIdinContactPointAction(ContactPoint contactpoint, string circuitRefId)
        {
            m_contactPoint = contactpoint;
            m_circuitRefId = circuitRefId;
        }

        /// <summary>
        /// Adds the id only if it is absent. Undo still removes it unconditionally, even when it
        /// was already there before this action ran.
        /// </summary>
        protected override void ExecuteCore()
        {
            if (!m_contactPoint.CircuitReferencesID.Contains(m_circuitRefId))
                m_contactPoint.CircuitReferencesID.Add(m_circuitRefId);
        }

        protected override void UnExecuteCore()
        {
            m_contactPoint.CircuitReferencesID.Remove(m_circuitRefId);
        }

    }
}
