/*
 * Carries the clipboard contents to a ClipboardChanged handler. The data object is set once in the
 * constructor and exposed as a read-only field.
 */
using System;
using System.Windows.Forms;

namespace CircuitDesignMain
{
    /// <summary>
    /// Represents events arguments, passed to a ClipboardChanged event handler.
    /// </summary>
    public class ClipboardChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The data that has been copied to the system clipboard.
        /// </summary>
        public readonly IDataObject DataObject;
        public ClipboardChangedEventArgs(IDataObject dataObject)
        {
            this.DataObject = dataObject;
        }
    }
}
