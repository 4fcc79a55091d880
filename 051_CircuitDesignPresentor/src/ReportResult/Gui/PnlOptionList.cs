/*
 * Shows option data grouped by key in a tab control: one fixed tab lists every option from all
 * keys in a single grid, and one tab with its own grid is built at runtime for each key. The
 * constructor builds the designer controls, stores the map and fills the grids. Each grid is
 * appended to _grids while its sheet name goes into _indexToSheetName under the same position.
 * ExportToExcel hands both to ExcelHepler for a multi-sheet export. Every grid's row indicator
 * shows 1-based row numbers.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using CircuitDesignPackage.Report;
using System.ComponentModel;

namespace ReportResult.Gui
{
    [Localizable(true)]
    public class PnlOptionList : DevExpress.XtraEditors.XtraUserControl
    {
        #region propertys
        Dictionary<string, List<OptionData>> _optionMapPerHnC;
        /// <summary>
        /// Key 0 is the all-options tab and keys 1..n follow the map's key enumeration order, so
        /// each key matches the grid at the same index in _grids.
        /// </summary>
        Dictionary<int, string> _indexToSheetName;
        List<DevExpress.XtraGrid.GridControl> _grids;

        private DevExpress.XtraTab.XtraTabControl TabControl;
        private DevExpress.XtraTab.XtraTabPage AllTabPg;
        private DevExpress.XtraGrid.GridControl AllGc;
        private DevExpress.XtraGrid.Views.Grid.GridView AllGv;
        private IContainer components = null;

        public Dictionary<string, List<OptionData>> OptionListPerHarnesscode
        {
            get { return _optionMapPerHnC; }
            set { }
        }
        #endregion
        public PnlOptionList(Dictionary<string, List<OptionData>> optionsMap)
        {
            InitializeComponent();
            _optionMapPerHnC = optionsMap;
            _indexToSheetName = new Dictionary<int, string>();
            _grids = new List<DevExpress.XtraGrid.GridControl>();

            // Must run after InitializeComponent, because it uses TabControl, AllTabPg, AllGc and
            // AllGv, which are created there.
            SetDataInGrid();
        }

        #region inner methods
        private void SetDataInGrid()
        {
            // With a null map nothing is registered, so a later ExportToExcel returns without
            // exporting.
            if (_optionMapPerHnC == null)
                return;

            // Concatenates each key's list in enumeration order; for example, key A with 2 options
            // and key B with 3 give 5 rows.
            AllGc.DataSource = _optionMapPerHnC.SelectMany(d => d.Value).ToList();
            AllGv.BestFitColumns();
            AllGv.IndicatorWidth = 40;
            AllGv.CustomDrawRowIndicator += GridView_CustomDrawRowIndicator;
            // all tab sheet to excel
            _indexToSheetName.Add(0, AllTabPg.Text);
            _grids.Add(AllGc);           

            // add each tab
            int sheetIndex = 1;
            foreach (var hncKey in _optionMapPerHnC.Keys)
            {
                var tabPage = new DevExpress.XtraTab.XtraTabPage();
                var grid = new DevExpress.XtraGrid.GridControl();
                var gridView = new DevExpress.XtraGrid.Views.Grid.GridView();

                tabPage.Name = hncKey;
                var text = hncKey;
                // WinForms reads a single & in a caption as a mnemonic prefix, so it is doubled to
                // display a literal ampersand.
                if (hncKey == "&")
                    text = hncKey + hncKey;

                // Only the caption becomes "_Empty"; tabPage.Name keeps the raw key, and that name
                // is what is registered as the sheet name below.
                tabPage.Text = string.IsNullOrEmpty(text) ? "_Empty" : text;
                tabPage.Controls.Add(grid);
                TabControl.TabPages.Add(tabPage);
                // m_Gc
                grid.Dock = DockStyle.Fill;
                grid.MainView = gridView;
                grid.Name = "m_Gc" + hncKey;
                grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                gridView});
                // m_Gv
                gridView.GridControl = grid;
                gridView.Name = "m_Gv" + hncKey;
                gridView.OptionsBehavior.Editable = false;
                gridView.OptionsPrint.AutoWidth = false;
                gridView.OptionsView.ColumnAutoWidth = false;
                gridView.OptionsView.ShowGroupPanel = false;
                gridView.IndicatorWidth = 40;
                gridView.PaintStyleName = "UltraFlat";
                gridView.CustomDrawRowIndicator += GridView_CustomDrawRowIndicator;
                grid.DataSource = _optionMapPerHnC[hncKey];
                gridView.BestFitColumns();

                _indexToSheetName.Add(sheetIndex, tabPage.Name);
                _grids.Add(grid);

                // Hide ID field
                if (gridView.Columns.ColumnByFieldName("Id") != null)
                    gridView.Columns["Id"].Visible = false;

                sheetIndex++;
            }

            // Header text is centered only on the all-options grid; the per-key grids keep their
            // default header alignment.
            for (int i = 0; i < AllGv.Columns.Count; i++)
            {
                AllGv.Columns[i].AppearanceHeader.Options.UseTextOptions = true;
                AllGv.Columns[i].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            }
            //  Hide ID field
            if (AllGv.Columns.ColumnByFieldName("Id") != null)
                AllGv.Columns["Id"].Visible = false;

            AllGc.Refresh();
        }

        private void GridView_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            // Negative handles, such as group rows, get no number; data row handle 0 is shown as
            // 1.
            if (view.IsValidRowHandle(e.RowHandle))
            {
                if (e.RowHandle < 0)
                    return;


                int num = e.RowHandle + 1;

                e.Info.DisplayText = num.ToString();
            }
        }
        #endregion

        #region outer methods
        public void ExportToExcel(string filePath)
        {
            // Both collections are filled together in SetDataInGrid, so they are empty only when
            // that method returned early.
            if (_indexToSheetName.Count == 0)
                return;
            if (_grids.Count == 0)
                return;

            string optionsPath = filePath;
            ExcelHepler helper = new ExcelHepler(_indexToSheetName, _grids, optionsPath);
            helper.ExportToMutliSheetExcel();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides building the fixed tab, grid and view and applying localized resources, this
        /// enables the find panel and auto-filter row, which only the all-options view gets.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PnlOptionList));
            this.TabControl = new DevExpress.XtraTab.XtraTabControl();
            this.AllTabPg = new DevExpress.XtraTab.XtraTabPage();
            this.AllGc = new DevExpress.XtraGrid.GridControl();
            this.AllGv = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((ISupportInitialize)(this.TabControl)).BeginInit();
            this.TabControl.SuspendLayout();
            this.AllTabPg.SuspendLayout();
            ((ISupportInitialize)(this.AllGc)).BeginInit();
            ((ISupportInitialize)(this.AllGv)).BeginInit();
            this.SuspendLayout();
            // TabControl
            resources.ApplyResources(this.TabControl, "TabControl");
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedTabPage = this.AllTabPg;
            this.TabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.AllTabPg});
            // AllTabPg
            resources.ApplyResources(this.AllTabPg, "AllTabPg");
            this.AllTabPg.Controls.Add(this.AllGc);
            this.AllTabPg.Name = "AllTabPg";
            // AllGc
            resources.ApplyResources(this.AllGc, "AllGc");
            this.AllGc.EmbeddedNavigator.AccessibleDescription = resources.GetString("AllGc.EmbeddedNavigator.AccessibleDescription");
            this.AllGc.EmbeddedNavigator.AccessibleName = resources.GetString("AllGc.EmbeddedNavigator.AccessibleName");
            this.AllGc.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("AllGc.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.AllGc.EmbeddedNavigator.Anchor = ((AnchorStyles)(resources.GetObject("AllGc.EmbeddedNavigator.Anchor")));
            this.AllGc.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("AllGc.EmbeddedNavigator.BackgroundImage")));
            this.AllGc.EmbeddedNavigator.BackgroundImageLayout = ((ImageLayout)(resources.GetObject("AllGc.EmbeddedNavigator.BackgroundImageLayout")));
            this.AllGc.EmbeddedNavigator.ImeMode = ((ImeMode)(resources.GetObject("AllGc.EmbeddedNavigator.ImeMode")));
            this.AllGc.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("AllGc.EmbeddedNavigator.MaximumSize")));
            this.AllGc.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("AllGc.EmbeddedNavigator.TextLocation")));
            this.AllGc.EmbeddedNavigator.ToolTip = resources.GetString("AllGc.EmbeddedNavigator.ToolTip");
            this.AllGc.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("AllGc.EmbeddedNavigator.ToolTipIconType")));
            this.AllGc.EmbeddedNavigator.ToolTipTitle = resources.GetString("AllGc.EmbeddedNavigator.ToolTipTitle");
            this.AllGc.MainView = this.AllGv;
            this.AllGc.Name = "AllGc";
            this.AllGc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.AllGv});
            // AllGv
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
            // PnlOptionList
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.TabControl);
            this.Name = "PnlOptionList";
            ((ISupportInitialize)(this.TabControl)).EndInit();
            this.TabControl.ResumeLayout(false);
            this.AllTabPg.ResumeLayout(false);
            ((ISupportInitialize)(this.AllGc)).EndInit();
            ((ISupportInitialize)(this.AllGv)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
