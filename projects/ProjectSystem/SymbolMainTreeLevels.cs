// Written from its callers because no file of the tree held them: the symbol editor (PnlNewSymbol)
// reads and writes the nodes of the symbol tree by these levels and images. NewSymbolDiagramCreator
// (037) writes the same nodes as numbers: a symbol document at level 2 with image 2, a part library
// entry under it at level 4 with image 9; the categories stand at level 0.
namespace ProjectSystem
{
    /// <summary>Levels of the symbol tree's nodes.</summary>
    public enum MainTreeLevel
    {
        Root = 0,
        SymbolDocument = 2,
        LibraryDocument = 4,
    }

    /// <summary>Levels of the symbol tree's nodes, as the editor's open and preview handlers name them.</summary>
    public enum EditMainTreeLevel
    {
        Root = MainTreeLevel.Root,
        Symbol = MainTreeLevel.SymbolDocument,
        SymbolPart = MainTreeLevel.LibraryDocument,
    }

    /// <summary>Image indexes of the symbol tree's nodes.</summary>
    public enum MainTreeImageIndex
    {
        SymbolDocumentFolder = 2,
        SymbolPartItem = 9,
    }
}
