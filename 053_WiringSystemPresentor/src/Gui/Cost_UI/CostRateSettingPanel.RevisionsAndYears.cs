/*
 * Lets the user add and delete year or revision columns across the cost-rate grids, and manages
 * adding and deleting rows in several grids through right-click menus. Year handling covers the
 * WageRate, Rates, LdcRate and TariffRate grids. Revision removal covers the LossRate, ScrapRate,
 * TwistSldManagement and EtcCostManagementRate grids, plus rows of the wage table. Each column
 * change is made twice, once on the DevExpress view's Columns and once on the DataTable held in
 * the grid control's DataSource, so both must keep the same column names. Names to remove are
 * gathered from column FieldNames (skipping 항목 and 코드), picked in SelectYearForm and confirmed in
 * YesNoBox before anything is deleted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using WiringSystem.Model;
// using WiringSystem.Presentor.Domain; (no file declares this namespace)
// using WiringSystem.Presentor.Domain.Aggregate; (no file declares this namespace)
// using WiringSystem.Presentor.Domain.Service; (no file declares this namespace)
// using WiringSystem.Presentor.Loader; (no file declares this namespace)
// using WiringSystem.Presentor.Model; (no file declares this namespace)


namespace WiringSystem.Presentor.Gui.Cost_UI
{
    public partial class CostRateSettingPanel : UserControl
    {

        #region Remove Rev

        /// <summary>
        /// Remove rev.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        private void simpleButtonRemoveRev_Click(object sender, EventArgs e)
        {
            // Builds the distinct list of revision names offered to the user, in first-seen order.
            // For example, if LossRate has columns 항목, 코드, Rev1 and Rev2, and ScrapRate has Rev2
            // and Rev3, the list so far is Rev1, Rev2, Rev3, with the duplicate Rev2 kept once by
            // the Contains check.
            var yearList = new List<string>();
            foreach (var column in gridViewLossRate.Columns)
            {
                var gridColumn = column as GridColumn;

                // 항목 and 코드 are fixed key columns and are never offered. Every other FieldName is
                // treated as a revision name, whatever its text.
                if (gridColumn.FieldName == "항목" || gridColumn.FieldName == "코드")
                {

                }
                else if (!yearList.Contains(gridColumn.FieldName))
                {
                    yearList.Add(gridColumn.FieldName);
                }
            }


            // The same collection pass is repeated for the ScrapRate, TwistSldManagement and
            // EtcCostManagementRate views. Each adds only names not yet seen, so a revision
            // present in several grids appears once.
            foreach (var column in gridViewScrapRate.Columns)
            {
                var gridColumn = column as GridColumn;

                if (gridColumn.FieldName == "항목" || gridColumn.FieldName == "코드")
                {

                }
                else if (!yearList.Contains(gridColumn.FieldName))
                {
                    yearList.Add(gridColumn.FieldName);
                }
            }

            foreach (var column in gridViewTwistSldManagement.Columns)
            {
                var gridColumn = column as GridColumn;

                if (gridColumn.FieldName == "항목" || gridColumn.FieldName == "코드")
                {

                }
                else if (!yearList.Contains(gridColumn.FieldName))
                {
                    yearList.Add(gridColumn.FieldName);
                }
            }

            foreach (var column in gridViewEtcCostManagementRate.Columns)
            {
                var gridColumn = column as GridColumn;

                if (gridColumn.FieldName == "항목" || gridColumn.FieldName == "코드")
                {

                }
                else if (!yearList.Contains(gridColumn.FieldName))
                {
                    yearList.Add(gridColumn.FieldName);
                }
            }


            // The wage table adds revisions from its rows rather than its columns. Each row's 항목
            // cell value becomes a candidate, which is why this source is read from the DataTable
            // and not from the view's column list.
            var wageTable = gridControlWageRate.DataSource as DataTable;

            // When the wage grid's DataSource is not a DataTable, the `as` cast yields null and
            // the wage data adds no candidates.
            if (wageTable != null)
            {
                foreach (var row in wageTable.Rows)
                {
                    var dataRow = row as DataRow;

                    if (!yearList.Contains(dataRow["항목"].ToString()))
                    {
                        yearList.Add(dataRow["항목"].ToString());
                    }
                }
            }

            // An empty list means no grid holds a removable column or wage row, so only a message
            // is shown and nothing is changed.
            if (yearList.Count == 0)
            {
                new MessBox("차수정보가 없습니다.").ShowDialog();
            }
            else
            {
                // The picker is bound straight to the string list, so each grid row in the form is
                // one revision name.
                var selYear = new SelectYearForm();
                selYear.Text = "차수 선택";
                selYear.gridControl1.DataSource = yearList;

                if (selYear.ShowDialog() == DialogResult.OK)
                {
                    // With a List<string> source, the focused row object is the string itself. A
                    // null result means nothing was focused, and the method quits without asking
                    // for confirmation.
                    var selectYearText = selYear.gridView1.GetFocusedRow();

                    if (selectYearText == null)
                    {
                        return;

                    }
                    else
                    {
                        // Only an explicit No result stops the deletion. Any other result of the
                        // confirmation box goes on to remove the revision from every table.
                        var ybox = new YesNoBox(" Delete Rev.", "모든 Table에서 " + selectYearText + "가(이) 삭제됩니다.\r정말 진행하시겠습까?", false);

                        if (ybox.ShowDialog() == DialogResult.No)
                        {
                            return;
                        }
                        else
                        {
                            // Matching columns are collected first and removed in a second loop,
                            // so the view's Columns collection is not changed while it is being
                            // enumerated.
                            var columnList = new List<GridColumn>();

                            foreach (var column in gridViewLossRate.Columns)
                            {
                                var gridColumn = column as GridColumn;

                                if (gridColumn.FieldName == "항목" || gridColumn.FieldName == "코드")
                                {

                                }
                                else
                                {
                                    // The match is exact and case-sensitive on the string form of
                                    // the selected item. A revision that exists only as a wage row
                                    // matches no column here and leaves this grid unchanged.
                                    if (gridColumn.FieldName == selectYearText.ToString())
                                    {
                                        columnList.Add(gridColumn);
                                    }
                                }
                            }

                            foreach (var gridcolumn in columnList)
                            {
                                gridViewLossRate.Columns.Remove(gridcolumn);
                            }

                            // The view's column is removed before the DataTable column, and the
                            // data is refreshed in between. The grid then no longer shows a column
                            // bound to a field that is about to disappear.
                            gridViewLossRate.RefreshData();

                            // Datatable에서 지우기
                            var LossRateTable = gridControlLossRate.DataSource as DataTable;

                            // DataColumnCollection.Remove(string) throws ArgumentException when no
                            // column has that name. Every removed grid column therefore needs a
                            // DataTable column of the same FieldName. If DataSource is not a
                            // DataTable, only the view's column is dropped.
                            if (LossRateTable != null)
                            {
                                foreach (var selPosition in columnList)
                                {
                                    LossRateTable.Columns.Remove(selPosition.FieldName);
                                }
                            }


                            // Repeats the collect-then-remove sequence for the ScrapRate grid and
                            // its DataTable, using the same precondition on matching column names.
                            var columnList2 = new List<GridColumn>();

                            foreach (var column in gridViewScrapRate.Columns)
                            {
                                var gridColumn = column as GridColumn;

                                if (gridColumn.FieldName == "항목" || gridColumn.FieldName == "코드")
                                {

                                }
                                else
                                {
                                    if (gridColumn.FieldName == selectYearText.ToString())
                                    {
                                        columnList2.Add(gridColumn);
                                    }
                                }
                            }

                            foreach (var gridcolumn in columnList2)
                            {
                                gridViewScrapRate.Columns.Remove(gridcolumn);
                            }

                            gridViewScrapRate.RefreshData();

                            // Datatable에서 지우기
                            var scrapezTable = gridControlScrapRate.DataSource as DataTable;

                            if (scrapezTable != null)
                            {
                                foreach (var selPosition in columnList2)
                                {
                                    scrapezTable.Columns.Remove(selPosition.FieldName);
                                }
                            }



                            // Same sequence for the TwistSldManagement grid and its table.
                            var columnList3 = new List<GridColumn>();

                            foreach (var column in gridViewTwistSldManagement.Columns)
                            {
                                var gridColumn = column as GridColumn;

                                if (gridColumn.FieldName == "항목" || gridColumn.FieldName == "코드")
                                {

                                }
                                else
                                {
                                    if (gridColumn.FieldName == selectYearText.ToString())
                                    {
                                        columnList3.Add(gridColumn);
                                    }
                                }
                            }

                            foreach (var gridcolumn in columnList3)
                            {
                                gridViewTwistSldManagement.Columns.Remove(gridcolumn);
                            }

                            gridViewTwistSldManagement.RefreshData();

                            // Datatable에서 지우기
                            var twistTable = gridControlTwistSldManagement.DataSource as DataTable;

                            if (twistTable != null)
                            {
                                foreach (var selPosition in columnList3)
                                {
                                    twistTable.Columns.Remove(selPosition.FieldName);
                                }
                            }


                            // Same sequence for the EtcCostManagementRate grid and its table. This
                            // is the last of the four column-based grids.
                            var columnList4 = new List<GridColumn>();

                            foreach (var column in gridViewEtcCostManagementRate.Columns)
                            {
                                var gridColumn = column as GridColumn;

                                if (gridColumn.FieldName == "항목" || gridColumn.FieldName == "코드")
                                {

                                }
                                else
                                {
                                    if (gridColumn.FieldName == selectYearText.ToString())
                                    {
                                        columnList4.Add(gridColumn);
                                    }
                                }
                            }

                            foreach (var gridcolumn in columnList4)
                            {
                                gridViewEtcCostManagementRate.Columns.Remove(gridcolumn);
                            }

                            gridViewEtcCostManagementRate.RefreshData();

                            // Datatable에서 지우기
                            var etcCostTable = gridControlEtcCostManagementRate.DataSource as DataTable;

                            if (etcCostTable != null)
                            {
                                foreach (var selPosition in columnList4)
                                {
                                    etcCostTable.Columns.Remove(selPosition.FieldName);
                                }
                            }


                            // In the wage table, a revision is a row, so whole rows whose 항목 value
                            // equals the selection are removed. The rows are collected first
                            // because removing from Rows during the foreach would break the
                            // enumeration.
                            if (wageTable != null)
                            {
                                var dataRowList1 = new List<DataRow>();
                                foreach (var row in wageTable.Rows)
                                {
                                    var dataRow = row as DataRow;

                                    if (dataRow["항목"].ToString() == selectYearText.ToString())
                                    {
                                        dataRowList1.Add(dataRow);
                                    }
                                }

                                foreach (var addRow in dataRowList1)
                                {
                                    // DataRowCollection.Remove detaches the row instead of only
                                    // marking it Deleted, so the table keeps no record of the
                                    // removed row.
                                    wageTable.Rows.Remove(addRow);
                                }

                                gridViewWageRate.RefreshData();
                            }

                            // The completion message is shown whether or not any grid actually
                            // held the chosen revision.
                            new MessBox("Delete Rev. Complete.").ShowDialog();

                        }
                    }
                }
            }

            

            

        }

        #endregion

        #region Add & Remove Year

        /// <summary>
        /// Add Year
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButtonAddYear_Click(object sender, System.EventArgs e)
        {
            // Adds one year column, named by the user's text, to each of the WageRate, Rates,
            // LdcRate and TariffRate grids that lack it. Grids that already have that column are
            // left unchanged.
            var addYearFrom = new InsertYearForm();

            if (addYearFrom.ShowDialog() == DialogResult.OK)
            {
                // Only null or empty text is rejected. Text made of spaces passes and becomes a
                // column name as typed.
                if (string.IsNullOrEmpty(addYearFrom.textEdit1.Text))
                {
                    return;
                }

                var textYear = addYearFrom.textEdit1.Text;
                // One flag per grid records whether that grid already has a column with the typed
                // name, so each grid is checked and extended on its own.
                var isSameWageRate = false;
                var isSameExchancgeRate = false;
                var isSameLdcRate = false;
                var isSameTariffRate = false;

                //Wage Rate 확인
                foreach (var column in gridViewWageRate.Columns)
                {
                    var gridColumn = column as GridColumn;

                    // FieldName is compared exactly and case-sensitively. The loop stops at the
                    // first match, because one hit is enough to skip adding to this grid.
                    if (gridColumn.FieldName == textYear)
                    {
                        isSameWageRate = true;
                        break;
                    }
                }

                //Exchange Rate 확인
                foreach (var column in gridViewRates.Columns)
                {
                    var gridColumn = column as GridColumn;

                    if (gridColumn.FieldName == textYear)
                    {
                        isSameExchancgeRate = true;
                        break;
                    }
                }

                //LDC Rate 확인
                foreach (var column in gridViewLdcRate.Columns)
                {
                    var gridColumn = column as GridColumn;

                    if (gridColumn.FieldName == textYear)
                    {
                        isSameLdcRate = true;
                        break;
                    }
                }

                //Tariff Rate 확인
                foreach (var column in gridViewTariffRate.Columns)
                {
                    var gridColumn = column as GridColumn;

                    if (gridColumn.FieldName == textYear)
                    {
                        isSameTariffRate = true;
                        break;
                    }
                }

                // The grid column is added even when the DataSource is not a DataTable. In that
                // case the view gets a column with no backing DataColumn, and no refresh is done.
                if (!isSameWageRate)
                {
                    gridViewWageRate.Columns.Add(new GridColumn() { FieldName = textYear, Visible = true });

                    var wageTable = gridControlWageRate.DataSource as DataTable;

                    if (wageTable != null)
                    {
                        // DataColumn(string) creates a column whose DataType is string, so year
                        // values entered in it are stored as text. Existing rows get DBNull in the
                        // new column.
                        wageTable.Columns.Add(new DataColumn(textYear));
                        gridViewWageRate.RefreshData();
                    }
                }


                // Same add-if-missing step for the Rates grid and its table.
                if (!isSameExchancgeRate)
                {
                    gridViewRates.Columns.Add(new GridColumn() { FieldName = textYear, Visible = true });

                    var ratesTable = gridControlRates.DataSource as DataTable;

                    if (ratesTable != null)
                    {
                        ratesTable.Columns.Add(new DataColumn(textYear));
                        gridViewRates.RefreshData();
                    }
                }

                // Same step for the LdcRate grid and its table.
                if (!isSameLdcRate)
                {
                    gridViewLdcRate.Columns.Add(new GridColumn() { FieldName = textYear, Visible = true });

                    var ldcRateTable = gridControlLdcRate.DataSource as DataTable;

                    if (ldcRateTable != null)
                    {
                        ldcRateTable.Columns.Add(new DataColumn(textYear));
                        gridViewLdcRate.RefreshData();
                    }
                }

                // Same step for the TariffRate grid and its table.
                if (!isSameTariffRate)
                {
                    gridViewTariffRate.Columns.Add(new GridColumn() { FieldName = textYear, Visible = true });

                    var tariffRateTable = gridControlTariffRate.DataSource as DataTable;

                    if (tariffRateTable != null)
                    {
                        tariffRateTable.Columns.Add(new DataColumn(textYear));
                        gridViewTariffRate.RefreshData();
                    }
                }
            }
        }
        /// <summary>
        /// Remove Year
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButtonRemoveYear_Click(object sender, EventArgs e)
        {
            // Gathers year names from the four grids that simpleButtonAddYear_Click extends. Here
            // the wage grid is read by column names, unlike revision removal, which reads wage
            // table rows. The same name found in several grids is listed once.
            var yearList = new List<string>();
            foreach (var column in gridViewWageRate.Columns)
            {
                // WageRate
                var gridColumn = column as GridColumn;

                if (gridColumn.FieldName == "항목" || gridColumn.FieldName == "코드")
                {

                }
                else if (!yearList.Contains(gridColumn.FieldName))
                {
                    yearList.Add(gridColumn.FieldName);
                }
            }

            foreach (var column in gridViewRates.Columns)
            {
                var gridColumn = column as GridColumn;

                if (gridColumn.FieldName == "항목" || gridColumn.FieldName == "코드")
                {

                }
                else if (!yearList.Contains(gridColumn.FieldName))
                {
                    yearList.Add(gridColumn.FieldName);
                }
            }

            foreach (var column in gridViewLdcRate.Columns)
            {
                var gridColumn = column as GridColumn;

                if (gridColumn.FieldName == "항목" || gridColumn.FieldName == "코드")
                {

                }
                else if (!yearList.Contains(gridColumn.FieldName))
                {
                    yearList.Add(gridColumn.FieldName);
                }
            }

            foreach (var column in gridViewTariffRate.Columns)
            {
                var gridColumn = column as GridColumn;

                if (gridColumn.FieldName == "항목" || gridColumn.FieldName == "코드")
                {

                }
                else if (!yearList.Contains(gridColumn.FieldName))
                {
                    yearList.Add(gridColumn.FieldName);
                }
            }

            // With no year columns in any of the four grids, only a message is shown.
            if (yearList.Count == 0)
            {
                new MessBox("연도정보가 없습니다.").ShowDialog();
            }
            else
            {
                // Unlike the revision picker, no caption is set here, so the form keeps whatever
                // Text it has by default.
                var selYear = new SelectYearForm();
                selYear.gridControl1.DataSource = yearList;

                if (selYear.ShowDialog() == DialogResult.OK)
                {
                    // A null focused row ends the method quietly. Otherwise the object's ToString
                    // value is the year name matched below.
                    var selectYearText = selYear.gridView1.GetFocusedRow();

                    if (selectYearText == null)
                    {
                        return;
                    }
                    else
                    {
                        // As with revisions, only a No result cancels. Anything else deletes the
                        // year from all four grids.
                        var ybox = new YesNoBox(" Delete Year", "모든 Table에서 " + selectYearText + "가(이) 삭제됩니다.\r정말 진행하시겠습까?", false);

                        if (ybox.ShowDialog() == DialogResult.No)
                        {
                            return;
                        }
                        else
                        {
                            // Wage
                            var wageList = new List<GridColumn>();

                            // The wage grid is handled the same way as the revision grids:
                            // matching columns are collected, removed from the view and refreshed,
                            // and then removed from the DataTable.
                            foreach (var column in gridViewWageRate.Columns)
                            {
                                // WageRate
                                var gridColumn = column as GridColumn;

                                if (gridColumn.FieldName == "항목" || gridColumn.FieldName == "코드")
                                {

                                }
                                else
                                {
                                    if (gridColumn.FieldName == selectYearText.ToString())
                                    {
                                        wageList.Add(gridColumn);
                                    }
                                }
                            }

                            foreach (var gridcolumn in wageList)
                            {
                                gridViewWageRate.Columns.Remove(gridcolumn);
                            }

                            gridViewWageRate.RefreshData();

                            // Datatable에서 지우기
                            var wageTable = gridControlWageRate.DataSource as DataTable;

                            // Removal by name throws when the DataTable lacks the column, so this
                            // step needs the view and table column names to match.
                            if (wageTable != null)
                            {
                                foreach (var selPosition in wageList)
                                {
                                    wageTable.Columns.Remove(selPosition.FieldName);
                                }
                            }

                            //환율 지우기
                            var ratesList = new List<GridColumn>();

                            // Repeats the year removal for the Rates grid and its table.
                            foreach (var column in gridViewRates.Columns)
                            {
                                var gridColumn = column as GridColumn;

                                if (gridColumn.FieldName == "항목" || gridColumn.FieldName == "코드")
                                {

                                }
                                else
                                {
                                    if (gridColumn.FieldName == selectYearText.ToString())
                                    {
                                        ratesList.Add(gridColumn);
                                    }
                                }
                            }

                            foreach (var gridcolumn in ratesList)
                            {
                                gridViewRates.Columns.Remove(gridcolumn);
                            }

                            gridViewRates.RefreshData();

                            // Datatable에서 지우기
                            var ratesTable = gridControlRates.DataSource as DataTable;

                            if (ratesTable != null)
                            {
                                foreach (var selPosition in ratesList)
                                {
                                    ratesTable.Columns.Remove(selPosition.FieldName);
                                }
                            }

                            //LDC
                            var ldcList = new List<GridColumn>();

                            // Repeats the year removal for the LdcRate grid and its table.
                            foreach (var column in gridViewLdcRate.Columns)
                            {
                                var gridColumn = column as GridColumn;

                                if (gridColumn.FieldName == "항목" || gridColumn.FieldName == "코드")
                                {

                                }
                                else
                                {
                                    if (gridColumn.FieldName == selectYearText.ToString())
                                    {
                                        ldcList.Add(gridColumn);
                                    }
                                }
                            }

                            foreach (var gridcolumn in ldcList)
                            {
                                gridViewLdcRate.Columns.Remove(gridcolumn);
                            }

                            gridViewLdcRate.RefreshData();

                            // Datatable에서 지우기
                            var ldcTable = gridControlLdcRate.DataSource as DataTable;

                            if (ldcTable != null)
                            {
                                foreach (var selPosition in ldcList)
                                {
                                    ldcTable.Columns.Remove(selPosition.FieldName);
                                }
                            }

                            //관세
                            var tarifList = new List<GridColumn>();

                            // Repeats the year removal for the TariffRate grid and its table.
                            foreach (var column in gridViewTariffRate.Columns)
                            {
                                var gridColumn = column as GridColumn;

                                if (gridColumn.FieldName == "항목" || gridColumn.FieldName == "코드")
                                {

                                }
                                else
                                {
                                    if (gridColumn.FieldName == selectYearText.ToString())
                                    {
                                        tarifList.Add(gridColumn);
                                    }
                                }
                            }

                            foreach (var gridcolumn in tarifList)
                            {
                                gridViewTariffRate.Columns.Remove(gridcolumn);
                            }

                            gridViewTariffRate.RefreshData();

                            // Datatable에서 지우기
                            var tariffTable = gridControlTariffRate.DataSource as DataTable;

                            if (tariffTable != null)
                            {
                                foreach (var selPosition in tarifList)
                                {
                                    tariffTable.Columns.Remove(selPosition.FieldName);
                                }
                            }

                            // Shown after all four grids are processed, even if some of them never
                            // held that year.
                            new MessBox("Delete Year Complete.").ShowDialog();


                            
                        }
                    }
                }
            }
        }



        #endregion

        #region 폴더열기

        private void simpleButtonOpenFolder_Click(object sender, EventArgs e)
        {
            // The folder path is built as StartupPath plus a fixed ReferenceExcel subfolder,
            // joined with a backslash.
            string path = Application.StartupPath;
            string reffolder = path + @"\ReferenceExcel";
            DirectoryInfo info = new DirectoryInfo(reffolder);
            // If the folder does not exist, only a message is shown, so Process.Start is never
            // called with a missing path.
            if (!info.Exists)
            {
                new MessBox("ReferenceExcel 폴더를 찾을 수 없습니다.").ShowDialog();
            }
            else
            {
                // Passing a directory path to Process.Start opens it through the shell, on
                // frameworks where shell execution is the default.
                Process.Start(reffolder);
            }


        }

        /// <summary>
        /// Focus moves to the panel as soon as the pointer enters it, without needing a click.
        /// </summary>
        private void panel2_MouseEnter(object sender, EventArgs e)
        {
            panel2.Focus();
        }

        private void panel4_MouseEnter(object sender, EventArgs e)
        {
            panel4.Focus();
        }


        #endregion

        #region WageRate 

        private void gridControlWageRate_MouseClick(object sender, MouseEventArgs e)
        {
            
        }

        /// <summary>
        /// Builds a new context menu on each right-click. Left and middle clicks do nothing.
        /// </summary>
        private void gridControlRates_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var cMenu = new ContextMenu();
                // Add Row is always offered, since adding a row does not depend on which row is
                // focused.
                var addnewRow = new MenuItem() { Text = "Add Row" };
                addnewRow.Click += new EventHandler(RatesMItem1_Click);
                cMenu.MenuItems.Add(addnewRow);

                // FocusedView is cast to ColumnView so the focused row can be read the same way
                // whichever view is active.
                var view = (ColumnView)gridControlRates.FocusedView;
                var focus = view.GetFocusedRow();
                // Delete Row is offered only when a row is focused, so the menu never proposes
                // deleting nothing.
                if (focus != null)
                {
                    var deleteRow = new MenuItem() { Text = "Delete Row" };
                    deleteRow.Click += new EventHandler(RatesMItem2_Click);
                    cMenu.MenuItems.Add(deleteRow);
                }

                // Unlike the other grids, this menu is stored in the control's ContextMenu
                // property rather than shown at the click location with Show.
                gridControlRates.ContextMenu = cMenu;
            }
        }


        /// <summary>
        /// Deletes the focused row of the Rates grid. Focus is checked again because it may change
        /// between opening the menu and clicking the item.
        /// </summary>
        private void RatesMItem2_Click(object sender, EventArgs e)
        {
            var view = (ColumnView)gridControlRates.FocusedView;
            var focus = view.GetFocusedRow();
            if (focus == null) return;

            // The row handle comes from FocusedView, but the deletion is made through
            // gridViewRates, so both are expected to be the same view.
            var index = view.FocusedRowHandle;
            gridViewRates.DeleteRow(index);
        }

        /// <summary>
        /// AddNewRow starts a new row in the view, and RefreshData then redraws the grid from its
        /// data source.
        /// </summary>
        private void RatesMItem1_Click(object sender, EventArgs e)
        {
            gridViewRates.AddNewRow();
            gridViewRates.RefreshData();
        }
        #endregion

        #region LDC Rate




        /// <summary>
        /// Same right-click menu pattern as the Rates grid, except the menu pops up at once at the
        /// click point.
        /// </summary>
        private void gridControlLdcRate_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var cMenu = new ContextMenu();
                var addnewRow = new MenuItem() { Text = "Add Row" };
                addnewRow.Click += new EventHandler(LdcRateMItem1_Click);
                cMenu.MenuItems.Add(addnewRow);

                var view = (ColumnView)gridControlLdcRate.FocusedView;
                var focus = view.GetFocusedRow();
                if (focus != null)
                {
                    var deleteRow = new MenuItem() { Text = "Delete Row" };
                    deleteRow.Click += new EventHandler(LdcRateMItem2_Click);
                    cMenu.MenuItems.Add(deleteRow);
                }

                // e.Location is relative to the grid control, which is why the control is passed
                // as the menu's owner.
                cMenu.Show(gridControlLdcRate, e.Location);
            }
        }


        /// <summary>
        /// Deletes the focused LdcRate row by its handle. Focus is checked again first, in case
        /// nothing is focused by the time the item is clicked.
        /// </summary>
        private void LdcRateMItem2_Click(object sender, EventArgs e)
        {
            var view = (ColumnView)gridControlLdcRate.FocusedView;
            var focus = view.GetFocusedRow();
            if (focus == null) return;

            var index = view.FocusedRowHandle;
            gridViewLdcRate.DeleteRow(index);
        }

        /// <summary>
        /// Starts a new LdcRate row and refreshes the view.
        /// </summary>
        private void LdcRateMItem1_Click(object sender, EventArgs e)
        {
            gridViewLdcRate.AddNewRow();
            gridViewLdcRate.RefreshData();
        }
        #endregion

        #region Triff Rate

        /// <summary>
        /// Right-click menu for the TariffRate grid. Delete Row is added only when a row has focus.
        /// </summary>
        private void gridControlTriffRate_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var cMenu = new ContextMenu();
                var addnewRow = new MenuItem() { Text = "Add Row" };
                addnewRow.Click += new EventHandler(TriffRateMItem1_Click);
                cMenu.MenuItems.Add(addnewRow);

                var view = (ColumnView)gridControlTariffRate.FocusedView;
                var focus = view.GetFocusedRow();
                if (focus != null)
                {
                    var deleteRow = new MenuItem() { Text = "Delete Row" };
                    deleteRow.Click += new EventHandler(TriffRateMItem2_Click);
                    cMenu.MenuItems.Add(deleteRow);
                }

                cMenu.Show(gridControlTariffRate, e.Location);
            }
        }


        /// <summary>
        /// Deletes the focused TariffRate row, returning early when no row is focused.
        /// </summary>
        private void TriffRateMItem2_Click(object sender, EventArgs e)
        {
            var view = (ColumnView)gridControlTariffRate.FocusedView;
            var focus = view.GetFocusedRow();
            if (focus == null) return;

            var index = view.FocusedRowHandle;
            gridViewTariffRate.DeleteRow(index);
        }

        /// <summary>
        /// Starts a new TariffRate row and refreshes the view.
        /// </summary>
        private void TriffRateMItem1_Click(object sender, EventArgs e)
        {
            gridViewTariffRate.AddNewRow();
            gridViewTariffRate.RefreshData();
        }
        #endregion

        #region Loss Rate
        /// <summary>
        /// Right-click menu for the LossRate grid, shown at the click point. It has the same two
        /// items and the same focus rule.
        /// </summary>
        private void gridControlLossRate_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var cMenu = new ContextMenu();
                var addnewRow = new MenuItem() { Text = "Add Row" };
                addnewRow.Click += new EventHandler(LossRateMItem1_Click);
                cMenu.MenuItems.Add(addnewRow);

                var view = (ColumnView)gridControlLossRate.FocusedView;
                var focus = view.GetFocusedRow();
                if (focus != null)
                {
                    var deleteRow = new MenuItem() { Text = "Delete Row" };
                    deleteRow.Click += new EventHandler(LossRateMItem2_Click);
                    cMenu.MenuItems.Add(deleteRow);
                }

                cMenu.Show(gridControlLossRate, e.Location);
            }
        }


        /// <summary>
        /// Deletes the focused LossRate row, after checking focus again.
        /// </summary>
        private void LossRateMItem2_Click(object sender, EventArgs e)
        {
            var view = (ColumnView)gridControlLossRate.FocusedView;
            var focus = view.GetFocusedRow();
            if (focus == null) return;

            var index = view.FocusedRowHandle;
            gridViewLossRate.DeleteRow(index);
        }

        /// <summary>
        /// Starts a new LossRate row and refreshes the view.
        /// </summary>
        private void LossRateMItem1_Click(object sender, EventArgs e)
        {
            gridViewLossRate.AddNewRow();
            gridViewLossRate.RefreshData();
        }

        #endregion
        #region Scrap Rate

        /// <summary>
        /// Right-click menu for the ScrapRate grid, following the same pattern as the other rate
        /// grids.
        /// </summary>
        private void gridControlScrapRate_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var cMenu = new ContextMenu();
                var addnewRow = new MenuItem() { Text = "Add Row" };
                addnewRow.Click += new EventHandler(ScrapRateMItem1_Click);
                cMenu.MenuItems.Add(addnewRow);

                var view = (ColumnView)gridControlScrapRate.FocusedView;
                var focus = view.GetFocusedRow();
                if (focus != null)
                {
                    var deleteRow = new MenuItem() { Text = "Delete Row" };
                    deleteRow.Click += new EventHandler(ScrapRateMItem2_Click);
                    cMenu.MenuItems.Add(deleteRow);
                }

                cMenu.Show(gridControlScrapRate, e.Location);
            }
        }


        /// <summary>
        /// Deletes the focused ScrapRate row, after checking focus again.
        /// </summary>
        private void ScrapRateMItem2_Click(object sender, EventArgs e)
        {
            var view = (ColumnView)gridControlScrapRate.FocusedView;
            var focus = view.GetFocusedRow();
            if (focus == null) return;

            var index = view.FocusedRowHandle;
            gridViewScrapRate.DeleteRow(index);
        }

        /// <summary>
        /// Starts a new ScrapRate row and refreshes the view.
        /// </summary>
        private void ScrapRateMItem1_Click(object sender, EventArgs e)
        {
            gridViewScrapRate.AddNewRow();
            gridViewScrapRate.RefreshData();
        }

        #endregion
    }
}
