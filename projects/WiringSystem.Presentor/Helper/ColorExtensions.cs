// Written from their callers (FBDHelper.ColorBlocks, which picks the outline and the "W" mark of colour squares
// by them) because no file of this assembly held them in the extension form those callers use. The
// rules themselves are FindHelper.isBlackColor/isWhiteColor (053 Helper/FindHelper.FigureColorsAndProjectTree.cs).
using System.Drawing;

namespace WiringSystem.Presentor.Helper
{
    public static class ColorExtensions
    {
        /// <summary>
        /// <see cref="FindHelper.isBlackColor(Color)"/> in extension form.
        /// </summary>
        public static bool isBlackColor(this Color color)
        {
            return FindHelper.isBlackColor(color);
        }

        /// <summary>
        /// <see cref="FindHelper.isWhiteColor(Color)"/> in extension form.
        /// </summary>
        public static bool isWhiteColor(this Color color)
        {
            return FindHelper.isWhiteColor(color);
        }
    }
}
