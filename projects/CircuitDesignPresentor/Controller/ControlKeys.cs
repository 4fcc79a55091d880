// Written from its caller (051 Controller/ConnectorController.cs) because no file of the tree held
// it. PinOwnerCollisionChecker.ContactConnectorEdge draws the contact wires only while Shift alone
// is held; the connector controller previews them under the same rule.
using System.Windows.Forms;

namespace CircuitDesignPresentor.Controller
{
    /// <summary>
    /// Modifier keys the controllers test while dragging.
    /// </summary>
    public static class ControlKeys
    {
        /// <summary>
        /// True while Shift and no other modifier key is held.
        /// </summary>
        public static bool IsShiftKeyPressed
        {
            get { return Control.ModifierKeys == Keys.Shift; }
        }
    }
}
