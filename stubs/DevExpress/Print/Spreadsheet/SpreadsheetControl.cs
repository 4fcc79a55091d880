// Stand-in for DevExpress.XtraSpreadsheet (not the real library): SpreadsheetControl, a control that shows
// its workbook's sheets as tabs of read-only grids and saves or exports the workbook (xlsx through NPOI,
// PDF through PDFsharp, HTML through System.Web's HtmlTextWriter), written from the calls this project makes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Spreadsheet;
using NPOI.SS.UserModel;
using IWorkbook = DevExpress.Spreadsheet.IWorkbook;
using NPOI.SS.Util;

namespace DevExpress.XtraSpreadsheet
{
    public partial class SpreadsheetControl : UserControl
    {
        private readonly TabControl tabs = new TabControl();
        private readonly SpreadsheetWorkbook workbook = new SpreadsheetWorkbook();
        private readonly List<Keys> removedShortcuts = new List<Keys>();
        private int updateLevel;
        private bool showPending;

        public SpreadsheetControl()
        {
            tabs.Dock = DockStyle.Fill;
            tabs.Alignment = TabAlignment.Bottom;
            Controls.Add(tabs);
            workbook.Changed += (sender, e) => ShowWorkbookLater();
        }

        public IWorkbook Document
        {
            get { return workbook; }
        }

        public bool LoadDocument(string fileName)
        {
            bool loaded = workbook.LoadDocument(fileName);
            ShowWorkbook();
            return loaded;
        }

        public void SaveDocument(string fileName, DocumentFormat format)
        {
            // The format argument only decides whether Xls is refused; any other format, such as
            // Csv, is still written as the NPOI workbook (xlsx for a new workbook), whereas
            // DevExpress writes the file in the format it is given.
            workbook.SaveDocument(fileName, format);
        }

        public void BeginUpdate()
        {
            updateLevel++;
            workbook.BeginUpdate();
        }

        public void EndUpdate()
        {
            workbook.EndUpdate();
            if (updateLevel > 0) updateLevel--;
            if (updateLevel == 0) ShowWorkbook();
        }

        /// <summary>Stops the control from handling a key combination.</summary>
        public void RemoveShortcutKey(Keys key, Keys modifier)
        {
            removedShortcuts.Add(key | modifier);
        }

        public override void Refresh()
        {
            ShowWorkbook();
            base.Refresh();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (removedShortcuts.Contains(keyData)) return false;
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ShowWorkbook();
        }

        /// <summary>Writes every sheet as a table of cell texts into a PDF, one or more pages per sheet.</summary>
        public void ExportToPdf(string fileName)
        {
            // Only cell texts reach the PDF, as plain tables per sheet, with no fonts, fills,
            // borders or pictures, whereas DevExpress exports the sheets with their formatting.
            var pages = new List<string[][]>();
            var titles = new List<string>();
            foreach (Worksheet sheet in workbook.Worksheets)
            {
                pages.Add(SheetTexts(sheet.Sheet));
                titles.Add(sheet.Name);
            }
            using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                DevExpress.XtraPrinting.Native.PdfTableWriter.Write(stream, titles, pages);
            }
        }

        /// <summary>Writes one sheet as an HTML table, merged cells spanning rows and columns.</summary>
        public void ExportToHtml(string fileName, int sheetIndex)
        {
            // Only texts and merged spans are written, with no cell styles, whereas DevExpress
            // exports the sheet with its formatting.
            ISheet sheet = workbook.Book.GetSheetAt(sheetIndex);
            var regions = new List<CellRangeAddress>();
            for (int i = 0; i < sheet.NumMergedRegions; i++) regions.Add(sheet.GetMergedRegion(i));
            DevExpress.XtraPrinting.Native.HtmlTableWriter.Write(fileName, sheet.SheetName, SheetTexts(sheet), (row, column) =>
            {
                foreach (CellRangeAddress region in regions)
                {
                    if (!region.IsInRange(row, column)) continue;
                    if (region.FirstRow != row || region.FirstColumn != column) return Tuple.Create(0, 0);
                    return Tuple.Create(region.LastRow - region.FirstRow + 1, region.LastColumn - region.FirstColumn + 1);
                }
                return Tuple.Create(1, 1);
            });
        }

        /// <summary>Display texts of a sheet's used cells, row by row.</summary>
        private static string[][] SheetTexts(ISheet sheet)
        {
            var formatter = new DataFormatter();
            int columns = 0;
            for (int r = 0; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row != null) columns = Math.Max(columns, row.LastCellNum);
            }
            int rowCount = sheet.PhysicalNumberOfRows == 0 ? 0 : sheet.LastRowNum + 1;
            var texts = new string[rowCount][];
            for (int r = 0; r < rowCount; r++)
            {
                texts[r] = new string[columns];
                IRow row = sheet.GetRow(r);
                for (int c = 0; c < columns; c++)
                {
                    ICell cell = row == null ? null : row.GetCell(c);
                    texts[r][c] = cell == null ? string.Empty : FormatCell(formatter, cell);
                }
            }
            return texts;
        }

        private static string FormatCell(DataFormatter formatter, ICell cell)
        {
            try
            {
                return formatter.FormatCellValue(cell);
            }
            catch (Exception)
            {
                return cell.ToString();
            }
        }

        /// <summary>Shows workbook changes once the current batch of edits is done (shown anyway when the handle is created).</summary>
        private void ShowWorkbookLater()
        {
            if (updateLevel > 0 || showPending || !IsHandleCreated) return;
            showPending = true;
            BeginInvoke((MethodInvoker)(() =>
            {
                showPending = false;
                ShowWorkbook();
            }));
        }

        /// <summary>Rebuilds one tab per sheet, each a grid of the sheet's cell texts.</summary>
        private void ShowWorkbook()
        {
            if (updateLevel > 0) return;
            NPOI.SS.UserModel.IWorkbook book = workbook.Book;
            int selected = tabs.SelectedIndex;
            tabs.SuspendLayout();
            foreach (TabPage page in tabs.TabPages) page.Dispose();
            tabs.TabPages.Clear();
            for (int s = 0; s < book.NumberOfSheets; s++)
            {
                ISheet sheet = book.GetSheetAt(s);
                var page = new TabPage(sheet.SheetName);
                page.Controls.Add(CreateGrid(sheet));
                tabs.TabPages.Add(page);
            }
            if (tabs.TabPages.Count > 0) tabs.SelectedIndex = Math.Max(0, Math.Min(selected < 0 ? book.ActiveSheetIndex : selected, tabs.TabPages.Count - 1));
            tabs.ResumeLayout();
        }

        private static DataGridView CreateGrid(ISheet sheet)
        {
            string[][] texts = SheetTexts(sheet);
            int columns = texts.Length == 0 ? 0 : texts[0].Length;
            // The grid is read-only and shows display texts alone, without the cell formatting,
            // merges or pictures, whereas the DevExpress control draws formatted cells and lets
            // the user edit them.
            var grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersWidth = 50,
                BackgroundColor = SystemColors.Window,
                GridColor = sheet.DisplayGridlines ? SystemColors.ControlLight : SystemColors.Window
            };
            for (int c = 0; c < columns; c++)
            {
                var column = new DataGridViewTextBoxColumn
                {
                    HeaderText = CellReference.ConvertNumToColString(c),
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                    Width = Math.Max(20, sheet.GetColumnWidth(c) * 7 / 256)
                };
                grid.Columns.Add(column);
            }
            foreach (string[] row in texts)
            {
                int index = grid.Rows.Add(row);
                grid.Rows[index].HeaderCell.Value = (index + 1).ToString();
            }
            return grid;
        }
    }
}
