/*
 * Shows the option reference records from the BomManager MongoDB collection in eight read-only
 * grids, one per option category, and lets the user replace them from Excel or export them to
 * Excel. DB_Load reads and sorts the whole collection, and SetGridAll splits it by category into
 * one DataTable per grid. Import replaces the grid contents and sets form_Edit. On closing, only
 * if form_Edit is set, getAllgridControl rebuilds the records from the grid tables and the
 * collection is emptied and refilled with them. Export borrows the region grid to hold a combined
 * table, then restores all eight grids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using MongoRepository;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Tool;

namespace WiringSystem.Presentor.Gui.Etc
{
    public partial class OptionReferenceForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set only by a successful import; while false, closing the form writes nothing back to
        /// the database.
        /// </summary>
        private bool form_Edit = false;

        public OptionReferenceForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent because SetGrid needs the grid controls and their
            // main views to exist.
            DB_Load();
        }

        private void DB_Load()
        {
            MongoRepository<MFGOptionReference> _dbOptRefD = new MongoRepository<MFGOptionReference>(HarnessAppSettings.BomManagerAddress);
            List<MFGOptionReference> _lstOptRef = _dbOptRefD.ToList();

            // Orders records by RefCode before grouping, so each category grid lists its rows in
            // RefCode order.
            _lstOptRef.Sort(SortOptCode);

            SetGridAll(_lstOptRef);
        }

        /// <summary>
        /// Each grid receives only the records of its own category, so records of any other
        /// category are not displayed.
        /// </summary>
        private void SetGridAll(List<MFGOptionReference> _OptRef)
        {
            SetGrid(gridControl_region, OptionCategory.REGION, _OptRef);
            SetGrid(gridControl_handle, OptionCategory.HANDLE, _OptRef);
            SetGrid(gridControl_engK, OptionCategory.ENG_K, _OptRef);
            SetGrid(gridControl_engE, OptionCategory.ENG_E, _OptRef);
            SetGrid(gridControl_mission, OptionCategory.MISSION, _OptRef);
            SetGrid(gridControl_body, OptionCategory.BODY, _OptRef);
            SetGrid(gridControl_myear, OptionCategory.M_YEAR, _OptRef);
            SetGrid(gridControl_frame, OptionCategory.FRAME, _OptRef);
        }

        /// <summary>
        /// Builds a new four-column DataTable for one category and binds it to the grid. The view's
        /// columns are cleared first so the grid creates them from this table's columns when
        /// DataSource is set. The hidden Id column carries each record's Id, which GetGrid reads
        /// back when saving.
        /// </summary>
        private void SetGrid(DevExpress.XtraGrid.GridControl CurrGridControl, OptionCategory optCategory, List<MFGOptionReference> _dbOptReference)
        {
            GridView gridView = (GridView)CurrGridControl.MainView;
            DataTable dataTable = new DataTable();
            gridView.Columns.Clear();
            dataTable.Columns.Add("Id");
            dataTable.Columns.Add("CODE");
            dataTable.Columns.Add("OPT");
            dataTable.Columns.Add("Description");

            // Category is compared with Equals. For example, with optCategory BODY, only BODY
            // records become rows.
            IEnumerable<MFGOptionReference> List_OptReference = from MFGOptionReference d in _dbOptReference
                                                                where d.Category.Equals(optCategory)
                                                                select d;
            foreach (MFGOptionReference data in List_OptReference)
            {
                DataRow dr = dataTable.NewRow();
                dr["Id"] = data.Id;
                dr["CODE"] = data.RefCode;
                dr["OPT"] = data.OptCode;
                dr["Description"] = data.Description;
                dataTable.Rows.Add(dr);
            }

            CurrGridControl.DataSource = dataTable;

            // Must follow the DataSource assignment: the view's columns, including "Id", only
            // exist once the table is bound.
            gridviewColumnset(gridView);

            gridView.BestFitColumns();
        }

        /// <summary>
        /// Sets a centred, untrimmed header on every column and makes all cells read-only and
        /// non-editable. Users therefore cannot change grid contents directly; only import replaces
        /// them.
        /// </summary>
        private static void gridviewColumnset(DevExpress.XtraGrid.Views.Base.ColumnView gridView)
        {
            foreach (var column in gridView.Columns)
            {
                var gridColumn = (column as GridColumn);
                gridColumn.AppearanceHeader.Options.UseTextOptions = true;
                gridColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                gridColumn.AppearanceHeader.Options.UseFont = true;
                gridColumn.AppearanceHeader.TextOptions.Trimming = Trimming.None;

                gridColumn.OptionsColumn.ReadOnly = true;
                gridColumn.OptionsColumn.AllowEdit = false;

                switch (gridColumn.FieldName)
                {
                    case "Id":
                        break;
                    case "DESCRIPTION":
                        gridColumn.AppearanceCell.Options.UseTextOptions = true;
                        gridColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                        break;
                }

            }
            // Throws if the view has no "Id" column, so this may only be called on a view bound to
            // a table that has one.
            gridView.Columns["Id"].Visible = false;
        }

        /// <summary>
        /// Replaces the entire collection with what the grids hold. DeleteAll runs before the
        /// records are added, so the collection is empty while the adds are in progress.
        /// </summary>
        private void OptionReferenceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (form_Edit == false) return;
            List<MFGOptionReference> lstOptReference = getAllgridControl();

            MongoRepository<MFGOptionReference> _dbOptRef = new MongoRepository<MFGOptionReference>(HarnessAppSettings.BomManagerAddress);
            _dbOptRef.DeleteAll();
            foreach (var r in lstOptReference)
            {
                _dbOptRef.Add(r);
            }
        }

        /// <summary>
        /// Collects records grid by grid in a fixed category order. A grid whose DataSource is not
        /// a DataTable contributes nothing.
        /// </summary>
        private List<MFGOptionReference> getAllgridControl()
        {
            List<MFGOptionReference> lstOptReference = new List<MFGOptionReference>();

            DataTable dataTable = gridControl_region.DataSource as DataTable;
            if (dataTable != null) lstOptReference.AddRange(GetGrid(dataTable, OptionCategory.REGION));
            dataTable = gridControl_handle.DataSource as DataTable;
            if (dataTable != null) lstOptReference.AddRange(GetGrid(dataTable, OptionCategory.HANDLE));
            dataTable = gridControl_engK.DataSource as DataTable;
            if (dataTable != null) lstOptReference.AddRange(GetGrid(dataTable, OptionCategory.ENG_K));
            dataTable = gridControl_engE.DataSource as DataTable;
            if (dataTable != null) lstOptReference.AddRange(GetGrid(dataTable, OptionCategory.ENG_E));
            dataTable = gridControl_mission.DataSource as DataTable;
            if (dataTable != null) lstOptReference.AddRange(GetGrid(dataTable, OptionCategory.MISSION));
            dataTable = gridControl_body.DataSource as DataTable;
            if (dataTable != null) lstOptReference.AddRange(GetGrid(dataTable, OptionCategory.BODY));
            dataTable = gridControl_myear.DataSource as DataTable;
            if (dataTable != null) lstOptReference.AddRange(GetGrid(dataTable, OptionCategory.M_YEAR));
            dataTable = gridControl_frame.DataSource as DataTable;
            if (dataTable != null) lstOptReference.AddRange(GetGrid(dataTable, OptionCategory.FRAME));

            return lstOptReference;
        }

        /// <summary>
        /// Category comes from the caller, that is, from which grid the table belongs to, not from
        /// any column. Every cell is converted with ToString, so the fields are always strings.
        /// </summary>
        private IList<MFGOptionReference> GetGrid(DataTable dataTable, OptionCategory _cat)
        {
            List<MFGOptionReference> datas = new List<MFGOptionReference>();

            foreach (DataRow dr in dataTable.Rows)
            {
                MFGOptionReference optionRef = new MFGOptionReference()
                {
                    Id = dr["Id"].ToString(),
                    OptCode = dr["OPT"].ToString(),
                    Category = _cat,
                    Description = dr["Description"].ToString(),
                    RefCode = dr["CODE"].ToString()
                };

                datas.Add(optionRef);
            }

            return datas;
        }

        /// <summary>
        /// The file name from the dialog goes straight to the Excel reader. A null result leaves
        /// the grids and form_Edit unchanged.
        /// </summary>
        private void barButtonItem_import_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExcelUtil excelUtil = new ExcelUtil();
            string fileName = excelUtil.ShowOpenExcelDialog("Select option Reference file");

            List<MFGOptionReference> lstImportOptRef = DesignDataExcelInput.GetOptionReferenceData(fileName);

            if (lstImportOptRef == null) return;

            // Marks the grids as changed, so the imported data replaces the collection when the
            // form closes.
            form_Edit = true;
            SetGridAll(lstImportOptRef);

            DevExpress.XtraEditors.XtraMessageBox.Show("Import 완료");
        }

        private void barButtonItem_export_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Reads the current grid data first so it can be restored after the region grid is
            // reused below.
            List<MFGOptionReference> lstOptReference = getAllgridControl();

            gridView_region.Columns.Clear();
            DataTable dataTable = new DataTable();

            // Columns of the exported sheet. The category column holds the text from
            // getCategoryStr, and the column "설명" is always left empty.
            dataTable.Columns.Add("OPT");
            dataTable.Columns.Add("전장DESCRPTION");
            dataTable.Columns.Add("구분");
            dataTable.Columns.Add("설명");
            dataTable.Columns.Add("코드");
            foreach (MFGOptionReference optRef in lstOptReference)
            {
                DataRow dr = dataTable.NewRow();
                dr["OPT"] = optRef.OptCode;
                dr["전장DESCRPTION"] = optRef.Description;
                dr["구분"] = getCategoryStr(optRef.Category);
                dr["설명"] = "";
                dr["코드"] = optRef.RefCode;

                dataTable.Rows.Add(dr);
            }

            // Temporarily puts the combined table of all categories into the region grid, so that
            // grid's view is what gets exported.
            gridControl_region.DataSource = dataTable;
            gridviewColumnset(gridView_myear);
            gridView_region.BestFitColumns();

            SaveFileDialog SaveFileDialog = new SaveFileDialog { Filter = "Excel files (*.xlsx)|*.xlsx", FileName = "OptionReference" };
            if (SaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The finally block rebuilds all eight grids from the saved list even if the
                    // export throws. The completion message is shown only when ExportToXlsx
                    // returns normally.
                    gridView_region.ExportToXlsx(SaveFileDialog.FileName);
                }
                finally
                {
                    SetGridAll(lstOptReference);
                }

                DevExpress.XtraEditors.XtraMessageBox.Show("저장 완료");
            }
            else
            {
                // A cancelled dialog also restores the region grid's normal contents.
                SetGridAll(lstOptReference);
            }
        }
        /// <summary>
        /// Maps a category to its Korean label for the export sheet; any category not listed yields
        /// an empty string.
        /// </summary>
        private string getCategoryStr(OptionCategory cat)
        {
            string str = "";
            switch (cat)
            {
                case OptionCategory.REGION: str = "지역사양"; break;
                case OptionCategory.HANDLE: str = "DRI 사양"; break;
                case OptionCategory.ENG_K: str = "ENG 종류"; break;
                case OptionCategory.ENG_E: str = "ENG 사양"; break;
                case OptionCategory.MISSION: str = "T/M 사양"; break;
                case OptionCategory.BODY: str = "BODY 사양"; break;
                case OptionCategory.M_YEAR: str = "연식정보"; break;
                case OptionCategory.FRAME: str = "프레임사양"; break;
            }
            return str;
        }

        /// <summary>
        /// Orders two records by RefCode by sorting a two-element list with the default string
        /// comparer and checking which code comes first. For example, o1 "R1" and o2 "B2" sort as
        /// ["B2","R1"], so the method returns 1 and o1 goes after o2. Equal codes return 0.
        /// </summary>
        private static int SortOptCode(MFGOptionReference o1, MFGOptionReference o2)
        {
            if (o1.RefCode == o2.RefCode) return 0;
            List<string> strList = new List<string>() { o1.RefCode, o2.RefCode };
            strList.Sort();
            if (strList[0] == o1.RefCode) return -1;
            else if (strList[0] == o2.RefCode) return 1; else return 0;
        }
    }
}
