/*
 * Shows the active design's part numbers in a read-only grid and offers per-part actions from a
 * right-click menu and a double-click. The host sets _app (through Localize or the property)
 * before SetGridData, which fills _bpd and _pl from ReportQueries and binds the grid; Set
 * separately loads the ProjectDB document named by _projectId. A row click stores the row in
 * _currentPartRow, and every action starts with CreatePart, which finds that part number again in
 * the design's current part list and builds an ICircuitDesign for it. The tooltip handler reads
 * the _pl list cached by the last GetPartList call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
// using Localization.Helper; (no file declares this namespace)
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Gui.MFG;
using CircuitDesignPresentor.Gui.MFG.Component;
using NetDataPkg;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.Report;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using CircuitDesignPresentor.Gui;
using DevExpress.XtraSplashScreen;
using Lemonade;
using ZenbeNex;
using System.Diagnostics;
using System.Data;
using CircuitDesignPresentor.Helper.MFG;
using DevExpress.Utils.Svg;
using CircuitDesignPresentor.Gui.Report;
using DevExpress.XtraEditors;
using DevExpress.Utils.Menu;
// using CircuitDesignPackage.Report.Interface; (no file declares this namespace)
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel;
using DevExpress.Utils;
using Localization;

namespace PanelUI.ProjectMgr
{
    [Localizable(true)]
    public partial class PnlPartNumberData : UserControl
    {
        /// <summary>
        /// Project document loaded by Set for the id in _projectId.
        /// </summary>
        private ProjectDB _project = null;
        /// <summary>
        /// Row from the last row click; CreatePart uses its PartNumber as the lookup key, so every
        /// action returns silently until a row has been clicked.
        /// </summary>
        private PartNumberDataGrid _currentPartRow = null;
        /// <summary>
        /// Binding list the grid shows; GetPartList replaces it with a new list on each call.
        /// </summary>
        private BindingList<PartNumberDataGrid> _bpd = null;
        /// <summary>
        /// Part records from the last GetPartList call; null until SetGridData has run, and the
        /// tooltip handler looks up descriptions in it.
        /// </summary>
        private IEnumerable<MFGPartNumberData> _pl = null;

        public IApp _app { get; set; }
        /// <summary>
        /// Id of the ProjectDB document; assign it before calling Set.
        /// </summary>
        public string _projectId { get; set; }

        public PnlPartNumberData()
        {
            InitializeComponent();

            // Exposes this grid through the static MFGGuiHelper.Tree_GC_Partnumber; SetGridData
            // assigns it again after binding.
            MFGGuiHelper.Tree_GC_Partnumber = this.PartGridControl;
            // The ShowingEditor handler cancels every editor, so cells can't be edited; the
            // double-click handler acts on the row stored by the last RowClick.
            this.PartGridView.ShowingEditor += PartGridView_ShowingEditor;
            this.PartGridControl.MouseDoubleClick += PartGridControl_MouseDoubleClick;
        }

        /// <summary>
        /// Returns null when there is no app, no active design, no clicked row, or when the clicked
        /// part number is missing from the design's current list, so a part removed after the grid
        /// was filled gives null.
        /// </summary>
        private Pair<MFGPartNumberData, ICircuitDesign> CreatePart()
        {
            if (_app == null)
                return null;
            if (_app.ActiveDesign == null)
                return null;
            if (_currentPartRow == null)
                return null;

            var riregion = ReportQueries.FindPartList<MFGPartNumberData>(_app.ActiveDesign);
            // Keys records by PartNumber; ToDictionary throws ArgumentException if two records
            // share a part number.
            var riDic = riregion.ToDictionary(c => c.PartNumber);
            if (!riDic.ContainsKey(_currentPartRow.PartNumber))
                return null;

            // Shows the wait cursor while PartDrawingCreator builds the design, then restores it.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            var rirecord = riDic[_currentPartRow.PartNumber];
            PartDrawingCreator prof = new PartDrawingCreator(_app.ActiveDesign);
            var svgitem = prof.GetCircuitDesign(rirecord);

            System.Windows.Forms.Cursor.Current = Cursors.Default;

            return new Pair<MFGPartNumberData, ICircuitDesign>(rirecord, svgitem);
        }

        private void PartGridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
        }

        public void Localize(IApp app)
        {
            _app = app;
        }

        /// <summary>
        /// The database name comes from the domain and active module of the access configuration.
        /// </summary>
        public void Set()
        {
            string databaseName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain,
                AccessConfigService.AccessConfiguration.ActiveModule);

            _project = NetObjGetter.FindDocument<ProjectDB>(databaseName, CollectionNames.Document, this._projectId);
        }

        public void SetGridData(IApp app)
        {
            GetPartList();

            // When the design has no parts, _bpd is still the new empty list from GetPartList, so
            // binding it leaves the grid empty.
            PartGridControl.DataSource = _bpd;

            PartGridView.Columns["Date"].Visible = false;
            MFGGuiHelper.Tree_GC_Partnumber = this.PartGridControl;
            // Column widths are fitted after binding so they match the loaded rows.
            PartGridView.BestFitColumns();
        }

        /// <summary>
        /// Builds one button group with two localized items, the part drawing and the part BOM
        /// list, both showing image 0; _app must be set because captions come from its Localizer.
        /// </summary>
        private DXPopupMenu CreateCxtMenu_Part()
        {
            MenuLocalizer mLoc = _app.Localizer;
            Localization.LocMenu locMenu = null;
            var ctxMenu = new DXPopupMenu();

            var subMenu = new DXButtonGroupItem();

            {
                locMenu = mLoc.GetMenu(LocalizationPackage.MenuStrings.MFG_DOWNLOAD_SCAN);
                subMenu.Items.Add(new DXMenuItem(locMenu.Caption, MenuClick_CreatepartDrawing, ImageCollection_button.Images[0])
                {
                    Enabled = true,
                    BeginGroup = true
                });

                locMenu = mLoc.GetMenu(LocalizationPackage.MenuStrings.MFG_PartView_PartBOMList);
                subMenu.Items.Add(new DXMenuItem(locMenu.Caption, MenuClick_CreatepartBOM, ImageCollection_button.Images[0])
                {
                    Enabled = true,
                    BeginGroup = false
                });
            }

            ctxMenu.Items.Add(subMenu);
            return ctxMenu;
        }

        private void MenuClick_CreatepartDrawing(object sender, EventArgs e)
        {
            var rivec = CreatePart();
            if (rivec == null)
                return;


            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            // Opens the drawing window topmost, passing the part number and the generated design.
            FrmMFGPartDrawing_Single formSelectCondition = new FrmMFGPartDrawing_Single(rivec.FirstItem.PartNumber, rivec.SecondItem);
            formSelectCondition.TopMost = true;
            formSelectCondition.Show();

            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        private void MenuClick_CreatepartBOM(object sender, EventArgs e)
        {
            var rivec = CreatePart();
            if (rivec == null)
                return;

            // Opens the sublist window topmost with its ribbon minimized, then focuses it.
            FrmMFGSubList form = new FrmMFGSubList(rivec.SecondItem, rivec.FirstItem);
            form.TopMost = true;
            form.ribbonControl1.Minimized = true;
            form.Show();
            form.Select();
        }

        /// <summary>
        /// Writes three workbooks into the chosen folder, each named type_prefix.xlsx. With part
        /// "AB-12-3" the prefix is "AB_12_3", giving Material_AB_12_3.xlsx, Wire_AB_12_3.xlsx and
        /// Sublist_AB_12_3.xlsx.
        /// </summary>
        private void MenuClick_DownloadBOM(object sender, EventArgs e)
        {
            var rivec = CreatePart();
            if (rivec == null)
                return;

            string perfix_FileName = rivec.FirstItem.PartNumber.Replace("-", "_");
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog() { Description = "Select Save Folder" };
            if (!(folderBrowserDialog.ShowDialog() == DialogResult.OK))
                return;

            string FolderPath = folderBrowserDialog.SelectedPath;
            Cursor.Current = Cursors.WaitCursor;

            // Any open splash form is closed before the progress form is shown, because
            // SplashScreenManager.Default holds only one.
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);
            SplashScreenManager.Default.SetWaitFormDescription(@"Download Material BOM..");

            var listMaterial = MFGHelper.GetMfgBom(rivec.SecondItem, rivec.FirstItem);
            SaveExcelByGrid(listMaterial, FolderPath, "Material", perfix_FileName);

            SplashScreenManager.Default.SetWaitFormDescription(@"Download Wire BOM..");
            var listwireBom = MFGHelper.GetMfgWireBom(rivec.SecondItem, rivec.FirstItem);
            SaveExcelByGrid(listwireBom, FolderPath, "Wire", perfix_FileName);

            SplashScreenManager.Default.SetWaitFormDescription(@"Download Sublist..");
            var wire = MFGHelper.GetMfgSubList(rivec.SecondItem, rivec.FirstItem);
            SaveExcelByGrid(wire, FolderPath, "Sublist", perfix_FileName);

            SplashScreenManager.CloseForm();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
            XtraMessageBox.Show(rivec.FirstItem.PartNumber + "\r\nComplete BOM download.");
            // After the message box is dismissed, Explorer opens on the folder that holds the
            // files.
            Process.Start("explorer.exe", FolderPath);
        }

        /// <summary>
        /// Puts a throwaway grid bound to data into a 10x10 form and shows the form before
        /// exporting, so the grid is created and lays out its columns from the data. The form is
        /// then closed and disposed. A null path becomes empty, so the file is written under a
        /// relative name.
        /// </summary>
        private void SaveExcelByGrid(object data, string path, string type, string pn)
        {
            XtraForm grid = new XtraForm() { Size = new System.Drawing.Size(10, 10) };
            GridControl gctrl = new GridControl();
            GridView gview = new GridView();
            // Turns off the export progress window, because the caller already shows its own
            // progress form.
            gview.OptionsPrint.ShowPrintExportProgress = false;

            gctrl.MainView = gview;

            grid.Controls.Add(gctrl);

            gctrl.DataSource = data;
            gctrl.RefreshDataSource();
            grid.Show();
            gctrl.ExportToXlsx(System.IO.Path.Combine(path ?? string.Empty, type + "_" + pn + ".xlsx"));
            grid.Close();
            grid.Dispose();
        }

        /// <summary>
        /// Exports the part's presentor, cast to CadControl, through ExportToCadFile as prefix.dxf
        /// in the chosen folder, with hyphens in the part number replaced as in the BOM download.
        /// </summary>
        private void MenuClick_DownloadPartDrawingDWG(object sender, EventArgs e)
        {
            var rivec = CreatePart();
            if (rivec == null)
                return;

            string perfix_FileName = rivec.FirstItem.PartNumber.Replace("-", "_");
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog() { Description = "Select Save Folder" };
            if (!(folderBrowserDialog.ShowDialog() == DialogResult.OK))
                return;

            string FolderPath = folderBrowserDialog.SelectedPath;

            Cursor.Current = Cursors.WaitCursor;

            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);
            SplashScreenManager.Default.SetWaitFormDescription(@"Download CAD file..");

            ExportToCadFile exporter = new ExportToCadFile();
            CadControl ps = rivec.SecondItem.Presentor as CadControl;
            exporter.Excute(ps, FolderPath, perfix_FileName + ".dxf");

            SplashScreenManager.CloseForm();
            System.Windows.Forms.Cursor.Current = Cursors.Default;

            XtraMessageBox.Show(rivec.FirstItem.PartNumber + "\r\nComplete CAD file download.");
            Process.Start("explorer.exe", FolderPath);
        }

        /// <summary>
        /// Resolves the part first, so nothing is shown when no row is selected; after that it only
        /// shows a message.
        /// </summary>
        private void MenuClick_DownloadPartDrawingPDF(object sender, EventArgs e)
        {
            var rivec = CreatePart();
            if (rivec == null)
                return;

            XtraMessageBox.Show(@"Comming soom.");
        }

        private void PartGridControl_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Reuses the drawing handler with null arguments; it opens the part stored by the last
            // row click, not the row under the cursor.
            MenuClick_CreatepartDrawing(null, null);
        }

        private void PartGridView_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            // The focused row is normally a PartNumberDataGrid from _bpd; an MFGPartNumberData row
            // is wrapped with an empty item and a default date so CreatePart can use its part
            // number.
            ColumnView view = (ColumnView)PartGridControl.FocusedView;

            var part = view.GetFocusedRow() as PartNumberDataGrid;
            if (part == null)
            {
                var rr = view.GetFocusedRow() as MFGPartNumberData;
                if (rr == null)
                    return;

                _currentPartRow = new PartNumberDataGrid(string.Empty, rr.PartNumber, default);
            }
            else
                _currentPartRow = part;

            // Only a right click opens the context menu, placed at the click point in the grid.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
                MenuManagerHelper.ShowMenu(CreateCxtMenu_Part(), null,
                               null, PartGridControl, e.Location);
        }


        private void GetPartList()
        {
            var list = new BindingList<PartNumberDataGrid>();
            _bpd = new BindingList<PartNumberDataGrid>();

            _pl = ReportQueries.FindPartList<MFGPartNumberData>(this._app.ActiveDesign);

            // With no active design or an empty list, the grid is bound to an empty list and _bpd
            // stays empty.
            if (_app.ActiveDesign == null || _pl.Count() == 0)
            {
                PartGridControl.DataSource = new BindingList<PartNumberDataGrid>();
                PartGridView.RefreshData();
                return;
            }


            foreach (MFGPartNumberData row in _pl)
            {
                // Copies item, part number and date into a grid row.
                var rrow = new PartNumberDataGrid(row.Item, row.PartNumber, row.Date);
                _bpd.Add(rrow);
            }
        }

        private void PartGridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            if (!view.IsValidRowHandle(e.RowHandle))
                return;

            // Row handles start at 0, so handle 0 shows "1"; invalid handles keep their default
            // indicator text.
            int num = e.RowHandle + 1;
            e.Info.DisplayText = num.ToString();
        }

        private void toolTipController1_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // A tooltip another handler has already set is kept.
            if (e.Info != null)
                return;

            if (e.SelectedControl != PartGridControl)
                return;

            GridView view = PartGridView;
            GridHitInfo info = view.CalcHitInfo(e.ControlMousePosition);

            // Only data cells get a tooltip; headers, the indicator and empty space return here.
            if (!info.InRowCell || info.RowHandle == DevExpress.XtraGrid.GridControl.InvalidRowHandle)
                return;
            if (info.Column == null)
                return;

            object cellValue = view.GetRowCellValue(info.RowHandle, info.Column);
            if (cellValue == null)
                return;

            // The PartNumber column is matched case-insensitively, and its tooltip adds the
            // description from _pl. For row handle 3 and part "P1" with description "Cable", the
            // text is "P1 (Cable)" and the title is "3 - " plus the column's string form, "-" and
            // "Cable". A part number not in _pl gets no tooltip.
            if (info.Column.FieldName.ToUpper() == "PARTNUMBER")
            {
                // The dictionary is rebuilt from _pl on every hover, and duplicate part numbers
                // make ToDictionary throw.
                var pnRegion = _pl.ToDictionary(c => c.PartNumber);
                string _pn = cellValue.ToString();
                if (pnRegion.ContainsKey(_pn))
                {
                    var rr = pnRegion[_pn];
                    string _ds = rr.Description;
                    string _title = info.RowHandle + " - " + info.Column + "-" + _ds;
                    string _name = _pn + " (" + _ds + ")";
                    e.Info = new ToolTipControlInfo(_title, _name);
                }
            }
            else
            {
                // Other columns show the cell value, with the row handle and column as the title.
                string _title = info.RowHandle + " - " + info.Column;
                string _name = cellValue.ToString();
                e.Info = new ToolTipControlInfo(_title, _name);
            }
        }
    }
}
