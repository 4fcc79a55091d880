/*
 * Handles the cost-rate panel's editable grids and their Excel import and export. Right-click
 * handlers on three fixed grids build a context menu whose items add a new row or delete the
 * focused one, and a set of row-indicator handlers number each grid's rows from 1. Processing-cost
 * data lives as one dynamically built tab page per DataTable: CreateProcessingCostTabPages builds
 * the pages from a name-to-table map, GetProcessingCostDataTableMap reads the same shape back, and
 * SaveProcessingCostToExcel writes it to one worksheet per tab through Excel automation.
 * Single-grid save and upload go through a file dialog, a DevExpress wait form and the shared
 * helper routines.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Data.Mask;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Paint;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Layout;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;
// using WiringSystem.Presentor.Gui.UserControls; (no file declares this namespace)
using WiringSystem.Presentor.Helper;
using DevExpress.XtraGrid.Columns;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

#endregion

namespace WiringSystem.Presentor.Gui.Cost_UI
{
    public partial class CostRateSettingPanel : UserControl
    {
        /// <summary>
        /// Builds a fresh context menu on each right click. "Add Row" is always offered, while
        /// "Delete Row" is added only when the focused view has a focused row. Other mouse buttons
        /// do nothing.
        /// </summary>
        private void gridControlTwistSldManagement_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ContextMenu menu = new ContextMenu();

                MenuItem menuItem1 = new MenuItem();
                menuItem1.Text = "Add Row";
                menuItem1.Click += new EventHandler(TwistSldManagementMItem1_Click);
                menu.MenuItems.Add(menuItem1);

                ColumnView activeView = (ColumnView)gridControlTwistSldManagement.FocusedView;
                if (activeView.GetFocusedRow() != null)
                {
                    MenuItem menuItem2 = new MenuItem();
                    menuItem2.Text = "Delete Row";
                    menuItem2.Click += new EventHandler(TwistSldManagementMItem2_Click);
                    menu.MenuItems.Add(menuItem2);
                }


                // The new menu is shown at the click point.
                menu.Show(gridControlTwistSldManagement, e.Location);
            }
        }
        /// <summary>
        /// Deletes the focused row of gridViewTwistSldManagement through the view, so the change
        /// reaches the bound data source. The null check repeats the menu's guard, so a click with
        /// no focused row leaves the data unchanged.
        /// </summary>
        private void TwistSldManagementMItem2_Click(object sender, EventArgs e)
        {
            ColumnView columnView = (ColumnView)gridControlTwistSldManagement.FocusedView;
            object selectedObject = columnView.GetFocusedRow();

            if (selectedObject == null) return;

            var rowHandle = columnView.FocusedRowHandle;

            gridViewTwistSldManagement.DeleteRow(rowHandle);
        }
        /// <summary>
        /// AddNewRow starts a new row in the view and focuses it for editing; RefreshData then
        /// redraws the grid from its source.
        /// </summary>
        private void TwistSldManagementMItem1_Click(object sender, EventArgs e)
        {
            gridViewTwistSldManagement.AddNewRow();
            gridViewTwistSldManagement.RefreshData();
        }
        /// <summary>
        /// Same menu pattern as the TwistSldManagement grid, wired to the EtcCostManagementRate
        /// handlers; the delete item is added only when a row is focused.
        /// </summary>
        private void gridControlEtcCostManagementRate_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ContextMenu menu = new ContextMenu();

                MenuItem menuItem1 = new MenuItem();
                menuItem1.Text = "Add Row";
                menuItem1.Click += new EventHandler(EtcCostManagementRateMItem1_Click);
                menu.MenuItems.Add(menuItem1);

                ColumnView activeView = (ColumnView)gridControlEtcCostManagementRate.FocusedView;
                if (activeView.GetFocusedRow() != null)
                {
                    MenuItem menuItem2 = new MenuItem();
                    menuItem2.Text = "Delete Row";
                    menuItem2.Click += new EventHandler(EtcCostManagementRateMItem2_Click);
                    menu.MenuItems.Add(menuItem2);
                }


                menu.Show(gridControlEtcCostManagementRate, e.Location);
            }
        }
        /// <summary>
        /// Deletes the focused row of gridViewEtcCostManagementRate, or does nothing when no row is
        /// focused.
        /// </summary>
        private void EtcCostManagementRateMItem2_Click(object sender, EventArgs e)
        {
            ColumnView columnView = (ColumnView)gridControlEtcCostManagementRate.FocusedView;
            object selectedObject = columnView.GetFocusedRow();

            if (selectedObject == null) return;

            var rowHandle = columnView.FocusedRowHandle;

            gridViewEtcCostManagementRate.DeleteRow(rowHandle);
        }
        /// <summary>
        /// Starts a new row in gridViewEtcCostManagementRate and redraws the grid.
        /// </summary>
        private void EtcCostManagementRateMItem1_Click(object sender, EventArgs e)
        {
            gridViewEtcCostManagementRate.AddNewRow();
            gridViewEtcCostManagementRate.RefreshData();
        }
        /// <summary>
        /// Same menu pattern again, wired to the WireCost handlers; the delete item needs a focused
        /// row.
        /// </summary>
        private void gridControlWireCost_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ContextMenu menu = new ContextMenu();

                MenuItem menuItem1 = new MenuItem();
                menuItem1.Text = "Add Row";
                menuItem1.Click += new EventHandler(WireCostMItem1_Click);
                menu.MenuItems.Add(menuItem1);

                ColumnView activeView = (ColumnView)gridControlWireCost.FocusedView;
                if (activeView.GetFocusedRow() != null)
                {
                    MenuItem menuItem2 = new MenuItem();
                    menuItem2.Text = "Delete Row";
                    menuItem2.Click += new EventHandler(WireCostMItem2_Click);
                    menu.MenuItems.Add(menuItem2);
                }


                menu.Show(gridControlWireCost, e.Location);
            }
        }
        /// <summary>
        /// Deletes the focused row of gridViewWireCost, or does nothing when no row is focused.
        /// </summary>
        private void WireCostMItem2_Click(object sender, EventArgs e)
        {
            ColumnView columnView = (ColumnView)gridControlWireCost.FocusedView;
            object selectedObject = columnView.GetFocusedRow();

            if (selectedObject == null) return;

            var rowHandle = columnView.FocusedRowHandle;

            gridViewWireCost.DeleteRow(rowHandle);
        }
        /// <summary>
        /// Starts a new row in gridViewWireCost and redraws the grid.
        /// </summary>
        private void WireCostMItem1_Click(object sender, EventArgs e)
        {
            gridViewWireCost.AddNewRow();
            gridViewWireCost.RefreshData();
        }

        #region Method

        /// <summary>
        /// Rebuilds the processing-cost tab control from scratch: every existing page is removed,
        /// then each map entry becomes a new page titled with its key and holding a docked grid
        /// bound to its table. Pages are added in the dictionary's enumeration order, and an empty
        /// map leaves the control with no pages.
        /// </summary>
        private void CreateProcessingCostTabPages(Dictionary<string, DataTable> dataTableMap)
        {
            // Pages are first copied into a list because removing them while enumerating TabPages
            // would change the collection under the loop.
            List<XtraTabPage> pageList = new List<XtraTabPage>();

            foreach (var tabPage in xtraTabControlProcessingCost.TabPages)
            {
                var page = tabPage as XtraTabPage;
                pageList.Add(page);
            }

            foreach (var page in pageList)
            {
                xtraTabControlProcessingCost.TabPages.Remove(page);
            }

            foreach (var dataMap in dataTableMap)
            {
                XtraTabPage xtraTabPage = new XtraTabPage();
                xtraTabPage.Text =dataMap.Key.ToString();

                GridControl gridControl = new GridControl();
                gridControl.Dock = DockStyle.Fill;

                xtraTabPage.Controls.Add(gridControl);

                GridView gridView = new GridView();
                // Widens the row indicator to 50 pixels so the row numbers drawn by
                // gridView_CustomDrawRowIndicator fit.
                gridView.IndicatorWidth = 50;
                gridView.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
                gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
                gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
                // Cell selection with multi-select lets the user pick rectangular cell ranges, and
                // with column headers off, clipboard copies carry values only.
                gridView.OptionsSelection.MultiSelect = true;
                gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
                gridView.OptionsView.ColumnAutoWidth = false;
                gridView.OptionsView.ShowGroupPanel = false;
                // This one shared handler serves every generated view, since it takes the view
                // from sender.
                gridView.CustomDrawRowIndicator += gridView_CustomDrawRowIndicator;

                // The view is registered with the control and made its main view before binding,
                // so the data is shown through these configured options.
                gridControl.ViewCollection.Add(gridView);
                gridControl.MainView = gridView;

                xtraTabControlProcessingCost.TabPages.Add(xtraTabPage);

                // The table is bound after the page is in the tab control, and BestFitColumns runs
                // after binding so column widths are measured from the loaded cell values.
                gridControl.DataSource = dataMap.Value;

                gridView.BestFitColumns();
            }

        }
        /// <summary>
        /// Replaces the indicator text with a 1-based row number: handle 0 shows "1", handle 9
        /// shows "10". Handles the view reports as invalid keep their default text.
        /// </summary>
        private void gridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            if (view.IsValidRowHandle(e.RowHandle))
            {
                int rowNumber = e.RowHandle + 1;
                e.Info.DisplayText = rowNumber.ToString();
            }
        }
        /// <summary>
        /// Reads back what CreateProcessingCostTabPages built: each page caption maps to the first
        /// DataTable bound to a GridControl among the page's direct child controls. The returned
        /// tables are the bound instances, so edits made in the grids are in them. Dictionary.Add
        /// throws ArgumentException if two pages share a caption.
        /// </summary>
        private Dictionary<string, DataTable> GetProcessingCostDataTableMap(XtraTabControl xtraTabControlProcessingCost)
        {
            Dictionary<string, DataTable> dataTableMap = new Dictionary<string, DataTable>();
            foreach (var tabPage in xtraTabControlProcessingCost.TabPages)
            {
                XtraTabPage page = tabPage as XtraTabPage;

                if (page == null)
                    continue;

                // A page with no DataTable-bound grid still gets an entry, paired with this empty
                // table.
                DataTable dataTable = new DataTable(); 

                foreach (var control in page.Controls)
                {
                    GridControl gridControl = control as GridControl;

                    if (gridControl == null)
                        continue;

                     DataTable find = gridControl.DataSource as DataTable;
                     if (find == null)
                         continue;

                     dataTable = find;
                     break;
                }

                dataTableMap.Add(page.Text, dataTable);
            }

            return dataTableMap;
        }

        

        #endregion


        #region 공임

        /// <summary>
        /// Each named handler below does the same 1-based numbering for its own view, e.g. handle 2
        /// shows "3"; the handle is checked against that named view rather than against sender.
        /// </summary>
        private void gridViewWageRate_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (gridViewWageRate.IsValidRowHandle(e.RowHandle))
            {
                int rowNumber = e.RowHandle + 1;
                e.Info.DisplayText = rowNumber.ToString();
            }
        }

        private void gridViewRates_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (gridViewRates.IsValidRowHandle(e.RowHandle))
            {
                int rowNumber = e.RowHandle + 1;
                e.Info.DisplayText = rowNumber.ToString();
            }
        }
        private void gridViewLdcRate_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (gridViewLdcRate.IsValidRowHandle(e.RowHandle))
            {
                int rowNumber = e.RowHandle + 1;
                e.Info.DisplayText = rowNumber.ToString();
            }
        }
        private void gridViewTriffRate_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (gridViewTariffRate.IsValidRowHandle(e.RowHandle))
            {
                int rowNumber = e.RowHandle + 1;
                e.Info.DisplayText = rowNumber.ToString();
            }
        }
        private void gridViewLossRate_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (gridViewLossRate.IsValidRowHandle(e.RowHandle))
            {
                int rowNumber = e.RowHandle + 1;
                e.Info.DisplayText = rowNumber.ToString();
            }
        }
        private void gridViewTwistSldManagement_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (gridViewTwistSldManagement.IsValidRowHandle(e.RowHandle))
            {
                int rowNumber = e.RowHandle + 1;
                e.Info.DisplayText = rowNumber.ToString();
            }
        }
        private void gridViewScrapRate_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (gridViewScrapRate.IsValidRowHandle(e.RowHandle))
            {
                int rowNumber = e.RowHandle + 1;
                e.Info.DisplayText = rowNumber.ToString();
            }
        }
        private void gridViewEtcCostManagementRate_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (gridViewEtcCostManagementRate.IsValidRowHandle(e.RowHandle))
            {
                int rowNumber = e.RowHandle + 1;
                e.Info.DisplayText = rowNumber.ToString();
            }
        }

        private void gridViewWireCost_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (gridViewWireCost.IsValidRowHandle(e.RowHandle))
            {
                int rowNumber = e.RowHandle + 1;
                e.Info.DisplayText = rowNumber.ToString();
            }
        }
        /// <summary>
        /// Removes every column from the view so that binding a table with a different schema keeps
        /// no columns from the previous one. Columns are copied to a list first because the
        /// collection cannot be modified while it is being enumerated.
        /// </summary>
        private void ResetGridViewColumn(GridView gridView)
        {
            List<GridColumn> gridColumnList = new List<GridColumn>();
            foreach (var column in gridView.Columns)
            {
                GridColumn gridColumn = column as GridColumn;
                gridColumnList.Add(gridColumn);
            }

            foreach (var column in gridColumnList)
            {
                gridView.Columns.Remove(column);
            }
            
        }
        /// <summary>
        /// Reads a single table from the Excel file through FindHelper, passing null as its second
        /// argument. Any exception propagates to the caller, where the upload handler catches it.
        /// </summary>
        private DataTable GetDataTableInExcel(string fileName)
        {
            return FindHelper.GetDataTableInExcelByFilename(fileName, null);
        }
        /// <summary>
        /// Exports the grid to the path picked in the save dialog, with fileName as the suggested
        /// name; cancelling writes nothing and shows no message.
        /// </summary>
        private void SaveToExcel(GridControl gridControl , string fileName)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Excel files (*.xls;*.xlsx)|*.xls;*.xlsx";
            dialog.FileName = fileName;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                gridControl.ExportToXlsx(dialog.FileName);

                new MessBox("Excel File Save Complete.").ShowDialog();
            }
        }
        /// <summary>
        /// Reads every sheet of the workbook through FindHelper into a name-to-table map, the same
        /// shape CreateProcessingCostTabPages takes.
        /// </summary>
        private Dictionary<string, DataTable> GetProcessingCostDataTableInExcel(string fileName)
        {
            return FindHelper.GetDataTableMapInExcelAllSheetsByFilename(fileName);
        }
        /// <summary>
        /// Writes each processing-cost tab to its own worksheet: the tab caption becomes the sheet
        /// name, row 1 holds the column headers and data starts at row 2, every written cell with a
        /// continuous border. Cells are written one at a time through COM interop while a wait form
        /// is shown.
        /// </summary>
        private void SaveProcessingCostToExcel(XtraTabControl xtraTabControlProcessingCost, string fileName)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Excel files (*.xlsx)|*.xlsx";
            dialog.FileName = fileName;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Any wait form already open is closed first, so only one is shown when ShowForm
                // runs.
                if (SplashScreenManager.Default != null)
                    SplashScreenManager.CloseForm();

                SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
                SplashScreenManager.Default.SetWaitFormDescription("Export to Excel(가공비)..");


                Excel.Application excelApp = null;
                try
                {
                Dictionary<string, DataTable> dataTableMap = GetProcessingCostDataTableMap(xtraTabControlProcessingCost);

                //Excel 초기화
                excelApp = new Excel.Application();

                Excel.Workbook excelWorkBook = excelApp.Workbooks.Add(Type.Missing);

                // Appends sheets after the last one until there are at least as many sheets as
                // tabs; sheets beyond the tab count stay in the workbook and are not renamed here.
                while (excelWorkBook.Worksheets.Count < dataTableMap.Count)
                {
                    excelWorkBook.Sheets.Add(Type.Missing
                                     , excelWorkBook.Worksheets[excelWorkBook.Worksheets.Count]
                                     , Type.Missing, Type.Missing);
                }

                // Excel worksheet collections are 1-based, so the index is incremented before
                // first use and the first tab goes to Worksheets[1].
                int worksheetIndex = 0;
                foreach (var dataMap in dataTableMap)
                {
                    worksheetIndex = worksheetIndex + 1;

                    Excel.Worksheet excelWorksheet = excelWorkBook.Worksheets[worksheetIndex] as Excel.Worksheet;
                    // Excel refuses sheet names longer than 31 characters or containing characters
                    // such as / or ?, so a tab caption like that makes this assignment throw.
                    excelWorksheet.Name = dataMap.Key;

                    DataTable dataTable = dataMap.Value;
                    int columnIndex = 0;
                    foreach (var column in dataTable.Columns)
                    {
                        DataColumn dataColumn = column as DataColumn;
                        columnIndex = columnIndex + 1;
                        excelWorksheet.Cells[1, columnIndex] = dataColumn.ToString();

                        excelWorksheet.Cells[1, columnIndex].Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                    }

                    // Data is written column by column; DataTable row r (counted from 1) lands on
                    // Excel row r+1 under its header. Example: a table with 2 columns and 3 rows
                    // fills A1:B1 with headers and A2:B4 with values.
                    columnIndex = 0;
                    foreach (var column in dataTable.Columns)
                    {
                        DataColumn dataColumn = column as DataColumn;

                        columnIndex = columnIndex + 1;
                        int rowIndex = 0;
                        foreach (var row in dataTable.Rows)
                        {
                            DataRow dataRow = row as DataRow;

                            rowIndex = rowIndex + 1;
                            excelWorksheet.Cells[rowIndex + 1, columnIndex] = dataRow[dataColumn];

                            excelWorksheet.Cells[rowIndex + 1, columnIndex].Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                        }
                    }


                    // Only columns A through N, the first 14, are auto-fitted.
                    excelWorksheet.Columns["A:N"].AutoFit();

                }

                excelWorkBook.SaveAs(dialog.FileName, Excel.XlFileFormat.xlOpenXMLWorkbook);
                // The workbook has already been saved under the chosen name, so closing with
                // SaveChanges true writes to that same file.
                excelWorkBook.Close(true);
                }
                finally
                {
                    // Quit and the splash close run whether or not a step above throws.
                    if (excelApp != null)
                    {
                        // Alerts are turned off so Quit does not stop on a save prompt.
                        excelApp.DisplayAlerts = false;
                        excelApp.Quit();
                    }

                    // The wait form closes even on failure; an exception still propagates
                    // afterwards, so the completion message below appears only after a successful
                    // save.
                    SplashScreenManager.CloseForm();
                }

                new MessBox("Excel File Save Complete.").ShowDialog();
            }
        }

        #endregion

        #region Excel Upload
        /// <summary>
        /// Replaces the wage-rate grid's data with the table read from a chosen Excel file: confirm
        /// in a YesNoBox, pick the file, show a wait form, read the table, then rebind. Answering
        /// No, cancelling the file dialog or a read failure each leave the grid as it was.
        /// </summary>
        private void excelUploadToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            YesNoBox yesNoBox = new YesNoBox("임율 Upload", "임율 Excel파일을 Upload하시겠습니까?"
                                                                   + "\r" + "이전 데이타는 사라집니다.", false);
            if (yesNoBox.ShowDialog() == DialogResult.No)
            {
                return;
            }
            string fileName = "";
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "Excel files (*.xls;*.xlsx)|*.xls;*.xlsx";

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                fileName = fileDialog.FileName;
            }


            // A cancelled dialog leaves fileName empty, which ends the handler here before any
            // wait form is shown.
            if (string.IsNullOrEmpty(fileName))
                return;


            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("Excel Upload..");

            DataTable upLoadTable = new DataTable();
            // Any exception from reading the file closes the wait form, shows an error box and
            // returns before the grid is touched.
            try
            {
                upLoadTable = GetDataTableInExcel(fileName);
            }
            catch
            {
                if (SplashScreenManager.Default != null)
                    SplashScreenManager.CloseForm();
                new MessBox("Excel File Error!").ShowDialog();
                return;
            }

            // Unbinding and clearing the columns first lets the new table's schema define the
            // columns instead of mixing with the previous table's; with no columns left, the view
            // creates them from the new source.
            gridControlWageRate.DataSource = null;
            ResetGridViewColumn(gridViewWageRate);
            gridControlWageRate.DataSource = upLoadTable;
            gridViewWageRate.RefreshData();

            SplashScreenManager.CloseForm();
        }


        #endregion

    }
}
