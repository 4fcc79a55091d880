/*
 * Base for composite actions: a subclass supplies an ordered sequence of undoable actions. Execute
 * records all of them inside one transaction on the design's action manager, so they are undone as
 * a unit.
 */
using System.Collections.Generic;
using GuiLabs.Undo;

namespace WiringSystem.Presentor.CompositeAction
{
    public abstract class CompositeAction
    {
        /// <summary>
        /// Compose of a list of Actions, there do not have recursive situation.
        /// </summary>
        protected IHarnessDesign m_design;

        protected CompositeAction(IHarnessDesign design)
        {
            m_design = design;
        }

        protected CompositeAction()
            : this(null)
        {
        }

        public abstract IEnumerable<AbstractAction> ExecutionItems
        {
            get;
        }

        public virtual void Execute()
        {
            // The transaction is closed when the using block disposes it, after every item has
            // been recorded.
            using (var t = GuiLabs.Undo.Transaction.Create(m_design.ActionManager))
            {
                AddRecordActions(ExecutionItems);
            }
        }

        /// <summary>
        /// Records a caller-supplied sequence instead of ExecutionItems, under the same
        /// single-transaction grouping.
        /// </summary>
        public void Execute(IEnumerable<AbstractAction> items)
        {
            using (var t = GuiLabs.Undo.Transaction.Create(m_design.ActionManager))
            {
               AddRecordActions(items);
            }
        }
        
        protected void AddRecordActions(IEnumerable<AbstractAction> items)
        {
            ActionManager am = m_design.ActionManager;
            foreach (AbstractAction action in items)
            {
                am.RecordAction(action);
            }
        }
    }
}
