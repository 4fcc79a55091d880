// Stand-in for DevExpress.Spreadsheet (not the real library): cell ranges, cells, rows and columns with
// their values and formatting (borders, font, alignment, fill), applied to NPOI cells and styles,
// written from the calls this project makes.
using System;
using System.Drawing;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace DevExpress.Spreadsheet
{
    public interface Formatting
    {
        Borders Borders { get; }
        SpreadsheetFont Font { get; }
        Alignment Alignment { get; }
    }

    /// <summary>A value as stored in a cell; strings, numbers, dates and booleans convert to it.</summary>
    public partial class CellValue
    {
        private readonly object value;

        private CellValue(object value)
        {
            this.value = value;
        }

        public static implicit operator CellValue(string value)
        {
            return new CellValue(value);
        }

        public static implicit operator CellValue(double value)
        {
            return new CellValue(value);
        }

        public static implicit operator CellValue(bool value)
        {
            return new CellValue(value);
        }

        public static implicit operator CellValue(DateTime value)
        {
            return new CellValue(value);
        }

        internal static readonly CellValue Empty = new CellValue(null);

        public override string ToString()
        {
            if (value == null) return string.Empty;
            if (value is double) return ((double)value).ToString(System.Globalization.CultureInfo.CurrentCulture);
            return value.ToString();
        }

        internal void WriteTo(ICell cell)
        {
            if (value == null) cell.SetCellType(CellType.Blank);
            else if (value is string) cell.SetCellValue((string)value);
            else if (value is double) cell.SetCellValue((double)value);
            else if (value is bool) cell.SetCellValue((bool)value);
            else if (value is DateTime) cell.SetCellValue((DateTime)value);
        }

        /// <summary>
        /// Dates come back as their serial number rather than as a DateTime, and formula errors as
        /// an empty value, whereas a DevExpress CellValue keeps the date and error kinds.
        /// </summary>
        internal static CellValue ReadFrom(ICell cell)
        {
            if (cell == null) return new CellValue(null);
            CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.Numeric:
                    return new CellValue(cell.NumericCellValue);
                case CellType.String:
                    return new CellValue(cell.StringCellValue);
                case CellType.Boolean:
                    return new CellValue(cell.BooleanCellValue);
                default:
                    return new CellValue(null);
            }
        }
    }

    /// <summary>A rectangular block of cells, given by zero-based first and last row and column.</summary>
    public partial class Range : Formatting
    {
        internal Range(Worksheet worksheet, int topRow, int leftColumn, int bottomRow, int rightColumn)
        {
            Worksheet = worksheet;
            TopRowIndex = Math.Min(topRow, bottomRow);
            BottomRowIndex = Math.Max(topRow, bottomRow);
            LeftColumnIndex = Math.Min(leftColumn, rightColumn);
            RightColumnIndex = Math.Max(leftColumn, rightColumn);
        }

        internal Worksheet Worksheet { get; }

        internal int TopRowIndex { get; }

        internal int BottomRowIndex { get; }

        internal int LeftColumnIndex { get; }

        internal virtual int RightColumnIndex { get; }

        internal int RowCount
        {
            get { return LastRow - TopRowIndex + 1; }
        }

        internal int ColumnCount
        {
            get { return LastColumn - LeftColumnIndex + 1; }
        }

        /// <summary>The last row the range's cell operations touch (whole columns stop at the last used row).</summary>
        internal virtual int LastRow
        {
            get { return BottomRowIndex; }
        }

        /// <summary>The last column the range's cell operations touch (whole rows stop at the last used column).</summary>
        internal virtual int LastColumn
        {
            get { return RightColumnIndex; }
        }

        /// <summary>Value of the top-left cell; setting it writes every cell of the range.</summary>
        public CellValue Value
        {
            get { return CellValue.ReadFrom(Worksheet.FindCell(TopRowIndex, LeftColumnIndex)); }
            set
            {
                CellValue written = value ?? CellValue.Empty;
                ForEachCell(cell => written.WriteTo(cell));
                Worksheet.Workbook.OnChanged();
            }
        }

        public Borders Borders
        {
            get { return new Borders(this); }
        }

        public SpreadsheetFont Font
        {
            get { return new SpreadsheetFont(this); }
        }

        public Alignment Alignment
        {
            get { return new Alignment(this); }
        }

        /// <summary>Background colour of the range's cells.</summary>
        public Color FillColor
        {
            get { return new Fill(this).BackgroundColor; }
            set { new Fill(this).BackgroundColor = value; }
        }

        /// <summary>The formatting of the range's cells (changes apply to these cells).</summary>
        public Formatting Style
        {
            get { return this; }
        }

        /// <summary>Row height in document units (1/300 inch).</summary>
        public double RowHeight
        {
            get
            {
                IRow row = Worksheet.Sheet.GetRow(TopRowIndex);
                return (row == null ? Worksheet.Sheet.DefaultRowHeightInPoints : row.HeightInPoints) * 300.0 / 72.0;
            }
            set
            {
                for (int r = TopRowIndex; r <= BottomRowIndex; r++)
                {
                    IRow row = Worksheet.Sheet.GetRow(r) ?? Worksheet.Sheet.CreateRow(r);
                    row.HeightInPoints = (float)(value * 72.0 / 300.0);
                }
                Worksheet.Workbook.OnChanged();
            }
        }

        /// <summary>Merges the range into one cell; merged regions it overlaps are split first.</summary>
        public void Merge()
        {
            if (TopRowIndex == BottomRowIndex && LeftColumnIndex == RightColumnIndex) return;
            var address = new CellRangeAddress(TopRowIndex, BottomRowIndex, LeftColumnIndex, RightColumnIndex);
            ISheet sheet = Worksheet.Sheet;
            for (int i = sheet.NumMergedRegions - 1; i >= 0; i--)
            {
                if (Overlaps(sheet.GetMergedRegion(i), address)) sheet.RemoveMergedRegion(i);
            }
            sheet.AddMergedRegion(address);
            Worksheet.Workbook.OnChanged();
        }

        /// <summary>Copies the chosen parts (values, formats, borders, row heights, column widths) of another range here.</summary>
        public void CopyFrom(Range source, PasteSpecial pasteType)
        {
            // Cell formats are copied only when both ranges share a workbook, while merged regions
            // are copied either way; DevExpress copies formats across workbooks too.
            bool sameBook = source.Worksheet.Workbook == Worksheet.Workbook;
            int rows = source.RowCount;
            int columns = source.ColumnCount;
            for (int r = 0; r < rows; r++)
            {
                if ((pasteType & PasteSpecial.RowHeights) != 0)
                {
                    IRow fromRow = source.Worksheet.Sheet.GetRow(source.TopRowIndex + r);
                    if (fromRow != null)
                    {
                        IRow toRow = Worksheet.Sheet.GetRow(TopRowIndex + r) ?? Worksheet.Sheet.CreateRow(TopRowIndex + r);
                        toRow.Height = fromRow.Height;
                    }
                }
                for (int c = 0; c < columns; c++)
                {
                    ICell from = source.Worksheet.FindCell(source.TopRowIndex + r, source.LeftColumnIndex + c);
                    if (from == null) continue;
                    ICell to = Worksheet.GetOrCreateCell(TopRowIndex + r, LeftColumnIndex + c);
                    if ((pasteType & (PasteSpecial.Values | PasteSpecial.Formulas)) != 0) CellCopy.CopyValue(from, to);
                    if (sameBook && (pasteType & PasteSpecial.Formats) != 0)
                    {
                        if ((pasteType & PasteSpecial.Borders) != 0)
                        {
                            to.CellStyle = from.CellStyle;
                        }
                        else
                        {
                            ICellStyle kept = to.CellStyle;
                            to.CellStyle = Worksheet.Workbook.DeriveStyle(from.CellStyle, "borders-of-" + kept.Index, style =>
                            {
                                style.BorderTop = kept.BorderTop;
                                style.BorderBottom = kept.BorderBottom;
                                style.BorderLeft = kept.BorderLeft;
                                style.BorderRight = kept.BorderRight;
                            });
                        }
                    }
                }
            }
            if ((pasteType & PasteSpecial.ColumnWidths) != 0)
            {
                for (int c = 0; c < columns; c++)
                    Worksheet.Sheet.SetColumnWidth(LeftColumnIndex + c, source.Worksheet.Sheet.GetColumnWidth(source.LeftColumnIndex + c));
            }
            if ((pasteType & PasteSpecial.Formats) != 0)
            {
                ISheet fromSheet = source.Worksheet.Sheet;
                for (int i = 0; i < fromSheet.NumMergedRegions; i++)
                {
                    CellRangeAddress region = fromSheet.GetMergedRegion(i);
                    if (region.FirstRow < source.TopRowIndex || region.LastRow > source.BottomRowIndex) continue;
                    if (region.FirstColumn < source.LeftColumnIndex || region.LastColumn > source.LeftColumnIndex + columns - 1) continue;
                    int rowShift = TopRowIndex - source.TopRowIndex;
                    int columnShift = LeftColumnIndex - source.LeftColumnIndex;
                    new Range(Worksheet, region.FirstRow + rowShift, region.FirstColumn + columnShift, region.LastRow + rowShift, region.LastColumn + columnShift).Merge();
                }
            }
            Worksheet.Workbook.OnChanged();
        }

        private static bool Overlaps(CellRangeAddress a, CellRangeAddress b)
        {
            return a.FirstRow <= b.LastRow && b.FirstRow <= a.LastRow && a.FirstColumn <= b.LastColumn && b.FirstColumn <= a.LastColumn;
        }

        internal void ForEachCell(Action<ICell> action)
        {
            int lastColumn = LastColumn;
            int lastRow = LastRow;
            for (int r = TopRowIndex; r <= lastRow; r++)
            {
                for (int c = LeftColumnIndex; c <= lastColumn; c++) action(Worksheet.GetOrCreateCell(r, c));
            }
        }

        internal void ChangeStyle(string changeKey, Action<ICellStyle> change)
        {
            SpreadsheetWorkbook workbook = Worksheet.Workbook;
            ForEachCell(cell => cell.CellStyle = workbook.DeriveStyle(cell.CellStyle, changeKey, change));
            workbook.OnChanged();
        }

        internal void ChangeStyle(int row, int column, string changeKey, Action<ICellStyle> change)
        {
            ICell cell = Worksheet.GetOrCreateCell(row, column);
            cell.CellStyle = Worksheet.Workbook.DeriveStyle(cell.CellStyle, changeKey, change);
        }

        internal void ChangeFont(string changeKey, Action<IFont> change)
        {
            SpreadsheetWorkbook workbook = Worksheet.Workbook;
            ForEachCell(cell =>
            {
                IFont current = cell.CellStyle.GetFont(workbook.Book);
                IFont font = workbook.DeriveFont(current, changeKey, change);
                cell.CellStyle = workbook.DeriveStyle(cell.CellStyle, "font=" + font.Index, style => style.SetFont(font));
            });
            workbook.OnChanged();
        }

        internal static XSSFColor ToXssfColor(Color color)
        {
            return new XSSFColor(new byte[] { color.R, color.G, color.B });
        }
    }

    public partial class Cell : Range
    {
        internal Cell(Worksheet worksheet, int row, int column)
            : base(worksheet, row, column, row, column)
        {
        }
    }

    /// <summary>A whole worksheet row; cell operations cover its columns up to the last used one.</summary>
    public partial class Row : Range
    {
        internal Row(Worksheet worksheet, int index)
            : base(worksheet, index, 0, index, 16383)
        {
        }

        internal override int LastColumn
        {
            get { return Math.Max(0, Worksheet.LastUsedColumn()); }
        }

        /// <summary>Row height in document units (1/300 inch).</summary>
        public double Height
        {
            get { return RowHeight; }
            set { RowHeight = value; }
        }
    }

    /// <summary>A whole worksheet column; cell operations cover its rows up to the last used one.</summary>
    public partial class Column : Range
    {
        internal Column(Worksheet worksheet, int index)
            : base(worksheet, 0, index, 1048575, index)
        {
        }

        /// <summary>Sets the column's width to fit its contents.</summary>
        public void AutoFitColumns()
        {
            Worksheet.Sheet.AutoSizeColumn(LeftColumnIndex, true);
            Worksheet.Workbook.OnChanged();
        }

        internal override int LastRow
        {
            get { return Math.Max(0, Worksheet.Sheet.LastRowNum); }
        }
    }
}
