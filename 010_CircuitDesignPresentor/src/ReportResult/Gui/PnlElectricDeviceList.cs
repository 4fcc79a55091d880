/*
 * Shows electric device rows in DevExpress grids: one combined tab holding every harness code's
 * rows, plus one tab and grid per harness code. Each list is passed through AddDeviceCount, which
 * adds a count row for each run of equal DEVICE values and a total row at the end. Every grid and
 * its sheet name are recorded in two parallel lists in display order, which ExportToExcel pairs by
 * index. Clicking a data row remembers its design and entity ids. A right click opens a link menu
 * and a double click opens the linked data directly, both through IApp when one was given.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Spreadsheet;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CircuitDesignPackage.Document;
using Localization;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Report.Util;
using CircuitDesignPresentor.Gui;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraTab;
using LocalizationPackage;
using System.Linq;
namespace ReportResult.Gui
{
    [Localizable(true)]
    public class PnlElectricDeviceList : DevExpress.XtraEditors.XtraUserControl
    {
        private DevExpress.XtraTab.XtraTabControl TabControl;
        private DevExpress.XtraTab.XtraTabPage AllTabPg;
        private DevExpress.XtraGrid.GridControl AllGc;
        private DevExpress.XtraGrid.Views.Grid.GridView AllGv;
        private DevExpress.XtraTab.XtraTabPage TestTabPg;
        private DevExpress.XtraSpreadsheet.SpreadsheetControl spreadsheetControl1;

        /// <summary>
        /// Design and entity id of the row last clicked; LinkData reads them after the context menu
        /// opens.
        /// </summary>
        private string _designId;
        private string _entId;
        private bool _isRef;

        /// <summary>
        /// Device rows keyed by harness code, as given to the constructor.
        /// </summary>
        private Dictionary<string, List<ElectricDeviceData>> _eDevListByHnc;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a tab control whose combined page holds a read-only grid, and a test
        /// page with a spreadsheet control that SetDataInGrid hides.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportResult.Gui.PnlNetList));
            TabControl = new DevExpress.XtraTab.XtraTabControl();
            AllTabPg = new DevExpress.XtraTab.XtraTabPage();
            AllGc = new DevExpress.XtraGrid.GridControl();
            AllGv = new DevExpress.XtraGrid.Views.Grid.GridView();
            TestTabPg = new DevExpress.XtraTab.XtraTabPage();
            spreadsheetControl1 = new DevExpress.XtraSpreadsheet.SpreadsheetControl();
            ((System.ComponentModel.ISupportInitialize)(TabControl)).BeginInit();
            TabControl.SuspendLayout();
            AllTabPg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(AllGc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(AllGv)).BeginInit();
            TestTabPg.SuspendLayout();
            SuspendLayout();
            // 
            // TabControl
            // 
            resources.ApplyResources(TabControl, "TabControl");
            TabControl.Name = "TabControl";
            TabControl.SelectedTabPage = AllTabPg;
            TabControl.TabPages.AddRange(new XtraTabPage[] {AllTabPg, TestTabPg});
            // 
            // AllTabPg
            // 
            AllTabPg.Controls.Add(AllGc);
            AllTabPg.Name = "AllTabPg";
            resources.ApplyResources(AllTabPg, "AllTabPg");
            // 
            // AllGc
            // 
            resources.ApplyResources(AllGc, "AllGc");
            AllGc.MainView = AllGv;
            AllGc.Name = "AllGc";
            AllGc.ViewCollection.AddRange(new BaseView[] {AllGv});
            // 
            // AllGv
            // 
            AllGv.GridControl = AllGc;
            AllGv.Name = "AllGv";
            AllGv.OptionsBehavior.Editable = false;
            AllGv.OptionsPrint.AutoWidth = false;
            AllGv.OptionsView.ColumnAutoWidth = false;
            AllGv.OptionsView.ShowGroupPanel = false;
            AllGv.PaintStyleName = "UltraFlat";
            // 
            // TestTabPg
            // 
            TestTabPg.Controls.Add(spreadsheetControl1);
            TestTabPg.Name = "TestTabPg";
            resources.ApplyResources(TestTabPg, "TestTabPg");
            // 
            // spreadsheetControl1
            // 
            resources.ApplyResources(spreadsheetControl1, "spreadsheetControl1");
            spreadsheetControl1.Name = "spreadsheetControl1";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(TabControl);
            Name = "PnlWireList";
            ((System.ComponentModel.ISupportInitialize)(TabControl)).EndInit();
            TabControl.ResumeLayout(false);
            AllTabPg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(AllGc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(AllGv)).EndInit();
            TestTabPg.ResumeLayout(false);
            ResumeLayout(false);

        }

        private IContainer components = null;
        /// <summary>
        /// Parallel lists: the name at index i is the sheet for the grid at index i.
        /// </summary>
        private List<string> _sheetName;
        private List<GridControl> _grids;

        private IApp _app;

        /// <summary>
        /// Without an app, the context menu and double-click linking do nothing.
        /// </summary>
        public PnlElectricDeviceList(Dictionary<string, List<ElectricDeviceData>> wiresPerHnc)
            : this(wiresPerHnc, null, false)
        {
        }

        public PnlElectricDeviceList(Dictionary<string, List<ElectricDeviceData>> devsByHnc, IApp app, bool isRef)
        {
            // The layout must exist first because SetDataInGrid fills AllGc, AllGv and TabControl.
            InitializeComponent();
            this._eDevListByHnc = devsByHnc;

            _sheetName = new List<string>();
            _grids = new List<GridControl>();
            _app = app;
            _isRef = isRef;

            SetDataInGrid();
        }

        /// <summary>
        /// 储存结果
        /// </summary>
        /// <param name="filePath">储存路径</param>
        public void ExportToExcel(String filePath)
        {
            // Nothing is written unless both lists hold entries. With names "All" and "H1" the map
            // is {0: "All", 1: "H1"}, matching grids 0 and 1.
            if (_sheetName.Count != 0 && _grids.Count != 0)
            {
                Dictionary<int, string> sheetMap = new Dictionary<int, string>();
                foreach (string s in _sheetName)
                {
                    sheetMap.Add(_sheetName.IndexOf(s), s);
                }

                ExcelHepler eh = new ExcelHepler(sheetMap, _grids, filePath);

                eh.ExportToMutliSheetExcel();
            }
        }

        /// <summary>
        /// 导出报表
        /// </summary>
        /// <param name="fileName"></param>
        public void WriteToExcelThroughSpreadsheet(String fileName)
        {
            spreadsheetControl1 = new SpreadsheetControl();
            if (spreadsheetControl1.Document == null)
                return;
            // Any splash form already shown is closed before the saving progress form is shown.
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlSaving));
            ExcelWriter ew = new ExcelWriter(fileName);
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm(false);
        }

        #region 私有方法

        /// <summary>
        /// 在Grid中显示数据
        /// </summary>
        private void SetDataInGrid()
        {
            // With no data, no grids are registered, so ExportToExcel writes nothing.
            if (_eDevListByHnc == null)
                return;

            // Leaves room for the 1-based row numbers drawn by gv_CustomDrawRowIndicator.
            AllGv.IndicatorWidth = 50;

            List<ElectricDeviceData> actList = new List<ElectricDeviceData>();

            // Lists are joined in dictionary order before counting, so a run of one DEVICE that
            // ends one harness and starts the next is counted as a single run on the combined tab.
            foreach (var list in _eDevListByHnc.Values)
            {
                foreach (var data in list)
                {
                    actList.Add(data);
                }
            }

            List<ElectricDeviceData> newActList = AddDeviceCount(actList);
            AllGv.CustomDrawRowIndicator += gv_CustomDrawRowIndicator;
            AllGv.MouseDown += gv_MouseDown;

            AllGc.DataSource = newActList;
            AllGv.BestFitColumns();

            // The combined grid is registered first, so it is sheet 0 in an export.
            _sheetName.Add(AllTabPg.Text);
            _grids.Add(AllGc);

            foreach (var hnc in _eDevListByHnc.Keys)
            {
                XtraTabPage page = new XtraTabPage();
                GridControl grid = new GridControl();
                GridView gv = new GridView();

                page.Name = hnc;
                string stringname = hnc;

                // Only a code that is exactly "&" is doubled, so the tab shows the character
                // itself rather than taking it as a mnemonic marker.
                if (hnc == "&") stringname = hnc + hnc;
                // An empty code is titled "_Empty", while page.Name, and with it the sheet name,
                // stays empty.
                page.Text = (string.IsNullOrEmpty(stringname)) ? "_Empty" : stringname;
                page.Controls.Add(grid);

                TabControl.TabPages.Add(page);

                grid.Dock = DockStyle.Fill;
                grid.MainView = gv;
                grid.Name = @"m_Gc" + hnc;
                grid.ViewCollection.AddRange(new BaseView[] {gv});

                gv.GridControl = grid;
                gv.Name = @"m_Gv" + hnc;
                gv.OptionsBehavior.Editable = false;
                gv.OptionsPrint.AutoWidth = false;
                gv.OptionsView.ColumnAutoWidth = false;
                gv.OptionsView.ShowGroupPanel = false;
                gv.IndicatorWidth = 50;
                gv.PaintStyleName = "UltraFlat";
                gv.CustomDrawRowIndicator += gv_CustomDrawRowIndicator;
                gv.MouseDown += gv_MouseDown;

                // AddDeviceCount returns an empty copy for an empty list, so that harness code
                // shows an empty grid.
                newActList = AddDeviceCount(_eDevListByHnc[hnc]);
                grid.DataSource = newActList;
                gv.BestFitColumns();

                _sheetName.Add(page.Name);
                _grids.Add(grid);

                // Columns exist only after DataSource is set, so hiding happens here; the hidden
                // Id and DesignId columns still hold the values gv_MouseDown reads.
                foreach (GridColumn cl in grid.Views[0].Columns)
                {
                    if (cl.FieldName == "Id" || cl.FieldName == "DesignId" || cl.FieldName == "HARN" ||
                        cl.FieldName == "PARENT")
                        cl.Visible = false;
                    cl.AppearanceHeader.Options.UseTextOptions = true;
                    cl.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                }
            }

            foreach (GridColumn cl in AllGc.Views[0].Columns)
            {
                if (cl.FieldName == "Id" || cl.FieldName == "DesignId" || cl.FieldName == "HARN" ||
                    cl.FieldName == "PARENT")
                    cl.Visible = false;
                cl.AppearanceHeader.Options.UseTextOptions = true;
                cl.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            }

            AllGc.Refresh();

            // The spreadsheet test page stays in the control but is hidden from the tab strip.
            TestTabPg.PageVisible = false;
        }

        private void gv_MouseDown(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = view.CalcHitInfo(e.X, e.Y);

            // Clicks outside a data row, such as on headers or empty space, are ignored.
            if (!hitInfo.InRow)
                return;

            int rowHandle = hitInfo.RowHandle;
            object designIdObj = view.GetRowCellValue(rowHandle, @"DesignId");
            object entIdObj = view.GetRowCellValue(rowHandle, @"Id");

            if (designIdObj == null || entIdObj == null)
                return;

            // Ids are stored before the button check so that LinkData, run later from the menu,
            // knows which row was clicked.
            _designId = designIdObj.ToString();
            _entId = entIdObj.ToString();

            if (e.Button == MouseButtons.Right)
            {
                DXPopupMenu contextMenu = CreateCxtMenu();

                if (contextMenu == null)
                    return;

                MenuManagerHelper.ShowMenu(contextMenu/*link menu*/, null, null, this, e.Location);
            }
            else
            {
                if (_app == null)
                    return;

                // Any other button needs at least a double click; this link call passes 2001 where
                // the menu passes 3000.
                if (e.Clicks < 2)
                    return;

                _app.ShowLinkData(designIdObj.ToString(), new List<string> {entIdObj.ToString()}, 2001, false, false,
                    false);
            }
        }

        private void gv_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;

            // Only valid handles get a number, so row handle 4 is labelled 5.
            if (view.IsValidRowHandle(e.RowHandle))
            {
                int rowNumber = e.RowHandle + 1; // e.RowHandle start from 0.
                e.Info.DisplayText = rowNumber.ToString();
            }
        }

        private DXPopupMenu CreateCxtMenu()
        {
            // Returns null without an app, which makes a right click show nothing.
            if (_app == null)
                return null;

            MenuLocalizer lz = _app.Localizer;
            DXPopupMenu contextMenu = new DXPopupMenu();

            LocMenu menuItem = lz.GetMenu(LocalizationPackage.MenuStrings.LINK_DATA_ID);
            contextMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(menuItem.Caption, LinkData));

            return contextMenu;
        }

        /// <summary>
        /// 出排线图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LinkData(object sender, EventArgs e)
        {
            // Uses the ids from the last mouse down, then calls ActivateProperty(false).
            _app.ShowLinkData(_designId, new List<string> {_entId}, 3000, false, false, false);
            _app.ActivateProperty(false);
        }

        /// <summary>
        /// Returns a copy with a count row inserted before each new DEVICE run, a count row for the
        /// last run, and a total row; the input list is not changed. For devices A, A, B the result
        /// is A, A, count 2, B, count 1, total 3. An empty list gives an empty copy.
        /// </summary>
        public List<ElectricDeviceData> AddDeviceCount(List<ElectricDeviceData> list)
        {
            List<ElectricDeviceData> newList = new List<ElectricDeviceData>(list);
            if (list.Count == 0)
                return newList;
            // A run is a stretch of adjacent rows with equal DEVICE; equal devices that are not
            // adjacent form separate runs, so A, B, A gives A, count 1, B, count 1, A, count 1,
            // total 3.
            string temType = list.First().DEVICE;
            int count = 0;

            foreach (var data in list)
            {
                if (data.DEVICE == temType)
                {
                    count++;
                }
                else
                {
                    // Finds where the current row now sits in newList, whose indexes already
                    // include inserted count rows; the last Id match wins and no match leaves 0.
                    // For A, A, B the row B is at index 2, so the count row is inserted at index
                    // 2.
                    int newIndex = 0;
                    foreach (var newData in newList)
                    {
                        if (data.Id == newData.Id)
                            newIndex = newList.IndexOf(newData);
                    }
                    newList.Insert(newIndex, new ElectricDeviceData
                    {
                        TYPE = MenuStrings.COMPONENT_COUNT.ToString(),
                        COUNT = count.ToString()
                    });
                    // The current row opens a new run with a count of 1.
                    temType = data.DEVICE;
                    count = 1;
                }
            }

            // Closes the last run, which has no following row to trigger an insert.
            newList.Add(new ElectricDeviceData
            {
                TYPE = MenuStrings.COMPONENT_COUNT.ToString(),
                COUNT = count.ToString()
            });

            // The total counts only input rows, not the inserted count rows.
            newList.Add(new ElectricDeviceData
            {
                TYPE = MenuStrings.TOTAL_COUNT.ToString(),
                COUNT = list.Count.ToString()
            });

            return newList;
        }

        #endregion 私有方法
    }
}
