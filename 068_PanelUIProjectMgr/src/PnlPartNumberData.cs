/*
 * Lists the manufacturing part numbers of the active design in a read-only grid and offers
 * per-part actions from a right-click menu. The host stores the app through Localize and then
 * calls SetGridData, which fills _pl from the design and builds the bound rows in _bpd. A row
 * click records _currentPartRow. Every menu action and double-click calls CreatePart, which looks
 * that row's part number up in _pl, builds a circuit design for it, and then opens a form or
 * writes files to a folder the user picks. Tooltips also read part descriptions from _pl.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraSplashScreen;

using Lemonade;
using AccessConfigService;
using NetDataPkg;
using Localization;
using LocalizationPackage;

using CircuitDesignCommands;
using CircuitDesignCommands.ArtWork;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Document2;
using CircuitDesignPackage.Symbol;
using CircuitDesignPackage.Symbol2;
using CircuitDesignPackage.Drawing;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Design2;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Gui;
using CircuitDesignPresentor.Gui.MFG.Component;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Helper.Report;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;

namespace PanelUI.ProjectMgr
{
    /// <summary>
    /// Because the control is localizable, InitializeComponent reads its layout and text from
    /// culture resources through ApplyResources.
    /// </summary>
    [Localizable(true)]
    public class PnlPartNumberData : UserControl
    {   
        #region "DB Object"
        ProjectDB _project;
        /// <summary>
        /// This is the row last clicked with any mouse button. PartGridView_RowClick sets it, and
        /// CreatePart reads it. It is null until the first click.
        /// </summary>
        PartNumberDataGrid _currentPartRow;
        /// <summary>
        /// Holds the grid rows, one per entry of _pl, rebuilt by each GetPartList.
        /// </summary>
        BindingList<PartNumberDataGrid> _bpd;
        /// <summary>
        /// Holds the part data from the last GetPartList. CreatePart and the tooltip handler look
        /// parts up here by part number, so it must be loaded before either runs.
        /// </summary>
        IEnumerable<MFGPartNumberData> _pl;
        public IApp _app { get; set; }
        /// <summary>
        /// Must be assigned before Set is called, which uses it as the project key.
        /// </summary>
        public string _projectId { get; set; }        
        #endregion

        public PnlPartNumberData()
        {
            InitializeComponent();

            // Publishes this grid through the static MFGGuiHelper. SetGridData assigns it again
            // after rebinding.
            MFGGuiHelper.Tree_GC_Partnumber = PartGridControl;

            // Cancelling every ShowingEditor keeps cells from ever entering edit mode, so the grid
            // stays read-only.
            this.PartGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.PartGridView_ShowingEditor);

            this.PartGridControl.MouseDoubleClick += this.PartGridControl_MouseDoubleClick;
        }

        /// <summary>
        /// Returns null when there is no active design, no clicked row, or the row's part number is
        /// missing from _pl. Otherwise it pairs the part data with a circuit design built from it
        /// by PartDrawingCreator.
        /// </summary>
        private Pair<MFGPartNumberData, ICircuitDesign> CreatePart()
        {
            if (_app == null || _app.ActiveDesign == null) return null;
            if (_currentPartRow == null) return null;

            // Part numbers in _pl must be unique, because ToDictionary throws on a repeated key.
            var pd = _pl.ToDictionary(x => x.PartNumber);
            if (!pd.ContainsKey(_currentPartRow.PartNumber)) return null;

            Cursor.Current = Cursors.WaitCursor;

            var p = pd[_currentPartRow.PartNumber];
            var d = new PartDrawingCreator(_app.ActiveDesign);
            var c = d.GetCircuitDesign(p);

            Cursor.Current = Cursors.Default;
            return new Pair<MFGPartNumberData, ICircuitDesign>(p, c);
        }

        private void PartGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }
     
        #region "Public"
        /// <summary>
        /// Only stores the app. It must run before SetGridData or any menu action, since those
        /// dereference _app.
        /// </summary>
        public void Localize(IApp app)
        {
            _app = app;
        }

        public void Set()
        {
            _project = NetObjGetter.FindOneDocument<ProjectDB>(Tables.Project, _projectId, AccessConfiguration.ActiveModule);
        }

        /// <summary>
        /// Rebuilds the rows, binds them, hides the Date column and sizes the columns to their
        /// content.
        /// </summary>
        public void SetGridData(IApp app)
        {
            GetPartList();
            this.PartGridControl.DataSource = _bpd;

            this.PartGridView.Columns["Date"].Visible = false;
            MFGGuiHelper.Tree_GC_Partnumber = PartGridControl;
            PartGridView.BestFitColumns();
        }
        #endregion

        #region "Menu"
        /// <summary>
        /// Builds a button group with the create-drawing and create-BOM items, plus a download
        /// submenu with DWG, PDF and BOM. Captions come from the app's localizer by menu key. Icons
        /// are indices 0 to 3 of ImageCollection_button. BeginGroup draws a separator before an
        /// item.
        /// </summary>
        private DXPopupMenu CreateCxtMenu_Part()
        {
            MenuLocalizer ml = _app.Localizer;
            LocMenu lm = null;
            // Create Cxt        
            DXPopupMenu theCxtMenu = new DXPopupMenu();

            DXButtonGroupItem gi = new DXButtonGroupItem();

            lm = ml.GetMenu(MenuStrings.Create_Part_Draw);
            gi.Items.Add(new DXMenuItem(lm.Caption, MenuClick_CreatepartDrawing, ImageCollection_button.Images[0]) { Enabled = true, BeginGroup = true});

            lm = ml.GetMenu(MenuStrings.Create_Part_BOM);
            gi.Items.Add(new DXMenuItem(lm.Caption, MenuClick_CreatepartBOM, ImageCollection_button.Images[0]) { Enabled = true, BeginGroup = false });

            lm = ml.GetMenu(MenuStrings.Download_Part_Document);
            DXSubMenuItem subItem = new DXSubMenuItem(lm.Caption) { Image = null, Enabled = true, BeginGroup = true };
            gi.Items.Add(subItem);

            lm = ml.GetMenu(MenuStrings.Download_Part_DWG);
            subItem.Items.Add(new DXMenuItem(lm.Caption, MenuClick_DownloadPartDrawingDWG, ImageCollection_button.Images[1]) { Enabled = true, BeginGroup = true});

            lm = ml.GetMenu(MenuStrings.Download_Part_PDF);
            subItem.Items.Add(new DXMenuItem(lm.Caption, MenuClick_DownloadPartDrawingPDF, ImageCollection_button.Images[2]) { Enabled = true, BeginGroup = false});

            lm = ml.GetMenu(MenuStrings.Download_Part_BOM);
            subItem.Items.Add(new DXMenuItem(lm.Caption, MenuClick_DownloadBOM, ImageCollection_button.Images[3]) { Enabled = true, BeginGroup = true});

            theCxtMenu.Items.Add(gi);
            return theCxtMenu;
        }

        private void MenuClick_CreatepartDrawing(object sender, EventArgs e)
        {
            var p = CreatePart();
            if (p == null) return;

            Cursor.Current = Cursors.WaitCursor;
            // The drawing window is shown modeless and on top, so the user can keep working in
            // this panel.
            new FrmMFGPartDrawing_Single(p.FirstItem.PartNumber, p.SecondItem) { TopMost = true }.Show();
            Cursor.Current = Cursors.Default;
        }

        private void MenuClick_CreatepartBOM(object sender, EventArgs e)
        {
            var p = CreatePart();
            if (p == null) return;

            var fm = new FrmMFGSubList(p.SecondItem, p.FirstItem);
            fm.TopMost = true;
            fm.ribbonControl1.Minimized = true;

            fm.Show();
            fm.Select();
        }

        /// <summary>
        /// Writes three workbooks into the chosen folder, one each for the material, wire and
        /// sublist BOMs. A wait form names each stage while it runs.
        /// </summary>
        private void MenuClick_DownloadBOM(object sender, EventArgs e)
        {
            var p = CreatePart();
            if (p == null) return;

            // Hyphens become underscores for file names. For example, part "AB-12-3" yields
            // Material_AB_12_3.xlsx, Wire_AB_12_3.xlsx and Sublist_AB_12_3.xlsx.
            var pn = p.FirstItem.PartNumber.Replace("-", "_");
            var fd = new FolderBrowserDialog() { Description = "Select Save Folder"};
            if (fd.ShowDialog() != DialogResult.OK) return;

            var path = fd.SelectedPath;

            Cursor.Current = Cursors.WaitCursor;

            // SplashScreenManager allows only one wait form at a time, so any open one is closed
            // before a new one is shown.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("Download Material BOM..");
            //Material
            var bl = MFGHelper.GetMfgBom(p.SecondItem, p.FirstItem);
            SaveExcelByGrid(bl, path, "Material", pn);


            SplashScreenManager.Default.SetWaitFormDescription("Download Wire BOM..");
            //Wire
            var wl = MFGHelper.GetMfgWireBom(p.SecondItem, p.FirstItem);
            SaveExcelByGrid(wl, path, "Wire", pn);


            SplashScreenManager.Default.SetWaitFormDescription("Download Sublist..");
            //Sublist
            var sl = MFGHelper.GetMfgSubList(p.SecondItem, p.FirstItem);
            SaveExcelByGrid(sl, path, "Sublist", pn);

            SplashScreenManager.CloseForm();
            Cursor.Current = Cursors.Default;

            XtraMessageBox.Show(p.FirstItem.PartNumber + "\r\nComplete BOM download.");
            // Opens Explorer on the folder so the user can see the saved files.
            System.Diagnostics.Process.Start("explorer.exe", path);
        }

        /// <summary>
        /// Exports any bindable list through a short-lived grid. The grid is placed on a 10x10 form
        /// that is shown so the grid runs as a live bound control, exported to path\type_pn.xlsx,
        /// then closed and disposed. Turning off the print/export progress setting keeps the export
        /// from showing its own progress window.
        /// </summary>
        private void SaveExcelByGrid(object data, string path, string type, string pn)
        {
            var f = new XtraForm(){ Size = new Size(10, 10) };
            var gc = new GridControl();
            var gv = new GridView();
            gv.OptionsPrint.ShowPrintExportProgress = false;
            gc.MainView = gv;
            f.Controls.Add(gc);

            gc.DataSource = data;
            gc.RefreshDataSource();
            f.Show();

            gc.ExportToXlsx(System.IO.Path.Combine(path, type + "_" + pn + ".xlsx"));
            f.Close();
            f.Dispose();
        }

        /// <summary>
        /// Exports the part's drawing to pn.dxf in the chosen folder through ExportToCadFile. The
        /// design's presentor is passed as a CadControl.
        /// </summary>
        private void MenuClick_DownloadPartDrawingDWG(object sender, EventArgs e)
        {
            var p = CreatePart();
            if (p == null) return;

            var pn = p.FirstItem.PartNumber.Replace("-", "_");
            var fd = new FolderBrowserDialog() { Description = "Select Save Folder" };

            if (fd.ShowDialog() != DialogResult.OK) return;

            Cursor.Current = Cursors.WaitCursor;

            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("Download CAD file..");

            var w = new ExportToCadFile();
            var c = p.SecondItem.Presentor as ZenbeNex.CadControl;
            w.Excute(c, fd.SelectedPath, pn + ".dxf");

            SplashScreenManager.CloseForm();
            Cursor.Current = Cursors.Default;

            XtraMessageBox.Show(p.FirstItem.PartNumber + "\r\nComplete CAD file download.");
            System.Diagnostics.Process.Start("explorer.exe", fd.SelectedPath);
        }

        private void MenuClick_DownloadPartDrawingPDF(object sender, EventArgs e)
        {
            var p = CreatePart();
            if (p == null) return;

            XtraMessageBox.Show("Comming soom.");
        }

        /// <summary>
        /// Uses _currentPartRow, which the row click set on the first click of the double-click. If
        /// no row is set yet, CreatePart returns null and nothing opens.
        /// </summary>
        private void PartGridControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            MenuClick_CreatepartDrawing(null, null);
        }

        private void PartGridView_RowClick(object sender, RowClickEventArgs e)
        {
            var cv = (DevExpress.XtraGrid.Views.Base.ColumnView)PartGridControl.FocusedView;
            var row = cv.GetFocusedRow() as PartNumberDataGrid;
            if (row == null) return;
            // Only mouse right button click, Popup Menu
            _currentPartRow = row;
            if (e.Button == MouseButtons.Right)
                MenuManagerHelper.ShowMenu(CreateCxtMenu_Part(), null, null, PartGridControl, e.Location);
        }
        #endregion

        #region "Private"
        /// <summary>
        /// Queries the part list of the active design into _pl. When no parts are found, the grid
        /// is bound to an empty list and _bpd stays empty.
        /// </summary>
        private void GetPartList()
        {
            this._bpd = new BindingList<PartNumberDataGrid>();

            this._pl = ReportQueries.FindPartList<MFGPartNumberData>(_app.ActiveDesign);
            if (_app.ActiveDesign == null || _pl.Count() == 0)
            {
                this.PartGridControl.DataSource = new BindingList<PartNumberDataGrid>();
                this.PartGridView.RefreshData();
                return;
            }

            foreach (MFGPartNumberData p in this._pl)
            {
                // Only Item, PartNumber and Date go into the row. The description stays in _pl,
                // which is why the tooltip looks it up there.
                PartNumberDataGrid pt = new PartNumberDataGrid(p.Item, p.PartNumber
                    , p.Date); ;
                this._bpd.Add(pt);
            }
        }
        /// <summary>
        /// Row handles start at zero, so handle 0 shows "1" in the indicator column. Handles that
        /// are not valid rows, such as the column header's indicator cell, keep their default text.
        /// The 50-pixel indicator width is set in InitializeComponent.
        /// </summary>
        private void PartGridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            if (view.IsValidRowHandle(e.RowHandle) == false) return;
            int seq = e.RowHandle + 1;
            e.Info.DisplayText = seq.ToString();
        }

        private void toolTipController1_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // Does nothing if another handler already supplied a tooltip or the mouse is not over
            // this grid.
            if (e.Info != null || e.SelectedControl != PartGridControl)            return;            

            GridView view = this.PartGridView;
            GridHitInfo hitInfo = view.CalcHitInfo(e.ControlMousePosition);

            if (!hitInfo.InRowCell || hitInfo.RowHandle == -1 || hitInfo.Column == null) return;
            object row = view.GetRowCellValue(hitInfo.RowHandle, hitInfo.Column);
            if (row == null) return;

            string toolTipInfoTxt;
            string toolTipshownTxt;
            string description;
            

            // The field-name match ignores case. Over a part-number cell the tooltip reads like
            // "AB-12 (Relay)", using the description from _pl. A part number missing from _pl gets
            // no tooltip.
            if (hitInfo.Column.FieldName.ToUpper() == "PARTNUMBER")
            {
                var ppd = this._pl.ToDictionary(c => c.PartNumber);

                var pnstr = row.ToString();
                if (ppd.ContainsKey(pnstr))
                {
                    description = ppd[pnstr].Description;

                    toolTipInfoTxt = hitInfo.RowHandle + " - " + hitInfo.Column + "-" + description;
                    toolTipshownTxt = pnstr + " (" + description + ")";
                    e.Info = new DevExpress.Utils.ToolTipControlInfo(toolTipInfoTxt, toolTipshownTxt);
                }
            }
            else 
            {
                // Other cells show their value as text. The first argument identifies the hovered
                // cell to the tooltip controller, which compares it with the previous one to
                // decide whether the tooltip changed.
                toolTipInfoTxt = hitInfo.RowHandle + " - " + hitInfo.Column;
                toolTipshownTxt = row.ToString();
                e.Info = new DevExpress.Utils.ToolTipControlInfo(toolTipInfoTxt, toolTipshownTxt);
            }
        }
        #endregion

        #region "Designer"
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraTab.XtraTabControl TabControl;
        private DevExpress.XtraTab.XtraTabPage PartListTabPg;
        public DevExpress.XtraGrid.GridControl PartGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView PartGridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ItemCheckEdit;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.Utils.ImageCollection ImageCollection_button;

        /// <summary>
        /// The components container owns toolTipController1 and ImageCollection_button, which were
        /// created with it. Child controls are disposed by the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tab, grid and view, registers the tooltip controller and menu icons, and
        /// wires RowClick, the row indicator and tooltip handlers. ShowingEditor and double-click
        /// are wired in the constructor instead. The icon order set here is the order the context
        /// menu indexes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlPartNumberData));
            this.TabControl = new DevExpress.XtraTab.XtraTabControl();
            this.PartListTabPg = new DevExpress.XtraTab.XtraTabPage();
            this.PartGridControl = new DevExpress.XtraGrid.GridControl();
            this.PartGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.ImageCollection_button = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).BeginInit();
            this.TabControl.SuspendLayout();
            this.PartListTabPg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PartGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PartGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageCollection_button)).BeginInit();
            this.SuspendLayout();
            // 
            // TabControl
            // 
            resources.ApplyResources(this.TabControl, "TabControl");
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedTabPage = this.PartListTabPg;
            this.TabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.PartListTabPg});
            this.TabControl.Tag = "ConnectorList";
            // 
            // PartListTabPg
            // 
            resources.ApplyResources(this.PartListTabPg, "PartListTabPg");
            this.PartListTabPg.Controls.Add(this.PartGridControl);
            this.PartListTabPg.Name = "PartListTabPg";
            // 
            // PartGridControl
            // 
            resources.ApplyResources(this.PartGridControl, "PartGridControl");
            this.PartGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("PartGridControl.EmbeddedNavigator.AccessibleDescription");
            this.PartGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("PartGridControl.EmbeddedNavigator.AccessibleName");
            this.PartGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("PartGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.PartGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PartGridControl.EmbeddedNavigator.Anchor")));
            this.PartGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PartGridControl.EmbeddedNavigator.BackgroundImage")));
            this.PartGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("PartGridControl.EmbeddedNavigator.BackgroundImageLayout")));
            this.PartGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PartGridControl.EmbeddedNavigator.ImeMode")));
            this.PartGridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("PartGridControl.EmbeddedNavigator.MaximumSize")));
            this.PartGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("PartGridControl.EmbeddedNavigator.TextLocation")));
            this.PartGridControl.EmbeddedNavigator.ToolTip = resources.GetString("PartGridControl.EmbeddedNavigator.ToolTip");
            this.PartGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("PartGridControl.EmbeddedNavigator.ToolTipIconType")));
            this.PartGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("PartGridControl.EmbeddedNavigator.ToolTipTitle");
            this.PartGridControl.MainView = this.PartGridView;
            this.PartGridControl.Name = "PartGridControl";
            this.PartGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ItemCheckEdit});
            this.PartGridControl.ToolTipController = this.toolTipController1;
            this.PartGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.PartGridView});
            // 
            // PartGridView
            // 
            resources.ApplyResources(this.PartGridView, "PartGridView");
            this.PartGridView.GridControl = this.PartGridControl;
            this.PartGridView.IndicatorWidth = 50;
            this.PartGridView.Name = "PartGridView";
            this.PartGridView.OptionsPrint.AutoWidth = false;
            this.PartGridView.OptionsView.ShowGroupPanel = false;
            this.PartGridView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.PartGridView_RowClick);
            this.PartGridView.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.PartGridView_CustomDrawRowIndicator);
            // 
            // ItemCheckEdit
            // 
            resources.ApplyResources(this.ItemCheckEdit, "ItemCheckEdit");
            this.ItemCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.ItemCheckEdit.ImageIndexChecked = 0;
            this.ItemCheckEdit.ImageIndexGrayed = 1;
            this.ItemCheckEdit.ImageIndexUnchecked = 1;
            this.ItemCheckEdit.Name = "ItemCheckEdit";
            // 
            // toolTipController1
            // 
            this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);
            // 
            // ImageCollection_button
            // 
            this.ImageCollection_button.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImageCollection_button.ImageStream")));
            this.ImageCollection_button.Images.SetKeyName(0, "u2750.bmp");
            this.ImageCollection_button.Images.SetKeyName(1, "dwg_32.png");
            this.ImageCollection_button.Images.SetKeyName(2, "ExportToPDF_16x16.png");
            this.ImageCollection_button.Images.SetKeyName(3, "ExportToXLSX_16x16.png");
            // 
            // PnlPartNumberData
            // 
            resources.ApplyResources(this, "$this");
            this.toolTipController1.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TabControl);
            this.Name = "PnlPartNumberData";
            this.toolTipController1.SetTitle(this, resources.GetString("$this.Title"));
            this.toolTipController1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("$this.ToolTipIconType"))));
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).EndInit();
            this.TabControl.ResumeLayout(false);
            this.PartListTabPg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PartGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PartGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageCollection_button)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
