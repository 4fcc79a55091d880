// Written from their callers (FBDHelper.3, which picks the outline and the "W" mark of colour squares
// by them) because no file of this assembly held them. The rules are the ones CircuitDesignPresentor
// uses for the same choices (051 GraphicsConfig/CircuitDrawingColors.IsBlackColor/IsWhiteColor), which
// this assembly cannot reach.
using System.Drawing;

namespace WiringSystem.Presentor.Helper
{
    public static class ColorExtensions
    {
        /// <summary>
        /// True for Black, BlanchedAlmond and any exact grey darker than 30 on each channel.
        /// </summary>
        public static bool isBlackColor(this Color color)
        {
            if (color == Color.Black) return true;
            if (color == Color.BlanchedAlmond) return true;
            if (color.R == color.G && color.R == color.B && color.R < 30) return true;
            return false;
        }

        /// <summary>
        /// True for White, WhiteSmoke and any exact grey lighter than 200 on each channel.
        /// </summary>
        public static bool isWhiteColor(this Color color)
        {
            if (color == Color.White) return true;
            if (color == Color.WhiteSmoke) return true;
            if (color.R == color.G && color.R == color.B && color.R > 200) return true;
            return false;
        }
    }
}
