/*
 * Wraps an already built sequence of actions as one composite. The constructor copies the sequence
 * into its own list, so later changes to the source collection do not alter what ExecutionItems
 * returns.
 */
using System.Collections.Generic;
using ZenbeNex;
using GuiLabs.Undo;
using DevExpress.XtraTreeList;
using WiringSystem.Model.Topology;

namespace WiringSystem.Presentor.CompositeAction.DeleteAction
{
    public class SimpleCompositeAction : CompositeAction
    {
        private List<AbstractAction> m_actions;
        public SimpleCompositeAction(IEnumerable<AbstractAction> actions) {
            m_actions = new List<AbstractAction>(actions);
        }
        public override IEnumerable<AbstractAction> ExecutionItems {
            get {
                return m_actions;
            }
        }
    }
}
