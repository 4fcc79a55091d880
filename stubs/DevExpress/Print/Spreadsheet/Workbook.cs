// Stand-in for DevExpress.Spreadsheet (not the real library): the workbook and its worksheet collection,
// kept in an NPOI XSSF workbook that also reads and writes the files, written from the calls this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace DevExpress.Spreadsheet
{
    public interface IWorkbook
    {
        WorksheetCollection Worksheets { get; }
        void SaveDocument(string fileName, DocumentFormat format);
    }

    /// <summary>The workbook behind a SpreadsheetControl: an NPOI workbook plus style caches.</summary>
    internal sealed partial class SpreadsheetWorkbook : IWorkbook
    {
        private readonly Dictionary<string, ICellStyle> styleCache = new Dictionary<string, ICellStyle>();
        private readonly Dictionary<string, IFont> fontCache = new Dictionary<string, IFont>();
        private int updateLevel;

        public SpreadsheetWorkbook()
        {
            Reset(new XSSFWorkbook());
            Book.CreateSheet("Sheet1");
        }

        internal NPOI.SS.UserModel.IWorkbook Book { get; private set; }

        public WorksheetCollection Worksheets { get; private set; }

        internal event EventHandler Changed;

        private void Reset(NPOI.SS.UserModel.IWorkbook book)
        {
            Book = book;
            styleCache.Clear();
            fontCache.Clear();
            Worksheets = new WorksheetCollection(this);
        }

        public void SaveDocument(string fileName, DocumentFormat format)
        {
            // Only Xls over an XSSF book is refused; every other format value, Csv included, still
            // gets the book's own file format, whereas DevExpress writes the requested format.
            if (format == DocumentFormat.Xls && Book is XSSFWorkbook)
                throw new NotSupportedException("Only the xlsx format can be written from this workbook.");
            using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                Book.Write(stream);
            }
        }

        public bool LoadDocument(string fileName)
        {
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                Reset(WorkbookFactory.Create(stream));
            }
            if (Book.NumberOfSheets == 0) Book.CreateSheet("Sheet1");
            OnChanged();
            return true;
        }

        public void BeginUpdate()
        {
            updateLevel++;
        }

        public void EndUpdate()
        {
            if (updateLevel > 0) updateLevel--;
            if (updateLevel == 0) OnChanged();
        }

        internal void OnChanged()
        {
            if (updateLevel == 0) Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>A style equal to <paramref name="source"/> with one change applied; equal changes share one style.</summary>
        internal ICellStyle DeriveStyle(ICellStyle source, string changeKey, Action<ICellStyle> change)
        {
            string key = source.Index + "|" + changeKey;
            ICellStyle style;
            if (!styleCache.TryGetValue(key, out style))
            {
                style = Book.CreateCellStyle();
                style.CloneStyleFrom(source);
                change(style);
                styleCache[key] = style;
            }
            return style;
        }

        /// <summary>A font equal to <paramref name="source"/> with one change applied; equal changes share one font.</summary>
        internal IFont DeriveFont(IFont source, string changeKey, Action<IFont> change)
        {
            string key = source.Index + "|" + changeKey;
            IFont font;
            if (!fontCache.TryGetValue(key, out font))
            {
                font = Book.CreateFont();
                font.FontName = source.FontName;
                font.FontHeight = source.FontHeight;
                font.IsBold = source.IsBold;
                font.IsItalic = source.IsItalic;
                font.IsStrikeout = source.IsStrikeout;
                font.Underline = source.Underline;
                var xssfSource = source as XSSFFont;
                var xssfFont = font as XSSFFont;
                if (xssfSource != null && xssfFont != null && xssfSource.GetXSSFColor() != null)
                    xssfFont.SetColor(xssfSource.GetXSSFColor());
                else
                    font.Color = source.Color;
                change(font);
                fontCache[key] = font;
            }
            return font;
        }
    }

    public partial class WorksheetCollection : IEnumerable<Worksheet>
    {
        private readonly SpreadsheetWorkbook workbook;
        private readonly Dictionary<ISheet, Worksheet> wrappers = new Dictionary<ISheet, Worksheet>();

        internal WorksheetCollection(SpreadsheetWorkbook workbook)
        {
            this.workbook = workbook;
        }

        public int Count
        {
            get { return workbook.Book.NumberOfSheets; }
        }

        public Worksheet this[int index]
        {
            get { return Wrap(workbook.Book.GetSheetAt(index)); }
        }

        public Worksheet this[string name]
        {
            get
            {
                ISheet sheet = workbook.Book.GetSheet(name);
                if (sheet == null) throw new ArgumentException("There is no worksheet named '" + name + "'.");
                return Wrap(sheet);
            }
        }

        public Worksheet ActiveWorksheet
        {
            get { return this[workbook.Book.ActiveSheetIndex]; }
            set
            {
                int index = workbook.Book.GetSheetIndex(value.Sheet);
                workbook.Book.SetActiveSheet(index);
                workbook.Book.SetSelectedTab(index);
            }
        }

        public Worksheet Add(string name)
        {
            Worksheet sheet = Wrap(workbook.Book.CreateSheet(name));
            workbook.OnChanged();
            return sheet;
        }

        public bool Contains(Worksheet worksheet)
        {
            return worksheet != null && workbook.Book.GetSheetIndex(worksheet.Sheet) >= 0;
        }

        public bool Contains(string name)
        {
            return name != null && workbook.Book.GetSheet(name) != null;
        }

        public void Remove(Worksheet worksheet)
        {
            int index = workbook.Book.GetSheetIndex(worksheet.Sheet);
            if (index < 0) return;
            workbook.Book.RemoveSheetAt(index);
            wrappers.Remove(worksheet.Sheet);
            workbook.OnChanged();
        }

        public IEnumerator<Worksheet> GetEnumerator()
        {
            for (int i = 0; i < Count; i++) yield return this[i];
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private Worksheet Wrap(ISheet sheet)
        {
            Worksheet worksheet;
            if (!wrappers.TryGetValue(sheet, out worksheet))
            {
                worksheet = new Worksheet(workbook, sheet);
                wrappers[sheet] = worksheet;
            }
            return worksheet;
        }
    }
}
