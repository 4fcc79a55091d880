/*
 * Sets up the banded grids that show crimp man-hour results and handles their drawing, merging,
 * popup and Excel export events. setGridBandHeader and setGridBandColumn style each band and
 * column, and pick alignment, merging, font and editor by field name. The event handlers shade
 * cells and rows, merge equipment-detail rows by PartNumber, and open ManHourAutoCrimpSelectForm
 * with one of three dictionaries. The export handlers read the grids hosted on xtraTabControl, or
 * build a temporary combined view from mResult in a throwaway tab.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraSplashScreen;

using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Tool;

namespace WiringSystem.Presentor.Gui
{
    public partial class ManHourResultFormCrimp : XtraForm
    {
        #region Grid 설정
        /// <summary>
        /// Sets the band visible with a centred, wrapping header, then applies exceptions. The hide
        /// check runs after the visibility line, so it wins. The band is added to the view only
        /// after it is fully configured.
        /// </summary>
        private void setGridBandHeader(GridBand band, BandedGridView bGridView)
        {
            band.Visible = true;
            band.AppearanceHeader.Options.UseTextOptions = true;
            band.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            band.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;

            // The name match is exact and case-sensitive. Pinning to the left keeps this band in
            // view while the other bands scroll horizontally.
            if (band.Name.Equals("item"))
                band.Fixed = FixedStyle.Left;
            if (band.Caption.Equals("내전압") || band.Caption.Equals("링단자"))
                band.Visible = false;
            bGridView.Bands.Add(band);
        }

        /// <summary>
        /// Starts every column as visible, read-only, non-merging and right-aligned, and attaches
        /// it to ownerBand. The switch on FieldName then overrides this for known fields. BestFit
        /// runs last so the width reflects the final font and editor.
        /// </summary>
        private void setGridBandColumn(BandedGridColumn column, GridBand ownerBand, bool equipView)
        {
            column.Visible = true;
            column.AppearanceHeader.Options.UseTextOptions = true;
            column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            column.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            column.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;

            column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            column.OptionsColumn.AllowEdit = false;
            column.OptionsColumn.ReadOnly = true;

            column.OwnerBand = ownerBand;

            switch (column.FieldName)
            {
                // These fields are hidden but remain bound to the view.
                case "Check_WithStandVol":
                case "Check_WithStandVolWater":
                case "Check_RingTmlAirCheck":
                case "Circuit":
                    column.Visible = false;
                    break;
                case "Subsidiary":
                case "Model":
                case "Item":
                case "PartNumber":
                case "Category":
                case "subno":
                case "cir_no":
                case "w_name":
                case "color":
                case "fpc":
                case "fsd":
                case "ftml":
                case "tsd":
                case "ttml":
                case "tpc":
                case "ftml2":
                case "ftml3":
                case "ttml2":
                case "ttml3":
                case "fpc1":
                case "fpc2":
                case "fpc3":
                case "fpc4":
                case "fpc5":
                case "tpc1":
                case "tpc2":
                case "tpc3":
                case "tpc4":
                case "tpc5":
                case "f_cno":
                case "f_hno":
                case "l_c_id":
                case "l_c_loc":
                case "t_cno":
                case "t_hno":
                case "r_c_id":
                case "r_c_loc":
                case "ad":
                case "acir_no":
                case "bd":
                case "bcir_no":
                case "w_code":
                case "tw":
                case "cir_no1":
                case "cir_no2":
                case "cir_no3":
                case "cir_no4":
                case "cir_no5":
                case "opt_code":
                case "grpno":
                case "l_c_grp":
                case "r_c_grp":
                    // Identifier and code fields are centred instead of using the right alignment
                    // set above.
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    break;
                case "jsb":
                case "j_sym1":
                case "j_sym2":
                case "j_sym3":
                case "j_sym4":
                case "j_sym5":
                case "j_sym6":
                case "j_sym7":
                    // These symbol fields use a named 9-point font instead of the default cell
                    // font.
                    column.AppearanceCell.Options.UseTextOptions = true;
                    column.AppearanceCell.Font = new Font("돋움체", 9);
                    break;
                case "Work_D":
                    // Work_D is the only field that turns merging on. This takes effect only in a
                    // view whose AllowCellMerge option is enabled.
                    column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
                    break;
                case "Plan_Y":
                case "Plan_M":
                case "Plan_D":
                case "Circuits":
                case "sq":
                case "fstrip":
                case "tstrip":
                    // These fields keep merging off, which matches the value set above. Listing
                    // them keeps them out of the default branch, so they get no numeric editor.
                    column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                    break;
                default:
                    // Any field not named above gets a numeric repository editor: repEditNumN2
                    // when equipView is true, otherwise repEditNumD.
                    column.ColumnEdit = equipView ? repEditNumN2 : repEditNumD;
                    break;
            }

            column.BestFit();
        }
        #endregion

        #region Grid Event
        /// <summary>
        /// Shades a cell when its field is not in sumCol and its value text is not exactly "0". For
        /// example, a value of 3 in an unlisted column is shaded, while 0 in the same column, or
        /// any value under Model, is not. The array is rebuilt on every cell draw.
        /// </summary>
        private void bandedGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            string[] sumCol = { 
        "Subsidiary", "Model", "Item", "PartNumber",
        "Plan_Y","Plan_M","Plan_D",
        "Circuit", "Circuits", "Work_D", "subno", "cir_no", "w_name",
        "sq", "color", "dim", "fstrip", "tstrip","fpc","fsd","ftml",
        "jsb","tsd","ttml","tpc","ftml2","ftml3","ttml2","ttml3",
        "fpc1","fpc2","fpc3","fpc4","fpc5","tpc1","tpc2","tpc3","tpc4","tpc5",
        "a_dim","dim_p","fw_in","tw_in","f_adj","t_adj","f_cno","f_hno",
        "l_c_id","l_c_loc","t_cno","t_hno","r_c_id","r_c_loc",
        "ad","acir_no","bd","bcir_no","j_sym1","j_sym2","j_sym3","j_sym4","j_sym5","j_sym6","j_sym7",
        "mdim1","mdim2","mdim3","mdim4","w_code","tw","cir_no1",
        "cir_no2","cir_no3","cir_no4","cir_no5","sl","sr",
        "m1","m2","m3","m4","tl","tr","cutstl","cutstr","m_str","opt_code",
        "grpno","l_c_grp","r_c_grp"
      };

            // Both checks are exact string comparisons, so a value shown as "0.0" would still be
            // shaded.
            if (sumCol.Contains(e.Column.FieldName) == false && (e.CellValue).ToString() != "0")
            {
                // This is the same colour that bandedGridViewEquipDetail_RowStyle uses for its
                // first category.
                e.Appearance.BackColor = Color.FromArgb(217, 225, 242);
            }
        }
        #endregion

        #region 저장
        /// <summary>
        /// Collects every GridControl placed directly on each tab page and pairs it with that tab's
        /// title, then writes all of them into one workbook through ExcelUtil. A tab holding two
        /// grids produces two entries with the same sheet name.
        /// </summary>
        private void barButtonItem_ToExcelSheet_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveFileDialog saveDialog = new SaveFileDialog { Filter = "Excel files (*.xls)|*.xlsx", FileName = "가공원수산출.xlsx" };
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                Dictionary<int, string> sheetList = new Dictionary<int, string>();
                List<GridControl> gridList = new List<GridControl>();

                int sheetCount = 0;
                // TabPages is enumerated as object, so each entry is cast. Anything that is not an
                // XtraTabPage is skipped.
                foreach (var tab in xtraTabControl.TabPages)
                {
                    XtraTabPage tabPage = tab as XtraTabPage;
                    if (tabPage == null)
                        continue;

                    string sheet = tabPage.Text;
                    foreach (Control control in tabPage.Controls)
                    {
                        GridControl grid = control as GridControl;
                        if (grid == null)
                            continue;

                        // Refresh redraws the grid before it is added to the export list.
                        grid.Refresh();
                        gridList.Add(grid);
                        // The key equals the grid's index in gridList, so sheet name i belongs to
                        // grid i.
                        sheetList.Add(sheetCount, sheet);

                        sheetCount++;
                    }
                }

                // When no tab holds a grid, nothing is written and no message appears. The message
                // is shown only after the export call returns.
                if (sheetList.Count > 0 && gridList.Count > 0)
                {
                    //엑셀로 그리드를 다 저장시키기 
                    ExcelUtil.MultipleSheetsExportToExcel(saveDialog.FileName, sheetList, gridList);
                    XtraMessageBox.Show("저장 완료");
                }
            }
        }

        /// <summary>
        /// Exports the main view of each grid on the selected tab. Each grid gets its own save
        /// dialog, and the user can cancel each one separately.
        /// </summary>
        private void barButtonItem_ToExcel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            XtraTabPage tabPage = xtraTabControl.SelectedTabPage;
            // ".xls" is removed wherever it occurs in the tab title. For example, a tab titled
            // "A.xls" suggests the fixed prefix followed by "A".
            string fileName = "가공원수_" + tabPage.Text.Replace(".xls", "");

            foreach (Control control in tabPage.Controls)
            {
                GridControl grid = control as GridControl;
                if (grid == null)
                    continue;

                DevExpress.XtraGrid.Views.Base.BaseView baseView = grid.MainView;
                SaveFileDialog sfd = new SaveFileDialog { Filter = "Excel files (*.xlsx)|*.xlsx", FileName = fileName };
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // RefreshData reloads rows from the data source before the view is written to
                    // the chosen file.
                    baseView.RefreshData();
                    baseView.ExportToXlsx(sfd.FileName);
                }
            }
        }
        #endregion

        /// <summary>
        /// Decides merging for a pair of cells from the PartNumber values of their two rows.
        /// Setting Handled replaces the grid's own value comparison, so cells merge by part number
        /// whatever the column holds. For example, rows with P1, P1, P2 merge the first two. The
        /// view must be bound to DataRow-backed data.
        /// </summary>
        private void bandedGridViewEquipDetail_CellMerge(object sender, CellMergeEventArgs e)
        {
            BandedGridView view = sender as BandedGridView;
            DataRow wiring = view.GetDataRow(e.RowHandle1);
            DataRow wiring2 = view.GetDataRow(e.RowHandle2);

            string partNumber = wiring["PartNumber"].ToString();
            string partNumber2 = wiring2["PartNumber"].ToString();

            // ToString on DBNull gives an empty string, so two rows with no PartNumber also merge.
            e.Merge = partNumber.Equals(partNumber2);
            e.Handled = true;
        }

        /// <summary>
        /// Colours whole rows by the display text of their Category cell.
        /// </summary>
        private void bandedGridViewEquipDetail_RowStyle(object sender, RowStyleEventArgs e)
        {
            GridView view = sender as GridView;

            // Only data rows have non-negative handles, so group and special rows keep their
            // default style.
            if (e.RowHandle >= 0)
            {
                string category = view.GetRowCellDisplayText(e.RowHandle, view.Columns["Category"]);
                if (category == "필요설비")
                {
                    e.Appearance.BackColor = Color.FromArgb(217, 225, 242);
                }
                // This is a separate if rather than an else, but the two values differ, so at most
                // one colour applies.
                if (category == "작업 UPH")
                {
                    e.Appearance.BackColor = Color.FromArgb(245, 245, 245);
                }
            }
        }

        /// <summary>
        /// Opens a non-modal selection form over saS_Dic, so this form stays usable while it is
        /// open.
        /// </summary>
        private void barButtonItemSeal_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ManHourAutoCrimpSelectForm autoSelect = new ManHourAutoCrimpSelectForm(saS_Dic);
            autoSelect.Show();
        }

        /// <summary>
        /// Same as the handler above, but passes saD_Dic.
        /// </summary>
        private void barButtonItemDouble_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ManHourAutoCrimpSelectForm autoSelect = new ManHourAutoCrimpSelectForm(saD_Dic);
            autoSelect.Show();
        }

        /// <summary>
        /// Same as the handler above, but passes saM_Dic.
        /// </summary>
        private void barButtonItemMStrip_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ManHourAutoCrimpSelectForm autoSelect = new ManHourAutoCrimpSelectForm(saM_Dic);
            autoSelect.Show();
        }

        /// <summary>
        /// Builds a temporary banded view, sets its columns with crimpGridViewColumnSet and fills
        /// it from mResult with crimpGridViewDataSetAll. It then offers to save the view as xlsx
        /// behind a loading panel and removes the temporary tab.
        /// </summary>
        private void barButtonItem_ToExcelAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            #region Grid 설정
            BandedGridView mergedView = new BandedGridView();
            // This turns merging on at the view level; each column's AllowMerge setting still
            // decides whether that column merges.
            mergedView.OptionsView.AllowCellMerge = true;
            mergedView.OptionsView.AllowHtmlDrawHeaders = true;
            mergedView.OptionsView.ColumnAutoWidth = false;
            mergedView.OptionsView.EnableAppearanceEvenRow = true;
            mergedView.OptionsView.ShowGroupPanel = false;
            mergedView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            mergedView.OptionsView.ShowIndicator = false;
            mergedView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            mergedView.OptionsPrint.AutoWidth = false;
            // The combined view reuses the same cell-shading rule as the other views.
            mergedView.CustomDrawCell += new RowCellCustomDrawEventHandler(bandedGridView_CustomDrawCell);

            GridControl mergedGridControl = new GridControl();
            mergedGridControl.MainView = mergedView;
            mergedGridControl.Dock = DockStyle.Fill;
            mergedView.GridControl = mergedGridControl;
            #endregion

            crimpGridViewColumnSet(mergedView);

            #region Tab 설정
            string sheetName = "가공원수(All)";

            XtraTabPage tabPage = new XtraTabPage();
            // The grid is hosted in a tab added to xtraTabControl before data is loaded and
            // columns are best-fitted.
            tabPage.Controls.Add(mergedGridControl);
            tabPage.Text = sheetName;
            xtraTabControl.TabPages.Add(tabPage);
            #endregion

            crimpGridViewDataSetAll(mergedGridControl, mergedView, mResult);

            mergedView.BestFitColumns();
            mergedGridControl.Select();

            SaveFileDialog sfd = new SaveFileDialog { Filter = "Excel files (*.xlsx)|*.xlsx", FileName = sheetName };
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // Closes any wait form already showing before a new one is opened.
                if (SplashScreenManager.Default != null)
                    SplashScreenManager.CloseForm();

                SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
                SplashScreenManager.Default.SetWaitFormCaption("가공 원수 All");
                SplashScreenManager.Default.SetWaitFormDescription("저장하는 중...");

                mergedView.RefreshData();
                // The default Xlsx options from a new ExportOptions are used.
                ExportOptions options = new ExportOptions();
                mergedView.ExportToXlsx(sfd.FileName, options.Xlsx);

                SplashScreenManager.CloseForm();
            }

            // The temporary tab is removed whether the user saved or cancelled.
            xtraTabControl.TabPages.Remove(tabPage);
        }
    }
}
