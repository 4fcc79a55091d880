/*
 * Default pen widths and colors for figures, grips, clip rectangles, highlights, control lines and
 * text. The widths are compile-time constants. The colors are mutable static fields, so an
 * assignment anywhere changes what every later reader sees.
 */
using System.Drawing;

namespace ZenbeNex.View
{
    public class GraphicsStyle
    {
        public const float DrawPenWidth = 1.2f;
        public const float GhostPenWidth = 1.2f;
        public const float HighlightPenWidth = 1.2f;

        public static Color RectGripColor = Color.CornflowerBlue;
        public static Color CircleGripColor = Color.Yellow;
        public static Color GripPenColor = Color.WhiteSmoke;
        public static Color ClipRectPenColor = Color.DarkBlue;
        public static Color ClipRectBrushColor = Color.DodgerBlue;
        public static Color ClipRectIntersectColor = Color.LawnGreen;
        public static Color HighlightPenColor = Color.Gold;
        public static Color HighlightBrushColor = Color.LightGray;
        public static Color GhostFigurePenColor = Color.WhiteSmoke;
        public static Color DrawFigurePenColor = Color.WhiteSmoke;
        public static Color SplineControlPenColor = Color.WhiteSmoke;
        public static Color PolylineControlPenColor = Color.WhiteSmoke;
        public static Color CrossPenColor = Color.Red;
        public static Color RotateAxisPenColor = Color.WhiteSmoke;
        public static Color TextGuideLineColor = Color.LightGoldenrodYellow;
        public static Color TextSelectionColor = Color.Silver;
    }
}
