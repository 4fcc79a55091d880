// Written from its callers because no file of the tree held it: SubProjectTreeController and
// MfgProjectTreeController (037) compare the selected tree level with these values; where the 073
// MfgProjectTreeController does the same it compares with 0 (project) and 2 (design).
namespace ProjectSystem.Controller
{
    /// <summary>
    /// Levels of the project tree: the project node at the root, designs two levels below it.
    /// </summary>
    public enum TreeIndex
    {
        ProjectIndex = 0,
        DesignIndex = 2,
    }
}
