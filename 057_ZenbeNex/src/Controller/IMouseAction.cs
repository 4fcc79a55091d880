/*
 * Declares an action run with the mouse event that triggers it.
 */
using System.Windows.Forms;

namespace ZenbeNex.Controller
{
    public interface IMouseAction
    {
        void Do(MouseEventArgs e);
    }
}
