// Written from its callers (010 ExpDefaultFigures.cs, ExpFillEllipse.cs) because no file of the tree
// held it. The numbers are the bytes GeomFileImporter reads back (see Sigs).
namespace CircuitDesignPresentor.IO
{
    /// <summary>
    /// Markers around the default figure list of a geometry blob, and the filled ellipse tag.
    /// </summary>
    public enum GeomFileStatus : byte
    {
        FILLED_ELLIPSE = 21,
        /// <summary>The default figures follow.</summary>
        BLOCK_BEGIN = 36,
        /// <summary>Ends the default figures.</summary>
        BLOCK_END = 151,
    }
}
