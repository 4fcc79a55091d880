/*
 * Builds the annotation text figures that are drawn on a harness design sheet. Each public factory
 * picks a tag, a size factor, a font, a width ratio and a color for one kind of annotation, then
 * hands them to CreateTextFigure. CreateTextFigure scales the size by the sheet's horizontal grid
 * step, builds the TextFigure and measures its bounding box through the view. Every factory
 * returns null for null or empty text, so callers must allow for a missing figure. Several colors
 * come from GetColor, which inverts the view's surface color, and some sizes and colors depend on
 * whether the design category is "FBD".
 */
using System;
using System.Drawing;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using WiringSystem.Model.Parts;

namespace WiringSystem.Presentor.Helper
{
    /// <summary>
    /// All members are static and the class keeps no state, so callers use it without creating an
    /// instance.
    /// </summary>
    public class AnnoTextCreator
    {
        /// <summary>
        /// Default font family for most factories. LocationText and ConnectorNumber pass Arial
        /// instead, and SegmentTxt and the second CavityNumber overload take the font from the
        /// caller.
        /// </summary>
        private const string fFont = "RomanS";
        /// <summary>
        /// The size constants are factors, not absolute heights: CreateTextFigure multiplies them
        /// by the sheet's GridStepX, so text scales with the grid.
        /// </summary>
        private const double fontSize70 = 0.7;
        private const double fontSize50 = 0.5;
        private const double fontSize56 = 0.56;
        private const double fontSize45 = 0.45;
        private const double fontSize35 = 0.35;
        
        private const double fontSize30 = 0.3;
        private const double fontSize25 = 0.25;
        private const double fontSize15 = 0.15;
        private const double fontSize10 = 0.10;
        
         // 가로  세로 비율
        private const double fWRatio = 0.6;
        
        /// <summary>
        /// Returns the per-channel complement of the view's surface color, so text drawn in it
        /// contrasts with the background.
        /// </summary>
        public static Color GetColor(IHarnessDesign design)
        {
            // With no design there is no surface color to invert, so white is returned.
            if(design == null)
                return Color.White;

            Color color = design.Presentor.View.SurfaceColor;

            // XOR with 0xFF flips each 8-bit channel, which is the same as 255 minus the value. A
            // surface of (30, 60, 90) gives (225, 195, 165), and black gives white.
            int r = color.R ^ 0xFF;
            int g = color.G ^ 0xFF;
            int b = color.B ^ 0xFF;

            // FromArgb with three arguments makes the result fully opaque, whatever the surface
            // alpha was.
            Color inverseColor = Color.FromArgb(r, g, b);
            return inverseColor;
        }
        // 마디 번호
        public static TextFigure SegmentTxt(IHarnessDesign design, PointD inPt, string text, object tag, double fontSize, string font, double ratio)
        {
            // Unlike the other factories, this one takes size, font and width ratio from the
            // caller; only the color is decided here.
            if (string.IsNullOrEmpty(text))
                return null;

            Color cl = Color.Aqua;

            // FBD designs draw segment numbers in lime and every other category in aqua. The
            // comparison is ordinal and case-sensitive.
            if (design.Category.Equals("FBD"))
                cl = Color.Lime;

            return CreateTextFigure(design , inPt, text, tag, fontSize, font, ratio, cl);
        }

        public static TextFigure CircuitName(IHarnessDesign design, PointD inPt, string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            Color cl = AnnoTextCreator.GetColor(design);

            // The width ratio passed here is fontSize45, so circuit names are narrower (0.45) than
            // the 0.6 used by most other annotations.
            return CreateTextFigure(design, inPt, text, HarnessTags.CircuitReference, fontSize70, fFont, fontSize45, cl);
        }
        public static TextFigure JointCircuitName(IHarnessDesign design, PointD inPt, string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            Color cl = AnnoTextCreator.GetColor(design);
            
            // Same tag, font, ratio and color as CircuitName, but at size 0.5 instead of 0.7.
            return CreateTextFigure(design, inPt, text, HarnessTags.CircuitReference, fontSize50, fFont, fontSize45, cl);
        }

        /// <summary>
        /// 조건식
        /// </summary>
        /// <param name="design"></param>
        /// <param name="inPt"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        public static TextFigure CircuitOption(IHarnessDesign design, PointD inPt, string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            // Uses the OptionExpression tag like Option, but at size 0.1 instead of 0.25, which is
            // the smallest text in this class.
            return CreateTextFigure(design, inPt, text, HarnessTags.OptionExpression, fontSize10, fFont, fWRatio, Color.Yellow);
        }
        // 피복
        public static TextFigure CircuitPlate(IHarnessDesign design, PointD inPt, string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            
            // CircuitPlate, CircuitSubMaterial and CircuitTerminal share the CircuitOthers tag, so
            // figures from them differ only in size and color.
            return CreateTextFigure(design, inPt, text, HarnessTags.CircuitOthers, fontSize25, fFont, fWRatio, Color.DarkOrange);
        }
        // 서브자재 텍스트
        public static TextFigure CircuitSubMaterial(IHarnessDesign design, PointD inPt, string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            return CreateTextFigure(design, inPt, text, HarnessTags.CircuitOthers, fontSize15, fFont, fWRatio, Color.Green);
        }
        // terminal
        public static TextFigure CircuitTerminal(IHarnessDesign design, PointD inPt, string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            return CreateTextFigure(design, inPt, text, HarnessTags.CircuitOthers, fontSize15, fFont, fWRatio, Color.DarkOrange);
        }        
        // 길이 편차
        public static TextFigure CircuitAdjLengh(IHarnessDesign design, PointD inPt, string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            return CreateTextFigure(design, inPt, text, HarnessTags.AdjLength, fontSize15, fFont, fWRatio, Color.Red);
        }
        // SQ Table
        public static TextFigure CircuitSQCol(IHarnessDesign design, PointD inPt, string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            return CreateTextFigure(design, inPt, text, HarnessTags.CircuitSqColor, fontSize25, fFont, fWRatio, Color.Cyan);
        }
        // 절점 길이
        public static TextFigure JointPosition(IHarnessDesign design, PointD inPt, string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            return CreateTextFigure(design, inPt, text, HarnessTags.JointLength, fontSize35, fFont, fWRatio, Color.Magenta);
        }
        // 절점 조건 식 (USM)
        public static TextFigure JointUSM(IHarnessDesign design, PointD inPt, string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            // Reuses the JointLength tag of JointPosition but at size 0.7 and in red, so the tag
            // alone does not tell the two apart.
            return CreateTextFigure(design, inPt, text, HarnessTags.JointLength, fontSize70, fFont, fWRatio, Color.Red);
        }
        // 좌표 Text
        public static TextFigure LocationText(IHarnessDesign design, PointD inPt, string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            // One of two factories that use Arial instead of the default font.
            return CreateTextFigure(design, inPt, text, HarnessTags.Location, fontSize70, "Arial", fWRatio, Color.LawnGreen);
        }
        /// <summary>
        /// 내부 번호
        /// </summary>
        /// <param name="design"></param>
        /// <param name="inPt"></param>
        /// <param name="text"></param>
        public static TextFigure InternalNumber(IHarnessDesign design, PointD inPt, string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            // FBD designs get the smaller 0.56 size and every other category gets 0.7. Description
            // applies the same rule.
            var fsize = 0.0;
            if (design.Category.Equals("FBD"))
                fsize = fontSize56;
            else
                fsize = fontSize70;

            Color cl = GetColor(design);

            return CreateTextFigure(design, inPt, text, HarnessTags.InternalNumber, fsize, fFont, fWRatio, cl);
        }
        public static TextFigure ManufacturerNumber(IHarnessDesign design, PointD inPt, string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            Color cl = GetColor(design);

            // Same size, font, ratio and inverted color as Expression; only the ManufactureNumber
            // tag distinguishes it.
            return CreateTextFigure(design, inPt, text, HarnessTags.ManufactureNumber, fontSize70, fFont, fWRatio, cl);
        }
        /// <summary>
        /// 공백
        /// </summary>
        /// <param name="design"></param>
        /// <param name="inPt"></param>
        /// <param name="text"></param>
        public static TextFigure BlankText(IHarnessDesign design, PointD inPt, string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            return CreateTextFigure(design, inPt, text, HarnessTags.Blank, fontSize70, fFont, fWRatio, Color.Magenta);
        }
        /// <summary>
        /// 열수축 튜브
        /// </summary>
        /// <param name="design"></param>
        /// <param name="inPt"></param>
        /// <param name="text"></param>
        public static TextFigure ShirinkTube(IHarnessDesign design, PointD inPt, string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            return CreateTextFigure(design, inPt, text, HarnessTags.ShrinkTube, fontSize45, fFont, fWRatio, Color.Red);
        }
        //피복 재질
        public static TextFigure PlateMaterial(IHarnessDesign design, PointD inPt, string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            return CreateTextFigure(design, inPt, text, HarnessTags.PlateMaterial, fontSize35, fFont, fWRatio, Color.DarkOrange);
        }
        // 조건식
        public static TextFigure Option(IHarnessDesign design, PointD inPt, string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            // Same tag and color as CircuitOption, but at 0.25 instead of 0.1.
            return CreateTextFigure(design, inPt, text, HarnessTags.OptionExpression, fontSize25, fFont, fWRatio, Color.Yellow);
        }
        public static TextFigure ConnectorNumber(IHarnessDesign design, PointD inPt, string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            // The second factory that uses Arial instead of the default font.
            return CreateTextFigure(design, inPt, text, HarnessTags.ConnectorNumber, fontSize70, "Arial", fWRatio, Color.Magenta);
        }
        /// <summary>
        /// 개조 표시 키
        /// </summary>
        /// <param name="design"></param>
        /// <param name="inPt"></param>
        /// <param name="text"></param>
        public static TextFigure ReworkKey(IHarnessDesign design, PointD inPt, string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            Color cl = GetColor(design);

            // Shares the Expression tag and inverted color with Expression and differs only in
            // size (0.35 against 0.7).
            return CreateTextFigure(design, inPt, text, HarnessTags.Expression, fontSize35, fFont, fWRatio, cl);
        }
        /// <summary>
        /// QTY
        /// </summary>
        /// <param name="design"></param>
        /// <param name="inPt"></param>
        /// <param name="text"></param>
        public static TextFigure QTY(IHarnessDesign design, PointD inPt, string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            return CreateTextFigure(design, inPt, text, HarnessTags.Qty, fontSize70, fFont, fWRatio, Color.Gold);
        }
        /// <summary>
        /// 조건식
        /// </summary>
        /// <param name="design"></param>
        /// <param name="inPt"></param>
        /// <param name="text"></param>
        public static TextFigure Expression(IHarnessDesign design, PointD inPt, string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            Color cl = GetColor(design);

            return CreateTextFigure(design, inPt, text, HarnessTags.Expression, fontSize70, fFont, fWRatio, cl);
        }
        /// <summary>
        /// 클립 A치수
        /// </summary>
        /// <param name="design"></param>
        /// <param name="inPt"></param>
        /// <param name="text"></param>
        public static TextFigure ClipSectionA(IHarnessDesign design, PointD inPt, string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            // ClipSectionA and ClipSectionB produce identical text apart from their tags.
            return CreateTextFigure(design, inPt, text, HarnessTags.ClipSectionA, fontSize70, fFont, fWRatio, Color.BurlyWood);
        }
        /// <summary>
        /// 클립 B치수
        /// </summary>
        /// <param name="design"></param>
        /// <param name="inPt"></param>
        /// <param name="text"></param>
        public static TextFigure ClipSectionB(IHarnessDesign design, PointD inPt, string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            return CreateTextFigure(design, inPt, text, HarnessTags.ClipSectionB, fontSize70, fFont, fWRatio, Color.BurlyWood);
        }
        /// <summary>
        /// 클립 Code
        /// </summary>
        /// <param name="design"></param>
        /// <param name="inPt"></param>
        /// <param name="text"></param>
        public static TextFigure ClipCode(IHarnessDesign design, PointD inPt, string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            return CreateTextFigure(design, inPt, text, HarnessTags.ClipCode, fontSize70, fFont, fWRatio, Color.Red);
        }
        /// <summary>
        /// 품번
        /// </summary>
        /// <param name="design"></param>
        /// <param name="inPt"></param>
        /// <param name="text"></param>
        public static TextFigure PartNumber(IHarnessDesign design, PointD inPt, string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            return CreateTextFigure(design, inPt, text, HarnessTags.PartNumber, fontSize70, fFont, fWRatio, Color.Green);
        }
        /// <summary>
        /// 구성품번
        /// </summary>
        /// <returns></returns>
        public static TextFigure SubPartNumber(IHarnessDesign design, PointD inPt, string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            // Reuses the PartNumber tag. Only magenta instead of green sets it apart from
            // PartNumber figures.
            return CreateTextFigure(design, inPt, text, HarnessTags.PartNumber, fontSize70, fFont, fWRatio, Color.Magenta);
        }
        /// <summary>
        /// 품명
        /// </summary>
        /// <param name="design"></param>
        /// <param name="inPt"></param>
        /// <param name="text"></param>
        public static TextFigure Description(IHarnessDesign design, PointD inPt, string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            var fsize = 0.0;
            if (design.Category.Equals("FBD"))
                fsize = fontSize56;
            else
                fsize = fontSize70;

            Color cl = GetColor(design);
            return CreateTextFigure(design, inPt, text, HarnessTags.Description, fsize, fFont, fWRatio, cl);
        }
        /// <summary>
        /// 단자 번호
        /// </summary>
        /// <param name="design"></param>
        /// <param name="inPt"></param>
        /// <param name="text"></param>
        public static TextFigure CavityNumber(IHarnessDesign design, PointD inPt, string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            return CreateTextFigure(design, inPt, text, HarnessTags.Cavity, fontSize25, fFont, fWRatio, Color.Magenta);
        }
        /// <summary>
        /// Overload for callers that choose the font and color. Size 0.25, the Cavity tag and the
        /// 0.6 width ratio stay the same as the first overload.
        /// </summary>
        public static TextFigure CavityNumber(IHarnessDesign design, PointD inPt, string text, string fontFamily, Color color)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            return CreateTextFigure(design, inPt, text, HarnessTags.Cavity, fontSize25, fontFamily, fWRatio, color);
        }
        public static TextFigure BundleTool(IHarnessDesign design, PointD inPt, string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            // The tag is an empty string rather than a HarnessTags value.
            return CreateTextFigure(design, inPt, text, "", fontSize30, fFont, fWRatio, Color.Gold);
        }
        /// <summary>
        /// 계수에 맞게 텍스트 생성
        /// </summary>
        /// <param name="design"></param>
        /// <param name="inPt"></param>
        /// <param name="text"></param>
        /// <param name="fSize"></param>
        /// <returns></returns>
        public static TextFigure CreateTextFigure(IHarnessDesign design, PointD inPt, string text, object tag, double fSize, string font, double ratio, Color color)
        {
            // Text height is the grid step times the size factor. For example, with GridStepX 10
            // and fontSize70 the height is 7. Design must not be null here, even though GetColor
            // accepts null.
            var height = design.SheetInformation.GridStepX * fSize;

            // Every figure made here is marked Anno_Auto. The float cast is needed because the
            // ratio arrives as a double.
            var txtFigure = new TextFigure(text, font, inPt, height)
            {
                Category = FigureCategoryType.Anno_Auto,
                Tag = tag,
                FillColor = color,
                FontWidthRatio = (float)ratio
            };
            // The bound box is measured only after text, font, height and width ratio are set,
            // because the measurement works on the finished figure. It goes through
            // design.Presentor.View, so a view must exist.
            var rect = FigureItemUtil.GetTextBoundBox((IText)txtFigure, design.Presentor.View.ViewHandler);
            txtFigure.SetBoundBoxes(rect);

            return txtFigure;
        }
    }
}
