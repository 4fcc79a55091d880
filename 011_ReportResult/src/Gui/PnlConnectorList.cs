/*
 * Shows connector data in a tab control: a fixed first tab lists every connector in one grid, and
 * one extra tab with its own grid is added per key of the per-harness map. SetDataInGrid builds
 * these tabs and fills _indexToSheetName and _grids in matching positions, which ExportToExcel
 * passes on to ExcelHepler. Every grid shares the same mouse and row-number handlers. A click
 * stores the row's DesignId and Id, and a double-click or the context menu's link item then asks
 * the app to show the linked data and refresh its property UI.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Localization;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Document;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTab;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.LookAndFeel;
using LocalizationPackage;

namespace ReportResult.Gui
{
    [Localizable(true)]
    public class PnlConnectorList : XtraUserControl
    {
        /// <summary>
        /// Hold the row last clicked; LinkData runs later from the menu and relies on gv_MouseDown
        /// having set them first.
        /// </summary>
        String _designId;
        String _entId;
        public Dictionary<String, List<ConnectorData>> ConnectorLists
        {
            get { return _plugsMapPerHnC; }
            set { }
        }
        /// <summary>
        /// Drives the per-key tabs and, when _plugs is null, also the first tab.
        /// </summary>
        private Dictionary<String, List<ConnectorData>> _plugsMapPerHnC;
        private Dictionary<String, List<ConnectorData>> _plugs;
        /// <summary>
        /// Index 0 is the first tab and 1 onward follow key enumeration order; each index matches
        /// the same position in _grids.
        /// </summary>
        private Dictionary<Int32, String> _indexToSheetName;
        private List<GridControl> _grids;
        private IApp _app;
        public PnlConnectorList(Dictionary<String, List<ConnectorData>> plugsMap,
            Dictionary<String, List<ConnectorData>> plugs, IApp app)
        {
            InitializeComponent();
            _plugsMapPerHnC = plugsMap;
            _plugs = plugs;
            _indexToSheetName = new Dictionary<int, string>();
            _grids = new List<GridControl>();
            _app = app;
            SetDataInGrid();
        }

        private void SetDataInGrid()
        {
            // With no map, no tabs or grids are registered, so ExportToExcel later returns without
            // doing anything.
            if (_plugsMapPerHnC == null)
                return;

            List<ConnectorData> connectorDatas = new List<ConnectorData>();
            if (_plugs == null)
            {
                // Flattened in dictionary order without sorting.
                connectorDatas = (from d in _plugsMapPerHnC
                         select d.Value).SelectMany(d => d).ToList();
            }
            else
            {
                connectorDatas = (from h in _plugs
                         select h.Value).SelectMany(d => d).ToList();
                // Sorts by Harness, then Name, e.g. (H2,A), (H1,B), (H1,A) becomes (H1,A), (H1,B),
                // (H2,A).
                connectorDatas.Sort(delegate(ConnectorData cd1, ConnectorData cd2)
                { 
                    int r = cd1.Harness.CompareTo(cd2.Harness); 
                    if (r == 0) 
                        return cd1.Name.CompareTo(cd2.Name); 
                    return r; 
                });
            }
            AllGc.DataSource = connectorDatas;
            AllGv.BestFitColumns();
            // Widened so the row numbers drawn by gv_CustomDrawRowIndicator fit.
            AllGv.IndicatorWidth = 40;
            AllGv.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(gv_CustomDrawRowIndicator);
            AllGv.MouseDown += new MouseEventHandler(gv_MouseDown);

            // Registered before the loop so the first tab takes index 0, matching the first grid.
            _indexToSheetName.Add(0, AllTabPg.Text);
            _grids.Add(AllGc);
            int index = 1;
            foreach (String key in _plugsMapPerHnC.Keys)
            {
                XtraTabPage page = new XtraTabPage();
                GridControl gc = new GridControl();
                GridView gv = new GridView();

                page.Name = key;
                string temp = key; // 因為&符號是特殊字元，要讓他顯示出來，只好多打一個&
                if (key == "&")
                    temp = key + key;

                // An empty key gets a three-space caption instead of an empty one.
                page.Text = string.IsNullOrEmpty(temp) ? "   " : temp;
                page.Controls.Add(gc);
                TabControl.TabPages.Add(page);

                gc.Dock = DockStyle.Fill;
                gc.MainView = gv;
                // Control names embed the key so each generated grid and view has its own name.
                gc.Name = "m_Gc" + key;
                gc.ViewCollection.AddRange(new BaseView[] { gv });

                gv.GridControl = gc;
                gv.Name = "m_Gv" + key;
                gv.OptionsBehavior.Editable = false;
                gv.OptionsPrint.AutoWidth = false;
                gv.OptionsView.ColumnAutoWidth = false;
                gv.OptionsView.ShowGroupPanel = false;
                gv.IndicatorWidth = 40;
                gv.PaintStyleName = "UltraFlat";
                gv.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(gv_CustomDrawRowIndicator);
                gv.MouseDown += new MouseEventHandler(gv_MouseDown);

                // Columns come from the bound list, so the column loop below only runs after
                // binding.
                gc.DataSource = _plugsMapPerHnC[key];
                gv.BestFitColumns();
                // Sheet name and grid are added together so their positions stay aligned.
                _indexToSheetName.Add(index, page.Name);
                _grids.Add(gc);
                index++;
                foreach (GridColumn c in ((ColumnView)gc.Views[0]).Columns)
                {
                    // Id and DesignId are only hidden, not removed, because gv_MouseDown still
                    // reads them with GetRowCellValue.
                    if (c.FieldName == "Id" || c.FieldName == "DesignId")
                        c.Visible = false;
                    c.AppearanceHeader.Options.UseTextOptions = true;
                    c.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                }
            }
            // The first grid gets the same column treatment once the per-key tabs are built.
            foreach (GridColumn c in ((ColumnView)AllGc.Views[0]).Columns)
            {
                if (c.FieldName == "Id" || c.FieldName == "DesignId")
                    c.Visible = false;                
                c.AppearanceHeader.Options.UseTextOptions = true;
                c.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            }
            AllGc.Refresh();
        }

        private void gv_MouseDown(object sender, MouseEventArgs e)
        {
            GridView gv = sender as GridView;
            // The hit test decides whether the click landed on a data row; clicks elsewhere are
            // ignored.
            GridHitInfo info = gv.CalcHitInfo(e.X, e.Y);
            if (info.InRow)
            {
                int rowHandle = info.RowHandle;
                object objDesignId = gv.GetRowCellValue(rowHandle, "DesignId");
                object objEntId = gv.GetRowCellValue(rowHandle, "Id");
                
                // Rows lacking either id leave the stored ids unchanged and do nothing.
                if (objDesignId == null || objEntId == null)
                    return;

                _designId = objDesignId.ToString();
                _entId = objEntId.ToString();
                // The right button opens the menu; otherwise two or more clicks link directly,
                // doing the same as LinkData.
                if (e.Button == MouseButtons.Right)
                {
                    DXPopupMenu items = CreateCxtMenu();
                    if (items == null)
                        return;
                    MenuManagerHelper.ShowMenu(items, null, null, this, e.Location);
                }
                else if (e.Clicks >= 2)
                {
                    _app.ShowLinkData(_designId, new List<string>() { _entId }, 3000, false);
                    _app.UpdatePropertyUI(_designId);
                }
            }
        }

        private void gv_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            if (view.IsValidRowHandle(e.RowHandle))
            {
                // Row handles start at 0, so handle 4 displays as 5.
                int no = e.RowHandle + 1;
                e.Info.DisplayText = no.ToString();
            }
        }

        private DXPopupMenu CreateCxtMenu()
        {
            // The only menu item takes its caption from the app's localizer and calls LinkData.
            MenuLocalizer ml = _app.Localizer;
            DXPopupMenu cm = new DXPopupMenu();
            LocMenu lmLinkData = ml.GetMenu(MenuStrings.Data_menu_LinkData_Caption);
            cm.Items.Add(new DXMenuItem(lmLinkData.Caption, new EventHandler(LinkData), (Image)null));
            return cm;
        }

        private void LinkData(object sender, EventArgs e)
        {
            _app.ShowLinkData(_designId, new List<string>() { _entId }, 3000, false);
            _app.UpdatePropertyUI(_designId);
        }

        public void ExportToExcel(String filePath)
        {
            // Nothing has been built yet, or the map was null, so there is nothing to export.
            if (_indexToSheetName.Count == 0 || _grids.Count == 0)
                return;
            ExcelHepler eh = new ExcelHepler(_indexToSheetName, _grids, filePath);
            eh.ExportToMutliSheetExcel();
        }

        private IContainer components = null;
        private XtraTabControl TabControl;
        private XtraTabPage AllTabPg;
        private GridControl AllGc;
        private GridView AllGv;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PnlConnectorList));
            this.TabControl = new XtraTabControl();
            this.AllTabPg = new XtraTabPage();
            this.AllGc = new GridControl();
            this.AllGv = new GridView();
            ((ISupportInitialize)(this.TabControl)).BeginInit();
            this.TabControl.SuspendLayout();
            this.AllTabPg.SuspendLayout();
            ((ISupportInitialize)(this.AllGc)).BeginInit();
            ((ISupportInitialize)(this.AllGv)).BeginInit();
            this.SuspendLayout();
            // 
            // TabControl
            // 
            resources.ApplyResources(this.TabControl, "TabControl");
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedTabPage = this.AllTabPg;
            this.TabControl.TabPages.AddRange(new XtraTabPage[] { this.AllTabPg });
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
            this.AllGc.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DefaultBoolean)(resources.GetObject("AllGc.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.AllGc.EmbeddedNavigator.Anchor = ((AnchorStyles)(resources.GetObject("AllGc.EmbeddedNavigator.Anchor")));
            this.AllGc.EmbeddedNavigator.BackgroundImage = ((Image)(resources.GetObject("AllGc.EmbeddedNavigator.BackgroundImage")));
            this.AllGc.EmbeddedNavigator.BackgroundImageLayout = ((ImageLayout)(resources.GetObject("AllGc.EmbeddedNavigator.BackgroundImageLayout")));
            this.AllGc.EmbeddedNavigator.ImeMode = ((ImeMode)(resources.GetObject("AllGc.EmbeddedNavigator.ImeMode")));
            this.AllGc.EmbeddedNavigator.MaximumSize = ((Size)(resources.GetObject("AllGc.EmbeddedNavigator.MaximumSize")));
            this.AllGc.EmbeddedNavigator.TextLocation = ((NavigatorButtonsTextLocation)(resources.GetObject("AllGc.EmbeddedNavigator.TextLocation")));
            this.AllGc.EmbeddedNavigator.ToolTip = resources.GetString("AllGc.EmbeddedNavigator.ToolTip");
            this.AllGc.EmbeddedNavigator.ToolTipIconType = ((ToolTipIconType)(resources.GetObject("AllGc.EmbeddedNavigator.ToolTipIconType")));
            this.AllGc.EmbeddedNavigator.ToolTipTitle = resources.GetString("AllGc.EmbeddedNavigator.ToolTipTitle");
            this.AllGc.MainView = this.AllGv;
            this.AllGc.Name = "AllGc";
            this.AllGc.ViewCollection.AddRange(new BaseView[] { this.AllGv });
            // 
            // AllGv
            // 
            resources.ApplyResources(this.AllGv, "AllGv");
            this.AllGv.GridControl = this.AllGc;
            this.AllGv.Name = "AllGv";
            this.AllGv.OptionsBehavior.Editable = false;
            this.AllGv.OptionsPrint.AutoWidth = false;
            this.AllGv.OptionsView.ColumnAutoWidth = false;
            this.AllGv.OptionsView.ShowGroupPanel = false;
            this.AllGv.PaintStyleName = "UltraFlat";
            // 
            // PnlConnectorList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.TabControl);
            this.Name = "PnlConnectorList";
            ((ISupportInitialize)(this.TabControl)).EndInit();
            this.TabControl.ResumeLayout(false);
            this.AllTabPg.ResumeLayout(false);
            ((ISupportInitialize)(this.AllGc)).EndInit();
            ((ISupportInitialize)(this.AllGv)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
