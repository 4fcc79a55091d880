// Stand-in for iTextSharp 4.x (not the real library): PdfContentByte, the drawing operators of a page, drawn with PDFsharp, written from the calls this project makes.
using System;
using PdfSharp.Drawing;

namespace iTextSharp.text.pdf
{
    /// <summary>
    /// The content of the current page, built like PDF content: path operators collect a path
    /// (in page coordinates, y upwards) that Stroke, Fill and their closing variants paint
    /// with the current colours, line width and dash; ShowTextAligned writes text in the font
    /// set by SetFontAndSize. Every operator belongs to the current page (and starts one if
    /// none is open), and the graphics state starts afresh on each page as in PDF.
    /// </summary>
    public class PdfContentByte
    {
        public const int ALIGN_LEFT = 0;

        private readonly PdfWriter m_writer;
        private XGraphicsPath m_path;
        private bool m_pathHasSegments;
        private XPoint m_currentPoint;
        private XColor m_strokeColor;
        private XColor m_fillColor;
        private double m_lineWidth;
        private double[] m_dashPattern;
        private double m_dashPhase;
        private BaseFont m_font;
        private float m_fontSize;
        private float m_horizontalScaling;
        private float m_leading;
        private XPoint m_textLineStart;

        internal PdfContentByte(PdfWriter writer)
        {
            m_writer = writer;
            ResetState();
        }

        /// <summary>Back to the PDF defaults at the start of a page.</summary>
        internal void ResetState()
        {
            m_path = NewPath();
            m_pathHasSegments = false;
            m_currentPoint = new XPoint(0, 0);
            m_strokeColor = XColors.Black;
            m_fillColor = XColors.Black;
            m_lineWidth = 1;
            m_dashPattern = null;
            m_dashPhase = 0;
            m_horizontalScaling = 100;
            m_leading = 0;
            m_textLineStart = new XPoint(0, 0);
        }

        // ---- graphics state ----

        public void SetColorStroke(Color color)
        {
            m_writer.EnsurePage();
            if (color == null)
                throw new ArgumentNullException(nameof(color));
            m_strokeColor = color.ToXColor();
        }

        public void SetColorFill(Color color)
        {
            m_writer.EnsurePage();
            if (color == null)
                throw new ArgumentNullException(nameof(color));
            m_fillColor = color.ToXColor();
        }

        public void SetLineWidth(float width)
        {
            m_writer.EnsurePage();
            m_lineWidth = width;
        }

        /// <summary>Solid lines from now on.</summary>
        public void SetLineDash(float phase)
        {
            m_writer.EnsurePage();
            m_dashPattern = null;
            m_dashPhase = 0;
        }

        /// <summary>Dashed lines: alternating lengths of dash and gap in points, starting phase points into the pattern.</summary>
        public void SetLineDash(float[] array, float phase)
        {
            m_writer.EnsurePage();
            if (array == null || array.Length == 0)
            {
                SetLineDash(phase);
                return;
            }
            m_dashPattern = Array.ConvertAll(array, v => (double)v);
            m_dashPhase = phase;
        }

        /// <summary>Multiplies the current transformation with the matrix (the PDF "cm" operator).</summary>
        public void Transform(System.Drawing.Drawing2D.Matrix matrix)
        {
            m_writer.EnsurePage();
            if (matrix == null)
                throw new ArgumentNullException(nameof(matrix));
            float[] e = matrix.Elements;
            m_writer.Graphics.MultiplyTransform(new XMatrix(e[0], e[1], e[2], e[3], e[4], e[5]), XMatrixOrder.Prepend);
        }

        // ---- path construction ----

        public void MoveTo(float x, float y)
        {
            m_writer.EnsurePage();
            m_path.StartFigure();
            m_currentPoint = new XPoint(x, y);
        }

        public void LineTo(float x, float y)
        {
            m_writer.EnsurePage();
            XPoint point = new XPoint(x, y);
            m_path.AddLine(m_currentPoint, point);
            m_currentPoint = point;
            m_pathHasSegments = true;
        }

        /// <summary>A cubic Bezier curve from the current point through two control points.</summary>
        public void CurveTo(float x1, float y1, float x2, float y2, float x3, float y3)
        {
            m_writer.EnsurePage();
            XPoint end = new XPoint(x3, y3);
            m_path.AddBezier(m_currentPoint, new XPoint(x1, y1), new XPoint(x2, y2), end);
            m_currentPoint = end;
            m_pathHasSegments = true;
        }

        /// <summary>An ellipse inside the rectangle of the two corners, as a closed sub-path.</summary>
        public void Ellipse(float x1, float y1, float x2, float y2)
        {
            m_writer.EnsurePage();
            m_path.StartFigure();
            m_path.AddEllipse(Math.Min(x1, x2), Math.Min(y1, y2), Math.Abs(x2 - x1), Math.Abs(y2 - y1));
            m_path.StartFigure();
            m_currentPoint = new XPoint(Math.Max(x1, x2), (y1 + y2) / 2.0);
            m_pathHasSegments = true;
        }

        public void Circle(float x, float y, float r)
        {
            m_writer.EnsurePage();
            Ellipse(x - r, y - r, x + r, y + r);
        }

        /// <summary>
        /// An elliptical arc inside the rectangle of the two corners, as a new sub-path from
        /// startAngle over extent degrees, counter-clockwise.
        /// </summary>
        public void Arc(float x1, float y1, float x2, float y2, float startAngle, float extent)
        {
            m_writer.EnsurePage();
            double left = Math.Min(x1, x2);
            double bottom = Math.Min(y1, y2);
            double width = Math.Abs(x2 - x1);
            double height = Math.Abs(y2 - y1);
            m_path.StartFigure();
            // Path coordinates are PDF coordinates (y upwards), so the angles of AddArc run
            // counter-clockwise on the page as in iTextSharp.
            m_path.AddArc(left, bottom, width, height, startAngle, extent);

            double end = (startAngle + extent) * Math.PI / 180.0;
            m_currentPoint = new XPoint(left + width / 2 * (1 + Math.Cos(end)), bottom + height / 2 * (1 + Math.Sin(end)));
            m_pathHasSegments = true;
        }

        // ---- path painting ----

        public void Stroke()
        {
            m_writer.EnsurePage();
            if (m_pathHasSegments)
                m_writer.Graphics.DrawPath(CreatePen(), m_path);
            ClearPath();
        }

        public void ClosePathStroke()
        {
            m_writer.EnsurePage();
            m_path.CloseFigure();
            Stroke();
        }

        /// <summary>Fills the path (non-zero winding rule).</summary>
        public void Fill()
        {
            m_writer.EnsurePage();
            if (m_pathHasSegments)
                m_writer.Graphics.DrawPath(new XSolidBrush(m_fillColor), m_path);
            ClearPath();
        }

        public void ClosePathFillStroke()
        {
            m_writer.EnsurePage();
            m_path.CloseFigure();
            if (m_pathHasSegments)
                m_writer.Graphics.DrawPath(CreatePen(), new XSolidBrush(m_fillColor), m_path);
            ClearPath();
        }

        // ---- text ----

        public void BeginText()
        {
            m_writer.EnsurePage();
            m_textLineStart = new XPoint(0, 0);
        }

        public void EndText()
        {
            m_writer.EnsurePage();
        }

        public void SetFontAndSize(BaseFont font, float size)
        {
            m_writer.EnsurePage();
            if (font == null)
                throw new ArgumentNullException(nameof(font));
            m_font = font;
            m_fontSize = size;
        }

        /// <summary>Width of the glyphs in percent of their normal width.</summary>
        public void SetHorizontalScaling(float scale)
        {
            m_writer.EnsurePage();
            m_horizontalScaling = scale;
        }

        /// <summary>
        /// Moves the text line start down by the leading. The leading is never set here, so it
        /// stays 0, as in iTextSharp; ShowTextAligned places every line itself.
        /// </summary>
        public void NewlineText()
        {
            m_writer.EnsurePage();
            m_textLineStart = new XPoint(m_textLineStart.X, m_textLineStart.Y - m_leading);
        }

        /// <summary>
        /// Writes one line of text with its alignment point at (x, y), turned counter-clockwise
        /// by rotation degrees, in the current font and fill colour.
        /// </summary>
        public void ShowTextAligned(int alignment, string text, float x, float y, float rotation)
        {
            m_writer.EnsurePage();
            if (m_font == null)
                throw new InvalidOperationException("SetFontAndSize must be called before text is shown.");
            if (string.IsNullOrEmpty(text) || m_fontSize <= 0)
                return;

            XStringFormat format = alignment == 1 ? XStringFormats.BaseLineCenter
                : alignment == 2 ? XStringFormats.BaseLineRight
                : XStringFormats.BaseLineLeft;

            XGraphics graphics = m_writer.Graphics;
            XGraphicsState state = graphics.Save();
            graphics.TranslateTransform(x, y);
            graphics.RotateTransform(rotation);
            // Back to y downwards for the glyphs, with the horizontal scaling.
            graphics.ScaleTransform(m_horizontalScaling / 100.0, -1);
            graphics.DrawString(text, m_font.CreateXFont(m_fontSize), new XSolidBrush(m_fillColor), 0, 0, format);
            graphics.Restore(state);
            m_textLineStart = new XPoint(x, y);
        }

        // ---- images and destinations ----

        /// <summary>Draws the image at its absolute position and scaled size, turned by its rotation.</summary>
        public void AddImage(Image image)
        {
            m_writer.EnsurePage();
            if (image == null)
                throw new ArgumentNullException(nameof(image));

            XGraphics graphics = m_writer.Graphics;
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream(image.Data))
            using (XImage picture = XImage.FromStream(stream))
            {
                XGraphicsState state = graphics.Save();
                graphics.TranslateTransform(image.AbsoluteX, image.AbsoluteY);
                graphics.RotateTransform(image.RotationDegrees);
                graphics.ScaleTransform(1, -1);
                graphics.DrawImage(picture, 0, -image.ScaledHeight, image.ScaledWidth, image.ScaledHeight);
                graphics.Restore(state);
            }
        }

        /// <summary>Names a destination on the current page (or on the page the destination names).</summary>
        public bool LocalDestination(string name, PdfDestination destination)
        {
            m_writer.EnsurePage();
            if (string.IsNullOrEmpty(name))
                throw new ArgumentException("A destination needs a name.", nameof(name));
            if (destination == null)
                throw new ArgumentNullException(nameof(destination));
            if (destination.Page == null)
                destination.AddPage(new PdfIndirectReference(m_writer.CurrentPageNumber));
            m_writer.AddLocalDestination(name, destination);
            return true;
        }

        // ---- helpers ----

        private XPen CreatePen()
        {
            XPen pen = new XPen(m_strokeColor, m_lineWidth);
            if (m_dashPattern != null)
            {
                // PDFsharp measures dashes in line widths, PDF in points.
                double unit = m_lineWidth > 0 ? m_lineWidth : 1;
                pen.DashPattern = Array.ConvertAll(m_dashPattern, v => v / unit);
                pen.DashOffset = m_dashPhase / unit;
            }
            return pen;
        }

        private void ClearPath()
        {
            m_path = NewPath();
            m_pathHasSegments = false;
        }

        private static XGraphicsPath NewPath()
        {
            return new XGraphicsPath { FillMode = XFillMode.Winding };
        }
    }
}
