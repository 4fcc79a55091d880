// Written from its callers because no file of the tree held it: the symbol drawing report
// (SymbolDrawing) and its default-symbol builder (CreateDefaultSymbol) compare a terminal's library
// SubType text with these names through ToString(), so the names are what counts.
namespace CircuitDesignPackage.Data
{
    /// <summary>
    /// Kinds of terminal a library record names in its SubType.
    /// </summary>
    public enum TerminalType
    {
        _5P,
        Screw,
        Hole,
        TERM
    }
}
