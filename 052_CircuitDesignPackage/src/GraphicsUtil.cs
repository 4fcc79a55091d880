/*
 * Draws small preview bitmaps for solid fills, hatches, dot grids, text labels, line thicknesses
 * and dash patterns, and caches each one in a static dictionary keyed by color, style or text, so
 * repeated requests return the same Image instance. Each Create method rebuilds its dictionary if
 * ReleaseResource has nulled it. The remaining methods read and write stroke color, thickness,
 * dash pattern and fill on figures, recursing into CompoundFigure children and applying values
 * directly to TableFigure cells. The Real* readers return a sentinel (Color.Empty, -1 or
 * DashStyle.Custom) when the figures disagree, and ReSelectApplyStyleFigures widens a selection
 * with related conductor and symbol figures.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
// using Lemonade.Mathmatics.Geometry; (no file declares this namespace)

namespace CircuitDesignPackage
{
    public static class GraphicsUtil
    {
        /// <summary>
        /// Creates all six caches before first use; the lazy null checks in the Create methods are
        /// what keep them working after ReleaseResource sets four of these fields to null.
        /// </summary>
        static GraphicsUtil()
        {
            _fillRectImages = new Dictionary<int, Image>();
            _hatchImages = new Dictionary<HatchStyle, Image>();
            _dotRectImages = new Dictionary<string, Image>();
            _gridStepImages = new Dictionary<string, Image>();

            _dashImagesPerColor = new Dictionary<int, Dictionary<DashStyle, Image>>();
            _lineThicknessImagesPerColor = new Dictionary<int, List<LineThicknessImage>>();
        }

        public static Image CreateFillRectImage(Color color)
        {
            // Keys on the ARGB value, so two Color values with the same channels share one cached
            // bitmap even if only one of them is a named color.
            int key = color.ToArgb();
            if (_fillRectImages == null) _fillRectImages = new Dictionary<int, Image>();
            if (_fillRectImages.ContainsKey(key))
                return _fillRectImages[key];

            SolidBrush b = new SolidBrush(color);

            Bitmap fillRectImage = new Bitmap(IMG_RECT_WIDTH, IMG_RECT_HEIGHT);
            Graphics g = Graphics.FromImage(fillRectImage);
            g.FillRectangle(b, new Rectangle(0, 0, IMG_RECT_WIDTH, IMG_RECT_HEIGHT));
            _fillRectImages.Add(key, fillRectImage);
            b.Dispose();
            return fillRectImage;
        }

        public static Image CreateHatchedRectImage(HatchStyle style)
        {
            if (_hatchImages == null) _hatchImages = new Dictionary<HatchStyle, Image>();
            if (_hatchImages.ContainsKey(style))
                return _hatchImages[style];

            // The hatch is always black on white, so the cache needs only the style as its key.
            HatchBrush x = new HatchBrush(style, Color.Black, Color.White);

            Bitmap hatchRectImage = new Bitmap(IMG_RECT_WIDTH, IMG_RECT_HEIGHT);
            Graphics gx = Graphics.FromImage(hatchRectImage);
            gx.FillRectangle(x, new Rectangle(0, 0, IMG_RECT_WIDTH, IMG_RECT_HEIGHT));
            _hatchImages.Add(style, hatchRectImage);
            x.Dispose();
            return hatchRectImage;
        }

        public static Image CreateDotRectImage(Size size, Color backColor, Color dotColor)
        {
            // The key is built from the two colors alone, so the size is not part of it: a later
            // call with the same colors returns the bitmap drawn at the first call's size.
            string str = backColor.ToString() + dotColor.ToString();
            if (_dotRectImages == null) _dotRectImages = new Dictionary<string,Image>();
            if (_dotRectImages.ContainsKey(str))
                return _dotRectImages[str];

            SolidBrush x = new SolidBrush(backColor);

            Bitmap hatchRectImage = new Bitmap(size.Width, size.Height);
            Graphics gx = Graphics.FromImage(hatchRectImage);
            gx.FillRectangle(x, new Rectangle(0, 0, size.Width, size.Height));

            SolidBrush b = new SolidBrush(dotColor);
            // The dot spacing is a fifth of the width and is used on both axes; for a 20x20 size
            // the gap is 4, so dots fall at 4, 8, 12 and 16 on each axis, 16 dots in all.
            float dGap = size.Width / 5f;
            float dx = dGap;
            float dy = dGap;

            for (float i = dx; i < size.Width; i += dGap)
            {
                for (float j = dy; j < size.Height; j += dGap)
                {
                    // Each dot is a 1x1 square shifted by half a pixel so that it is centred on
                    // the grid point.
                    gx.FillRectangle(b, i - 0.5f, j - 0.5f, 1, 1);
                }
            }
            _dotRectImages.Add(str, hatchRectImage);
            x.Dispose();
            b.Dispose();
            return hatchRectImage;
        }

        public static Image CreateGridStepImage(string text, Font font, Color backColor, Color textColor)
        {
            if (_gridStepImages == null) _gridStepImages = new Dictionary<string, Image>();
            // Cached by text only; a later call with the same text but a different font or colors
            // returns the first bitmap.
            if (_gridStepImages.ContainsKey(text))
                return _gridStepImages[text];

            // Create an empty Bitmap image
            Image imageTemp = new Bitmap(1, 1);
            // Create a graphics object on the image
            Graphics gTemp = Graphics.FromImage(imageTemp);

            // Ask graphics how large the text would be,
            // if drawn in this font
            SizeF textSize = gTemp.MeasureString(text, font);
            // The 1x1 bitmap exists only to get a Graphics for MeasureString, so both are disposed
            // before the real bitmap is made.
            imageTemp.Dispose();
            gTemp.Dispose();

            // create the bitmap to be the exact size
            // of the text
            Bitmap textBitmap = new Bitmap((int)textSize.Width, (int)textSize.Height);

            // associate the graphics object with 
            // this new Bitmap image
            Graphics g = System.Drawing.Graphics.FromImage(textBitmap);
            // The bitmap was sized by truncating the measured SizeF to int (37.8 x 15.2 becomes 37
            // x 15), so the text fits the bitmap with no padding; Clear paints the whole of it in
            // the background color before the text is drawn.
            g.Clear(backColor);
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.CompositingQuality = CompositingQuality.HighQuality;
            g.InterpolationMode = InterpolationMode.HighQualityBilinear;
            g.PixelOffsetMode = PixelOffsetMode.HighQuality;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            
            // draw the text onto that image
            Brush b = new SolidBrush(textColor);
            // Drawn at the origin so the text fills the measured area.
            g.DrawString(text, font, b, 0, 0, StringFormat.GenericDefault);
            g.Save();
            b.Dispose();
            g.Dispose();
            
            _gridStepImages.Add(text, textBitmap);
            return textBitmap;
        }

        public static Image CreateLineThicknessRectImage(float thickness)
        {
            // Black is the color used when none is given.
            return CreateLineThicknessRectImage(Color.Black, thickness);
        }

        /// <summary>
        /// Images are grouped per ARGB color, each group holding a list of thickness/image pairs
        /// that is scanned in order; a request matches a stored entry when AreEqual accepts the two
        /// thicknesses within tor, so with the default 0.001 a request for 1.0005 returns the image
        /// cached for 1.0, while the stored thickness is always the one that was requested.
        /// </summary>
        public static Image CreateLineThicknessRectImage(Color lineColor, float thickness, float tor = 0.001f)
        {
            if (_lineThicknessImagesPerColor == null) _lineThicknessImagesPerColor = new Dictionary<int, List<LineThicknessImage>>();
            int key = lineColor.ToArgb();
            if (_lineThicknessImagesPerColor.ContainsKey(key))
            {
                List<LineThicknessImage> li = _lineThicknessImagesPerColor[key];
                foreach (LineThicknessImage i in li)
                {
                    if (AreEqual(thickness, i.Thickness, tor))
                        return i.Image;
                }
            }
            else
            {
                // An empty list is registered here so that the Add further down can index the
                // dictionary without another check.
                _lineThicknessImagesPerColor.Add(key, new List<LineThicknessImage>());
            }

            Bitmap lineThicknessRectImage = new Bitmap(IMG_RECT_WIDTH, IMG_RECT_HEIGHT);
            Graphics g = Graphics.FromImage(lineThicknessRectImage);

            // The line runs horizontally from (8,10) to (72,10), leaving an 8-pixel margin on each
            // side of the 80x20 bitmap; because the pen is centred on y = 10, a thickness above 20
            // is cut off by the bitmap edges.
            float x = 8;
            float y = 10;
            float eqHeight = 1.5f;
            float height = eqHeight * 0.5f;

            Pen pen = new Pen(lineColor) 
            { 
                Width = thickness, 
            };
            g.DrawLine(pen, new PointF(x, y), new PointF(x + LINE_LENGTH, y));
            pen.Dispose();
            pen = null;

            _lineThicknessImagesPerColor[key].Add(new LineThicknessImage(thickness, lineThicknessRectImage));
            return lineThicknessRectImage;
        }

        public static Image CreateLinePatternImage(Color lineColor, DashStyle ds)
        {
            int key = lineColor.ToArgb();

            if (_dashImagesPerColor == null) _dashImagesPerColor = new Dictionary<int, Dictionary<DashStyle, Image>>();
            // Two-level lookup: the color's ARGB value first, then the dash style within that
            // color.
            if (_dashImagesPerColor.ContainsKey(key) && _dashImagesPerColor[key].ContainsKey(ds))
                return _dashImagesPerColor[key][ds];

            Bitmap linePatternImage = new Bitmap(IMG_RECT_WIDTH, IMG_RECT_HEIGHT);
            Graphics g = Graphics.FromImage(linePatternImage);

            float x = 8;
            float y = 10;
            float eqHeight = 1.5f;
            float height = eqHeight * 0.5f;
            // The pen width is fixed at 1.5 so that only the dash pattern differs between the
            // cached images.
            Pen pen = new Pen(lineColor) 
            { 
                Width = eqHeight, 
                DashStyle = ds,
            };
            g.DrawLine(pen, new PointF(x, y), new PointF(x + LINE_LENGTH, y));
            pen.Dispose();
            pen = null;

            // The inner dictionary for a color is created only when the first pattern for that
            // color is drawn.
            if (!_dashImagesPerColor.ContainsKey(key))
                _dashImagesPerColor.Add(key, new Dictionary<DashStyle, Image>());

            _dashImagesPerColor[key].Add(ds, linePatternImage);
            return linePatternImage;
        }

        /// <summary>
        /// Disposes and clears the fill, hatch, dash and thickness caches, then sets those fields
        /// to null; the dot and grid-step caches are left as they are. Images handed out earlier
        /// are disposed along with the caches.
        /// </summary>
        public static void ReleaseResource()
        {
            foreach (Image img in _fillRectImages.Values)
            {
                img.Dispose();
            }
            _fillRectImages.Clear();
            _fillRectImages = null;

            foreach (Image img in _hatchImages.Values)
            {
                img.Dispose();
            }
            _hatchImages.Clear();
            _hatchImages = null;

            foreach (Dictionary<DashStyle, Image> dic in _dashImagesPerColor.Values)
            {
                foreach (Image img in dic.Values)
                {
                    img.Dispose();
                }
                dic.Clear();
            }
            _dashImagesPerColor.Clear();
            _dashImagesPerColor = null;

            foreach (List<LineThicknessImage> li in _lineThicknessImagesPerColor.Values)
            {
                foreach (LineThicknessImage i in li)
                {
                    i.Image.Dispose();
                }
            }
            _lineThicknessImagesPerColor.Clear();
            _lineThicknessImagesPerColor = null;
        }

        /// <summary>
        /// Starting from the given figures, each figure with Category 5003 leads to its parent id;
        /// for every distinct parent, the child connections add the conductor figure that has the
        /// connection's Id and, for each used off-page attribute that has a follower, the symbol
        /// figure it points to. The result holds the originals plus these additions, each figure
        /// once.
        /// </summary>
        public static List<IFigure> ReSelectApplyStyleFigures(ICircuitDesign d, IEnumerable<IFigure> fs)
        {
            Dictionary<string, int> tempDic = new Dictionary<string, int>();
            // fs must not hold two figures with the same UniqueName, because ToDictionary throws
            // on a duplicate key; the dictionary also makes sure that an added figure never
            // duplicates one already present.
            Dictionary<string, IFigure> fDic = fs.ToDictionary(f => f.UniqueName);
            
            ILayer lc = AppHelper.GetLayer(d, CircuitLayerCategory.Conductor.ToString());
            ILayer lh = AppHelper.GetLayer(d, CircuitLayerCategory.Symbol.ToString());
            foreach (IFigure f in fs)
            {
                if (f.Category != 5003) continue;
                string parentSchmID = FindQueries.ParentSchmId(d, f.UniqueName);
                if (string.IsNullOrEmpty(parentSchmID)) continue;
                // tempDic serves only as a set of parents already expanded, so each parent is
                // queried once even when several selected figures share it; the stored 0 is never
                // read.
                if (tempDic.ContainsKey(parentSchmID)) continue;
                tempDic.Add(parentSchmID, 0);

                List<SchmConn> connList = FindQueries.ChildSchmsBySchmId(d, parentSchmID);
                
                foreach (SchmConn conn in connList)
                {
                    foreach (string key in conn.UsedOffPageSchmAttrIds)
                    {
                        if (!conn.FollowSchms.ContainsKey(key)) continue;
                        string followId = conn.FollowSchms[key]; //오프페이지 심볼 아이디 

                        IFigure fx = lh.FindFigure(followId);
                        // Added only when the symbol layer has the figure and it is not yet in the
                        // result, so entries from the original selection are kept.
                        if (fx != null && !fDic.ContainsKey(followId))
                            fDic.Add(followId, fx);
                    }
                    IFigure fc = lc.FindFigure(conn.Id);
                    if (fc != null && !fDic.ContainsKey(conn.Id))
                        fDic.Add(conn.Id, fc);
                }
            }

            return new List<IFigure>(fDic.Values);
        }

        /// <summary>
        /// Text and image figures are skipped. The first remaining figure sets the color through
        /// the single-figure overload, and every later one must match it through SameColor,
        /// otherwise the result is Color.Empty; for example red, red, blue gives Color.Empty. With
        /// an empty list, or only text and images, the result is Color.Empty. If the first figure
        /// yields Color.Empty, the next figure starts the comparison again.
        /// </summary>
        public static Color RealStrokeColor(List<IFigure> fs)
        {
            Color color = Color.Empty;
            foreach (IFigure f in fs)
            {
                IText txt = f as IText;
                if (txt != null) continue;
                ImageFigure imgf = f as ImageFigure;
                if (imgf != null) continue;

                if (color == Color.Empty)
                {
                    color = RealStrokeColor(f);
                }
                else
                {
                    if (SameColor(f, color) == false)
                        return Color.Empty;
                }
            }
            return color;
        }

        /// <summary>
        /// A plain figure gives its own StrokeColor and a compound without children gives
        /// Color.Empty. Otherwise the first child's color is used: categories above 0 and -3000
        /// take it without checking the other children, and any other compound returns it only when
        /// every non-null child, searched recursively, has the same color.
        /// </summary>
        public static Color RealStrokeColor(IFigure f)
        {
            CompoundFigure cf = f as CompoundFigure;
            if (cf == null)
                return f.StrokeColor;

            if (cf.Figures.Count == 0)
                return Color.Empty;

            Color color = cf.Figures[0].StrokeColor;
            if (f.Category > 0 || f.Category == -3000 ) // Symbol, SchmSymbol, Etc
            {
                return color;
            }
            else if (SameColor(f, color) == true)
            {
                return color;
            }
            else
                return Color.Empty;
        }

        /// <summary>
        /// Same scheme as the color version, with -1 meaning no value or mixed values; for example
        /// widths 1, 1 and 2 give -1. The comparison with -1 is exact, and later widths are matched
        /// within AreEqual's default tolerance.
        /// </summary>
        public static float RealStrokeThickness(List<IFigure> fs)
        {
            float w = -1;
            foreach (IFigure f in fs)
            {
                IText txt = f as IText;
                if (txt != null) continue;
                ImageFigure imgf = f as ImageFigure;
                if (imgf != null) continue;

                if (w == -1)
                {
                    w = RealStrokeThickness(f);
                }
                else
                {
                    if (SameLineThickness(f, w) == false)
                        return -1;
                }
            }
            return w;
        }

        /// <summary>
        /// A plain figure gives its own StrokeThickness and a compound without children gives -1.
        /// Otherwise the first child's thickness is used: categories above 0 and -3000 take it as
        /// is, and any other compound returns it only when all non-null children match within
        /// tolerance.
        /// </summary>
        public static float RealStrokeThickness(IFigure f)
        {
            CompoundFigure cf = f as CompoundFigure;
            if (cf == null)
                return f.StrokeThickness;

            if (cf.Figures.Count == 0)
                return -1f;

            float thickness = cf.Figures[0].StrokeThickness;
            if (f.Category > 0 || f.Category == -3000 ) // Symbol, SchmSymbol, Etc
            {
                return thickness;
            }
            else if (SameLineThickness(f, thickness) == true)
            {
                return thickness;
            }
            else
                return -1f;
        }

        /// <summary>
        /// DashStyle.Custom serves as the "unset or mixed" marker, so a figure whose actual style
        /// is Custom cannot be told apart from a mixed selection.
        /// </summary>
        public static DashStyle RealStrokePattern(List<IFigure> fs)
        {
            DashStyle ds = DashStyle.Custom;
            foreach (IFigure f in fs)
            {
                IText txt = f as IText;
                if (txt != null) continue;
                ImageFigure imgf = f as ImageFigure;
                if (imgf != null) continue;

                if (ds == DashStyle.Custom)
                {
                    ds = RealStrokePattern(f);
                }
                else
                {
                    if (SameLinePattern(f, ds) == false)
                        return DashStyle.Custom;
                }
            }
            return ds;
        }

        /// <summary>
        /// Mirrors the color and thickness versions: a plain figure gives its own dash style, a
        /// compound with children gives its first child's style (checked against all children
        /// except for categories above 0 and -3000), and anything else gives Custom.
        /// </summary>
        public static DashStyle RealStrokePattern(IFigure f)
        {
            CompoundFigure cf = f as CompoundFigure;
            if (cf == null)
                return f.StrokeDashStyle;

            if (cf.Figures.Count == 0)
                return DashStyle.Custom;

            DashStyle df = cf.Figures[0].StrokeDashStyle;
            if (f.Category > 0 || f.Category == -3000 ) // Symbol, SchmSymbol, Etc
            {
                return df;
            }
            else if (SameLinePattern(f, df) == true)
            {
                return df;
            }
            else
                return DashStyle.Custom;
        }

        /// <summary>
        /// Copies the three stroke properties of srcF onto each non-null direct child of dstCF;
        /// grandchildren and fill colors are not touched.
        /// </summary>
        public static void SetStyles(IFigure srcF, CompoundFigure dstCF)
        {
            foreach (IFigure f in dstCF.Figures)
            {
                if (f == null) continue;
                f.StrokeColor = srcF.StrokeColor;
                f.StrokeThickness = srcF.StrokeThickness;
                f.StrokeDashStyle = srcF.StrokeDashStyle;
            }
        }

        /// <summary>
        /// Stroke values come from the figure itself, or from its first child when it is a compound
        /// with children. FillColor is taken from an IFillFigure, then from an IText, and is
        /// otherwise left at PenStyle's default; IFillFigure is tested first, so a figure that is
        /// both gets the IFillFigure branch.
        /// </summary>
        public static PenStyle GetStyle(IFigure f)
        {
            CompoundFigure cf = f as CompoundFigure;

            Color color = f.StrokeColor;
            float thickness = f.StrokeThickness;
            DashStyle ds = f.StrokeDashStyle;
            if (cf != null)
            {
                if (cf.Figures.Count > 0)
                {
                    color = cf.Figures[0].StrokeColor;
                    thickness = cf.Figures[0].StrokeThickness;
                    ds = cf.Figures[0].StrokeDashStyle;
                }
            }

            IFillFigure filled = f as IFillFigure;
            if (filled != null)
            {
                PenStyle stCur = new PenStyle();
                stCur.Color = color;
                stCur.FillColor = filled.FillColor;
                stCur.Width = thickness;
                stCur.DashStyle = ds;
                return stCur;
            }
            else
            {
                IText txt = f as IText;
                if (txt != null)
                {
                    PenStyle stCur = new PenStyle();
                    stCur.Color = color;
                    stCur.FillColor = txt.FillColor;
                    stCur.Width = thickness;
                    stCur.DashStyle = ds;
                    return stCur;
                }
                else
                {
                    PenStyle stCur = new PenStyle();
                    stCur.Color = color;
                    stCur.Width = thickness;
                    stCur.DashStyle = ds;
                    return stCur;
                }
            }
        }

        /// <summary>
        /// Text figures keep their own StrokeColor. In a compound, text children are recolored
        /// through SetStyle, which sets both the stroke and the fill of the text to the new color,
        /// and the other children recurse. Table cells have only their StrokeColor set, with no
        /// recursion.
        /// </summary>
        public static void SetLineColor(IFigure f, Color color)
        {
            IText txt = f as IText;
            if (txt == null)
                f.StrokeColor = color;

            CompoundFigure cf = f as CompoundFigure;
            if (cf != null)
            {
                PenStyle stCur = new PenStyle();
                stCur.Color = color;
                stCur.FillColor = color;

                foreach (IFigure ff in cf.Figures)
                {
                    if (ff == null) continue;
                    if (ff is BackFillTextFigure || ff is TextFigure)
                        SetStyle(ff, stCur);
                    else
                        SetLineColor(ff, color);
                }
            }

            TableFigure tf = f as TableFigure;
            if (tf != null)
            {
                foreach (IFigure ff in tf.Figures)
                {
                    if (ff == null) continue;
                    ff.StrokeColor = color;
                }
            }

        }

        /// <summary>
        /// A non-compound figure goes through the two-argument overload and txtColor is ignored.
        /// For a compound, only the children are changed: each one is recolored first, then text
        /// children go through SetStyle with txtColor, so a non-empty txtColor overrides the line
        /// color on text.
        /// </summary>
        public static void SetLineColor(IFigure f, Color color, Color txtColor)
        {
            PenStyle stCur = new PenStyle();
            stCur.Color = color;
            stCur.FillColor = color;

            CompoundFigure cf = f as CompoundFigure;
            if (cf == null)
            {
                SetLineColor(f, color);
                return;
            }

            foreach (IFigure ff in cf.Figures)
            {
                if (ff == null) continue;
                SetLineColor(ff, color);
                if (ff is BackFillTextFigure || ff is TextFigure)
                    SetStyle(ff, stCur, txtColor);
            }

        }

        /// <summary>
        /// Unlike the two-argument SetStyle, this sets the text color from txtColor instead of
        /// ps.Color, does not call SetStrokeStyle and does not recurse. A width of 0 leaves the
        /// thickness unchanged. The fill is applied before the tag check, so tagged figures still
        /// receive it.
        /// </summary>
        public static void SetStyle(IFigure f, PenStyle ps, Color txtColor)
        {
            IFillFigure filled = f as IFillFigure;
            if (filled != null)
            {
                if (ps.FillColor != Color.Empty)
                    filled.FillColor = ps.FillColor;
            }

            if (f.Tag != null && f.Tag.ToString() == "SymbolHoleNum") return; // Schm Symbol의 Hole Num Text는 스타일 설정을 안한다.

            IText txt = f as IText;
            if (txt != null)
            {
                if (txtColor != Color.Empty)
                {
                    txt.FillColor = txtColor;
                    f.StrokeColor = txtColor; //Text의 Solid color적용
                }
            }

            if (ps.Width != 0)
                f.StrokeThickness = ps.Width;
        }

        /// <summary>
        /// Text figures keep their own StrokeColor. In a compound, every child is recolored through
        /// SetLineColor and text children then also go through SetStyle with the color as both
        /// stroke and fill. Table cells get the color directly.
        /// </summary>
        public static void SetColor(IFigure f, Color color)
        {
            IText txt = f as IText;
            if (txt == null)
                f.StrokeColor = color;

            CompoundFigure cf = f as CompoundFigure;
            if (cf != null)
            {
                PenStyle stCur = new PenStyle();
                stCur.Color = color;
                stCur.FillColor = color;

                foreach (IFigure ff in cf.Figures)
                {
                    if (ff == null) continue;
                    SetLineColor(ff, color);
                    if (ff is BackFillTextFigure || ff is TextFigure)
                        SetStyle(ff, stCur);
                }
            }

            TableFigure tf = f as TableFigure;
            if (tf != null)
            {
                foreach (IFigure ff in tf.Figures)
                {
                    ff.StrokeColor = color;
                }
            }
        }

        /// <summary>
        /// Only these four concrete fill types are changed; any other figure, including a compound,
        /// is left as it is.
        /// </summary>
        public static void SetFillColor(IFigure f, Color fillColor)
        {
            if (f is FillCircleFigure)
                (f as FillCircleFigure).FillColor = fillColor;
            else if (f is FillEllipseFigure)
                (f as FillEllipseFigure).FillColor = fillColor;
            else if (f is FillRectFigure)
                (f as FillRectFigure).FillColor = fillColor;
            else if (f is FillPolylineFigure)
                (f as FillPolylineFigure).FillColor = fillColor;
        }

        /// <summary>
        /// Sets the pattern on the figure itself, recursively on compound children, and directly on
        /// each table cell.
        /// </summary>
        public static void SetLinePattern(IFigure f, DashStyle ds)
        {
            f.StrokeDashStyle = ds;
            CompoundFigure cg = f as CompoundFigure;
            if (cg != null)
            {
                foreach (IFigure ff in cg.Figures)
                {
                    if (ff == null) continue;
                    SetLinePattern(ff, ds);
                }
            }

            TableFigure tf = f as TableFigure;
            if (tf != null)
            {
                foreach (IFigure ff in tf.Figures)
                {
                    if (ff == null) continue;
                    ff.StrokeDashStyle = ds;
                }
            }
        }

        /// <summary>
        /// Same traversal as SetLinePattern, applied to StrokeThickness.
        /// </summary>
        public static void SetLineThickness(IFigure f, float thickness)
        {
            f.StrokeThickness = thickness;
            CompoundFigure cg = f as CompoundFigure;
            if (cg != null)
            {
                foreach (IFigure ff in cg.Figures)
                {
                    if (ff == null) continue;
                    SetLineThickness(ff, thickness);
                }
            }

            TableFigure tf = f as TableFigure;
            if (tf != null)
            {
                foreach (IFigure ff in tf.Figures)
                {
                    if (ff == null) continue;
                    ff.StrokeThickness = thickness;
                }
            }
        }

        /// <summary>
        /// Steps in order: the fill color when it is set, an early return for tagged hole-number
        /// text (which also skips its children), text colors, the width unless it is 0,
        /// SetStrokeStyle, then recursion into compound children. Table cells receive only
        /// SetStrokeStyle.
        /// </summary>
        public static void SetStyle(IFigure f, PenStyle ps)
        {
            IFillFigure filled = f as IFillFigure;
            if (filled != null)
            {
                if(ps.FillColor != Color.Empty)
                    filled.FillColor = ps.FillColor;
            }

            if (f.Tag != null && f.Tag.ToString() == "SymbolHoleNum") return; // Schm Symbol의 Hole Num Text는 스타일 설정을 안한다.

            IText txt = f as IText;
            if (txt != null)
            {
                if (ps.FillColor != Color.Empty)
                {
                    txt.FillColor = ps.FillColor;
                }
                if (ps.Color != Color.Empty)
                {
                    // When both colors are set, this overwrites the fill written just above, so
                    // text ends up filled with ps.Color.
                    txt.FillColor = ps.Color;
                    f.StrokeColor = ps.Color; //Text의 Solid color적용
                }
            }

            if (ps.Width != 0)
                f.StrokeThickness = ps.Width;

            f.SetStrokeStyle(ps);
            CompoundFigure cf = f as CompoundFigure;
            if (cf != null)
            {
                foreach (IFigure ff in cf.Figures)
                {
                    if (ff == null) continue;
                    SetStyle(ff, ps);
                }
            }

            TableFigure tf = f as TableFigure;
            if (tf != null)
            {
                foreach (IFigure ff in tf.Figures)
                {
                    if (ff == null) continue;
                    ff.SetStrokeStyle(ps);
                }
            }
        }

        /// <summary>
        /// Performs the same one-level copy of stroke color, thickness and dash style as SetStyles.
        /// </summary>
        public static void SetStyle(IFigure srcF, CompoundFigure dstCF)
        {
            foreach (IFigure f in dstCF.Figures)
            {
                if (f == null) continue;
                f.StrokeColor = srcF.StrokeColor;
                f.StrokeThickness = srcF.StrokeThickness;
                f.StrokeDashStyle = srcF.StrokeDashStyle;
            }
        }

        #region Copy Styles
        /// <summary>
        /// Does nothing if either figure is null. Otherwise the top-level stroke and fill are
        /// always copied, and children are copied pairwise by index, recursively, only when both
        /// figures are ICompoundFigure with equal child counts; with different counts only the top
        /// level changes.
        /// </summary>
        public static void CopyStyles(IFigure srcF, IFigure dstF)
        {
            if (srcF == null || dstF == null) return;

            CopyStylesSwallow(srcF, dstF);

            ICompoundFigure scf = srcF as ICompoundFigure;
            ICompoundFigure dcf = dstF as ICompoundFigure;
            if (scf != null && dcf != null)
            {
                var srcCount = scf.Figures.Count;
                if (srcCount != dcf.Figures.Count)
                    return;

                for (var i = 0; i < srcCount; i++)
                {
                    CopyStyles(scf.Figures[i], dcf.Figures[i]);
                }
            }
        }

        /// <summary>
        /// The stroke properties are always copied; the fill is copied only when both figures are
        /// IFillFigure.
        /// </summary>
        private static void CopyStylesSwallow(IFigure srcF, IFigure dstF)
        {
            Color srcStrokeColor = srcF.StrokeColor;
            DashStyle srcDashStyle = srcF.StrokeDashStyle;
            float srcStrokeThickness = srcF.StrokeThickness;

            dstF.StrokeColor = srcStrokeColor;
            dstF.StrokeDashStyle = srcDashStyle;
            dstF.StrokeThickness = srcStrokeThickness;

            IFillFigure scf = srcF as IFillFigure;
            IFillFigure dcf = dstF as IFillFigure;

            if (scf != null && dcf != null)
            {
                dcf.FillColor = scf.FillColor;
            }
        }
        #endregion Copy Styles

        #region Check Styles
        /// <summary>
        /// For a compound, only the non-null children are compared, recursively, and the compound's
        /// own StrokeColor is ignored; a compound with no children counts as matching. Color.Equals
        /// also tells a named color apart from the same ARGB value built some other way.
        /// </summary>
        private static bool SameColor(IFigure f, Color c)
        {
            CompoundFigure cf = f as CompoundFigure;
            if (cf != null)
            {
                foreach(IFigure ff in cf.Figures)
                {
                    if (ff == null) continue;
                    if(!SameColor(ff, c)) return false;
                }
                return true;
            }

            if (f == null) return false;
            if (f.StrokeColor.Equals(c)) return true;
            return false;
        }

        /// <summary>
        /// Same traversal as SameColor, comparing dash styles.
        /// </summary>
        private static bool SameLinePattern(IFigure f, DashStyle ds)
        {
            CompoundFigure cf = f as CompoundFigure;
            if (cf != null)
            {
                foreach(IFigure ff in cf.Figures)
                {
                    if (ff == null) continue;
                    if(!SameLinePattern(ff, ds)) return false;
                }
                return true;
            }

            if (f == null) return false;
            if (f.StrokeDashStyle.Equals(ds)) return true;
            return false;
        }

        /// <summary>
        /// Same traversal as SameColor, comparing thicknesses within tor.
        /// </summary>
        private static bool SameLineThickness(IFigure f, float lineThickness, float tor = 0.001f)
        {
            CompoundFigure cf = f as CompoundFigure;
            if (cf != null)
            {
                foreach(IFigure ff in cf.Figures)
                {
                    if (ff == null) continue;
                    if(!SameLineThickness(ff, lineThickness, tor)) return false;
                }
                return true;
            }

            if (f == null) return false;
            if (AreEqual(f.StrokeThickness, lineThickness, tor)) return true;
            return false;
        }


        #endregion Check Styles

        #region Tool
        /// <summary>
        /// True when compare lies strictly inside (given - tor, given + tor): with given 1.0 and
        /// tor 0.001, 1.0005 passes, 1.002 fails, and a value exactly at the boundary is excluded.
        /// A tor of 0 or less never matches, not even equal values.
        /// </summary>
        public static bool AreEqual(float given, float compare, float tor = 0.001f)
        {
            float min = given - tor;
            float max = given + tor;
            if (compare > min && compare < max)
                return true;
            return false;
        }
        #endregion

        #region Define Const DATA
        /// <summary>
        /// Fill, hatch, thickness and pattern previews are 80x20 pixels, and preview lines are 64
        /// pixels long, starting at x = 8.
        /// </summary>
        private const int IMG_RECT_WIDTH = 80;
        private const int IMG_RECT_HEIGHT = 20;
        private const int LINE_LENGTH = 64;
        #endregion Define Const DATA

        #region Private Variables
        /// <summary>
        /// Fill previews keyed by ARGB value; disposed by ReleaseResource.
        /// </summary>
        private static Dictionary<int, Image> _fillRectImages;
        private static Dictionary<HatchStyle, Image> _hatchImages;
        /// <summary>
        /// Keyed by the concatenated color strings and by text respectively; ReleaseResource does
        /// not touch these two caches.
        /// </summary>
        private static Dictionary<string, Image> _dotRectImages;
        private static Dictionary<string, Image> _gridStepImages;

        /// <summary>
        /// Per-color caches; the thickness cache holds a list because thicknesses are matched
        /// within a tolerance rather than by exact key.
        /// </summary>
        private static Dictionary<int, Dictionary<DashStyle, Image>> _dashImagesPerColor;
        private static Dictionary<int, List<LineThicknessImage>> _lineThicknessImagesPerColor;
        #endregion Private Variables

    }
}
