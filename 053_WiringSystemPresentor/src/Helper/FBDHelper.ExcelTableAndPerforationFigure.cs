/*
 * Reads one worksheet of an Excel workbook through NPOI into a DataTable of strings, and builds a
 * small compound marker figure. The table takes its name from the sheet, its columns from the
 * header row, and one row of cell text from each later sheet row. When NPOI rejects the file as an
 * old Excel format, reading passes to the OLEDB variant with the same file and sheet arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System.Data.OleDb;
using ZenbeNex;
// using Lemonade.Relation; (no file declares this namespace)

namespace WiringSystem.Presentor.Helper
{
    public partial class FBDHelper
    {
        #region  Excel – DataTable 변환

        /// <summary>
        /// Returns null when the file does not exist, or when no header row is found among row
        /// indexes 0 to 999. A null or empty sheetName selects the first sheet.
        /// </summary>
        public static DataTable GetDataTableInExcelByFilename(string fileName, string sheetName = null)
        {
            if (!File.Exists(fileName))
                return null;
            try
            {
                IWorkbook hssWorkbook = null;
                hssWorkbook = WorkbookFactory.Create(new FileStream(fileName, FileMode.Open, FileAccess.Read));

                ISheet sheet;
                if (!string.IsNullOrEmpty(sheetName))
                    sheet = hssWorkbook.GetSheet(sheetName);
                else
                    sheet = hssWorkbook.GetSheetAt(0);

                DataTable table = new DataTable(sheet.SheetName);

                // The header is the first existing row: row 0 is tried first, then rows 1 to 999
                // in turn, and the search stops at the first row found.
                IRow headerRow = sheet.GetRow(0);
                if (headerRow == null)
                {
                    for (int i0 = 1; i0 < 1000; i0++)
                    {
                        headerRow = sheet.GetRow(i0);
                        if (headerRow != null)
                            break;
                    }
                }

                if (headerRow == null)
                    return null;

                // 열 생성
                foreach (ICell columns in headerRow)
                {
                    DataColumn dataColumn = new DataColumn();

                    // Repeated header text gets the column index appended. For example, headers
                    // "Name" at columns 0 and 3 give column names "Name" and "Name|3", and both
                    // keep the caption "Name".
                    if (table.Columns.Contains(columns.ToString()))
                        dataColumn.ColumnName = columns.ToString() + "|" + columns.ColumnIndex.ToString();
                    else
                        dataColumn.ColumnName = columns.ToString();

                    dataColumn.Caption = columns.ToString();
                    table.Columns.Add(dataColumn);
                }


                int nRow = 0;
                // Rows & Cells
                foreach (IRow row in sheet)
                {
                    // The first row the sheet yields is treated as the header and skipped, so data
                    // starts with the next row.
                    if (nRow++ == 0)
                        continue;

                    DataRow dataRow = table.NewRow();
                    // Every data row is sized to the column count, and each value is read from
                    // the column of the matching header cell. Other cells are dropped, and
                    // missing or blank cells become empty strings, so ItemArray always matches
                    // the column count.
                    string[] values = new string[table.Columns.Count];

                    int i = 0;
                    foreach (ICell headerCell in headerRow)
                    {
                        // Cells are looked up by the header cell's column index, not by position
                        // in the data row, so a data row with gaps still lines up with its
                        // columns.
                        var cell = row.GetCell(headerCell.ColumnIndex, MissingCellPolicy.RETURN_NULL_AND_BLANK);
                        if (cell != null)
                            values[i] = cell.ToString();
                        else
                            values[i] = string.Empty;
                        i++;
                    }
                    dataRow.ItemArray = values;

                    table.Rows.Add(dataRow);
                }


                return table;
            }
            catch (NPOI.HSSF.OldExcelFormatException)
            {
                // Only the old-format exception is caught here; any other failure goes to the
                // caller.
                return GetDataTableInExcelByFilename_OLEDB(fileName, sheetName);
            }
        }
        #endregion



        #region Composite Shape

        /// <summary>
        /// 테이프권취제어의 클립 임시 차폐부 구하기
        /// </summary>
        public static CompoundFigure GetCilpPerforationLocationFigure()
        {
            // Two green circles of radius 4 and 12, both centred on the origin, make up a
            // ring-shaped marker. The compound figure is set to the edit-mode category and tagged
            // as the clip perforation location.
            List<IFigure> figures = new List<IFigure>();

            CircleFigure circle1 = new CircleFigure(new PointD(0, 0), 4);
            circle1.StrokeColor = Color.Green;

            figures.Add(circle1);

            CircleFigure circle2 = new CircleFigure(new PointD(0, 0), 12);
            circle2.StrokeColor = Color.Green;
            figures.Add(circle2);

            CompoundFigure compoundFigure = new CompoundFigure(figures);
            compoundFigure.Category = HarnessFigureCategory.EditModeShowFigure;
            compoundFigure.Tag = HarnessTags.ClipPerforationLocation;

            // Bounds are set only after both circles have been added, once the figure's contents
            // are final.
            compoundFigure.SetBoundBoxes();

            return compoundFigure;
        }
        #endregion
    }
}
