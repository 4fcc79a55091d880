// Written from its callers because no file of the tree held it (ProjectSystem.Util.ExcelUtil is a
// relative in another assembly that reads through OLE DB). Its callers in this assembly open a
// workbook chosen in a dialog, read every sheet into an ExcelTable (row 0 gives the field names,
// the rows after it are the records), and save several grids as one workbook, one sheet per grid.
// Workbooks are read and written with NPOI.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace WiringSystem.Presentor.Tool
{
    public class ExcelUtil
    {
        /// <summary>
        /// Path of the last workbook read by GetExcelTables.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Shows an open dialog for .xls and .xlsx files. Returns the full path on OK and
        /// string.Empty on cancel, never null.
        /// </summary>
        public string ShowOpenExcelDialog(string title)
        {
            using (OpenFileDialog openfile = new OpenFileDialog())
            {
                openfile.Filter = "Excel|*.xls;*.xlsx|Excel(*.xls)|*.xls|Excel(*.xlsx)|*.xlsx";
                openfile.Title = title;

                if (openfile.ShowDialog() == DialogResult.OK)
                    return openfile.FileName;
            }
            return string.Empty;
        }

        /// <summary>
        /// Lets the user pick a workbook, then reads it as GetExcelTables(path) does; null when
        /// the dialog is cancelled.
        /// </summary>
        public ExcelTable[] GetExcelTables()
        {
            return GetExcelTables(ShowOpenExcelDialog("Open Excel file"));
        }

        /// <summary>
        /// Reads every sheet of the workbook into one table each, in sheet order. Row 0 gives the
        /// field names; every later row, blank ones included, is a record of the same width (the
        /// widest row of the sheet). Returns null for a null or empty path, or when the file can't
        /// be read (after telling the user why).
        /// </summary>
        public ExcelTable[] GetExcelTables(string xlspath)
        {
            if (string.IsNullOrEmpty(xlspath)) return null;

            IWorkbook workbook;
            try
            {
                using (FileStream stream = new FileStream(xlspath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    workbook = WorkbookFactory.Create(stream);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Excel", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            FileName = xlspath;
            DataFormatter formatter = new DataFormatter();
            IFormulaEvaluator evaluator = workbook.GetCreationHelper().CreateFormulaEvaluator();

            ExcelTable[] excelTables = new ExcelTable[workbook.NumberOfSheets];
            for (int i = 0; i < workbook.NumberOfSheets; i++)
            {
                ISheet sheet = workbook.GetSheetAt(i);

                int fieldCount = 0;
                for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
                {
                    IRow row = sheet.GetRow(r);
                    if (row != null && row.LastCellNum > fieldCount) fieldCount = row.LastCellNum;
                }

                ExcelTable newTable = new ExcelTable(sheet.SheetName, fieldCount);
                newTable.ParentFileName = xlspath;

                for (int r = 0; r <= sheet.LastRowNum; r++)
                {
                    IRow row = sheet.GetRow(r);
                    string[] record = new string[fieldCount];
                    for (int j = 0; j < fieldCount; j++)
                    {
                        ICell cell = row == null ? null : row.GetCell(j);
                        record[j] = cell == null ? string.Empty : formatter.FormatCellValue(cell, evaluator);
                    }

                    if (r == 0)
                    {
                        for (int j = 0; j < fieldCount; j++) newTable.SetFieldName(record[j], j);
                    }
                    else
                    {
                        newTable.AddRecord(record);
                    }
                }

                excelTables[i] = newTable;
            }

            return excelTables;
        }

        /// <summary>
        /// Saves the grids into one workbook, one sheet per grid. sheetNames is keyed by the index
        /// of the grid in grids; a grid without a name gets "Sheet N". Each sheet holds the visible
        /// columns' captions in its first row and the displayed cell texts below. The format
        /// follows the extension (.xls, otherwise .xlsx).
        /// </summary>
        public static void MultipleSheetsExportToExcel(string fileName, Dictionary<int, string> sheetNames, List<GridControl> grids)
        {
            if (string.IsNullOrEmpty(fileName) || grids == null) return;

            IWorkbook workbook;
            if (string.Equals(Path.GetExtension(fileName), ".xls", StringComparison.OrdinalIgnoreCase))
                workbook = new HSSFWorkbook();
            else
                workbook = new XSSFWorkbook();

            HashSet<string> usedNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < grids.Count; i++)
            {
                string name;
                if (sheetNames == null || !sheetNames.TryGetValue(i, out name) || string.IsNullOrEmpty(name))
                    name = "Sheet " + (i + 1);

                string sheetName = UniqueSheetName(WorkbookUtil.CreateSafeSheetName(name), usedNames);
                ISheet sheet = workbook.CreateSheet(sheetName);

                ColumnView view = grids[i] == null ? null : grids[i].MainView as ColumnView;
                if (view == null) continue;

                List<GridColumn> columns = new List<GridColumn>();
                foreach (GridColumn column in view.VisibleColumns) columns.Add(column);

                IRow header = sheet.CreateRow(0);
                for (int c = 0; c < columns.Count; c++)
                {
                    string caption = columns[c].Caption;
                    header.CreateCell(c).SetCellValue(string.IsNullOrEmpty(caption) ? columns[c].FieldName : caption);
                }

                for (int r = 0; r < view.RowCount; r++)
                {
                    IRow row = sheet.CreateRow(r + 1);
                    for (int c = 0; c < columns.Count; c++)
                    {
                        row.CreateCell(c).SetCellValue(view.GetRowCellDisplayText(r, columns[c]) ?? string.Empty);
                    }
                }
            }

            if (workbook.NumberOfSheets == 0) workbook.CreateSheet("Sheet 1");

            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(stream);
            }
        }

        /// <summary>
        /// Sheet names must be unique (ignoring case) and at most 31 characters long.
        /// </summary>
        private static string UniqueSheetName(string name, HashSet<string> usedNames)
        {
            string candidate = name;
            for (int n = 2; usedNames.Contains(candidate); n++)
            {
                string suffix = " (" + n + ")";
                string stem = name.Length + suffix.Length > 31 ? name.Substring(0, 31 - suffix.Length) : name;
                candidate = stem + suffix;
            }
            usedNames.Add(candidate);
            return candidate;
        }
    }
}
