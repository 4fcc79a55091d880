/*
 * Single-method callback that runs an action for one mouse event.
 */
using System.Windows.Forms;



namespace ZenbeNex.Controller
{
    public interface IMouseAction
    {
        void Do(MouseEventArgs e);
    }
}
