/*
 * Turns the library form's grids into record lists, styles grid columns and bands by field name,
 * and handles the import, export and save ribbon buttons. Import and export both pick one grid
 * from the selected main tab and, for the equipment and standard-time tabs, the selected sub-tab.
 * Import passes the first table read from a chosen Excel workbook to a loader for that grid.
 * Export writes the grid's view to an .xlsx file with the IDNO column shown for the duration. Save
 * rebuilds each repository collection at the manager address from the grids and keeps the same
 * lists in the form's fields.
 */
namespace WiringSystem.Presentor.Gui
{
    #region using directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;

    using DevExpress.XtraEditors;
    using DevExpress.Utils;
    using WiringSystem.Presentor.Management;
    using WiringSystem.Presentor.Tool;

    using DevExpress.XtraPrinting;
    using DevExpress.XtraTab;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraEditors.ViewInfo;
    using DevExpress.XtraSplashScreen;
    #endregion

    public partial class ManHourLibraries : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Builds one STInfo_Assy per row of the assembly standard-time grid's DataTable, in table
        /// order. It reads the bound table, not the view, so grid sorting or filtering does not
        /// change which rows come back. Text fields take the cell's ToString(), so a DBNull cell
        /// becomes an empty string rather than null.
        /// </summary>
        List<STInfo_Assy> getSTInfoAssy()
        {
            DataTable dt = gridControlST_Assy.DataSource as DataTable;
            List<STInfo_Assy> results = new List<STInfo_Assy>();

            foreach (var dr_ in dt.Rows)
            {
                DataRow dr = dr_ as DataRow;

                double counts = string.IsNullOrEmpty(dr["Counts"].ToString()) ? 0 : Convert.ToDouble(dr["Counts"].ToString());
                double mod = string.IsNullOrEmpty(dr["MOD"].ToString()) ? 0 : Convert.ToDouble(dr["MOD"].ToString());
                double time = string.IsNullOrEmpty(dr["UseTime"].ToString()) ? 0 : Convert.ToDouble(dr["UseTime"].ToString());
                double modapts = string.IsNullOrEmpty(dr["MODAPTS"].ToString()) ? 0 : Convert.ToDouble(dr["MODAPTS"].ToString());
                double stand = string.IsNullOrEmpty(dr["StandardTime"].ToString()) ? 0 : Convert.ToDouble(dr["StandardTime"].ToString());

                // The mId column feeds Id; every other property reads the column of the same name.
                STInfo_Assy item = new STInfo_Assy()
                {
                    Id = dr["mId"].ToString(),
                    IDNO = dr["IDNO"].ToString(),
                    ManageNo = dr["ManageNo"].ToString(),
                    CategoryL = dr["CategoryL"].ToString(),
                    CategoryM = dr["CategoryM"].ToString(),
                    Category1 = dr["Category1"].ToString(),
                    Category2 = dr["Category2"].ToString(),
                    Unit = dr["Unit"].ToString(),
                    ObjUnit = dr["ObjUnit"].ToString(),
                    Counts = counts,
                    MOD = mod,
                    UseTime = time,
                    MODAPTS = modapts,
                    StandardTime = stand
                };

                results.Add(item);
            }

            return results;
        }

        /// <summary>
        /// Reads the user-level grid the same way. Level stays as text, and Value uses the same
        /// empty-means-zero rule, so a blank Value is returned as 0.
        /// </summary>
        List<STUserLevel> getSTUserLevel()
        {
            DataTable dt = gridControlUserLevel.DataSource as DataTable;
            List<STUserLevel> results = new List<STUserLevel>();

            foreach (var dr_ in dt.Rows)
            {
                DataRow dr = dr_ as DataRow;

                STUserLevel item = new STUserLevel()
                {
                    Id = dr["mId"].ToString(),
                    Level = dr["Level"].ToString(),
                    Value = string.IsNullOrEmpty(dr["Value"].ToString()) ? 0 : Convert.ToDouble(dr["Value"].ToString()),
                };

                results.Add(item);
            }

            return results;
        }

        /// <summary>
        /// Shows the band with centred, wrapping header text, then appends it to the given banded
        /// view. Bands therefore appear in the order this method is called.
        /// </summary>
        private void setGridBandHeader(DevExpress.XtraGrid.Views.BandedGrid.GridBand band, DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bGridView)
        {
            band.Visible = true;
            band.AppearanceHeader.Options.UseTextOptions = true;
            band.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            band.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;

            bGridView.Bands.Add(band);
        }

        /// <summary>
        /// Gives a banded column the same header style that setGridColumn uses, then applies a rule
        /// chosen by field name.
        /// </summary>
        private void setGridBandColumn(DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column)
        {
            column.Visible = true;
            column.AppearanceHeader.Options.UseTextOptions = true;
            column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            column.AppearanceHeader.TextOptions.Trimming = Trimming.EllipsisCharacter;
            column.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;

            switch (column.FieldName)
            {
                // mId is hidden. Subsidiary, Name, "0", "1" and EquipName are left-aligned and
                // cannot be edited.
                case "mId":
                    column.Visible = false;
                    break;
                case "Subsidiary":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;
                case "Name":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;
                case "0":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;
                case "1":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;

                case "EquipName":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;


                // Any other banded column only gets default cell alignment and keeps whatever edit
                // settings it already had.
                default:
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Default;
                    break;
            }
        }

        /// <summary>
        /// Applies the shared header style to a plain grid column, then a rule chosen by field
        /// name. Key and computed fields are hidden, descriptive fields are made read-only, and
        /// value fields get editors, number formats or merging. Field names with no case keep their
        /// other settings.
        /// </summary>
        private void setGridColumn(DevExpress.XtraGrid.Columns.GridColumn column)
        {
            column.Visible = true;
            column.AppearanceHeader.Options.UseTextOptions = true;
            column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            column.AppearanceHeader.TextOptions.Trimming = Trimming.EllipsisCharacter;
            column.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;

            switch (column.FieldName)
            {
                // mId and IDNO stay in the source table because the readers and saves use them,
                // but they are not shown. Export makes IDNO visible only while it writes the file.
                case "mId":
                    column.Visible = false;
                    break;

                case "IDNO":
                    column.Visible = false;
                    break;


                case "ManageNo":
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;

                // ProcID and No are both merge-enabled and locked, so they read as shared labels
                // across adjacent rows.
                case "ProcID":
                    column.OptionsColumn.AllowMerge = DefaultBoolean.True;
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;

                case "No":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Default;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.True;
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;

                // Price uses the repositoryItemPrice editor and the "n" format. That format uses
                // the current culture's default number of decimals and group separators, so 1234.5
                // typically shows as 1,234.50.
                case "Price":
                    column.ColumnEdit = repositoryItemPrice;
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Default;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.True;
                    column.DisplayFormat.FormatType = FormatType.Numeric;
                    column.DisplayFormat.FormatString = "n";
                    break;

                case "Space":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Default;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.True;
                    column.DisplayFormat.FormatType = FormatType.Numeric;
                    column.DisplayFormat.FormatString = "n";
                    break;

                case "Size":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.True;
                    break;

                // WorkTime shares the Price editor, but this method sets no display format for it.
                case "WorkTime":
                    column.ColumnEdit = repositoryItemPrice;
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Default;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.True;
                    break;

                case "Level":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.True;
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;

                // Value has its own editor and the "n3" format, so 0.5 shows as 0.500.
                // getSTUserLevel reads these values back as doubles.
                case "Value":
                    column.ColumnEdit = repositoryItemValue;
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Default;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.True;
                    column.DisplayFormat.FormatType = FormatType.Numeric;
                    column.DisplayFormat.FormatString = "n3";
                    break;

                // The category, process-name and equipment-name columns can only be viewed here.
                // Of them, only Category2 also allows merging.
                case "CategoryL":
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;

                case "Category":
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;

                case "CategoryM":
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;

                case "CategoryS":
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;

                case "Category1":
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;

                case "Category2":
                    column.OptionsColumn.AllowMerge = DefaultBoolean.True;
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;

                case "ProcName":
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;

                case "EquipName":
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;

                // Unit and ObjUnit are centred and merge-enabled, but they stay editable.
                case "Unit":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.True;
                    break;

                case "ObjUnit":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.True;
                    break;

                case "MOD":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Default;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.True;
                    break;

                case "UseTime":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Default;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.True;
                    break;

                // MODAPTS, StandardTime, Counts and ResultTime are hidden from view. getSTInfoAssy
                // still reads MODAPTS, StandardTime and Counts from the DataTable, so those
                // columns must stay in the source table.
                case "MODAPTS":
                    column.Visible = false;
                    break;

                case "StandardTime":
                    column.Visible = false;
                    break;

                case "Counts":
                    column.Visible = false;
                    break;

                case "ResultTime":
                    column.Visible = false;
                    break;
            }

            // The width is sized last, so it reflects the header wrapping, formats and editors set
            // above.
            column.BestFit();
        }

        /// <summary>
        /// Fills the grid under the current tab from an Excel workbook. The place tab has no
        /// import. A cancelled file dialog or a null table list ends the method without any change.
        /// </summary>
        private void barButtonItem_import_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            GridControl gridControl = new GridControl();

            // The grid is chosen by the main tab page's Name. For the equipment and standard-time
            // tabs, the selected sub-tab page object decides which grid is used.
            switch (tabControl_Main.SelectedTabPage.Name)
            {
                case "tabPagePlace":
                    gridControl = null;
                    break;

                case "tabPageUPH":
                    gridControl = gridControlUPH;
                    break;

                case "tabPageEquipMain":
                    if (tabControlEquip.SelectedTabPage == tabPageEquipCrimp)
                        gridControl = gridControlEquipCrimp;

                    if (tabControlEquip.SelectedTabPage == tabPageEquipAssy)
                        gridControl = gridControlEquipAssy;

                    break;

                case "tabPageSTMain":
                    if (tabControlST.SelectedTabPage == tabPageST_Sub)
                        gridControl = gridControlST_Sub;

                    if (tabControlST.SelectedTabPage == tabPageST_Assy)
                        gridControl = gridControlST_Assy;

                    break;
            }

            if (gridControl == null) return;

            ExcelUtil xlsxUtil = new ExcelUtil();
            var path = xlsxUtil.ShowOpenExcelDialog("Select Excel File");

            if (string.IsNullOrEmpty(path)) return;

            var tables = xlsxUtil.GetExcelTables(path);

            if (tables == null) return;

            // The loader is chosen by the grid control's Name string, so a grid whose Name matches
            // no case falls to default and nothing is loaded. Only tables[0] is used, and any
            // further tables are ignored.
            switch (gridControl.Name)
            {
                case "gridControlUPH":
                    getExcelUPH(tables[0]);
                    break;

                case "gridControlEquipCrimp":
                    getExcelEquipCrimp(tables[0]);
                    break;

                case "gridControlEquipAssy":
                    getExcelEquipAssy(tables[0]);
                    break;

                case "gridControlST_Sub":
                    getExcelStSub(tables[0]);
                    break;

                case "gridControlST_Assy":
                    getExcelStAssy(tables[0]);
                    break;

                default: break;
            }
        }



        /// <summary>
        /// Exports the grid under the current tab to an .xlsx file. The UPH tab uses a fixed
        /// default file name, and the equipment and standard-time tabs use the selected sub-tab's
        /// caption. The place tab leaves gridControl null, so nothing is exported.
        /// </summary>
        private void barButtonItem_export_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string gridName = "";
            GridControl gridControl = null;

            switch (tabControl_Main.SelectedTabPage.Name)
            {
                case "tabPagePlace": break;

                case "tabPageUPH":

                    gridName = "법인별UPH";
                    gridControl = gridControlUPH;
                    break;

                case "tabPageEquipMain":

                    if (tabControlEquip.SelectedTabPage == tabPageEquipCrimp)
                        gridControl = gridControlEquipCrimp;

                    if (tabControlEquip.SelectedTabPage == tabPageEquipAssy)
                        gridControl = gridControlEquipAssy;

                    gridName = tabControlEquip.SelectedTabPage.Text;

                    break;

                case "tabPageSTMain":

                    if (tabControlST.SelectedTabPage == tabPageST_Sub)
                        gridControl = gridControlST_Sub;

                    if (tabControlST.SelectedTabPage == tabPageST_Assy)
                        gridControl = gridControlST_Assy;

                    gridName = tabControlST.SelectedTabPage.Text;
                    break;

            }

            if (gridControl == null) return;

            // Only a GridView main view is exported; any other view type returns before a dialog
            // is shown.
            var gridView = gridControl.MainView as GridView;

            if (gridView == null) return;

            // IDNO is made visible so the exported sheet includes it alongside the shown columns.
            foreach (var obj in gridView.Columns)
            {
                GridColumn item = obj as GridColumn;

                if (item.FieldName.Equals("IDNO"))
                    item.Visible = true;
            }

            var fileDialog = new SaveFileDialog
            {
                Filter = "Excel files (*.xlsx)|*.xlsx",
                FileName = gridName
            };

            // The file is written only when the user confirms the dialog.
            if (fileDialog.ShowDialog() == DialogResult.OK)
                gridView.ExportToXlsx(fileDialog.FileName);

            // IDNO is hidden again whether the user saved or cancelled, which restores the state
            // setGridColumn sets.
            foreach (var obj in gridView.Columns)
            {
                GridColumn item = obj as GridColumn;

                if (item.FieldName.Equals("IDNO"))
                    item.Visible = false;
            }
        }

        /// <summary>
        /// Saves every library table behind a wait form, then shows a completion message. Each
        /// collection is handled the same way in turn: a repository is opened at the manager
        /// address, emptied, and filled with the list built from its grid. That list is also stored
        /// in the matching m_ field, so the form's fields match what was written.
        /// </summary>
        private void barButtonItem_Save_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            // Any wait form already open is closed first, so only this save's form is shown.
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            // Shows LoadingPanelForm, then sets its caption and description through
            // SplashScreenManager.Default. Those calls rely on the form having just been shown.
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("Library");
            SplashScreenManager.Default.SetWaitFormDescription("Save Data...");

            // Save Data.
            var repoUPH = new MongoRepository.MongoRepository<ManHourUphDataPool>(
                HarnessAppSettings.ManHourManagerAddress);
            // Each table is cleared and then written back from its grid data, so the database
            // holds only what the grid holds at this moment. If a getter throws after DeleteAll,
            // that collection stays empty until the next save. The tables are cleared one after
            // another with no transaction across them, so an earlier table can already be replaced
            // when a later one fails.
            // The standard-time grids are read before any table is cleared.
            List<STInfo_Sub> stInfoSub = getSTInfoSub();
            List<STInfo_Assy> stInfoAssy = getSTInfoAssy();
            repoUPH.DeleteAll();
            // The UPH grid is read only after its collection is cleared. A failure in
            // getUPHGridData therefore leaves that collection empty.
            m_ManHourUPHdata = getUPHGridData();
            repoUPH.Update(m_ManHourUPHdata);

            var repoPlace = new MongoRepository.MongoRepository<Place_Info_Assembly>(
                HarnessAppSettings.ManHourManagerAddress);
            repoPlace.DeleteAll();
            m_PlaceInfo_Assy = getPlaceAssyData();
            repoPlace.Update(m_PlaceInfo_Assy);

            var repoEquip_Crimp = new MongoRepository.MongoRepository<Equipment_Info_Crimp>(
                HarnessAppSettings.ManHourManagerAddress);
            repoEquip_Crimp.DeleteAll();
            m_EquipmentData_Crimp = getEquipGridCrimp();
            repoEquip_Crimp.Update(m_EquipmentData_Crimp);

            var repoEquip_Assy = new MongoRepository.MongoRepository<Equipment_Info>(
                HarnessAppSettings.ManHourManagerAddress);
            repoEquip_Assy.DeleteAll();
            m_EquipmentData_Assy = getEquipGridAssy();
            repoEquip_Assy.Update(m_EquipmentData_Assy);

            var repoSTSub = new MongoRepository.MongoRepository<STInfo_Sub>(
                HarnessAppSettings.ManHourManagerAddress);
            repoSTSub.DeleteAll();
            // Uses the list read at the start rather than reading the grid again, so both
            // standard-time collections get the grid state from before any deletes.
            m_STinfo_Sub = stInfoSub;
            repoSTSub.Update(m_STinfo_Sub);

            var repoSTAssy = new MongoRepository.MongoRepository<STInfo_Assy>(
                HarnessAppSettings.ManHourManagerAddress);
            repoSTAssy.DeleteAll();
            m_STinfo_Assy = stInfoAssy;
            repoSTAssy.Update(m_STinfo_Assy);

            var repoSTUser = new MongoRepository.MongoRepository<STUserLevel>(
                HarnessAppSettings.ManHourManagerAddress);
            repoSTUser.DeleteAll();
            // User levels are read from the grid at this point, so a non-numeric Value stops the
            // save after all the earlier collections have been rewritten.
            m_STUserLevel = getSTUserLevel();
            repoSTUser.Update(m_STUserLevel);

            SplashScreenManager.CloseForm();

            // The message is fixed text; it does not report how many records were written.
            XtraMessageBox.Show("저장 완료");


        }
    }

}
