// Written from its only caller (010 Gui/Property/Generator/PropertyUpdator.UpdateGraphic) because no
// file of the tree held it: the figure categories of the base figure of a WHPA symbol and of a
// model-parameter (TLPA) symbol, which the property window replaces as a whole figure on the
// MfgSymbol layer. No file of the tree creates such a figure or names the numbers: they are chosen
// (README, "Values chosen for this build") apart from every category the tree stores.
namespace CircuitDesignPresentor.Gui.Property.Generator
{
    /// <summary>
    /// Figure category of the base figure of a WHPA symbol.
    /// </summary>
    public enum WhpaFigureType
    {
        WhpaBase = -17001,
    }

    /// <summary>
    /// Figure category of the base figure of a model-parameter (TLPA) symbol.
    /// </summary>
    public enum ModelParameterFigureType
    {
        TlpaBase = -17002,
    }
}
