/*
 * Writes every figure of a CadControl's figure container into a single-page PDF through
 * iTextSharp. A constructor either asks for the target file in a save dialog or takes a folder and
 * name, and then calls Run. Run first records the figures whose colors must be kept as drawn, then
 * sizes the page from the document area, sets the scale and offsets, and opens the writer. DrawPdf
 * walks one CompoundFigure that holds all figures. For each figure it sets the stroke state and
 * then dispatches on the runtime type to a draw method, which writes path operators to the shared
 * content byte _cb. Every coordinate passes through cp with the offsets _mx and _my, so Run must
 * set these before any drawing.
 */
using DevExpress.XtraEditors;
using ZenbeNex;
using ZenbeNex.Kernel;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WW.Cad.Model.Entities;
using WW.Cad.Model;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;
using Image = System.Drawing.Image;
using Rectangle = System.Drawing.Rectangle;

namespace CircuitDesignPresentor.Sub
{
    /// <summary>
    /// All the work happens inside a constructor, so one instance performs exactly one export and
    /// keeps that export's drawing state in its fields.
    /// </summary>
    public class ExportToPdfFile_Sub
    {
        private CadControl _cadControl;
        /// <summary>
        /// Direct content of the open PdfWriter, assigned in Run. Every draw method writes its path
        /// and text operators here, and stroke color, width, dash and fill stay set on it from one
        /// figure to the next.
        /// </summary>
        private global::iTextSharp.text.pdf.PdfContentByte _cb;
        /// <summary>
        /// Scale from drawing units to PDF units; cp multiplies by it and Run sets it to 2.
        /// </summary>
        private double _sc;
        /// <summary>
        /// Drawing-space offsets subtracted before scaling. They sit 2 units below the document
        /// area's X and Y, which puts the area's corner 4 PDF units inside the page.
        /// </summary>
        private double _mx;
        private double _my;
        private string _path = null;
        private string _fileName = null;
        /// <summary>
        /// Holds the UniqueName keys of figures whose PDF color is the figure's own RGB.
        /// GetPDFColor reads only the keys, and the values are always empty strings.
        /// </summary>
        private Dictionary<string, string> _fixColorFigureIdMap = new Dictionary<string, string>();

        /// <summary>
        /// Interactive entry: the export runs only when the user confirms the save dialog; on
        /// cancel nothing is written.
        /// </summary>
        public ExportToPdfFile_Sub(CadControl cadControl, string fileName)
        {
            _cadControl = cadControl;
            _fileName = fileName;
            if (SetPath())
            {
                Run();
            }
        }

        /// <summary>
        /// Non-interactive entry: no dialog is shown, and the folder is created first so that the
        /// FileStream opened in Run can be created in it.
        /// </summary>
        public ExportToPdfFile_Sub(CadControl cadControl, string path, string fileName)
        {
            _cadControl = cadControl;
            _path = path;
            _fileName = fileName;
            if (!Directory.Exists(_path))
                Directory.CreateDirectory(_path);
            Run();
        }

        /// <summary>
        /// Returns false on cancel. On OK it splits the chosen file into the folder (ending with a
        /// separator) and the file name, stores the folder as the next initial directory, and
        /// starts a process on that folder, which opens it in the shell.
        /// </summary>
        bool SetPath()
        {
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "PDF File(*.pdf)|";
            saveFileDialog.FilterIndex = 3;
            saveFileDialog.InitialDirectory = CircuitDesignPresentor.Properties.Settings.Default.SavePath;
            saveFileDialog.FileName = _fileName;

            if (saveFileDialog.ShowDialog() != DialogResult.OK) return false;
            else
            {
                _path = Path.GetDirectoryName(saveFileDialog.FileName);
                if (!string.IsNullOrEmpty(_path) && !_path.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    _path += Path.DirectorySeparatorChar;
                _fileName = Path.GetFileName(saveFileDialog.FileName);
                CircuitDesignPresentor.Properties.Settings.Default.SavePath = _path;
                CircuitDesignPresentor.Properties.Settings.Default.Save();
                System.Diagnostics.Process.Start(_path);
                return true;
            }
        }

        /// <summary>
        /// For each installed font family whose file can be found in the system Fonts folder and
        /// whose name the FontFactory does not yet know, registers that file. Each lookup rescans
        /// the whole folder.
        /// </summary>
        private void SetFont()
        {
            var ins = new InstalledFontCollection();
            var fmlist = ins.Families;
            for (var i = 0; i < fmlist.Length; i++)
            {
                var fn = fmlist[i].Name;
                var path = GetFilePathForFont(fn);
                if (string.IsNullOrEmpty(path)) continue;
                if (!global::iTextSharp.text.FontFactory.Contains(fn))
                {
                    global::iTextSharp.text.FontFactory.Register(path);
                }
            }
        }

        /// <summary>
        /// Order matters here: the fixed-color map is filled before drawing because GetPDFColor
        /// consults it for every figure, and _sc, _mx, _my and _cb must be set before DrawPdf runs.
        /// </summary>
        void Run()
        {
            SetMfgFixColorMap(_cadControl);

            // Registers the two font family names that drawTextFig tries first for text containing
            // OtherLetter characters.
            global::iTextSharp.text.FontFactory.Register(GetFilePathForFont(@"굴림"));
            global::iTextSharp.text.FontFactory.Register(GetFilePathForFont(@"Gulim"));

            // The page is twice the document area plus 4 units. For example, with X = 10 and Width
            // = 100 the page is 204 wide and _mx is 8, so x = 10 maps to cp(2) = 4 and x = 110
            // maps to cp(102) = 204.
            global::iTextSharp.text.Rectangle pageSize = new global::iTextSharp.text.Rectangle((int)_cadControl.FigureContainer.DocumentArea.ToRectangle2D.Width * 2 + 4,
                                                                                        (int)_cadControl.FigureContainer.DocumentArea.ToRectangle2D.Height * 2 + 4);
            global::iTextSharp.text.Document document = new global::iTextSharp.text.Document(pageSize);

            _sc = 2;
            _mx = _cadControl.FigureContainer.DocumentArea.ToRectangle2D.X - 2;
            _my = _cadControl.FigureContainer.DocumentArea.ToRectangle2D.Y - 2;

            // Any name that already contains ".pdf" anywhere is kept as it is; otherwise the
            // extension is appended.
            _fileName = (_fileName.Contains(".pdf")) ? _fileName : _fileName + ".pdf";
            string path = _path + "\\" + _fileName;
            
            global::iTextSharp.text.pdf.PdfWriter writer = global::iTextSharp.text.pdf.PdfWriter.GetInstance(document, new FileStream(path, FileMode.Create));
            document.Open();
            _cb = writer.DirectContent;

            _cb.SetLineWidth(0.1f);
            // Wrapping all figures in one CompoundFigure lets the recursive DrawPdf handle the top
            // level like any nested group.
            List<IFigure> figs = _cadControl.FigureContainer.AllFigures.ToList();
            CompoundFigure fig = new CompoundFigure(figs);
            DrawPdf(fig);

            // Closing the document completes the PDF written through the writer's stream.
            document.Close();

            // The completion message appears only when the active module's name equals the Mfg app
            // name.
            if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.Mfg.ToString())
                XtraMessageBox.Show("Complete save file. (pdf)");
        }

        /// <summary>
        /// Draws one figure and, through drawCompoundFig, its children. Hidden figures return
        /// before touching any state. The stroke color, width and dash set here remain on _cb and
        /// are used by the type-specific method.
        /// </summary>
        void DrawPdf(IFigure fig)
        {
            if (_cadControl.FigureContainer.ContainsUnvisibleFigure(fig.UniqueName)) return;

            var pdfColor = GetPDFColor(fig.StrokeColor, fig.UniqueName);
            _cb.SetColorStroke(pdfColor);
            // Line width is one tenth of the figure's StrokeThickness, in PDF units and not scaled
            // by cp.
            _cb.SetLineWidth(0.1f * fig.StrokeThickness);
            // Dash lengths are fixed PDF units and do not scale with the drawing. Any other style
            // resets both the width to 0.1 and the dash to solid.
            switch (fig.StrokeDashStyle)
            {
                case DashStyle.Solid:
                    _cb.SetLineDash(0);
                    break;
                case DashStyle.Dash:
                    _cb.SetLineDash(new float[] { 5, 3 }, 0);
                    break;
                case DashStyle.Dot:
                    _cb.SetLineDash(new float[] { 1, 3 }, 0);
                    break;
                case DashStyle.DashDot:
                    _cb.SetLineDash(new float[] { 5, 3, 1, 3 }, 0);
                    break;
                case DashStyle.DashDotDot:
                    _cb.SetLineDash(new float[] { 5, 3, 1, 3, 1, 3 }, 0);
                    break;
                default:
                    _cb.SetLineWidth(0.1f);
                    _cb.SetLineDash(0);
                    break;
            }

            // This segment check stands apart from the else-if chain that follows, so a
            // SegmentFigure is still tested against the remaining types after it is drawn.
            if (fig is SegmentFigure)
            {
                // For Category -6999 a transparent stroke suppresses drawing, and otherwise the
                // full StrokeThickness replaces the tenth-width set above.
                if (fig.Category == -6999)
                {
                    if (fig.StrokeColor.ToArgb() == Color.Transparent.ToArgb()) return;
                    _cb.SetLineWidth(fig.StrokeThickness);
                }
                drawSegmentFig(fig);
            }
            if (fig is RichSegmentFigure)
            {
                drawRichSegmentFig(fig);
            }
            else if (fig is ArcFigure)
            {
                drawArcFig(fig);
            }
            else if (fig is FillCircleFigure)
            {
                if (fig.Category == -7000)
                    if (fig.StrokeColor.ToArgb() == Color.Transparent.ToArgb()) return;
                drawFillCircleFig(fig);
            }
            else if (fig is CircleFigure)
            {
                drawCircleFig(fig);
            }
            else if (fig is CompoundFigure)
            {
                drawCompoundFig(fig);
            }
            else if (fig is FillPolylineFigure)
            {
                drawFillPolylineFig(fig);
            }
            else if (fig is PolylineFigure)
            {
                drawPolylineFig(fig);
            }
            else if (fig is RichPolylineFigure)
            {
                drawRichPolylineFig(fig);
            }
            else if (fig is EllipseFigure)
            {
                drawEllipseFig(fig);
            }
            else if (fig is BezierSplineFigure)
            {
                drawBezierSplineFig(fig);
            }
            else if (fig is FillRectFigure)
            {
                drawFillRecFig(fig);
            }
            else if (fig is RectangleFigure)
            {
                drawRectangleFig(fig);
            }
            else if (fig is TextFigure)
            {
                var tfig = fig as IText;
                // Text with no Tag and a transparent fill color is skipped.
                if (fig.Tag == null && tfig.FillColor.ToArgb() == Color.Transparent.ToArgb()) return;
                drawTextFig(fig);
            }
            else if (fig is ImageFigure)
            {
                drawImageFig(fig);
            }
            else if (fig is TableFigure)
            {
                DrawTableFig(fig);
            }
        }

        /// <summary>
        /// Draws every table cell figure as a plain segment with the stroke state that DrawPdf set
        /// for the table itself; the cells' own color, visibility and dash are not applied.
        /// </summary>
        void DrawTableFig(IFigure fig)
        {
            TableFigure tableFig = fig as TableFigure;
            foreach (var tableInfo in tableFig.TableInfos)
            {
                drawSegmentFig(tableInfo.Figure);
            }
        }

        /// <summary>
        /// Places the image with its lower-left corner at the scaled (X1, Y1) and stretches it to
        /// the scaled Width and Height, then applies RotationAngle as degrees.
        /// </summary>
        void drawImageFig(IFigure fig)
        {
            ImageFigure bFig = fig as ImageFigure;

            global::iTextSharp.text.Image i16_Image = global::iTextSharp.text.Image.GetInstance(bFig.ImgSrc, ImageFormat.Jpeg);
            i16_Image.SetAbsolutePosition(cp(bFig.X1 - _mx), cp(bFig.Y1 - _my));
            i16_Image.ScaleAbsoluteWidth(cp(bFig.Width));
            i16_Image.ScaleAbsoluteHeight(cp(bFig.Height));
            i16_Image.RotationDegrees = (float)bFig.RotationAngle;
            _cb.AddImage(i16_Image);
        }

        /// <summary>
        /// Draws nothing for a transparent stroke; otherwise regroups the segments so each goes
        /// through DrawPdf with its own stroke settings.
        /// </summary>
        void drawRichSegmentFig(IFigure fig)
        {
            RichSegmentFigure bFig = fig as RichSegmentFigure;
            if (bFig.StrokeColor.ToArgb() == Color.Transparent.ToArgb()) return;
            CompoundFigure cFig = new CompoundFigure(bFig.AllSegments);
            drawCompoundFig(cFig);
        }

        /// <summary>
        /// The fill color uses ori = true, so white or black fills are not collapsed to black. The
        /// boundary polygon is used when present and the FitBox rectangle otherwise.
        /// </summary>
        void drawFillRecFig(IFigure fig)
        {
            var bFig = fig as FillRectFigure;
            var pdfColor = GetPDFColor(bFig.FillColor, fig.UniqueName, true);
            _cb.SetColorFill(pdfColor);

            var boundary = bFig.BoundaryPolygon;
            
            if (boundary != null)
            {
                var pps = boundary.Points;
                drawPolyline(ref pps);
                _cb.ClosePathFillStroke();
                _cb.Fill();
            }
            else
            {
                DrawRectangle(bFig.FitBox);
                _cb.ClosePathFillStroke();
                _cb.Fill();
            }
        }

        /// <summary>
        /// Outlines the boundary polygon, or the FitBox when there is none; a transparent stroke
        /// draws nothing.
        /// </summary>
        void drawRectangleFig(IFigure fig)
        {
            var bFig = fig as RectangleFigure;
            if (bFig.StrokeColor.ToArgb() == Color.Transparent.ToArgb()) return;
            var boundary = bFig.BoundaryPolygon;

            if (boundary != null)
            {
                var pps = boundary.Points;
                drawPolyline(ref pps);
                _cb.ClosePathStroke();
            }
            else
            {
                DrawRectangle(fig.FitBox);
                _cb.ClosePathStroke();
            }
        }

        /// <summary>
        /// Builds an open four-corner path starting at the bottom-left and going up, across and
        /// down. The caller closes it and chooses whether to stroke or fill it.
        /// </summary>
        void DrawRectangle(IRectangle2D rect)
        {
            var x1 = cp(rect.Left - _mx);
            var y1 = cp(rect.Bottom - _my);
            var x2 = cp(rect.Right - _mx);
            var y2 = cp(rect.Top - _my);

            _cb.MoveTo(x1, y1);
            _cb.LineTo(x1, y2);
            _cb.LineTo(x2, y2);
            _cb.LineTo(x2, y1);
        }

        /// <summary>
        /// Points are read in independent groups of four: start point, two control points and end
        /// point, and each group is stroked as its own cubic curve. For example, NumOfPoints = 10
        /// gives div = 2, so points 0 to 7 are drawn and points 8 and 9 are not.
        /// </summary>
        void drawBezierSplineFig(IFigure fig)
        {
            var bFig = fig as BezierSplineFigure;
            if (bFig.StrokeColor.ToArgb() == Color.Transparent.ToArgb()) return;
            var num = bFig.NumOfPoints;
            var pps = bFig.Points;
            var div = num / 4;
            var idx = 0;
            for (int i = 0; i < div; i++)
            {
                float x1, y1, x2, y2, x3, y3, x4, y4;
                idx = i * 4;
                x1 = cp(pps[idx].X - _mx);
                y1 = cp(pps[idx].Y - _my);
                x2 = cp(pps[idx + 1].X - _mx);
                y2 = cp(pps[idx + 1].Y - _my);
                x3 = cp(pps[idx + 2].X - _mx);
                y3 = cp(pps[idx + 2].Y - _my);
                x4 = cp(pps[idx + 3].X - _mx);
                y4 = cp(pps[idx + 3].Y - _my);

                _cb.MoveTo(x1, y1);
                _cb.CurveTo(x2, y2, x3, y3, x4, y4);
                _cb.Stroke();
            }
        }

        void drawCompoundFig(IFigure fig)
        {
            var bFig = fig as CompoundFigure;
            foreach (var f in bFig.Figures)
            {
                DrawPdf(f);
            }
        }

        /// <summary>
        /// Major and Minor are used as half extents around the center, so after scaling the
        /// bounding box spans from xm - m to xm + m and from ym - n to ym + n. A fill figure is
        /// filled first and then outlined by a second path.
        /// </summary>
        void drawEllipseFig(IFigure fig)
        {
            if (fig.StrokeColor.ToArgb() == Color.Transparent.ToArgb()) return;
            bool fillFig = (fig is IFillFigure);
            var bFig = fig as EllipseFigure;
            float xm = cp(bFig.CenterX - _mx);
            float ym = cp(bFig.CenterY - _my);
            float m = cp(bFig.Major);
            float n = cp(bFig.Minor);
            float x1 = (float)(xm - m);
            float x2 = (float)(xm + m);
            float y1 = (float)(ym - n);
            float y2 = (float)(ym + n);
            // Angles within 0.001 of zero count as unrotated and skip the transform.
            if (Math.Abs(fig.RotationAngle) < 0.001)
            {
                if (fillFig)
                {
                    _cb.Ellipse(x1, y1, x2, y2);
                    _cb.Fill();
                }
                _cb.Ellipse(x1, y1, x2, y2);
                _cb.Stroke();
            }
            else
            {
                // The content-byte transform concatenates onto the current matrix. After drawing,
                // the opposite rotation about the same scaled center is applied, so later figures
                // are not rotated.
                PointF pc = new PointF(xm, ym);
                System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
                matrix.RotateAt((float)fig.RotationAngle, pc);
                _cb.Transform(matrix);
                if (fillFig)
                {
                    _cb.Ellipse(x1, y1, x2, y2);
                    _cb.Fill();
                }
                _cb.Ellipse(x1, y1, x2, y2);
                _cb.Stroke();
                matrix.Reset();
                matrix.RotateAt((float)-fig.RotationAngle, pc);
                _cb.Transform(matrix);
            }
        }

        /// <summary>
        /// Each sub-polyline is stroked separately and is closed back to its first point only when
        /// its IsClosed flag is set.
        /// </summary>
        void drawRichPolylineFig(IFigure fig)
        {
            var bFig = fig as RichPolylineFigure;
            if (bFig.StrokeColor.ToArgb() == Color.Transparent.ToArgb()) return;
            foreach (var f in bFig.AllPolylines)
            {
                var pf = f as PolylineFigure;
                var pps = pf.Points;
                drawPolyline(ref pps);
                if (pf.IsClosed) _cb.ClosePathStroke();
                else _cb.Stroke();
            }
        }

        void drawPolylineFig(IFigure fig)
        {
            var bFig = fig as PolylineFigure;
            if (bFig.StrokeColor.ToArgb() == Color.Transparent.ToArgb()) return;
            var pps = bFig.Points;
            drawPolyline(ref pps);
            if (bFig.IsClosed) _cb.ClosePathStroke();
            else _cb.Stroke();
        }

        /// <summary>
        /// Fill consumes the path, so the same points are traced again afterwards to draw the
        /// closed outline. The fill uses only the RGB channels of FillColor, without GetPDFColor
        /// and without alpha.
        /// </summary>
        void drawFillPolylineFig(IFigure fig)
        {
            var bFig = fig as IPolyPoint;
            if (bFig == null) return;
            var pps = bFig.Points;
            drawPolyline(ref pps);
            var fill = (fig as IFillFigure);
            var fillColor = new global::iTextSharp.text.Color((int)fill.FillColor.R, (int)fill.FillColor.G, (int)fill.FillColor.B);
            // For the "[ColorBlock]" tag the outline color is built from Color.Transparent, and a
            // fill of exactly ARGB (200,128,128,128) is replaced by the library's light gray.
            if(Convert.ToString(fig.Tag) == "[ColorBlock]")
            {
                var newColor = new global::iTextSharp.text.Color(System.Drawing.Color.Transparent);
                _cb.SetColorStroke(newColor);
                
                if (fill.FillColor.ToArgb() == System.Drawing.Color.FromArgb(200, 128, 128, 128).ToArgb())
                    fillColor = global::iTextSharp.text.Color.LIGHT_GRAY;
            }
            _cb.SetColorFill(fillColor);
            _cb.Fill();
            drawPolyline(ref pps);
            _cb.ClosePathStroke();
        }

        /// <summary>
        /// Moves to the first point and adds a line to each later point, leaving the path open for
        /// the caller to stroke, fill or close. The array must hold at least one point, because
        /// pps[0] is read unconditionally.
        /// </summary>
        void drawPolyline(ref PointD[] pps)
        {
            var num = pps.Length;
            var pd = pps[0];
            _cb.MoveTo(cp(pd.X - _mx), cp(pd.Y - _my));
            for (int i = 1; i < num; i++)
            {
                pd = pps[i];
                _cb.LineTo(cp(pd.X - _mx), cp(pd.Y - _my));
            }
        }

        /// <summary>
        /// Radius is scaled by the same factor as the coordinates, so a radius of 3 becomes 6 PDF
        /// units.
        /// </summary>
        void drawCircleFig(IFigure fig)
        {
            var bFig = fig as CircleFigure;
            if (bFig.StrokeColor.ToArgb() == Color.Transparent.ToArgb()) return;
            float x1 = cp(bFig.CenterX - _mx);
            float y1 = cp(bFig.CenterY - _my);
            float r = cp(bFig.Radius);
            _cb.Circle(x1, y1, r);
            _cb.Stroke();
        }

        /// <summary>
        /// The fill color uses ori = true. When the fill's RGB is exactly (245,245,245) or
        /// (255,255,255), the same circle is filled again in black, so it appears black in the PDF.
        /// </summary>
        void drawFillCircleFig(IFigure fig)
        {
            var bFig = fig as FillCircleFigure;
            float _x1 = cp(bFig.CenterX - _mx);
            float _y1 = cp(bFig.CenterY - _my);
            float _r = cp(bFig.Radius);
            var pdfColor = GetPDFColor(bFig.FillColor, fig.UniqueName, true);
            _cb.SetColorFill(pdfColor);
            _cb.Circle(_x1, _y1, _r);
            _cb.Fill();

            if (bFig.FillColor.R == 245 && bFig.FillColor.G == 245 && bFig.FillColor.B == 245)
            {
                global::iTextSharp.text.Color pdfCol = new global::iTextSharp.text.Color(0, 0, 0);
                _cb.SetColorFill(pdfCol);
                _cb.Circle(_x1, _y1, _r);
                _cb.Fill();
            }
            if (bFig.FillColor.R == 255 && bFig.FillColor.G == 255 && bFig.FillColor.B == 255)
            {
                global::iTextSharp.text.Color pdfCol = new global::iTextSharp.text.Color(0, 0, 0);
                _cb.SetColorFill(pdfCol);
                _cb.Circle(_x1, _y1, _r);
                _cb.Fill();
            }
        }

        /// <summary>
        /// The arc's bounding square is center ± radius, offset and scaled. StartAngle and
        /// SweepAngle are passed through unscaled.
        /// </summary>
        void drawArcFig(IFigure fig)
        {
            var bFig = fig as ArcFigure;
            if (bFig.StrokeColor.ToArgb() == Color.Transparent.ToArgb()) return;
            double x1 = bFig.CenterX;
            double y1 = bFig.CenterY;
            double r = bFig.Radius;
            _cb.Arc(cp(x1 - r - _mx), cp(y1 - r - _my), cp(x1 + r - _mx), cp(y1 + r - _my), (float)bFig.StartAngle, (float)bFig.SweepAngle);
            _cb.Stroke();
        }

        /// <summary>
        /// Strokes a single line from (X1, Y1) to (X2, Y2). Its color, width and dash come from
        /// whatever _cb already holds, which is why DrawTableFig can call it directly.
        /// </summary>
        void drawSegmentFig(IFigure fig)
        {
            var bFig = fig as SegmentFigure;
            _cb.MoveTo(cp(bFig.X1 - _mx), cp(bFig.Y1 - _my));
            _cb.LineTo(cp(bFig.X2 - _mx), cp(bFig.Y2 - _my));
            _cb.Stroke();
        }

        /// <summary>
        /// Returns true as soon as any character is in Unicode category OtherLetter, which covers
        /// all non-Latin letters without case and not only one script. An empty string returns
        /// false.
        /// </summary>
        bool isKorean(string s)
        {
            char[] charArray = s.ToCharArray();
            foreach (char c in charArray)
            {
                if (char.GetUnicodeCategory(c) == UnicodeCategory.OtherLetter)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Picks a font in three stages: the figure's own font (registering its file if unknown),
        /// Times Roman CP1250 when that font fails, and then, for text with OtherLetter characters,
        /// the two names registered in Run followed by the figure's font again. Each stage that
        /// succeeds overwrites the font size set before it.
        /// </summary>
        void drawTextFig(IFigure fig)
        {
            var bFig = fig as IText;

            if(!global::iTextSharp.text.FontFactory.Contains(bFig.Font.Name))
            {
                string path = GetFilePathForFont(bFig.Font.Name);
                global::iTextSharp.text.FontFactory.Register(path);
            }

            global::iTextSharp.text.Font pdfFont = null;
            // GetFont or SetFontAndSize can throw when the font cannot be built, and the catch
            // turns that into the Times Roman fallback.
            try
            {
                pdfFont = global::iTextSharp.text.FontFactory.GetFont(bFig.Font.Name, global::iTextSharp.text.pdf.BaseFont.IDENTITY_H, true);
                _cb.SetFontAndSize(pdfFont.BaseFont, cp(bFig.Height));
            }
            catch
            {
                pdfFont = null;
                
            }
            
            if (pdfFont == null)
            {
                var bf = global::iTextSharp.text.pdf.BaseFont.CreateFont(global::iTextSharp.text.pdf.BaseFont.TIMES_ROMAN, global::iTextSharp.text.pdf.BaseFont.CP1250, false);
                _cb.SetFontAndSize(bf, cp(bFig.Height));
            }
            if(isKorean(bFig.Text))
            {
                pdfFont = global::iTextSharp.text.FontFactory.GetFont("굴림", global::iTextSharp.text.pdf.BaseFont.IDENTITY_H, true);
                if (pdfFont == null || pdfFont.BaseFont == null)
                    pdfFont = global::iTextSharp.text.FontFactory.GetFont("Gulim", global::iTextSharp.text.pdf.BaseFont.IDENTITY_H, true);
                if (pdfFont == null || pdfFont.BaseFont == null)
                    pdfFont = global::iTextSharp.text.FontFactory.GetFont(bFig.Font.Name, global::iTextSharp.text.pdf.BaseFont.IDENTITY_H, true);
                if (pdfFont != null && pdfFont.BaseFont != null)
                    _cb.SetFontAndSize(pdfFont.BaseFont, cp(bFig.Height));
            }

            // "[SqText]" text keeps its raw fill RGB. Other text goes through GetPDFColor, where
            // Cyan is first swapped for Black.
            string tagStr = fig.Tag == null ? "" : fig.Tag.ToString();
            if (tagStr.Contains("[SqText]"))
            {
                global::iTextSharp.text.Color squareTextColor = new global::iTextSharp.text.Color(bFig.FillColor.R, bFig.FillColor.G, bFig.FillColor.B);
                _cb.SetColorFill(squareTextColor);
            }
            else
            {
                var pdfColor = GetPDFColor(bFig.FillColor, fig.UniqueName);
                if (bFig.FillColor.ToArgb() == Color.Cyan.ToArgb())
                {
                    pdfColor = GetPDFColor(Color.Black, fig.UniqueName);
                }
                _cb.SetColorFill(pdfColor);
            }

            // The offsets from TextMoveCorrectionValue are negative, so subtracting them moves
            // text right and up. Height 1.2, for example, gives (-0.25, -0.1), so x becomes cp(X -
            // _mx + 0.25).
            float[] correntionValue = TextMoveCorrectionValue(bFig);
            float x = cp(bFig.X - _mx - correntionValue[0]);
            float y = cp(bFig.Y - _my - correntionValue[1]);
            float r = (float)fig.RotationAngle;
            float h = cp(bFig.Height);
            _cb.BeginText();
            WriteText(bFig.Text, x, y, h, r, bFig.FontWidthRatio);
            _cb.EndText();
        }

        /// <summary>
        /// Horizontal scaling is given as a percentage, so a wRatio of 0.8 means 80. Single-line
        /// text is placed once at (x, y). Multi-line text is split by SSIs, and each non-empty
        /// piece is placed at absolute coordinates, moving down h for every newline counted after
        /// it.
        /// </summary>
        private void WriteText(string txt, float x, float y, float h, float rotation, float wRatio)
        {
            _cb.SetHorizontalScaling(100 * wRatio);

            string splitStr = Environment.NewLine;
            if (!txt.Contains(splitStr))
            {
                _cb.ShowTextAligned(global::iTextSharp.text.Element.ALIGN_LEFT, txt, x, y, rotation);
            }
            else
            {
                var ssInfos = SSIs(txt);
                float yy = y;
                foreach (var ssi in ssInfos)
                {
                    string val = ssi.SingleText;
                    int nextNewLineCount = ssi.NextNewLineCount;
                    var exist = !string.IsNullOrEmpty(val);
                    if (exist)
                    {
                        _cb.ShowTextAligned(global::iTextSharp.text.Element.ALIGN_LEFT, val, x, yy, rotation);
                    }
                    // yy moves down by the full scaled text height per newline, so lines are
                    // exactly h apart; the NewlineText calls below do not affect where
                    // ShowTextAligned places text.
                    yy -= nextNewLineCount * h;
                    for (int i = 0; i < nextNewLineCount; i++)
                    {
                        _cb.NewlineText();
                    }
                }
                _cb.SetHorizontalScaling(100f);
            }
        }

        /// <summary>
        /// Converts a length already in drawing units, or an offset coordinate, to PDF units:
        /// cp(3.5) = 7 with _sc = 2.
        /// </summary>
        float cp(double p)
        {
            return (float)(p * _sc);
        }

        /// <summary>
        /// Loads each file in the system Fonts folder into a PrivateFontCollection, skipping files
        /// that fail to load or contain no families, and returns the first file with a family of
        /// exactly this name. It returns an empty string when none matches. Each call rescans the
        /// whole folder.
        /// </summary>
        private string GetFilePathForFont(string fontName)
        {
            var fonts = Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.Fonts));
            foreach (string f in fonts)
            {
                var pc = new System.Drawing.Text.PrivateFontCollection();
                try
                {
                    pc.AddFontFile(f);
                }
                catch
                {
                    continue;
                }
                
                if (pc.Families.Length == 0)
                {
                    continue;
                }
                for (int i = 0; i < pc.Families.Length; i++)
                {
                    if (pc.Families[i].Name == fontName) return f;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// True for White, WhiteSmoke, and any gray whose equal R, G and B exceed 200; for example
        /// (201,201,201) counts and (200,200,200) does not.
        /// </summary>
        private bool IsWhiteColor(Color color)
        {
            if (color == Color.White) return true;
            else if (color == Color.WhiteSmoke) return true;
            else if (color.R == color.G && color.R == color.B)
            {
                if (color.R > 200) return true;
            }
            return false;
        }

        /// <summary>
        /// True for Black, for the named BlanchedAlmond, and for any gray whose equal R, G and B
        /// are below 30; for example (29,29,29) counts and (30,30,30) does not.
        /// </summary>
        private bool IsBlackColor(Color color)
        {
            if (color == Color.Black) return true;
            else if (color == Color.BlanchedAlmond) return true;
            else if (color.R == color.G && color.R == color.B)
            {
                if (color.R < 30) return true;
            }
            return false;
        }

        /// <summary>
        /// Figures in the fixed-color map always keep their RGB. Otherwise, unless ori is true, any
        /// color IsWhiteColor or IsBlackColor accepts becomes black, so (220,220,220) and
        /// (20,20,20) both print as (0,0,0) while other colors pass through. Alpha is dropped in
        /// every case.
        /// </summary>
        public global::iTextSharp.text.Color GetPDFColor(Color color, string uniqueName, bool ori = false)
        {
            if (_fixColorFigureIdMap.ContainsKey(uniqueName))
                return new global::iTextSharp.text.Color(color.R, color.G, color.B);

            var entityColor = EntityColor.CreateFromRgb(color.R, color.G, color.B);

            if (!ori)
            {
                if (IsWhiteColor(color) || IsBlackColor(color))
                {
                    entityColor = EntityColor.CreateFromRgb(0, 0, 0);
                }
            }
            return new global::iTextSharp.text.Color(entityColor.R, entityColor.G, entityColor.B);
        }

        //string split new line value
        public static List<StrSplitInfo> SSIs(string txt)
        {
            string splitStr = Environment.NewLine;
            List<StrSplitInfo> ssIs = new List<StrSplitInfo>();
            char[] splitCharArr = splitStr.ToArray();
            int splitCharCnt = splitCharArr.Length;
            char[] txtCharArr = txt.ToArray();
            int txtCharCnt = txtCharArr.Length;
            List<char> charList = new List<char>();
            for (int i = 0; i < txtCharCnt; i++)
            {
                char value = txtCharArr[i];
                int addedIdx = 0;
                int idx = i;
                //scan char size to splitChar
                for (int j = 0; j < splitCharCnt; j++)
                {
                    int innerIdx = i + j;
                    char splitCh = splitCharArr[j];
                    if (innerIdx < txtCharCnt)
                    {
                        char rangeCh = txtCharArr[innerIdx];
                        if (rangeCh.Equals(splitCh))
                        {
                            idx = innerIdx;
                            addedIdx++;
                        }
                        else break;
                    }
                }
                if (addedIdx == splitCharCnt)
                {
                    // Setting i to the last matched character makes the loop's i++ resume right
                    // after the newline.
                    i = idx;
                    if (charList.Count > 0)
                    {
                        string capturedVal = new string(charList.ToArray());
                        ssIs.Add(new StrSplitInfo(capturedVal, 1));
                    }
                    else
                    {
                        // Consecutive newlines with no text between them are added to the count of
                        // the previous entry by setting its NextNewLineCount one higher.
                        int lastIdx = ssIs.Count - 1;
                        if (lastIdx >= 0)
                        {
                            var ssinfo = ssIs[lastIdx];
                            int nextNewLineCnt = ssinfo.NextNewLineCount;
                            nextNewLineCnt++;
                            ssinfo.NextNewLineCount = nextNewLineCnt;
                        }
                    }
                    charList = new List<char>();
                }
                else
                {
                    charList.Add(value);
                }
            }
            if (charList.Count > 0) ssIs.Add(new StrSplitInfo(new string(charList.ToArray()), 0));
            return ssIs;
        }

        /// <summary>
        /// For each child tagged "CircuitReference" inside a top-level CompoundFigure, searches the
        /// top-level compound figures for a FillPolylineFigure child whose FitBox contains the
        /// child's FitBox center, edges included. On the first hit, the child's UniqueName is
        /// recorded so that GetPDFColor keeps its color.
        /// </summary>
        private void SetMfgFixColorMap(ICadPresentor cad)
        {
            foreach (var f in cad.FigureContainer.AllFigures)
            {
                var cf = f as CompoundFigure;
                if (cf == null || cf.Figures == null) continue;
                foreach (var cff in cf.Figures)
                {
                    if (cff.Tag == null || cff.Tag.ToString() != "CircuitReference") continue;

                    foreach (var ff in cad.FigureContainer.AllFigures)
                    {
                        var cfff = ff as CompoundFigure;
                        if (cfff == null || cfff.Figures == null) continue;

                        bool existEqual = false;
                        foreach (var fig in cfff.Figures)
                        {
                            FillPolylineFigure polyFig = fig as FillPolylineFigure;
                            if (polyFig == null) continue;

                            if (fig.FitBox.Left <= cff.FitBox.CenterX && cff.FitBox.CenterX <= fig.FitBox.Right &&
                                fig.FitBox.Bottom <= cff.FitBox.CenterY && cff.FitBox.CenterY <= fig.FitBox.Top)
                            {
                                // A name found more than once is stored only once, because
                                // Dictionary.Add would throw on a duplicate key.
                                if (!_fixColorFigureIdMap.ContainsKey(cff.UniqueName))
                                    _fixColorFigureIdMap.Add(cff.UniqueName, "");
                                existEqual = true;
                                break;
                            }
                        }
                        if (existEqual) break;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses both offsets from the first half-unit height band that contains txt.Height,
        /// upper bounds inclusive. Heights of 0.5 or less, including zero and negative values, use
        /// the first band, and anything above 9 jumps to (-1.5, -1). Height 3.2, for example, falls
        /// in (3, 3.5] and gives (-0.6, -0.3).
        /// </summary>
        private float[] TextMoveCorrectionValue(IText txt)
        {
            float offsetX = 0, offsetY = 0;
            if (txt.Height <= 0.5)
            {
                offsetX = -0.1f;
                offsetY = -0.05f;
            }
            else if(txt.Height > 0.5 && txt.Height <= 1)
            {
                offsetX = -0.15f;
                offsetY = -0.1f;
            }
            else if(txt.Height > 1 && txt.Height <= 1.5)
            {
                offsetX = -0.25f;
                offsetY = -0.1f;
            }
            else if(txt.Height > 1.5 && txt.Height <= 2)
            {
                offsetX = -0.35f;
                offsetY = -0.15f;
            }
            else if(txt.Height > 2 && txt.Height <= 2.5)
            {
                offsetX = -0.45f;
                offsetY = -0.2f;
            }
            else if(txt.Height > 2.5 && txt.Height <= 3)
            {
                offsetX = -0.55f;
                offsetY = -0.25f;
            }
            else if (txt.Height > 3 && txt.Height <= 3.5)
            {
                offsetX = -0.6f;
                offsetY = -0.3f;
            }
            else if (txt.Height > 3.5 && txt.Height <= 4)
            {
                offsetX = -0.65f;
                offsetY = -0.35f;
            }
            else if (txt.Height > 4 && txt.Height <= 4.5)
            {
                offsetX = -0.7f;
                offsetY = -0.4f;
            }
            else if (txt.Height > 4.5 && txt.Height <= 5)
            {
                offsetX = -0.75f;
                offsetY = -0.45f;
            }
            else if (txt.Height > 5 && txt.Height <= 5.5)
            {
                offsetX = -0.8f;
                offsetY = -0.5f;
            }
            else if (txt.Height > 5.5 && txt.Height <= 6)
            {
                offsetX = -0.85f;
                offsetY = -0.55f;
            }
            else if (txt.Height > 6 && txt.Height <= 6.5)
            {
                offsetX = -0.9f;
                offsetY = -0.6f;
            }
            else if (txt.Height > 6.5 && txt.Height <= 7)
            {
                offsetX = -0.95f;
                offsetY = -0.65f;
            }
            else if (txt.Height > 7 && txt.Height <= 7.5)
            {
                offsetX = -1f;
                offsetY = -0.7f;
            }
            else if (txt.Height > 7.5 && txt.Height <= 8)
            {
                offsetX = -1.05f;
                offsetY = -0.75f;
            }
            else if (txt.Height > 8 && txt.Height <= 8.5)
            {
                offsetX = -1.1f;
                offsetY = -0.8f;
            }
            else if (txt.Height > 8.5 && txt.Height <= 9)
            {
                offsetX = -1.15f;
                offsetY = -0.85f;
            }
            else if (txt.Height > 9)
            {
                offsetX = -1.5f;
                offsetY = -1f;
            }

            return new float[] { offsetX, offsetY };
        }
    }
}
