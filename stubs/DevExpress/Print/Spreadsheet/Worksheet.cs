// Stand-in for DevExpress.Spreadsheet (not the real library): a worksheet over an NPOI sheet with its
// cells, rows, columns, merging, pictures and copying, written from the calls this project makes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace DevExpress.Spreadsheet
{
    public partial class Worksheet
    {
        internal Worksheet(SpreadsheetWorkbook workbook, ISheet sheet)
        {
            Workbook = workbook;
            Sheet = sheet;
            Range = new RangeProvider(this);
            Cells = new CellCollection(this);
            Rows = new RowCollection(this);
            Columns = new ColumnCollection(this);
            Pictures = new PictureCollection(this);
            ActiveView = new WorksheetView(this);
        }

        internal SpreadsheetWorkbook Workbook { get; }

        internal ISheet Sheet { get; private set; }

        public string Name
        {
            get { return Sheet.SheetName; }
            set
            {
                Workbook.Book.SetSheetName(Workbook.Book.GetSheetIndex(Sheet), value);
                Workbook.OnChanged();
            }
        }

        public RangeProvider Range { get; }

        public CellCollection Cells { get; }

        public RowCollection Rows { get; }

        public ColumnCollection Columns { get; }

        public PictureCollection Pictures { get; }

        public WorksheetView ActiveView { get; }

        public void MergeCells(Range range)
        {
            range.Merge();
        }

        /// <summary>The range from A1 to the last used row and column.</summary>
        public Range GetDataRange()
        {
            int lastRow = Math.Max(0, Sheet.LastRowNum);
            int lastColumn = Math.Max(0, LastUsedColumn());
            return new Range(this, 0, 0, lastRow, lastColumn);
        }

        /// <summary>Replaces this sheet's content (values, styles, merges, sizes) with a copy of another sheet.</summary>
        public void CopyFrom(Worksheet source)
        {
            if (source == this) return;
            for (int i = Sheet.NumMergedRegions - 1; i >= 0; i--) Sheet.RemoveMergedRegion(i);
            for (int r = Sheet.LastRowNum; r >= 0; r--)
            {
                IRow row = Sheet.GetRow(r);
                if (row != null) Sheet.RemoveRow(row);
            }
            // Cell styles are copied only when both sheets share a workbook, so a sheet from
            // another workbook arrives with default formatting, whereas DevExpress CopyFrom also
            // copies formatting across workbooks.
            bool sameBook = source.Workbook == Workbook;
            for (int r = 0; r <= source.Sheet.LastRowNum; r++)
            {
                IRow from = source.Sheet.GetRow(r);
                if (from == null) continue;
                IRow to = Sheet.CreateRow(r);
                to.Height = from.Height;
                foreach (ICell fromCell in from.Cells)
                {
                    ICell toCell = to.CreateCell(fromCell.ColumnIndex);
                    CellCopy.CopyValue(fromCell, toCell);
                    if (sameBook) toCell.CellStyle = fromCell.CellStyle;
                }
            }
            int lastColumn = source.LastUsedColumn();
            for (int c = 0; c <= lastColumn; c++) Sheet.SetColumnWidth(c, source.Sheet.GetColumnWidth(c));
            for (int i = 0; i < source.Sheet.NumMergedRegions; i++) Sheet.AddMergedRegion(source.Sheet.GetMergedRegion(i).Copy());
            Sheet.DisplayGridlines = source.Sheet.DisplayGridlines;
            Workbook.OnChanged();
        }

        internal int LastUsedColumn()
        {
            int last = -1;
            for (int r = 0; r <= Sheet.LastRowNum; r++)
            {
                IRow row = Sheet.GetRow(r);
                if (row != null && row.LastCellNum - 1 > last) last = row.LastCellNum - 1;
            }
            return last;
        }

        internal ICell GetOrCreateCell(int row, int column)
        {
            IRow sheetRow = Sheet.GetRow(row) ?? Sheet.CreateRow(row);
            return sheetRow.GetCell(column) ?? sheetRow.CreateCell(column);
        }

        internal ICell FindCell(int row, int column)
        {
            IRow sheetRow = Sheet.GetRow(row);
            return sheetRow == null ? null : sheetRow.GetCell(column);
        }
    }

    public partial class RangeProvider
    {
        private readonly Worksheet worksheet;

        internal RangeProvider(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        /// <summary>A range in A1 notation, such as "B3:G5" or "C7".</summary>
        public Range this[string reference]
        {
            get
            {
                CellRangeAddress address = CellRangeAddress.ValueOf(reference);
                return new Range(worksheet, address.FirstRow, address.FirstColumn, address.LastRow, address.LastColumn);
            }
        }
    }

    public partial class CellCollection
    {
        private readonly Worksheet worksheet;

        internal CellCollection(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        /// <summary>The cell at zero-based row and column indexes.</summary>
        public Cell this[int rowIndex, int columnIndex]
        {
            get { return new Cell(worksheet, rowIndex, columnIndex); }
        }

        /// <summary>The cell at an A1 reference.</summary>
        public Cell this[string reference]
        {
            get
            {
                var address = new CellReference(reference);
                return new Cell(worksheet, address.Row, address.Col);
            }
        }
    }

    public partial class RowCollection
    {
        private readonly Worksheet worksheet;

        internal RowCollection(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        /// <summary>The row at a zero-based index.</summary>
        public Row this[int index]
        {
            get { return new Row(worksheet, index); }
        }
    }

    public partial class ColumnCollection
    {
        private readonly Worksheet worksheet;

        internal ColumnCollection(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        /// <summary>The column at a zero-based index.</summary>
        public Column this[int index]
        {
            get { return new Column(worksheet, index); }
        }

        /// <summary>The column with a letter heading such as "B".</summary>
        public Column this[string heading]
        {
            get { return new Column(worksheet, CellReference.ConvertColStringToIndex(heading)); }
        }
    }

    public partial class WorksheetView
    {
        private readonly Worksheet worksheet;

        internal WorksheetView(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        public bool ShowGridlines
        {
            get { return worksheet.Sheet.DisplayGridlines; }
            // Setting this raises no change event, so an open SpreadsheetControl shows the new
            // gridlines only on its next rebuild, whereas DevExpress redraws the sheet at once.
            set { worksheet.Sheet.DisplayGridlines = value; }
        }
    }

    public partial class Picture
    {
        internal Picture(IPicture picture)
        {
            NpoiPicture = picture;
        }

        internal IPicture NpoiPicture { get; }

        /// <summary>Width of the outline drawn around the picture, in points.</summary>
        public float BorderWidth
        {
            get { return (float)Shape.LineWidth; }
            set { Shape.LineWidth = value; }
        }

        /// <summary>Colour of the outline drawn around the picture.</summary>
        public Color BorderColor
        {
            get { return borderColor; }
            set
            {
                borderColor = value;
                Shape.SetLineStyleColor(value.R, value.G, value.B);
            }
        }

        private Color borderColor = Color.Empty;

        private XSSFShape Shape
        {
            get { return (XSSFShape)NpoiPicture; }
        }
    }

    public partial class PictureCollection
    {
        private readonly Worksheet worksheet;
        private IDrawing drawing;

        internal PictureCollection(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        /// <summary>Stores the image as PNG in the workbook, stretched over the given cells.</summary>
        public Picture AddPicture(Image image, Range targetCells)
        {
            byte[] data;
            using (var stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                data = stream.ToArray();
            }
            int index = worksheet.Workbook.Book.AddPicture(data, PictureType.PNG);
            if (drawing == null) drawing = worksheet.Sheet.CreateDrawingPatriarch();
            IClientAnchor anchor = worksheet.Workbook.Book.GetCreationHelper().CreateClientAnchor();
            anchor.Row1 = targetCells.TopRowIndex;
            anchor.Col1 = targetCells.LeftColumnIndex;
            anchor.Row2 = targetCells.BottomRowIndex + 1;
            anchor.Col2 = targetCells.RightColumnIndex + 1;
            anchor.AnchorType = AnchorType.MoveAndResize;
            var picture = new Picture(drawing.CreatePicture(anchor, index));
            worksheet.Workbook.OnChanged();
            return picture;
        }
    }

    internal static class CellCopy
    {
        public static void CopyValue(ICell from, ICell to)
        {
            switch (from.CellType)
            {
                case CellType.Numeric:
                    to.SetCellValue(from.NumericCellValue);
                    break;
                case CellType.String:
                    to.SetCellValue(from.StringCellValue);
                    break;
                case CellType.Boolean:
                    to.SetCellValue(from.BooleanCellValue);
                    break;
                case CellType.Formula:
                    to.SetCellFormula(from.CellFormula);
                    break;
                default:
                    // Error cells fall here too and become blank, whereas DevExpress copies error
                    // values as they are.
                    to.SetCellType(CellType.Blank);
                    break;
            }
        }
    }
}
