// Stand-in for DevExpress printing (not the real library): writes tables of texts as PDF pages through
// PDFsharp, with a font resolver that finds TrueType files in the usual font folders (Windows and
// Linux), written for the PDF exports this project makes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace DevExpress.XtraPrinting.Native
{
    internal static class PdfTableWriter
    {
        private const double Margin = 36;
        private const double FontSize = 8;
        private const double CellPadding = 2;

        /// <summary>Writes each table under its title, continuing on new A4 pages as needed.</summary>
        public static void Write(Stream stream, IList<string> titles, IList<string[][]> tables)
        {
            PdfFontFiles.Install();
            using (var document = new PdfDocument())
            {
                var font = new XFont(PdfFontFiles.DefaultFamily, FontSize);
                var titleFont = new XFont(PdfFontFiles.DefaultFamily, FontSize + 4, XFontStyleEx.Bold);
                for (int t = 0; t < tables.Count; t++)
                {
                    WriteTable(document, titles.Count > t ? titles[t] : string.Empty, tables[t], font, titleFont);
                }
                if (document.PageCount == 0) document.AddPage();
                document.Save(stream, false);
            }
        }

        private static void WriteTable(PdfDocument document, string title, string[][] rows, XFont font, XFont titleFont)
        {
            PdfPage page = document.AddPage();
            page.Size = PdfSharp.PageSize.A4;
            XGraphics graphics = XGraphics.FromPdfPage(page);
            double width = page.Width.Point - 2 * Margin;
            double y = Margin;
            if (!string.IsNullOrEmpty(title))
            {
                graphics.DrawString(title, titleFont, XBrushes.Black, new XRect(Margin, y, width, FontSize + 6), XStringFormats.TopLeft);
                y += FontSize + 12;
            }
            int columns = rows.Length == 0 ? 0 : rows.Max(r => r.Length);
            var widths = new double[columns];
            foreach (string[] row in rows)
            {
                for (int c = 0; c < row.Length; c++)
                    widths[c] = Math.Max(widths[c], graphics.MeasureString(row[c] ?? string.Empty, font).Width + 2 * CellPadding);
            }
            double total = widths.Sum();
            double scale = total > width ? width / total : 1;
            double rowHeight = FontSize * 1.2 + 2 * CellPadding;
            foreach (string[] row in rows)
            {
                if (y + rowHeight > page.Height.Point - Margin)
                {
                    graphics.Dispose();
                    page = document.AddPage();
                    page.Size = PdfSharp.PageSize.A4;
                    graphics = XGraphics.FromPdfPage(page);
                    y = Margin;
                }
                double x = Margin;
                for (int c = 0; c < columns; c++)
                {
                    double w = widths[c] * scale;
                    var cell = new XRect(x, y, w, rowHeight);
                    graphics.DrawRectangle(XPens.Gray, cell);
                    if (c < row.Length && !string.IsNullOrEmpty(row[c]))
                    {
                        var textArea = new XRect(x + CellPadding, y + CellPadding, Math.Max(0, w - 2 * CellPadding), rowHeight - 2 * CellPadding);
                        graphics.Save();
                        graphics.IntersectClip(textArea);
                        graphics.DrawString(row[c], font, XBrushes.Black, textArea, XStringFormats.TopLeft);
                        graphics.Restore();
                    }
                    x += w;
                }
                y += rowHeight;
            }
            graphics.Dispose();
        }
    }

    /// <summary>Resolves font families to TrueType files found in the system's font folders.</summary>
    internal sealed class PdfFontFiles : IFontResolver
    {
        private static readonly object Sync = new object();
        private static bool installed;
        private readonly Dictionary<string, string> files = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static string DefaultFamily
        {
            get { return "Arial"; }
        }

        /// <summary>Registers the resolver unless the application already set one.</summary>
        public static void Install()
        {
            lock (Sync)
            {
                if (installed) return;
                installed = true;
                if (GlobalFontSettings.FontResolver == null) GlobalFontSettings.FontResolver = new PdfFontFiles();
            }
        }

        private PdfFontFiles()
        {
            var folders = new List<string>
            {
                Environment.GetFolderPath(Environment.SpecialFolder.Fonts),
                Path.Combine(Environment.GetEnvironmentVariable("WINDIR") ?? "C:\\Windows", "Fonts"),
                "/usr/share/fonts",
                "/usr/local/share/fonts",
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".fonts"),
                "/Library/Fonts"
            };
            foreach (string folder in folders.Where(f => !string.IsNullOrEmpty(f) && Directory.Exists(f)))
            {
                IEnumerable<string> found;
                try
                {
                    found = Directory.EnumerateFiles(folder, "*.ttf", SearchOption.AllDirectories).ToList();
                }
                catch (Exception)
                {
                    continue;
                }
                foreach (string file in found)
                {
                    string key = Path.GetFileNameWithoutExtension(file);
                    if (!files.ContainsKey(key)) files[key] = file;
                }
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            string faceName = Find(familyName, isBold, isItalic);
            return faceName == null ? null : new FontResolverInfo(faceName);
        }

        public byte[] GetFont(string faceName)
        {
            string file;
            return files.TryGetValue(faceName, out file) ? File.ReadAllBytes(file) : null;
        }

        /// <summary>The face (file name) for the family: by its file name, else a common fallback (Malgun Gothic, Nanum, DejaVu, Liberation).</summary>
        private string Find(string familyName, bool bold, bool italic)
        {
            string compact = (familyName ?? string.Empty).Replace(" ", string.Empty);
            var names = new List<string>();
            foreach (string baseName in new[] { compact, "malgun", "NanumGothic", "DejaVuSans", "LiberationSans-Regular", "arial" })
            {
                string stem = baseName.EndsWith("-Regular", StringComparison.OrdinalIgnoreCase) ? baseName.Substring(0, baseName.Length - 8) : baseName;
                if (bold && italic) names.AddRange(new[] { stem + "-BoldItalic", stem + "-BoldOblique", stem + "bi", stem + "z" });
                if (bold) names.AddRange(new[] { stem + "-Bold", stem + "bd", stem + "Bold", stem + "b" });
                if (italic) names.AddRange(new[] { stem + "-Italic", stem + "-Oblique", stem + "i" });
                names.Add(baseName);
                names.Add(stem + "-Regular");
            }
            foreach (string name in names)
            {
                if (files.ContainsKey(name)) return name;
            }
            return files.Keys.FirstOrDefault();
        }
    }
}
