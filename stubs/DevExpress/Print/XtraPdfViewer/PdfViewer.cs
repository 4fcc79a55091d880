// Stand-in for DevExpress.XtraPdfViewer (not the real library): PdfViewer, a scrolling control that
// shows each page of a PDF file as an image drawn from the page's vector paths, pictures and text as
// read by PdfPig, written from the calls this project makes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Graphics;
using UglyToad.PdfPig.Graphics.Colors;

namespace DevExpress.XtraPdfViewer
{
    public partial class PdfViewer : UserControl
    {
        /// <summary>
        /// Every page is rendered at this fixed scale. The DevExpress PdfViewer lets the zoom
        /// change through its ZoomFactor and ZoomMode properties.
        /// </summary>
        private const float Zoom = 1.5f;
        private readonly FlowLayoutPanel pages;
        private readonly List<Bitmap> images = new List<Bitmap>();

        public PdfViewer()
        {
            pages = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                AutoScroll = true,
                FlowDirection = FlowDirection.TopDown,
                WrapContents = false,
                BackColor = Color.DarkGray
            };
            Controls.Add(pages);
        }

        /// <summary>Opens a PDF file and shows its pages.</summary>
        public void LoadDocument(string path)
        {
            using (PdfDocument document = PdfDocument.Open(path))
            {
                ClearPages();
                foreach (UglyToad.PdfPig.Content.Page page in document.GetPages()) AddPage(RenderPage(page));
            }
        }

        private void AddPage(Bitmap image)
        {
            images.Add(image);
            pages.Controls.Add(new PictureBox
            {
                Image = image,
                SizeMode = PictureBoxSizeMode.AutoSize,
                Margin = new Padding(10),
                BorderStyle = BorderStyle.FixedSingle
            });
        }

        private void ClearPages()
        {
            foreach (Control control in pages.Controls) control.Dispose();
            pages.Controls.Clear();
            foreach (Bitmap image in images) image.Dispose();
            images.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) ClearPages();
            base.Dispose(disposing);
        }

        private static Bitmap RenderPage(UglyToad.PdfPig.Content.Page page)
        {
            double width = page.Width;
            double height = page.Height;
            var bitmap = new Bitmap(Math.Max(1, (int)(width * Zoom)), Math.Max(1, (int)(height * Zoom)));
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                Func<PdfPoint, PointF> map = p => new PointF((float)(p.X * Zoom), (float)((height - p.Y) * Zoom));

                foreach (PdfPath path in page.Paths) DrawPath(g, path, map);

                foreach (IPdfImage image in page.GetImages()) DrawImage(g, image, map);

                foreach (Letter letter in page.Letters)
                {
                    if (string.IsNullOrWhiteSpace(letter.Value)) continue;
                    float size = (float)Math.Max(1, letter.PointSize * Zoom);
                    PointF baseline = map(letter.StartBaseLine);
                    // Each letter is drawn in a generic sans-serif regular face at its point size.
                    // The DevExpress PdfViewer instead renders text with the document's own fonts
                    // and lets it be selected.
                    using (var font = new Font(FontFamily.GenericSansSerif, size, FontStyle.Regular, GraphicsUnit.Pixel))
                    using (var brush = new SolidBrush(ToColor(letter.Color, Color.Black)))
                    {
                        g.DrawString(letter.Value, font, brush, baseline.X, baseline.Y - font.GetHeight(g) * 0.8f, StringFormat.GenericTypographic);
                    }
                }
            }
            return bitmap;
        }

        private static void DrawPath(Graphics g, PdfPath path, Func<PdfPoint, PointF> map)
        {
            // Clipping paths are skipped rather than applied, so content outside a clip still
            // shows. The DevExpress PdfViewer honors the document's clipping.
            if (path.IsClipping || (!path.IsFilled && !path.IsStroked)) return;
            using (var shape = new GraphicsPath(path.FillingRule == FillingRule.EvenOdd ? FillMode.Alternate : FillMode.Winding))
            {
                foreach (PdfSubpath subpath in path)
                {
                    shape.StartFigure();
                    foreach (PdfSubpath.IPathCommand command in subpath.Commands)
                    {
                        var line = command as PdfSubpath.Line;
                        var cubic = command as PdfSubpath.CubicBezierCurve;
                        if (line != null) shape.AddLine(map(line.From), map(line.To));
                        else if (cubic != null) shape.AddBezier(map(cubic.StartPoint), map(cubic.FirstControlPoint), map(cubic.SecondControlPoint), map(cubic.EndPoint));
                        else if (command is PdfSubpath.Close) shape.CloseFigure();
                    }
                }
                if (path.IsFilled)
                {
                    using (var brush = new SolidBrush(ToColor(path.FillColor, Color.Black))) g.FillPath(brush, shape);
                }
                if (path.IsStroked)
                {
                    using (var pen = new Pen(ToColor(path.StrokeColor, Color.Black), (float)Math.Max(1, (double)path.LineWidth * Zoom))) g.DrawPath(pen, shape);
                }
            }
        }

        private static void DrawImage(Graphics g, IPdfImage image, Func<PdfPoint, PointF> map)
        {
            byte[] png;
            if (!image.TryGetPng(out png)) return;
            using (var stream = new MemoryStream(png))
            using (Image picture = Image.FromStream(stream))
            {
                PointF topLeft = map(image.Bounds.TopLeft);
                PointF bottomRight = map(image.Bounds.BottomRight);
                g.DrawImage(picture, RectangleF.FromLTRB(topLeft.X, topLeft.Y, bottomRight.X, bottomRight.Y));
            }
        }

        private static Color ToColor(IColor color, Color fallback)
        {
            if (color == null) return fallback;
            var rgb = color.ToRGBValues();
            return Color.FromArgb(Clamp(rgb.r), Clamp(rgb.g), Clamp(rgb.b));
        }

        private static int Clamp(double value)
        {
            return Math.Max(0, Math.Min(255, (int)Math.Round(value * 255)));
        }
    }
}
