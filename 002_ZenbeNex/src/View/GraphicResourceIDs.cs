/*
 * Defines string constants that name graphic resources. Because they are const, each value is
 * copied into the code that uses it, so changing one needs that code rebuilt. All twenty-three
 * values differ, so no two constants name the same key.
 */
using System;

namespace ZenbeNex.View
{
    public static class GraphicResourceIDs
    {
        public const String RectGrip = "RectGripID";
        public const String CircleGrip = "CircleGripID";
        public const String PolylineGripPen = "PolylineGripPenID";

        /// <summary>
        /// The string, not the constant's name, is the key, and here the two differ.
        /// </summary>
        public const String FigureController = "BaseFigureControllerID";
        /// <summary>
        /// 矩形框选工具－包含ID
        /// </summary>
        public const String ClipRectangleContainsDraw = "ClipRectDrawToolID";
        /// <summary>
        /// 矩形框选工具－相交ID
        /// </summary>
        public const String ClipRectangleIntersectDraw = "ClipRectIntersectDrawToolID";
        public const String DrawTool = "DrawToolID";
        public const String PreViewPen = "PreViewPenID";
        public const String HighlightBrush = "HighlightBrushID";
        public const String HighlightPen = "HighlightPenID";
        public const String SplineControlPen = "SplineControlPenID";
        public const String TextFigure = "TextFigureID";
        public const String CompoundSelectPen = "CompoundSelectPenID";

        public const String CrossPen = "CrossPenID";
        /// <summary>
        /// The value is RotateAxisID without Pen, unlike the constant's name.
        /// </summary>
        public const String RotateAxisPen = "RotateAxisID";

        public const String FillRectBrush = "FillRectBrushID";
        public const String FillCircleBrush = "FillCircleBrushID";
        public const String FillPolylineBrush = "FillPolylineBrushID";

        /// <summary>
        /// From here on the values drop the ID suffix and equal the constant names.
        /// </summary>
        public const String GuidePen = "GuidePen";
        public const String TextSelectionPen = "TextSelectionPen";
        public const String DotPoint = "DotPoint";

        public const String BackFillTextBrush = "BackFillTextBrush";
        public const string FillEllipseBrush = "FillEllipseBrush";
    }
}
