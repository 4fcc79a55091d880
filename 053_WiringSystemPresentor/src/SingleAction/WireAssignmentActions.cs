/*
 * Create and delete actions for connectivity items and part assignments. Most of them wrap
 * ModelAction over the document's Connectivities or PartAssignments container, and each undo is
 * the opposite container call. DeletePartAssignmentAction has a second mode that removes and
 * re-adds an item directly in a dictionary keyed by the item's Id.
 */
using System.Collections.Generic;

using GuiLabs.Undo;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;
// using WiringSystem.Model.PlatedHoles; (no file declares this namespace)

namespace WiringSystem.Presentor.SingleAction
{
    public class CreateConnectivityModelAction : AbstractAction
    {
        private readonly ModelAction m_action;

        public CreateConnectivityModelAction(IHarnessDesign design, BaseItem connectivityItem)
        {
            // The Connectivities container is read from the design once, at construction.
            m_action = new ModelAction(design.Document.Connectivities, connectivityItem);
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

    public class CreatePartAssignmentAction : AbstractAction
    {
        private readonly ModelAction m_action;

        public CreatePartAssignmentAction(IHarnessDesign design, BaseItem assignment)
	    {
            // This targets PartAssignments, so undoing a creation removes the item from that same
            // container.
            m_action = new ModelAction( design.Document.PartAssignments, assignment );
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

    public class DeleteConnectivityModelAction : AbstractAction
    {
        private readonly ModelAction m_action;

        public DeleteConnectivityModelAction(IHarnessDesign design, BaseItem connectivityItem)
        {
            m_action = new ModelAction( design.Document.Connectivities, connectivityItem );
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

    public class DeletePartAssignmentAction : AbstractAction
    {
        /// <summary>
        /// Which constructor ran decides which fields are set. The design constructor sets only
        /// m_action, and the dictionary constructor sets only m_container and m_partAssignmentItem.
        /// </summary>
        private readonly ModelAction m_action;
        
        private readonly IDictionary<string, BaseItem> m_container;
        private readonly BaseItem m_partAssignmentItem;

        public DeletePartAssignmentAction(IHarnessDesign design, BaseItem assignment)
        {
            m_action = new ModelAction( design.Document.PartAssignments, assignment );
        }

        public DeletePartAssignmentAction(IDictionary<string, BaseItem> container, BaseItem partAssignmentItem)
        {
            m_container = container;
            m_partAssignmentItem = partAssignmentItem;
        }

        protected override void ExecuteCore()
        {
            // A null m_action marks dictionary mode.
            if (m_action != null)
            {
                m_action.Delete();
            }
            else
            {
                // Removes by the item's Id key. IDictionary.Remove returns false without throwing
                // when the key is absent.
                m_container.Remove( m_partAssignmentItem.Id );
            }
        }

        protected override void UnExecuteCore()
        {
            if (m_action != null)
            {
                m_action.Create();
            }
            else
            {
                // IDictionary.Add throws ArgumentException if an entry with this Id already
                // exists, for example if the item was added back by other code before undo.
                m_container.Add( m_partAssignmentItem.Id, m_partAssignmentItem );
            }
        }
    }
}
