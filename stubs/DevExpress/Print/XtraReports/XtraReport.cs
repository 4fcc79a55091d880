// Stand-in for DevExpress.XtraReports.UI (not the real library): XtraReport and ReportPrintTool; the
// report's bands are laid out top to bottom, split into pages and drawn with System.Drawing for the
// preview window, written from the calls this project makes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public partial class XtraReport : Band, ISupportInitialize
    {
        public XtraReport()
        {
            Bands = new BandCollection(this);
        }

        public BandCollection Bands { get; }

        /// <summary>Page margins in hundredths of an inch.</summary>
        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);

        /// <summary>Version of the designer that wrote the report layout.</summary>
        public string Version { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public partial class ReportPrintTool
    {
        public ReportPrintTool(XtraReport report)
        {
            Report = report;
        }

        public XtraReport Report { get; }

        /// <summary>Shows the report's pages in a modal preview window.</summary>
        public void ShowPreviewDialog()
        {
            List<PageImage> pages = ReportRenderer.Render(Report);
            using (var form = new PreviewForm(pages))
            {
                form.ShowDialog();
            }
        }
    }

    /// <summary>Lays a report out as a run of drawable pieces and splits them over pages (1 report unit = 1/100 inch = 1 pixel).</summary>
    internal static class ReportRenderer
    {
        private sealed class Piece
        {
            public float Top;
            public float Bottom;
            public Action<Graphics, float> Draw;

            /// <summary>Group header printed again above this piece when it starts a new page.</summary>
            public List<Piece> RepeatHeader;
        }

        public static List<PageImage> Render(XtraReport report)
        {
            var settings = new XtraPrinting.PageSetup
            {
                Margins = report.Margins
            };
            Size paper = TablePageRenderer.PaperSize(settings.PaperKind, settings.Landscape);
            Margins margins = report.Margins ?? new Margins(100, 100, 100, 100);
            PageFooterBand footer = report.Bands.OfType<PageFooterBand>().FirstOrDefault();
            float footerHeight = footer == null ? 0 : footer.HeightF;
            float contentHeight = Math.Max(1, paper.Height - margins.Top - margins.Bottom - footerHeight);

            var pieces = new List<Piece>();
            LayOutBands(report.Bands, 0, margins.Left, pieces, null);

            var pages = new List<PageImage>();
            float pageStart = 0;
            float headerShift = 0;
            PageImage current = null;
            Graphics graphics = null;
            foreach (Piece piece in pieces.OrderBy(p => p.Top))
            {
                if (current == null || (piece.Bottom - pageStart + headerShift > contentHeight && piece.Top > pageStart))
                {
                    if (current != null)
                    {
                        graphics.Dispose();
                        pageStart = piece.Top;
                    }
                    current = TablePageRenderer.Blank(settings);
                    pages.Add(current);
                    graphics = Graphics.FromImage(current.Image);
                    graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    headerShift = 0;
                    List<Piece> header = piece.RepeatHeader;
                    if (header != null && header.Count > 0 && header[0].Top < pageStart)
                    {
                        float headerTop = header.Min(h => h.Top);
                        foreach (Piece headerPiece in header) headerPiece.Draw(graphics, margins.Top - headerTop);
                        headerShift = header.Max(h => h.Bottom) - headerTop;
                    }
                }
                piece.Draw(graphics, margins.Top + headerShift - pageStart);
            }
            graphics?.Dispose();
            if (pages.Count == 0) pages.Add(TablePageRenderer.Blank(settings));

            if (footer != null)
            {
                foreach (PageImage page in pages)
                {
                    var footerPieces = new List<Piece>();
                    LayOutBand(footer, 0, margins.Left, footerPieces);
                    using (Graphics g = Graphics.FromImage(page.Image))
                    {
                        foreach (Piece piece in footerPieces) piece.Draw(g, paper.Height - margins.Bottom - footerHeight);
                    }
                }
            }
            return pages;
        }

        /// <summary>
        /// Lays out report header, group headers, detail and detail reports (by level) one below the other;
        /// margins and page footer are placed separately. Returns the bottom of the laid-out bands.
        /// </summary>
        private static float LayOutBands(IEnumerable<Band> bands, float top, float left, List<Piece> pieces, List<Piece> repeatHeader)
        {
            // Only the report header, group headers, detail and detail report bands are laid out
            // here, and the page footer is drawn separately. Page header, group footer and report
            // footer bands are never drawn, while XtraReports prints them.
            var list = bands.ToList();
            float y = top;
            foreach (Band band in list.OfType<ReportHeaderBand>()) y = LayOutBand(band, y, left, pieces, repeatHeader);
            foreach (GroupHeaderBand band in list.OfType<GroupHeaderBand>())
            {
                var headerPieces = new List<Piece>();
                y = LayOutBand(band, y, left, headerPieces, repeatHeader);
                pieces.AddRange(headerPieces);
                if (band.RepeatEveryPage) repeatHeader = headerPieces;
            }
            // The detail band is laid out once, with no data records or bindings, whereas
            // XtraReports prints it once for each record of the report's data source.
            foreach (Band band in list.OfType<DetailBand>()) y = LayOutBand(band, y, left, pieces, repeatHeader);
            foreach (DetailReportBand detail in list.OfType<DetailReportBand>().OrderBy(b => b.Level))
            {
                y = LayOutBands(detail.Bands, y, left, pieces, null);
            }
            return y;
        }

        private static float LayOutBand(Band band, float top, float left, List<Piece> pieces, List<Piece> repeatHeader = null)
        {
            int first = pieces.Count;
            float bottom = top + band.HeightF;
            foreach (XRControl control in band.Controls)
            {
                float x = left + control.LocationFloat.X;
                float y = top + control.LocationFloat.Y;
                var table = control as XRTable;
                float end = table != null ? LayOutTable(table, x, y, pieces) : LayOutLabel(control, x, y, pieces);
                bottom = Math.Max(bottom, end);
            }
            for (int i = first; i < pieces.Count; i++) pieces[i].RepeatHeader = repeatHeader;
            return bottom;
        }

        private static float LayOutLabel(XRControl control, float x, float y, List<Piece> pieces)
        {
            var bounds = new RectangleF(x, y, control.SizeF.Width, control.SizeF.Height);
            pieces.Add(new Piece
            {
                Top = bounds.Top,
                Bottom = bounds.Bottom,
                Draw = (g, dy) => DrawBox(g, control, new RectangleF(bounds.X, bounds.Y + dy, bounds.Width, bounds.Height))
            });
            return bounds.Bottom;
        }

        /// <summary>One piece per row; a cell with RowSpan covers the rows below it.</summary>
        private static float LayOutTable(XRTable table, float x, float y, List<Piece> pieces)
        {
            var rows = table.Rows.ToList();
            var heights = rows.Select(r => (float)(r.Weight * table.RowUnitHeight)).ToList();
            float rowTop = y;
            for (int r = 0; r < rows.Count; r++)
            {
                XRTableRow row = rows[r];
                float top = rowTop;
                float height = heights[r];
                var cells = row.Cells.ToList();
                double weights = cells.Where(c => !c.HasWidth).Sum(c => c.Weight);
                float fixedWidth = cells.Where(c => c.HasWidth).Sum(c => c.Width);
                float remaining = Math.Max(0, table.SizeF.Width - fixedWidth);
                var boxes = new List<KeyValuePair<XRTableCell, RectangleF>>();
                float cellLeft = x;
                foreach (XRTableCell cell in cells)
                {
                    float width = cell.HasWidth ? cell.Width : (weights <= 0 ? 0 : (float)(remaining * cell.Weight / weights));
                    float spanHeight = height;
                    for (int s = 1; s < cell.RowSpan && r + s < rows.Count; s++) spanHeight += heights[r + s];
                    boxes.Add(new KeyValuePair<XRTableCell, RectangleF>(cell, new RectangleF(cellLeft, top, width, spanHeight)));
                    cellLeft += width;
                }
                float bottom = boxes.Count == 0 ? top + height : boxes.Max(b => b.Value.Bottom);
                pieces.Add(new Piece
                {
                    Top = top,
                    Bottom = bottom,
                    Draw = (g, dy) =>
                    {
                        foreach (var box in boxes)
                        {
                            var bounds = new RectangleF(box.Value.X, box.Value.Y + dy, box.Value.Width, box.Value.Height);
                            if (box.Key.RowSpan > 1) g.FillRectangle(Brushes.White, bounds);
                            DrawBox(g, box.Key, bounds);
                        }
                    }
                });
                rowTop += height;
            }
            return rowTop;
        }

        private static void DrawBox(Graphics g, XRControl control, RectangleF bounds)
        {
            PaddingInfo padding = control.Padding;
            var textBounds = new RectangleF(bounds.X + padding.Left, bounds.Y + padding.Top,
                Math.Max(0, bounds.Width - padding.Left - padding.Right), Math.Max(0, bounds.Height - padding.Top - padding.Bottom));
            if (!string.IsNullOrEmpty(control.Text))
            {
                // Text is always black and is cut with an ellipsis when it overflows, and the back
                // color is never filled. XtraReports uses the control's ForeColor and BackColor,
                // and by default a label grows to fit its text.
                using (StringFormat format = FormatOf(control.TextAlignment))
                {
                    g.DrawString(control.Text, control.Font, Brushes.Black, textBounds, format);
                }
            }
            BorderSide borders = control.Borders;
            // Borders are always thin black lines here, while XtraReports draws them with the
            // control's BorderColor and BorderWidth.
            if ((borders & BorderSide.Left) != 0) g.DrawLine(Pens.Black, bounds.Left, bounds.Top, bounds.Left, bounds.Bottom);
            if ((borders & BorderSide.Top) != 0) g.DrawLine(Pens.Black, bounds.Left, bounds.Top, bounds.Right, bounds.Top);
            if ((borders & BorderSide.Right) != 0) g.DrawLine(Pens.Black, bounds.Right, bounds.Top, bounds.Right, bounds.Bottom);
            if ((borders & BorderSide.Bottom) != 0) g.DrawLine(Pens.Black, bounds.Left, bounds.Bottom, bounds.Right, bounds.Bottom);
        }

        private static StringFormat FormatOf(TextAlignment alignment)
        {
            var format = new StringFormat { Trimming = StringTrimming.EllipsisCharacter };
            int value = (int)alignment;
            bool middle = value >= 16 && value <= 64 || alignment == TextAlignment.MiddleJustify;
            bool bottom = value >= 256 && value <= 1024 || alignment == TextAlignment.BottomJustify;
            format.LineAlignment = bottom ? StringAlignment.Far : middle ? StringAlignment.Center : StringAlignment.Near;
            bool center = alignment == TextAlignment.TopCenter || alignment == TextAlignment.MiddleCenter || alignment == TextAlignment.BottomCenter;
            bool right = alignment == TextAlignment.TopRight || alignment == TextAlignment.MiddleRight || alignment == TextAlignment.BottomRight;
            format.Alignment = right ? StringAlignment.Far : center ? StringAlignment.Center : StringAlignment.Near;
            return format;
        }
    }
}
