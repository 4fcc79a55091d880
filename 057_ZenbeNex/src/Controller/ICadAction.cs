/*
 * Declares an action with no inputs that a caller runs through Do.
 */
using System.Windows.Forms;
using ZenbeNex.View;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

namespace ZenbeNex.Controller
{
    public interface ICadAction
    {
        void Do();
    }
}
