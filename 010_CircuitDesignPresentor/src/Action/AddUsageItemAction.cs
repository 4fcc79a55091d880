/*
 * Undoable action that puts a SchemUsageItem into a Usage's item list on execute and takes the
 * same item out again on undo.
 */
using GuiLabs.Undo;
using System;
using System.Collections.Generic;
using CircuitDesignPackage.Manager;

namespace CircuitDesignPresentor.Action
{
    public class AddUsageItemAction : AbstractAction
    {
        private Usage m_usage;
        private SchemUsageItem m_item;
        public AddUsageItemAction(Usage usage, SchemUsageItem item)
        {
            m_usage = usage;
            m_item = item;
        }


        protected override void ExecuteCore()
        {
            m_usage.SchemUsageItems.Add(m_item);
        }

        protected override void UnExecuteCore()
        {
            // Undo removes the very item object that execute added.
            m_usage.SchemUsageItems.Remove(m_item);
        }
    }
}
