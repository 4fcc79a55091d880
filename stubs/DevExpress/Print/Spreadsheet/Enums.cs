// Stand-in for DevExpress.Spreadsheet (not the real library): the enums and flags the project's
// spreadsheet code uses, written from the calls this project makes.
using System;

namespace DevExpress.Spreadsheet
{
    public enum BorderLineStyle
    {
        None,
        Thin,
        Medium,
        Dashed,
        Dotted,
        Thick,
        Double,
        Hair
    }

    public enum SpreadsheetHorizontalAlignment
    {
        General,
        Left,
        Center,
        Right,
        Fill,
        Justify,
        CenterContinuous,
        Distributed
    }

    public enum SpreadsheetVerticalAlignment
    {
        Top,
        Center,
        Bottom,
        Justify,
        Distributed
    }

    public enum DocumentFormat
    {
        Undefined,
        Xlsx,
        Xls
    }

    [Flags]
    public enum PasteSpecial
    {
        Values = 1,
        Formulas = 2,
        NumberFormats = 4,
        Borders = 8,
        Formats = 16,
        Comments = 32,
        ColumnWidths = 64,
        RowHeights = 128,
        All = Values | Formulas | NumberFormats | Borders | Formats | Comments | ColumnWidths | RowHeights,
        AllExceptBorders = All & ~Borders
    }
}
