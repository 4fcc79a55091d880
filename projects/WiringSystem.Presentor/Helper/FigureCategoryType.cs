// Written from its callers because no file of the tree held it: AnnoTextCreator.CreateTextFigure
// sets "Category = FigureCategoryType.Anno_Auto" on every label it makes (an int, without a cast),
// and its comment says the mark separates these generated labels from the annotations a user
// places by hand. It stands in the caller's namespace WiringSystem.Presentor.Helper.
namespace WiringSystem.Presentor.Helper
{
    /// <summary>
    /// Figure category codes of the harness labels. Anno_Auto has a code of its own, outside the
    /// ItemCategory codes (999 to 1049, -1000, -9999 to -9962, -20000 to -19996) and the ZenbeNex
    /// FigureCategory codes (-101 upwards), so no controller or layer rule takes a generated label
    /// for another kind of figure.
    /// </summary>
    public static class FigureCategoryType
    {
        public const int Anno_Auto = -30000;
    }
}
