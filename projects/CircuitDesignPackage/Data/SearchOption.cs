// Written from its callers because no file of the tree held it: LibraryManager.SearchOpt (the
// search drop-down of the library screen) starts at Detail, and the library panel (ucNew) starts
// in Recent and compares SearchOpt.ToString() to re-lay its panels.
namespace CircuitDesignPackage.Data
{
    /// <summary>
    /// The search mode of the library screen.
    /// </summary>
    public enum SearchOption
    {
        Recent,
        Detail,
    }
}
