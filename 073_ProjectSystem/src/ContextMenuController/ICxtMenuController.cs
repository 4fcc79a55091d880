/*
 * Declares one action, Do, which takes a point and the control that owns the menu.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ProjectSystem.ContextMenuController
{
    public interface ICxtMenuController
    {
        void Do(Point location, Control ownerControl);
    }
}
