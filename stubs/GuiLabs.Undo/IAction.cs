// Stand-in for GuiLabs.Undo (not the real library): the IAction interface, written from the calls this project makes.
namespace GuiLabs.Undo
{
    /// <summary>An undoable operation: Execute applies it, UnExecute reverts it.</summary>
    public interface IAction
    {
        void Execute();

        void UnExecute();
    }
}
