/*
 * Shows one library category at a time in a read-only DevExpress grid. The constructor stores the
 * app's localizer and the four item maps, and the panel name picks which map becomes a list of row
 * objects. Each builder clears the grid's columns and converts every map value into a row object
 * of its own type. It then assigns the list as the data source so the grid generates columns from
 * that type, and replaces the captions of the columns it knows with localized text. The public
 * Update methods can be called again later to swap in a new map and rebuild the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPresentor.Helper;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Localization;
using LocalizationPackage;
using NetDataPkg.NewLibData;
// using NetDataPkg.NewLibData.Enums; (no file declares this namespace)
using ProjectSystem;
namespace NewLibrary.Panel.SubPanel
{
    public class ExpandPanel : XtraUserControl
    {
        private AboveApp _app;
        public MenuLocalizer _loc;
        public GridControl gc_expand;
        public GridView gv_expand;
        /// <summary>
        /// These maps start empty, but the constructor overwrites all four with its arguments, so
        /// any map not passed in is null after construction.
        /// </summary>
        private Dictionary<string, Terminal> _TerminalMap = new Dictionary<string, Terminal>();
        private Dictionary<string, Seal> _SealMap = new Dictionary<string, Seal>();
        private Dictionary<string, ETC> _ETCMap = new Dictionary<string, ETC>();
        private Dictionary<string, NetDataPkg.NewLibData.Wire> _WireMap = new Dictionary<string, NetDataPkg.NewLibData.Wire>();
        /// <summary>
        /// Matched exactly and case-sensitively in InitData against "Blank", "Terminal", "Seal",
        /// "Subitem" and "Wire"; only the constructor sets it.
        /// </summary>
        private string _PnlName = "";
        public ExpandPanel(string name, string dbName, AboveApp app, Dictionary<string, Terminal> terminalMap = null, Dictionary<string, Seal> sealMap = null, Dictionary<string, ETC> blankMap = null, Dictionary<string, NetDataPkg.NewLibData.Wire> wireMap = null)
        {
            // InitializeComponent must run first because it creates gc_expand and gv_expand, and
            // _loc must be set before InitData because every caption comes from it.
            InitializeComponent();
            this._app = app;
            this._loc = _app.Localizer;
            _TerminalMap = terminalMap;
            _SealMap = sealMap;
            // blankMap feeds _ETCMap, which both the "Blank" and the "Subitem" layouts read.
            _ETCMap = blankMap;
            _WireMap = wireMap;
             this._PnlName = name;
            InitData();
        }
        private void InitData()
        {
            // Cells cannot be edited, and focus is drawn around the whole row rather than a single
            // cell.
            gv_expand.OptionsSelection.EnableAppearanceFocusedCell = false;
            gv_expand.OptionsBehavior.Editable = false;
            gv_expand.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            // "Blank" and "Subitem" read the same _ETCMap but build different row types, so the
            // same ETC items show different columns depending on the name.
            if (_PnlName == "Blank")
            {
                UpdateBlank(_ETCMap);
            }
            else if (_PnlName == "Terminal")
            {
                UpdateTerminal(_TerminalMap);
            }
            else if (_PnlName == "Seal")
            {
                UpdateSeal(_SealMap);
            }
            else if (_PnlName == "Subitem")
                UpdateSubItem(_ETCMap);
            else if (_PnlName == "Wire")
            {
                // Wire rows are built inline here rather than by a public method, so _WireMap is
                // read only once, during construction, unlike the other maps.
                gv_expand.Columns.Clear();
                List<LibChildWireDataGrid> wire = new List<LibChildWireDataGrid>();
                foreach (NetDataPkg.NewLibData.Wire item in _WireMap.Values)
                {
                    LibChildWireDataGrid i = new LibChildWireDataGrid(item.Id,
                                                    item.Material,
                                                    item.CrossSectionArea.ToString(),
                                                    item.AmericanWireGage,
                                                    item.Color.Abbreviation);
                    wire.Add(i);
                }
                gc_expand.DataSource = wire;

                gv_expand.OptionsBehavior.Editable = false;
                // Each check covers a row type that has no property of that name; the grid then
                // never generated that column, and the caption step is skipped.
                if (gv_expand.Columns["Material"] != null)
                    gv_expand.Columns["Material"].Caption = _loc.GetCaption(MenuStrings.Material);
                if (gv_expand.Columns["CSA"] != null)
                    gv_expand.Columns["CSA"].Caption = _loc.GetCaption(MenuStrings.CSA);
                if (gv_expand.Columns["AWG"] != null)
                    gv_expand.Columns["AWG"].Caption = _loc.GetCaption(MenuStrings.AWG);
                if (gv_expand.Columns["Color"] != null)
                    gv_expand.Columns["Color"].Caption = _loc.GetCaption(MenuStrings.Color);
            }
            // Hides whichever column the grid generated first for the chosen row type. The Update
            // methods do not do this, so calling one later leaves the regenerated first column
            // visible.
            gv_expand.Columns[0].Visible = false;
        }

        /// <summary>
        /// Replaces _ETCMap with blankMap and rebuilds the grid as EtcDataGrid rows, each carrying
        /// id, manufacturer, part number, internal number, description, cost and type.
        /// </summary>
        public void UpdateBlank(Dictionary<string, ETC> blankMap)
        {
            this._ETCMap = blankMap;
            // Clearing the old columns lets the grid generate a fresh set from EtcDataGrid when
            // the data source is assigned below; without it, columns from the previous row type
            // would stay.
            gv_expand.Columns.Clear();
            List<EtcDataGrid> etcs = new List<EtcDataGrid>();
            foreach (var item in _ETCMap.Values)
            {
                EtcDataGrid i = new EtcDataGrid(item.Id,
                                                item.Manufacturer,
                                                item.PartNumber,
                                                item.InternalNumber,
                                                item.Description,
                                                item.Cost,
                                                item.Type);
                etcs.Add(i);
            }
            gc_expand.DataSource = etcs;

            // Cost stays in every row, but its column is hidden from view.
            gv_expand.Columns["Cost"].Visible = false;
            if (gv_expand.Columns["PartNumber"] != null)
                gv_expand.Columns["PartNumber"].Caption = _loc.GetCaption(MenuStrings.PartNumber);
            if (gv_expand.Columns["Manufacturer"] != null)
                gv_expand.Columns["Manufacturer"].Caption = _loc.GetCaption(MenuStrings.Manufacturer);
            if (gv_expand.Columns["InternalNumber"] != null)
                gv_expand.Columns["InternalNumber"].Caption = _loc.GetCaption(MenuStrings.SupplierNumber);
            if (gv_expand.Columns["Type"] != null)
                gv_expand.Columns["Type"].Caption = _loc.GetCaption(MenuStrings.Type);
            if (gv_expand.Columns["Description"] != null)
                gv_expand.Columns["Description"].Caption = _loc.GetCaption(MenuStrings.Description);
        }
        /// <summary>
        /// Follows the same flow as UpdateBlank but with SubitemGrid rows, which take part number
        /// before type and manufacturer and carry no internal number.
        /// </summary>
        public void UpdateSubItem(Dictionary<string, ETC> subItemMap)
        {
            this._ETCMap = subItemMap;
            gv_expand.Columns.Clear();
            List<SubitemGrid> etcs = new List<SubitemGrid>();
            foreach (var item in _ETCMap.Values)
            {
                SubitemGrid i = new SubitemGrid(item.Id, item.PartNumber,
                                                item.Type,
                                                item.Manufacturer,
                                                item.Description,
                                                item.Cost);

                etcs.Add(i);
            }
            gc_expand.DataSource = etcs;

            gv_expand.OptionsBehavior.Editable = false;
            gv_expand.Columns["Cost"].Visible = false;
            if (gv_expand.Columns["PartNumber"] != null)
                gv_expand.Columns["PartNumber"].Caption = _loc.GetCaption(MenuStrings.PartNumber);
            if (gv_expand.Columns["Type"] != null)
                gv_expand.Columns["Type"].Caption = _loc.GetCaption(MenuStrings.Type);
            if (gv_expand.Columns["Manufacturer"] != null)
                gv_expand.Columns["Manufacturer"].Caption = _loc.GetCaption(MenuStrings.Manufacturer);
            if (gv_expand.Columns["Description"] != null)
                gv_expand.Columns["Description"].Caption = _loc.GetCaption(MenuStrings.Description);
        }
        /// <summary>
        /// Replaces _TerminalMap and shows TerminalDataGrid rows. The cross-section range is split
        /// into separate minimum and maximum text values, and the strip value is converted to text.
        /// </summary>
        public void UpdateTerminal(Dictionary<string, Terminal> terminalMap)
        {
            this._TerminalMap = terminalMap;
            gv_expand.Columns.Clear();
            List<TerminalDataGrid> terminals = new List<TerminalDataGrid>();
            foreach (var item in _TerminalMap.Values)
            {
                TerminalDataGrid i = new TerminalDataGrid(item.Id,
                                                item.Manufacturer,
                                                item.PartNumber,
                                                item.Series,
                                                item.PlatingMaterial,
                                                item.CrossSectionAreaRange.Minimum.ToString(),
                                                item.CrossSectionAreaRange.Maximum.ToString(),
                                                item.Strip.ToString());

                terminals.Add(i);
            }
            
            gc_expand.DataSource = terminals;
            Console.WriteLine(gv_expand.Columns);
            if (gv_expand.Columns["PartNumber"] != null)
                gv_expand.Columns["PartNumber"].Caption = _loc.GetCaption(MenuStrings.PartNumber);
            if (gv_expand.Columns["Series"] != null)
                gv_expand.Columns["Series"].Caption = _loc.GetCaption(MenuStrings.Series);
            if (gv_expand.Columns["Manufacturer"] != null)
                gv_expand.Columns["Manufacturer"].Caption = _loc.GetCaption(MenuStrings.Manufacturer);
            if (gv_expand.Columns["MinCSA"] != null)
                gv_expand.Columns["MinCSA"].Caption = _loc.GetCaption(MenuStrings.MinCSA);
            if (gv_expand.Columns["MaxCSA"] != null)
                gv_expand.Columns["MaxCSA"].Caption = _loc.GetCaption(MenuStrings.MaxCSA);
            // The Strip column is labelled as strip length.
            if (gv_expand.Columns["Strip"] != null)
                gv_expand.Columns["Strip"].Caption = _loc.GetCaption(MenuStrings.StripLength);
            if (gv_expand.Columns["Plating"] != null)
                gv_expand.Columns["Plating"].Caption = _loc.GetCaption(MenuStrings.Plating);
        }

        /// <summary>
        /// Replaces _SealMap and shows SealDataGrid rows, with the outside diameter range split
        /// into minimum and maximum text values.
        /// </summary>
        public void UpdateSeal(Dictionary<string, Seal> sealMap)
        {
            this._SealMap = sealMap;
            gv_expand.Columns.Clear();
            List<SealDataGrid> seals = new List<SealDataGrid>();
            foreach (var item in _SealMap.Values)
            {
                SealDataGrid i = new SealDataGrid(item.Id,
                                                item.Manufacturer,
                                                item.PartNumber,
                                                item.Description,
                                                item.OutsideDiameterRange.Minimum.ToString(),
                                                item.OutsideDiameterRange.Maximum.ToString());
                seals.Add(i);
            }
            
            gc_expand.DataSource = seals;
            // Every call also resizes the panel to 500 wide by 200 high, which none of the other
            // layouts do.
            Size size = new Size();
            size.Height = 200;
            size.Width = 500;
            this.Size = size;
            if (gv_expand.Columns["PartNumber"] != null)
                gv_expand.Columns["PartNumber"].Caption = _loc.GetCaption(MenuStrings.PartNumber);
            if (gv_expand.Columns["Manufacturer"] != null)
                gv_expand.Columns["Manufacturer"].Caption = _loc.GetCaption(MenuStrings.Manufacturer);
            if (gv_expand.Columns["MinODR"] != null)
                gv_expand.Columns["MinODR"].Caption = _loc.GetCaption(MenuStrings.MinODR);
            if (gv_expand.Columns["MaxODR"] != null)
                gv_expand.Columns["MaxODR"].Caption = _loc.GetCaption(MenuStrings.MaxODR);
            if (gv_expand.Columns["Description"] != null)
                gv_expand.Columns["Description"].Caption = _loc.GetCaption(MenuStrings.Description);
        }

        #region 구성 요소 디자이너에서 생성한 코드
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Disposes the designer container when one exists, then lets the base control release the
        /// grid and its other child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 구성 요소 디자이너에서 생성한 코드
        /// <summary>
        /// Designer setup: creates the grid and its view, makes the view the grid's main view, and
        /// loads layout and navigator settings from the ExpandPanel resources; the group panel
        /// above the grid is turned off.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExpandPanel));
            this.gc_expand = new DevExpress.XtraGrid.GridControl();
            this.gv_expand = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gc_expand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_expand)).BeginInit();
            this.SuspendLayout();
            // 
            // gc_expand
            // 
            resources.ApplyResources(this.gc_expand, "gc_expand");
            this.gc_expand.EmbeddedNavigator.AccessibleDescription = resources.GetString("gc_expand.EmbeddedNavigator.AccessibleDescription");
            this.gc_expand.EmbeddedNavigator.AccessibleName = resources.GetString("gc_expand.EmbeddedNavigator.AccessibleName");
            this.gc_expand.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gc_expand.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gc_expand.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gc_expand.EmbeddedNavigator.Anchor")));
            this.gc_expand.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gc_expand.EmbeddedNavigator.BackgroundImage")));
            this.gc_expand.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gc_expand.EmbeddedNavigator.BackgroundImageLayout")));
            this.gc_expand.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gc_expand.EmbeddedNavigator.ImeMode")));
            this.gc_expand.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gc_expand.EmbeddedNavigator.MaximumSize")));
            this.gc_expand.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gc_expand.EmbeddedNavigator.TextLocation")));
            this.gc_expand.EmbeddedNavigator.ToolTip = resources.GetString("gc_expand.EmbeddedNavigator.ToolTip");
            this.gc_expand.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gc_expand.EmbeddedNavigator.ToolTipIconType")));
            this.gc_expand.EmbeddedNavigator.ToolTipTitle = resources.GetString("gc_expand.EmbeddedNavigator.ToolTipTitle");
            this.gc_expand.MainView = this.gv_expand;
            this.gc_expand.Name = "gc_expand";
            this.gc_expand.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_expand});
            // 
            // gv_expand
            // 
            resources.ApplyResources(this.gv_expand, "gv_expand");
            this.gv_expand.GridControl = this.gc_expand;
            this.gv_expand.Name = "gv_expand";
            this.gv_expand.OptionsView.ShowGroupPanel = false;
            // 
            // ExpandPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gc_expand);
            this.Name = "ExpandPanel";
            ((System.ComponentModel.ISupportInitialize)(this.gc_expand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_expand)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
        #endregion
}
