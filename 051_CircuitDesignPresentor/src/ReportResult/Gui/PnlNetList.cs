/*
 * Shows net list rows in a tab control: an "All" grid that merges every group's rows, plus one tab
 * and grid per dictionary key, all built once in the constructor by SetDataInGrid. Sheet names and
 * grids are collected in two parallel lists that ExportToExcel pairs by index to write one sheet
 * per grid. All grids share one mouse handler, which stores the clicked row's DesignId and Id. The
 * right-click menu's LinkData handler reads those stored values later, while a left double-click
 * calls the app directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using LocalizationPackage;
using CircuitDesignPackage.Report.Util;
using ReportResult.Gui;
using CircuitDesignPackage;

namespace ReportResult.Gui
{
    [Localizable(true)]
    public class PnlNetList : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Set by gv_MouseDown on every row click that has both values, and read later by LinkData
        /// when the context menu item is chosen.
        /// </summary>
        private string _designId;
        private string _entId;
        private bool _isRef;
        private Dictionary<string, List<NetData>> _netListByHnc;

        /// <summary>
        /// Kept parallel to _grids: entry i names the sheet for grid i, with the "All" grid at
        /// index 0.
        /// </summary>
        private List<string> _sheetName;
        private List<DevExpress.XtraGrid.GridControl> _grids; // _netListByHnc 라는 Table에서 Column 명은 동일함, Key 별로 페이지를 나타냄
        private IApp _app;
        /// <summary>
        /// Passes a null app, so right-click menus and double-click linking do nothing; library ID
        /// columns stay hidden because isRef is false.
        /// </summary>
        public PnlNetList(Dictionary<string, List<NetData>> wiresPerHnc) : this(wiresPerHnc, null, false) { }
        public PnlNetList(Dictionary<string, List<NetData>> netsByHnc, IApp app, bool isRef) //Dictionary용
        {
            InitializeComponent();

            // The dictionary is stored, not copied, and its lists become the per-key grids' data
            // sources directly.
            _netListByHnc = netsByHnc;

            _sheetName = new List<string>();
            _grids = new List<DevExpress.XtraGrid.GridControl>();
            _app = app;
            _isRef = isRef;
            // Must run after both lists exist, because it appends to them.
            SetDataInGrid();
        }

        public void ExportToExcel(string filePath)
        {
            // When the dictionary was null, SetDataInGrid filled neither list, so nothing is
            // written.
            if (_sheetName.Count != 0 && _grids.Count != 0)
            {
                Dictionary<int, string> tabNames = new Dictionary<int, string>();
                foreach (string sheetName in _sheetName)
                {
                    // IndexOf returns the first match, so two equal names would give Add a
                    // repeated key and it would throw.
                    tabNames.Add(_sheetName.IndexOf(sheetName), sheetName);
                }
                ExcelHepler excel = new ExcelHepler(tabNames, _grids, filePath);
                excel.ExportToMutliSheetExcel();
            }
        }

        public void WriteToExcelThroughSpreadsheet(string fileName)
        {
            // A new spreadsheet control is created on every call and assigned to the field; it is
            // not placed on any tab page.
            spreadsheetControl1 = new DevExpress.XtraSpreadsheet.SpreadsheetControl();

            if (spreadsheetControl1.Document == null)
                return;

            // Closes any splash form already open so the progress form can be shown.
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
            DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlSaving));

            ExcelWriter excelWriter = new ExcelWriter(fileName);
            excelWriter.WriteNetListToSpreadsheet(spreadsheetControl1, _netListByHnc);

            // Closes the progress form once the writer has returned.
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm(false);
        }

        private void SetDataInGrid()
        {
            if (_netListByHnc == null)
                return;

            // Leaves room for the row numbers drawn by gv_CustomDrawRowIndicator.
            AllGv.IndicatorWidth = 50;
            // Merges all groups into one list in the dictionary's enumeration order; for example,
            // groups of 3 and 2 rows give 5 rows.
            List<NetData> allList = new List<NetData>();
            foreach (var _values in _netListByHnc.Values)
            {
                foreach (var v in _values)
                {
                    allList.Add(v);
                }
            }

            AllGv.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(gv_CustomDrawRowIndicator);
            AllGv.MouseDown += gv_MouseDown;

            AllGc.DataSource = allList;
            // Columns exist only after DataSource is set, so hiding must follow the binding.
            AllGv.Columns["HARN"].Visible = false;
            AllGv.BestFitColumns();

            // TabPage 추가
            // Excel Sheet 이름 지정하기 위해 이름 집어넣기
            _sheetName.Add(AllTabPg.Text); 
            // Added first so the combined grid becomes the first exported sheet.
            _grids.Add(AllGc);

            foreach (var key in _netListByHnc.Keys)
            {
                DevExpress.XtraTab.XtraTabPage pg = new DevExpress.XtraTab.XtraTabPage();
                DevExpress.XtraGrid.GridControl gc = new DevExpress.XtraGrid.GridControl();
                DevExpress.XtraGrid.Views.Grid.GridView gv = new DevExpress.XtraGrid.Views.Grid.GridView();
                pg.Name = key;
                string keyString = key;
                // A single "&" in tab text is taken as a mnemonic prefix, so it is doubled to
                // display a literal ampersand.
                if (key == "&")
                    keyString = key + key;
                // Only the display text is replaced for an empty key; pg.Name keeps the raw key,
                // and that is what goes into the sheet names below.
                pg.Text = string.IsNullOrEmpty(keyString) ? "_Empty" : keyString; //PageName
                pg.Controls.Add(gc);
                TabControl.TabPages.Add(pg);
                gc.Dock = DockStyle.Fill;
                gc.MainView = gv;
                gc.Name = "m_Gc" + key;
                gc.ViewCollection.AddRange(new BaseView[] { gv });

                gv.GridControl = gc;
                gv.Name = "m_Gv" + key;
                gv.OptionsBehavior.Editable = false;
                gv.OptionsPrint.AutoWidth = false;
                gv.OptionsView.ColumnAutoWidth = false;
                gv.OptionsView.ShowGroupPanel = false; //그룹화 패널 삭제
                gv.IndicatorWidth = 50;
                gv.PaintStyleName = "UltraFlat";

                gv.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(gv_CustomDrawRowIndicator);
                gv.MouseDown += gv_MouseDown;

                gc.DataSource = _netListByHnc[key];
                gv.Columns["HARN"].Visible = false;
                gv.BestFitColumns();

                _sheetName.Add(pg.Name);
                _grids.Add(gc);

                // Views[0] is the gv just registered in ViewCollection.
                foreach (DevExpress.XtraGrid.Columns.GridColumn c in ((ColumnView)gc.Views[0]).Columns)
                {
                    if (c.FieldName == "Id" || c.FieldName == "DesignId")
                        c.Visible = false;
                    // Library ID columns are shown only for reference views.
                    if (c.FieldName == "FROM_CONN_LIBID" || c.FieldName == "TO_CONN_LIBID")
                        c.Visible = _isRef;
                    c.AppearanceHeader.Options.UseTextOptions = true;
                    // Numeric columns get right-aligned cells; every other column gets a centred
                    // header instead.
                    if (c.FieldName == "SQUA" || c.FieldName == "PIN_ID1" || c.FieldName == "PIN_ID2")
                        c.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    else
                        c.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                }
            }
            // The combined grid hides more columns than the per-key grids, adding device, device
            // pin, Pair and WireType fields.
            foreach (DevExpress.XtraGrid.Columns.GridColumn c in ((ColumnView)AllGc.Views[0]).Columns)
            {
                if (c.FieldName == "Id" || c.FieldName == "DesignId" || c.FieldName == "FROM_DEVICE" || c.FieldName == "TO_DEVICE" ||
                    c.FieldName == "DEV_PIN_ID1" || c.FieldName == "DEV_PIN_ID2" || c.FieldName == "Pair" || c.FieldName == "WireType" )
                    c.Visible = false;

                if (c.FieldName == "FROM_CONN_LIBID" || c.FieldName == "TO_CONN_LIBID")
                    c.Visible = _isRef;
                c.AppearanceHeader.Options.UseTextOptions = true;
                if (c.FieldName == "SQUA" || c.FieldName == "PIN_ID1" || c.FieldName == "PIN_ID2")
                    c.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                else
                    c.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            }
            AllGc.Refresh();
            // Hides the designer's page holding spreadsheetControl1.
            TestTabPg.PageVisible = false;
        }

        /// <summary>
        /// Mouse Event for Grid Control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void gv_MouseDown(object sender, MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            // Clicks outside data rows, such as on headers or empty space, end here.
            GridHitInfo info = view.CalcHitInfo(e.X, e.Y);
            if (!info.InRow)
                return;
            int rowHandle = info.RowHandle;

            object designIdValue = view.GetRowCellValue(rowHandle, "DesignId");
            object idValue = view.GetRowCellValue(rowHandle, "Id");
            // Rows without both values are ignored, and the stored ids keep their previous values.
            if (designIdValue == null || idValue == null)
                return;

            // Stored before the button check so the menu's LinkData later acts on this row.
            _designId = designIdValue.ToString();
            _entId = idValue.ToString();

            if (e.Button == MouseButtons.Right) // right
            {
                DXPopupMenu cxtMenu = CreateCxtMenu();
                if (cxtMenu == null)
                    return;
                MenuManagerHelper.ShowMenu(cxtMenu, null, null, this, e.Location);
            }
            else // left
            {
                if (_app == null)
                    return;
                // Only a double-click links; a single left click just records the row.
                if (e.Clicks < 2)
                    return;
                // Passes 5001 here, while the menu path in LinkData passes 3000.
                _app.ShowLinkData(designIdValue.ToString(), new List<string> { idValue.ToString() }, 5001, false, false, false);
            }
        }

        void gv_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (view.IsValidRowHandle(e.RowHandle))
            {
                // Negative handles belong to group or special rows, which get no number; handle 0
                // shows "1".
                if (e.RowHandle < 0) return;
                int displaynumber = e.RowHandle + 1;
                e.Info.DisplayText = displaynumber.ToString();
            }
        }

        /// <summary>
        /// ContexMenu Creat(LinkData Command)
        /// </summary>
        private DXPopupMenu CreateCxtMenu()
        {
            // Without an app there is no localizer, so a right-click shows no menu.
            if (_app == null)
                return null;
            Localization.MenuLocalizer localizer = _app.Localizer;

            DXPopupMenu cxtMenu = new DXPopupMenu();
            var mnuLocal = localizer.GetMenu(MenuStrings.LC_WIRING_CONNECTION);
            // The single item runs LinkData, which uses the ids stored by the mouse handler.
            cxtMenu.Items.Add(new DXMenuItem(mnuLocal.Caption, LinkData, null));

            return cxtMenu;
        }

        /// <summary>
        /// Link data(UnderbarGrid)
        /// </summary>
        private void LinkData(object sender, EventArgs e)
        {
            // Reached only through the menu, which exists only when _app is set.
            _app.ShowLinkData(_designId, new List<string> { _entId }, 3000, false, false, false);
            _app.ActivateProperty(false);
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so only the base disposal takes effect.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Because the class is marked Localizable, ApplyResources loads sizes, texts and layout
        /// for each control from the culture's resource file.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlNetList));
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
            // PnlNetList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TabControl);
            this.Name = "PnlNetList";
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).EndInit();
            this.TabControl.ResumeLayout(false);
            this.AllTabPg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AllGc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllGv)).EndInit();
            this.TestTabPg.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraTab.XtraTabControl TabControl;
        private DevExpress.XtraTab.XtraTabPage AllTabPg;
        private DevExpress.XtraGrid.GridControl AllGc;
        private DevExpress.XtraGrid.Views.Grid.GridView AllGv;
        private DevExpress.XtraTab.XtraTabPage TestTabPg;
        private DevExpress.XtraSpreadsheet.SpreadsheetControl spreadsheetControl1;
    }
}
