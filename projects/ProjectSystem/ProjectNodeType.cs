// Written from its callers because no file of the tree held it: 073 Util/EditUtil.CanDeleteTreeNode
// switches on the level of the selected project tree node; the 037 copy of the same method names
// the levels as numbers (0 a project node, 2 a diagram node).
namespace ProjectSystem
{
    /// <summary>
    /// Levels of the project tree whose nodes can be deleted.
    /// </summary>
    public enum ProjectNodeType
    {
        PROJECT = 0,
        DIAGRAM = 2,
    }
}
