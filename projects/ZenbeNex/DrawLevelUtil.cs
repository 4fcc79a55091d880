// Written from its callers (CompoundFigure.cs: WithHoleCompoundFigure and the second copy of
// CompoundFigure) because no file of the tree held it.
namespace ZenbeNex
{
    /// <summary>
    /// The levels GetDrawLevel returns from a figure's size on screen: under about one pixel
    /// nothing is drawn, under three pixels only the fit box, otherwise the whole figure.
    /// </summary>
    public static class DrawLevelUtil
    {
        public const int DRAW_LEVEL_NOTHING = 0;

        public const int DRAW_LEVEL_BOX = 1;

        public const int DRAW_LEVEL_FULL = 2;
    }
}
