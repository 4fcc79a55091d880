// Stand-in for DevExpress.XtraPrinting (not the real library): PrintTool, which shows a printing
// system's document in a preview window of page images drawn with System.Drawing and prints them,
// written from the calls this project makes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace DevExpress.XtraPrinting
{
    public partial class PrintTool
    {
        public PrintTool(PrintingSystemBase printingSystem)
        {
            PrintingSystem = printingSystem;
        }

        public PrintingSystemBase PrintingSystem { get; }

        /// <summary>Shows the document's pages in a modal preview window.</summary>
        public void ShowPreviewDialog()
        {
            // Every page is redrawn here as a grid of plain texts in Tahoma 8 pt, with columns
            // sized to their content. DevExpress instead shows a page's bricks at their own
            // positions and sizes, with their own fonts and styles.
            List<PageImage> pages = TablePageRenderer.Render(PrintingSystem.Document);
            // This window offers only a print button and a page count, while the DevExpress
            // preview also has zoom, navigation, page setup and export commands.
            using (var form = new PreviewForm(pages))
            {
                form.ShowDialog();
            }
        }
    }

    /// <summary>One rendered page: its picture at 100 dpi and the page settings it was drawn with.</summary>
    internal sealed class PageImage
    {
        public PageImage(Bitmap image, PageSetup settings)
        {
            Image = image;
            Settings = settings;
        }

        public Bitmap Image { get; }

        public PageSetup Settings { get; }

        public bool Landscape
        {
            get { return Settings.Landscape; }
        }
    }

    /// <summary>Draws document pages (tables of texts) onto page images, splitting long tables over several pages.</summary>
    internal static class TablePageRenderer
    {
        private const float CellPadding = 3f;

        public static List<PageImage> Render(Document document)
        {
            var pages = new List<PageImage>();
            foreach (Page page in document.Pages) RenderPage(page, pages);
            if (pages.Count == 0) pages.Add(Blank(new PageSetup()));
            int count = pages.Count;
            for (int i = 0; i < count; i++) DrawHeaderFooter(pages[i], document, i, count);
            return pages;
        }

        /// <summary>Paper size in hundredths of an inch, turned for landscape.</summary>
        internal static Size PaperSize(PaperKind kind, bool landscape)
        {
            Size size;
            switch (kind)
            {
                case PaperKind.A3: size = new Size(1169, 1654); break;
                case PaperKind.A4: size = new Size(827, 1169); break;
                case PaperKind.A5: size = new Size(583, 827); break;
                case PaperKind.B4: size = new Size(1012, 1433); break;
                case PaperKind.B5: size = new Size(717, 1012); break;
                case PaperKind.Legal: size = new Size(850, 1400); break;
                case PaperKind.Tabloid: size = new Size(1100, 1700); break;
                default: size = new Size(850, 1100); break;
            }
            return landscape ? new Size(size.Height, size.Width) : size;
        }

        internal static PageImage Blank(PageSetup settings)
        {
            Size size = PaperSize(settings.PaperKind, settings.Landscape);
            var bitmap = new Bitmap(size.Width, size.Height);
            bitmap.SetResolution(100, 100);
            using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(Color.White);
            return new PageImage(bitmap, settings);
        }

        private static void RenderPage(Page page, List<PageImage> pages)
        {
            PageSetup settings = page.Settings;
            Size paper = PaperSize(settings.PaperKind, settings.Landscape);
            Margins margins = settings.Margins ?? new Margins(100, 100, 100, 100);
            var area = new RectangleF(margins.Left, margins.Top, paper.Width - margins.Left - margins.Right, paper.Height - margins.Top - margins.Bottom);
            List<string[]> rows = page.Rows;
            int columns = 0;
            foreach (string[] row in rows) columns = Math.Max(columns, row.Length);
            using (var font = new Font("Tahoma", 8f))
            using (var headerFont = new Font("Tahoma", 8f, FontStyle.Bold))
            using (var measure = new Bitmap(1, 1))
            using (Graphics mg = Graphics.FromImage(measure))
            {
                mg.PageUnit = GraphicsUnit.Display;
                var widths = new float[columns];
                foreach (string[] row in rows)
                {
                    for (int c = 0; c < row.Length; c++)
                        widths[c] = Math.Max(widths[c], mg.MeasureString(row[c] ?? string.Empty, headerFont).Width * 100f / mg.DpiX + 2 * CellPadding);
                }
                float total = 0;
                foreach (float w in widths) total += w;
                float scale = total > area.Width ? area.Width / total : 1f;
                float rowHeight = font.GetHeight(100f) + 2 * CellPadding;
                bool hasHeader = rows.Count > 0 && rows[0].Length > 0;

                int next = 0;
                do
                {
                    PageImage image = Blank(settings);
                    using (Graphics g = Graphics.FromImage(image.Image))
                    {
                        g.PageUnit = GraphicsUnit.Pixel;
                        g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                        float y = area.Top;
                        if (hasHeader && next > 0)
                        {
                            DrawRow(g, rows[0], widths, scale, area.Left, y, rowHeight, headerFont, true);
                            y += rowHeight;
                        }
                        // Rows that do not fit are carried onto further images here, repeating the
                        // first row at the top of each. So this preview can show more pages than
                        // the document's page count, whereas in DevExpress the document's pages
                        // are already final and the preview does not split them.
                        while (next < rows.Count && (y + rowHeight <= area.Bottom || y == area.Top))
                        {
                            bool isHeader = hasHeader && next == 0;
                            if (rows[next].Length > 0) DrawRow(g, rows[next], widths, scale, area.Left, y, rowHeight, isHeader ? headerFont : font, isHeader);
                            y += rowHeight;
                            next++;
                        }
                    }
                    pages.Add(image);
                }
                while (next < rows.Count);
            }
        }

        private static void DrawRow(Graphics g, string[] row, float[] widths, float scale, float left, float top, float height, Font font, bool header)
        {
            float x = left;
            using (var format = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap })
            {
                for (int c = 0; c < widths.Length; c++)
                {
                    var cell = new RectangleF(x, top, widths[c] * scale, height);
                    if (header) g.FillRectangle(Brushes.Gainsboro, cell);
                    g.DrawRectangle(Pens.Gray, cell.X, cell.Y, cell.Width, cell.Height);
                    if (c < row.Length && !string.IsNullOrEmpty(row[c]))
                    {
                        var text = new RectangleF(cell.X + CellPadding, cell.Y, Math.Max(0, cell.Width - 2 * CellPadding), cell.Height);
                        g.DrawString(row[c], font, Brushes.Black, text, format);
                    }
                    x += cell.Width;
                }
            }
        }

        private static void DrawHeaderFooter(PageImage image, Document document, int index, int count)
        {
            PageSetup settings = image.Settings;
            PageHeaderFooter headerFooter = settings.HeaderFooter;
            if (headerFooter == null) return;
            Margins margins = settings.Margins ?? new Margins(100, 100, 100, 100);
            var bitmap = image.Image;
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                DrawArea(g, headerFooter.Header, new RectangleF(margins.Left, 0, bitmap.Width - margins.Left - margins.Right, margins.Top), index, count);
                DrawArea(g, headerFooter.Footer, new RectangleF(margins.Left, bitmap.Height - margins.Bottom, bitmap.Width - margins.Left - margins.Right, margins.Bottom), index, count);
            }
        }

        /// <summary>Draws up to three texts left, centre and right, with page-number fields filled in.</summary>
        internal static void DrawArea(Graphics g, PageArea area, RectangleF bounds, int index, int count)
        {
            if (area == null || area.Content.Count == 0) return;
            var alignments = new[] { StringAlignment.Near, StringAlignment.Center, StringAlignment.Far };
            StringAlignment vertical = area.LineAlignment == BrickAlignment.Center ? StringAlignment.Center
                : area.LineAlignment == BrickAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
            for (int i = 0; i < area.Content.Count && i < 3; i++)
            {
                string text = Fill(area.Content[i], index, count);
                if (string.IsNullOrEmpty(text)) continue;
                StringAlignment horizontal = area.Content.Count == 1 ? StringAlignment.Center : alignments[i];
                using (var format = new StringFormat { Alignment = horizontal, LineAlignment = vertical })
                {
                    g.DrawString(text, area.Font, Brushes.Black, bounds, format);
                }
            }
        }

        internal static string Fill(string text, int index, int count)
        {
            if (text == null) return null;
            return text.Replace("[Page # of Pages #]", (index + 1) + " / " + count)
                .Replace("[Page #]", (index + 1).ToString())
                .Replace("[Pages #]", count.ToString())
                .Replace("[Date Printed]", DateTime.Now.ToShortDateString())
                .Replace("[Time Printed]", DateTime.Now.ToShortTimeString())
                .Replace("[User Name]", Environment.UserName);
        }
    }

    /// <summary>A window that shows page images one below the other and can print them.</summary>
    internal sealed class PreviewForm : Form
    {
        private readonly List<PageImage> pages;
        private int printIndex;

        public PreviewForm(List<PageImage> pages)
        {
            this.pages = pages;
            Text = "Print Preview";
            Size = new Size(900, 800);
            StartPosition = FormStartPosition.CenterParent;

            var tools = new ToolStrip();
            var print = new ToolStripButton("Print...");
            print.Click += (sender, e) => Print();
            tools.Items.Add(print);
            tools.Items.Add(new ToolStripLabel(pages.Count + " page(s)"));

            var panel = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                AutoScroll = true,
                FlowDirection = FlowDirection.TopDown,
                WrapContents = false,
                BackColor = Color.DarkGray
            };
            foreach (PageImage page in pages)
            {
                panel.Controls.Add(new PictureBox
                {
                    Image = page.Image,
                    SizeMode = PictureBoxSizeMode.AutoSize,
                    Margin = new Padding(12),
                    BorderStyle = BorderStyle.FixedSingle
                });
            }
            Controls.Add(panel);
            Controls.Add(tools);
        }

        private void Print()
        {
            using (var document = new PrintDocument())
            using (var dialog = new PrintDialog { Document = document, UseEXDialog = true })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                printIndex = 0;
                document.QueryPageSettings += (sender, e) =>
                {
                    if (printIndex < pages.Count) e.PageSettings.Landscape = pages[printIndex].Landscape;
                };
                document.PrintPage += (sender, e) =>
                {
                    Bitmap image = pages[printIndex].Image;
                    // Each page is printed as its 100 dpi bitmap at the top-left of the sheet, not
                    // as the drawn bricks that DevExpress sends to the printer.
                    e.Graphics.DrawImage(image, new Rectangle(e.PageBounds.Left, e.PageBounds.Top, image.Width, image.Height));
                    printIndex++;
                    e.HasMorePages = printIndex < pages.Count;
                };
                document.Print();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (PageImage page in pages) page.Image.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
