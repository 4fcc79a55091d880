/*
 * Shows a list of records in a read-only grid on the first tab, then adds one tab, titled with the
 * key, for each entry of a keyed collection of record lists, each tab with its own grid. The
 * constructor calls SetDataInGrid, which builds all the tabs and fills two parallel registers as
 * it goes: tab position to sheet name, and the grid at that same position. ExportToExcel passes
 * both registers to ExcelHelper so that each tab becomes one worksheet. Every grid uses the same
 * row-number indicator handler and the same column setup, and the keyed lists share one sort
 * order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.Utils;

using WiringSystem.Presentor.Bom;
using System.Linq;
using WiringSystem.Presentor.Util;
// using WiringSystem.Model.Repositories; (no file declares this namespace)
// using WiringSystem.Model.MongoDB; (no file declares this namespace)

namespace WiringSystem.Presentor.Gui
{
    public partial class PnlFullBom : XtraUserControl
    {
        /// <summary>
        /// Records for the first tab, shown in the order given and never sorted.
        /// </summary>
        private List<CompareBOMData> _fullBom;
        /// <summary>
        /// Each key gets one extra tab. Each list is sorted in place when its tab is built, so the
        /// caller's own lists are reordered too.
        /// </summary>
        private Dictionary<string, List<CompareBOMData>> _fullBomByItem;
        /// <summary>
        /// Maps tab position to sheet name and is kept in step with _grids. Key 0 is the first tab,
        /// and keys from 1 follow the order in which tabs are appended to TabPages.
        /// </summary>
        private Dictionary<int, string> _indexToSheetName;
        /// <summary>
        /// Grids in tab order: the grid at index i here is the one whose sheet name is
        /// _indexToSheetName[i].
        /// </summary>
        private List<DevExpress.XtraGrid.GridControl> _grids;

        /// <summary>
        /// Both inputs are stored before the grids are built. A null for either leaves only the
        /// empty designer tab, and nothing is registered for export.
        /// </summary>
        public PnlFullBom(List<CompareBOMData> fullBom, Dictionary<string, List<CompareBOMData>> fullBomByItem)
        {
            InitializeComponent();

            _fullBom = fullBom;
            _fullBomByItem = fullBomByItem;
            _indexToSheetName = new Dictionary<int, string>();
            _grids = new List<DevExpress.XtraGrid.GridControl>();

            SetDataInGrid();
        }
        /// <summary>
        /// Expects both registers to be empty. Dictionary.Add throws ArgumentException on a key
        /// already present, so a second call fails at sheet 0, after the first grid's handler has
        /// been attached again.
        /// </summary>
        public void SetDataInGrid()
        {
            if (_fullBom == null) return;
            if (_fullBomByItem == null) return;
            
            FullBOMgridView.OptionsBehavior.Editable = false;
            FullBOMgridView.OptionsPrint.AutoWidth = false;
            FullBOMgridView.OptionsView.ColumnAutoWidth = false;
            FullBOMgridView.OptionsView.EnableAppearanceEvenRow = true;
            FullBOMgridView.OptionsView.ShowGroupPanel = false;
            // Columns are cleared so that setting DataSource below lets the grid create columns
            // from the record type's properties, which gridviewColumnset then styles.
            FullBOMgridView.Columns.Clear();

            FullBOMgridView.CustomDrawRowIndicator +=
                 new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(gv_CustomDrawRowIndicator);

            // The indicator widens with the digit count of the row total. For example, 1234 rows
            // has 4 digits, so the width is 25 + 4 * 7 = 53 pixels, enough for the largest number
            // gv_CustomDrawRowIndicator draws.
            int dataCount = _fullBom.Count.ToString().Length;
            FullBOMgridView.IndicatorWidth = 25 + dataCount * 7;

            FullBOMgridControl.DataSource = _fullBom;
            gridviewColumnset(FullBOMgridView);
            FullBOMgridView.BestFitColumns();

            // The designer's tab is sheet 0, and its grid goes at the same index in _grids.
            _indexToSheetName.Add(0, Full.Text);
            _grids.Add(FullBOMgridControl);
            // Where is deferred and runs during the loops below. The first selection keeps keys
            // whose list is empty and the second keeps keys whose list has rows, so tabs with no
            // rows are appended before tabs with rows.
            var hasQuantitySheetNameMap = _fullBomByItem.Where(f => _fullBomByItem[f.Key].Count==0);
            var hasNoQuantitySheetNameMap = _fullBomByItem.Where(f => _fullBomByItem[f.Key].Count!=0);

            // Sheet numbers continue after the designer tab and match each new tab's position in
            // TabPages.
            int sheetNum = 1;
            foreach (KeyValuePair<string, List<CompareBOMData>> item in hasQuantitySheetNameMap)
            {
                XtraTabPage tab = new XtraTabPage();
                DevExpress.XtraGrid.GridControl gridControl = new DevExpress.XtraGrid.GridControl();
                GridView gridView = new GridView();

                // The key names the tab, its caption and its export sheet. Dictionary keys are
                // unique, so the grid and view names built from the key are unique too.
                tab.Name = item.Key;
                tab.Text = item.Key;
                tab.Controls.Add(gridControl);
                this.xtraTabControl.TabPages.Add(tab);

                gridControl.Dock = DockStyle.Fill;
                gridControl.MainView = gridView;
                gridControl.Name = "m_Gc" + item.Key;
                gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView });

                gridView.GridControl = gridControl;
                gridView.Name = "m_Gv" + item.Key;

                gridView.OptionsBehavior.Editable = false;
                gridView.OptionsPrint.AutoWidth = false;
                gridView.OptionsView.ColumnAutoWidth = false;
                gridView.OptionsView.EnableAppearanceEvenRow = true;
                gridView.OptionsView.ShowGroupPanel = false;
                gridView.Columns.Clear();

                gridView.CustomDrawRowIndicator +=
                    new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(gv_CustomDrawRowIndicator);

                // Uses the same width rule as the first tab. An empty list gives "0", which is one
                // digit, so the width is 25 + 7 = 32 pixels.
                int dataCounts = item.Value.Count.ToString().Length;
                gridView.IndicatorWidth = 25 + dataCounts * 7;

                // Sorting happens before binding so that the grid shows rows in fullBomSort order.
                // The list is the caller's own object and is sorted in place.
                item.Value.Sort(fullBomSort);
                gridControl.DataSource = item.Value;
                gridviewColumnset(gridView);
                gridView.BestFitColumns();

                _indexToSheetName.Add(sheetNum, tab.Name);
                _grids.Add(gridControl);
                sheetNum++;
            }

            // Same construction as the loop above, for the lists that have rows. sheetNum carries
            // on from where that loop stopped.
            foreach (KeyValuePair<string, List<CompareBOMData>> item in hasNoQuantitySheetNameMap)
            {
                XtraTabPage tab = new XtraTabPage();
                DevExpress.XtraGrid.GridControl gridControl = new DevExpress.XtraGrid.GridControl();
                GridView gridView = new GridView();

                tab.Name = item.Key;
                tab.Text = item.Key;
                tab.Controls.Add(gridControl);
                this.xtraTabControl.TabPages.Add(tab);

                gridControl.Dock = DockStyle.Fill;
                gridControl.MainView = gridView;
                gridControl.Name = "m_Gc" + item.Key;
                gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView });

                gridView.GridControl = gridControl;
                gridView.Name = "m_Gv" + item.Key;

                gridView.OptionsBehavior.Editable = false;
                gridView.OptionsPrint.AutoWidth = false;
                gridView.OptionsView.ColumnAutoWidth = false;
                gridView.OptionsView.EnableAppearanceEvenRow = true;
                gridView.OptionsView.ShowGroupPanel = false;
                gridView.Columns.Clear();

                gridView.CustomDrawRowIndicator +=
                    new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(gv_CustomDrawRowIndicator);

                int dataCounts = item.Value.Count.ToString().Length;
                gridView.IndicatorWidth = 25 + dataCounts * 7;

                item.Value.Sort(fullBomSort);
                gridControl.DataSource = item.Value;
                gridviewColumnset(gridView);
                gridView.BestFitColumns();

                _indexToSheetName.Add(sheetNum, tab.Name);
                _grids.Add(gridControl);
                sheetNum++;
            }
            this.FullBOMgridControl.Refresh();
        }
        /// <summary>
        /// Every grid's view shares this handler. Handles that are not valid rows, such as the
        /// column header's, keep the default drawing. Data rows show a 1-based number, so row
        /// handle 0 reads 1.
        /// </summary>
        private void gv_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;

            if (!view.IsValidRowHandle(e.RowHandle)) return;

            int number = e.RowHandle + 1;
            e.Info.DisplayText = number.ToString();
        }

        /// <summary>
        /// Does nothing when either register is empty, which happens only when SetDataInGrid
        /// returned at a null check. Otherwise ExcelHelper writes one sheet per tab to filePath,
        /// named from _indexToSheetName.
        /// </summary>
        public void ExportToExcel(string filePath)
        {
            if (_indexToSheetName.Count!=0 && _grids.Count!=0)
            {
                ExcelHelper exporter = new ExcelHelper(_indexToSheetName, _grids, filePath);
                exporter.ExportToMutliSheetExcel();
            }
        }
        
        /// <summary>
        /// Comparison for List.Sort. It orders records by Work, ItCode and InternalNumber combined
        /// into one string and compared with string.CompareTo, which is culture-sensitive.
        /// </summary>
        private int fullBomSort(CompareBOMData x, CompareBOMData y)
        {
            string xLinecodeGroup = x.Work + x.ItCode + x.InternalNumber;
            string yLinecodeGroup = y.Work + y.ItCode + y.InternalNumber;
            
            return xLinecodeGroup.CompareTo(yLinecodeGroup);
        }

        /// <summary>
        /// Runs after DataSource is set, when the view's columns exist. Every column is made
        /// read-only and not editable, then its field name picks a style: hidden, pinned to the
        /// left edge so it stays in view while scrolling sideways, centred, or drawn in the named
        /// 9-point font. Matching is by exact field name, and names with no case keep the grid's
        /// defaults.
        /// </summary>
        private void gridviewColumnset(DevExpress.XtraGrid.Views.Base.ColumnView gridView)
        {
            foreach (GridColumn column in gridView.Columns)
            {
                column.OptionsColumn.ReadOnly = true;
                column.AppearanceCell.Options.UseTextOptions = true;
                column.AppearanceHeader.Options.UseFont = true;
                column.AppearanceHeader.TextOptions.Trimming = Trimming.None;
                
                column.OptionsColumn.ReadOnly = true;
                column.OptionsColumn.AllowEdit = false;

                switch (column.FieldName)

                {
                    case "subno":
                        column.Visible = false;
                        break;
                    case "Dim":
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        column.Visible = false;
                        break;
                    case "ItCode":
                        column.Visible = false;
                        break;
                    case "Work":
                        column.Visible = false;
                        break;
                    case "PartNumber":
                        column.Fixed = FixedStyle.Left;
                        break;
                    case "cir_no":
                        column.Fixed = FixedStyle.Left;
                        break;
                    case "w_name":
                        column.Fixed = FixedStyle.Left;
                        break;
                    case "color":
                        column.Fixed = FixedStyle.Left;
                        break;
                    case "sq":
                        column.Fixed = FixedStyle.Left;
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        break;                    
                    case "Qty":
                    case "It Code":                    
                    case "length":                    
                    case "fstrip":                    
                    case "tstrip":                    
                    case "m1":
                    case "m2":
                    case "m3":
                    case "m4":                    
                    case "mdim1":
                    case "mdim2":
                    case "mdim3":
                    case "mdim4":                    
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        break;
                    case "jsb":
                    case "j_sym1":
                    case "j_sym2":
                    case "j_sym3":
                    case "j_sym4":
                    case "j_sym5":
                    case "j_sym6":
                    case "j_sym7":
                        column.AppearanceCell.Font = new Font("돋움체", 9);
                        break;                    
                    case "crpftml":
                        column.Visible = false;
                        break;
                    case "crpfstrip":
                        column.Visible = false;
                        break;
                    case "crpttml":
                        column.Visible = false;
                        break;
                    case "crptstrip":
                        column.Visible = false;
                        break;
                    case "fjdim":
                        column.Visible = false;
                        break;
                    case "tjdim":
                        column.Visible = false;
                        break;
                    case "fjcd":
                        column.Visible = false;
                        break;
                    case "tjcd":
                        column.Visible = false;
                        break;
                    case "ftcnt":
                        column.Visible = false;
                        break;
                    case "ttcnt":
                        column.Visible = false;
                        break;
                    case "rf1":
                        column.Visible = false;
                        break;
                    case "lnk_ind":
                        column.Visible = false;
                        break;
                    case "tw_length":
                        column.Visible = false;
                        break;
                    case "Result":
                        column.Visible = false;
                        break;
                    case "Part_no":
                        column.Visible = false;
                        break;
                    default:
                        break;
                }            
            }
        }
    }


}
