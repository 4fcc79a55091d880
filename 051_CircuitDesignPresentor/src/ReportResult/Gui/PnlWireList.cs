/*
 * Shows wire data in a tabbed grid panel. The "All" tab holds every wire, and one extra tab is
 * added per key of the per-harness dictionary. The constructor stores the dictionaries and report
 * document, then calls SetDataInGrid. SetDataInGrid builds the tabs and fills _indexToSheetName
 * and _grids in step: index 0 is the All grid, and later indices are the harness grids.
 * ExportToExcel consumes those two collections. Each grid's MouseDown stores the pressed row's
 * DesignId and Id; the context menu's LinkData later reads those stored values, so a row press
 * must come before the menu action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Localization;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report.Util;
using DevExpress.XtraSplashScreen;
using CircuitDesignPresentor.Gui;
using DevExpress.XtraSpreadsheet;
using DevExpress.Spreadsheet;
using DevExpress.Utils.Menu;
using LocalizationPackage;


namespace ReportResult.Gui
{
    [Localizable(true)]
    public partial class PnlWireList : XtraUserControl
    {
        #region Member Field
        /// <summary>
        /// Hold the DesignId and Id of the last pressed row that had both values; they keep their
        /// values until another such row is pressed in any grid.
        /// </summary>
        private string _designId;
        private string _entId;
        private bool _isRef;

        // Tab별 Wire 데이터
        private Dictionary<string, List<WireData>> _wireListPerHnc;

        // All 탭 Wire 데이터
        private Dictionary<string, List<WireData>> _wireList;

        // 탭 인덱스와 탭 이름을 맵핑함
        private Dictionary<int, string> _indexToSheetName;

        /// <summary>
        /// Null when the one-argument constructor is used; _app is then null too, which disables
        /// the context menu and double-click linking.
        /// </summary>
        private ReportDocument _doc;
        private IApp _app;
        /// <summary>
        /// Kept in the same order as the keys of _indexToSheetName, so _grids[i] is the grid for
        /// sheet name i.
        /// </summary>
        private List<GridControl> _grids;
        #endregion Member Field




        /// <summary>
        /// Returns the same dictionary instance the constructor received.
        /// </summary>
        public Dictionary<string, List<WireData>> WireListPerHarnesscode
        {
            get
            {
                return _wireListPerHnc;
            }
            set
            {

            }
        }

        /// <summary>
        /// Null when the panel was built with the one-argument constructor.
        /// </summary>
        public Dictionary<string, List<WireData>> WireListPerModel
        {
            get
            {
                return _wireList;
            }
            set
            {

            }
        }


        #region Constructor
        /// <summary>
        /// Chains with no model dictionary, no document and isRef false, so every column that is
        /// not always hidden is shown.
        /// </summary>
        public PnlWireList(Dictionary<string, List<WireData>> wiresPerHnc)
            : this(wiresPerHnc, null, null, false)
        {
        }


        public PnlWireList(Dictionary<string, List<WireData>> wiresPerHnc, Dictionary<string, List<WireData>> wires, ReportDocument doc, bool isRef)
        {
            InitializeComponent();
     
            _wireListPerHnc = wiresPerHnc;
            _wireList = wires;
            _indexToSheetName = new Dictionary<int, string>();  // 시트명-맵핑(AllWireList 맵핑 제외)
            _grids = new List<GridControl>();                       // 시트그리드-맵핑

            _doc = doc;
            _app = doc != null ? doc.App : null;

            _isRef = isRef;
    
   

            // Must run after the fields above are set, because it reads both dictionaries and
            // _doc.
            SetDataInGrid();


        }
        #endregion

        #region Member func
        /// <summary>
        /// Grid 에 데이터 삽입 및 화면에 보이기
        /// </summary>
        private void SetDataInGrid()
        {
            // With no per-harness data nothing is bound, and both mappings stay empty, so
            // ExportToExcel returns without writing.
            if (_wireListPerHnc == null) return;

            AllGv.IndicatorWidth = 50;

            #region allData
            List<WireData> allData = new List<WireData>();

            // Without a model dictionary, the All tab joins the per-harness lists in dictionary
            // order, unsorted; with one, it uses the model lists and sorts them.
            if (_wireList == null) 
            {
                // only multi page

                // 모든 Hnc의 
                allData =  _wireListPerHnc.SelectMany(d => d.Value).ToList();
                
            }
            else
            {
                // report page

                // 모든 Hnc의 
                allData = _wireList.SelectMany(d => d.Value).ToList();
                // Orders by HARN, then WIRE: (A,W2),(A,W1),(B,W0) becomes (A,W1),(A,W2),(B,W0).
                // List.Sort is not stable, so rows equal in both fields may swap.
                allData.Sort(delegate(WireData wd1, WireData wd2) { 
                    int _ret = wd1.HARN.CompareTo(wd2.HARN);   
                    if(_ret==0) return wd1.WIRE.CompareTo(wd2.WIRE);
                    return _ret;
                });               
            }
            AllGv.CustomDrawRowIndicator += gv_CustomDrawRowIndicator;
            AllGv.MouseDown += gv_MouseDown;
            // Columns come from the bound WireData type, and BestFitColumns and the column loop at
            // the end depend on them.
            AllGc.DataSource = allData;            
            AllGv.BestFitColumns();
            // The All sheet uses the tab's displayed text, while harness sheets use page.Name,
            // which is the raw key.
            _indexToSheetName.Add(0, AllTabPg.Text);
            _grids.Add(AllGc);
            #endregion


            #region hncData 
            // Starts at 1 because index 0 is the All grid.
            int _idx = 1;
            // Dictionary Key 값을 순회하면서 Grid 에 데이터 삽입 및 탭명 AllWireList 맵핑 Dictionary 에 시트명과 탭명 삽입
            foreach (string phncCode in _wireListPerHnc.Keys)
            {
                XtraTabPage page = new XtraTabPage();
                GridControl gc = new GridControl();
                GridView gv = new GridView();

               
                page.Name = phncCode;
                string szPnge = phncCode;
                // A lone "&" key is doubled in the tab text so an ampersand is displayed instead
                // of being read as a mnemonic prefix; page.Name, which feeds the sheet map, keeps
                // the single "&". An empty key shows "_Empty" on the tab, but its sheet name stays
                // empty.
                if (phncCode == "&")
                {
                    szPnge = phncCode + phncCode;
                }
                // 파라미터로 들어온 wireData가 Empty(HarnessCode == string.Empty)이면 "_Empty"		
                page.Text = string.IsNullOrEmpty(szPnge) ? "_Empty" : szPnge;

                // page 에 gc 삽입 후 탭 삽입
                page.Controls.Add(gc);
                // The designer already holds All and the Test page, so harness tabs start at tab
                // index 2; _indexToSheetName keys are not tab-control indices.
                TabControl.TabPages.Add(page);

                // gc 속성 정의
                gc.Dock = DockStyle.Fill;
                gc.MainView = gv;
                gc.Name = "m_Gc" + phncCode;

                // gv 속성 정의
                gc.ViewCollection.AddRange(new BaseView[] { gv });
                gv.GridControl = gc;
                gv.Name = "m_Gv" + phncCode;

                
                // These match the designer's AllGv options except the always-visible find panel
                // and the auto-filter row, which harness grids do not get.
                gv.OptionsBehavior.Editable = false;
                gv.OptionsPrint.AutoWidth = false;
                gv.OptionsView.ColumnAutoWidth = false;
                gv.OptionsView.ShowGroupPanel = false;
                gv.IndicatorWidth = 50;
                gv.PaintStyleName = "UltraFlat";
                gv.CustomDrawRowIndicator += gv_CustomDrawRowIndicator;
                gv.MouseDown += gv_MouseDown;

                // Binds the dictionary's own list for this key.
                gc.DataSource = _wireListPerHnc[phncCode];

                gv.BestFitColumns();
                

                // 탭명이 맵핑된 Dictionary 에 삽입
                _indexToSheetName.Add(_idx, page.Name);
               

                // 그리드 종류 배열에 itemset
                _grids.Add(gc);
                _idx++;

                // Views[0] is gv, the only view added to this grid above.
                foreach (GridColumn column in ((ColumnView)gc.Views[0]).Columns)
                {
                    column.Visible = SetCompanyWireListColumnVisible(column.FieldName);
                    column.AppearanceHeader.Options.UseTextOptions = true;
                   
                    // These three fields get centred cell text; the rest get near-aligned headers.
                    if (column.FieldName == "SQUA" || column.FieldName == "PIN_ID1" || column.FieldName == "PIN_ID2")
                    {
                        column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                       
                    }
                    else
                        column.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                }
             
            }
            #endregion hncData

            // Applies the same visibility and alignment rules to the All grid once all harness
            // tabs exist.
            foreach (GridColumn column in ((ColumnView)AllGc.Views[0]).Columns)
            {
                column.Visible = SetCompanyWireListColumnVisible(column.FieldName);
                column.AppearanceHeader.Options.UseTextOptions = true;
                if (column.FieldName == "SQUA" || column.FieldName == "PIN_ID1" || column.FieldName == "PIN_ID2")
                {
                    column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                
                }
                else
                    column.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            }


            AllGc.Refresh();
            // Hides the designer's spreadsheet tab.
            TestTabPg.PageVisible = false;
        }

        /// <summary>
        /// Checks run in order. The ID and library fields are always hidden. With no document,
        /// every other field is shown. Otherwise SQUA is hidden for SquareValue "AWG", and AWG is
        /// hidden for "SQ". FROM_TYPE and TO_TYPE are hidden for one Company value. WireDiscription
        /// and EMC_Class are shown only for another Company value.
        /// </summary>
        private bool SetCompanyWireListColumnVisible(string fieldName)
        {
            if (fieldName == "DesignId" || fieldName == "Id" || fieldName == "FROM_DEVICE" || fieldName == "TO_DEVICE" || fieldName == "DEV_PIN_ID1" || fieldName == "DEV_PIN_ID2"
              || fieldName == "WireType" || fieldName == "FROM_CONN_LIBID" || fieldName == "TO_CONN_LIBID" || fieldName == "MULTICORE_LIBID")
            {
                return false;
            }
            else if (_doc == null)
            {
                return true;
            }
            else if (fieldName == "SQUA" && _doc.SquareValue == "AWG")
            {
                return false;
            }
            else if (fieldName == "AWG" && _doc.SquareValue == "SQ")
            {
                return false;
            }
            else if (fieldName == "FROM_TYPE" && _doc.Company == "SOLDELIO")
            {
                return false;
            }
            else if (fieldName == "TO_TYPE" && _doc.Company == "SOLDELIO")
            {
                return false;
            }
            else if (fieldName == "WireDiscription" && _doc.Company != "BRIMENIX")
            {
                return false;
            }
            else if (fieldName == "EMC_Class" && _doc.Company != "BRIMENIX")
            {
                return false;
            }

            return true;
        }

       
        private void gv_MouseDown(object sender, MouseEventArgs e) 
        {
            GridView view = sender as GridView;
            
            GridHitInfo hi = view.CalcHitInfo(e.X, e.Y);

            // Presses outside data rows leave the stored IDs unchanged.
            if (!hi.InRow) return;
            
            int rowHandle = hi.RowHandle;

            object oDesignID = view.GetRowCellValue(rowHandle, "DesignId");
            object oEntityID = view.GetRowCellValue(rowHandle, "Id");

            // Rows lacking either value are ignored, and the earlier stored IDs stay.
            if (oDesignID == null || oEntityID == null) return;

            _designId = oDesignID.ToString();
            _entId = oEntityID.ToString();

            // A right press opens the menu, which acts on the IDs just stored.
            if (e.Button == MouseButtons.Right)
            {
                DXPopupMenu cxtMenu = CreateCxtMenu();
                if (cxtMenu == null) return;
                DevExpress.Utils.Menu.MenuManagerHelper.ShowMenu(cxtMenu, null, null, this, e.Location);
            }
            else
            {
                if (_app == null) return;
                // Any other button links only on a double or later click.
                if (e.Clicks < 2) return;
                _app.ShowLinkData(oDesignID.ToString(), new List<string>() { oEntityID.ToString() }, 5003, false, false, false);
            }
        }

        private void gv_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            GridView gv = sender as GridView;
            // Group rows have negative handles and stay unnumbered; data handle 0 displays "1".
            if (gv.IsValidRowHandle(e.RowHandle))
            {
                if (e.RowHandle < 0) return;
                int _rowNumber = e.RowHandle + 1;
                e.Info.DisplayText = _rowNumber.ToString();
            }

        }

        private DXPopupMenu CreateCxtMenu()
        {
            // A null menu makes gv_MouseDown skip showing anything.
            if (_app == null) return null;
            MenuLocalizer localizer = _app.Localizer;

            DXPopupMenu cxtMenu = new DXPopupMenu();

            // The caption comes from the application's localizer.
            LocMenu _linkData = localizer.GetMenu(MenuStrings.LinkDataToSymbol);
            cxtMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(_linkData.Caption, LinkData, null));

            return cxtMenu;
        }

        /// <summary>
        /// Data 연결
        /// </summary>
        /// <param name="sender"> sender </param>
        /// <param name="e"> EventArgs </param>
        private void LinkData(object sender, EventArgs e)
        {
            // Uses the IDs stored by the last row press, not the current focused row.
            _app.ShowLinkData(_designId, new List<string>() { _entId }, 3000, false, false, false);
            _app.ActivateProperty(false);
        }

        #endregion



        
        public void ExportToExcel(string filePath) {
            // Exports only after SetDataInGrid has filled both mappings; ExcelHepler gets the
            // sheet names and grids in matching order.
            if (_indexToSheetName.Count == 0 || _grids.Count == 0) return;
            ExcelHepler _excel = new ExcelHepler(_indexToSheetName, _grids, filePath);
            _excel.ExportToMutliSheetExcel();
        }

        public void WriteToExcelThroughSpreadsheet(string fileName) {

            // A new control replaces the designer instance on each call; its Document is the
            // workbook passed to the writer.
            spreadsheetControl1 = new SpreadsheetControl();
            if (spreadsheetControl1.Document == null) return;

            // Closes any open splash form before showing the saving progress form, which is closed
            // after writing.
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlSaving));

            ExcelWriter obj = new ExcelWriter(fileName);

            IWorkbook doc = spreadsheetControl1.Document;
            // The writer receives the raw dictionaries and the document, which may be null, rather
            // than the grids.
            obj.WriteWirelistToSpreadsheet(doc,_wireListPerHnc, _wireList, _doc, ReportType.WireList);
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm(false);
        }
    }
}
