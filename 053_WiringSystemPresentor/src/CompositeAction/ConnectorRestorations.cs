/*
 * Replaces one connector assignment with another as a single composite action: the original
 * assignment is deleted first, and then the copy is created.
 */
using System.Collections.Generic;
using GuiLabs.Undo;
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.SingleAction;

namespace WiringSystem.Presentor.CompositeAction
{
    public class ConnectorRestorations : CompositeAction
    {
        /// <summary>
        /// _orgConn is the assignment removed and _cpyConn the one put in its place; both are fixed
        /// at construction and reused on every read of ExecutionItems.
        /// </summary>
        private readonly ConnectorAssignment _orgConn;
        private readonly ConnectorAssignment _cpyConn;

        public ConnectorRestorations(IHarnessDesign design, ConnectorAssignment orgConnM, ConnectorAssignment cpyConnM)
            : base(design)
        {
            _orgConn = orgConnM;
            _cpyConn = cpyConnM;
        }

        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> actions = new List<AbstractAction>();
                actions.Add(new DeletePartAssignmentAction(m_design, _orgConn));
                actions.Add(new CreatePartAssignmentAction(m_design, _cpyConn));
                return actions;

            }
        }
    }
}
