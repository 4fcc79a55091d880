namespace ZenbeNex
{
    /// <summary>
    /// 绘图方向
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// None is −1, so East through South take 0 to 3, counterclockwise.
        /// </summary>
        None = -1,

        East,

        North,

        West,

        South,

        // The same four sides under the names other callers use: screen words and compass letters.
        Right = East, Up = North, Left = West, Down = South,

        E = East, N = North, W = West, S = South,

        // Further names the presentor uses for the same sides and for "no direction".
        Top = North, Bottom = South, TOP = North, BOTTOM = South,
        UP = North, DOWN = South, LEFT = West, RIGHT = East,
        NONE = None, Unknown = None, UNKNOWN = None, Invalid = None, Null = None,

        // Two more values the presentor uses: Center for a pin that touches no side of its plug, and
        // Last as the value a direction starts from before it is worked out.
        Center = South + 1, Last = South + 2,

        // The two orientations the presentor gives a text (IndicatorAdder, SymbolPinDrawTool; Horizon
        // is the short name), and No for "no direction" (AutoRouteActor).
        Horizontal = South + 3, Vertical = South + 4, Horizon = Horizontal, No = None
    }
}
