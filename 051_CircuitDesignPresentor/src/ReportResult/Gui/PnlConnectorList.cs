// using CircuitDesignPackage.Config; (no file declares this namespace)
using CircuitDesignPackage.Document;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CircuitDesignPackage.Report;
// using CircuitDesignPackage.Tools; (no file declares this namespace)
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Localization;
using DevExpress.Utils.Menu;
// using Localization.Globalization; (no file declares this namespace)
using LocalizationPackage;
using CircuitDesignPackage.Report.Util;
using CircuitDesignPresentor.Gui;

namespace ReportResult.Gui
{
    [Localizable(true)]
    public partial class PnlConnectorList : XtraUserControl
    {
        /// <summary>
        /// gv_MouseDown fills _designId and _entId from the last data row clicked. LinkData reads
        /// them later from the context menu, so they always refer to the row that was right-clicked
        /// just before.
        /// </summary>
        string _designId;
        string _entId;

        /// <summary>
        /// Connectors grouped by harness code. SetDataInGrid turns each key into its own tab and
        /// grid, and GetConnectorListPerHnc rebuilds a dictionary of this shape from those grids.
        /// </summary>
        Dictionary<string, List<ConnectorData>> _plugListPerHnCode;
        /// <summary>
        /// Optional second grouping. When it is non-null, it feeds the first "All" grid instead of
        /// the per-harness-code lists.
        /// </summary>
        Dictionary<string, List<ConnectorData>> _plugList;
        /// <summary>
        /// Runs parallel to _grids. Index 0 holds the All tab's text, and 1, 2, … hold each harness
        /// code in dictionary order. ExcelHepler receives both to pair each grid with a sheet name.
        /// </summary>
        Dictionary<int, string> _indexToSheetName;
        List<GridControl> _grids;
        private IApp _app;
        
        /// <summary>
        /// Returns the same dictionary given to the constructor. The per-harness grids are bound to
        /// its lists.
        /// </summary>
        public Dictionary<string, List<ConnectorData>> ConnectorListPerHarnesscode
        {
            get { return _plugListPerHnCode; }
            set { }
        }
        
        public Dictionary<string, List<ConnectorData>> ConnectorListPerModel
        {
            get { return _plugList; }
            set { }
        }

        /// <summary>
        /// Passes null for the model lists and the app. The All grid is then built from the
        /// per-harness-code lists, and double-click and the context menu do nothing.
        /// </summary>
        public PnlConnectorList(Dictionary<string, List<ConnectorData>> plugsPerHnc)
            : this(plugsPerHnc, null, null)
        {
        }
        public PnlConnectorList(Dictionary<string, List<ConnectorData>> plugsPerHnc, Dictionary<string, List<ConnectorData>> plugs, IApp app)
        {
            // Must run first, because SetDataInGrid uses AllGc, AllGv and TabControl created here.
            // The two collections below must also exist before SetDataInGrid adds to them.
            InitializeComponent();
            _plugListPerHnCode = plugsPerHnc;
            _plugList = plugs;
            _indexToSheetName = new Dictionary<int, string>();
            _grids = new List<GridControl>();
            _app = app;
            SetDataInGrid();
        }

        private void SetDataInGrid()
        {
            // With no per-harness data, nothing is built and _grids stays empty. ExportToExcel
            // then returns at once, and GetConnectorListPerHnc returns null.
            if (_plugListPerHnCode == null)
                return;

            // A 50-pixel indicator column leaves room for the row numbers that
            // gv_CustomDrawRowIndicator draws.
            AllGv.IndicatorWidth = 50;

            List<ConnectorData> plugs = new List<ConnectorData>();
            if (_plugList == null)
            {
                plugs = (from d in _plugListPerHnCode
                         from d1 in d.Value                         
                         select d1).ToList();
            }
            else
            {
                plugs = (from d in _plugList
                         from d1 in d.Value                         
                         select d1).ToList();

                // Orders by Harness, then Name. For example, (H1,B), (H1,A), (H0,C) becomes
                // (H0,C), (H1,A), (H1,B). Only this branch sorts; the flattened per-harness lists
                // keep dictionary order.
                plugs.Sort((cd1, cd2) => 
                {                    
                    int sortClue = cd1.Harness.CompareTo(cd2.Harness);
                    if (sortClue == 0)
                        return cd1.Name.CompareTo(cd2.Name);
                    else
                        return sortClue;
                });
            }

            AllGv.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(gv_CustomDrawRowIndicator);
            AllGv.MouseDown += new MouseEventHandler(gv_MouseDown);

            // Binding a List<ConnectorData> makes the grid create its columns from the item
            // properties. BestFitColumns comes after binding so that widths fit the data.
            AllGc.DataSource = plugs;
            AllGv.BestFitColumns();

            // The All grid takes index 0, so each sheet-name index matches the grid's position in
            // _grids.
            this._indexToSheetName.Add(0, AllTabPg.Text);
            this._grids.Add(AllGc);

            // Starts at 1 so the numbering continues after the All grid.
            int indexer = 1;
            foreach (string harnCode in _plugListPerHnCode.Keys)
            {
                DevExpress.XtraTab.XtraTabPage m_tabPage = new DevExpress.XtraTab.XtraTabPage();
                DevExpress.XtraGrid.GridControl m_Gc = new DevExpress.XtraGrid.GridControl();
                DevExpress.XtraGrid.Views.Grid.GridView m_Gv = new DevExpress.XtraGrid.Views.Grid.GridView();
                
                // The tab Name keeps the raw harness code, and that name becomes the sheet name in
                // _indexToSheetName.
                m_tabPage.Name = harnCode;

                string harnCd = harnCode;
                // A lone ampersand is doubled to "&&", the usual WinForms way to show a literal
                // ampersand in control text.
                if (harnCode == "&")
                    harnCd = harnCode + harnCode;

                // An empty code appears as "_Empty" on the tab, while the tab Name stays empty.
                m_tabPage.Text = string.IsNullOrEmpty(harnCd) ? "_Empty" : harnCd;
                m_tabPage.Controls.Add(m_Gc);
                TabControl.TabPages.Add(m_tabPage);

                m_Gc.Dock = System.Windows.Forms.DockStyle.Fill;
                m_Gc.MainView = m_Gv;
                // GetConnectorListPerHnc strips "m_Gc" from this name to recover the key; for
                // example, "A1" gives "m_GcA1", which gives back "A1".
                m_Gc.Name = "m_Gc" + harnCode;
                m_Gc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { m_Gv });

                m_Gv.GridControl = m_Gc;
                m_Gv.Name = "m_Gv" + harnCode;
                m_Gv.OptionsBehavior.Editable = false;
                m_Gv.OptionsPrint.AutoWidth = false;
                m_Gv.OptionsView.ColumnAutoWidth = false;
                m_Gv.OptionsView.ShowGroupPanel = false;
                m_Gv.IndicatorWidth = 50;
                m_Gv.PaintStyleName = "UltraFlat";
                m_Gv.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(gv_CustomDrawRowIndicator);
                m_Gv.MouseDown += new MouseEventHandler(gv_MouseDown);

                // The grid binds to the dictionary's own list, so GetConnectorListPerHnc hands
                // back the same list objects.
                m_Gc.DataSource = _plugListPerHnCode[harnCode];
                m_Gv.BestFitColumns();

                this._indexToSheetName.Add(indexer, m_tabPage.Name);
                this._grids.Add(m_Gc);

                indexer++;
                // Columns exist only after binding. Id, DesignId and LogicLibraryId are hidden
                // here, yet gv_MouseDown still reads them by field name.
                foreach (DevExpress.XtraGrid.Columns.GridColumn item in ((DevExpress.XtraGrid.Views.Base.ColumnView)m_Gc.Views[0]).Columns)
                {
                    if (item.FieldName == "Id" || item.FieldName == "DesignId" || item.FieldName == "LogicLibraryId")
                        item.Visible = false;

                    item.AppearanceHeader.Options.UseTextOptions = true;
                    item.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                }
            }

            // Applies the same column setup to the All grid after the per-harness grids are built.
            foreach (DevExpress.XtraGrid.Columns.GridColumn item in ((DevExpress.XtraGrid.Views.Base.ColumnView)AllGc.Views[0]).Columns)
            {
                if (item.FieldName == "Id" || item.FieldName == "DesignId" || item.FieldName == "LogicLibraryId")
                    item.Visible = false;

                item.AppearanceHeader.Options.UseTextOptions = true;
                item.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            }

            AllGc.Refresh();
            // The spreadsheet tab stays in TabControl but is not shown.
            TestTabPg.PageVisible = false;
        }

        /// <summary>
        /// Shared by the All grid and every per-harness grid, so the sender decides which view is
        /// hit-tested.
        /// </summary>
        void gv_MouseDown(object sender, MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            GridHitInfo hitInfo = view.CalcHitInfo(e.X, e.Y);                       
            
            // Clicks outside a data row leave the stored ids unchanged.
            if (!hitInfo.InRow)
                return;

            int rowHandle = hitInfo.RowHandle;
            object designId = view.GetRowCellValue(rowHandle, "DesignId");
            object entId = view.GetRowCellValue(rowHandle, "Id");

            // If either value is missing, the previously stored ids stay as they were.
            if (designId == null || entId == null)
                return;

            _designId = designId.ToString();
            _entId = entId.ToString();

            // A right-click opens the menu. Any other button needs a double-click (Clicks of 2 or
            // more) and a non-null _app.
            if (e.Button == MouseButtons.Right)
            {
                DXPopupMenu menu = CreateCxtMenu();
                if (menu == null)
                    return;
                
                DevExpress.Utils.Menu.MenuManagerHelper.ShowMenu(menu, null, null, this, e.Location);                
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

        /// <summary>
        /// 행 인디케이터에 행 번호를 표시하는 핸들러 메서드
        /// RowHandle이 음수인 경우는 필터열이다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void gv_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView gds = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            // Row handle 0 is shown as "1", so the numbers follow the visible row order.
            if (gds.IsValidRowHandle(e.RowHandle))
            {
                if (e.RowHandle < 0)
                    return;

                int num = e.RowHandle + 1;
                e.Info.DisplayText = num.ToString();
            }            
        }
               
        /// <summary>
        /// Returns null when there is no app, so a right-click then shows nothing.
        /// </summary>
        private DXPopupMenu CreateCxtMenu()
        {
            if (_app == null)
                return null;
            
            MenuLocalizer locale = _app.Localizer;

            DXPopupMenu menu = new DXPopupMenu();
            // The menu has a single item whose caption comes from the app's localizer.
            LocMenu locMenu = locale.GetMenu(MenuStrings.LinkToIssue);            
            menu.Items.Add(new DXMenuItem(locMenu.Caption, new EventHandler(LinkData)));

            return menu;
        }

        /// <summary>
        /// Uses the ids stored by the most recent gv_MouseDown that hit a row.
        /// </summary>
        void LinkData(object sender, EventArgs e)
        {
            _app.ShowLinkData(_designId, new List<string>() { _entId }, 3000, false, false, false);
        }       

        /// <summary>
        /// 리포트파일을 엑셀로 변환하여 저장하는 메서드. (윈폼 GridControl 사용)
        /// </summary>
        /// <param name="filePath"></param>
        public void ExportToExcel(string filePath)
        {
            // Both collections are empty when SetDataInGrid returned early, and then nothing is
            // written.
            if (_indexToSheetName.Count == 0 || _grids.Count == 0)
                return;

            ExcelHepler excelHelper = new ExcelHepler(_indexToSheetName, _grids, filePath);
            excelHelper.ExportToMutliSheetExcel();
        }

        /// <summary>
        /// Spreadsheet 확장 메서드.
        /// </summary>
        /// <param name="fileName"></param>
        public void WriteToExcelThroughSpreadsheet(string fileName)
        {
            // Each call creates a fresh SpreadsheetControl, whose document the writer fills.
            spreadsheetControl1 = new DevExpress.XtraSpreadsheet.SpreadsheetControl();

            if (spreadsheetControl1.Document == null)
                return;

            // Any open splash form is closed first, so only the progress form is showing while
            // writing.
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm(); // close current opened form, if present.

            DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(FrmProgressPnlSaving));

            ExcelWriter writer = new ExcelWriter(fileName);
            writer.WritePluglistToSpreadsheet(spreadsheetControl1, _plugListPerHnCode, _plugList);

            // Closes the progress form once writing has finished.
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm(false);
        }

        /// <summary>
        /// Harnucode Mapping을 시행한 이후로, 컨트롤에서 커넥터 리스트의 변경 사항에 대해 불러옴.
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, List<ConnectorData>> GetConnectorListPerHnc()
        {
            // Rebuilt from the grids, so the result reflects their current DataSource lists.
            Dictionary<string, List<ConnectorData>> plugListPerHnc = new Dictionary<string, List<ConnectorData>>();

            foreach (DevExpress.XtraGrid.GridControl gc in _grids)
            {
                // The All grid mixes every harness code, so it is skipped.
                if (gc.Name == AllGc.Name) // 첫 번째 Grid 는 단순 리포트 리스트이므로, 패스한다.
                    continue;
               
                string harnCode = gc.Name.Replace("m_Gc", "");

                // Only the first grid per key is kept.
                if (!plugListPerHnc.ContainsKey(harnCode))
                {
                    // Yields null for a grid whose DataSource is not a List<ConnectorData>.
                    List<ConnectorData> plugs = gc.DataSource as List<ConnectorData>;
                    plugListPerHnc.Add(harnCode, plugs);
                }
            }

            // Returns null rather than an empty dictionary when no per-harness grid exists.
            if (plugListPerHnc.Count() == 0)
                return null;

            return plugListPerHnc;
        }
    }
}
