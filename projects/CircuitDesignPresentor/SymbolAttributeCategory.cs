// Written from its callers (051 Create/Symbol/SBDiagramAttributeCreator.cs, SymbolPinCreator.cs)
// because no file of the tree held it. The callers set a figure's Category and a connection's Type
// from it with no cast; the 010 copy of SBDiagramAttributeCreator marks the same label with -4999.
namespace CircuitDesignPresentor
{
    /// <summary>
    /// Figure categories of the texts a symbol diagram carries.
    /// </summary>
    public static class SymbolAttributeCategory
    {
        /// <summary>
        /// An attribute label of a symbol diagram (tagged "SymbolDiagramAttributes").
        /// </summary>
        public const int DiagramAttributeText = -4999;
    }
}
