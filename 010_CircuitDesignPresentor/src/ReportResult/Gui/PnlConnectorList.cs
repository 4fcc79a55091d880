/*
 * Shows connector data in tabs: an All grid listing every connector and one grid per harness code.
 * The constructor stores the source dictionaries and calls SetDataInGrid. That method fills the
 * grids and records each grid in _grids with its sheet name in _indexToSheetName, keyed by the
 * same position. ExportToExcel hands those two collections to ExcelHepler. Mouse handlers on every
 * grid copy the clicked row's DesignId and Id into shared fields, which the right-click menu's
 * LinkData and a double-click pass to the application's ShowLinkData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Report.Util;
using CircuitDesignPresentor.Gui;


namespace ReportResult.Gui
{
    /// <summary>
	/// 印訊連接器資訊類別
	/// </summary>
    [Localizable(true)]
    public class PnlConnectorList : XtraUserControl
    {
        #region Members

        /// <summary>
        /// Hold the last row hit by gv_MouseDown; LinkData reads them later, so they have a value
        /// only after a row has been clicked.
        /// </summary>
        private string _designId;
        private string _entId;

        /// <summary>
        /// 來源表格資料
        /// </summary>
        private Dictionary<string, List<ConnectorData>> _plugListPerHnCode;

        /// <summary>
        /// When non-null, this dictionary, rather than _plugListPerHnCode, feeds the All grid.
        /// </summary>
        private Dictionary<string, List<ConnectorData>> _plugList;

        ///Use to record tab pages' index-name relation.     
        private Dictionary<int, string> _indexToSheetName;

        ///Use to record grids to export for every tab pages.     
        private List<GridControl> _grids;

        private DevExpress.XtraTab.XtraTabControl TabControl;
        private DevExpress.XtraTab.XtraTabPage AllTabPg;
        private DevExpress.XtraGrid.GridControl AllGc;
        private DevExpress.XtraGrid.Views.Grid.GridView AllGv;
        private DevExpress.XtraTab.XtraTabPage TestTabPg;
        private DevExpress.XtraSpreadsheet.SpreadsheetControl spreadsheetControl1;

        #endregion

        #region Properties

        /// <summary>
        /// 每種 HarnessCode 的 plug list
        /// </summary>
        public Dictionary<string, List<ConnectorData>> ConnectorListPerHarnesscode
        {
            // The setter ignores the assigned value, so the field changes only in the constructor.
            get { return _plugListPerHnCode; }
            set
            {
            }
        }

        public Dictionary<string, List<ConnectorData>> ConnectorListPerModel
        {
            get { return _plugList; }
            set
            {

            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// 建構子
        /// </summary>
        /// <param name="plugsPerHnc"></param>
        public PnlConnectorList(Dictionary<string, List<ConnectorData>> plugsPerHnc)
            : this(plugsPerHnc, null, null)
        {

        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// app may be null; then the context menu and double-click linking do nothing.
        /// </summary>
        public PnlConnectorList(Dictionary<string, List<ConnectorData>> plugsPerHnc,
            Dictionary<string, List<ConnectorData>> plugs,
            CircuitDesignPackage.Document.IApp app)
        {
            // Must run first: it creates TabControl, AllGc and AllGv, which SetDataInGrid uses.
            InitializeComponent();
            _plugListPerHnCode = plugsPerHnc;
            _plugList = plugs;            
            _indexToSheetName = new Dictionary<int, string>();
            _grids = new List<GridControl>();
            _app = app;
            SetDataInGrid();
        }

        #endregion

        #region Methods

        private void SetDataInGrid()
        {
            // With no per-harness-code data nothing is filled, so the export lists stay empty and
            // ExportToExcel returns early.
            if (_plugListPerHnCode == null)
                return;
            
            ///Adding to support printing row-index for grid.     
           
            AllGv.IndicatorWidth = 50;
            
            ///Preparing All connectors' Data
            List<ConnectorData> allConnectorDatas = new List<ConnectorData>();
            // Without the second dictionary, the All grid concatenates the per-harness-code lists
            // in dictionary order, unsorted.
            if (_plugList == null)
            {
                allConnectorDatas = _plugListPerHnCode.SelectMany(d => d.Value).ToList();
            }
            else
            {
                allConnectorDatas = _plugList.SelectMany(d => d.Value).ToList();
                // Orders by Harness, then by Name, e.g. (H1,B),(H1,A),(H0,C) become
                // (H0,C),(H1,A),(H1,B); a null Harness or Name on the left-hand item throws
                // NullReferenceException.
                allConnectorDatas.Sort(
                    (cd1, cd2) => 
                    {
                        int result = cd1.Harness.CompareTo(cd2.Harness);
                        if (result == 0)
                        {
                            return cd1.Name.CompareTo(cd2.Name);
                        }
                        else
                        {
                            return result;
                        }
                    }
                    );
            }

            ///Adding to support printing row-index for grid.     
            AllGv.CustomDrawRowIndicator += gv_CustomDrawRowIndicator;

            ///Adding to support operating plug in grid.     
            AllGv.MouseDown += gv_MouseDown;

            AllGc.DataSource = allConnectorDatas;
            AllGv.BestFitColumns();

            ///Adding to support exporting feature.     
            _indexToSheetName.Add(0, AllTabPg.Text);
            _grids.Add(AllGc);

            // Starts at 1 because position 0 is the All grid; this keeps _indexToSheetName keys
            // matching positions in _grids, as ExcelHepler requires.
            int count = 1;
            foreach (string hnc in _plugListPerHnCode.Keys)
            {
                XtraTabPage currentTabPg = new XtraTabPage();
                GridControl gc = new GridControl();
                DevExpress.XtraGrid.Views.Grid.GridView gv = new DevExpress.XtraGrid.Views.Grid.GridView();

                currentTabPg.Name = hnc;
                string name = hnc;
                // A lone "&" is doubled so the caption shows a literal ampersand instead of
                // reading it as a mnemonic prefix.
                if (hnc == "&")
                    name = hnc + hnc;
                currentTabPg.Text = (string.IsNullOrEmpty(name)) ? "_Empty" : name;
                currentTabPg.Controls.Add(gc);

                TabControl.TabPages.Add(currentTabPg);

                gc.Dock = DockStyle.Fill;
                gc.MainView = gv;
                gc.Name = "m_Gc" + hnc;
                gc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gv });

                gv.GridControl = gc;
                gv.Name = "m_Gv" + hnc;
                gv.OptionsBehavior.Editable = false;
                gv.OptionsPrint.AutoWidth = false;
                gv.OptionsView.ColumnAutoWidth = false;
                gv.OptionsView.ShowGroupPanel = false;

                ///Adding to support printing row-index for grid.     
                gv.IndicatorWidth = 50;

                gv.PaintStyleName = "UltraFlat";

                ///Putting events for every grid for right-click function
                gv.CustomDrawRowIndicator += gv_CustomDrawRowIndicator;
              
                ///Adding to support operating plug in grid.     
                gv.MouseDown += gv_MouseDown;

                // BestFitColumns runs after binding so that widths fit the loaded rows.
                gc.DataSource = _plugListPerHnCode[hnc];
                gv.BestFitColumns();

                ///Adding to support exporting feature.     
                _indexToSheetName.Add(count, currentTabPg.Name);
                _grids.Add(gc);
                count++;

                // Columns exist only after DataSource is set, so hiding must follow binding; Id
                // and DesignId stay in the data so gv_MouseDown can still read them.
                foreach (GridColumn column in gc.Views[0].Columns)
                {
                    if (column.FieldName == "Id" || column.FieldName == "DesignId")
                        column.Visible = false;

                    //letter row and Column text
                    column.AppearanceHeader.Options.UseTextOptions = true;
                    column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                }
            }

            foreach (GridColumn column in AllGc.Views[0].Columns)
            {
                if (column.FieldName == "Id" || column.FieldName == "DesignId")
                    column.Visible = false;

                column.AppearanceHeader.Options.UseTextOptions = true;
                column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            }

			AllGc.Refresh();
            // Hides the spreadsheet tab from users.
            TestTabPg.PageVisible = false;
        }
        private CircuitDesignPackage.Document.IApp _app = null;
        /// <summary>
        /// 右鍵動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void gv_MouseDown(object sender, MouseEventArgs e)
        {
            // sender is whichever grid view this control subscribed to, the All view or a
            // per-harness view.
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo p = view.CalcHitInfo(e.X, e.Y);

            // Clicks on headers, empty space or anywhere outside a data row are ignored.
            if (!p.InRow)
                return;

            int index = p.RowHandle;
            object design = view.GetRowCellValue(index, "DesignId");
            object entId = view.GetRowCellValue(index, "Id");

            // Rows lacking either value are ignored and leave the previously stored ids unchanged.
            if (design == null || entId == null)
                return;

            _designId = design.ToString();
            _entId = entId.ToString();
            // A right click opens the menu; any other button links straight to the design, but
            // only on a double click (Clicks of 2 or more).
            if (e.Button == MouseButtons.Right)
            {
                DXPopupMenu _menu = CreateCxtMenu();

                if (_menu == null)
                    return;

                MenuManagerHelper.ShowMenu(_menu, null, null, this, e.Location);
            }
            else
            {
                if (_app == null)
                    return;

                if (e.Clicks < 2)
                    return;

                _app.ShowLinkData(_designId, new List<string>() { _entId }, 3000, false, false, false);
            }
        }

        ///Use to print row index of grid.         
        void gv_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            GridView gv = sender as GridView;
            if (gv.IsValidRowHandle(e.RowHandle))
            {
                // RowHandle is zero-based, so the first data row shows 1; invalid handles keep the
                // default text.
                int rowNum = e.RowHandle + 1;
                e.Info.DisplayText = rowNum.ToString();
            }            
        }

        //取得右鍵選單
        private DXPopupMenu CreateCxtMenu()
        {
            ///Adding to support localization.
            if (_app == null)
                return null;

            Localization.MenuLocalizer localizer = _app.Localizer;

            DXPopupMenu _menu = new DXPopupMenu();            

            Localization.LocMenu item = localizer.GetMenu(LocalizationPackage.MenuStrings.ConnectorList_LinkData);
            _menu.Items.Add(new DXMenuItem(item.Caption, LinkData));

            return _menu;
        }

        /// <summary>
        /// 連線關聯至設計區的圖形
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LinkData(object sender, EventArgs e)
        {          
            // Uses the ids stored by the mouse-down that opened this menu.
            _app.ShowLinkData(_designId, new List<string>() { _entId }, 3000, false, false, false);
        }

        /// <summary>
        /// 匯出至Excel
        /// </summary>
        /// <param name="filePath"></param>
        public void ExportToExcel(string filePath)
        {
            // Returns without a file when SetDataInGrid filled nothing.
            if (_indexToSheetName.Count == 0 || _grids.Count == 0)
                return;

            ///How to use Library:DevExpress.XtraPrinting
            ExcelHepler excelHepler = new ExcelHepler(_indexToSheetName, _grids, filePath);
            excelHepler.ExportToMutliSheetExcel();
        }

        /// <summary>
        /// Use writer to write spreadsheet.
        /// </summary>
        /// <param name="fileName"></param>
        public void WriteToExcelThroughSpreadsheet(string fileName)
        {
            // Each call creates a new SpreadsheetControl in place of the designer one; it is not
            // added to any tab.
            spreadsheetControl1 = new DevExpress.XtraSpreadsheet.SpreadsheetControl();

            if (spreadsheetControl1.Document == null)
                return;

            // Any open splash form is closed first, so ShowForm starts with none showing.
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();           
            DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui. FrmProgressPnlSaving));

            ExcelWriter writer = new ExcelWriter(fileName);
            writer.WritePluglistToSpreadsheet(spreadsheetControl1, _plugListPerHnCode, _plugList);

            // Closes the progress form once the writer has finished.
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm(false);

        }

        /// <summary>
		/// 清除此視窗佔用之資源
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
        {
            // Disposes designer-held components before the base control cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Designer-generated: creates the All tab and grid and the hidden spreadsheet tab, and
        /// applies localized resources to each.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlConnectorList));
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
            this.AllTabPg.Controls.Add(this.AllGc);
            this.AllTabPg.Name = "AllTabPg";
            resources.ApplyResources(this.AllTabPg, "AllTabPg");
            // 
            // AllGc
            // 
            resources.ApplyResources(this.AllGc, "AllGc");
            this.AllGc.MainView = this.AllGv;
            this.AllGc.Name = "AllGc";
            this.AllGc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.AllGv});
            // 
            // AllGv
            // 
            this.AllGv.GridControl = this.AllGc;
            this.AllGv.Name = "AllGv";
            this.AllGv.OptionsBehavior.Editable = false;
            this.AllGv.OptionsPrint.AutoWidth = false;
            this.AllGv.OptionsView.ColumnAutoWidth = false;
            this.AllGv.OptionsView.ShowGroupPanel = false;
            this.AllGv.PaintStyleName = "UltraFlat";
            // 
            // TestTabPg
            // 
            this.TestTabPg.Controls.Add(this.spreadsheetControl1);
            this.TestTabPg.Name = "TestTabPg";
            resources.ApplyResources(this.TestTabPg, "TestTabPg");
            // 
            // spreadsheetControl1
            // 
            resources.ApplyResources(this.spreadsheetControl1, "spreadsheetControl1");
            this.spreadsheetControl1.Name = "spreadsheetControl1";
            // 
            // PnlConnectorList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TabControl);
            this.Name = "PnlConnectorList";
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).EndInit();
            this.TabControl.ResumeLayout(false);
            this.AllTabPg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AllGc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllGv)).EndInit();
            this.TestTabPg.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
