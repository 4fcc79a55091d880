/*
 * Compares manufacturing data between a "before" and an "after" harness and shows the differences
 * in up to three tabs: usage (BOM) rows, sub-list rows and a drawing overlay. The constructor
 * stores both sides' revision IDs, part numbers and optional Excel file paths, sets tab visibility
 * from the two check flags, then calls CompareMFGData at once, so all comparison work runs before
 * the form is shown. Each side's data comes from the BOM database when its file name is empty,
 * otherwise from Excel files next to the given base path. CompareBOM and CompareSUB fill the two
 * grids and filter them on a Result column. CompareDWG builds a figure comparison for the CAD
 * control. The menu handlers export or print whichever tab is selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Drawing.Printing;

using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Bom;
using WiringSystem.Presentor.Gui.Print;
using WiringSystem.Model;

using ZenbeNex;
using ZenbeNex.View;
using ZenbeNex.Helper;
using MongoRepository;
using MongoDB.Driver.Builders;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPrinting;
using DevExpress.XtraSplashScreen;
using WiringSystem.Presentor.Tool;
using System.IO;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Report;
using WiringSystem.Presentor.Report.Data;

namespace WiringSystem.Presentor.Gui
{
    public partial class CompareMFGDataForm : XtraForm
    {
        /// <summary>
        /// Revision ID, part number and revision suffix of the "before" side; the suffix is filled
        /// in by CompareMFGData from the revision record as "-" plus its manufacturing revision.
        /// </summary>
        private string beforeRevID { get; set; }
        private string beforePartNumber { get; set; }
        private string beforeRevNo { get; set; }

        /// <summary>
        /// Same three values for the "after" side; when the two revision IDs are equal, CompareDWG
        /// loads the design only once and reuses it for both sides.
        /// </summary>
        private string afterRevID { get; set; }
        private string afterPartNumber { get; set; }
        private string afterRevNo { get; set; }

        /// <summary>
        /// Optional Excel source for the "before" side: the file name decides whether the database
        /// or Excel is used, the path is the base that "-usg" or "-sub" and the extension are
        /// appended to, and the extension is ".xlsx" or ".xls".
        /// </summary>
        private string _bFile { get; set; }
        private string _bPath { get; set; }
        private string _bFileExp { get; set; }

        /// <summary>
        /// Same three values for the "after" side, used in the same way.
        /// </summary>
        private string _aFile { get; set; }
        private string _aPath { get; set; }
        private string _aFileExp { get; set; }

        /// <summary>
        /// Shared name of the form
        /// "&lt;beforePN&gt;&lt;beforeRev&gt;_to_&lt;afterPN&gt;&lt;afterRev&gt;", used in the
        /// window title and as the default export file name.
        /// </summary>
        private string fileName { get; set; }
        /// <summary>
        /// Set to true in the constructor and not changed anywhere else in this class.
        /// </summary>
        public bool canShow { get; set; }

        /// <summary>
        /// Check flags: _BOMChk controls both the usage and sub-list comparisons and tabs, _DWGChk
        /// controls the drawing comparison and tab.
        /// </summary>
        private bool _BOMChk { get; set; }
        private bool _DWGChk { get; set; }

        /// <summary>
        /// bfFile and afFile must not be null, because ToUpper is called on them; an empty string
        /// means that side is read from the database.
        /// </summary>
        public CompareMFGDataForm(string beforeRev, string beforePTN,string afterRev, string afterPTN, string bfFile, string bfPath, string afFile, string afPath, bool bomchk, bool dwgchk)
        {
            beforeRevID = beforeRev;
            beforePartNumber = beforePTN;

            afterRevID = afterRev;
            afterPartNumber = afterPTN;

            _bFile = bfFile;
            _bPath = bfPath;
            // Any name that contains ".XLSX" in any letter case gives ".xlsx"; every other name,
            // including an empty one, gives ".xls". For example "Harness.XLSX" gives ".xlsx" and
            // "Harness.csv" gives ".xls".
            _bFileExp = _bFile.ToUpper().Contains(".XLSX") ? ".xlsx" : ".xls";

            _aFile = afFile;
            _aPath = afPath;
            _aFileExp = _aFile.ToUpper().Contains(".XLSX") ? ".xlsx" : ".xls";

            _BOMChk = bomchk;
            _DWGChk = dwgchk;

            // Runs after the fields are set but before the tabs are hidden, because the tab pages
            // only exist once InitializeComponent has created them.
            InitializeComponent();
            
            canShow = true;
            // The BOM flag hides both the usage tab and the sub-list tab, since both are filled
            // from BOM data.
            if (!_BOMChk) BOMTabPage.PageVisible = false;
            if (!_BOMChk) SUBTabPage.PageVisible = false;
            if (!_DWGChk) DWGTabPage.PageVisible = false;
            // The whole comparison, including database reads and drawing loads, runs inside the
            // constructor, so the form is only built after it finishes.
            CompareMFGData();
        }

        #region Compare MFG Data

        /// <summary>
        /// Works out the revision suffixes and fileName, then runs each comparison behind its own
        /// loading splash. Revision IDs must exist in the repository when they are non-empty,
        /// because GetById's result is dereferenced directly.
        /// </summary>
        private void CompareMFGData()
        {
            MongoRepository<Revision> repoRevision = new MongoRepository<Revision>(HarnessAppSettings.ProjectAddress);

            // When a revision ID is empty the suffix stays null, and a null adds nothing when
            // concatenated. For example part "P100" with manufacturing revision "3" gives
            // "P100-3", but with no revision ID it gives just "P100".
            if (!string.IsNullOrEmpty(beforeRevID))
                beforeRevNo = "-" + repoRevision.GetById(beforeRevID).ManufacturingRevision;

            if(!string.IsNullOrEmpty(afterRevID))
                afterRevNo = "-" + repoRevision.GetById(afterRevID).ManufacturingRevision;

            fileName = beforePartNumber + beforeRevNo + "_to_" + afterPartNumber + afterRevNo;

            this.Text = "Compare MFG data(" + fileName + ")";

            // Closes any splash screen that is still open before showing a new one, because only
            // one default splash form is tracked at a time.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("MFG Data Compare");
            SplashScreenManager.Default.SetWaitFormDescription("BOM Comparing...");

            // The splash is shown and closed even when the flag is off; only the comparison itself
            // is skipped.
            if (_BOMChk) CompareBOM();

            SplashScreenManager.CloseForm();

            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("MFG Data Compare");
            SplashScreenManager.Default.SetWaitFormDescription("SUB Comparing...");

            if (_BOMChk) CompareSUB();

            SplashScreenManager.CloseForm();

            // If either side was given as an Excel file, the drawing comparison is skipped
            // entirely, with no splash, because only the BOM data can come from Excel.
            if (!string.IsNullOrEmpty(_bFile) || !string.IsNullOrEmpty(_aFile)) return;

            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("MFG Data Compare");
            SplashScreenManager.Default.SetWaitFormDescription("DWG Comparing...");

            // Even with _DWGChk false, the splash above has already opened, and it is closed just
            // below.
            if (_DWGChk) CompareDWG();

            SplashScreenManager.CloseForm();
        }

        #region BOM

        /// <summary>
        /// Loads the before and after usage lists, compares them with CompareTool.compareBOM and
        /// binds the result to the usage grid. On any load failure it shows a message and returns,
        /// leaving the grid without a data source, so export and print skip it later.
        /// </summary>
        private void CompareBOM()
        {
            List<BOMData> beforeList = new List<BOMData>();
            if (string.IsNullOrEmpty(_bFile))
            {
                try
                {
                    // The record is chosen by part number plus revision suffix and then by the
                    // exact revision ID. Any exception while looking it up or reading UsageList is
                    // caught below.
                    MFGBomDataPool beforemMfg = HarnessAppSettings.BomManagerDB.FindQuery<MFGBomDataPool>(
                        Query.EQ("ManufacturingPartNumber", beforePartNumber + beforeRevNo)).Find(m => m.RevisionId == beforeRevID);
                    beforeList = beforemMfg.UsageList;
                }
                catch {
                    XtraMessageBox.Show("BOM이 생성되지 않은 품번입니다. \n" + beforePartNumber + beforeRevNo);
                    return; 
                }
            }
            else
            {
                // Excel input reads "<base>-usg<ext>", for example base "H1" with ".xlsx" gives
                // "H1-usg.xlsx"; a null result means the file could not be read.
                beforeList = DesignDataExcelInput.GetBomXlsData(_bPath + "-usg" + _bFileExp);
                if (beforeList == null)
                {
                    XtraMessageBox.Show("파일을 읽을 수 없습니다. \n" + _bPath + "-usg" + _bFileExp);
                    return;
                }
            }


            // The after side follows the same database-or-Excel choice as the before side, using
            // its own file, path and extension.
            List<BOMData> afterList = new List<BOMData>();
            if (string.IsNullOrEmpty(_aFile))
            {
                try
                {
                    MFGBomDataPool afterMfg = HarnessAppSettings.BomManagerDB.FindQuery<MFGBomDataPool>(
                                    Query.EQ("ManufacturingPartNumber", afterPartNumber + afterRevNo)).Find(m => m.RevisionId == afterRevID);
                    afterList = afterMfg.UsageList;
                }
                catch {
                    XtraMessageBox.Show("BOM이 생성되지 않은 품번입니다. \n" + afterPartNumber + afterRevNo);
                    return; 
                }
            }
            else
            {
                afterList = DesignDataExcelInput.GetBomXlsData(_aPath + "-usg" + _aFileExp);
                if (afterList == null)
                {
                    XtraMessageBox.Show("파일을 읽을 수 없습니다. \n" + _aPath + "-usg" + _aFileExp);
                    return;
                }
            }


            // Columns are cleared before binding so the grid generates fresh columns from the
            // comparison result's fields.
            var compareList = CompareTool.compareBOM(beforeList, afterList);
            BOMgridView.Columns.Clear();
            // This subscription happens once per CompareBOM call, and this class calls CompareBOM
            // only once from the constructor.
            BOMgridView.CustomDrawRowIndicator += BOMgridView_CustomDrawRowIndicator;
            string maxNum = compareList.Count().ToString();
            // Counts the digits in the row count so the row-indicator column can fit the largest
            // row number.
            int dir = maxNum.Length;

            // Widens the indicator by 7 pixels per digit on top of a 25 pixel base; for example
            // 1234 rows gives 4 digits and a width of 53.
            BOMgridView.IndicatorWidth = 25 + (dir * 7);

            BOMgridControl.DataSource = compareList;

            // Runs after DataSource is set, because the columns it adjusts only exist once the
            // grid has created them from the bound data.
            gridviewColumnset(BOMgridView);
            var view = (ColumnView)this.BOMgridView;
            var column = view.Columns["Result"];
            // The filter "[Result] <> ''" hides rows whose Result is the empty string; the second
            // argument is only the text shown to the user for the filter.
            var condition = new ColumnFilterInfo("[Result] <> " + "'" + string.Empty + "'", "Not Is null or empty([Result])");
            view.ActiveFilter.Add(column, condition);
            // Best-fit is applied last so widths are measured on the visible, filtered rows with
            // the alignment and fonts already set.
            BOMgridView.BestFitColumns();
        }

        /// <summary>
        /// Mirrors CompareBOM for the sub-list: same source selection, failure handling, indicator
        /// sizing, column setup and Result filter, but using "-sub" files, SubList and
        /// CompareTool.compareSUB, and binding to the sub-list grid.
        /// </summary>
        private void CompareSUB()
        {
            List<WireSubRecordDX> beforeList = new List<WireSubRecordDX>();
            if ((string.IsNullOrEmpty(_bFile)))
            {
                
                try
                {
                    MFGSubDataPool beforeMfg = HarnessAppSettings.BomManagerDB.FindQuery<MFGSubDataPool>(
                             Query.EQ("ManufacturingPartNumber", beforePartNumber + beforeRevNo)).Find(m => m.RevisionId == beforeRevID);
                    beforeList = beforeMfg.SubList;
                }
                catch { 
                    XtraMessageBox.Show("BOM이 생성되지 않은 품번입니다. \n" + beforePartNumber + beforeRevNo);
                    return; 
                }
            }
            else
            {
                // Excel input here reads "<base>-sub<ext>"; the failure message below shows only
                // the base path, not the full file name.
                beforeList = DesignDataExcelInput.GetSubXlsData(_bPath + "-sub" + _bFileExp);
                if (beforeList == null)
                {
                    XtraMessageBox.Show("파일을 읽을 수 없습니다. \n" + _bPath);
                    return;
                }
            }


            List<WireSubRecordDX> afterList = new List<WireSubRecordDX>();
            if ((string.IsNullOrEmpty(_aFile)))
            {
                try
                {
                    MFGSubDataPool afterMfg = HarnessAppSettings.BomManagerDB.FindQuery<MFGSubDataPool>(
                             Query.EQ("ManufacturingPartNumber", afterPartNumber + afterRevNo)).Find(m => m.RevisionId == afterRevID);
                    afterList = afterMfg.SubList;
                }
                catch {
                    XtraMessageBox.Show("BOM이 생성되지 않은 품번입니다. \n" + afterPartNumber + afterRevNo);
                    return; 
                }
            }
            else
            {
                afterList = DesignDataExcelInput.GetSubXlsData(_aPath + "-sub" + _aFileExp);
                if (afterList == null)
                {
                    XtraMessageBox.Show("파일을 읽을 수 없습니다. \n" + _aPath);
                    return;
                }
            }


            // From here the steps match CompareBOM and must keep the same order: clear columns,
            // size the indicator, bind, configure columns, filter, then best-fit.
            var compareList = CompareTool.compareSUB(beforeList, afterList);
            SUBgridView.Columns.Clear();
            SUBgridView.CustomDrawRowIndicator += SUBegridView_CustomDrawRowIndicator;
            string maxNum = compareList.Count().ToString();
            int dir = maxNum.Length;

            SUBgridView.IndicatorWidth = 25 + (dir * 7);

            SUBgridControl.DataSource = compareList;

            gridviewColumnset(SUBgridView);
            //set filtering
            var view = (ColumnView)this.SUBgridView;
            var column = view.Columns["Result"];
            var condition = new ColumnFilterInfo("[Result] <> " + "'" + string.Empty + "'", "Not Is null or empty([Result])");
            view.ActiveFilter.Add(column, condition);
            SUBgridView.BestFitColumns();
        }

        /// <summary>
        /// Shared by both grids: makes every column read-only, then adjusts columns by field name.
        /// Names a grid does not contain are simply never matched, so one switch serves both the
        /// usage and sub-list layouts.
        /// </summary>
        private static void gridviewColumnset(DevExpress.XtraGrid.Views.Base.ColumnView gridView)
        {
            foreach (var item in gridView.Columns)
            {
                // Only GridColumn instances are configured; any other column type in the
                // collection is left as it is.
                if (item is DevExpress.XtraGrid.Columns.GridColumn)
                {
                    DevExpress.XtraGrid.Columns.GridColumn temp = item as DevExpress.XtraGrid.Columns.GridColumn;
                    temp.OptionsColumn.ReadOnly = true;
                    temp.OptionsColumn.AllowEdit = false;
                    // Field names are matched exactly and are case-sensitive, so "Dim" and "dim"
                    // are separate cases.
                    switch (temp.FieldName)
                    {
                        case "Result":
                            // Fixing Result on the left keeps the comparison result visible while
                            // the other columns scroll sideways.
                            temp.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
                            break;
                        case "Dim":
                            // UseTextOptions must be turned on, otherwise the right (Far)
                            // alignment set next would not be applied to the cell.
                            temp.AppearanceCell.Options.UseTextOptions = true;
                            temp.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            break;
                        case "Qty":
                            temp.AppearanceCell.Options.UseTextOptions = true;
                            temp.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            break;
                            #region for Dim List
                        // Circuit and wire identifying columns are pinned left so each row stays
                        // identifiable while scrolling.
                        case "cir_no":
                            temp.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
                            break;
                        case "w_name":
                            temp.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
                            break;
                        case "sq":
                            temp.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
                            temp.AppearanceCell.Options.UseTextOptions = true;
                            temp.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            break;
                        case "color":
                            temp.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
                            break;
                        case "dim":
                            temp.AppearanceCell.Options.UseTextOptions = true;
                            temp.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            break;
                        case "mdim1":
                            temp.AppearanceCell.Options.UseTextOptions = true;
                            temp.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            break;
                        case "mdim2":
                            temp.AppearanceCell.Options.UseTextOptions = true;
                            temp.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            break;
                        case "mdim3":
                            temp.AppearanceCell.Options.UseTextOptions = true;
                            temp.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            break;
                        case "mdim4":
                            temp.AppearanceCell.Options.UseTextOptions = true;
                            temp.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            break;
                        // These fields stay bound in the data but are hidden from view, which also
                        // keeps them out of the grid's export and print output.
                        case "subno":
                            temp.Visible = false;
                            break;
                        case "ItCode":
                            temp.Visible = false;
                            break;
                        case "crpftml":
                            temp.Visible = false;
                            break;
                        case "crpfstrip":
                            temp.Visible = false;
                            break;
                        case "crpttml":
                            temp.Visible = false;
                            break;
                        case "crptstrip":
                            temp.Visible = false;
                            break;
                        case "fjdim":
                            temp.Visible = false;
                            break;
                        case "tjdim":
                            temp.Visible = false;
                            break;
                        case "fjcd":
                            temp.Visible = false;
                            break;
                        case "tjcd":
                            temp.Visible = false;
                            break;
                        case "ftcnt":
                            temp.Visible = false;
                            break;
                        case "ttcnt":
                            temp.Visible = false;
                            break;
                        case "rf1":
                            temp.Visible = false;
                            break;
                        case "lnk_ind":
                            temp.Visible = false;
                            break;
                        case "Part_no":
                            temp.Visible = false;
                            break;
                        case "Dia":
                            temp.Visible = false;
                            break;
                        case "tw_length":
                            temp.Visible = false;
                            break;
                        case "opt_code":
                            temp.Visible = false;
                            break;
                        case "tw_wind_d":
                            temp.Visible = false;
                            break;
                        case "tw_wind_t":
                            temp.Visible = false;
                            break;
                        case "tw_core":
                            temp.Visible = false;
                            break;
                        case "grpno":
                            temp.Visible = false;
                            break;
                        case "l_c_grp":
                            temp.Visible = false;
                            break;
                        case "r_c_grp":
                            temp.Visible = false;
                            break;
                        // All eight fields share one fixed-width font setting through fall-through
                        // cases.
                        case "jsb":
                        case "j_sym1":
                        case "j_sym2":
                        case "j_sym3":
                        case "j_sym4":
                        case "j_sym5":
                        case "j_sym6":
                        case "j_sym7":
                            temp.AppearanceCell.Options.UseTextOptions = true;
                            temp.AppearanceCell.Font = new System.Drawing.Font("돋움체", 9F);
                            break;
                            #endregion
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Shows 1-based row numbers in the usage grid's indicator; row handles start at 0, so
        /// handle 0 is shown as "1". Handles that are not valid rows, such as the header, keep
        /// their default text.
        /// </summary>
        private void BOMgridView_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            if ((this.BOMgridView.IsValidRowHandle(e.RowHandle)))
            {
                int seqInt = e.RowHandle + 1;
                e.Info.DisplayText = seqInt.ToString();
            }
        }

        /// <summary>
        /// Same 1-based numbering for the sub-list grid's indicator.
        /// </summary>
        private void SUBegridView_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            if ((this.SUBgridView.IsValidRowHandle(e.RowHandle)))
            {
                int seqInt = e.RowHandle + 1;
                e.Info.DisplayText = seqInt.ToString();
            }
        }
        #endregion

        #region DWG

        /// <summary>
        /// Loads the MFG designs whose parent revision is each side's revision, builds a
        /// part-number drawing for each, and shows their figure comparison in the drawing tab. If
        /// either design is missing, it shows a message and returns, leaving the drawing tab empty.
        /// </summary>
        private void CompareDWG()
        {
            // A separate, off-screen CadControl is used for loading; only the final comparison
            // figures are placed in DWGcadControl.
            ZenbeNex.CadControl cadControl = new ZenbeNex.CadControl();
            // The same dictionary is passed by ref to both builds, so errors from the before and
            // after drawings are collected together and shown once.
            Dictionary<string, LibErrInfo> errorDic = new Dictionary<string, LibErrInfo>();

            // The harness (MFG) design whose parent is the before revision is loaded. If there is
            // none, the drawing tab stays empty.
            Design parentDesign = HarnessAppSettings.ProjectDB.Find<Management.Design>(cd => (cd.ParentRevisionId.Equals(beforeRevID)) && (cd.Category == DesignCategory.MFG.ToString()) );
            if (parentDesign == null) { XtraMessageBox.Show("도면이 생성되지 않은 Revision입니다.", "도면비교 생략"); return; }
            IHarnessDesign before = new DesignLoader(cadControl, parentDesign.Id).Create();
            IHarnessDesign AA = PartNumberDrawingBuilder.Build(beforePartNumber, before, ref errorDic);
            
            // When both revision IDs are equal, the lookup and load are skipped and the before
            // design is reused for the after side.
            Design parentAfterDesign = beforeRevID.Equals(afterRevID)? parentDesign : HarnessAppSettings.ProjectDB.Find<Management.Design>(cd => (cd.ParentRevisionId.Equals(afterRevID)) && (cd.Category == DesignCategory.MFG.ToString()) );
            if (parentAfterDesign == null) { XtraMessageBox.Show("도면이 생성되지 않은 Revision입니다.", "도면비교 생략"); return; }
            IHarnessDesign after = beforeRevID.Equals(afterRevID) ? before : new DesignLoader(cadControl, parentAfterDesign.Id).Create();
            IHarnessDesign BB = PartNumberDrawingBuilder.Build(afterPartNumber, after, ref errorDic);

            // Build errors are shown in a modal dialog, but the comparison still goes on once it
            // is closed.
            if (errorDic.Keys.Count > 0)
            {
                FrmBomError errDlg = new FrmBomError();
                errDlg.SetLibErrInfoInListView(errorDic);
                errDlg.ShowDialog();
            }
            // The comparison result becomes the figure list that is shown in the CAD control.
            List<IFigure> aa = new CompareDesignFigure(AA, BB, null,null, false, null).Compare();
            
            // The container is bound to the visible DWGcadControl, with its figures copied into a
            // new list.
            var containerAA = new BasicFigureContainer(DWGcadControl) { SaveFigures = new List<IFigure>(aa) };

            GC.Collect();
            GC.WaitForPendingFinalizers();

            // Layers are set up from the container before it is assigned, and the view is zoomed
            // to the whole document after it is assigned.
            FigureLoaderHelper.InitLayers(DWGcadControl, containerAA);

            DWGcadControl.FigureContainer = containerAA;
            DWGcadControl.ZoomDocumentArea();

        }

        #endregion
        #endregion

        #region DEVEXPRESS ACTION

        /// <summary>
        /// On the drawing tab this exports CAD data. On either grid tab it saves both grids at
        /// once: the usage grid to the chosen file and the sub-list grid to a matching "_SUB" file
        /// in the same folder. A grid with no data source is skipped.
        /// </summary>
        private void exportExcel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (xtraTabControl.SelectedTabPage.Equals(DWGTabPage)) // 도면 export
            {
                ExportToCadFile exp = new ExportToCadFile(DWGcadControl, "");
                // A completion message only appears when ExportToCadFile reports a non-empty path.
                if (!string.IsNullOrEmpty(exp.m_path))
                    XtraMessageBox.Show("DWG 저장 완료");
            }
            else
            {
                string ostr = @"_USG";
                SaveFileDialog saveDlg = new SaveFileDialog()
                {
                    Filter = "Excel files (*.xlsx)|*.xlsx",
                    FileName = fileName + ostr
                };
                DialogResult dres = saveDlg.ShowDialog();
                if (dres == DialogResult.OK)
                {
                    if(BOMgridControl.DataSource != null)
                        BOMgridView.ExportToXlsx(saveDlg.FileName);
                    // Replace is case-sensitive. For example "P1_to_P2_USG.xlsx" becomes
                    // "P1_to_P2_SUB.xlsx", while a user-renamed "report.xlsx" is left unchanged,
                    // so the check below builds "report_SUB.xlsx" in the same folder instead.
                    string subFileName = saveDlg.FileName.Replace("_USG.xlsx", "_SUB.xlsx");
                    if (subFileName == saveDlg.FileName)
                        subFileName = Path.Combine(Path.GetDirectoryName(saveDlg.FileName), Path.GetFileNameWithoutExtension(saveDlg.FileName) + "_SUB.xlsx");
                    if (SUBgridControl.DataSource != null)
                        SUBgridView.ExportToXlsx(subFileName);
                }
            }
        }

        /// <summary>
        /// Opens a print preview of the selected tab. The drawing goes through PrintCmdMgr, and a
        /// grid goes through a DevExpress printing link with the window title as its header and
        /// page numbers as its footer.
        /// </summary>
        private void exportPrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (xtraTabControl.SelectedTabPage.Equals(DWGTabPage)) // 도면 export
            {
                if (DWGcadControl == null) return;
                PrintCmdMgr.OpenFormShow(DWGcadControl);                
            }
            else
            {
                DevExpress.XtraGrid.GridControl curControl = xtraTabControl.SelectedTabPage == BOMTabPage ? BOMgridControl : SUBgridControl;
                // The usage grid prints on A4 portrait and the sub-list grid on A3 landscape,
                // matching its larger set of columns.
                PaperKind paper = xtraTabControl.SelectedTabPage == BOMTabPage ? PaperKind.A4 : PaperKind.A3;
                bool lendcap = xtraTabControl.SelectedTabPage == BOMTabPage ? false : true;

                object curObj = curControl.DataSource;
                // A grid whose comparison failed has no data source, so nothing is printed for it.
                if (curObj == null) return;

                PageHeaderArea header = new PageHeaderArea();
                header.Content.Add(this.Text);
                header.LineAlignment = BrickAlignment.Center;

                PageFooterArea footer = new PageFooterArea();
                // DevExpress fills the "[Page #]" and "[Pages #]" placeholders with the current
                // page number and the total page count.
                footer.Content.Add("[Page # of Pages #]");
                footer.LineAlignment = BrickAlignment.Center;

                PageHeaderFooter headerFooter = new PageHeaderFooter(header, footer);

                PrintingSystem printSys = new PrintingSystem();

                PrintableComponentLink printableLink = new PrintableComponentLink(printSys)
                {
                    Component = curControl,
                    PaperKind = paper,
                    Landscape = lendcap,
                    Margins = { Bottom = 40, Left = 10, Right = 10, Top = 40 },
                    PageHeaderFooter = headerFooter
                };

                PrintableComponentLink link = printableLink;
                // CreateDocument must run before the preview, so the PrintTool has pages to show.
                link.CreateDocument();

                PrintTool ptool = new PrintTool(link.PrintingSystemBase);
                ptool.ShowPreviewDialog();
            }
        }

        /// <summary>
        /// Moves keyboard focus into the grid of the newly selected tab; the drawing tab gets no
        /// special handling.
        /// </summary>
        private void xtraTabControl_Selected(object sender, DevExpress.XtraTab.TabPageEventArgs e)
        {
            if (xtraTabControl.SelectedTabPage == BOMTabPage)
            {
                BOMgridView.Focus();
            }
            if (xtraTabControl.SelectedTabPage == SUBTabPage)
            {
                SUBgridView.Focus();
            }
        }
        #endregion
    }
}
