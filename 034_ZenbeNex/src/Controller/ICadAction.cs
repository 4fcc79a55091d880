/*
 * Command contract with no arguments; an implementer performs its whole action in Do.
 */
using GuiLabs.Undo;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;



namespace ZenbeNex.Controller
{
    public interface ICadAction
    {
        void Do();
    }
}
