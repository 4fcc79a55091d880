/*
 * Undoably adds one schematic usage item to a Usage's SchemUsageItems; undo removes that same
 * item.
 */
using System;
using CircuitDesignPackage.Manager;
using GuiLabs.Undo;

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
            // Undo relies on Remove finding the exact instance that was added.
            m_usage.SchemUsageItems.Remove(m_item);
        }
    }
}
