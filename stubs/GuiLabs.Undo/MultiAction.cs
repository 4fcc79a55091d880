// Stand-in for GuiLabs.Undo (not the real library): MultiAction, the list of actions one transaction records as a single undo step, written from the calls this project makes.
using System.Collections.Generic;

namespace GuiLabs.Undo
{
    /// <summary>
    /// Several actions forming one undo step. It is a List&lt;IAction&gt;: the project casts
    /// it to that type and enumerates it. Execute runs the items in order, UnExecute in
    /// reverse order.
    /// </summary>
    public class MultiAction : List<IAction>, IAction
    {
        public MultiAction()
        {
        }

        public MultiAction(IEnumerable<IAction> actions)
            : base(actions)
        {
        }

        public void Execute()
        {
            for (int i = 0; i < Count; i++)
                this[i].Execute();
        }

        public void UnExecute()
        {
            for (int i = Count - 1; i >= 0; i--)
                this[i].UnExecute();
        }
    }
}
