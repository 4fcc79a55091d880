using System;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Action
{
    //For leave empty action on action lsit. Do Nothing actually.
    public class NullAction : AbstractAction
    {
        /// <summary>
        /// Placeholder so an action list can hold an entry that does nothing on execute or undo.
        /// </summary>
        public NullAction()
            : base()
        {
        }

        protected override void ExecuteCore() { }

        protected override void UnExecuteCore() { }
    }
}
