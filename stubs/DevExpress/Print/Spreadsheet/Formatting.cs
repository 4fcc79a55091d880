// Stand-in for DevExpress.Spreadsheet (not the real library): borders, font, alignment and fill of a
// range, each change written into the NPOI cell styles of the range's cells, written from the calls
// this project makes.
using System.Drawing;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace DevExpress.Spreadsheet
{
    public partial class Borders
    {
        private readonly Range range;

        internal Borders(Range range)
        {
            this.range = range;
        }

        internal Border LeftBorder
        {
            get { return new Border(range, Border.Edge.Left); }
        }

        internal Border RightBorder
        {
            get { return new Border(range, Border.Edge.Right); }
        }

        internal Border TopBorder
        {
            get { return new Border(range, Border.Edge.Top); }
        }

        internal Border BottomBorder
        {
            get { return new Border(range, Border.Edge.Bottom); }
        }

        public Border InsideHorizontalBorders
        {
            get { return new Border(range, Border.Edge.InsideHorizontal); }
        }

        public Border InsideVerticalBorders
        {
            get { return new Border(range, Border.Edge.InsideVertical); }
        }

        /// <summary>Draws the outline of the range.</summary>
        public void SetOutsideBorders(Color color, BorderLineStyle style)
        {
            TopBorder.Set(color, style);
            BottomBorder.Set(color, style);
            LeftBorder.Set(color, style);
            RightBorder.Set(color, style);
        }

        /// <summary>Draws every cell edge of the range.</summary>
        public void SetAllBorders(Color color, BorderLineStyle style)
        {
            SetOutsideBorders(color, style);
            InsideHorizontalBorders.Set(color, style);
            InsideVerticalBorders.Set(color, style);
        }
    }

    /// <summary>One edge (or the inner lines) of a range's borders.</summary>
    public partial class Border
    {
        internal enum Edge
        {
            Left,
            Right,
            Top,
            Bottom,
            InsideHorizontal,
            InsideVertical
        }

        private readonly Range range;
        private readonly Edge edge;

        internal Border(Range range, Edge edge)
        {
            this.range = range;
            this.edge = edge;
        }

        /// <summary>
        /// The LineStyle getter always returns None and the Color getter always Black, whatever was
        /// set; DevExpress returns the border's current style and colour.
        /// </summary>
        public BorderLineStyle LineStyle
        {
            get { return BorderLineStyle.None; }
            set { Apply(value, null); }
        }

        public Color Color
        {
            get { return Color.Black; }
            set { Apply(null, value); }
        }

        internal void Set(Color color, BorderLineStyle style)
        {
            Apply(style, color);
        }

        private void Apply(BorderLineStyle? style, Color? color)
        {
            int top = range.TopRowIndex;
            int bottom = range.LastRow;
            int left = range.LeftColumnIndex;
            int right = range.LastColumn;
            for (int r = top; r <= bottom; r++)
            {
                for (int c = left; c <= right; c++)
                {
                    switch (edge)
                    {
                        case Edge.Top:
                            if (r == top) SetSide(r, c, NPOI.XSSF.UserModel.Extensions.BorderSide.TOP, style, color);
                            break;
                        case Edge.Bottom:
                            if (r == bottom) SetSide(r, c, NPOI.XSSF.UserModel.Extensions.BorderSide.BOTTOM, style, color);
                            break;
                        case Edge.Left:
                            if (c == left) SetSide(r, c, NPOI.XSSF.UserModel.Extensions.BorderSide.LEFT, style, color);
                            break;
                        case Edge.Right:
                            if (c == right) SetSide(r, c, NPOI.XSSF.UserModel.Extensions.BorderSide.RIGHT, style, color);
                            break;
                        case Edge.InsideHorizontal:
                            if (r < bottom) SetSide(r, c, NPOI.XSSF.UserModel.Extensions.BorderSide.BOTTOM, style, color);
                            if (r > top) SetSide(r, c, NPOI.XSSF.UserModel.Extensions.BorderSide.TOP, style, color);
                            break;
                        case Edge.InsideVertical:
                            if (c < right) SetSide(r, c, NPOI.XSSF.UserModel.Extensions.BorderSide.RIGHT, style, color);
                            if (c > left) SetSide(r, c, NPOI.XSSF.UserModel.Extensions.BorderSide.LEFT, style, color);
                            break;
                    }
                }
            }
            range.Worksheet.Workbook.OnChanged();
        }

        private void SetSide(int row, int column, NPOI.XSSF.UserModel.Extensions.BorderSide side, BorderLineStyle? style, Color? color)
        {
            string key = "border" + side + "=" + (style.HasValue ? style.Value.ToString() : "") + "/" + (color.HasValue ? color.Value.ToArgb().ToString() : "");
            range.ChangeStyle(row, column, key, cellStyle =>
            {
                if (style.HasValue)
                {
                    BorderStyle npoiStyle = ToNpoi(style.Value);
                    switch (side)
                    {
                        case NPOI.XSSF.UserModel.Extensions.BorderSide.TOP: cellStyle.BorderTop = npoiStyle; break;
                        case NPOI.XSSF.UserModel.Extensions.BorderSide.BOTTOM: cellStyle.BorderBottom = npoiStyle; break;
                        case NPOI.XSSF.UserModel.Extensions.BorderSide.LEFT: cellStyle.BorderLeft = npoiStyle; break;
                        case NPOI.XSSF.UserModel.Extensions.BorderSide.RIGHT: cellStyle.BorderRight = npoiStyle; break;
                    }
                }
                var xssfStyle = cellStyle as XSSFCellStyle;
                if (color.HasValue && xssfStyle != null) xssfStyle.SetBorderColor(side, Range.ToXssfColor(color.Value));
            });
        }

        private static BorderStyle ToNpoi(BorderLineStyle style)
        {
            switch (style)
            {
                case BorderLineStyle.Thin: return BorderStyle.Thin;
                case BorderLineStyle.Medium: return BorderStyle.Medium;
                case BorderLineStyle.Dashed: return BorderStyle.Dashed;
                case BorderLineStyle.Dotted: return BorderStyle.Dotted;
                case BorderLineStyle.Thick: return BorderStyle.Thick;
                case BorderLineStyle.Double: return BorderStyle.Double;
                case BorderLineStyle.Hair: return BorderStyle.Hair;
                default: return BorderStyle.None;
            }
        }
    }

    public partial class SpreadsheetFont
    {
        private readonly Range range;

        internal SpreadsheetFont(Range range)
        {
            this.range = range;
        }

        private IFont Current
        {
            get
            {
                ICell cell = range.Worksheet.FindCell(range.TopRowIndex, range.LeftColumnIndex);
                NPOI.SS.UserModel.IWorkbook book = range.Worksheet.Workbook.Book;
                return cell == null ? book.GetFontAt(0) : cell.CellStyle.GetFont(book);
            }
        }

        public bool Bold
        {
            get { return Current.IsBold; }
            set { range.ChangeFont("bold=" + value, font => font.IsBold = value); }
        }

        public double Size
        {
            get { return Current.FontHeightInPoints; }
            set { range.ChangeFont("size=" + value, font => font.FontHeight = value * 20); }
        }

        public string Name
        {
            get { return Current.FontName; }
            set { range.ChangeFont("name=" + value, font => font.FontName = value); }
        }

        /// <summary>
        /// The getter always gives Black, not the colour set, unlike DevExpress, which returns the
        /// font's colour.
        /// </summary>
        public Color Color
        {
            get { return Color.Black; }
            set
            {
                range.ChangeFont("color=" + value.ToArgb(), font =>
                {
                    var xssfFont = font as XSSFFont;
                    if (xssfFont != null) xssfFont.SetColor(Range.ToXssfColor(value));
                });
            }
        }
    }

    public partial class Alignment
    {
        private readonly Range range;

        internal Alignment(Range range)
        {
            this.range = range;
        }

        private ICellStyle Current
        {
            get
            {
                ICell cell = range.Worksheet.FindCell(range.TopRowIndex, range.LeftColumnIndex);
                return cell == null ? range.Worksheet.Workbook.Book.GetCellStyleAt(0) : cell.CellStyle;
            }
        }

        public SpreadsheetHorizontalAlignment Horizontal
        {
            get { return (SpreadsheetHorizontalAlignment)(int)Current.Alignment; }
            set { range.ChangeStyle("halign=" + value, style => style.Alignment = (HorizontalAlignment)(int)value); }
        }

        public SpreadsheetVerticalAlignment Vertical
        {
            get { return (SpreadsheetVerticalAlignment)(int)Current.VerticalAlignment; }
            set { range.ChangeStyle("valign=" + value, style => style.VerticalAlignment = (VerticalAlignment)(int)value); }
        }

    }

    /// <summary>Cell background, set through Range.FillColor.</summary>
    internal sealed class Fill
    {
        private readonly Range range;

        internal Fill(Range range)
        {
            this.range = range;
        }

        /// <summary>
        /// The getter always returns Color.Empty, so Range.FillColor never reads back a colour that
        /// was set; DevExpress returns the cells' fill colour.
        /// </summary>
        public Color BackgroundColor
        {
            get { return Color.Empty; }
            set
            {
                range.ChangeStyle("fill=" + value.ToArgb(), style =>
                {
                    var xssfStyle = style as XSSFCellStyle;
                    if (xssfStyle == null) return;
                    if (value.IsEmpty || value.A == 0)
                    {
                        xssfStyle.FillPattern = FillPattern.NoFill;
                        return;
                    }
                    xssfStyle.SetFillForegroundColor(Range.ToXssfColor(value));
                    xssfStyle.FillPattern = FillPattern.SolidForeground;
                });
            }
        }
    }
}
