/*
 * Shows lists of electric devices as read-only grids on tabs: one tab holds every list combined,
 * and one extra tab is made per dictionary key, with subtotal rows added by AddDeviceCount. The
 * constructor runs SetDataInGrid once. That call fills the grids and records each grid with its
 * sheet name in two parallel lists, which ExportToExcel later hands to ExcelHepler. All grids
 * share one row-number painter and one mouse handler. A press on a row stores its DesignId and Id,
 * which a right-click menu item or a left double click passes to the IApp host; without an IApp,
 * neither does anything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Report.Util;
using DevExpress.Mvvm.POCO;
using DevExpress.Spreadsheet;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;
using Localization;
using LocalizationPackage;
using CircuitDesignPresentor.Gui;
using DevExpress.XtraSpreadsheet;
using ZenbeNex;

namespace ReportResult.Gui
{
    /// <summary>
    /// The attribute lets InitializeComponent load captions and layout for the tabs, grid and
    /// control from localized resources through ComponentResourceManager.
    /// </summary>
    [Localizable(true)]
    public class PnlElectricDeviceList : XtraUserControl
    {
        #region <<Constructor>>
        /// <summary>
        /// Builds the panel with no IApp, so the context menu and the double-click link on rows
        /// stay inactive.
        /// </summary>
        public PnlElectricDeviceList(Dictionary<string, List<ElectricDeviceData>> wiresPerHnc) : this(wiresPerHnc, null, false)
        {
        }

        public PnlElectricDeviceList(Dictionary<string, List<ElectricDeviceData>> devsByHnc, IApp app, bool isRef)
        {
            // Must come first, because SetDataInGrid uses TabControl, AllGc and AllGv, which are
            // created here.
            InitializeComponent();
            _eDevListByHnc = devsByHnc;
            // Both lists are created empty before SetDataInGrid appends to them, so their
            // positions line up one to one.
            _sheetName = new List<string>();
            _grids = new List<GridControl>();
            _app = app;
            _isRef = isRef;
            SetDataInGrid();
        }
        #endregion

        #region <<Methods>>
        public void ExportToExcel(string filePath)
        {
            // Nothing is written when the dictionary was null, since SetDataInGrid then leaves
            // both lists empty.
            if (_sheetName.Count == 0 || _grids.Count == 0)
            {
                return;
            }
            // Keys each sheet name by its position in _sheetName, which matches the grid at the
            // same position in _grids; for example, the All tab is at 0 and the first dictionary
            // key is at 1.
            Dictionary<int, string> sheetDics = new Dictionary<int, string>();
            foreach (string sheet in _sheetName)
            {
                sheetDics.Add(_sheetName.IndexOf(sheet), sheet);
            }
            var excel = new ExcelHepler(sheetDics, _grids, filePath);
            excel.ExportToMutliSheetExcel();
        }

        public void WriteToExcelThroughSpreadsheet(string fileName)
        {
            // Assigns a new SpreadsheetControl to the field in place of the one
            // InitializeComponent put on TestTabPg.
            spreadsheetControl1 = new SpreadsheetControl();
            if (spreadsheetControl1.Document == null)
            {
                return;
            }

            // A splash form that is already open is closed first, so only the progress form is
            // shown while the writer is built.
            if (SplashScreenManager.Default != null)
            {
                SplashScreenManager.CloseForm();
            }
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlSaving));
            var excelWriter = new ExcelWriter(fileName);
            if (SplashScreenManager.Default != null)
            {
                // Passing false closes the form without an error if it has already been closed.
                SplashScreenManager.CloseForm(false);
            }
        }

        private void SetDataInGrid()
        {
            // With a null dictionary no tab or grid gets data, and TestTabPg stays visible.
            if (_eDevListByHnc == null)
            {
                return;
            }
            // Widens the row indicator so the numbers drawn by gv_CustomDrawRowIndicator fit.
            AllGv.IndicatorWidth = 50;
            List<ElectricDeviceData> allList = new List<ElectricDeviceData>();
            // Merges the lists in the dictionary's enumeration order, so devices of one key stay
            // together, and AddDeviceCount then subtotals each run of equal DEVICE.
            foreach (List<ElectricDeviceData> devList in _eDevListByHnc.Values)
            {
                foreach (ElectricDeviceData dev in devList)
                {
                    allList.Add(dev);
                }
            }
            // The combined grid is registered first, so it becomes sheet 0 in ExportToExcel.
            List<ElectricDeviceData> addedCountList = AddDeviceCount(allList);
            AllGv.CustomDrawRowIndicator += gv_CustomDrawRowIndicator;
            AllGv.MouseDown += gv_MouseDown;
            AllGc.DataSource = addedCountList;
            AllGv.BestFitColumns();
            _sheetName.Add(AllTabPg.Text);
            _grids.Add(AllGc);

            foreach (string key in _eDevListByHnc.Keys)
            {
                XtraTabPage page = new XtraTabPage();
                GridControl grid = new GridControl();
                GridView gv = new GridView();
                // page.Name keeps the raw key and is used as the sheet name, while page.Text may
                // differ for "&" or an empty key.
                page.Name = key;
                string tabpageText = key;
                //since  "& is not valid in tab header, it will be hidden and will not display this text
                if (key == "&")
                    tabpageText = key + key;
                // An empty or null key would leave a blank tab header, so "_Empty" is shown
                // instead.
                page.Text = !string.IsNullOrEmpty(tabpageText)
                    ? tabpageText
                    : "_Empty";
                page.Controls.Add(grid);
                TabControl.TabPages.Add(page);
                // 
                // m_Gc
                // 
                grid.Dock = DockStyle.Fill;
                grid.MainView = gv;
                grid.Name = "m_Gc" + key;
                grid.ViewCollection.AddRange(new BaseView[]
                {
                    gv
                });
                // 
                // m_Gv
                // 
                gv.GridControl = grid;
                gv.Name = "m_Gv" + key;
                gv.OptionsBehavior.Editable = false;
                gv.OptionsPrint.AutoWidth = false;
                gv.OptionsView.ColumnAutoWidth = false;
                gv.OptionsView.ShowGroupPanel = false;
                gv.IndicatorWidth = 50;
                gv.PaintStyleName = "UltraFlat";
                gv.CustomDrawRowIndicator += gv_CustomDrawRowIndicator;
                gv.MouseDown += gv_MouseDown;

                // Each key's list gets its own subtotals, counted only within that key.
                addedCountList = AddDeviceCount(_eDevListByHnc[key]);
                grid.DataSource = addedCountList;
                gv.BestFitColumns();
                _sheetName.Add(page.Name);
                _grids.Add(grid);

                // Columns exist only after DataSource is set, so hiding must come after the
                // binding. Id and DesignId are only hidden, not removed, because gv_MouseDown
                // still reads them with GetRowCellValue.
                foreach (GridColumn column in ((ColumnView)grid.Views[0]).Columns)
                {
                    if (column.FieldName == "Id" || column.FieldName == "DesignId" || column.FieldName == "HARN" ||
                        column.FieldName == "PARENT")
                        column.Visible = false;
                    column.AppearanceHeader.Options.UseTextOptions = true;
                    column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                }
            }
            // Applies to the All grid the same hidden columns and centered headers that each key
            // grid received.
            foreach (GridColumn column in ((ColumnView)AllGc.Views[0]).Columns)
            {
                if (column.FieldName == "Id" || column.FieldName == "DesignId" || column.FieldName == "HARN" ||
                    column.FieldName == "PARENT")
                    column.Visible = false;
                column.AppearanceHeader.Options.UseTextOptions = true;
                column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            }
            AllGc.Refresh();
            // Hides the designer tab that holds the spreadsheet control, so only data tabs are
            // shown.
            TestTabPg.PageVisible = false;
        }

        //Handles rows mouse down event
        private void gv_MouseDown(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            // Presses on headers, the find panel or empty space fail InRow and are ignored.
            GridHitInfo info = view.CalcHitInfo(e.X, e.Y);
            if (!info.InRow)
                return;
            int focusedRowIndex = info.RowHandle;

            object designId = view.GetRowCellValue(focusedRowIndex, "DesignId");
            object entId = view.GetRowCellValue(focusedRowIndex, "Id");
            if (designId == null || entId == null)
            {
                return;
            }
            // The ids are stored before the button is checked, because LinkData reads these fields
            // later, when the menu item is clicked.
            _designId = designId.ToString();
            _entId = entId.ToString();


            if (e.Button == MouseButtons.Right)
            {
                var contextMenu = CreateCxtMenu();
                if (contextMenu == null)
                {
                    return;
                }
                MenuManagerHelper.ShowMenu(contextMenu, null, null, this, e.Location);
            }
            else
            {
                // Any button other than the right one comes here, and a link is made only on a
                // double click (Clicks of 2 or more) when a host exists.
                if (_app == null)
                    return;
                if (e.Clicks < 2)
                    return;
                _app.ShowLinkData(designId.ToString(), new List<string> { entId.ToString() },
                    (int)CadControl.ModelActionType.SELECT, false, false,false);
            }
        }

        private void gv_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            // Invalid handles are skipped. Subtotal rows from AddDeviceCount are ordinary data
            // rows, so they are numbered too.
            if (view.IsValidRowHandle(e.RowHandle))
            {
                //if RowHandle would be less than 0 we would not want to draw it. 
                if (e.RowHandle < 0)
                    return;

                //Row numbers start at 1
                int rowNumber = e.RowHandle + 1;

                e.Info.DisplayText = rowNumber.ToString();
            }
        }
        
        private DXPopupMenu CreateCxtMenu()
        {
            // Returns null without a host, and gv_MouseDown then shows no menu.
            if (_app == null)
                return null;
            var menuLoc = _app.Localizer;
            DXPopupMenu contextMenu = new DXPopupMenu();
            // The single item's caption comes from the host's localizer, and clicking it runs
            // LinkData.
            LocMenu item = menuLoc.GetMenu(MenuStrings.LinkPartInfo);
            contextMenu.Items.Add(new DXMenuItem(item.Caption, LinkData));
            return contextMenu;
        }

        private void LinkData(object sender, EventArgs e)
        {
            // Uses the ids stored by the last row press in gv_MouseDown. This runs only from the
            // menu, which exists only when _app is set.
            _app.ShowLinkData(_designId, new List<string> { _entId },
                    (int)CadControl.ModelActionType.DATA_LINK, false, false, false);
            _app.ActivateProperty(false);
        }

        /// <summary>
        /// Consecutive rows with the same DEVICE form one run. After each run a Sum row carries
        /// that run's count, and one SumSum row with the full input count closes the list. For
        /// example, devices A,A,B give A,A,Sum(2),B,Sum(1),SumSum(3). An empty list gives an empty
        /// copy. The list should be grouped by DEVICE, or the same device gets several subtotals.
        /// </summary>
        public List<ElectricDeviceData> AddDeviceCount(List<ElectricDeviceData> list)
        {
            // Works on a copy, so the caller's list stays unchanged.
            List<ElectricDeviceData> newList = new List<ElectricDeviceData>(list);
            if (list.Count == 0)
                return newList;
            // Starts the first run at the first item's DEVICE, so that item begins with a count of
            // 1.
            string cacheDevice = list.First().DEVICE;
            int count = 0;
            foreach (var item in list)
            {
                if (item.DEVICE == cacheDevice)
                {
                    count++;
                    continue;
                }
                // newList grows with each insert, so the item's place is looked up again by Id
                // rather than taken from its index in list. The last entry with a matching Id
                // wins, and the index stays 0 if none matches.
                int itemIndex = 0;
                foreach (ElectricDeviceData existItem in newList)
                {
                    if (item.Id == existItem.Id)
                        itemIndex = newList.IndexOf(existItem);
                }
                // Inserting before the first item of the new run places the finished run's
                // subtotal right after it. In A1,A2,B1, B1 sits at index 2, so Sum(2) goes there.
                newList.Insert(itemIndex, new ElectricDeviceData {TYPE = MenuStrings.Sum.ToString(), COUNT = count.ToString()});
                cacheDevice = item.DEVICE;
                count = 1;
            }
            // The final run never meets a change of DEVICE inside the loop, so its subtotal is
            // appended here, before the grand total.
            newList.Add(new ElectricDeviceData { TYPE = MenuStrings.Sum.ToString(), COUNT = count.ToString() });
            newList.Add(new ElectricDeviceData { TYPE = MenuStrings.SumSum.ToString() , COUNT= list.Count.ToString()});
            return newList;
        }
        #endregion

        #region <<Field>>
        /// <summary>
        /// Set by gv_MouseDown and read by LinkData; both ids belong to the most recently pressed
        /// row.
        /// </summary>
        private string _designId;
        private string _entId;
        private bool _isRef;
        private Dictionary<string, List<ElectricDeviceData>> _eDevListByHnc;
        /// <summary>
        /// Parallel to _grids: the entry at each index names the sheet for the grid at that index.
        /// </summary>
        private List<string> _sheetName;
        private List<GridControl> _grids;
        private IApp _app;
        /// <summary>
        /// Disposed in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region <<dispose and initialize>>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PnlElectricDeviceList));
            this.TabControl = new DevExpress.XtraTab.XtraTabControl();
            this.AllTabPg = new DevExpress.XtraTab.XtraTabPage();
            this.AllGc = new DevExpress.XtraGrid.GridControl();
            this.AllGv = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.TestTabPg = new DevExpress.XtraTab.XtraTabPage();
            this.spreadsheetControl1 = new DevExpress.XtraSpreadsheet.SpreadsheetControl();
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).BeginInit();
            this.TabControl.SuspendLayout();
            this.AllTabPg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AllGc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllGv)).BeginInit();
            this.TestTabPg.SuspendLayout();
            this.SuspendLayout();
            // 
            // TabControl
            // 
            resources.ApplyResources(this.TabControl, "TabControl");
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedTabPage = this.AllTabPg;
            this.TabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.AllTabPg,
            this.TestTabPg});
            // 
            // AllTabPg
            // 
            resources.ApplyResources(this.AllTabPg, "AllTabPg");
            this.AllTabPg.Controls.Add(this.AllGc);
            this.AllTabPg.Name = "AllTabPg";
            // 
            // AllGc
            // 
            resources.ApplyResources(this.AllGc, "AllGc");
            // 
            // AllGc.EmbeddedNavigator
            // 
            this.AllGc.EmbeddedNavigator.AccessibleDescription = resources.GetString("AllGc.EmbeddedNavigator.AccessibleDescription");
            this.AllGc.EmbeddedNavigator.AccessibleName = resources.GetString("AllGc.EmbeddedNavigator.AccessibleName");
            this.AllGc.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("AllGc.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.AllGc.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("AllGc.EmbeddedNavigator.Anchor")));
            this.AllGc.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("AllGc.EmbeddedNavigator.BackgroundImage")));
            this.AllGc.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("AllGc.EmbeddedNavigator.BackgroundImageLayout")));
            this.AllGc.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("AllGc.EmbeddedNavigator.ImeMode")));
            this.AllGc.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("AllGc.EmbeddedNavigator.MaximumSize")));
            this.AllGc.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("AllGc.EmbeddedNavigator.TextLocation")));
            this.AllGc.EmbeddedNavigator.ToolTip = resources.GetString("AllGc.EmbeddedNavigator.ToolTip");
            this.AllGc.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("AllGc.EmbeddedNavigator.ToolTipIconType")));
            this.AllGc.EmbeddedNavigator.ToolTipTitle = resources.GetString("AllGc.EmbeddedNavigator.ToolTipTitle");
            this.AllGc.MainView = this.AllGv;
            this.AllGc.Name = "AllGc";
            this.AllGc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.AllGv});
            // 
            // AllGv
            // 
            resources.ApplyResources(this.AllGv, "AllGv");
            this.AllGv.GridControl = this.AllGc;
            this.AllGv.Name = "AllGv";
            this.AllGv.OptionsBehavior.Editable = false;
            this.AllGv.OptionsFind.AlwaysVisible = true;
            this.AllGv.OptionsFind.ShowClearButton = false;
            this.AllGv.OptionsFind.ShowCloseButton = false;
            this.AllGv.OptionsPrint.AutoWidth = false;
            this.AllGv.OptionsView.ColumnAutoWidth = false;
            this.AllGv.OptionsView.ShowAutoFilterRow = true;
            this.AllGv.OptionsView.ShowGroupPanel = false;
            this.AllGv.PaintStyleName = "UltraFlat";
            // 
            // TestTabPg
            // 
            resources.ApplyResources(this.TestTabPg, "TestTabPg");
            this.TestTabPg.Controls.Add(this.spreadsheetControl1);
            this.TestTabPg.Name = "TestTabPg";
            // 
            // spreadsheetControl1
            // 
            resources.ApplyResources(this.spreadsheetControl1, "spreadsheetControl1");
            this.spreadsheetControl1.Name = "spreadsheetControl1";
            // 
            // PnlElectricDeviceList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TabControl);
            this.Name = "PnlElectricDeviceList";
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).EndInit();
            this.TabControl.ResumeLayout(false);
            this.AllTabPg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AllGc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllGv)).EndInit();
            this.TestTabPg.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Contains the All tab and TestTabPg from InitializeComponent; SetDataInGrid adds one tab
        /// per dictionary key.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl TabControl;
        private DevExpress.XtraTab.XtraTabPage AllTabPg;
        private DevExpress.XtraGrid.GridControl AllGc;
        private DevExpress.XtraGrid.Views.Grid.GridView AllGv;
        private DevExpress.XtraTab.XtraTabPage TestTabPg;
        /// <summary>
        /// Replaced by WriteToExcelThroughSpreadsheet with a new control that is not placed on any
        /// tab.
        /// </summary>
        private SpreadsheetControl spreadsheetControl1;
    }
}
