// Written from its callers (010 ExpText.cs, ExpImage.cs) because no file of the tree held it.
// The numbers are the figure codes GeomFileImporter maps to its text and image readers (see Sigs).
namespace CircuitDesignPresentor.IO
{
    /// <summary>
    /// Record tags of the text and image figures in a geometry blob.
    /// </summary>
    public enum MemMapEntry : byte
    {
        /// <summary>A plain text figure (ExpText).</summary>
        CircuitText = 6,
        /// <summary>A text with a filled background (ExpBackFillText).</summary>
        FreeText = 7,
        CircuitImage = 8,
        /// <summary>A text aligned in its box, as used for comments (ExpAlignBoxText).</summary>
        CircuitTextComment = 19,
    }
}
