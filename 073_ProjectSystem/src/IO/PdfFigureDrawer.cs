/*
 * Renders the figures of a circuit design onto an iTextSharp PDF content stream. Draw looks up a
 * drawing method by the figure's GeomType code. Before dispatching, it can set line width, dash
 * pattern and colours. Those colours come from PdfWriteDiagramInfos, using an entity type that may
 * be taken from a parent connection in the follow map built at construction. Group figures recurse
 * back through Draw, and text figures pick and register font files through dictionaries shared on
 * the IApp instance. Graphics state such as dash, colours and transform persists in the content
 * stream between calls, so each figure relies on what earlier calls left set.
 */
using System;
using ZenbeNex;
using iTextSharp.text.pdf;
using System.Drawing.Drawing2D;
using CircuitDesignPackage.Document;
using CircuitDesignPackage;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPackage.Configuration; (no file declares this namespace)
using ZenbeNex.Kernel;
using CircuitDesignPresentor.ExtendFigure;
using System.Drawing;
using System.Collections.Generic;
using Lemonade.Mathmatics;
using ZenbeNex.Util;
using System.Drawing.Imaging;
using System.IO;
using iTextSharp.text;
using MongoRepository;
using System.Diagnostics;
using System.Linq;

namespace ProjectSystem.IO
{
    /// <summary>
    /// 將圖面繪製至PDF類別
    /// </summary>
    public class PdfFigureDrawer{
        #region 欄位
        /// <summary>
        /// 繪圖方法
        /// </summary>
        public delegate void PdfDraw(IFigure f, PdfContentByte p);
        /// <summary>
        /// 繪圖方法對應表
        /// </summary>
        private Dictionary<int, PdfDraw> _drawers;
        private Dictionary<String, int> _fontPaths = new Dictionary<String, int>();

        /// <summary>
        /// Holds the font lookup tables and the registered-font record used by DrawText; these are
        /// shared with every other user of the same app instance.
        /// </summary>
        private readonly IApp _app;
        private readonly ICircuitDesign _diagram;
        /// <summary>
        /// Every dot drawn by DrawPixelCircle gets this radius, whatever radius the figure itself
        /// carries.
        /// </summary>
        private readonly float _pinRadius;
        /// <summary>
        /// Dash arrays keyed by dash style; SetLinePattern applies only the styles found here.
        /// </summary>
        private readonly Dictionary<DashStyle, float[]> _linePatterns;
        /// <summary>
        /// Scratch rectangle that BackFillRect overwrites on each call when it resizes an unrotated
        /// back fill to the measured text width.
        /// </summary>
        private Rectangle2D _resetBndRect;
        /// <summary>
        /// Four scratch corners that BackFillRect overwrites on each call when it resizes a back
        /// fill that has path points.
        /// </summary>
        private PointD[] _resetBndPnts;
        private readonly PdfWriteDiagramInfos _pwdis;
        /// <summary>
        /// Maps each id listed in a SchmConn's FollowSchms to that connection's Id, and
        /// GetEntityType reads it to borrow the parent's type.
        /// </summary>
        private Dictionary<String, String> _symbolNoneMoveParents;
        #endregion

        /// <summary>
        /// PdfFigureDrawer類別建構式
        /// </summary>
        /// <param name="app"></param>
        /// <param name="diagram"></param>
        /// <param name="pinRadius"></param>
        /// <param name="pwdis"></param>
        public PdfFigureDrawer(IApp app, ICircuitDesign diagram, float pinRadius,
            PdfWriteDiagramInfos pwdis) {
            _app = app;
            _diagram = diagram;
            _pinRadius = pinRadius;
            _linePatterns = pwdis.LinePatterns();
            _pwdis = pwdis;
              
            // These initial values are only placeholders; BackFillRect assigns every field it
            // reads before drawing with them.
            _resetBndRect = new Rectangle2D(0, 0, 1, 1);
            _resetBndPnts = new PointD[] { new PointD(0, 0), new PointD(0, 0),new PointD(0, 0), new PointD(0, 0),};

            // Dispatch table keyed by IFigure.GeomType; -96/-95 share DrawCircle, -94/-79 share
            // DrawEllipse and -86/-83 share DrawText, and any code not listed here is only logged
            // by Draw.
            _drawers = new Dictionary<int, PdfDraw>();
            _drawers.Add(-99, DrawLineSegment);
            _drawers.Add(-93, DrawArc);
            _drawers.Add(-92, DrawPolyline);
            _drawers.Add(-91, DrawFillPolyline);
            _drawers.Add(-96, DrawCircle); 
            _drawers.Add(-95, DrawCircle);
            _drawers.Add(-94, DrawEllipse);
            _drawers.Add(-79, DrawEllipse);
            _drawers.Add(-87, DrawCurve);
            _drawers.Add(-98, DrawRect);
            _drawers.Add(-97, DrawFillRect);
            _drawers.Add(-89, DrawGroup);
            _drawers.Add(-80, DrawTable);
            _drawers.Add(-82, DrawPixelCircle);
            _drawers.Add(-86, DrawText);
            _drawers.Add(-83, DrawText);
            _drawers.Add(-84, DrawImage);

            // The map depends on the ColorPrint value passed in here; setting the ColorPrint
            // property later does not rebuild it.
            _symbolNoneMoveParents = CreateSymbolNoneMoveParentsMap(diagram, pwdis.ColorPrint);
            ColorPrint = pwdis.ColorPrint;
        }

        #region 屬性
        /// <summary>
        /// 是否彩色列印
        /// </summary>
        public bool ColorPrint { get; set; }
        #endregion
          

        /// <summary>
        /// 將圖形繪製至pdf
        /// </summary>
        /// <param name="f">圖形</param>
        /// <param name="pcb">pdf</param>
        public void Draw(IFigure f,PdfContentByte pcb,bool resetStyle=true){ 
            // Unsupported geometry types produce only a debug message, so nothing is drawn for
            // them.
            if (_drawers.ContainsKey(f.GeomType)){
                // With resetStyle false the figure inherits the width, dash and colours currently
                // set on pcb, which is how DrawGroup lets children of category -3000 groups keep
                // the group's style.
                if (resetStyle) {
                    // Width is a quarter of StrokeThickness, for example thickness 2 gives a 0.5
                    // line width.
                    pcb.SetLineWidth(0.25f * f.StrokeThickness);  //mm  0.25
                    SetLinePattern(f, pcb);
                    SetStyles(f, pcb);
                } 
                // Style is set before the method runs because the drawing methods only build paths
                // and stroke or fill them with the current state.
                PdfDraw method = _drawers[f.GeomType];
                method(f, pcb);
            } else {
               Debug.WriteLine("Not supported draw geom type:" + f.GeomType);
            }
        }

        #region 方法
        /// <summary>
        /// 取出移動符號父層對應表
        /// </summary>
        /// <param name="cd"></param>
        /// <returns></returns>
        private Dictionary<String,String> CreateSymbolNoneMoveParentsMap(ICircuitDesign cd,bool colorPrint) {
            // Returns an empty map when there is no document or colour printing is off, so
            // GetEntityType then never substitutes a parent's type.
            Dictionary<String, String> map = new Dictionary<string, string>();
            if(cd==null || cd.CDocument==null || !colorPrint){ return map; }
            EntityManager eMgr = cd.CDocument.SchematicConnMgr;
            foreach (ICircuitEntity e in eMgr.Entities.Values){
                var adr = e as SchmConn;
                if (adr == null) { continue; }
                foreach (String follow in adr.FollowSchms.Values) {
                    // When several connections list the same follower, only the first one
                    // enumerated is kept.
                    if (!map.ContainsKey(follow)) map.Add(follow, adr.Id);
                }
            }
            return map;
        } 

        /// <summary>
        /// 設定線型
        /// </summary>
        /// <param name="f"></param>
        /// <param name="pcb"></param>
        private void SetLinePattern(IFigure f,PdfContentByte pcb){
            DashStyle ds = f.StrokeDashStyle;
            // Solid resets to a continuous line; a style missing from _linePatterns leaves
            // whatever dash the previous figure set.
            if (ds == DashStyle.Solid) {
                pcb.SetLineDash(0); 
            } else if (_linePatterns.ContainsKey(ds)){
                // The dash array is applied with phase 1.
                pcb.SetLineDash(_linePatterns[ds], 1);
            } 
        }

        /// <summary>
        /// 設定外框與內面顏色
        /// </summary>
        /// <param name="f"></param>
        /// <param name="pcb"></param>
        private void SetStyles(IFigure f,PdfContentByte pcb){
            // The connection found for the figure, if any, decides which entity type the colour
            // lookup receives.
            SchmConn schm = FindQueries.Schm(_diagram, f);
            int type = GetEntityType(f, schm);
            // Colours are resolved from the figure and the chosen type, then set as the stroke and
            // fill colours for everything drawn next.
            iTextSharp.text.Color border = _pwdis.StrokeColor(f, type);
            iTextSharp.text.Color innder = _pwdis.FillColor(f, type);
            pcb.SetColorStroke(border);
            pcb.SetColorFill(innder);
        }

        /// <summary>
        /// 取出連接物件類別
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        private int GetEntityType(IFigure f, SchmConn schm) {
            // Only connections of type -3000 whose figure UniqueName appears in the follow map
            // borrow the parent's type. For example, if the map holds that name → "A" and
            // connection A has type 5, the result is 5.
            if (schm != null && schm.Type == -3000) {
                if (_symbolNoneMoveParents.ContainsKey(f.UniqueName)) {
                    String id = _symbolNoneMoveParents[f.UniqueName];
                    SchmConn conn = FindQueries.Schm(_diagram, id);
                    // If the parent connection cannot be found, control falls through to the
                    // normal rule below.
                    if (conn != null) return conn.Type;
                }
            }
            // Without a connection the figure's own Category is used; otherwise the connection's
            // Type is used.
            int type = schm == null ? f.Category : schm.Type;
            return type;
        }

        /// <summary>
        /// 繪製組合圖型
        /// </summary>
        /// <param name="f"></param>
        /// <param name="pcb"></param>
        private void DrawGroup(IFigure f,PdfContentByte pcb){
            CompoundFigure group = f as CompoundFigure;
            bool resetStyle = true;
            // Category -3000 groups draw their children without resetting style, so the children
            // use the style Draw already set for the group figure itself.
            if (group.Category == -3000) resetStyle = false; 
            foreach (var child in group.Figures) {
                // Children go back through Draw, so nested groups recurse and unsupported child
                // types are only logged.
                Draw(child, pcb, resetStyle);
            }
        }

        /// <summary>
        /// 繪製表格
        /// </summary>
        /// <param name="f"></param>
        /// <param name="pcb"></param>
        private void DrawTable(IFigure f, PdfContentByte pcb) {
            TableFigure table = f as TableFigure;
            foreach (TableInfo info in table.TableInfos){ 
                // Each table cell line is drawn as a plain segment with the style already set for
                // the table figure.
                DrawLineSegment(info.Figure,pcb);
            }
        }

        /// <summary>
        /// 繪製圓點
        /// </summary>
        /// <param name="f"></param>
        /// <param name="pcb"></param>
        private void DrawPixelCircle(IFigure f, PdfContentByte pcb) {
            PinFigure pin = f as PinFigure;
            if (pin != null) {
                // Hidden pins are skipped; circles that are not PinFigure are always drawn.
                if (!pin.CanSee) return;
            }
            ICircle c = f as ICircle;
            // The circle is outlined only, never filled.
            pcb.Circle((float)c.CenterX, (float)c.CenterY, _pinRadius);
            pcb.Stroke();
        }

        /// <summary>
        /// 繪製線段
        /// </summary>
        /// <param name="f"></param>
        /// <param name="pcb"></param>
        private void DrawLineSegment(IFigure f,PdfContentByte pcb){
            SegmentFigure segment = f as SegmentFigure;
            // The segment is drawn as one path and stroked with the current stroke colour, width
            // and dash.
            pcb.MoveTo((float)segment.X1, (float)segment.Y1);
            pcb.LineTo((float)segment.X2, (float)segment.Y2); 
            pcb.Stroke();
        }

        /// <summary>
        /// 繪製多段線
        /// </summary>
        /// <param name="f"></param>
        /// <param name="pcb"></param>
        private void DrawPolyline(IFigure f,PdfContentByte pcb){
            PolylineFigure poly = f as PolylineFigure;
            if (poly == null) return;
            PointD[] pps = poly.Points;
            DrawPolyline(ref pps, pcb);
            // A closed polyline gets a segment back to its first point before stroking.
            if (poly.IsClosed)
                pcb.ClosePathStroke();
            else
                pcb.Stroke();
        }

        /// <summary>
        /// 繪製實心多段線
        /// </summary>
        /// <param name="f"></param>
        /// <param name="pcb"></param>
        private void DrawFillPolyline(IFigure f, PdfContentByte pcb) {
            IPolyPoint poly = f as IPolyPoint;
            if (poly == null) return;
            PointD[] pps = poly.Points;
            // The path is built twice because Fill consumes it; the second pass closes and strokes
            // the outline over the filled area.
            DrawPolyline(ref pps, pcb);
            pcb.Fill();
            DrawPolyline(ref pps, pcb);
            pcb.ClosePathStroke(); 
        }
        
         /// <summary>
        /// 繪製圓弧
        /// </summary>
        /// <param name="f"></param>
        /// <param name="pcb"></param>
        private void DrawArc(IFigure f,PdfContentByte pcb){
            ArcFigure arc = f as ArcFigure;
            double x = arc.CenterX, y = arc.CenterY, r = arc.Radius;
            // Arc takes the bounding square of the full circle, here centre ± radius, plus the
            // start angle and sweep in degrees.
            pcb.Arc((float)(x - r), (float)(y - r), 
                (float)(x + r), (float)(y + r),
                (float)arc.StartAngle, (float)arc.SweepAngle); 
            pcb.Stroke();
        }
         
        /// <summary>
        /// 繪製圓形
        /// </summary>
        /// <param name="f"></param>
        /// <param name="pcb"></param>
        private void DrawCircle(IFigure f,PdfContentByte pcb){
            CircleFigure cir = f as CircleFigure;
            float x = (float)cir.CenterX;
            float y = (float)cir.CenterY; 
            float r = (float)cir.Radius;  
            // Only figures that implement IFillFigure are filled, and the outline is then drawn on
            // a separately built path.
            bool fill = (f as IFillFigure) != null;
            if (fill) {
                pcb.Circle(x, y, r);
                pcb.Fill();
            }
            pcb.Circle(x, y, r);
            pcb.Stroke();
        }

        /// <summary>
        /// 繪製影像
        /// </summary>
        /// <param name="f"></param>
        /// <param name="pcb"></param>
        private void DrawImage(IFigure f,PdfContentByte pcb){
            ImageFigure img = f as ImageFigure;
            if (img.ImgSrc != null) {
                // The image is converted using the JPEG format, placed with its lower-left corner
                // at (X1, Y1), scaled to Width × Height, then rotated by RotationAngle degrees.
                iTextSharp.text.Image gif = iTextSharp.text.Image.GetInstance(img.ImgSrc, ImageFormat.Jpeg);
                gif.SetAbsolutePosition((float)img.X1, (float)img.Y1);
                gif.ScaleAbsoluteWidth((float)img.Width);
                gif.ScaleAbsoluteHeight((float)img.Height);
                gif.RotationDegrees = (float)img.RotationAngle; 
                pcb.AddImage(gif); 
            } else {
                // Without an image source, a placeholder is drawn instead: the fit box outline
                // crossed by both diagonals.
                DrawRectangle(img.FitBox, pcb);
                pcb.ClosePathStroke();
                SegmentFigure seg1 = new SegmentFigure(img.X1, img.Y1, img.X2, img.Y2);
                SegmentFigure seg2 = new SegmentFigure(img.X1, img.Y2, img.X2, img.Y1);
                DrawLineSegment(seg1,pcb);
                DrawLineSegment(seg2, pcb);
            }
        }

        /// <summary>
        /// 繪製橢圓
        /// </summary>
        /// <param name="f"></param>
        /// <param name="pcb"></param>
        private void DrawEllipse(IFigure f,PdfContentByte pcb){
            bool fill = (f as IFillFigure) != null;
            EllipseFigure ellipse = f as EllipseFigure;
            double x = ellipse.CenterX, y = ellipse.CenterY;
            double major = ellipse.Major,minor = ellipse.Minor; 
            // Major and Minor act as half-axes: centre (10, 5) with major 4 and minor 2 gives a
            // box from x 6 to 14 and y 3 to 7.
            float left = (float)(x - major), right = (float)(x + major);
            float bottom = (float)(y - minor), top = (float)(y + minor);
            // Angles under 0.001 in magnitude are treated as no rotation, and the ellipse is drawn
            // directly.
            if (Math.Abs(ellipse.RotationAngle) < 0.001) {
                if (fill) {
                    pcb.Ellipse(left, bottom, right, top);
                    pcb.Fill();
                }
                pcb.Ellipse(left, bottom, right, top);
                pcb.Stroke(); 
            } else{ 
                PointF center = new PointF((float)x, (float)y);
                Matrix m = new Matrix();
                // The System.Drawing matrix rotates about the centre and is concatenated onto the
                // PDF transform, so the unrotated box is drawn rotated.
                m.RotateAt((float)ellipse.RotationAngle, center);
                pcb.Transform(m);
                if (fill) {
                    pcb.Ellipse(left, bottom, right, top);
                    pcb.Fill();
                }
                pcb.Ellipse(left, bottom, right, top);
                pcb.Stroke();
                // The opposite rotation is applied afterwards, so later figures are not drawn in
                // the rotated space.
                m.Reset(); 
                m.RotateAt(-(float)ellipse.RotationAngle, center);
                pcb.Transform(m);
            }
        }

        /// <summary>
        /// 繪製曲線
        /// </summary>
        /// <param name="f"></param>
        /// <param name="pcb"></param>
        private void DrawCurve(IFigure f,PdfContentByte pcb){
            BezierSplineFigure curve = f as BezierSplineFigure;
            int num = curve.NumOfPoints;
            PointD[] pps = curve.Points;
            // Points are read in independent groups of four (start, two controls, end), and
            // leftovers are ignored. For example, 10 points give 2 curves from indices 0–3 and
            // 4–7, and points 8–9 are unused.
            int bezierPoint = num / 4;
            int index = 0;
            for (int i = 0; i < bezierPoint; i++) {
                float startX = 0, startY = 0;
                float controlPoint1X = 0, controlPoint1Y = 0;
                float controlPoint2X = 0, controlPoint2Y = 0;
                float endX = 0, endY = 0;

                index = i * 4;
                startX = (float)pps[index].X;
                startY = (float)pps[index].Y;
                controlPoint1X = (float)pps[index + 1].X;
                controlPoint1Y = (float)pps[index + 1].Y;
                controlPoint2X = (float)pps[index + 2].X;
                controlPoint2Y = (float)pps[index + 2].Y;
                endX = (float)pps[index + 3].X;
                endY = (float)pps[index + 3].Y;
                // Each curve is its own stroked path, so consecutive curves are not joined into
                // one path.
                pcb.MoveTo(startX, startY);
                pcb.CurveTo(controlPoint1X, controlPoint1Y, controlPoint2X, controlPoint2Y, endX, endY);
                pcb.Stroke(); 
            }
        }       

        /// <summary>
        /// 繪製文字
        /// </summary>
        /// <param name="f"></param>
        /// <param name="pcb"></param>
        private void DrawText(IFigure f,PdfContentByte pcb){ 
            IText txt = f as IText;
            // The font file name is looked up by the font first, then by family name if that
            // yields nothing.
            String fontFile = FontUtils.GetSystemFontFileName(txt.Font);
            if (String.IsNullOrEmpty(fontFile)) fontFile = FontUtils.GetSystemFontFileName(txt.FontFamilyName);
            fontFile = FontUtils.GetReFontFileName(fontFile);
            String fontName = txt.FontFamilyName;
            fontName = FontUtils.GetReFontFamilyName(fontName);
            string fontPath;
            Single writingWidth = -1f;
            iTextSharp.text.Font iFont = null;
            // A font is only loaded when the app knows the family and a file name was found;
            // otherwise iFont stays null and Times-Roman is used.
            if(_app.FontNameToFileNames.ContainsKey(fontName) && !String.IsNullOrEmpty(fontFile)) {
                List<String> fonts = _app.FontNameToFileNames[fontName];
                // Registration happens once per family per app; RegisteredFonts records the
                // family, and FontFullPathNameToFileNames keeps each path from being registered
                // twice.
                if (!_app.RegisteredFonts.ContainsKey(fontName)) {
                    _app.RegisteredFonts.Add(fontName, true);
                    foreach (String font in fonts) {
                        fontPath = font;
                        if (_app.FontFullPathNameToFileNames.ContainsKey(fontPath)) {
                            continue;
                        }
                        _app.FontFullPathNameToFileNames.Add(fontPath, System.IO.Path.GetFileName(fontPath));
                        FontFactory.Register(fontPath);
                    }
                }

                String writingFontPath = "";
                // A family with one file uses it directly; with several, the file whose name
                // equals fontFile is chosen, and if none matches no font is loaded.
                if (fonts.Count == 1) {
                    writingFontPath = fonts[0];
                }else {
                    foreach (String font in fonts) {
                        fontPath = font;
                        String fullPath = _app.FontFullPathNameToFileNames[fontPath];
                        if (fullPath.Equals(fontFile)) {
                            writingFontPath = fontPath;
                            break;
                        }
                    }
                }
                
                if (!String.IsNullOrEmpty(writingFontPath)){
                    string fileName = System.IO.Path.GetFileName(writingFontPath);
                    // A TrueType collection needs ",index" appended to the path, for example
                    // "x.ttc" with index 2 becomes "x.ttc,2", and a negative index falls back to
                    // 0.
                    if (fileName.Contains(".ttc")){
                        int fontIndex = FontUtils.GetFontCollectionIndex(txt.FontFamilyName);
                        string writingPath = "";
                        if (fontIndex >= 0)
                            writingPath = writingFontPath + "," + fontIndex.ToString();
                        else
                            writingPath = writingFontPath + ",0";
                        
                        // The font is loaded with Identity-H encoding and embedding requested.
                        iFont = FontFactory.GetFont(writingPath, BaseFont.IDENTITY_H, true); 
                    } else{
                        iFont = FontFactory.GetFont(writingFontPath, BaseFont.IDENTITY_H, true); 
                    }
                }
            }

            if(iFont!=null){
                pcb.SetFontAndSize(iFont.BaseFont, (float)txt.Height);
                // The text width at the font size Height is measured and passed to BackFillRect so
                // the white backing matches the written text.
                writingWidth = iFont.BaseFont.GetWidthPoint(txt.Text, (float)txt.Height);
            } else{
                // Fallback font when no file could be resolved: the built-in Times-Roman with
                // Cp1250 encoding, not embedded.
                BaseFont bf = BaseFont.CreateFont("Times-Roman", "Cp1250", false);
                pcb.SetFontAndSize(bf, (float)txt.Height);
                writingWidth = bf.GetWidthPoint(txt.Text, (float)txt.Height); 
            }
            // BackFillRect switches the fill colour to white, so SetStyles must run after it or
            // the text itself would be written in white.
            BackFillRect(f, pcb,writingWidth);
            SetStyles(f, pcb); 
            
            float x = (float)txt.X;
            float y = (float)txt.Y;
            // Rotation is passed in degrees to WriteText.
            float rot = (float)f.RotationAngle;
            float h = (float)txt.Height;
            pcb.BeginText(); 
            WriteText(txt.Text, x, y, h, rot, pcb);
            pcb.EndText();
        }

        /// <summary>
        /// 寫文字
        /// </summary>
        /// <param name="txt"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="h"></param>
        /// <param name="rotation"></param>
        /// <param name="pcb"></param>
        private void WriteText(string txt, float x, float y, float h, 
            float rotation, PdfContentByte pcb) {

            String newLine = Environment.NewLine;
            // Single-line text is written in one call. Multi-line text is written piece by piece,
            // moving one text height below the baseline for each line break.
            if (!txt.Contains(newLine)) {
                pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, txt,
                    x, y, rotation);
                return;
            } 
            // Each entry carries one piece of text and the number of line breaks that follow it.
            List<StringSplitInfo> infos = Generator.SSIs(txt);
            int totalNewLineCnt = infos.Sum(s => s.NextNewLineCount);
            float firstY = y;
            float firstX = x;
            // Degrees are converted to radians for the sine and cosine offsets below.
            double rad = rotation * Math.PI / 180.0;
            foreach (StringSplitInfo info in infos) {
                string single = info.SingleText;
                int cnt = info.NextNewLineCount;
                // Empty pieces, such as those between consecutive line breaks, write nothing and
                // only advance the position.
                bool hasText = !String.IsNullOrEmpty(single);
                if (hasText) {
                    pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, single,
                        firstX, firstY, rotation);
                }
                // Each following piece is placed cnt × h below the rotated baseline, for example
                // two line breaks with height 3 and no rotation move it down by 6.
                firstX += (float)(cnt * h * Math.Sin(rad));
                // With rotation 90 the same step moves along x instead: one break at height 3 adds
                // 3 to x and leaves y unchanged.
                firstY -= (float)(cnt * h * Math.Cos(rad));
            }
             
        }

        /// <summary>
        /// 取得新行字串
        /// </summary>
        /// <param name="txt"></param>
        /// <returns></returns>
        private string GetText(string txt) {
            // Text without Environment.NewLine is returned unchanged; otherwise every newline
            // becomes the two characters backslash and r, because a verbatim string does not
            // interpret the escape.
            String newLine = Environment.NewLine;
            if (!txt.Contains(newLine)) {
                return txt;
            }
            String replacedWith = @"\r";
            String replaced = txt.Replace(newLine, replacedWith);
            return replaced;
        }

        /// <summary>
        /// 繪製矩型
        /// </summary>
        /// <param name="f"></param>
        /// <param name="pcb"></param>
        private void DrawRect(IFigure f,PdfContentByte pcb){
            RectangleFigure rect = f as RectangleFigure;
            // A boundary polygon, when present, is traced through its corner points; otherwise the
            // axis-aligned fit box is used.
            BoxPolygon box = rect.BoundaryPolygon;
            if (box != null) {
                PointD[] pps = box.Points;
                DrawPolyline(ref pps, pcb);
                pcb.ClosePathStroke();
            } else {
                DrawRectangle(f.FitBox,pcb);
                pcb.ClosePathStroke();
            }
        }

        /// <summary>
        /// 繪製實心矩型
        /// </summary>
        /// <param name="f"></param>
        /// <param name="pcb"></param>
        private void DrawFillRect(IFigure f, PdfContentByte pcb) {
            FillRectFigure rect = f as FillRectFigure;
            BoxPolygon box = rect.BoundaryPolygon;
            if (box != null) {
                PointD[] pps = box.Points;
                DrawPolyline(ref pps, pcb);
                // ClosePathFillStroke closes the path, fills it with the fill colour and outlines
                // it with the stroke colour in one operation.
                pcb.ClosePathFillStroke();
                pcb.Fill();
            }else {
                DrawRectangle(f.FitBox, pcb); 
                pcb.ClosePathFillStroke();
                pcb.Fill();
            }
        }

        /// <summary>
        /// 繪製底下實心矩型
        /// </summary>
        /// <param name="f"></param>
        /// <param name="pcb"></param>
        /// <param name="resetBoundWidth">文字長度</param>
        private void BackFillRect(IFigure f, PdfContentByte pcb,float resetBoundWidth) {
            BackFillTextFigure rect = f as BackFillTextFigure;
            // Only BackFillTextFigure gets a backing; other text figures return here before any
            // state changes.
            if (rect == null) return;
            pcb.SetColorFill(iTextSharp.text.Color.WHITE); 
            // A non-positive measured width, such as 0 for empty text, keeps the figure's own
            // bounds.
            bool resetWidth = resetBoundWidth > 0;
            
            PointD[] pathPoints = rect.PathPoints;
            double x = rect.X, y = rect.Y, hi = rect.Height;
            if (pathPoints != null) {
                if (resetWidth) {
                    // Corners 0→1 form the baseline edge, and 0→3 and 1→2 form the sides. The
                    // baseline is scaled to the text width in its own direction while the sides
                    // are copied, so (0,0)→(10,0) with width 5 gives times 0.5 and disX 5.
                    PointD left = pathPoints[0], right = pathPoints[1];
                    double originalWidth = GeometryUtil.GetDistance(left, right);
                    double times = resetBoundWidth / originalWidth;
                    double disX = (right.X - left.X) * times;
                    double disY = (right.Y - left.Y) * times;

                    double topDisX = pathPoints[3].X - pathPoints[0].X;
                    double topDisY = pathPoints[3].Y - pathPoints[0].Y;
                    double topResetDisX = pathPoints[2].X - pathPoints[1].X;
                    double topResetDisY = pathPoints[2].Y - pathPoints[1].Y;

                    // The resized polygon is anchored at the figure's X and Y rather than at
                    // pathPoints[0].
                    _resetBndPnts[0].X = x;
                    _resetBndPnts[0].Y = y;
                    _resetBndPnts[1].X = x + disX;
                    _resetBndPnts[1].Y = y + disY;
                    _resetBndPnts[2].X = _resetBndPnts[1].X + topResetDisX;
                    _resetBndPnts[2].Y = _resetBndPnts[1].Y + topResetDisY;
                    _resetBndPnts[3].X = x + topDisX;
                    _resetBndPnts[3].Y = y + topDisY;

                    // The scratch array is passed by ref, but DrawPolyline only reads it.
                    DrawPolyline(ref _resetBndPnts, pcb);
                } else{
                    DrawPolyline(ref pathPoints, pcb);
                }
            } else {
                // Without path points, an axis-aligned box is used: from (X, Y), as wide as the
                // text and as tall as Height.
                if (resetWidth) {
                    _resetBndRect.X = x;
                    _resetBndRect.Y = y;
                    _resetBndRect.Width = resetBoundWidth;
                    _resetBndRect.Height = hi;
                    DrawRectangle(_resetBndRect, pcb);
                } else{
                    DrawRectangle(f.FitBox, pcb);
                }
            }
            // The backing is filled only, with no outline, which closes the open path implicitly.
            pcb.Fill();
        }

        /// <summary>
        /// 繪製多邊形線段
        /// </summary>
        /// <param name="pps"></param>
        /// <param name="pcb"></param>
        private void DrawPolyline(ref PointD[] pps, PdfContentByte pcb) {
            // Only the path is built (a move to the first point, then a line to each following
            // point); the caller must stroke, fill or close it. The array needs at least one
            // point, because pps[0] is read unconditionally.
            int len = pps.Length;
            PointD start = pps[0];
            pcb.MoveTo((float)start.X, (float)start.Y);
            for (int i = 1; i < len; i++) {
                PointD p = pps[i];
                pcb.LineTo((float)p.X, (float)p.Y);
            }
        }

        /// <summary>
        /// 繪製矩型物件
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="pcb"></param>
        private void DrawRectangle(IRectangle2D rect,PdfContentByte pcb) {
            // The path runs bottom-left, top-left, top-right, bottom-right and leaves the fourth
            // side open, so callers finish it with a closing or filling operator.
            float lf = (float)rect.Left; 
            float bt = (float)rect.Bottom; 
            float rt = (float)rect.Right; 
            float tp = (float)rect.Top; 
            pcb.MoveTo(lf, bt);
            pcb.LineTo(lf, tp);
            pcb.LineTo(rt, tp);
            pcb.LineTo(rt, bt); 
        } 
        #endregion
    }
}
