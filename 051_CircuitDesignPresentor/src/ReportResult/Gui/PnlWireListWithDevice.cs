/*
 * Shows wire data in a tabbed panel of read-only grids: one combined tab plus one tab for each key
 * of the per-code dictionary. The constructor stores its inputs and calls SetDataInGrid. That
 * method binds each grid, hides columns based on the document's square unit, company and the
 * reference flag, and records each grid with its sheet name in two parallel collections. A row
 * click on any grid stores the row's DesignId and Id; the context menu's LinkData handler reads
 * them later, and a double click sends them straight to the app. ExportToExcel and GetWiresPerHnc
 * read the grids recorded by SetDataInGrid, while WriteToExcelThroughSpreadsheet passes the stored
 * dictionaries to a spreadsheet writer.
 */
using CircuitDesignPackage.Document;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Windows.Forms;

namespace ReportResult.Gui
{
    using CircuitDesignPackage.Report;
    using DevExpress.XtraExport;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    [Localizable(true)]
    public class PnlWireListWithDevice : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Set by gv_MouseDown from the last clicked row and read by LinkData when the context menu
        /// item is chosen.
        /// </summary>
        private String _designId;
        private String _entId;
        private bool _isRef;
        /// <summary>
        /// Wires grouped by key; each key gets its own tab, and this also fills the combined tab
        /// when _wireList is null.
        /// </summary>
        private Dictionary<string, List<WireData>> _wireListPerHnCode;
        /// <summary>
        /// Optional second grouping; when not null, its flattened and sorted contents fill the
        /// combined tab instead.
        /// </summary>
        private Dictionary<string, List<WireData>> _wireList;
        /// <summary>
        /// Parallel to _grids: the grid at index i is exported under the sheet name at key i, and
        /// index 0 is the combined tab.
        /// </summary>
        private Dictionary<int, string> _indexToSheetName;
        private List<GridControl> _grids;
        private IApp _app;
        private ReportDocument _doc;
        private DevExpress.XtraTab.XtraTabControl TabControl;
        private DevExpress.XtraTab.XtraTabPage AllTabPg;
        private GridControl AllGc;
        private GridView AllGv;
        private DevExpress.XtraTab.XtraTabPage TestTabPg;
        DevExpress.XtraSpreadsheet.SpreadsheetControl spreadsheetControl1;
        private System.ComponentModel.IContainer components = null;
        public Dictionary<string, List<WireData>> WireLists
        {
            set { }
            // Returns the dictionary given to the constructor; assigning to the property changes
            // nothing.
            get { return _wireListPerHnCode; }
        }
        /// <summary>
        /// 컨스트럭터.
        /// </summary>
        public PnlWireListWithDevice(Dictionary<string, List<WireData>> wiresPerHnc,
                                     Dictionary<string, List<WireData>> wires,
                                     ReportDocument doc, bool isRef)
        {
            InitializeComponent();
            _wireListPerHnCode = wiresPerHnc;
            _wireList = wires;
            _indexToSheetName = new Dictionary<int, string>();
            _grids = new List<GridControl>();
            _doc = doc;
            _app = doc.App;
            _isRef = isRef;
            // Must follow InitializeComponent, because it uses AllGc, AllGv and TabControl created
            // there.
            SetDataInGrid();
        }
        private void SetDataInGrid()
        {
            // With no per-code data nothing is bound and both collections stay empty, so
            // ExportToExcel later returns without writing.
            if (_wireListPerHnCode == null) return;

            // Leaves room for the row numbers drawn by gv_CustomDrawRowIndicator.
            AllGv.IndicatorWidth = 50;

            List<WireData> allWires = new List<WireData>();
            if (_wireList == null) //전체.
                allWires = _wireListPerHnCode.SelectMany(d => d.Value).ToList();
            else
            {
                allWires = _wireList.SelectMany(d => d.Value).ToList();
                // Orders by HARN, then by WIRE when HARN is equal; e.g. (H1,W2),(H1,W1),(H0,W9)
                // becomes (H0,W9),(H1,W1),(H1,W2). The branch above keeps dictionary enumeration
                // order.
                allWires.Sort(delegate(WireData wd1, WireData wd2) 
                {
                    int cut = wd1.HARN.CompareTo(wd2.HARN);
                    if (cut == 0)
                        return wd1.WIRE.CompareTo(wd2.WIRE);
                    else
                        return cut;
                });
            }

            AllGv.CustomDrawRowIndicator += gv_CustomDrawRowIndicator;
            AllGv.MouseDown += gv_MouseDown;

            AllGc.DataSource = allWires;

            // The column lookups by field name below rely on the columns created from the bound
            // WireData properties, so they must come after binding.
            this.AllGv.BestFitColumns();
            // "SQ" hides the AWG column and "AWG" hides SQUA; any other value shows both.
            if (this._doc.SquareValue == "SQ")
            {
                this.AllGv.Columns["AWG"].Visible = false;
            }
            else if (this._doc.SquareValue == "AWG")
            {
                this.AllGv.Columns["SQUA"].Visible = false;
            }

            // For this one company value, both connector type columns are hidden.
            if (this._doc.Company == "Zalvirio")
            {
                this.AllGv.Columns["TO_TYPE"].Visible = false;
                this.AllGv.Columns["FROM_TYPE"].Visible = false;
            }

            // Index 0 is the combined tab, named by its localized caption; per-code tabs follow
            // from 1 in key order.
            _indexToSheetName.Add(0, AllTabPg.Text);
            _grids.Add(AllGc);
            int index = 1;
            foreach (String hncDesc in _wireListPerHnCode.Keys)
            {
                DevExpress.XtraTab.XtraTabPage xtp = new DevExpress.XtraTab.XtraTabPage();
                GridControl gc = new GridControl();
                GridView gv = new GridView();

                xtp.Name = hncDesc;
                string str = hncDesc;
                // A lone "&" would be read as a mnemonic prefix and not shown, so it is doubled to
                // display a literal ampersand. An empty key is captioned "_Empty", while Name
                // keeps the raw key.
                if (hncDesc == "&")
                    str =hncDesc+hncDesc;
                xtp.Text = string.IsNullOrEmpty(str) ? "_Empty" : str;                               
                
                xtp.Controls.Add(gc);
                this.TabControl.TabPages.Add(xtp);

                gc.Dock = DockStyle.Fill;
                gc.MainView = gv;
                // GetWiresPerHnc recovers the key by removing "m_Gc" from this name.
                gc.Name = "m_Gc" + hncDesc;
                gc.ViewCollection.AddRange(new BaseView[] { gv, });
                // gv
                gv.GridControl = gc;
                gv.Name = "m_Gv" + hncDesc;
                gv.OptionsBehavior.Editable = false;
                gv.OptionsPrint.AutoWidth = false;
                gv.OptionsView.ColumnAutoWidth = false;
                gv.OptionsView.ShowGroupPanel = false;
                gv.IndicatorWidth = 50;
                gv.PaintStyleName = "UltraFlat";
                gv.CustomDrawRowIndicator += gv_CustomDrawRowIndicator;
                gv.MouseDown += gv_MouseDown;

                // Binds directly to the list held in the dictionary, so GetWiresPerHnc hands back
                // these same list instances.
                gc.DataSource = _wireListPerHnCode[hncDesc];

                gv.BestFitColumns();
                if (this._doc.SquareValue == "SQ")
                {
                    gv.Columns["AWG"].Visible = false;
                }
                else if (this._doc.SquareValue == "AWG")
                {
                    gv.Columns["SQUA"].Visible = false;
                }

                if (this._doc.Company == "Zalvirio")
                {
                    gv.Columns["TO_TYPE"].Visible = false;
                    gv.Columns["FROM_TYPE"].Visible = false;
                }
                
                // The sheet name uses the raw key from xtp.Name, not the adjusted caption.
                _indexToSheetName.Add(index, xtp.Name);
                _grids.Add(gc);
                index++;

                foreach (GridColumn c in ((ColumnView)gc.Views[0]).Columns)
                {
                    // Internal identifier columns are hidden, and the connector library id columns
                    // are shown only when _isRef is true.
                    if (c.FieldName == "Id" || c.FieldName == "DesignId" || c.FieldName == "Pair" ||
                        c.FieldName == "WireType" || c.FieldName == "MULTICORE_LIBID") c.Visible = false;
                    if (c.FieldName == "FROM_CONN_LIBID" || c.FieldName == "TO_CONN_LIBID") c.Visible = _isRef;
                  

                    c.AppearanceHeader.Options.UseTextOptions = true;
                    // SQUA, PIN_ID1 and PIN_ID2 get right-aligned cells; every other column gets a
                    // centered header instead.
                    if (c.FieldName == "SQUA" || c.FieldName == "PIN_ID1" || c.FieldName == "PIN_ID2")
                        c.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    else
                        c.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                }
            }
            // Applies the same column rules to the combined grid once all per-code tabs exist.
            foreach (GridColumn c in ((ColumnView)AllGc.Views[0]).Columns)
            {
                if (c.FieldName == "Id" || c.FieldName == "DesignId" || c.FieldName == "Pair" ||
                        c.FieldName == "WireType" || c.FieldName == "MULTICORE_LIBID") c.Visible = false;
                if (c.FieldName == "FROM_CONN_LIBID" || c.FieldName == "TO_CONN_LIBID") c.Visible = _isRef;

                c.AppearanceHeader.Options.UseTextOptions = true;
                if (c.FieldName == "SQUA" || c.FieldName == "PIN_ID1" || c.FieldName == "PIN_ID2")
                    c.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                else
                    c.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            }
            AllGc.Refresh();

            // The tab holding the designer's spreadsheet control is never shown.
            TestTabPg.PageVisible = false;
            
        }
        /// <summary>
        /// Shared by the combined grid and every per-code grid.
        /// </summary>
        private void gv_MouseDown(object sender, MouseEventArgs e)
        {
            GridView gv = sender as GridView;
            GridHitInfo hInfo = gv.CalcHitInfo(e.X, e.Y);

            // Clicks on headers, the find panel or empty space are ignored.
            if (!hInfo.InRow) return;

            int rowIndex = hInfo.RowHandle;
            
            object designIdObj = gv.GetRowCellValue(rowIndex, "DesignId");
            object idObj       = gv.GetRowCellValue(rowIndex, "Id");
            // A row lacking either value is ignored, and the ids stored by the previous click stay
            // in place.
            if (designIdObj == null || idObj == null) return;

            // Stored before the button check, so LinkData, invoked later from the menu, acts on
            // this row.
            _designId = designIdObj.ToString();
            _entId = idObj.ToString();

            if (e.Button == MouseButtons.Right)
            {
                DevExpress.Utils.Menu.DXPopupMenu menu = CreateCxtMenu();
                if (menu == null) return;

                DevExpress.Utils.Menu.MenuManagerHelper.ShowMenu(menu, null, null, this, e.Location);
            }
            else if (e.Clicks >= 2)
            {
                // A double click opens linked data directly, using a different mode code than the
                // menu path in LinkData.
                _app.ShowLinkData(designIdObj.ToString(), new List<string>() {idObj.ToString() }, 5003, false, false, false);
            }
        }
        
        private void gv_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            GridView gv = sender as GridView;
            if (gv.IsValidRowHandle(e.RowHandle))
            {
                // Negative handles, such as group rows, keep the default indicator.
                if (e.RowHandle < 0) return;
                // Shows 1-based numbers; e.g. handle 0 displays "1" and handle 9 displays "10".
                string s = ((int)(e.RowHandle + 1)).ToString();
                e.Info.DisplayText = s;                
            }
        }

        /// <summary>
        /// Builds a one-item menu with a localized caption; choosing the item calls LinkData.
        /// </summary>
        private DevExpress.Utils.Menu.DXPopupMenu CreateCxtMenu()
        {
            Localization.MenuLocalizer menuLoc = _app.Localizer;

            DevExpress.Utils.Menu.DXPopupMenu menu = new DevExpress.Utils.Menu.DXPopupMenu();
            
            Localization.LocMenu loc = menuLoc.GetMenu(LocalizationPackage.MenuStrings.Cxt_ShowLinkData);
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(loc.Caption, LinkData));

            return menu;
        }
        private void LinkData(object sender, EventArgs e)
        {
            // Uses the ids stored by the most recent gv_MouseDown.
            _app.ShowLinkData(_designId, new List<String>() { _entId }, 3000, false, false, false);
            _app.ActivateProperty(false);
        }
        public void ExportToExcel(String filePath)
        {
            // Both are empty when SetDataInGrid returned early.
            if (_indexToSheetName.Count == 0 || _grids.Count == 0) return;

            // Each recorded grid becomes one sheet, named through the matching index in
            // _indexToSheetName.
            ExcelHepler ep = new ExcelHepler(_indexToSheetName, _grids, filePath);
            ep.ExportToMutliSheetExcel();

        }
        /// <summary>
        /// Rebuilds the key-to-list map from the per-code grids by removing the name prefix,
        /// skipping the combined grid. The first grid wins when two names give the same key, and
        /// null is returned instead of an empty dictionary.
        /// </summary>
        public Dictionary<string, List<WireData>> GetWiresPerHnc()
        {
            Dictionary<string, List<WireData>> wiresPerHnc = new Dictionary<string, List<WireData>>();

            foreach (GridControl gridContol in _grids)
            {
                if (gridContol.Name == "AllGc")
                    continue;

                string hnCode = gridContol.Name.Replace("m_Gc", "");

                if (!wiresPerHnc.ContainsKey(hnCode))
                {
                    // The as-cast gives null if the data source is not a List<WireData>.
                    List<WireData> wires = gridContol.DataSource as List<WireData>;
                    wiresPerHnc.Add(hnCode, wires);
                }
            }

            if (wiresPerHnc.Count() == 0)
                return null;
            else
                return wiresPerHnc;
        }

        /// <summary>
        /// Writes from the stored dictionaries, not from the grids, so sorting or filtering done in
        /// the grids does not reach the file.
        /// </summary>
        public void WriteToExcelThroughSpreadsheet(String fileName)
        {
            spreadsheetControl1 = new DevExpress.XtraSpreadsheet.SpreadsheetControl();

            // Returns before any progress form is shown.
            if (this.spreadsheetControl1.Document == null)
            {
                return;
            }

            // Closes any progress form that is already open, so only one is shown.
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
            {
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
            }

            DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlSaving));

            CircuitDesignPackage.Report.Util.ExcelWriter xlsExporter = new CircuitDesignPackage.Report.Util.ExcelWriter(fileName);

            DevExpress.Spreadsheet.IWorkbook workbook = this.spreadsheetControl1.Document;
            // The report type tells the shared writer which wire-list layout to produce.
            xlsExporter.WriteWirelistToSpreadsheet(workbook, _wireListPerHnCode, _wireList, _doc, ReportType.WireListWithDevice);
                                    

            // Closes the progress form once the writer returns.
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
            {
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm(false);
            }
            return;

            
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the tab control starts with the combined tab and the spreadsheet tab,
        /// and SetDataInGrid appends the per-code tabs. Only the combined grid gets the
        /// always-visible find panel and the auto-filter row.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlWireListWithDevice));
            this.TabControl = new DevExpress.XtraTab.XtraTabControl();
            this.AllTabPg = new DevExpress.XtraTab.XtraTabPage();
            this.AllGc = new GridControl();
            this.AllGv = new GridView();
            this.TestTabPg = new DevExpress.XtraTab.XtraTabPage();
            this.spreadsheetControl1 = new DevExpress.XtraSpreadsheet.SpreadsheetControl();
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).BeginInit();
            this.TabControl.SuspendLayout();
            this.AllTabPg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AllGc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllGv)).BeginInit();
            this.TestTabPg.SuspendLayout();
            this.SuspendLayout();
            // TabControl
            resources.ApplyResources(this.TabControl, "TabControl");
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedTabPage = this.AllTabPg;
            this.TabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.AllTabPg, this.TestTabPg });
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
            this.AllGc.ViewCollection.AddRange(new BaseView[] { this.AllGv });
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
            // TestTabPg
            resources.ApplyResources(this.TestTabPg, "TestTabPg");
            this.TestTabPg.Controls.Add(this.spreadsheetControl1);
            this.TestTabPg.Name = "TestTabPg";
            // spreadsheetControl1
            resources.ApplyResources(this.spreadsheetControl1, "spreadsheetControl1");
            this.spreadsheetControl1.Name = "spreadsheetControl1";
            // PnlWireListWithDevice
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.TabControl);
            this.Name = "PnlWireListWithDevice";
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).EndInit();
            this.TabControl.ResumeLayout(false);
            this.AllTabPg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AllGc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllGv)).EndInit();
            this.TestTabPg.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
