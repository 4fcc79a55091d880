using CircuitDesignPackage.Document;
// using Lemonade.Drawing; (no file declares this namespace)
using CircuitDesignPackage.Data;

namespace CircuitDesignPackage.Setting {
    /// <summary>
    /// Starts at 1, so default(NamePositions) is 0 and matches no member.
    /// </summary>
    public enum NamePositions {
        Top = 1,
        Center,
        Bottom,
        // The same three places under the names the text creators use: first (top or left),
        // middle, and end (bottom or right) of the side the text stands at.
        FIRST = Top, UP = Top, LEFT = Top,
        CENTER = Center, Middle = Center, MIDDLE = Center,
        END = Bottom, DOWN = Bottom, RIGHT = Bottom
    }
    /// <summary>
    /// Kept as int constants so they can serve as node keys in the settings tree.
    /// </summary>
    public static class SettingNodeKeys {
        public const int Root = 0;
        public const int PositionSet = 1;
        public const int GraphicsStyleSet = 2;
        public const int LineStyle = 3;
        public const int TextStyle = 4;
        public const int ColorSetRoot = 5;
        public const int ColorSetItem = 6;
        public const int StrokeColors = 7;
        public const int TextColors = 8;
        public const int FillColors = 9;
        public const int Sheet = 10;
        public const int TextSizeSetRoot = 11;
        public const int TextSizeSetPerPaperSize = 12;
        public const int OffpageString = 13;
    }
}
