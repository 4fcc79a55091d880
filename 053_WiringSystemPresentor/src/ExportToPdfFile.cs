/*
 * Exports the drawing shown by a CadControl to a single-page PDF with iTextSharp, drawing every
 * figure straight onto the page's direct content. A constructor fixes the output folder and file
 * name, either from a save dialog or from its arguments, and then calls Run. Run opens the
 * document, works out one scale and origin for the whole drawing, and hands each figure to
 * drawingFigMain. That dispatcher picks a per-type method, and compound figures recurse back into
 * it. Every coordinate goes through cp after the origin mx, my is subtracted, so sc, mx, my and cb
 * must be set before any drawing. Text figures also use registry- and folder-based font lookups
 * that are built once and cached in fields.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Text;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using Microsoft.Win32;
using WiringSystem.Presentor.Helper;
using System.Linq;

#endregion

namespace WiringSystem.Presentor {
    public class ExportToPdfFile {
        #region

        #region Constructor

        /// <summary>
        /// Asks for the target with a save dialog; if the user cancels, SetPath returns false and
        /// nothing is written.
        /// </summary>
        public ExportToPdfFile(CadControl cControl, string fileName) {
            this.m_cadControl = cControl;
            this.m_cadFileName = fileName;
            this._sb = new StringBuilder();
            this._fontCollectionIndices = new Dictionary<string, int>();
            this._registeredFonts = new Dictionary<string, bool>();
            this._fontFullPathNameToFileNames = new Dictionary<string, string>();
            this._resetBndRect = new Rectangle2D();

            if (SetPath()) { Run(); }
        }

        /// <summary>
        /// Writes into path under cadfileName without a dialog, creating the folder first if
        /// needed; format is not read.
        /// </summary>
        public ExportToPdfFile(CadControl cadCtrl, string path, string cadfileName, string format = "") {
            this.m_path = path;
            this.m_cadFileName = cadfileName;
            this._sb = new StringBuilder();
            this._fontCollectionIndices = new Dictionary<string, int>();
            this._registeredFonts = new Dictionary<string, bool>();
            this._fontFullPathNameToFileNames = new Dictionary<string, string>();
            this._resetBndRect = new Rectangle2D();

            if (!Directory.Exists(m_path)) { Directory.CreateDirectory(m_path); }

            this.m_cadControl = cadCtrl;
            Run();
        }
        /// <summary>
        /// Same as the path-based constructor, but takes the CadControl from design.Presentor; with
        /// the as-cast, a Presentor of another type gives null.
        /// </summary>
        public ExportToPdfFile(IHarnessDesign design, string path, string cadfileName, string format = "") {
            this.m_path = path;
            this.m_cadFileName = cadfileName;
            this._sb = new StringBuilder();
            this._fontCollectionIndices = new Dictionary<string, int>();
            this._registeredFonts = new Dictionary<string, bool>();
            this._fontFullPathNameToFileNames = new Dictionary<string, string>();
            this._resetBndRect = new Rectangle2D();

            if (!Directory.Exists(m_path)) { Directory.CreateDirectory(m_path); }

            this.m_cadControl = (design.Presentor as CadControl);
            Run();
        }

        /// <summary>
        /// Returns false on cancel so the first constructor skips Run; on OK it keeps the part
        /// returned by FBDHelper.SplitFilePath as m_path and the rest of the chosen name as the
        /// file name, which Run joins again with a backslash.
        /// </summary>
        private bool SetPath() {
            var objSaveFileDialog = new SaveFileDialog();
            objSaveFileDialog.Filter = "PDF File(*.pdf)|";
            objSaveFileDialog.FilterIndex = 3;
            objSaveFileDialog.FileName = m_cadFileName;

            if (objSaveFileDialog.ShowDialog() != DialogResult.OK) { return false; }
            m_path = FBDHelper.SplitFilePath(objSaveFileDialog.FileName);
            m_cadFileName = m_cadFileName.Replace(@"\", "");
            // The file name is whatever remains of the chosen full name once the m_path text is
            // removed, so it replaces the value set just above.
            m_cadFileName = objSaveFileDialog.FileName.Replace(m_path, "");
            m_filterIdx = objSaveFileDialog.FilterIndex;
            return true;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Output folder; Run joins it to m_cadFileName with a backslash.
        /// </summary>
        public string m_path;
        private string m_cadFileName = null;
        private int m_filterIdx = 0;
        private CadControl m_cadControl;
        /// <summary>
        /// Direct content of the PDF page; it is null until Run sets it, and every draw method
        /// writes through it.
        /// </summary>
        private PdfContentByte cb;
        /// <summary>
        /// sc is the drawing-to-page scale, and mx, my are the drawing origin subtracted from every
        /// x and y before scaling; see cp.
        /// </summary>
        private double sc,
                       mx,
                       my;

        #endregion Properties

        #region Main method

        private void Run() {
            // Called first to open and cache the registry fonts key used later by text figures;
            // the returned key is not kept here.
            GetFontsResistryKey();
            // step 1: creation of a document-object
            var document = new Document(PageSize.A2.Rotate(), 15f, 15f, 15f, 15f);
            // step 2: we create a writer that listens to the document and directs a PDF-stream to a file
            m_cadFileName = m_cadFileName.Replace(".pdf", "");
            // Both extension spellings are removed so "plan.pdf" becomes "plan.PDF" rather than
            // "plan.pdf.PDF".
            m_cadFileName = m_cadFileName.Replace(".PDF", "");
            string fileName = this.m_path + @"\" + this.m_cadFileName + @".PDF";
            PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(fileName, FileMode.Create));
            // step 3: we open the document
            document.Open();

            // step 4: we draw the figures onto the direct content
            cb = writer.DirectContent;
            // This thin width applies to every stroke, since no figure method changes it.
            cb.SetLineWidth(0.1f);
            // The scale is the smaller of page width over drawing width and page height over
            // drawing height, so the whole drawing fits and keeps its aspect ratio; e.g. a 1684 by
            // 1191 page and a 1000 by 1000 area give 1.684 and 1.191, so sc is 1.191.
            sc = document.PageSize.Width / m_cadControl.FigureContainer.DocumentArea.ToRectangle2D.Width;
            if (sc > document.PageSize.Height / m_cadControl.FigureContainer.DocumentArea.ToRectangle2D.Height) {
                sc = document.PageSize.Height / m_cadControl.FigureContainer.DocumentArea.ToRectangle2D.Height;
            }
            // The area's X, Y becomes the page origin, so a point at that corner maps to 0,0.
            mx = m_cadControl.FigureContainer.DocumentArea.ToRectangle2D.X;
            my = m_cadControl.FigureContainer.DocumentArea.ToRectangle2D.Y;
            IEnumerable<IFigure> figs = m_cadControl.FigureContainer.AllFigures;
            // Figures are drawn in the container's order, so later ones paint over earlier ones.
            foreach (IFigure fig in figs) { drawingFigMain(fig); }
            // Close finishes the PDF; the file is incomplete until this call.
            document.Close();
        }

        #endregion Main method

        #region 그림도형 Drawing Method

        /// <summary>
        /// Draws one figure and, through drawCompoundFig, any children, each of which is checked
        /// and coloured the same way.
        /// </summary>
        private void drawingFigMain(IFigure fig) {
            // Figures that the container lists as invisible by unique name are skipped, along with
            // any children.
            if (m_cadControl.FigureContainer.ContainsUnvisibleFigure(fig.UniqueName)) {
                return;
            }
            // The stroke colour is set here for all types; fill colours are set inside the fill
            // methods.
            iTextSharp.text.Color clrStroke = ConvertHelper.GetPDFColor(fig.StrokeColor);
            cb.SetColorStroke(clrStroke);
            // This test stands apart from the chain below, so a SegmentFigure is drawn here and is
            // then still tested against the remaining types.
            if (fig is SegmentFigure) { drawSegmentFig(fig); }
            // In this chain the first matching type wins, so where one type derives from another
            // the earlier test decides; the fill variants are tested before their plain
            // counterparts.
            if (fig is RichSegmentFigure) { drawRichSegmentFig(fig); }
            else if (fig is ArcFigure) { drawArcFig(fig); }
            else if (fig is FillCircleFigure) { drawFillCircleFig(fig); }
            else if (fig is CircleFigure) { drawCircleFig(fig); }
            else if (fig is CompoundFigure) { drawCompoundFig(fig); }
            else if (fig is FillPolylineFigure) { drawFillPolylineFig(fig); }
            else if (fig is PolylineFigure) { drawPolylineFig(fig); }
            else if (fig is RichPolylineFigure) { drawRichPolylineFig(fig); }
            else if (fig is EllipseFigure) { drawEllipseFig(fig); }
            else if (fig is BezierSplineFigure) { drawBezierSplineFig(fig); }
            else if (fig is FillRectFigure) { drawFillRecFig(fig); }
            else if (fig is RectangleFigure) { drawRectangleFig(fig); }
            else if (fig is TextFigure) { drawTextFig(fig); }
            else if (fig is ImageFigure) { drawImageFig(fig); }
        }


        #endregion 그림도형 Drawing Method

        #region ImageFigure

        /// <summary>
        /// Places the image with its lower-left corner at the scaled position, sizes it to the
        /// scaled width and height, and rotates it by RotationAngle degrees.
        /// </summary>
        private void drawImageFig(IFigure fig) {
            var imageFig = fig as ImageFigure;

            // The source image is handed to iText as JPEG.
            iTextSharp.text.Image img = iTextSharp.text.Image.GetInstance(imageFig.ImgSrc, ImageFormat.Jpeg);
            img.SetAbsolutePosition(cp(imageFig.X1 - mx), cp(imageFig.Y1 - my));
            img.ScaleAbsoluteWidth(cp(imageFig.Width));
            img.ScaleAbsoluteHeight(cp(imageFig.Height));
            img.RotationDegrees = (float)imageFig.RotationAngle;

            cb.AddImage(img);
        }

        #endregion

        #region RichSegmentFigure

        /// <summary>
        /// Wraps the segments in a CompoundFigure so each one goes back through drawingFigMain and
        /// gets its own visibility check and stroke colour.
        /// </summary>
        private void drawRichSegmentFig(IFigure fig) {
            var rsegFigure = fig as RichSegmentFigure;

            var compFig = new CompoundFigure(rsegFigure.AllSegments);
            drawCompoundFig(compFig);
        }

        
        #endregion RichSegmentFigure

        #region FillRectFigure

        /// <summary>
        /// Fills and outlines the rectangle in FillColor, using the boundary polygon when there is
        /// one and the FitBox corners otherwise.
        /// </summary>
        private void drawFillRecFig(IFigure fig) {
            var fillRectFig = fig as FillRectFigure;

            iTextSharp.text.Color color = ConvertHelper.GetPDFColor((fillRectFig.FillColor));
            cb.SetColorFill(color);
            var rect = fillRectFig.BoundaryPolygon;
            if (rect != null) {
                var poins = rect.Points;
                drawPolyline(ref poins);
                // ClosePathFillStroke closes, fills and strokes in one step, which ends the path.
                cb.ClosePathFillStroke();
                cb.Fill();
                return;
            }
            DrawRectangle(fillRectFig.FitBox);
            cb.ClosePathFillStroke();
            cb.Fill();
        }
        /// <summary>
        /// Outlines only; as in the filled version, the boundary polygon takes priority over
        /// FitBox.
        /// </summary>
        private void drawRectangleFig(IFigure fig) {
            var recFig = fig as RectangleFigure;
            var rect = recFig.BoundaryPolygon;
            if (rect != null) {
                var poins = rect.Points;
                drawPolyline(ref poins);
                cb.ClosePathStroke();
                return;
            }
            DrawRectangle(fig.FitBox);
            cb.ClosePathStroke();
        }

        /// <summary>
        /// Builds an open path that starts at the bottom-left and goes up, across and down, leaving
        /// the caller to close and paint it. Edges are offset and scaled like points; e.g. Left 150
        /// with mx 100 and sc 2 gives 100.
        /// </summary>
        private void DrawRectangle(IRectangle2D rect) {
            var lf = cp(rect.Left - mx);
            var bt = cp(rect.Bottom - my);
            var rt = cp(rect.Right - mx);
            var tp = cp(rect.Top - my);

            cb.MoveTo(lf, bt);
            cb.LineTo(lf, tp);
            cb.LineTo(rt, tp);
            cb.LineTo(rt, bt);
        }

        #endregion FillRectFigure

        /// <summary>
        /// Scratch rectangle and corner array that BackFillRect reuses for each text figure instead
        /// of allocating new ones.
        /// </summary>
        private Rectangle2D _resetBndRect;
        private PointD[] _resetBndPnts;

        /// <summary>
        /// Paints a white box behind a BackFillTextFigure before its text is written; other figures
        /// return at once. resetBoundWidth is the text width in page units. When it is positive,
        /// the box is sized to that width; otherwise the figure's own path or FitBox is used.
        /// </summary>
        private void BackFillRect(IFigure f, float resetBoundWidth) {
            var btfFig = f as BackFillTextFigure;
            if (btfFig == null) { return; }
            cb.SetColorFill(iTextSharp.text.Color.WHITE);
            bool hasBndWidth = resetBoundWidth > 0;
            var pathPots = btfFig.PathPoints;
            double x = btfFig.X;
            double y = btfFig.Y;
            double h = btfFig.Height;
            if (pathPots != null) {
                if (hasBndWidth) {
                    PointD p0 = pathPots[0];
                    PointD p1 = pathPots[1];
                    // The text direction runs from path point 0 to point 1, and ratio rescales
                    // that edge to the text width in drawing units; e.g. points 20 apart, width 30
                    // and sc 2 give ratio 0.75 and an edge of 15 drawing units, which is 30 on the
                    // page.
                    double dist = GeometryUtil.GetDistance(p0, p1);
                    double ratio = resetBoundWidth / sc / dist;
                    double dx = (p1.X - p0.X) * ratio;
                    double dy = (p1.Y - p0.Y) * ratio;
                    // The other two edges are copied from the path, so the box keeps the figure's
                    // height and slant; the path needs at least four points.
                    double ddx = pathPots[3].X - pathPots[0].X;
                    double ddy = pathPots[3].Y - pathPots[0].Y;
                    double ddx1 = pathPots[2].X - pathPots[1].X;
                    double ddy1 = pathPots[2].Y - pathPots[1].Y;
                    // _resetBndPnts is created on first use and reused for later figures.
                    if (_resetBndPnts == null) { _resetBndPnts = new PointD[4]; }
                    // The box starts at the figure's X, Y rather than at path point 0.
                    _resetBndPnts[0].X = x;
                    _resetBndPnts[0].Y = y;
                    _resetBndPnts[1].X = x + dx;
                    _resetBndPnts[1].Y = y + dy;
                    _resetBndPnts[2].X = _resetBndPnts[1].X + ddx1;
                    _resetBndPnts[2].Y = _resetBndPnts[1].Y + ddy1;
                    _resetBndPnts[3].X = x + ddx;
                    _resetBndPnts[3].Y = y + ddy;
                    drawPolyline(ref _resetBndPnts);
                }
                else {
                    drawPolyline(ref pathPots);
                }
            } else {
                if (hasBndWidth) {
                    // The width is a text width in page units, so it is converted back to drawing
                    // units because DrawRectangle scales it, in the same way as X and Y.
                    _resetBndRect.X = x;
                    _resetBndRect.Y = y;
                    _resetBndRect.Width = resetBoundWidth / sc;
                    _resetBndRect.Height = h;
                    DrawRectangle(_resetBndRect);
                }
                else { DrawRectangle(f.FitBox); }
            }
            // The path is filled white but not stroked.
            cb.Fill();
        }

        #region  BezierSplineFigure

        /// <summary>
        /// Draws each group of four points as one cubic Bézier with its own move, so the curves are
        /// not joined. Points left over after the last full group are skipped; e.g. 10 points give
        /// 2 curves, and points 8 and 9 are unused.
        /// </summary>
        private void drawBezierSplineFig(IFigure fig) {
            var bezierFig = fig as BezierSplineFigure;

            int numOfPointrs = bezierFig.NumOfPoints;
            PointD[] pnts = bezierFig.Points;
            int numOfCurves = numOfPointrs / 4;

            int ind = 0;
            float x0 = 0,
                  y0 = 0,
                  x1 = 0,
                  y1 = 0,
                  x2 = 0,
                  y2 = 0,
                  x3 = 0,
                  y3 = 0;
            for (int i = 0; i < numOfCurves; i++) {
                ind = i * 4;
                x0 = cp(pnts[ind].X - mx);
                y0 = cp(pnts[ind].Y - my);
                x1 = cp(pnts[ind + 1].X - mx);
                y1 = cp(pnts[ind + 1].Y - my);
                x2 = cp(pnts[ind + 2].X - mx);
                y2 = cp(pnts[ind + 2].Y - my);
                x3 = cp(pnts[ind + 3].X - mx);
                y3 = cp(pnts[ind + 3].Y - my);
                cb.MoveTo(x0, y0);
                cb.CurveTo(x1, y1, x2, y2, x3, y3);
                cb.Stroke();
            }
        }

        #endregion BezierSplineFigure

        #region CompoundFigure

        /// <summary>
        /// Recurses through drawingFigMain, so nested compounds are handled to any depth.
        /// </summary>
        private void drawCompoundFig(IFigure fig) {
            var compFig = fig as CompoundFigure;

            foreach (IFigure figChild in compFig.Figures) { drawingFigMain(figChild); }
        }

        #endregion CompoundFigure

        #region EllipseFigure

        /// <summary>
        /// The box is the centre ± Major in x and ± Minor in y, so Major and Minor act as
        /// half-axes. A figure that is an IFillFigure is filled with whatever fill colour is
        /// current and then outlined again on top.
        /// </summary>
        private void drawEllipseFig(IFigure fig) {
            bool isFill = fig is IFillFigure;
            var ellFig = fig as EllipseFigure;
            var cx = cp(ellFig.CenterX - mx);
            var cy = cp(ellFig.CenterY - my);
            var maj = cp(ellFig.Major);
            var min = cp(ellFig.Minor);
            float x0 = (float)(cx - maj);
            float x1 = (float)(cx + maj);
            float y0 = (float)(cy - min);
            float y1 = (float)(cy + min);
            // Angles within 0.001 of zero are treated as zero, so no transform is applied.
            if (Math.Abs(ellFig.RotationAngle) < 0.001) {
                if (isFill) {
                    cb.Ellipse(x0, y0, x1, y1);
                    cb.Fill();
                }
                cb.Ellipse(x0, y0, x1, y1);
                cb.Stroke();
            }
            else {
                // The rotation is about the page-space centre in degrees; the inverse rotation
                // applied afterwards returns the content matrix to its earlier state for the
                // figures that follow.
                PointF pntf = new PointF((float)cx, (float)cy);
                Matrix mat = new Matrix();
                mat.RotateAt((float)ellFig.RotationAngle, pntf);
                cb.Transform(mat);
                if (isFill) {
                    cb.Ellipse(x0, y0, x1, y1);
                    cb.Fill();
                }
                cb.Ellipse(x0, y0, x1, y1);
                cb.Stroke();
                mat.Reset();
                mat.RotateAt(-(float)ellFig.RotationAngle, pntf);
                cb.Transform(mat);
            }
        }

        #endregion EllipseFigure

        #region RichPolylineFigure

        /// <summary>
        /// Draws each child polyline as its own path, and closed children get their closing edge.
        /// </summary>
        private void drawRichPolylineFig(IFigure fig) {
            var rpoliFig = fig as RichPolylineFigure;

            foreach (IFigure child in rpoliFig.AllPolylines) {
                // Every child is cast to PolylineFigure.
                var poliChild = child as PolylineFigure;
                var poins = poliChild.Points;
                drawPolyline(ref poins);
                if (poliChild.IsClosed) { cb.ClosePathStroke(); }
                else { cb.Stroke(); }
            }
        }

        #endregion RichPolylineFigure

        #region  PolylineFigure

        /// <summary>
        /// Closed polylines get the edge back to the first point from ClosePathStroke; open ones
        /// are stroked as they are.
        /// </summary>
        private void drawPolylineFig(IFigure fig) {
            var poliFig = fig as PolylineFigure;
            var poins = poliFig.Points;
            drawPolyline(ref poins);
            if (poliFig.IsClosed) { cb.ClosePathStroke(); }
            else { cb.Stroke(); }
        }

        /// <summary>
        /// The path is built twice because Fill consumes it; the second pass adds the closed
        /// outline on top of the fill. The fill colour is taken from the figure's fill colour.
        /// </summary>
        private void drawFillPolylineFig(IFigure fig) {
            var poinFig = fig as IPolyPoint;
            var fillPolyFig = fig as FillPolylineFigure;
            cb.SetColorFill(ConvertHelper.GetPDFColor(fillPolyFig.FillColor));

            // Figures without a point list draw nothing, although the fill colour has already been
            // set.
            if (poinFig == null) { return; }
            var poins = poinFig.Points;
            drawPolyline(ref poins);
            cb.Fill();
            drawPolyline(ref poins);
            cb.ClosePathStroke();
        }

        /// <summary>
        /// Only builds the path, with a move to the first point and a line to each later one; the
        /// caller paints it. The array must hold at least one point, and it is not changed here.
        /// </summary>
        private void drawPolyline(ref PointD[] pps) {
            int num = pps.Length;
            PointD p0 = pps[0];
            cb.MoveTo(cp(p0.X - mx), cp(p0.Y - my));
            for (int i = 1; i < num; i++) {
                PointD p = pps[i];
                cb.LineTo(cp(p.X - mx), cp(p.Y - my));
            }
        }

        #endregion PolylineFigure

        #region CircleFigure

        /// <summary>
        /// Outline only; the radius is scaled without the origin offset because it is a length.
        /// </summary>
        private void drawCircleFig(IFigure fig) {
            var cirFig = fig as CircleFigure;

            var cx = cp(cirFig.CenterX - mx);
            var cy = cp(cirFig.CenterY - my);
            var radi = cp(cirFig.Radius);

            cb.Circle(cx, cy, radi);
            cb.Stroke();
        }

        /// <summary>
        /// Fill only, with no outline.
        /// </summary>
        private void drawFillCircleFig(IFigure fig) {
            var cirFig = fig as FillCircleFigure;

            var cx = cp(cirFig.CenterX - mx);
            var cy = cp(cirFig.CenterY - my);
            var radi = cp(cirFig.Radius);
            iTextSharp.text.Color color = ConvertHelper.GetPDFColor((cirFig.FillColor));
            cb.SetColorFill(color);
            cb.Circle(cx, cy, radi);
            cb.Fill();
        }

        #endregion CircleFigure

        #region ArcFigure

        private void drawArcFig(IFigure fig) {
            var arcFig = fig as ArcFigure;

            double cx = arcFig.CenterX;
            double cy = arcFig.CenterY;
            double radi = arcFig.Radius;
            // iText takes the corners of the arc's bounding square, here the centre ± radius
            // offset and scaled, followed by the start and sweep angles.
            cb.Arc(cp(cx - radi - mx), cp(cy - radi - my), cp(cx + radi - mx), cp(cy + radi - my), (float)arcFig.StartAngle, (float)arcFig.SweepAngle);
            cb.Stroke();
        }

        #endregion ArcFigure

        #region SegmentFigure

        /// <summary>
        /// Strokes a straight line between the two end points.
        /// </summary>
        private void drawSegmentFig(IFigure fig) {
            var segFig = fig as SegmentFigure;

            cb.MoveTo(cp(segFig.X1 - mx), cp(segFig.Y1 - my));
            cb.LineTo(cp(segFig.X2 - mx), cp(segFig.Y2 - my));
            cb.Stroke();
        }

        #endregion SegmentFigure

        #region TextFigure

        /// <summary>
        /// Resolves a PDF font for the text, measures the text, paints any white backing box, and
        /// then writes the text in FillColor. The font file name is tried from the Font object,
        /// then from the family name, then from the Font's name, and it may be swapped for a
        /// Unicode variant.
        /// </summary>
        private void drawTextFig(IFigure fig) {
            var textFig = fig as IText;

            string fontPath = GetSystemFontFileName(textFig.Font);
            if (string.IsNullOrEmpty(fontPath)) {
                fontPath = GetSystemFontFileName(textFig.FontFamilyName);
            }

            if (string.IsNullOrEmpty(fontPath)) {
                fontPath = GetSystemFontFileName(textFig.Font.Name);
            }

            fontPath = GetReFontFileName(fontPath);

            // Two family names are mapped to Korean-named families before lookup, and Arial may
            // become Arial Unicode MS.
            string familyName = textFig.FontFamilyName == "STANDARD" ? "돋움체" :
                           textFig.FontFamilyName == "Gulim" ? "굴림" : textFig.FontFamilyName;

            familyName = GetReFontFamilyName(familyName);

            float tw = -1;

            iTextSharp.text.Font ft = null;
            // A font is used only when its family has installed files and a file name was found;
            // otherwise ft stays null and Times Roman is used below.
            if (_fontNameToFiles.ContainsKey(familyName) && !string.IsNullOrEmpty(fontPath)) {

                var fontFiles = _fontNameToFiles[familyName];

                // The first time a family is met, each of its files is registered with FontFactory
                // and its file name is recorded; files shared between families are registered only
                // once.
                if (!this._registeredFonts.ContainsKey(familyName)) {
                    this._registeredFonts.Add(familyName, true);
                    foreach (var fontFilePathName in fontFiles) {
                        if (_fontFullPathNameToFileNames.ContainsKey(fontFilePathName)) { continue; }
                        this._fontFullPathNameToFileNames.Add(fontFilePathName, Path.GetFileName(fontFilePathName));
                        FontFactory.Register(fontFilePathName);
                    }
                }
                string fontFilePathName2 = "";

                // With one file, that file is used directly; with several, the one whose file name
                // equals fontPath is chosen, and if none matches, no font is made.
                if (fontFiles.Count == 1) {
                    fontFilePathName2 = fontFiles[0];
                }
                else {
                    foreach (var fontFilePathN in fontFiles) {
                        var rFontFileName = this._fontFullPathNameToFileNames[fontFilePathN];
                        if (rFontFileName.Equals(fontPath)) {
                            fontFilePathName2 = fontFilePathN;
                            break;
                        }
                    }
                }


                if (!string.IsNullOrEmpty(fontFilePathName2)) {

                    string fName = Path.GetFileName(fontFilePathName2);
                    // A collection file needs its index after the path, e.g. ",1" for index 1. The
                    // index is the family's position within the file from the folder scan, or 0 if
                    // it is unknown.
                    if (fName.Contains(".ttc")) {
                        var cIndex = GetFontCollectionIndex(textFig.FontFamilyName);
                        string cName = "";
                        if (cIndex >= 0) {
                            cName = fontFilePathName2 + "," + cIndex.ToString();
                        }
                        else {
                            cName = fontFilePathName2 + ",0";
                        }
                        // Identity-H encoding with the font embedded, so the glyphs are stored in
                        // the PDF.
                        ft = FontFactory.GetFont(cName, BaseFont.IDENTITY_H, true);
                    }
                    else {
                        ft = FontFactory.GetFont(fontFilePathName2, BaseFont.IDENTITY_H, true);
                    }

                }
            }

            if (ft != null) {
                cb.SetFontAndSize(ft.BaseFont, cp(textFig.Height));
                // tw is the text width in page units at the scaled height, and it sizes the
                // backing box.
                tw = ft.BaseFont.GetWidthPoint(textFig.Text, cp(textFig.Height));
            } else {
                // Fallback is the built-in Times Roman with CP1250 encoding.
                var bf = BaseFont.CreateFont(BaseFont.TIMES_ROMAN, BaseFont.CP1250, false);
                cb.SetFontAndSize(bf, cp(textFig.Height));
                tw = bf.GetWidthPoint(textFig.Text, cp(textFig.Height));
            }
            BackFillRect(fig, tw);
            iTextSharp.text.Color textcolor = ConvertHelper.GetPDFColor((textFig.FillColor));
            cb.SetColorFill(textcolor);
            float x = cp(textFig.X - mx);
            float y = cp(textFig.Y - my);
            float rotation = (float)fig.RotationAngle;
            float hh = cp(textFig.Height);
            cb.BeginText();
            // Text is drawn with its left baseline end at the scaled X, Y and rotated by the
            // figure's angle in degrees.
            WriteText(textFig.Text, x, y, hh, rotation, textFig.FontWidthRatio);
            cb.EndText();
        }

        /// <summary>
        /// Sets the horizontal scaling from wRatio, so a ratio of 1 gives 100 percent. Multi-line
        /// text is split at CRLF pairs, and each piece is placed absolutely, one line height lower
        /// per line break; e.g. "AB\r\n\r\nC" at y 500 with h 10 puts AB at 500 and C at 480.
        /// </summary>
        private void WriteText(string txt, float x, float y, float h, float rotation, float wRatio) {
            cb.SetHorizontalScaling(100 * wRatio);
            string rLine = Environment.NewLine;
            if (txt.Contains(rLine)) {
                var ssis = ConvertHelper.SSIs(txt);
                float pos = y;

                foreach (StrSplitInfo s in ssis) {
                    string one = s.SingleText;
                    int newLineCount = s.NextNewLineCount;
                    bool hasText = !string.IsNullOrEmpty(one);
                    if (hasText) {
                        cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, one, x, pos, rotation);
                    }

                    pos -= newLineCount * h;
                    for (int i = 0; i < newLineCount; i++) {
                        // ShowTextAligned sets its own position, so the placement of each piece
                        // comes from pos.
                        cb.NewlineText();
                    }
                }
                cb.SetHorizontalScaling(100);
                return;
            }
            else { cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, txt, x, y, rotation); }
        }

        #endregion TextFigure

        #region Class util

        /// <summary>
        /// Converts drawing units to page units; callers subtract mx or my first for positions but
        /// not for lengths.
        /// </summary>
        private float cp(double p) { return (float)(p * sc); }

        #endregion Class util

        #endregion

        #region GetSystemFontFileName util

        
        /// <summary>
        /// Fonts registry key, opened once.
        /// </summary>
        private RegistryKey _fonts;
        /// <summary>
        /// Maps registry value names such as "Arial Bold (TrueType)" to the file name found for
        /// them.
        /// </summary>
        private Dictionary<string, string> _fontNameToFileName;
        /// <summary>
        /// Maps a family name to its index within the first font file in which the family was
        /// found.
        /// </summary>
        private Dictionary<string, int> _fontCollectionIndices;
        /// <summary>
        /// Maps a family name to every font file path that holds it; it stays null until the first
        /// folder scan.
        /// </summary>
        private Dictionary<string, List<string>> _fontNameToFiles;
        /// <summary>
        /// Families already registered with FontFactory.
        /// </summary>
        private Dictionary<string, bool> _registeredFonts;
        /// <summary>
        /// Maps a full font path to its bare file name, for registered files.
        /// </summary>
        private Dictionary<string, string> _fontFullPathNameToFileNames;

        /// <summary>
        /// Tries the Windows NT fonts key, then the older Windows key. Errors go to debug output
        /// and leave the key null, in which case registry lookups return null.
        /// </summary>
        private RegistryKey GetFontsResistryKey() {
            if (this._fonts != null) { return _fonts; }
            try {
                this._fonts = Registry.LocalMachine
                                      .OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\Fonts", false);
                if (this._fonts == null) {
                    this._fonts = Registry.LocalMachine
                                          .OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Fonts", false);
                }
            } catch (Exception ex) { Debug.WriteLine(ex.Message); }

            return _fonts;
        }

        /// <summary>
        /// Scans the system Fonts folder once, loading each file into a PrivateFontCollection to
        /// read its family names. Files that throw FileNotFoundException or have no families are
        /// skipped. Returns the files for fontName, or an empty array.
        /// </summary>
        private IEnumerable<string> GetFilesForFont(string fontName) {
            List<string> fileNames;

            if (this._fontNameToFiles == null) {
                this._fontNameToFiles = new Dictionary<string, List<string>>();
                string[] fontFiles = Directory.GetFiles(
                    Environment.GetFolderPath(Environment.SpecialFolder.Fonts));

                foreach (var fontFile in fontFiles) {
                    Debug.WriteLine(fontFile);
                    var pfc = new PrivateFontCollection();
                    try { pfc.AddFontFile(fontFile); }
                    catch (FileNotFoundException) { continue; }
                    if (pfc.Families.Length == 0) { continue; }

                    int familyCount = pfc.Families.Length;
                    for (int i = 0; i < familyCount; i++) {
                        var ff = pfc.Families[i];
                        var ffName = ff.Name;
                        if (!this._fontCollectionIndices.ContainsKey(ffName))
                            _fontCollectionIndices.Add(ffName, i);
                        List<string> t;
                        if (!_fontNameToFiles.TryGetValue(ffName, out t)) {
                            t = new List<string>();
                            _fontNameToFiles[ffName] = t;
                        }
                        t.Add(fontFile);
                    }
                }
            }

            if (!_fontNameToFiles.TryGetValue(fontName, out fileNames)) { return new string[0]; }
            return fileNames;
        }


        /// <summary> Get the system font file name </summary>
        private string GetSystemFontFileName(System.Drawing.Font font) {
            // Builds the folder index first, since later font steps read it.
            if (_fontNameToFiles == null) GetFilesForFont(font.OriginalFontName);

            if (this._fontNameToFileName == null)
                this._fontNameToFileName = new Dictionary<string, string>();

            StringBuilder sb = _sb;
            sb.Clear();
            // A bold Arial gives the key "Arial Bold (TrueType)". If that value is missing, the
            // plain "Arial (TrueType)" is tried, and a hit is cached under the full key.
            sb.Append(font.Name);
            if (font.Bold) { sb.Append(" Bold"); }
            if (font.Italic) { sb.Append(" Italic"); }

            sb.Append(" (TrueType)");
            string fontKey1 = sb.ToString();

            if (_fontNameToFileName.ContainsKey(fontKey1)) {
                return _fontNameToFileName[fontKey1];
            }

            RegistryKey fonts = GetFontsResistryKey();
            // Without the registry key there is no file name, and the caller then tries the family
            // lookups.
            if (fonts == null) { return null; }

            string fontKey2 = font.Name + " (TrueType)";
            object val = fonts.GetValue(fontKey1);
            if (val == null && fontKey1 != fontKey2) { val = fonts.GetValue(fontKey2); }

            if (val != null) {
                string fileName = val.ToString();
                _fontNameToFileName.Add(fontKey1, fileName);
                return fileName;
            }
            return null;
        }

        /// <summary>
        /// Returns the bare file name of the first file for the family, or empty when the family is
        /// unknown.
        /// </summary>
        private string GetSystemFontFileName(string fontFamilyName) {
            if (_fontNameToFiles == null) GetFilesForFont(fontFamilyName);
            if (_fontNameToFiles == null) return string.Empty;
            if (_fontNameToFiles.ContainsKey(fontFamilyName)) {
                var fontFilePaths = _fontNameToFiles[fontFamilyName];
                if (fontFilePaths.Count == 0) return string.Empty;
                string fontFileName = Path.GetFileName(fontFilePaths[0]);
                return fontFileName;
            }
            return string.Empty;
        }
        private Dictionary<string, string> _reFontFileNames = null;
        /// <summary>
        /// Maps a font file name to a substitute: arial.ttf maps to "Arial Unicode MS.ttf" when
        /// that family is installed, and a name not yet in the table comes back unchanged.
        /// </summary>
        private string GetReFontFileName(string fontFileName) {
            if (_reFontFileNames == null) {
                _reFontFileNames = new Dictionary<string, string>();
                if (_fontNameToFiles.ContainsKey("Arial Unicode MS")) _reFontFileNames.Add("arial.ttf", "Arial Unicode MS.ttf");
            }
            if (_reFontFileNames.ContainsKey(fontFileName)) {
                return _reFontFileNames[fontFileName];
            }

            string fileNameWithoutExt = Path.GetFileNameWithoutExtension(fontFileName);
            string reFontFamilyName = fileNameWithoutExt + " Unicode";
            if (_fontNameToFiles.ContainsKey(reFontFamilyName)) {
                var fontFilePaths = _fontNameToFiles[reFontFamilyName];
                if (fontFilePaths.Count > 0) {
                    if (!this._reFontFileNames.ContainsKey(fontFileName)) {
                        var fName = Path.GetFileName(fontFilePaths[0]);
                        _reFontFileNames.Add(fontFileName, fName);
                        return fontFileName;
                    }
                  
                }
            }
            return fontFileName;
        }

        private Dictionary<string, string> _reFontFamilyNames = null;
        /// <summary>
        /// Maps a family name to a substitute: Arial becomes Arial Unicode MS when that family is
        /// installed, and another name becomes "&lt;name&gt; Unicode" when that text is a key in
        /// the registry-name cache; otherwise the name comes back unchanged.
        /// </summary>
        private string GetReFontFamilyName(string fontFamilyName) {
            if (_reFontFamilyNames == null) {
                _reFontFamilyNames = new Dictionary<string, string>();
                if (_fontNameToFiles.ContainsKey("Arial Unicode MS")) _reFontFamilyNames.Add("Arial", "Arial Unicode MS");
                
            }
            if (_reFontFamilyNames.ContainsKey(fontFamilyName)) {
                return _reFontFamilyNames[fontFamilyName];
            }
            string reFontFamilyName = fontFamilyName + " Unicode";
            if (_fontNameToFileName.ContainsKey(reFontFamilyName)) {
                if (!_reFontFamilyNames.ContainsKey(fontFamilyName)) {
                    _reFontFamilyNames.Add(fontFamilyName, reFontFamilyName);
                    return reFontFamilyName;
                }
            }

            return fontFamilyName;

        }

        /// <summary>
        /// -1 means unknown, and drawTextFig then uses index 0.
        /// </summary>
        private int GetFontCollectionIndex(string fontFamilyName) {
            if (this._fontCollectionIndices.ContainsKey(fontFamilyName))
                return this._fontCollectionIndices[fontFamilyName];
            else
                return -1;
        }

        #endregion GetSystemFontFileName util

        #region object pool

        /// <summary>
        /// Shared builder reused for each registry key, so no new one is made per text figure.
        /// </summary>
        private StringBuilder _sb = null;

        #endregion object pool
    }
}
