// Written from its callers (051 Create/MFG/LayoutCreator.cs, MarkingTapeCreator.cs) because no file
// of the tree held it. The callers give figures their Category from it and compare Category with
// it, with no cast, and pass WIRE to FindSettings.SystemVariableConvertor, which reads the object
// codes (MfgConstant). A node of the MFG layout is -7000 and a segment -6999, as InsertNodeCreator
// makes them; the marking tape's part that the colour name is centred on is the tape symbol's text
// figure, as the 010 copy of MarkingTapeCreator tests it (FigureCategory.Text).
using CircuitDesignPackage;

namespace CircuitDesignPresentor
{
    /// <summary>
    /// Figure categories of the MFG layout and its tape symbols.
    /// </summary>
    public static class SchematicSymbolType
    {
        public const int NODE = -7000;
        public const int WIRE = MfgConstant.CT_SEG;
        public const int INK_MARKING_TAPE_PART = (int)ZenbeNex.FigureCategory.Text;
    }
}
