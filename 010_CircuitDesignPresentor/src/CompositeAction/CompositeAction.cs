using System;
using System.Collections.Generic;

using GuiLabs.Undo;
using CircuitDesignPackage.Document;


namespace CircuitDesignPresentor.CompositeAction
{
#if DUPLICATE_COPY // CompositeAction builds from 051_CircuitDesignPresentor/src/CompositeAction/CompositeAction.cs
    public abstract class CompositeAction
    {
        protected ICircuitDesign _design;
        protected List<string> _updateDesigns;

        public abstract IEnumerable<AbstractAction> ExecutionItems { get; }

        protected CompositeAction(ICircuitDesign design)
        {
            _design = design;
        }

        protected CompositeAction()
            : this(null)
        {
        }

        /// <summary>
        /// Tree lists stop redrawing and node caches are built before the actions run, and are
        /// released in reverse order afterwards, so a bulk edit refreshes the trees once. The share
        /// tree is handled only in TD.
        /// </summary>
        public virtual void Execute()
        {
            string module = AccessConfigService.AccessConfiguration.ActiveModule;


            TriggerTreeListUnboundLoad(_design.ObjectTree, true);
            TriggerNodeCache(_design.ObjectTree, true);

            if (module.Equals(CommPackage.Apps.TD.ToString()))
            {
                TriggerTreeListUnboundLoad(_design.Project.ShareTree, true);
                TriggerNodeCache(_design.Project.ShareTree, true);
            }
                
            // All execution items are recorded inside one transaction, so one undo reverts the
            // whole batch.
            try
            {
                using (Transaction.Create(_design.ActionManager))
                {
                    AddRecordActions(ExecutionItems);
                }
            }
            finally
            {
                // In a finally block: if recording throws, the trees still leave unbound-load and
                // caching mode.
                TriggerNodeCache(_design.ObjectTree, false);
                TriggerTreeListUnboundLoad(_design.ObjectTree, false);

                if (module.Equals(CommPackage.Apps.TD.ToString()))
                {
                    TriggerNodeCache(_design.Project.ShareTree, false);
                    TriggerTreeListUnboundLoad(_design.Project.ShareTree, false);
                }
            }
        }

        protected void AddRecordActions(IEnumerable<AbstractAction> items)
        {
            ActionManager mgr = _design.ActionManager;

            foreach (AbstractAction item in items)
            {
                mgr.RecordAction(item);
            }
        }

        void TriggerTreeListUnboundLoad(IObjectTree ot, bool on)
        {
            if (ot == null)
                return;

            DevExpress.XtraTreeList.TreeList tl = ot.TreeGui as DevExpress.XtraTreeList.TreeList;

            if (tl == null)
                return;

            // Begin and End calls must pair up; Execute issues both for each tree it touched.
            if (on)
                tl.BeginUnboundLoad();
            else
                tl.EndUnboundLoad();
        }

        void TriggerNodeCache(IObjectTree ot, bool on)
        {
            if (ot == null)
                return;

            INodeCacheTree nct = ot as INodeCacheTree;

            if (nct == null)
                return;

            // Add and remove caching follow the same flag; the cache is built only when switching
            // on.
            nct.OnAddNodeCache = on;

            if(on)
                nct.BuildNodeCache();

            nct.OnRmvNodeCache = on;
        }
    }
#endif

    /// <summary>
    /// Flattens several composite actions into one item list so they share a single transaction and
    /// one undo step.
    /// </summary>
    public class CollectedCompositeAction : CompositeAction
    {
        private List<CompositeAction> m_compositeActions;

        public CollectedCompositeAction(ICircuitDesign design)
            : base (design)
        {
            m_compositeActions = new List<CompositeAction>();
        }

        public CollectedCompositeAction(ICircuitDesign design, IEnumerable<CompositeAction> compositeActions)
            : base (design)
        {
            m_compositeActions = new List<CompositeAction>(compositeActions);
        }

        public override IEnumerable<AbstractAction> ExecutionItems 
        { 
            get 
            {
                // A new list on every read; child items are gathered in the order the children
                // were added.
                List<AbstractAction> actions = new List<AbstractAction>();

                foreach (CompositeAction compositeAction in m_compositeActions)
                {
                    actions.AddRange(compositeAction.ExecutionItems);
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
