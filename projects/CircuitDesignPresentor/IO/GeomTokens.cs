// Written from its callers (010 ExpBlock.cs, ExpFillRect.cs) because no file of the tree held it.
// The numbers are the bytes GeomFileImporter reads back for each token (see Sigs).
namespace CircuitDesignPresentor.IO
{
    /// <summary>
    /// Tokens that open and close block figures, and the filled rectangle tag.
    /// </summary>
    public enum GeomTokens : byte
    {
        BlockFigure = 12,
        PlugFigure = 18,
        FillRectFigure = 20,
        /// <summary>Ends the children of a BlockFigure.</summary>
        CloseBlockToken = 152,
        /// <summary>Ends the children of a PlugFigure.</summary>
        ClosePlugToken = 153,
    }
}
