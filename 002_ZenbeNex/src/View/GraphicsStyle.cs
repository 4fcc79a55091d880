/*
 * Holds the shared colours and pen widths for editor overlays: grips, clip rectangles, highlights,
 * ghost and in-progress figures, spline and polyline control lines, crosses, rotate axes and text
 * guides.
 */
using System.Drawing;

namespace ZenbeNex.View
{
    /// <summary>
    /// 特效设置
    /// </summary>
    public class GraphicsStyle
    {
        #region 图形句柄类颜色风格

        /// <summary>
        /// These are public static fields, not constants, so any code can reassign them at run
        /// time, and every later reader sees the new colour.
        /// </summary>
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
        #endregion
 
        /// <summary>
        /// The widths are const, so their values are copied into calling code when it is compiled;
        /// all three are 1.2.
        /// </summary>
        public const float DrawPenWidth = 1.2f;
        public const float GhostPenWidth = 1.2f;
        public const float HighlightPenWidth = 1.2f;
       
       
    }
}
