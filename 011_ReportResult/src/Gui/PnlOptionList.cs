/*
 * Shows option rows in tabs: one tab with every row, plus one tab for each key of the supplied
 * map, each holding a read-only grid. The constructor builds the designer controls and then calls
 * SetDataInGrid to fill them. SetDataInGrid records each grid and its sheet name under the same
 * index: 0 is the all-rows tab, and 1 onward follow the map's key enumeration order. ExportToExcel
 * passes these to ExcelHepler to write one sheet per tab.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using CircuitDesignPackage.Report;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;


namespace ReportResult.Gui
{
    [Localizable(true)]
    public partial class PnlOptionList : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Each key becomes a tab, and its list becomes that tab's rows.
        /// </summary>
        private Dictionary<string, List<OptionData>> _optionMapPerHnC;
        private Dictionary<int, string> _indexToSheetName;
        private List<GridControl> _grids;

        public PnlOptionList(Dictionary<string, List<OptionData>> optionsMap)
        {
            InitializeComponent();
            _optionMapPerHnC = optionsMap;
            _indexToSheetName = new Dictionary<int, string>();
            _grids = new List<GridControl>();
            SetDataInGrid();
        }

        private void SetDataInGrid()
        {
            // With a null map both lists stay empty, so ExportToExcel later does nothing.
            if (_optionMapPerHnC == null) return;
            // Flattens every key's list into a single list for the all-rows grid.
            AllGc.DataSource = _optionMapPerHnC.SelectMany(d => d.Value).ToList();
            AllGv.BestFitColumns();
            // Widens the row header to make room for the row numbers drawn by
            // GridView_CustomDrawRowIndicator.
            AllGv.IndicatorWidth = 40;
            AllGv.CustomDrawRowIndicator += GridView_CustomDrawRowIndicator;
            _indexToSheetName.Add(0, AllTabPg.Text);
            _grids.Add(AllGc);


            int index = 1;
            foreach (string monthKey in _optionMapPerHnC.Keys)
            {
                XtraTabPage _tabPg = new XtraTabPage();
                GridControl _gc = new GridControl();
                GridView _gv = new GridView();

                _tabPg.Name = monthKey;

                string tempMonthKey = monthKey;
                // Only the tab caption is altered here, by doubling a lone "&" and turning an
                // empty key into spaces; Name keeps the raw key, which is what becomes the sheet
                // name.
                if (tempMonthKey == "&")
                    tempMonthKey = monthKey + monthKey;

                _tabPg.Text = string.IsNullOrEmpty(tempMonthKey) ? "   ": tempMonthKey;
                _tabPg.Controls.Add(_gc);
                TabControl.TabPages.Add(_tabPg);
                _gc.Dock = DockStyle.Fill;
                _gc.MainView = _gv;
                _gc.Name = "m_Gc" + monthKey;
                _gc.ViewCollection.AddRange(new BaseView[] { _gv });
                _gv.GridControl = _gc;
                _gv.Name = "m_Gv" + monthKey;
                _gv.OptionsBehavior.Editable = false;
                _gv.OptionsPrint.AutoWidth = false;
                _gv.OptionsView.ColumnAutoWidth = false;
                _gv.OptionsView.ShowGroupPanel = false;
                _gv.IndicatorWidth = 40;
                _gv.PaintStyleName = "UltraFlat";
                _gv.CustomDrawRowIndicator += GridView_CustomDrawRowIndicator;
                _gc.DataSource = _optionMapPerHnC[monthKey];
                _gv.BestFitColumns();

                // The index grows in step with _grids, so sheet i is always paired with grid i;
                // for example, keys "01" and "02" give {0: all-tab text, 1: "01", 2: "02"}.
                _indexToSheetName.Add(index, _tabPg.Name);
                _grids.Add(_gc);
                index++;
            }
            // Centres the column headers on the all-rows grid only.
            for (int i = 0; i < AllGv.Columns.Count; i++)
            {
                AllGv.Columns[i].AppearanceHeader.Options.UseTextOptions = true;
                AllGv.Columns[i].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            }

            AllGc.Refresh();
        }


        private void GridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            if (view.IsValidRowHandle(e.RowHandle))
            {
                // Shows a 1-based row number, so handle 0 is displayed as "1"; invalid handles
                // keep their default text.
                e.Info.DisplayText = (e.RowHandle + 1).ToString();
            }
        }


        public void ExportToExcel(string filePath)
        {
            // Returns without writing a file when nothing was loaded; any failure during the
            // export reaches the caller.
            if(_indexToSheetName.Count <= 0 || _grids.Count <= 0)
                return;
               
            var excelHepler = new ExcelHepler(_indexToSheetName, _grids,filePath);
            excelHepler.ExportToMutliSheetExcel();
        }

    }
}
