// Written from its callers because no file of the tree held it: SymbolProjectTreeBuilder (037) gives
// the symbol tree's project, folder and design nodes these codes, as node level and image index.
// Its 073 twin writes the same codes as numbers: 0 for a project, 1 for a folder, 2 for a document.
namespace ProjectSystem
{
    /// <summary>
    /// Node codes (level and image index) of the symbol project tree.
    /// </summary>
    public enum CVImageIndex
    {
        Project = 0,
        Folder = 1,
        Design = 2,
    }
}
