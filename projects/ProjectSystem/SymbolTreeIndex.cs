// Written from its callers because no file of the tree held it: SymbolProjectTreeController (037)
// picks the context menu and the double-click action by the level of the symbol project tree node.
// Its 073 twin does the same with level 0 for the project menu, levels 1 and 2 for the design menu,
// and SymbolProjTreeNodeLevel.DiagramLevel (2) for the nodes that open a diagram.
namespace ProjectSystem
{
    /// <summary>
    /// Levels of the symbol project tree as the 037 symbol tree controller names them.
    /// </summary>
    public enum SymbolTreeIndex
    {
        ProjectIndex = 0,
        DesignIndex = 1,
        PartIndex = SymbolProjTreeNodeLevel.DiagramLevel,
    }
}
