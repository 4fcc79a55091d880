/*
 * Renders diagram figures onto an iTextSharp PdfContentByte. The constructor maps each supported
 * geometry type to one drawing routine. It also builds a lookup from child symbol ids to the
 * schematic connection that lists them, and registers system font files for two family names. Draw
 * picks the routine by GeomType, and first sets line width, dash pattern and colours unless told
 * not to; group figures call Draw again for each inner figure. Routines build paths with MoveTo,
 * LineTo, Arc or CurveTo and then end them with Stroke, Fill or a closing variant, while the
 * helpers DrawPolyline and DrawRectangle only add path segments. Text drawing resolves a font
 * through the app's shared font tables, can paint a white backing box, and steps multi-line text
 * along its rotated baseline.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPackage.Converter; (no file declares this namespace)
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.ExtendFigure;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Linq;
using iTextSharp.text.pdf;
using System.Drawing.Imaging;
using iTextSharp.text;
// using CircuitDesignCommands.Generator; (no file declares this namespace)
using MongoRepository;
using System.Globalization;
using AccessConfigService;
using CircuitDesignPresentor.Network;
using NetDataPkg;
using System.IO;
using System.Drawing.Text;

namespace ProjectSystem.IO
{
    public class PdfFigureDrawer
    {
        /// <summary>
        /// Supplies the dash arrays and the stroke and fill colours for each figure and entity
        /// type.
        /// </summary>
        private PdfWriteDiagramInfos _pwdis;
        private Dictionary<DashStyle, float[]> _linePatterns;
        /// <summary>
        /// Keyed by the integer value of GeomTypes, and several types share one routine, such as
        /// CIRCLE and FILL_CIRCLE. A type missing here is only reported to the debug output by
        /// Draw.
        /// </summary>
        private Dictionary<int, PdfDraw> _drawers = null;
        private IApp _app = null;
        private ICircuitDesign _diagram = null;
        /// <summary>
        /// Radius used for every pin circle, regardless of any radius on the figure itself.
        /// </summary>
        private readonly float _pinRadius;
        /// <summary>
        /// Maps a child symbol id to the id of the schematic connection whose FollowSchms lists it;
        /// empty unless colour printing was on at construction.
        /// </summary>
        private Dictionary<string, string> _symbolNoneMoveParents;
        private Dictionary<string, int> _fontPaths = new Dictionary<string, int>();

        public PdfFigureDrawer(IApp app, ICircuitDesign diagram, float pinRadius, PdfWriteDiagramInfos pwdis)
        {
            _app = app;
            _diagram = diagram;
            _pinRadius = pinRadius;
            _linePatterns = pwdis.LinePatterns();
            _pwdis = pwdis;
            _drawers = new Dictionary<int, PdfDraw>();
            _drawers.Add((int)GeomTypes.LINE_SEGMENT, DrawLineSegment);
            _drawers.Add((int)GeomTypes.FILL_ARC, DrawArc);
            _drawers.Add((int)GeomTypes.POLYLINE, DrawPolyline);
            _drawers.Add((int)GeomTypes.FILL_POLYLINE, DrawFillPolyline);
            _drawers.Add((int)(GeomTypes.CIRCLE), DrawCircle);
            _drawers.Add((int)(GeomTypes.FILL_CIRCLE), DrawCircle);
            _drawers.Add((int)GeomTypes.ELLIPSE, DrawEllipse);
            _drawers.Add((int)GeomTypes.CROSS_ELLIPSE, DrawEllipse);
            _drawers.Add((int)GeomTypes.CURVE, DrawCurve);
            _drawers.Add((int)GeomTypes.RECTANGLE, DrawRect);
            _drawers.Add((int)GeomTypes.FILL_RECT, DrawFillRect);
            _drawers.Add((int)GeomTypes.GROUP_FIGURE, DrawGroup);
            _drawers.Add((int)GeomTypes.TABLE_EXCEPT_FIGURE, DrawTable);
            _drawers.Add((int)GeomTypes.PIXELCIRCLE, DrawPixelCircle);
            _drawers.Add((int)GeomTypes.LEFT_BOTTOM_TEXT, DrawText);
            _drawers.Add((int)GeomTypes.BACK_FILLED_TEXT, DrawText);
            _drawers.Add((int)GeomTypes.IMAGE, DrawImage);
            // The parent map follows pwdis.ColorPrint at construction, so setting ColorPrint later
            // does not rebuild it.
            _symbolNoneMoveParents = CreateSymbolNoneMoveParentsMap(diagram, pwdis.ColorPrint);
            this.ColorPrint = pwdis.ColorPrint;
            
            // Registers the files for these two family names so that DrawText can later fetch them
            // from FontFactory by name. Each lookup scans every file in the system fonts folder.
            FontFactory.Register(GetFilePathForFont("굴림"));
            FontFactory.Register(GetFilePathForFont("Gulim"));
        }

        public bool ColorPrint { get; set; }

        /// <summary>
        /// Passing resetStyle as false leaves the width, dash and colours already on the content
        /// byte. DrawGroup does this for junction special nodes so that inner figures inherit the
        /// group's style.
        /// </summary>
        public void Draw(IFigure f, PdfContentByte pcb, bool resetStyle=true)
        {
            if (_drawers.ContainsKey(f.GeomType))
            {
                if (resetStyle)
                {
                    pcb.SetLineWidth(0.25f * f.StrokeThickness);
                    SetLinePattern(f, pcb);
                    SetStyles(f, pcb);
                }
                PdfDraw draw = _drawers[f.GeomType];
                draw(f, pcb);
            }
            else
            {
                System.Diagnostics.Debug.WriteLine("Not supported draw geom type:" + f.GeomType);
            }
        }

        /// <summary>
        /// When a child id appears under more than one connection, the first connection enumerated
        /// keeps it. A null diagram or document, or colour printing turned off, yields an empty
        /// map, and GetEntityType then uses the figure's own connection.
        /// </summary>
        private Dictionary<string, string> CreateSymbolNoneMoveParentsMap(ICircuitDesign cd, bool colorPrint)
        {
            Dictionary<string, string> ret = new Dictionary<string, string>();
            if(cd == null || cd.CDocument == null ||  colorPrint == false)
                            return ret;
            EntityManager sem = cd.CDocument.SchematicConnMgr;
            foreach (ICircuitEntity ce in sem.Entities.Values)
            {
                SchmConn schm = ce as SchmConn;
                if (schm == null)
                    continue;

                foreach (string childSymbolId in schm.FollowSchms.Values)
                {
                    if (!ret.ContainsKey(childSymbolId))
                        ret.Add(childSymbolId, schm.Id);
                }
            }
            return ret;
        }

        /// <summary>
        /// Solid resets to a continuous line. A dash style with no entry in the pattern table
        /// leaves whatever dash was set before, for example by the previous figure.
        /// </summary>
        private void SetLinePattern(IFigure f, PdfContentByte pcb)
        {
            DashStyle style = f.StrokeDashStyle;
            if (style == DashStyle.Solid)
            {
                pcb.SetLineDash(0);
            }
            else if (_linePatterns.ContainsKey(style))
            {
                pcb.SetLineDash(_linePatterns[style], 1);
            }
        }

        /// <summary>
        /// Colours depend on the entity type from GetEntityType, so a figure that belongs to a
        /// schematic connection is coloured by that connection's type rather than by its own
        /// category.
        /// </summary>
        private void SetStyles(IFigure f, PdfContentByte pcb)
        {
            SchmConn schm = FindQueries.Schm(_diagram, f);
            int entityType = GetEntityType(f, schm);
            iTextSharp.text.Color strokeColor = _pwdis.StrokeColor(f, entityType);
            iTextSharp.text.Color fillColor = _pwdis.FillColor(f, entityType);
            pcb.SetColorStroke(strokeColor);
            pcb.SetColorFill(fillColor);
        }

        private void DrawGroup(IFigure f, PdfContentByte pcb)
        {
            CompoundFigure cfg = f as CompoundFigure;
            //공통그룹 객체는 opacity로 스타일을 진행하는데, pdf의 경우 첫 스타일로 저장하여서 add하기에 문제가 발생한다
            bool resetStyle = true;
            // For this category the inner figures keep the style that the outer Draw call set for
            // the group, instead of each setting its own.
            if(cfg.Category == (int)CategoryEnum.COMMON_CATEGORY_JUNCTION_SPECIAL_NODE)
                resetStyle = false;
            foreach (IFigure inner in cfg.Figures)
            {
                Draw(inner, pcb, resetStyle);
            }
        }

        /// <summary>
        /// Only the line segments of the table are drawn. Each goes straight to DrawLineSegment
        /// without SetStyles, so it uses the style already set for the table figure.
        /// </summary>
        private void DrawTable(IFigure f, PdfContentByte pcb)
        {
            TableFigure tableFig = f as TableFigure;
            foreach (TableInfo lineInfo in tableFig.TableInfos)
            {
                DrawLineSegment(lineInfo.Figure, pcb);
            }
        }

        /// <summary>
        /// Hidden pins draw nothing. Any other figure of this type is cast to ICircle and stroked
        /// at the fixed pin radius.
        /// </summary>
        private void DrawPixelCircle(IFigure f, PdfContentByte pcb)
        {
            PinFigure pin = f as PinFigure;
            if (pin != null)
            {
                if (pin.CanSee == false)
                    return;
            }
            ICircle circle = f as ICircle;
            pcb.Circle((float)circle.CenterX, (float)circle.CenterY, _pinRadius);
            pcb.Stroke();
        }

        private void DrawLineSegment(IFigure f, PdfContentByte pcb)
        {
            SegmentFigure seg = f as SegmentFigure;
            pcb.MoveTo((float)seg.X1, (float)seg.Y1);
            pcb.LineTo((float)seg.X2, (float)seg.Y2);
            pcb.Stroke();
        }

        private void DrawPolyline(IFigure f, PdfContentByte pcb)
        {
            PolylineFigure poly = f as PolylineFigure;
            if (poly == null)
                return;
            var pnts = poly.Points;

            DrawPolyline(ref pnts, pcb);

            // A closed polyline gets a segment back to its first point before it is stroked.
            if (poly.IsClosed)
                pcb.ClosePathStroke();
            else
                pcb.Stroke();
        }

        private void DrawFillPolyline(IFigure f, PdfContentByte pcb)
        {
            IPolyPoint poly = f as IPolyPoint;
            if (poly == null)
                return;
            var pnts = poly.Points;
            // The points are traced twice because Fill ends the current path; the second pass
            // strokes the closed outline over the fill.
            DrawPolyline(ref pnts, pcb);
            pcb.Fill();

            DrawPolyline(ref pnts, pcb);
            pcb.ClosePathStroke();
        }

        private void DrawArc(IFigure f, PdfContentByte pcb)
        {
            ArcFigure arc = f as ArcFigure;
            double centerX = arc.CenterX;
            double centerY = arc.CenterY;
            double rad = arc.Radius;
            // The bounding square runs from centre minus radius to centre plus radius on both
            // axes, so centre (10, 20) with radius 5 spans (5, 15) to (15, 25). StartAngle and
            // SweepAngle are passed as the start angle and the extent.
            pcb.Arc((float)(centerX - rad), (float)(centerY - rad), (float)(centerX + rad), (float)(centerY + rad),
                (float)arc.StartAngle, (float) arc.SweepAngle);
            pcb.Stroke();            
        }

        private void DrawCircle(IFigure f, PdfContentByte pcb)
        {
            CircleFigure circ = f as CircleFigure;
            float centerX = (float)circ.CenterX;
            float centerY = (float)circ.CenterY;
            float radius = (float)circ.Radius;
            bool shapeFill = (f is IFillFigure);
            // Filled circles are traced twice, once to fill and once to stroke, because each paint
            // operator ends the current path.
            if (shapeFill)
            {
                pcb.Circle(centerX, centerY, radius);
                pcb.Fill();
            }
            pcb.Circle(centerX, centerY, radius);
            pcb.Stroke();
        }

        private void DrawImage(IFigure f, PdfContentByte pcb)
        {
            ImageFigure imgFigure = f as ImageFigure;
            // An in-memory image is used first. Otherwise a resource id fetches the stored file
            // from the circuit design database, and when neither gives an image, a crossed box
            // marks the spot.
            if (imgFigure.ImgSrc != null)
            {
                Image img = Image.GetInstance(imgFigure.ImgSrc, ImageFormat.Jpeg);
                // Each image is placed at X1, Y1, scaled to the figure's width and height, and
                // rotated by the figure's angle in degrees.
                img.SetAbsolutePosition((float)imgFigure.X1, (float)imgFigure.Y1);
                img.ScaleAbsoluteWidth((float)imgFigure.Width);
                img.ScaleAbsoluteHeight((float)imgFigure.Height);
                img.RotationDegrees = (float)imgFigure.RotationAngle;
                pcb.AddImage(img);
            }
            else if (imgFigure.ImgResourceID != "")
            {
                // The database name is derived from the configured domain and the circuit design
                // application name.
                string specificDomainName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.CircuitDesign.ToString());
                SzImageFile attachment = NetObjGetter.FindDocument<SzImageFile>(specificDomainName, NetDataPkg.CollectionNames.D_IMAGE_FILE, imgFigure.ImgResourceID, null);

                if (attachment != null)
                {
                    System.Drawing.Image img = Lemonade.ImageUtil.ByteArrayToImage(attachment.Content);

                    Image image = Image.GetInstance(img, ImageFormat.Jpeg);
                    image.SetAbsolutePosition((float)imgFigure.X1, (float)imgFigure.Y1);
                    image.ScaleAbsoluteWidth((float)imgFigure.Width);
                    image.ScaleAbsoluteHeight((float)imgFigure.Height);
                    image.RotationDegrees = (float)imgFigure.RotationAngle;
                    pcb.AddImage(image);
                }
                else
                {
                    // A missing stored file gets the same placeholder as the last branch: the fit
                    // box outline plus both corner-to-corner diagonals.
                    DrawRectangle(imgFigure.FitBox, pcb);
                    pcb.ClosePathStroke();
                    SegmentFigure seg1 = new SegmentFigure(imgFigure.X1, imgFigure.Y1, imgFigure.X2, imgFigure.Y2);
                    SegmentFigure seg2 = new SegmentFigure(imgFigure.X1, imgFigure.Y2, imgFigure.X2, imgFigure.Y1);
                    DrawLineSegment(seg1, pcb);
                    DrawLineSegment(seg2, pcb);
                }
            }
            //if free image not exist
            else
            {
                DrawRectangle(imgFigure.FitBox, pcb);
                pcb.ClosePathStroke();
                SegmentFigure seg1 = new SegmentFigure(imgFigure.X1, imgFigure.Y1, imgFigure.X2, imgFigure.Y2);
                SegmentFigure seg2 = new SegmentFigure(imgFigure.X1, imgFigure.Y2, imgFigure.X2, imgFigure.Y1);
                DrawLineSegment(seg1, pcb);
                DrawLineSegment(seg2, pcb);
            }
        }

        private void DrawEllipse(IFigure f, PdfContentByte pcb)
        {
            bool shapeFill = (f is IFillFigure);
            EllipseFigure eli = f as EllipseFigure;
            double centerX = eli.CenterX;
            double centerY = eli.CenterY;
            double major = eli.Major;
            double minor = eli.Minor;
            // Major and Minor act as half-extents along x and y. For example, centre (0, 0) with
            // Major 4 and Minor 2 gives the box (-4, -2) to (4, 2).
            float left = (float) (centerX - major);
            float right = (float) (centerX + major);
            float bottom = (float) (centerY - minor);
            float top = (float) (centerY + minor);
            // Angles below 0.001 take the branch that draws without any transform.
            if (eli.RotationAngle < 0.001)
            {
                if (shapeFill)
                {
                    pcb.Ellipse((float)left, (float)bottom, (float)right, (float)top);
                    pcb.Fill();
                }
                pcb.Ellipse((float) left, (float) bottom, (float) right, (float) top);
                pcb.Stroke();
            }
            else
            {
                //rotation 값이 적용되지 않아서 아래 구문을 적용했다
                System.Drawing.PointF som = new System.Drawing.PointF((float)centerX, (float)centerY);
                var mat = new System.Drawing.Drawing2D.Matrix();
                mat.RotateAt((float)eli.RotationAngle, som);
                // Rotates the coordinate system about the ellipse centre so that the axis-aligned
                // ellipse is drawn rotated.
                pcb.Transform(mat);

                if (shapeFill)
                {
                    pcb.Ellipse((float) left, (float) bottom, (float) right, (float) top);
                    pcb.Fill();
                }
                pcb.Ellipse((float) left, (float) bottom, (float) right, (float) top);
                pcb.Stroke();

                mat.Reset();
                // The opposite rotation about the same centre undoes the transform, so later
                // figures are drawn unrotated.
                mat.RotateAt(-(float)eli.RotationAngle, som);
                pcb.Transform(mat);
            }
        }

        private void DrawCurve(IFigure f, PdfContentByte pcb)
        {
            BezierSplineFigure bezier = f as BezierSplineFigure;
            int numPnts = bezier.NumOfPoints;
            var pnts = bezier.Points;
            // Points are read in separate groups of four: start, two control points and end of one
            // cubic Bezier. With 8 points, curves are drawn from points 0 to 3 and 4 to 7, and any
            // remainder after a multiple of four is not drawn.
            int patternCnt = numPnts / 4;
            int ptrIdx = 0;
            for (int p = 0; p < patternCnt; p++)
            {
                float x1, y1, x2, y2, x3, y3, x4, y4;
                x1 = y1 = x2 = y2 = x3 = y3 = x4 = y4 = 0;
                ptrIdx = p * 4;
                x1 = (float) pnts[ptrIdx].X;
                y1 = (float) pnts[ptrIdx].Y;
                x2 = (float) pnts[ptrIdx + 1].X;
                y2 = (float) pnts[ptrIdx + 1].Y;
                x3 = (float) pnts[ptrIdx + 2].X;
                y3 = (float) pnts[ptrIdx + 2].Y;
                x4 = (float) pnts[ptrIdx + 3].X;
                y4 = (float) pnts[ptrIdx + 3].Y;
                pcb.MoveTo(x1, y1);
                pcb.CurveTo(x2, y2, x3, y3, x4, y4);
                pcb.Stroke();
            }
        }

        private void DrawText(IFigure f, PdfContentByte pcb)
        {
            IText txt = f as IText;

            // The file name is looked up from the font first and from the family name if that
            // gives nothing. Both the file name and the family name then pass through the
            // FontUtils rename helpers.
            string fontFilePath = FontUtils.GetSystemFontFileName(txt.Font);            
            if (string.IsNullOrEmpty(fontFilePath))
                fontFilePath = FontUtils.GetSystemFontFileName(txt.FontFamilyName);
            fontFilePath = FontUtils.GetReFontFileName(fontFilePath);
            string familyName = txt.FontFamilyName;
            familyName = FontUtils.GetReFontFamilyName(familyName);


            float textWidth = -1;
            Font font = null;
            // A font is built only when the app knows files for the family and a file name was
            // found; otherwise the Times-Roman fallback below is used.
            if (_app.FontNameToFileNames.ContainsKey(familyName) && !string.IsNullOrEmpty(fontFilePath))
            {
                List<string> fullPathNames = _app.FontNameToFileNames[familyName];
                // RegisteredFonts and FontFullPathNameToFileNames are app-wide, so each family's
                // files are registered with FontFactory once. A file already recorded for another
                // family is skipped.
                if (!_app.RegisteredFonts.ContainsKey(familyName))
                {
                    _app.RegisteredFonts.Add(familyName, true);
                    foreach (string fullPathName in fullPathNames)
                    {
                        if (_app.FontFullPathNameToFileNames.ContainsKey(fullPathName))
                        {
                            continue;
                        }
                        _app.FontFullPathNameToFileNames.Add(fullPathName, Path.GetFileName(fullPathName));
                        FontFactory.Register(fullPathName);
                    }
                }
                string newFullPathName = "";
                // A single file is used without checking its name. With several files, the one
                // whose stored file name equals fontFilePath is chosen, and no match leaves font
                // null.
                if (fullPathNames.Count == 1)
                {
                    newFullPathName = fullPathNames[0];
                }
                else
                {
                    //이 경우는 dxf에서 폰트는 있으나 family와 target font가 일치하지 않은 경우(한글과 잘못된 fullpathname)에 target file을 찾는다
                    foreach (string fullPathName in fullPathNames)
                    {
                        string fileName = _app.FontFullPathNameToFileNames[fullPathName];
                        if (fileName.Equals(fontFilePath))
                        {
                            newFullPathName = fullPathName;
                            break;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(newFullPathName))
                {
                    string checkTTC = Path.GetFileName(newFullPathName);
                    // For a font collection the face index follows a comma, as in path,1. A
                    // negative index from FontUtils falls back to face 0.
                    if (checkTTC.Contains(".ttc"))
                    {
                        int fontCollectionCount = FontUtils.GetFontCollectionIndex(txt.FontFamilyName);
                        string ttcVal = "";
                        if (fontCollectionCount >= 0)
                            ttcVal = newFullPathName + "," + fontCollectionCount.ToString();
                        else
                            ttcVal = newFullPathName + ",0";
                        // Identity-H with embedding on writes glyphs as two-byte codes and embeds
                        // the font in the PDF.
                        font = FontFactory.GetFont(ttcVal, "Identity-H", true);
                    }
                    else
                    {
                        font = FontFactory.GetFont(newFullPathName, "Identity-H", true);
                    }
                }
            }

            if (font != null)
            {
                // A zero height is replaced by 5 on the figure itself, so the change stays after
                // drawing.
                if (txt.Height == 0)
                    txt.Height = 5;
                pcb.SetFontAndSize(font.BaseFont, (float)txt.Height);
                // The width measured here sizes the backing box in BackFillRect, even if the
                // OtherLetter branch below then switches the font.
                textWidth = font.BaseFont.GetWidthPoint(txt.Text, (float)txt.Height);
            }
            else
            {
                BaseFont bf = BaseFont.CreateFont("Times-Roman", "Cp1250", false);
                pcb.SetFontAndSize(bf, (float)txt.Height);
                textWidth = bf.GetWidthPoint(txt.Text, (float)txt.Height);
            }

            // Text containing any OtherLetter character switches to the first of the two
            // registered families that loads. If neither loads, the font chosen above is kept.
            if (isKorean(txt.Text))
            {
                Font kFont = FontFactory.GetFont("굴림", "Identity-H", true);
                if(kFont == null || kFont.BaseFont == null)
                    kFont = FontFactory.GetFont("Gulim", "Identity-H", true);
                if (kFont == null || kFont.BaseFont == null)
                {
                    if (font != null)
                        pcb.SetFontAndSize(font.BaseFont, (float)txt.Height);
                }
                else
                {
                    pcb.SetFontAndSize(kFont.BaseFont, (float)txt.Height);
                }
            }
            // The backing box is painted before SetStyles because BackFillRect sets the fill
            // colour to white, and SetStyles then restores the text colours.
            BackFillRect(f, pcb, textWidth);

            SetStyles(f, pcb);
            float x = (float)txt.X;
            float y = (float)txt.Y;
            float rotation = (float)f.RotationAngle;
            float height = (float)txt.Height;
            // Text operators must sit between BeginText and EndText.
            pcb.BeginText();
            WriteText(txt.Text, x, y, height, rotation, pcb);
            pcb.EndText();
        }

        private void WriteText(string txt, float x, float y, float h, float rotation, PdfContentByte pcb)
        {
            string newStr = Environment.NewLine;
            // Text without the platform line break is drawn in one call at the given position and
            // angle.
            if (!txt.Contains(newStr))
            {
                pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, txt, x, y, rotation);
                return;
            }
            // Each split piece is drawn at the current baseline, and the baseline then moves by
            // NextNewLineCount times the text height, perpendicular to the rotated baseline. For
            // example, with h = 10, a count of 2 and no rotation, the next piece is drawn 20 units
            // lower.
            List<CircuitDesignPackage.Misc.StringSplitInfo> stInfos = CircuitDesignPackage.Generator.SSIs(txt);
            int totalNewLineCnt = stInfos.Sum(s => s.NextNewLineCount);

            float basicY = y;
            float basicX = x;
            double rad = rotation * Math.PI / 180.0;
            // Sine and cosine of the angle give the step direction. At 90 degrees each line break
            // moves the baseline by h along +x and not at all in y.
            float stepX = (float)Math.Sin(rad);
            float stepY = (float)Math.Cos(rad);
            foreach (CircuitDesignPackage.Misc.StringSplitInfo ssInfo in stInfos)
            {                
                string mainText = ssInfo.SingleText;
                int useNewLineCnt = ssInfo.NextNewLineCount;
                bool mainTextEmpty = string.IsNullOrEmpty(mainText);
                if (mainTextEmpty == false)
                {
                    pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mainText, basicX, basicY, rotation);
                }

                //nextNew line cnt
                basicX = basicX + (useNewLineCnt * h * stepX);
                basicY = basicY - (useNewLineCnt * h * stepY);
            }
            
        }

        /// <summary>
        /// Replaces each platform line break with the two characters backslash and r, and returns
        /// text without one unchanged.
        /// </summary>
        private string GetText(string txt)
        {
            string t = Environment.NewLine;
            if (!txt.Contains(t))
            {
                return txt;
            }
            string replaced = "\\r";
            string targetTxt = txt.Replace(t, replaced);
            return targetTxt;
        }

        private void DrawRect(IFigure f, PdfContentByte pcb)
        {
            RectangleFigure rect = f as RectangleFigure;
            BoxPolygon bp = rect.BoundaryPolygon;
            // A boundary polygon, when present, gives the exact corners; otherwise the
            // axis-aligned fit box is outlined, and either path is closed before stroking.
            if (bp != null)
            {
                var pnts = bp.Points;
                DrawPolyline(ref pnts, pcb);
                pcb.ClosePathStroke();
            }
            else
            {
                DrawRectangle(f.FitBox, pcb);
                pcb.ClosePathStroke();
            } 
        }

        private void DrawFillRect(IFigure f, PdfContentByte pcb)
        {
            FillRectFigure rect = f as FillRectFigure;
            BoxPolygon bp = rect.BoundaryPolygon;
            if (bp != null)
            {
                var pnts = bp.Points;
                DrawPolyline(ref pnts, pcb);
                // ClosePathFillStroke paints the interior and the outline together, using the
                // colours that SetStyles set.
                pcb.ClosePathFillStroke();                
                pcb.Fill();
            }
            else
            {
                DrawRectangle(f.FitBox, pcb);
                pcb.ClosePathFillStroke();
                pcb.Fill();
            }
        }

        /// <summary>
        /// Scratch rectangle and four-point buffer, reused by every BackFillRect call, whose
        /// contents are overwritten on each use.
        /// </summary>
        Rectangle2D _resetBndRect = new Rectangle2D(0, 0, 1, 1);
        PointD[] _resetBndPnts = new PointD[] { new PointD(0, 0), new PointD(0, 0), new PointD(0, 0), new PointD(0, 0) };
        /// <summary>
        /// 배경이 있는 text color를 처리하기 위해서 현재 background color로 fill 처리한다.
        /// device viewer와 동일하게 처리 되었으나, text의 길이가 조금 틀린 이유로 결과물에 약간 틀림(fill가 남아 있는 결과가 존재- 텍스트의 경우)
        /// </summary>
        /// <param name="f"></param>
        /// <param name="pcb"></param>
        /// <param name="resetBoundWidth"></param>
        private void BackFillRect(IFigure f, PdfContentByte pcb, float resetBoundWidth)
        {
            BackFillTextFigure tf = f as BackFillTextFigure;
            if (tf == null)
                return;
            pcb.SetColorFill(iTextSharp.text.Color.WHITE);
            // A positive measured width replaces the stored text bounds with a box of that width.
            // A width of zero or less keeps the figure's own path or fit box.
            bool resetBoundWidthCheck = (resetBoundWidth > 0);            
            PointD[] pnts = tf.PathPoints;
            double x = tf.X;
            double y = tf.Y;
            double height = tf.Height;
            if (pnts != null)
            {
                //rotation polygon bounds
                if (resetBoundWidthCheck)
                {
                    PointD p1 = pnts[0];
                    PointD p2 = pnts[1];                    
                    double dist = GeometryUtil.GetDistance(p1, p2);
                    // The edge from point 0 to point 1 is rescaled to the measured width. With
                    // points (0,0) and (20,0) and width 10, the ratio is 0.5 and the edge becomes
                    // (10,0). The 0-to-3 and 1-to-2 edges are kept as they are, and all are laid
                    // from the text origin X, Y.
                    double ratio = resetBoundWidth / dist;
                    double seg1_x = (p2.X - p1.X) * ratio;
                    double seg1_y = (p2.Y - p1.Y) * ratio;
                    double seg2_x = pnts[3].X - pnts[0].X;
                    double seg2_y = pnts[3].Y - pnts[0].Y;
                    double seg3_x = pnts[2].X - pnts[1].X;
                    double seg3_y = pnts[2].Y - pnts[1].Y;

                    _resetBndPnts[0].X = x;
                    _resetBndPnts[0].Y = y;
                    _resetBndPnts[1].X = x + seg1_x;
                    _resetBndPnts[1].Y = y + seg1_y;

                    _resetBndPnts[2].X = _resetBndPnts[1].X + seg3_x;
                    _resetBndPnts[2].Y = _resetBndPnts[1].Y + seg3_y;

                    _resetBndPnts[3].X = x + seg2_x;
                    _resetBndPnts[3].Y = y + seg2_y;
                    DrawPolyline(ref _resetBndPnts, pcb);
                }
                else
                    DrawPolyline(ref pnts, pcb);
            }
            else
            {
                if (resetBoundWidthCheck)
                {
                    _resetBndRect.X = x;
                    _resetBndRect.Y = y;
                    _resetBndRect.Width = resetBoundWidth;
                    _resetBndRect.Height = height;
                    DrawRectangle(_resetBndRect, pcb);
                }
                else
                    DrawRectangle(f.FitBox, pcb);
            }
            // Fills the traced box in white; the fill closes the open subpath on its own.
            pcb.Fill();
        }

        /// <summary>
        /// Starts a subpath at the first point and adds a line to each later point, leaving
        /// painting to the caller. The array needs at least one point.
        /// </summary>
        private void DrawPolyline(ref PointD[] pps, PdfContentByte pcb)
        {
            int cnt = pps.Length;
            PointD p = pps[0];
            pcb.MoveTo((float)p.X, (float)p.Y);
            for (int i = 1; i < cnt; i++)
            {
                PointD p2 = pps[i];
                pcb.LineTo((float)p2.X, (float)p2.Y);
            }
        }

        /// <summary>
        /// Traces left-bottom, left-top, right-top and right-bottom as three segments; callers
        /// close or fill the path to add the fourth side.
        /// </summary>
        private void DrawRectangle(IRectangle2D rect, PdfContentByte pcb)
        {
            float left = (float) rect.Left;
            float bottom = (float) rect.Bottom;
            float right = (float) rect.Right;
            float top = (float) rect.Top;
            pcb.MoveTo(left, bottom);            
            pcb.LineTo(left, top);
            pcb.LineTo(right, top);
            pcb.LineTo(right, bottom);
        }


        private int GetEntityType(IFigure f, SchmConn schm)
        {
            //만약 base symbol에 none move symbol이 있다면 symbol의 color로 처리해주어야 하기 때문에 symbol none move의 color setting
            //parent로 바꾼다
            if (schm != null &&  schm.Type == (int)CategoryEnum.COMMON_CATEGORY_SYMBOL_NONE_MOVE)
            {
                if (_symbolNoneMoveParents.ContainsKey(f.UniqueName))
                {
                    string key = _symbolNoneMoveParents[f.UniqueName];
                    SchmConn parentSchm = FindQueries.Schm(_diagram, key);
                    if (parentSchm != null)
                        return parentSchm.Type;
                }
            }
            // Without a connection, the figure's own category is the entity type. With one, it is
            // the connection's type, unless the parent lookup above returned first.
            int ret = schm == null ? f.Category : schm.Type;
            return ret;
        }


        

        private bool isKorean(string s)
        {
            char[] sc = s.ToCharArray();
            foreach (char c in sc)
            {
                // Returns true at the first character in the Unicode category OtherLetter. This
                // category covers Hangul but also other scripts, such as CJK ideographs.
                if (char.GetUnicodeCategory(c) == UnicodeCategory.OtherLetter)
                {
                    return true;
                }
            }
            return false;
        }

        private string GetFilePathForFont(string fontName)
        {
            // Loads each file in the system fonts folder into a new PrivateFontCollection and
            // returns the first file whose family name matches exactly. Files that fail to load
            // are skipped, and string.Empty is returned when nothing matches.
            var files = Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.Fonts));
            foreach (var file in files)
            {
                PrivateFontCollection privateFontCollection = new PrivateFontCollection();
                try
                {
                    privateFontCollection.AddFontFile(file);
                }
                catch
                {
                    continue;
                }
                if (privateFontCollection.Families.Length == 0)
                {
                    continue;
                }
                
                for (int i = 0; i < privateFontCollection.Families.Length; ++i)
                {
                    if (privateFontCollection.Families[i].Name == fontName)
                        return file;
                }
            }
            
            return string.Empty;
        }

        /// <summary>
        /// Signature shared by every routine in the dispatch table: draw one figure onto the given
        /// content byte.
        /// </summary>
        public delegate void PdfDraw(IFigure f, PdfContentByte p);
    }
}
