// Stand-in for DevExpress.XtraPrinting export classes (not the real library): the page-by-page xlsx
// export provider, its context, the page layout builder and table used by overriding code, and the
// page-index helper; the workbook is written by NPOI. Written from the calls this project makes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using DevExpress.XtraPrinting.Export.XLS;
using DevExpress.XtraPrinting.Native;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace DevExpress.XtraPrinting.Export
{
    public partial class XlsExportContext
    {
        public XlsExportContext(PrintingSystemBase printingSystem, XlsxExportOptions options)
        {
            PrintingSystem = printingSystem;
            XlsExportOptions = options ?? new XlsxExportOptions();
        }

        public PrintingSystemBase PrintingSystem { get; }

        public XlsxExportOptions XlsExportOptions { get; }
    }

    /// <summary>Writes document pages into sheets of one xlsx workbook; <see cref="Commit"/> writes the file.</summary>
    public partial class XlsxPageExportProvider : IDisposable
    {
        private readonly Stream stream;
        private readonly XSSFWorkbook workbook = new XSSFWorkbook();
        private readonly List<ISheet> sheets = new List<ISheet>();
        private ISheet currentSheet;
        private ICellStyle headerStyle;
        private bool committed;

        public XlsxPageExportProvider(Stream stream, XlsExportContext exportContext)
        {
            this.stream = stream;
            XlsExportContext = exportContext;
        }

        public XlsExportContext XlsExportContext { get; }

        /// <summary>Puts each exported page on its own sheet.</summary>
        public virtual void CreateDocument(Document document)
        {
            int[] pageIndices = ExportOptionsHelper.GetPageIndices(XlsExportContext.XlsExportOptions, document.PageCount);
            string baseName = XlsExportContext.XlsExportOptions.SheetName;
            bool numbered = pageIndices.Length > 1 || string.IsNullOrEmpty(baseName) || baseName == "Sheet";
            if (string.IsNullOrEmpty(baseName)) baseName = "Sheet";
            foreach (int index in pageIndices)
            {
                CreateSheet(numbered ? baseName + (sheets.Count + 1) : baseName);
                using (var builder = new XlsPageLayoutBuilder(document.Pages[index], XlsExportContext))
                {
                    // The builder here passes the page's rows through as they are and ignores the
                    // export context, while DevExpress places the page's bricks into a cell grid
                    // by their positions.
                    SetCurrentSheetTable(CreateMegaTable(builder.BuildLayoutControls(), false));
                }
            }
            Commit();
        }

        /// <summary>Puts all exported pages one below the other on one sheet.</summary>
        internal void CreateSingleSheetDocument(Document document, string sheetName)
        {
            CreateSheet(string.IsNullOrEmpty(sheetName) ? "Sheet" : sheetName);
            var rows = new List<string[]>();
            foreach (int index in ExportOptionsHelper.GetPageIndices(XlsExportContext.XlsExportOptions, document.PageCount))
            {
                rows.AddRange(document.Pages[index].Rows);
            }
            SetCurrentSheetTable(new MegaTable(rows));
            Commit();
        }

        /// <summary>Starts a new sheet that following tables are written to.</summary>
        public void CreateSheet(string sheetName)
        {
            var e = new XlSheetCreatedEventArgs(sheets.Count, sheetName);
            XlsExportContext.PrintingSystem?.RaiseXlSheetCreated(e);
            currentSheet = workbook.CreateSheet(UniqueSheetName(e.SheetName, -1));
            currentSheet.DisplayGridlines = XlsExportContext.XlsExportOptions.ShowGridLines;
            sheets.Add(currentSheet);
        }

        public MegaTable CreateMegaTable(LayoutControlCollection layoutControls, bool isHeader)
        {
            return new MegaTable(layoutControls.Rows);
        }

        /// <summary>Writes a table into the current sheet, its first row bold.</summary>
        public void SetCurrentSheetTable(MegaTable table)
        {
            if (currentSheet == null) CreateSheet("Sheet1");
            bool asValues = XlsExportContext.XlsExportOptions.TextExportMode == TextExportMode.Value;
            int columns = 0;
            for (int r = 0; r < table.Rows.Count; r++)
            {
                string[] texts = table.Rows[r];
                IRow row = currentSheet.CreateRow(r);
                columns = Math.Max(columns, texts.Length);
                for (int c = 0; c < texts.Length; c++)
                {
                    ICell cell = row.CreateCell(c);
                    double number;
                    string text = texts[c] ?? string.Empty;
                    // In this stub a cell becomes a number only if its text parses with the
                    // current culture, while DevExpress in value mode writes the brick's own
                    // value.
                    if (r > 0 && asValues && IsNumber(text, out number))
                        cell.SetCellValue(number);
                    else
                        cell.SetCellValue(text);
                    // The only styling this stub applies is a bold first row. DevExpress carries
                    // each brick's font, colours, borders and alignment into its cell.
                    if (r == 0) cell.CellStyle = HeaderStyle();
                }
            }
            for (int c = 0; c < columns; c++)
            {
                int longest = 0;
                foreach (string[] texts in table.Rows)
                {
                    if (c < texts.Length && texts[c] != null) longest = Math.Max(longest, texts[c].Length);
                }
                currentSheet.SetColumnWidth(c, Math.Min(255, Math.Max(8, longest + 2)) * 256);
            }
        }

        /// <summary>Lets handlers rename the sheets, then writes the workbook to the stream.</summary>
        public void Commit()
        {
            if (committed) return;
            committed = true;
            if (sheets.Count == 0) CreateSheet("Sheet1");
            var names = new string[sheets.Count];
            for (int i = 0; i < names.Length; i++) names[i] = sheets[i].SheetName;
            XlsExportContext.PrintingSystem?.RaiseXlsxDocumentCreated(new XlsxDocumentCreatedEventArgs(names));
            for (int i = 0; i < names.Length; i++)
            {
                if (names[i] != sheets[i].SheetName) workbook.SetSheetName(i, UniqueSheetName(names[i], i));
            }
            workbook.Write(stream);
        }

        public void Dispose()
        {
            workbook.Close();
        }

        /// <summary>True for a plain number; texts with leading zeros (codes, part numbers) stay texts.</summary>
        private static bool IsNumber(string text, out double number)
        {
            number = 0;
            if (text.Length == 0) return false;
            if (text.Length > 1 && text[0] == '0' && text[1] != '.') return false;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number);
        }

        private ICellStyle HeaderStyle()
        {
            if (headerStyle == null)
            {
                IFont font = workbook.CreateFont();
                font.IsBold = true;
                headerStyle = workbook.CreateCellStyle();
                headerStyle.SetFont(font);
            }
            return headerStyle;
        }

        /// <summary>A valid sheet name (at most 31 characters, no []:*?/\) not used by another sheet.</summary>
        private string UniqueSheetName(string name, int ownIndex)
        {
            string cleaned = string.IsNullOrWhiteSpace(name) ? "Sheet" : name;
            foreach (char bad in new[] { '[', ']', ':', '*', '?', '/', '\\' }) cleaned = cleaned.Replace(bad, ' ');
            if (cleaned.Length > 31) cleaned = cleaned.Substring(0, 31);
            string candidate = cleaned;
            for (int n = 2; ; n++)
            {
                int existing = workbook.GetSheetIndex(candidate);
                if (existing < 0 || existing == ownIndex) return candidate;
                string suffix = " (" + n + ")";
                candidate = (cleaned.Length + suffix.Length > 31 ? cleaned.Substring(0, 31 - suffix.Length) : cleaned) + suffix;
            }
        }
    }
}

namespace DevExpress.XtraPrinting.Export.XLS
{
    /// <summary>The rows of one page, as laid out for a sheet.</summary>
    public partial class LayoutControlCollection
    {
        internal LayoutControlCollection(List<string[]> rows)
        {
            Rows = rows;
        }

        internal List<string[]> Rows { get; }
    }

    /// <summary>Lays out one page's content as sheet rows.</summary>
    public partial class XlsPageLayoutBuilder : IDisposable
    {
        private readonly Page page;

        public XlsPageLayoutBuilder(Page page, XlsExportContext exportContext)
        {
            this.page = page;
        }

        public LayoutControlCollection BuildLayoutControls()
        {
            return new LayoutControlCollection(page.Rows);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>A table of texts written into one sheet.</summary>
    public partial class MegaTable
    {
        internal MegaTable(List<string[]> rows)
        {
            Rows = rows;
        }

        internal List<string[]> Rows { get; }
    }
}

namespace DevExpress.XtraPrinting.Native
{
    public static partial class ExportOptionsHelper
    {
        /// <summary>Zero-based indexes of the pages to export (all pages of the document).</summary>
        public static int[] GetPageIndices(XlsxExportOptions options, int pageCount)
        {
            // The options argument is ignored here, so every page is exported, whereas DevExpress
            // exports only the pages named by the options' page range.
            var indices = new int[Math.Max(0, pageCount)];
            for (int i = 0; i < indices.Length; i++) indices[i] = i;
            return indices;
        }
    }

    public partial class Pair<TFirst, TSecond>
    {
        public Pair()
        {
        }

        public Pair(TFirst first, TSecond second)
        {
            First = first;
            Second = second;
        }

        public TFirst First { get; set; }

        public TSecond Second { get; set; }

        public TFirst FirstItem
        {
            get { return First; }
            set { First = value; }
        }

        public TSecond SecondItem
        {
            get { return Second; }
            set { Second = value; }
        }
    }
}
