// Written from its caller (010 Etc/SymbolFigureModifier.Do, which repairs the symbols of the symbol
// tree's nodes of this category) because no file of the tree holds it. The value is chosen for this
// build (README, "Values chosen"): 0, the category a symbol node carries when none is given.
namespace CircuitDesignPresentor.Etc
{
    public enum SymbolNodeCatg
    {
        SymbolNode = 0,
    }
}
