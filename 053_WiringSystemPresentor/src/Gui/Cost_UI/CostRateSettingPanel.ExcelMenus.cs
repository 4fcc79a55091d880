/*
 * Menu handlers on the rate panel that move each rate table between its grid and an Excel file.
 * Every upload handler runs the same sequence: ask for confirmation, pick a file, show a wait
 * form, read the sheet with GetDataTableInExcel, then unbind the grid, reset its columns and bind
 * the new table. Export handlers ask for confirmation and pass one grid and a date-stamped name to
 * SaveToExcel. The wire-cost handlers add or remove a price column in both the grid view and its
 * bound DataTable so the two stay matched. Processing cost is read as several tables, one tab page
 * each, and is exported from the whole tab control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
// using Lemonade.Utility.EventArgs; (no file declares this namespace)
using System.Data;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraGrid.Columns;
// using Lemonade.Globalization; (no file declares this namespace)
using DevExpress.XtraGrid.Views.Base;
// using Lemonade.YieldSystem.CostSYS; (no file declares this namespace)
// using WiringSystem.Model.Object; (no file declares this namespace)
// using WiringSystem.Presentor.Gui.UC_UI; (no file declares this namespace)
using DevExpress.XtraTab;
using System.IO;
using DevExpress.XtraEditors;
// using WiringSystem.Model.Rate; (no file declares this namespace)

namespace WiringSystem.Presentor.Gui.Cost_UI {
    /// <summary>
    /// 임율, 환율, LDC, 관세, Loss율, Scrap율, TWSLD 등등의 여러가지 미정단가 Table 입니다
    /// </summary>
    public partial class CostRateSettingPanel : UserControl {
        #region Excel Save To File Button Event

        /// <summary>
        /// Exports the wage-rate grid. Only a DialogResult.No answer aborts, so any other result
        /// from the YesNoBox lets the export go ahead.
        /// </summary>
        private void toExcelToolStripMenuItem_Click ( object sender, EventArgs e ) {
            YesNoBox yesnobox = new YesNoBox ( "Export Excel",
                "임율 정보를 Excel파일로 저장하시겠습니까?", false );
            if ( yesnobox.ShowDialog ( ) == DialogResult.No )
                return;
            // The file name is the prefix, an underscore and DateTime.Now formatted as yyyyMMdd,
            // which gives eight digits: four for the year, then two each for month and day. Two
            // exports on the same day therefore get the same suggested name.
            SaveToExcel ( gridControlWageRate, String.Format ( "임율_{0}", DateTime.Now.ToString ( "yyyyMMdd" ) ) );
        }

        /// <summary>
        /// Replaces the exchange-rate grid with the contents of a chosen Excel file. The grid's
        /// earlier data is not merged or kept; it is discarded once the new table is bound.
        /// </summary>
        private void excelUploadToolStripMenuItem2_Click ( object sender, EventArgs e ) {
            YesNoBox yesnobox = new YesNoBox ( "환율 Upload",
                "환율 Excel파일을 Upload하시겠습니까?\r이전 데이타는 사라집니다.", false );
            if ( yesnobox.ShowDialog ( ) == DialogResult.No )
                return;

            // FileName stays empty when the dialog is cancelled, so the IsNullOrEmpty check below
            // ends the handler without touching the grid or opening a wait form.
            string FileName = "";
            OpenFileDialog diaglog = new OpenFileDialog ( );
            // The filter lists both .xls and .xlsx in a single entry, so either kind can be picked
            // without changing the file-type selector.
            diaglog.Filter = "Excel files (*.xls;*.xlsx)|*.xls;*.xlsx";
            if ( diaglog.ShowDialog ( ) == DialogResult.OK ) {
                FileName = diaglog.FileName;
            }
            if ( string.IsNullOrEmpty ( FileName ) )
                return;

            // Closes any wait form that is already shown before opening a new one, so only one
            // wait form is up at a time.
            if ( SplashScreenManager.Default != null )
                SplashScreenManager.CloseForm ( );
            SplashScreenManager.ShowForm ( typeof ( LoadingPanelForm ), true, true );
            // SplashScreenManager.Default is used without a null check here because ShowForm has
            // just created the wait form.
            SplashScreenManager.Default.SetWaitFormDescription ( "Excel Upload.." );

            // The empty table is only a placeholder. If reading the file throws, the catch block
            // returns before the grid is touched, so the grid keeps its previous data.
            DataTable tb = new DataTable ( );
            try {
                tb = GetDataTableInExcel ( FileName );
            }
            catch {
                // The wait form is closed before the error box is shown, so it does not stay open
                // after a failed read.
                if ( SplashScreenManager.Default != null )
                    SplashScreenManager.CloseForm ( );
                new MessBox ( "Excel File Error!" ).ShowDialog ( );
                return;
            }
            // The data source is cleared before ResetGridViewColumn runs, so the columns are reset
            // while nothing is bound. The uploaded table is bound only afterwards, and the grid
            // then shows only that table's data.
            gridControlRates.DataSource = null;
            ResetGridViewColumn ( gridViewRates );
            gridControlRates.DataSource = tb;
            gridViewRates.RefreshData ( );

            // Closes the wait form on the success path. Every return before this point that comes
            // after ShowForm has already closed it.
            SplashScreenManager.CloseForm ( );
        }

        /// <summary>
        /// Exports the exchange-rate grid, with the same confirmation and date-stamped naming as
        /// the wage-rate export.
        /// </summary>
        private void toExcelToolStripMenuItem1_Click ( object sender, EventArgs e ) {
            YesNoBox yesnobox = new YesNoBox ( "Export Excel",
                "환율 정보를 Excel파일로 저장하시겠습니까?", false );
            if ( yesnobox.ShowDialog ( ) == DialogResult.No )
                return;
            SaveToExcel ( gridControlRates, String.Format ( "환율_{0}", DateTime.Now.ToString ( "yyyyMMdd" ) ) );
        }

        /// <summary>
        /// Uploads the LDC-rate sheet with the same sequence as the exchange-rate upload. The only
        /// difference is the target grid, gridControlLdcRate, with its view gridViewLdcRate.
        /// </summary>
        private void toolStripMenuItem11_Click ( object sender, EventArgs e ) {
            YesNoBox yesnobox = new YesNoBox ( "LDC율 Upload",
                "LDC율 Excel파일을 Upload하시겠습니까?\r이전 데이타는 사라집니다.", false );
            if ( yesnobox.ShowDialog ( ) == DialogResult.No )
                return;

            string FileName = "";
            OpenFileDialog diaglog = new OpenFileDialog ( );
            diaglog.Filter = "Excel files (*.xls;*.xlsx)|*.xls;*.xlsx";
            if ( diaglog.ShowDialog ( ) == DialogResult.OK ) {
                FileName = diaglog.FileName;
            }
            if ( string.IsNullOrEmpty ( FileName ) )
                return;

            if ( SplashScreenManager.Default != null )
                SplashScreenManager.CloseForm ( );
            SplashScreenManager.ShowForm ( typeof ( LoadingPanelForm ), true, true );
            SplashScreenManager.Default.SetWaitFormDescription ( "Excel Upload.." );

            DataTable tb = new DataTable ( );
            try {
                tb = GetDataTableInExcel ( FileName );
            }
            catch {
                // Closes the wait form opened above so it does not outlive the failed read. The
                // handler then shows the error and returns, leaving the grid unchanged.
                SplashScreenManager.CloseForm ( );
                new MessBox ( "Excel File Error!" ).ShowDialog ( );
                return;
            }
            // The unbind, reset, rebind order matches the exchange-rate upload, so any columns
            // left from an older sheet are cleared before the new one is bound.
            gridControlLdcRate.DataSource = null;
            ResetGridViewColumn ( gridViewLdcRate );
            gridControlLdcRate.DataSource = tb;
            gridViewLdcRate.RefreshData ( );

            SplashScreenManager.CloseForm ( );
        }

        /// <summary>
        /// Exports the LDC-rate grid under its own prefix followed by the yyyyMMdd date.
        /// </summary>
        private void toolStripMenuItem12_Click ( object sender, EventArgs e ) {
            YesNoBox yesnobox = new YesNoBox ( "Export Excel",
                "LDC율 정보를 Excel파일로 저장하시겠습니까?", false );
            if ( yesnobox.ShowDialog ( ) == DialogResult.No )
                return;
            SaveToExcel ( gridControlLdcRate, String.Format ( "LDC율_{0}", DateTime.Now.ToString ( "yyyyMMdd" ) ) );
        }

        /// <summary>
        /// Uploads the tariff-rate sheet into gridControlTariffRate. The confirmation, file
        /// selection, wait form and error handling follow the same steps as the other uploads.
        /// </summary>
        private void toolStripMenuItem14_Click ( object sender, EventArgs e ) {
            YesNoBox yesnobox = new YesNoBox ( "관세율 Upload",
                "관세율 Excel파일을 Upload하시겠습니까?\r이전 데이타는 사라집니다.", false );
            if ( yesnobox.ShowDialog ( ) == DialogResult.No )
                return;

            string FileName = "";
            OpenFileDialog diaglog = new OpenFileDialog ( );
            diaglog.Filter = "Excel files (*.xls;*.xlsx)|*.xls;*.xlsx";
            if ( diaglog.ShowDialog ( ) == DialogResult.OK ) {
                FileName = diaglog.FileName;
            }
            if ( string.IsNullOrEmpty ( FileName ) )
                return;

            if ( SplashScreenManager.Default != null )
                SplashScreenManager.CloseForm ( );
            SplashScreenManager.ShowForm ( typeof ( LoadingPanelForm ), true, true );
            SplashScreenManager.Default.SetWaitFormDescription ( "Excel Upload.." );

            DataTable tb = new DataTable ( );
            try {
                tb = GetDataTableInExcel ( FileName );
            }
            catch {
                SplashScreenManager.CloseForm ( );
                new MessBox ( "Excel File Error!" ).ShowDialog ( );
                return;
            }
            // The tariff grid is rebound only after a successful read; a failed read returned in
            // the catch block above.
            gridControlTariffRate.DataSource = null;
            ResetGridViewColumn ( gridViewTariffRate );
            gridControlTariffRate.DataSource = tb;
            gridViewTariffRate.RefreshData ( );

            SplashScreenManager.CloseForm ( );
        }

        /// <summary>
        /// Exports the tariff-rate grid to Excel with a date-stamped name.
        /// </summary>
        private void toolStripMenuItem15_Click ( object sender, EventArgs e ) {
            YesNoBox yesnobox = new YesNoBox ( "Export Excel",
                "관세율 정보를 Excel파일로 저장하시겠습니까?", false );
            if ( yesnobox.ShowDialog ( ) == DialogResult.No )
                return;
            SaveToExcel ( gridControlTariffRate, String.Format ( "관세율_{0}", DateTime.Now.ToString ( "yyyyMMdd" ) ) );
        }

        /// <summary>
        /// Uploads the loss-rate sheet into gridControlLossRate and replaces whatever that grid
        /// showed before.
        /// </summary>
        private void excelUploadToolStripMenuItem3_Click ( object sender, EventArgs e ) {
            YesNoBox yesnobox = new YesNoBox ( "LOSS율 Upload",
                "LOSS율 Excel파일을 Upload하시겠습니까?\r이전 데이타는 사라집니다.", false );
            if ( yesnobox.ShowDialog ( ) == DialogResult.No )
                return;

            string FileName = "";
            OpenFileDialog diaglog = new OpenFileDialog ( );
            diaglog.Filter = "Excel files (*.xls;*.xlsx)|*.xls;*.xlsx";
            if ( diaglog.ShowDialog ( ) == DialogResult.OK ) {
                FileName = diaglog.FileName;
            }
            if ( string.IsNullOrEmpty ( FileName ) )
                return;

            if ( SplashScreenManager.Default != null )
                SplashScreenManager.CloseForm ( );
            SplashScreenManager.ShowForm ( typeof ( LoadingPanelForm ), true, true );
            SplashScreenManager.Default.SetWaitFormDescription ( "Excel Upload.." );

            DataTable tb = new DataTable ( );
            try {
                tb = GetDataTableInExcel ( FileName );
            }
            catch {
                SplashScreenManager.CloseForm ( );
                new MessBox ( "Excel File Error!" ).ShowDialog ( );
                return;
            }
            // The view is reset while no source is bound, then given the freshly read table.
            gridControlLossRate.DataSource = null;
            ResetGridViewColumn ( gridViewLossRate );
            gridControlLossRate.DataSource = tb;
            gridViewLossRate.RefreshData ( );

            SplashScreenManager.CloseForm ( );
        }

        /// <summary>
        /// Exports the loss-rate grid, using the same prefix text that appears in its confirmation
        /// message.
        /// </summary>
        private void toExcelToolStripMenuItem2_Click ( object sender, EventArgs e ) {
            YesNoBox yesnobox = new YesNoBox ( "Export Excel",
                "LOSS율 정보를 Excel파일로 저장하시겠습니까?", false );
            if ( yesnobox.ShowDialog ( ) == DialogResult.No )
                return;
            SaveToExcel ( gridControlLossRate, String.Format ( "LOSS율_{0}", DateTime.Now.ToString ( "yyyyMMdd" ) ) );
        }

        /// <summary>
        /// Uploads the TWSLD management sheet into gridControlTwistSldManagement using the shared
        /// upload sequence.
        /// </summary>
        private void excelUploadToolStripMenuItem4_Click ( object sender, EventArgs e ) {
            YesNoBox yesnobox = new YesNoBox ( "TWSLD관리 Upload",
                "TWSLD관리 Excel파일을 Upload하시겠습니까?\r이전 데이타는 사라집니다.", false );
            if ( yesnobox.ShowDialog ( ) == DialogResult.No )
                return;

            string FileName = "";
            OpenFileDialog diaglog = new OpenFileDialog ( );
            diaglog.Filter = "Excel files (*.xls;*.xlsx)|*.xls;*.xlsx";
            if ( diaglog.ShowDialog ( ) == DialogResult.OK ) {
                FileName = diaglog.FileName;
            }
            if ( string.IsNullOrEmpty ( FileName ) )
                return;

            if ( SplashScreenManager.Default != null )
                SplashScreenManager.CloseForm ( );
            SplashScreenManager.ShowForm ( typeof ( LoadingPanelForm ), true, true );
            SplashScreenManager.Default.SetWaitFormDescription ( "Excel Upload.." );

            DataTable tb = new DataTable ( );
            try {
                tb = GetDataTableInExcel ( FileName );
            }
            catch {
                SplashScreenManager.CloseForm ( );
                new MessBox ( "Excel File Error!" ).ShowDialog ( );
                return;
            }
            // The order matters here as in the other uploads: clear the binding, reset the
            // columns, bind the new table, then refresh the view.
            gridControlTwistSldManagement.DataSource = null;
            ResetGridViewColumn ( gridViewTwistSldManagement );
            gridControlTwistSldManagement.DataSource = tb;
            gridViewTwistSldManagement.RefreshData ( );

            SplashScreenManager.CloseForm ( );
        }

        /// <summary>
        /// Exports the TWSLD management grid to a date-stamped Excel file.
        /// </summary>
        private void toExcelToolStripMenuItem3_Click ( object sender, EventArgs e ) {
            YesNoBox yesnobox = new YesNoBox ( "Export Excel",
                "TWSLD관리 정보를 Excel파일로 저장하시겠습니까?", false );
            if ( yesnobox.ShowDialog ( ) == DialogResult.No )
                return;
            SaveToExcel ( gridControlTwistSldManagement, String.Format ( "TWSLD관리_{0}", DateTime.Now.ToString ( "yyyyMMdd" ) ) );
        }

        /// <summary>
        /// Uploads the scrap-rate sheet into gridControlScrapRate. A cancelled dialog or a failed
        /// read leaves the grid as it was.
        /// </summary>
        private void excelUploadToolStripMenuItem5_Click ( object sender, EventArgs e ) {
            YesNoBox yesnobox = new YesNoBox ( "SCRAP율 Upload",
                "SCRAP율 Excel파일을 Upload하시겠습니까?\r이전 데이타는 사라집니다.", false );
            if ( yesnobox.ShowDialog ( ) == DialogResult.No )
                return;

            string FileName = "";
            OpenFileDialog diaglog = new OpenFileDialog ( );
            diaglog.Filter = "Excel files (*.xls;*.xlsx)|*.xls;*.xlsx";
            if ( diaglog.ShowDialog ( ) == DialogResult.OK ) {
                FileName = diaglog.FileName;
            }
            if ( string.IsNullOrEmpty ( FileName ) )
                return;

            if ( SplashScreenManager.Default != null )
                SplashScreenManager.CloseForm ( );
            SplashScreenManager.ShowForm ( typeof ( LoadingPanelForm ), true, true );
            SplashScreenManager.Default.SetWaitFormDescription ( "Excel Upload.." );

            DataTable tb = new DataTable ( );
            try {
                tb = GetDataTableInExcel ( FileName );
            }
            catch {
                SplashScreenManager.CloseForm ( );
                new MessBox ( "Excel File Error!" ).ShowDialog ( );
                return;
            }
            // The scrap-rate view is reset before the new table is bound, so columns from a
            // previous sheet do not remain.
            gridControlScrapRate.DataSource = null;
            ResetGridViewColumn ( gridViewScrapRate );
            gridControlScrapRate.DataSource = tb;
            gridViewScrapRate.RefreshData ( );

            SplashScreenManager.CloseForm ( );
        }

        /// <summary>
        /// Exports the scrap-rate grid under its own prefix and today's date.
        /// </summary>
        private void toExcelToolStripMenuItem4_Click ( object sender, EventArgs e ) {
            YesNoBox yesnobox = new YesNoBox ( "Export Excel",
                "SCRAP율 정보를 Excel파일로 저장하시겠습니까?", false );
            if ( yesnobox.ShowDialog ( ) == DialogResult.No )
                return;
            SaveToExcel ( gridControlScrapRate, String.Format ( "SCRAP율_{0}", DateTime.Now.ToString ( "yyyyMMdd" ) ) );
        }

        /// <summary>
        /// Uploads the other-cost management rate sheet into gridControlEtcCostManagementRate with
        /// the shared confirm, pick, read and rebind steps.
        /// </summary>
        private void excelUploadToolStripMenuItem6_Click ( object sender, EventArgs e ) {
            YesNoBox yesnobox = new YesNoBox ( "기타원가관리율 Upload",
                "기타원가관리율 Excel파일을 Upload하시겠습니까?\r이전 데이타는 사라집니다.", false );
            if ( yesnobox.ShowDialog ( ) == DialogResult.No )
                return;

            string FileName = "";
            OpenFileDialog diaglog = new OpenFileDialog ( );
            diaglog.Filter = "Excel files (*.xls;*.xlsx)|*.xls;*.xlsx";
            if ( diaglog.ShowDialog ( ) == DialogResult.OK ) {
                FileName = diaglog.FileName;
            }
            if ( string.IsNullOrEmpty ( FileName ) )
                return;

            if ( SplashScreenManager.Default != null )
                SplashScreenManager.CloseForm ( );
            SplashScreenManager.ShowForm ( typeof ( LoadingPanelForm ), true, true );
            SplashScreenManager.Default.SetWaitFormDescription ( "Excel Upload.." );

            DataTable tb = new DataTable ( );
            try {
                tb = GetDataTableInExcel ( FileName );
            }
            catch {
                SplashScreenManager.CloseForm ( );
                new MessBox ( "Excel File Error!" ).ShowDialog ( );
                return;
            }
            // The bound table is replaced as a whole; rows already in the grid are not kept.
            gridControlEtcCostManagementRate.DataSource = null;
            ResetGridViewColumn ( gridViewEtcCostManagementRate );
            gridControlEtcCostManagementRate.DataSource = tb;
            gridViewEtcCostManagementRate.RefreshData ( );

            SplashScreenManager.CloseForm ( );
        }

        /// <summary>
        /// Exports the other-cost management rate grid to a date-stamped Excel file.
        /// </summary>
        private void toExcelToolStripMenuItem5_Click ( object sender, EventArgs e ) {
            YesNoBox yesnobox = new YesNoBox ( "Export Excel",
                "기타원가관리율 정보를 Excel파일로 저장하시겠습니까?", false );
            if ( yesnobox.ShowDialog ( ) == DialogResult.No )
                return;
            SaveToExcel ( gridControlEtcCostManagementRate, String.Format ( "기타원가관리율_{0}", DateTime.Now.ToString ( "yyyyMMdd" ) ) );
        }

        /// <summary>
        /// Uploads the wire-price sheet. The add and delete handlers below then work on the
        /// DataTable bound here.
        /// </summary>
        private void excelUploadToolStripMenuItem_Click ( object sender, EventArgs e ) {
            YesNoBox yesnobox = new YesNoBox ( "전선가격 Upload",
                "전선가격 Excel파일을 Upload하시겠습니까?\r이전 데이타는 사라집니다.", false );
            if ( yesnobox.ShowDialog ( ) == DialogResult.No )
                return;

            string FileName = "";
            OpenFileDialog diaglog = new OpenFileDialog ( );
            diaglog.Filter = "Excel files (*.xls;*.xlsx)|*.xls;*.xlsx";
            if ( diaglog.ShowDialog ( ) == DialogResult.OK ) {
                FileName = diaglog.FileName;
            }
            if ( string.IsNullOrEmpty ( FileName ) )
                return;

            if ( SplashScreenManager.Default != null )
                SplashScreenManager.CloseForm ( );
            SplashScreenManager.ShowForm ( typeof ( LoadingPanelForm ), true, true );
            SplashScreenManager.Default.SetWaitFormDescription ( "Excel Upload.." );

            DataTable tb = new DataTable ( );
            try {
                tb = GetDataTableInExcel ( FileName );
            }
            catch {
                SplashScreenManager.CloseForm ( );
                new MessBox ( "Excel File Error!" ).ShowDialog ( );
                return;
            }
            // Binding the table read from the file gives the add and delete handlers a DataTable
            // to change alongside the grid columns.
            gridControlWireCost.DataSource = null;
            ResetGridViewColumn ( gridViewWireCost );
            gridControlWireCost.DataSource = tb;
            gridViewWireCost.RefreshData ( );

            SplashScreenManager.CloseForm ( );
        }

        /// <summary>
        /// Exports the wire-price grid, including any price columns added or removed since the
        /// upload.
        /// </summary>
        private void toExcelToolStripMenuItem6_Click ( object sender, EventArgs e ) {
            YesNoBox yesnobox = new YesNoBox ( "Export Excel",
                "전선가격 정보를 Excel파일로 저장하시겠습니까?", false );
            if ( yesnobox.ShowDialog ( ) == DialogResult.No )
                return;
            SaveToExcel ( gridControlWireCost, String.Format ( "전선가격_{0}", DateTime.Now.ToString ( "yyyyMMdd" ) ) );
        }

        /// <summary>
        /// Adds a new wire-price column, named by the user in InsertYearForm. The column goes into
        /// the grid view and, when one is bound, into the DataTable as well.
        /// </summary>
        private void 전선가격추가ToolStripMenuItem_Click ( object sender, EventArgs e ) {
            InsertYearForm form = new InsertYearForm ( );
            form.Text = "동가 추가";
            if ( form.ShowDialog ( ) == System.Windows.Forms.DialogResult.OK ) {
                // An empty name ends the handler even after OK, so no column with an empty field
                // name is added.
                if ( String.IsNullOrEmpty ( form.textEdit1.Text ) )
                    return;
                string newColumnName = form.textEdit1.Text;
                // Names are compared exactly against every grid column's FieldName. For example,
                // entering a name that already exists shows the message and adds nothing.
                foreach ( var column in gridViewWireCost.Columns ) {
                    var c = column as GridColumn;
                    if ( c.FieldName == newColumnName ) {
                        new MessBox ( "이미 존재하는 전선가격입니다." ).ShowDialog ( );
                        return;
                    }
                }
                // The column is set Visible, so it appears in the grid at once instead of staying
                // hidden in the Columns collection.
                gridViewWireCost.Columns.Add ( new GridColumn ( ) { FieldName = newColumnName, Visible = true } );

                // The DataTable gets the column only when the data source is a DataTable. If
                // nothing has been uploaded, the column exists only in the view. new
                // DataColumn(name) creates a column of type string.
                DataTable dt = gridControlWireCost.DataSource as DataTable;
                if ( dt != null ) {
                    dt.Columns.Add ( new DataColumn ( newColumnName ) );
                    gridViewWireCost.RefreshData ( );
                }
            }
        }

        /// <summary>
        /// Lets the user pick one wire-price column and removes it from both the grid view and the
        /// bound DataTable, after a second confirmation.
        /// </summary>
        private void 전선가격삭제ToolStripMenuItem_Click ( object sender, EventArgs e ) {
            List<string> removeColumnName = new List<string> ( );
            foreach ( var column in gridViewWireCost.Columns ) {
                var c = column as GridColumn;
                // The four fixed columns (구분, UPLOAD CODE, 단위, 통화) are never offered for deletion.
                // Only the other columns, treated as price columns, are candidates.
                if ( c.FieldName == "구분" || c.FieldName == "UPLOAD CODE" || c.FieldName == "단위" || c.FieldName == "통화" )
                    continue;
                // Each name is listed once, even if several grid columns share the same FieldName.
                if ( !removeColumnName.Contains ( c.FieldName ) ) {
                    removeColumnName.Add ( c.FieldName );
                }
            }
            // With only the fixed columns present, or no columns at all, the list is empty, so a
            // message is shown and no selection form opens.
            if ( removeColumnName.Count == 0 ) {
                new MessBox ( "전선가격 정보가 없습니다." ).ShowDialog ( );
                return;
            }
            SelectYearForm form = new SelectYearForm ( );
            form.Text = "전선가격 선택";
            // The selection grid is bound to the list of strings, so the focused row read back
            // below is the column name itself.
            form.gridControl1.DataSource = removeColumnName;
            if ( form.ShowDialog ( ) == System.Windows.Forms.DialogResult.OK ) {
                // A null focused row means nothing was selected. The handler then returns before
                // asking for confirmation.
                var s = form.gridView1.GetFocusedRow ( ) as string;
                if ( s == null )
                    return;
                YesNoBox yesnobox = new YesNoBox ( " Delete WireCost", "전선가격 Table에서 " + s + "가(이) 삭제됩니다.\r" + "정말 진행하시겠습까?", false );
                if ( yesnobox.ShowDialog ( ) == System.Windows.Forms.DialogResult.No ) {
                    return;
                }
                // Matching columns are gathered first and removed in a second loop, so the Columns
                // collection is not changed while it is being enumerated. Every grid column with
                // the chosen FieldName is removed.
                List<GridColumn> removeList = new List<GridColumn> ( );
                foreach ( var column in gridViewWireCost.Columns ) {
                    var c = column as GridColumn;
                    if ( c.FieldName == "구분" || c.FieldName == "UPLOAD CODE" || c.FieldName == "단위" || c.FieldName == "통화" )
                        continue;
                    if ( c.FieldName == s ) {
                        removeList.Add ( c );
                    }
                }
                foreach ( GridColumn g in removeList ) {
                    gridViewWireCost.Columns.Remove ( g );
                }
                gridViewWireCost.RefreshData ( );

                // The data columns are removed by the same names as the grid columns just removed.
                // DataColumnCollection.Remove(string) throws when the bound table has no column
                // with that name, so the table must match the view. No table column is removed
                // when the source is not a DataTable.
                DataTable dt = gridControlWireCost.DataSource as DataTable;
                if ( dt != null ) {
                    foreach ( GridColumn g in removeList ) {
                        dt.Columns.Remove ( g.FieldName );
                    }
                }
                new MessBox ( "Delete WireCost Complete." ).ShowDialog ( );
            }
        }

        #endregion

        #region Upload Excel Button Event (가공비)

        /// <summary>
        /// Uploads the processing-cost workbook. It is read as a name-to-table dictionary and shown
        /// as tab pages instead of a single grid.
        /// </summary>
        private void toolStripMenuItem8_Click ( object sender, EventArgs e ) {
            YesNoBox yesnobox = new YesNoBox ( "가공비 Upload",
                "가공비 Excel파일을 Upload하시겠습니까?\r이전 데이타는 사라집니다.", false );
            if ( yesnobox.ShowDialog ( ) == DialogResult.No )
                return;

            string FileName = "";
            OpenFileDialog diaglog = new OpenFileDialog ( );
            diaglog.Filter = "Excel files (*.xls;*.xlsx)|*.xls;*.xlsx";
            if ( diaglog.ShowDialog ( ) == DialogResult.OK ) {
                FileName = diaglog.FileName;
            }
            if ( string.IsNullOrEmpty ( FileName ) )
                return;

            if ( SplashScreenManager.Default != null )
                SplashScreenManager.CloseForm ( );
            SplashScreenManager.ShowForm ( typeof ( LoadingPanelForm ), true, true );
            SplashScreenManager.Default.SetWaitFormDescription ( "Excel Upload.." );

            // The empty dictionary is a placeholder. It is replaced by the result of
            // GetProcessingCostDataTableInExcel, or left unused when the read throws.
            Dictionary<string, DataTable> tables = new Dictionary<string, DataTable> ( );
            try {
                tables = GetProcessingCostDataTableInExcel ( FileName );
            }
            catch {
                SplashScreenManager.CloseForm ( );
                new MessBox ( "Excel File Error!" ).ShowDialog ( );
                return;
            }
            // A null result is a separate case from an exception. It is reported as a layout
            // mismatch, with a message giving 14 or 16 as the expected column counts.
            if ( tables == null ) {
                SplashScreenManager.CloseForm ( );
                new MessBox ( "엑셀 형식이 맞지 않습니다.\rColumn개수는 14(일반) Or 16(배터리,고전압)개가 되어야합니다." ).ShowDialog ( );
                return;
            }
            // The tab pages are built from the tables while the wait form is still up, and the
            // form is closed only after CreateProcessingCostTabPages returns.
            CreateProcessingCostTabPages ( tables );
            SplashScreenManager.CloseForm ( );
        }

        /// <summary>
        /// Exports processing cost by passing the whole tab control, so the save routine receives
        /// every tab page and not a single grid.
        /// </summary>
        private void toolStripMenuItem9_Click ( object sender, EventArgs e ) {
            YesNoBox yesnobox = new YesNoBox ( "Export Excel",
                "가공비 정보를 Excel파일로 저장하시겠습니까?", false );
            if ( yesnobox.ShowDialog ( ) == DialogResult.No )
                return;
            SaveProcessingCostToExcel ( xtraTabControlProcessingCost, String.Format ( "가공비_{0}", DateTime.Now.ToString ( "yyyyMMdd" ) ) );
        }
        #endregion

        /// <summary> 
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose ( bool disposing ) {
            // When disposing is true, the designer's components container is disposed if it
            // exists. base.Dispose runs in both cases.
            if ( disposing && ( components != null ) ) {
                components.Dispose ( );
            }
            base.Dispose ( disposing );
        }
    }
}
