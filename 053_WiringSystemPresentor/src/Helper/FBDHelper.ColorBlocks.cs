/*
 * Builds small drawable color markers for wire circuits from a compound color code string.
 * GetSplitColorCodes cuts the string into single codes, GetcolorRGBList looks each code up in the
 * part database's color code table and turns it into an opaque Color, and the two GetColorBlock
 * methods draw the result. One color is drawn as a filled circle, and two colors as a circle cut
 * into two caps and a middle band. GetColorBlock also places the marker against a given text
 * figure, while the MFG variant writes the given text inside it and leaves placement to the
 * caller. GetOneToOneRelationsOtherLyrFigure separately checks whether any referenced circuit
 * already uses a given wire color.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WiringSystem.Model.Codes;
using System.Drawing;
using ZenbeNex;
using Lemonade.Mathmatics;
using ZenbeNex.Util;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using WiringSystem.Model;
using DevExpress.XtraEditors;
using WiringSystem.Model.Connectivity;

namespace WiringSystem.Presentor.Helper
{
    public partial class FBDHelper
    {
        #region [ 색상도형 ]
        /// <summary>
        /// Returns null for an empty code or when no color could be resolved; otherwise it returns
        /// a compound figure tagged [ColorBlock] of radius 4, placed against cavityTxtF when txtChk
        /// is true and below circuitTxtF otherwise.
        /// </summary>
        public static IFigure GetColorBlock(string circuitColor, double sq, IFigure circuitTxtF, IFigure cavityTxtF, bool txtChk)
        {
            //circuitColor가 null이면 null 반환
            if (string.IsNullOrEmpty(circuitColor))
                return null;

            //색상 코드 리스트
            List<Color> colorList = GetcolorRGBList(circuitColor);
            // An empty list also comes back when a code part is not registered or the code splits
            // into more than two parts.
            if (colorList.Count == 0) //color code가 없으면 null 반환
                return null;

            // Used only to measure the bound box of the W label; Math.Max(500, 500) is simply 500.
            ViewHandler fContext = new ViewHandler(Math.Max(500,500));
            CompoundFigure newFigure = new CompoundFigure();
            TextFigure SqText = null;
            if (colorList.Count == 1)
            {
                // A single color is a filled circle of radius 4 at the origin; the white stroke
                // set here is replaced just below, so black circles keep a white outline and every
                // other color gets a black one.
                FillCircleFigure c = new FillCircleFigure(0, 0, 4, colorList[0]);
                c.StrokeColor = Color.White;
                c.Tag = "[StandardColor]";
                if (colorList[0].isBlackColor())
                {
                    c.StrokeColor = Color.White;
                }
                else
                {
                    c.StrokeColor = Color.Black;
                }

                //White Color일때 Text 표시
                if (colorList[0].isWhiteColor())
                {
                    // A white color is marked with a bold black W of height 4 and is given a black
                    // outline.
                    SqText = new TextFigure("W", new PointD(c.CenterX, c.CenterY), 4);
                    SqText.Tag = "[StandardColor]";
                    SqText.FontStyle = FontStyle.Bold;
                    SqText.FillColor = Color.Black;
                    SqText.SetBoundBoxes(ZenbeNex.Kernel.FigureItemUtil.GetTextBoundBox(SqText, fContext));
                    // The text is measured with fContext first, then shifted so its fit box center
                    // sits on the circle center, offset by -0.1 in Y.
                    SqText.Move(new Vector2D(c.CenterX - SqText.FitBox.CenterX, c.CenterY - SqText.FitBox.CenterY - 0.1));
                    c.StrokeColor = Color.Black;
                }

                var newFigureList = new List<IFigure>();

                newFigureList.Add(c);
                if (SqText != null)
                {
                    newFigureList.Add(SqText);
                }
                newFigure = new CompoundFigure(newFigureList);
                // Bound boxes must be set before FitBox is read for the move below.
                newFigure.SetBoundBoxes();

                //컬러블록 이동
                Vector2D move = new Vector2D(0, 0);
                if (txtChk == true)
                {
                    // The block's right edge ends 0.2 short of the cavity text's right edge, and
                    // its top becomes the cavity text's top minus 0.5.
                    move = new Vector2D(cavityTxtF.FitBox.Right - newFigure.FitBox.Right - 0.2, cavityTxtF.FitBox.Top - newFigure.FitBox.Top - 0.5);
                }
                else
                {
                    // Centers the block horizontally on the circuit text and puts its top at the
                    // text's bottom minus 0.3.
                    move = new Vector2D(circuitTxtF.FitBox.CenterX - newFigure.FitBox.CenterX, circuitTxtF.FitBox.Bottom - newFigure.FitBox.Top - 0.3);
                }
                newFigure.Move(move);
            }
            else if (colorList.Count == 2)
            {
                double cx = 0, cy = 0, radius = 4; //circle center, radius

                // Two colors split the circle with two chords 20 degrees either side of the
                // horizontal axis: vecStep 40 gives a half angle of 20, so sAngle is 160, eAngle
                // is 200 and rAngle is 340.
                double vecStep = 40;
                double degVecDiv2 = vecStep * 0.5;
                double degCrossDegAngle = degVecDiv2;
                double sAngle = 180.0 - degVecDiv2;
                double eAngle = 180.0 + degVecDiv2;
                double rAngle = 360.0 - degVecDiv2;

                // The four chord ends are the circle points at 160, 20, 340 and 200 degrees.
                PointD endPoint1 = GeometryUtil.GetRotatePoint(cx, cy, radius, MathUtil.DegreeToRadian(sAngle));//sAngle horizontal ray
                PointD endPoint2 = GeometryUtil.GetRotatePoint(cx, cy, radius, MathUtil.DegreeToRadian(degCrossDegAngle));//degCrossDegAngle horizontal ray
                PointD endPoint3 = GeometryUtil.GetRotatePoint(cx, cy, radius, MathUtil.DegreeToRadian(rAngle));//rAngle horizontal ray
                PointD endPoint4 = GeometryUtil.GetRotatePoint(cx, cy, radius, MathUtil.DegreeToRadian(eAngle));//eAngle horizontal ray

                // The arc from 20 to 160 degrees, closed by the chord between its ends, forms a
                // cap that is filled with the first color.
                SegmentFigure boundLineSeg = new SegmentFigure(endPoint1, endPoint2);
                ArcFigure arc1 = new ArcFigure(cx, cy, radius, degCrossDegAngle, sAngle);
                arc1.StrokeColor = Color.White;
                var boundList = new BaseFigure[] { arc1, boundLineSeg };
                var poly1 = ZenbeNex.Kernel.FigureItemUtil.GetPathPolygon(boundList);
                FillPolylineFigure firstFigure = new FillPolylineFigure(poly1.ToArray(), colorList[0]);
                firstFigure.StrokeColor = Color.White;
                // A mirrored copy of that cap, also in the first color, becomes the block's other
                // first-color part.
                IFigure firstMirror = firstFigure.MirrorX(0);

                sAngle = 360.0 - degVecDiv2;
                eAngle = degVecDiv2;
                ArcFigure arc2 = new ArcFigure(cx, cy, radius, sAngle, eAngle);
                sAngle = 180.0 - degVecDiv2;
                eAngle = 180.0 + degVecDiv2;
                ArcFigure arc3 = new ArcFigure(cx, cy, radius, sAngle, eAngle);

                // The band path runs along the arc from 340 to 20 degrees, then the chord to 160,
                // then the arc from 160 to 200, then the chord from 200 back to 340, and is filled
                // with the second color.
                SegmentFigure boundLineSeg2 = new SegmentFigure(endPoint2, endPoint1);
                SegmentFigure boundLineSeg3 = new SegmentFigure(endPoint4, endPoint3);
                var boundList2 = new BaseFigure[] { arc2, boundLineSeg2, arc3, boundLineSeg3 };
                var poly2 = ZenbeNex.Kernel.FigureItemUtil.GetPathPolygon(boundList2);
                FillPolylineFigure secondFigure = new FillPolylineFigure(poly2.ToArray(), colorList[1]);
                secondFigure.StrokeColor = Color.White;

                secondFigure.Tag = "[StandardColor]";

                //White Color일때 외곽선을 검은색으로 표시
                if (firstFigure.FillColor.isWhiteColor() || secondFigure.FillColor.isWhiteColor())
                {
                    // If either color is white, all three parts get black outlines instead of
                    // white.
                    firstFigure.StrokeColor = Color.Black;
                    firstMirror.StrokeColor = Color.Black;
                    secondFigure.StrokeColor = Color.Black;
                }

                firstFigure.Tag = "[StandardColor]";
                firstMirror.Tag = "[StandardColor]";
                secondFigure.Tag = "[StandardColor]";

                var newFigureList = new List<IFigure>(){firstFigure, firstMirror, secondFigure };
                newFigure = new CompoundFigure(newFigureList);
                newFigure.SetBoundBoxes();


                //컬러블록 이동
                Vector2D move = new Vector2D(0, 0);
                if (txtChk == true)
                {
                    move = new Vector2D(cavityTxtF.FitBox.Right - newFigure.FitBox.Right - 0.2, cavityTxtF.FitBox.Top - newFigure.FitBox.Top - 0.5);
                }
                else
                {
                    move = new Vector2D(circuitTxtF.FitBox.CenterX - newFigure.FitBox.CenterX, circuitTxtF.FitBox.Bottom - newFigure.FitBox.Top - 0.3);
                }
                newFigure.Move(move);
            }

            // The block carries this tag whichever branch built it.
            newFigure.Tag = "[ColorBlock]";

            return newFigure;
        }

        /// <summary>
        /// A smaller variant of radius 2 that writes sq inside the block in bold at height 1.5 and
        /// does not move it. It has no empty-list check, so an unresolved code gives an empty
        /// compound figure tagged [ColorBlock] instead of null.
        /// </summary>
        public static IFigure GetColorBlockforMFG(string circuitColor, string sq)
        {
            //circuitColor가 null이면 null 반환
            if (string.IsNullOrEmpty(circuitColor))
                return null;

            //색상 코드 리스트
            List<Color> colorList = GetcolorRGBList(circuitColor);

            ViewHandler fContext = new ViewHandler(Math.Max(500, 500));
            CompoundFigure newFigure = new CompoundFigure();
            if (colorList.Count == 1)
            {
                FillCircleFigure f = new FillCircleFigure(0, 0, 2, colorList[0]);
                f.StrokeColor = Color.White;
                f.Tag = "[StandardColor]";
                TextFigure SqText = new TextFigure(sq, new PointD(f.CenterX, f.CenterY), 1.5);
                SqText.FontStyle = FontStyle.Bold;

                // Colors from GetcolorRGBList are built with Color.FromArgb, so Name is the
                // lowercase eight-digit ARGB hex string; for these four values the text and
                // outline become black, and for any other value the text is white.
                if (colorList[0].Name == "ffffffff" || colorList[0].Name == "ffe36c09" || colorList[0].Name == "ffffff00" || 
                    colorList[0].Name == "ffffd75b")
                {
                    SqText.FillColor = Color.Black;
                    f.StrokeColor = Color.Black;
                }
                else
                {
                    SqText.FillColor = Color.White;
                }

                SqText.SetBoundBoxes(ZenbeNex.Kernel.FigureItemUtil.GetTextBoundBox(SqText, fContext));
                double tw = SqText.FitBox.CenterX;
                double th = SqText.FitBox.CenterY;
                // Centers the measured text on the circle, offset by -0.1 in Y.
                SqText.Move(new Vector2D(f.CenterX - tw, f.CenterY - th - 0.1));
                SqText.Tag = "[SqText]";

                var newFigureList = new List<IFigure>() { f, SqText };
                newFigure = new CompoundFigure(newFigureList);
            }
            else if (colorList.Count == 2)
            {
                double cx = 0, cy = 0, radius = 2; //circle center, radius
                double vecStep = 40;
                double degVecDiv2 = vecStep * 0.5;
                double degCrossDegAngle = degVecDiv2;
                double sAngle = 180.0 - degVecDiv2;
                double eAngle = 180.0 + degVecDiv2;
                double rAngle = 360.0 - degVecDiv2;

                PointD endPoint1 = GeometryUtil.GetRotatePoint(cx, cy, radius, MathUtil.DegreeToRadian(sAngle));//sAngle horizontal ray
                PointD endPoint2 = GeometryUtil.GetRotatePoint(cx, cy, radius, MathUtil.DegreeToRadian(degCrossDegAngle));//degCrossDegAngle horizontal ray
                PointD endPoint3 = GeometryUtil.GetRotatePoint(cx, cy, radius, MathUtil.DegreeToRadian(rAngle));//rAngle horizontal ray
                PointD endPoint4 = GeometryUtil.GetRotatePoint(cx, cy, radius, MathUtil.DegreeToRadian(eAngle));//eAngle horizontal ray

                SegmentFigure boundLineSeg = new SegmentFigure(endPoint1, endPoint2);
                ArcFigure arc1 = new ArcFigure(cx, cy, radius, degCrossDegAngle, sAngle);
                arc1.StrokeColor = Color.White;
                var boundList = new BaseFigure[] { arc1, boundLineSeg };
                var poly1 = FigureItemUtil.GetPathPolygon(boundList);
                FillPolylineFigure firstFigure = new FillPolylineFigure(poly1.ToArray(), colorList[0]);
                firstFigure.StrokeColor = Color.White;
                firstFigure.Tag = "[StandardColor]";
                var firstMirror = firstFigure.MirrorX(0);
                firstMirror.Tag = "[StandardColor]";


                sAngle = 360.0 - degVecDiv2;
                eAngle = degVecDiv2;
                ArcFigure arc2 = new ArcFigure(cx, cy, radius, sAngle, eAngle);
                sAngle = 180.0 - degVecDiv2;
                eAngle = 180.0 + degVecDiv2;
                ArcFigure arc3 = new ArcFigure(cx, cy, radius, sAngle, eAngle);

                SegmentFigure boundLineSeg2 = new SegmentFigure(endPoint4, endPoint3);
                SegmentFigure boundLineSeg3 = new SegmentFigure(endPoint2, endPoint1);
                // The starting point of the text does not decide where it ends up. The move below
                // subtracts its measured center (tw, th) and adds the band's center, so the text
                // lands centered on the band, offset by -0.1 in Y.
                var SqText = new TextFigure(sq, new PointD(boundLineSeg3.CenterX - 1.9, -0.75), 1.5);
                SqText.FontStyle = FontStyle.Bold;
                SqText.SetBoundBoxes(ZenbeNex.Kernel.FigureItemUtil.GetTextBoundBox(SqText, fContext));
                double tw = SqText.FitBox.CenterX;
                double th = SqText.FitBox.CenterY;

                var boundList2 = new BaseFigure[] { arc2, boundLineSeg3, arc3, boundLineSeg2 };
                var poly2 = FigureItemUtil.GetPathPolygon(boundList2);
                FillPolylineFigure secondFigure = new FillPolylineFigure(poly2.ToArray(), colorList[1]);
                secondFigure.StrokeColor = Color.White;
                secondFigure.Tag = "[StandardColor]";
                // Only the band's color decides here: white gives black text and black outlines,
                // and any other color gives white text.
                if (colorList[1].isWhiteColor())
                {
                    SqText.FillColor = Color.Black;
                    firstFigure.StrokeColor = Color.Black;
                    firstMirror.StrokeColor = Color.Black;
                    secondFigure.StrokeColor = Color.Black;
                }
                else
                {
                    SqText.FillColor = Color.White;
                }
                SqText.Move(new Vector2D(secondFigure.FitBox.CenterX - tw, secondFigure.FitBox.CenterY - th - 0.1)); 

                SqText.Tag = "[SqText]";

                var newFigureList = new List<IFigure>() { firstFigure, firstMirror, secondFigure, SqText };
                // No bound boxes are set and no move is applied, so the block stays around the
                // origin for the caller to place.
                newFigure = new CompoundFigure(newFigureList);
            }

            newFigure.Tag = "[ColorBlock]";

            return newFigure;
        }

        /// <summary>
        /// Resolves a compound color code into opaque Colors, first part first. It returns one or
        /// two entries when every part is registered, and an empty list when a part is missing or
        /// the code has more than two parts.
        /// </summary>
        public static List<Color> GetcolorRGBList(string circuitColor)
        {
            List<Color> colorList = new List<Color>();
            
            //Color Code 테이블에서 colorCode를 딕셔너리로 변환
            IList<ColorCodeElement> allColorCodes = HarnessAppSettings.PartDB.Parts<ColorCodeElement>();
            // The whole color code table is read and indexed by Value on every call;
            // Dictionary.Add throws if two elements share a Value.
            Dictionary<string, ColorCodeElement> ColorCodeMap = new Dictionary<string, ColorCodeElement>();

            foreach (ColorCodeElement color in allColorCodes)
            {
                ColorCodeMap.Add(color.Value as string, color as ColorCodeElement);
            }

            //colorCode가 있는지 검사
            List<string> splitColorStrList = GetSplitColorCodes(circuitColor);
            foreach (string colorStr in splitColorStrList)
            {
                if (!ColorCodeMap.ContainsKey(colorStr))
                {
                    // The message asks the user to register the missing code in the library and
                    // then insert the circuit again; the empty list makes GetColorBlock return
                    // null.
                    XtraMessageBox.Show(colorStr + "색상코드가 라이브러리에 등록되어있지 않습니다.\n색상코드를 라이브러리에 등록 후 회로삽입을 다시하십시오");
                    return colorList;
                }
            }

            //GetColor
            if (splitColorStrList.Count == 1)
            {
                Color color1 = Color.FromArgb(ColorCodeMap[splitColorStrList[0]].Argb);
                // Rebuilding from R, G and B drops the stored alpha, so every returned color is
                // fully opaque.
                colorList.Add(Color.FromArgb(color1.R, color1.G, color1.B));
            }
            else if (splitColorStrList.Count == 2)
            {
                Color color1 = Color.FromArgb(ColorCodeMap[splitColorStrList[0]].Argb);
                colorList.Add(Color.FromArgb(color1.R, color1.G, color1.B));

                Color color2 = Color.FromArgb(ColorCodeMap[splitColorStrList[1]].Argb);
                colorList.Add(Color.FromArgb(color2.R, color2.G, color2.B));
            }

            return colorList;
        }
        #endregion

        /// <summary>
        /// Cuts a code at each uppercase ASCII letter, and any other character is appended to the
        /// current piece, so "BrW" gives "Br" and "W". An empty string gives an empty list. The
        /// first character must be uppercase, because otherwise splitColorCodeDic[-1] is read
        /// before any piece exists and throws KeyNotFoundException.
        /// </summary>
        public static List<string> GetSplitColorCodes(string compoundColorCode)
        {
            Dictionary<int, List<char>> splitColorCodeDic = new Dictionary<int, List<char>>();
            //문자를 ASCII character로 나눠줌 (A: 65, B: 66 - Z: 90)
            char[] charArray = compoundColorCode.ToCharArray();
            int ArrLength = charArray.Length;
            int index = -1;

            for (int i = 0; i < ArrLength; i++)
            {
                int ascChar = (int)charArray[i];
                if (ascChar >= 65 && ascChar <= 90)
                {
                    index += 1;
                    List<char> colorChar = new List<char>() { charArray[i] };
                    splitColorCodeDic.Add(index, colorChar);
                }
                else
                {
                    // Appends to the piece opened by the most recent uppercase letter, which index
                    // still points to.
                    List<char> values = splitColorCodeDic[index];
                    values.Add(charArray[i]);
                }
            }

            List<string> colorNameList = new List<string>();
            foreach (List<char> v in splitColorCodeDic.Values)
            {
                string colorName = new string(v.ToArray());
                colorNameList.Add(colorName);
            }
            return colorNameList;
        }
        /// <summary>
        /// Returns false as soon as a circuit in cirRefMap whose name appears in wireListMap maps
        /// to exactly the given color string (ordinal comparison), and true otherwise, including
        /// when either map is empty. References with a null or empty circuit name are skipped.
        /// </summary>
        public static bool GetOneToOneRelationsOtherLyrFigure(IHarnessDesign design, Dictionary<string, CircuitReference> cirRefMap,
                                                          Dictionary<string, string> wireListMap, string color)
        {
            ILayer layer = AppHelper.GetLayer(design, HarnessLayerType.Others);
            var oneToOneList = design.RelationContainer.OneToOneRelations;
            //FBD 회로에 대한 하네스 리스트 검색
            foreach (KeyValuePair<string, CircuitReference> cirRef in cirRefMap)
            {
                string cirString = cirRef.Value.CircuitName;
                if (string.IsNullOrEmpty(cirString))
                    continue;

                if (wireListMap.ContainsKey(cirString))
                {
                    string harnessColor = wireListMap[cirString];

                    if (harnessColor == color) return false;
                }
            }

            return true;
        }
    }
}
