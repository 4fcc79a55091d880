// Stand-in for GuiLabs.Undo (not the real library): AbstractAction, the base of the project's undoable actions, written from the calls this project makes.
namespace GuiLabs.Undo
{
    /// <summary>
    /// Base class of an undoable action. Subclasses put the work in ExecuteCore and its
    /// reversal in UnExecuteCore; Execute and UnExecute run them.
    /// </summary>
    public abstract class AbstractAction : IAction
    {
        /// <summary>Free text naming the action (set by several subclasses for diagnostics).</summary>
        public string Name { get; set; }

        public void Execute()
        {
            ExecuteCore();
        }

        public void UnExecute()
        {
            UnExecuteCore();
        }

        protected abstract void ExecuteCore();

        protected abstract void UnExecuteCore();

        public override string ToString()
        {
            return string.IsNullOrEmpty(Name) ? GetType().Name : Name;
        }
    }
}
