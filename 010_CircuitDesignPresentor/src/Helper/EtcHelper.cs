/*
 * Builds the coloured figures that show wire colours in a circuit view. DivideWireBlocks splits a
 * cavity rectangle into one cell per wire. The other public methods turn a colour code into a
 * filled rectangle, circle or split circle with contrasting text. A colour code is cut at its
 * first underscore and split into sub-codes at each uppercase letter. One or two of those
 * sub-codes are then looked up in the colour map given to the constructor, and split results are
 * cached per instance. Text is black when its background colour's Name is a key of _colors and
 * white otherwise, and it turns cyan when it is wider than its background shape.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using System.Windows.Forms;

using System.Drawing;
using Color = System.Drawing.Color;

using Newtonsoft.Json;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSpreadsheet;
using DevExpress.Spreadsheet;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;

using ICSharpCode.SharpZipLib.Zip;
using DevExpress.XtraGrid.Menu;


using NetDataPkg;

using Lemonade;
using ZenbeNex.View;
using ZenbeNex.Kernel;
using ZenbeNex;
using Lemonade.Mathmatics;
using ZenbeNex.Util;
// using Lemonade.StringHelper; (no file declares this namespace)
// using Lemonade.XmlHelper; (no file declares this namespace)

// using CircuitDesignPackage.Core; (no file declares this namespace)
using CircuitDesignPackage.Report;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Util;

namespace CircuitDesignPresentor.Helper
{
    ///<summary> 회로도 이밎 Draw 관련
    ///Property Class Name: EtcHelper
    ///<para>Work: 회로도 이밎 Draw 관련</para>
    ///<para>Dev. Language: C#</para>
    ///<para>Date: 2018.04.02</para>
    ///<para>Version: 1.0</para>
    ///</summary>
    public class EtcHelper
    {
        /// <summary>
        /// Only the keys are used, through ContainsKey; the values stay 0. The keys are lowercase
        /// ARGB hex names, which is the form Color.Name returns for the opaque colours built in
        /// GetcolorRGBList.
        /// </summary>
        Dictionary<string, int> _colors;
        /// <summary>
        /// Cache from a compound colour code to its split sub-codes, filled by GetSplitColorCodes.
        /// Inputs that fail to split are not cached.
        /// </summary>
        Dictionary<string, List<string>> _splitColors;

        /// <summary>
        /// Maps a single sub-code to its ColorCodeElement, whose Argb value gives the fill colour.
        /// Codes missing from the map are skipped silently.
        /// </summary>
        public Dictionary<string, ColorCodeElement> _colorMap;

        #region Constructor
        public EtcHelper(Dictionary<string, ColorCodeElement> colorMap)
        {
            #region Initialize _colors
            _colors = new Dictionary<string, int>();
            _colors.Add("ffffffff", 0);
            _colors.Add("ffe36c09", 0);
            _colors.Add("ffffff00", 0);
            _colors.Add("ffffd75b", 0);
            _colors.Add("ff7cfc00", 0);
            _colors.Add("ffc0c0c0", 0);
            #endregion

            _splitColors = new Dictionary<string, List<string>>();
            _colorMap = colorMap;
        }
        #endregion

        /// <summary>
        /// Wire Cavity 분할 폭 계산
        /// </summary>
        /// <param name="cavityTxt"></param>
        /// <param name="cavityRect"></param>
        /// <param name="numOfWires"></param>
        /// <returns></returns>
        public List<Rectangle2D> DivideWireBlocks(IFigure cavityTxt, IRect cavityRect, int numOfWires)
        {
            // A null cavity gives an empty list rather than null, so callers can always iterate
            // the result.
            if (cavityRect == null)
                return new List<Rectangle2D>();

            // For define exact blocks
            double recalcHeight = 2.3;
            // With no cavity text the default 2.3 is trimmed from the height. A text whose centre
            // lies outside the cavity trims nothing.
            if (cavityTxt != null)
            {
                PointD pd = new PointD(cavityTxt.FitBox.CenterX, cavityTxt.FitBox.CenterY);

                if (GeometryUtil.Contains(cavityRect, pd))
                {
                    // Drops the part of the cavity below the text's bottom edge (Y2 minus
                    // FitBox.Bottom), clamped at zero so the rectangle never grows.
                    recalcHeight = cavityRect.Y2 - cavityTxt.FitBox.Bottom;
                    if (recalcHeight < 0)
                        recalcHeight = 0;
                }
                else
                    recalcHeight = 0;
            }

            // The trimmed rectangle keeps X1/Y1, so only the far edge in Y moves.
            Rectangle2D rect = new Rectangle2D(cavityRect.X1, cavityRect.Y1, cavityRect.Width, cavityRect.Height - recalcHeight);

            List<Rectangle2D> rectangles = new List<Rectangle2D>();
            double areaWidth = rect.Width;
            double areaHeight = rect.Height;

            // Gaps are 2.5% of the trimmed size. For example, a 20 x 10 area gives gaps of 0.5
            // horizontally and 0.25 vertically.
            double gapWidth = areaWidth * 0.025;
            double gapHeight = areaHeight * 0.025;

            // A single wire gets one block inset by a gap on every side. A negative size after the
            // inset yields an empty list.
            if (numOfWires == 1)
            {
                double blockWidth = rect.Width - (gapWidth * 2);
                double blockHeight = rect.Height - (gapHeight * 2);

                if (blockWidth < 0 || blockHeight < 0)
                    return rectangles;

                rectangles.Add(new Rectangle2D(rect.X + gapWidth, rect.Y + gapHeight, blockWidth, blockHeight));

                return rectangles;
            }

            // Two or three wires are stacked in one column of numOfWires rows. Zero or negative
            // counts make the loops below run no times, giving an empty list.
            int numVert = numOfWires;
            int numHoriz = 1;

            if (numOfWires > 3)
            {
                int recalcNum = numOfWires;
                // Rounding an odd count up to even means more cells can come back than wires. For
                // example, 5 wires give 6 cells.
                if (recalcNum % 2 != 0)
                    recalcNum++;

                // The integer cast floors the square root. For example, 6 gives 2.
                int temp = (int)System.Math.Sqrt(recalcNum);

                numHoriz = temp;
                // Ceiling division gives enough rows to hold recalcNum cells. For 6 with 2 columns
                // this is (6 + 1) / 2 = 3.
                numVert = (recalcNum + numHoriz - 1) / numHoriz;

                // Keeps the grid at least as wide as it is tall. For 5 wires the 2 x 3 result
                // becomes 3 columns by 2 rows, and for 7 wires (rounded to 8) the result is 4
                // columns by 2 rows.
                if (numVert > numHoriz)
                    UsefulUtil.Swap<int>(ref numVert, ref numHoriz);
            }

            // Each row and column has one more gap than blocks. For 2 wires in a 20 x 10 area the
            // blocks are (20 - 1) / 1 = 19 wide and (10 - 3 * 0.25) / 2 = 4.625 high.
            double blockWidth1 = (areaWidth - (gapWidth * ((double)numHoriz + 1))) / numHoriz;
            double blockHeight1 = (areaHeight - (gapHeight * ((double)numVert + 1))) / numVert;

            if (blockWidth1 < 0 || blockHeight1 < 0)
                return rectangles;

            // Starts at the cavity's own corner, which matches rect.X/rect.Y because the trimmed
            // rectangle keeps X1/Y1.
            double posX = cavityRect.X1;
            double posY = cavityRect.Y1;

            // Fills row by row, adding a gap before every row and every block. In the 2-wire
            // example, rows start at Y1 + 0.25 and Y1 + 5.125.
            for (int cntVert = 0; cntVert < numVert; cntVert++)
            {
                posY += gapHeight;
                posX = cavityRect.X1;
                for (int cntHoriz = 0; cntHoriz < numHoriz; cntHoriz++)
                {
                    posX += gapWidth;

                    rectangles.Add(new Rectangle2D(posX, posY, blockWidth1, blockHeight1));

                    posX += blockWidth1;
                }

                posY += blockHeight1;
            }

            return rectangles;
        }

        /// <summary>
        /// 직사각형 색상 생성
        /// </summary>
        /// <param name="vh"></param>
        /// <param name="rt"></param>
        /// <param name="color"></param>
        /// <param name="viewText"></param>
        /// <returns></returns>
        public IFigure GetRectColorBlock(IViewHandler vh, IRectangle2D rt, string color, string viewText, string wgi)
        {
            // For Version History 2015.5.7
            if (string.IsNullOrEmpty(color))
                return null;

            #region For version information
            int index = 0;
            // Only the text before the first underscore is a colour code, so "AB_x" becomes "AB".
            if (color.Contains(@"_".ToString()))
            {
                index = color.IndexOf('_');
                color = color.Substring(0, index);
            }
            #endregion

            // For Sum Color
            List<Color> rgbList = GetcolorRGBList(color);

            if (rgbList == null || rgbList.Count == 0)
                return null;

            double posX = rt.X;
            double posY = rt.Y;
            // The font size is 32.5% of the block height. The text is built at the corner, then
            // measured and moved so its box centre lands on the block centre.
            double fontSize = rt.Height * 0.325;
            TextFigure figure = new TextFigure(viewText, new PointD(posX, posY), fontSize) { FontStyle = System.Drawing.FontStyle.Bold };

            // For moving text
            Rectangle2D textRt = FigureItemUtil.GetTextBoundBox(figure, vh);

            figure.SetBoundBoxes(textRt);
            // The offset is taken from the measured box, so the starting point does not affect the
            // final position.
            Vector2D vec = new Vector2D(rt.CenterX - textRt.CenterX, rt.CenterY - textRt.CenterY);
            figure.Move(vec);

            // For Getting Figures
            List<IFigure> figures = new List<IFigure>();

            // Font Color
            if (_colors.ContainsKey(rgbList[0].Name))
            {
                // The label contrasts with the main (first) colour only, even when a second colour
                // is drawn.
                figure.FillColor = System.Drawing.Color.Black;
            }
            else
            {
                figure.FillColor = System.Drawing.Color.White;
            }

            // Color Ractangle
            List<PointD> pds = new List<PointD>();
            pds.Add(new PointD(rt.Left, rt.Top));
            pds.Add(new PointD(rt.Right, rt.Top));
            pds.Add(new PointD(rt.Right, rt.Bottom));
            pds.Add(new PointD(rt.Left, rt.Bottom));

            // The full rectangle is filled with the first colour. A second colour appears only as
            // corner triangles.
            FillPolylineFigure ply = new FillPolylineFigure(pds.ToArray(), rgbList[0]);
            figures.Add(ply);

            if (rgbList.Count > 1)
            {
                // Each triangle's legs are 42.5% of the block height. For example, a height of 10
                // gives legs of 4.25.
                double len = rt.Height * 0.425;

                double left = rt.Left;
                double bottom = rt.Bottom;
                double right = rt.Right;
                double top = rt.Top;

                // The first triangle has its right angle at (Left, Bottom). Its legs run along the
                // left edge and the bottom edge.
                PointD[] pds1 = new PointD[3] { new PointD(left, bottom), new PointD(left, bottom + len), new PointD(left + len, bottom) };

                FillPolylineFigure ply1 = new FillPolylineFigure(pds1, rgbList[1]);                
                figures.Add(ply1);

                // The second triangle sits at the opposite corner (Right, Top), so the two
                // triangles mark diagonal corners in the second colour.
                pds1 = new PointD[3] { new PointD(right, top), new PointD(right, top - len), new PointD(right - len, top) };

                FillPolylineFigure ply2 = new FillPolylineFigure(pds1, rgbList[1]);
                figures.Add(ply2);
            }

            // The text is appended after the filled shapes in the compound list.
            figures.Add(figure);

            // For world Product
            if (!string.IsNullOrEmpty(wgi))
            {
                // The extra label occupies a band across the full width, anchored at the block's
                // X/Y, about 30.8% of the block height. For example, a height of 10 gives a band
                // of about 3.08 and a font size of about 2.81.
                Rectangle2D rwgi = new Rectangle2D(rt.X, rt.Y, rt.Width, rt.Height*0.30796875);

                TextFigure fWGI = new TextFigure(wgi, new PointD(posX, posY), rwgi.Height*0.9125) { FontStyle = System.Drawing.FontStyle.Bold };

                // For moving text
                Rectangle2D textRt1 = FigureItemUtil.GetTextBoundBox(fWGI, vh);
                fWGI.SetBoundBoxes(textRt1);
                fWGI.FillColor = figure.FillColor;
                Vector2D vec1 = new Vector2D(rwgi.CenterX - textRt1.CenterX, rwgi.CenterY - textRt1.CenterY);
                // After centring in the band, the label is shifted a further 2.5% of its own
                // height along Y.
                vec1.Y += fWGI.Height * 0.025;
                fWGI.Move(vec1);

                figures.Add(fWGI);
            }

            // For Result
            CompoundFigure compoundFigure = new CompoundFigure(figures);

            return compoundFigure;
        }

        /// <summary>
        /// Draw Color Block
        /// </summary>
        /// <param name="vh"></param>
        /// <param name="bndFigure"></param>
        /// <param name="circuitColor"></param>
        /// <param name="sq"></param>
        /// <param name="sz"></param>
        /// <returns></returns>
        public IFigure GetColorBlock(IViewHandler vh, IFigure bndFigure, string circuitColor, string sq, System.Drawing.Size sz, string mat = "")
        {
            // An empty code gives null, but an unknown or unsplittable code gives an empty
            // CompoundFigure.
            if (string.IsNullOrEmpty(circuitColor))
                return null;

            #region For version information
            // Keeps the text before the first underscore, which gives the same result as the
            // Substring approach in the other methods.
            if (circuitColor.Contains("_"))
            {
                string[] split = circuitColor.Split('_');
                circuitColor = split[0];
            }
            #endregion

            // The circle fills 80% of the bounding figure's width, using a radius of 4 when there
            // is no bounding figure.
            double radius = (bndFigure != null)? bndFigure.FitBox.HalfWidth * 0.8 : 4;

            List<Color> rgbList = GetcolorRGBList(circuitColor);

            // Stays empty when the colour list has zero entries or more than two.
            CompoundFigure figures = new CompoundFigure();

            if (rgbList.Count == 1)
            {
                // One colour draws a full circle centred at the origin. The caller must move the
                // result into place.
                FillCircleFigure c = new FillCircleFigure(0, 0, radius, rgbList[0]) { StrokeColor = System.Drawing.Color.White };

                TextFigure sqT = new TextFigure(sq, new PointD(c.CenterX, c.CenterY), 2) { FontStyle = System.Drawing.FontStyle.Bold };
                TextFigure matT = new TextFigure(mat, new PointD(c.CenterX, c.CenterY), 2) { FontStyle = System.Drawing.FontStyle.Bold };

                if (_colors.ContainsKey(rgbList[0].Name))
                {
                    sqT.FillColor = System.Drawing.Color.Black;
                    matT.FillColor = System.Drawing.Color.Black;
                }
                else
                {
                    sqT.FillColor = System.Drawing.Color.White;
                    matT.FillColor = System.Drawing.Color.White;
                }

                sqT.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(sqT, vh));
                matT.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(matT, vh));
                c.SetBoundBoxes();

                // Text wider than the circle is coloured cyan. Only width is checked.
                if (c.FitBox.Width < matT.FitBox.Width)
                    matT.FillColor = System.Drawing.Color.Cyan;

                if (c.FitBox.Width < sqT.FitBox.Width)
                    sqT.FillColor = System.Drawing.Color.Cyan;

                // The centre is captured before the move so the offset below centres the sequence
                // text in the circle, 0.1 off along Y.
                double fcX = sqT.FitBox.CenterX;
                double fcY = sqT.FitBox.CenterY;

                c.Tag = "[ColorBlock]";

                sqT.Move(new Vector2D(c.CenterX - fcX, c.CenterY - fcY  - 0.1));
                sqT.Tag = "[SqText]";
                // The material text is centred horizontally with its bottom edge on the circle's
                // centre line.
                matT.Move(new Vector2D(c.CenterX - matT.FitBox.CenterX, c.CenterY - matT.FitBox.Bottom));
                matT.Tag = "[NmText]";


                List<IFigure> fcSet = new List<IFigure>() { c, sqT, matT  };
                figures = new CompoundFigure(fcSet);
            }
            else if (rgbList.Count == 2)
            {
                // Two colours split the circle with two parallel chords at plus and minus 20
                // degrees (angle 40). The two caps get the first colour and the band between the
                // chords gets the second colour.
                double cx = 0;
                double cy = 0;
                double innerRadius = radius;
                double angle = 40;
                double angleHalf = angle * 0.5;
                double start = angleHalf;
                double sweepAngle = 180 - angleHalf;
                double sweepAngle1 = 180 + angleHalf;
                double start1 = 360 - angleHalf;

                // These are the circle points at 160, 20, 340 and 200 degrees. Each chord joins a
                // point to its mirror: 160 with 20, and 200 with 340.
                PointD c11 = GeometryUtil.GetRotatePoint(cx, cy, innerRadius, MathUtil.DegreeToRadian(sweepAngle));
                PointD c22 = GeometryUtil.GetRotatePoint(cx, cy, innerRadius, MathUtil.DegreeToRadian(start));
                PointD c111 = GeometryUtil.GetRotatePoint(cx, cy, innerRadius, MathUtil.DegreeToRadian(start1));
                PointD c222 = GeometryUtil.GetRotatePoint(cx, cy, innerRadius, MathUtil.DegreeToRadian(sweepAngle1));

                SegmentFigure segFigure1 = new SegmentFigure(c11, c22);
                ArcFigure arcFigure1 = new ArcFigure(cx, cy, innerRadius, start, sweepAngle) { StrokeColor = Color.White };

                BaseFigure[] figure2 = new BaseFigure[2] { arcFigure1, segFigure1 };
                List<PointD> rd = FigureItemUtil.GetPathPolygon(figure2);
                // The first cap is bounded by its arc and the 160-20 chord.
                FillPolylineFigure pd1 = new FillPolylineFigure(rd.ToArray(), rgbList[0]) { StrokeColor = Color.White, Tag = "[ColorBlock]" };
                // Mirroring the first cap about cy gives the opposite cap in the same colour.
                IFigure right = pd1.MirrorX(cy);

                start = 360 - angleHalf;
                sweepAngle = angleHalf;
                ArcFigure arcFigure1_0 = new ArcFigure(cx, cy, innerRadius, start, sweepAngle);

                sweepAngle = 180 - angleHalf;
                sweepAngle1 = 180 + angleHalf;
                ArcFigure arcFigure1_1 = new ArcFigure(cx, cy, innerRadius, sweepAngle, sweepAngle1);

                SegmentFigure segFigure1_0 = new SegmentFigure(c22, c11);

                // The band is closed by arcs 340-20 and 160-200 together with the two chords,
                // walked in the order given in figure1 below.
                SegmentFigure segFigure1_1 = new SegmentFigure(c222, c111);

                // The start points are only placeholders. Both texts are later moved by offsets
                // taken from their measured boxes.
                TextFigure sqT = new TextFigure(sq, new PointD(segFigure1_0.CenterX - 1.9, -0.75), 2) { FontStyle = System.Drawing.FontStyle.Bold };
                TextFigure matT = new TextFigure(mat, new PointD(segFigure1_0.CenterX - 1.9, -0.75), 2) { FontStyle = System.Drawing.FontStyle.Bold };

                // For Text Positioning
                sqT.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(sqT, vh));
                matT.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(matT, vh));

                double fcX = sqT.FitBox.CenterX;
                double fcY = sqT.FitBox.CenterY;

                // The material text contrasts with the cap colour and the sequence text contrasts
                // with the band colour.
                if (_colors.ContainsKey(rgbList[0].Name))
                    matT.FillColor = System.Drawing.Color.Black;
                else
                    matT.FillColor = System.Drawing.Color.White;

                if (_colors.ContainsKey(rgbList[1].Name))
                    sqT.FillColor = System.Drawing.Color.Black;
                else
                    sqT.FillColor = System.Drawing.Color.White;

                BaseFigure[] figure1 = new BaseFigure[4] { arcFigure1_0, segFigure1_0, arcFigure1_1, segFigure1_1 };
                List<PointD> rd1 = FigureItemUtil.GetPathPolygon(figure1);

                FillPolylineFigure ply1 = new FillPolylineFigure(rd1.ToArray(), rgbList[1]) { StrokeColor = Color.White, Tag = "[ColorBlock]" };

                // The cyan fallback compares text width with the band polygon's width, not the
                // full circle.
                if (ply1.FitBox.Width < matT.FitBox.Width)
                    matT.FillColor = System.Drawing.Color.Cyan;

                if (ply1.FitBox.Width < sqT.FitBox.Width)
                    sqT.FillColor = System.Drawing.Color.Cyan;

                // Both texts are positioned on the band's centre, the same way as in the
                // one-colour case.
                sqT.Move(new Vector2D(ply1.FitBox.CenterX - fcX, ply1.FitBox.CenterY - fcY - 0.1));
                sqT.Tag = "[SqText]";
                matT.Move(new Vector2D(ply1.FitBox.CenterX - matT.FitBox.CenterX, ply1.FitBox.CenterY - matT.FitBox.Bottom));
                matT.Tag = "[NmText]";

                // Each piece of the split circle keeps the "[ColorBlock]" tag, and the texts keep
                // their own tags.
                List<IFigure> figureSet = new List<IFigure>() { pd1, right, ply1, sqT, matT };
                figures = new CompoundFigure(figureSet);
            }

            // Never null at this point. Callers get an empty compound for an unmatched code.
            return figures;
        }

        /// <summary>
        /// Split Single Or Multi ColorCode
        /// </summary>
        /// <param name="circuitColor"></param>
        /// <returns></returns>
        public List<Color> GetcolorRGBList(string circuitColor)
        {
            // Split color string
            List<Color> rgbList = new List<Color>();
            // Gives null when the code does not start with an uppercase letter.
            List<string> splitColors = GetSplitColorCodes(circuitColor);

            if (splitColors == null)
                return rgbList;

            // Only one or two sub-codes produce colours. Three or more leave the list empty.
            if (splitColors.Count == 1)
            {
                if (_colorMap.ContainsKey(splitColors[0]))
                {
                    Color c = Color.FromArgb(_colorMap[splitColors[0]].Argb);
                    // Rebuilding from R, G and B forces alpha to 255, so Name starts with "ff" and
                    // can match the _colors keys.
                    rgbList.Add(Color.FromArgb(c.R, c.G, c.B));
                }
            }
            else if (splitColors.Count == 2)
            {
                // A sub-code missing from the map is skipped, so index 0 may hold the second
                // code's colour and the list may have one entry.
                if (_colorMap.ContainsKey(splitColors[0]))
                {
                    Color c1 = Color.FromArgb(_colorMap[splitColors[0]].Argb);
                    rgbList.Add(Color.FromArgb(c1.R, c1.G, c1.B));
                }
                if (_colorMap.ContainsKey(splitColors[1]))
                {
                    Color c2 = Color.FromArgb(_colorMap[splitColors[1]].Argb);
                    rgbList.Add(Color.FromArgb(c2.R, c2.G, c2.B));
                }
            }

            return rgbList;
        }

        /// <summary>
        /// Splits a compound code at uppercase ASCII letters. Each capital starts a new sub-code
        /// and the characters after it are appended, so "AbC" becomes ["Ab", "C"]. A null code
        /// throws from the dictionary lookup.
        /// </summary>
        public List<string> GetSplitColorCodes(string compoundColorCode)
        {
            // A cache hit returns the same list instance every time, so callers must not modify
            // it.
            if (_splitColors.ContainsKey(compoundColorCode))
                return _splitColors[compoundColorCode];

            Dictionary<int, List<char>> cs = new Dictionary<int, List<char>>();

            char[] line = compoundColorCode.ToCharArray();
            int length = line.Length;

            int idx = -1;
            for (int i = 0; i < length; i++)
            {
                int c = line[i];

                // 0x41 to 0x5A is 'A' to 'Z'. Non-ASCII capitals do not start a new sub-code.
                if (c >= 0x41 && c <= 0x5A)
                {
                    idx++;
                    List<char> cd = new List<char>() { line[i] };
                    cs.Add(idx, cd);
                }
                else
                {
                    // A leading non-capital has no sub-code to join (idx is still -1), so the
                    // whole code is rejected with null, which is not cached.
                    if (cs.ContainsKey(idx) == false)
                        return null;

                    List<char> cd = cs[idx];
                    cd.Add(line[i]);
                }
            }

            // An empty code produces an empty list, and that empty list is cached.
            List<string> results = new List<string>();
            foreach (List<char> cd in cs.Values)
            {
                string st = new string(cd.ToArray());
                results.Add(st);
            }

            _splitColors.Add(compoundColorCode, results);

            return results;
        }

        /// <summary>
        /// Create Wire Connecting Color Block
        /// </summary>
        /// <param name="vh"></param>
        /// <param name="rt"></param>
        /// <param name="mfgwd"></param>
        /// <returns></returns>
        public List<IFigure> GetConnCircuitColorBlock(IViewHandler vh, IRectangle2D rt, MFGWireData mfgwd)
        {
            // For Version History 2015.5.7
            if (string.IsNullOrEmpty(mfgwd.COL) || string.IsNullOrEmpty(mfgwd.WIRE))
                return null;

            #region For version information
            int index = 0;
            // Truncation writes back to mfgwd.COL, so the caller's wire data keeps the shortened
            // code after this call.
            if (mfgwd.COL.Contains(@"_".ToString()))
            {
                index = mfgwd.COL.IndexOf('_');
                mfgwd.COL = mfgwd.COL.Substring(0, index);
            }
            #endregion

            // For Sum Color
            List<Color> rgbList = GetcolorRGBList(mfgwd.COL);

            if (rgbList == null || rgbList.Count == 0)
                return null;

            // Wire text shorter than five characters uses a fixed height of 3.25. Longer text uses
            // the block height.
            double height = rt.Height;
            // 3자리이상 DMXN 일경우, 사이즈를 제한 한다.
            if (mfgwd.WIRE.Length < 5)
                height = 3.25;

            double width = rt.Width;
            double posX = rt.X;
            double posY = rt.Y;
            TextFigure figure = new TextFigure(mfgwd.WIRE, new PointD(posX, posY), height);

            // For moving text
            Rectangle2D textRt = FigureItemUtil.GetTextBoundBox(figure, vh);
            figure.SetBoundBoxes(textRt);
            // The tag marks this text as the circuit reference among the returned figures.
            figure.Tag = "CircuitReference";

            // For resizing
            if (figure.FitBox.Width > width)
            {
                // Text wider than the block is shrunk to fit about its own centre. For example, a
                // width of 10 against text 12.5 wide scales by 0.8.
                double percent = System.Convert.ToDouble(width) / System.Convert.ToDouble(figure.FitBox.Width);
                figure = figure.ScaleAt(percent, new PointD(figure.FitBox.CenterX, figure.FitBox.CenterY)) as TextFigure;
                figure.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(figure, vh));
            }

            // For moving text
            Vector2D vec = new Vector2D(rt.CenterX - textRt.CenterX, rt.CenterY - textRt.CenterY);
            // The offset comes from the pre-scaling box. Because scaling was about that box's
            // centre, the text still lands centred in the block.
            figure.Move(vec);

            // For moving bounding box for text
            figure.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(figure, vh));

            // For Getting Figures
            List<IFigure> figures = new List<IFigure>();

            // Font Color
            if (_colors.ContainsKey(rgbList[0].Name))
                figure.FillColor = System.Drawing.Color.Black;
            else
                figure.FillColor = System.Drawing.Color.White;

            // Color Ractangle
            FillPolylineFigure ply = new FillPolylineFigure(new List<PointD>() { new PointD(rt.Left, rt.Top), new PointD(rt.Right, rt.Top),
                new PointD(rt.Right, rt.Bottom), new PointD(rt.Left, rt.Bottom) }.ToArray(), rgbList[0]) { Tag = "[ColorBlock]" };

            // Each filled shape gets its bounding box set before it is returned, and each carries
            // the "[ColorBlock]" tag.
            ply.SetBoundBoxes();
            figures.Add(ply);

            // A second colour adds the same diagonal corner triangles as GetRectColorBlock, with
            // 42.5% legs.
            if (rgbList.Count > 1)
            {
                double len = rt.Height * 0.425;

                double left = rt.Left;
                double bottom = rt.Bottom;
                double right = rt.Right;
                double top = rt.Top;

                PointD[] pds1 = new PointD[3] { new PointD(left, bottom), new PointD(left, bottom + len), new PointD(left + len, bottom) };

                FillPolylineFigure ply1 = new FillPolylineFigure(pds1, rgbList[1]) { Tag = "[ColorBlock]" }; 
                ply1.SetBoundBoxes();                 
                figures.Add(ply1);

                pds1 = new PointD[3] { new PointD(right, top), new PointD(right, top - len), new PointD(right - len, top) };

                FillPolylineFigure ply2 = new FillPolylineFigure(pds1, rgbList[1]) { Tag = "[ColorBlock]" };
                ply2.SetBoundBoxes();          
                figures.Add(ply2);
            }

            // The figures come back as a plain list, not a compound, with the text last.
            figures.Add(figure);

            return figures;
        }
    }
}
