/*
 * Groups several composite actions into one, so the inherited Execute records all of their actions
 * together in a single transaction.
 */
using System.Collections.Generic;

namespace WiringSystem.Presentor.CompositeAction
{
    public class CollectedCompositeAction : CompositeAction
    {
        /// <summary>
        /// Children are kept in insertion order. Both constructors make a fresh list, so later
        /// additions do not change a caller's collection.
        /// </summary>
        private List<CompositeAction> m_compositeActions;

        public CollectedCompositeAction(IHarnessDesign design)
            :base(design)
        {
            m_compositeActions = new List<CompositeAction>();
        }

        public CollectedCompositeAction(IHarnessDesign design, IEnumerable<CompositeAction> compositeActions)
            :base(design)
        {
            m_compositeActions = new List<CompositeAction>(compositeActions);
        }

        public override IEnumerable<GuiLabs.Undo.AbstractAction> ExecutionItems
        {
            get
            {
                List<GuiLabs.Undo.AbstractAction> actions = new List<GuiLabs.Undo.AbstractAction>();
                // Each child's ExecutionItems getter is read once here and its actions are
                // appended in child order, giving one flat list.
                foreach (CompositeAction ca in m_compositeActions)
                {
                    actions.AddRange(ca.ExecutionItems);
                }
                return actions;
            }
        }

        public void AddCompositeAction(CompositeAction ca)
        {
            m_compositeActions.Add(ca);
        }

        public void AddCompositeActions(IEnumerable<CompositeAction> actions)
        {
            m_compositeActions.AddRange(actions);
        }

        public int NumberOfCompositeActions
        {
            get
            {
                return m_compositeActions.Count;
            }
        }
    }
}
