// Written from its caller because no file of the tree held it: what the library viewer (ucNew)
// does to the selected parts' bookmarks, adding them or removing them.
namespace CircuitDesignMain.Gui.Editor.Library.UC
{
    public enum Execution
    {
        Add,
        Remove
    }
}
