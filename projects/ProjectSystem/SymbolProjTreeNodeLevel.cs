// Written from its callers because no file of the tree held it: SymbolLibraryExporter and
// SymbolProjectTreeController (073) pick the diagram nodes of the symbol project tree by level;
// SymbolProjectTreeBuilder and SymbolXmlUploader (073) put those nodes at level 2 under the
// level-0 project node.
namespace ProjectSystem
{
    /// <summary>
    /// Levels of the symbol project tree that its callers look for.
    /// </summary>
    public enum SymbolProjTreeNodeLevel
    {
        DiagramLevel = 2,
    }
}
