using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ZenbeNex;
using NewLibrary.Panel.SubPanel;
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Network;
using CircuitDesignPackage;
using NetDataPkg.NewLibData;
using CADVizorLibrary.Helper; // TorroRoLibrary.Helper under its current name (NewLibraryHelper)
using NetDataPkg;
using CircuitDesignPackage.Manager;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.Utils;
using DevExpress.XtraTab;
using DevExpress.XtraCharts;
// using Grdns = CircuitDesignPresentor.Manager.GotItemRelationShipDoneSomethingManager; (no file declares this class; unused)
// using Grd = CircuitDesignPresentor.Manager.GettingDataManager; (no file declares this class; unused)

namespace NewLibrary.Panel
{
    public partial class ConnectorPanel : System.Windows.Forms.UserControl
    {
        private ProjectSystem.AboveApp _app;
        public Localization.MenuLocalizer _loc;
        public NewLibrary.Panel.SubPanel.ConnectorCavityEditPopup popupControl;
        public NewLibrary.Panel.SubPanel.ConnectorSearch connectorSearch;
        public DevExpress.XtraEditors.PopupContainerControl blankPopup;
        public NewLibrary.Panel.SubPanel.ExpandPanel blankPnl;
        public DevExpress.XtraEditors.PopupContainerControl terminalPopup;
        public NewLibrary.Panel.SubPanel.ExpandPanel terminalExpandPnl;
        public DevExpress.XtraEditors.PopupContainerControl sealPopup;
        public NewLibrary.Panel.SubPanel.ExpandPanel sealExpandPnl;
        private DevExpress.XtraGrid.GridControl gc_connectorlist;
        private DevExpress.XtraGrid.Views.Grid.GridView gv_connectorlist;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private DevExpress.XtraEditors.GroupControl group_terminal;
        private DevExpress.XtraEditors.GroupControl group_seal;
        private DevExpress.XtraGrid.GridControl gc_sealList;
        private DevExpress.XtraGrid.Views.Grid.GridView gv_sealList;
        private DevExpress.XtraEditors.GroupControl group_mainInfo;
        public DevExpress.XtraGrid.GridControl gc_maininfo;
        public DevExpress.XtraGrid.Views.Grid.GridView gv_maininfo;
        private DevExpress.XtraEditors.SimpleButton sb_detailSearch;
        private DevExpress.XtraEditors.GroupControl group_cadView;
        private ZenbeNex.CadControl CC_FrontView;
        private ZenbeNex.CadControl CC_TopView;
        private ZenbeNex.CadControl CC_SideView;
        private DevExpress.XtraGrid.GridControl gc_terminalList;
        private DevExpress.XtraGrid.Views.Grid.GridView gv_terminalList;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraEditors.SimpleButton sb_apply;
        private DevExpress.XtraGrid.GridControl gc_filterInfo;
        private DevExpress.XtraGrid.Views.Grid.GridView gv_filterInfo;
        private DevExpress.XtraEditors.PanelControl group_connectorList;
        private DevExpress.XtraEditors.GroupControl group_filterInfo;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private NewLibrary.Panel.SubPanel.SubitemPanel subitemPnl;
        private DevExpress.XtraEditors.GroupControl group_cavity;
        private DevExpress.XtraGrid.GridControl gc_cavityList;
        private DevExpress.XtraGrid.Views.Grid.GridView gv_cavityList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
        private DevExpress.Utils.DragDrop.DragDropEvents dragDropEvents2;
        private DevExpress.Utils.DragDrop.DragDropEvents dragDropEvents1;
        private DevExpress.XtraBars.Navigation.NavigationPane symbolViewPane;
        private DevExpress.XtraBars.Navigation.NavigationPage frontPage;
        private DevExpress.XtraBars.Navigation.NavigationPage sidePage;
        private DevExpress.XtraBars.Navigation.NavigationPage topPage;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel1;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;

        private bool _isMaster = false;
        private bool _saveChk = false;
        private string _dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.SymbolGraphicEditor.ToString());


        public Dictionary<string, Connector> _connectorMap = new Dictionary<string, Connector>();
        private Dictionary<string, Cavity> _cavityMap = new Dictionary<string, Cavity>();
        public Connector _currentConnector = new Connector();
        public Cavity _currentCavity = new Cavity();

        private Dictionary<string, BasicFigureContainer> _currentSymbol = new Dictionary<string, BasicFigureContainer>();
        private Dictionary<string, SymbolManager> _symbolMap = new Dictionary<string, SymbolManager>();

        private Dictionary<string, Manufacturer> _mfrMap = new Dictionary<string, Manufacturer>();

        private Dictionary<string, Terminal> _terminalMap = new Dictionary<string, Terminal>();
        private Dictionary<string, Seal> _sealMap = new Dictionary<string, Seal>();

        private Dictionary<string, ETC> _blankingMap = new Dictionary<string, ETC>();
        private Dictionary<string, ETC> _subItemMap = new Dictionary<string, ETC>();

        public List<LibraryRevision> _lrs = null;
        public List<DetailInfo> _dis = null;

        private PairConnector _pairConnector = new PairConnector();
        private List<string> _pairExist = new List<string>();

        public ConnectorPanel(bool isMaster, ProjectSystem.AboveApp app)
        {
            InitializeComponent();
            _app = app;
            _loc = _app.Localizer;
            InitializeData();
            InitializeGridView();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            // _app is the window's application, which the constructor sets.
            this.group_connectorList = new DevExpress.XtraEditors.PanelControl();
            this.gc_connectorlist = new DevExpress.XtraGrid.GridControl();
            this.gv_connectorlist = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.gc_cavityList = new DevExpress.XtraGrid.GridControl();
            this.gv_cavityList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.group_seal = new DevExpress.XtraEditors.GroupControl();
            this.gc_sealList = new DevExpress.XtraGrid.GridControl();
            this.gv_sealList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.group_terminal = new DevExpress.XtraEditors.GroupControl();
            this.gc_terminalList = new DevExpress.XtraGrid.GridControl();
            this.gv_terminalList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.group_filterInfo = new DevExpress.XtraEditors.GroupControl();
            this.gc_filterInfo = new DevExpress.XtraGrid.GridControl();
            this.gv_filterInfo = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.group_cavity = new DevExpress.XtraEditors.GroupControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.group_mainInfo = new DevExpress.XtraEditors.GroupControl();
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.sb_detailSearch = new DevExpress.XtraEditors.SimpleButton();
            this.gc_maininfo = new DevExpress.XtraGrid.GridControl();
            this.gv_maininfo = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
            this.dragDropEvents2 = new DevExpress.Utils.DragDrop.DragDropEvents(this.components);
            this.group_cadView = new DevExpress.XtraEditors.GroupControl();
            this.symbolViewPane = new DevExpress.XtraBars.Navigation.NavigationPane();
            this.frontPage = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.CC_FrontView = new ZenbeNex.CadControl();
            this.sidePage = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.CC_SideView = new ZenbeNex.CadControl();
            this.topPage = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.CC_TopView = new ZenbeNex.CadControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.sb_apply = new DevExpress.XtraEditors.SimpleButton();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.dragDropEvents1 = new DevExpress.Utils.DragDrop.DragDropEvents(this.components);
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.dockPanel1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.subitemPnl = new NewLibrary.Panel.SubPanel.SubitemPanel(this._app, this);
            ((System.ComponentModel.ISupportInitialize)(this.group_connectorList)).BeginInit();
            this.group_connectorList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_connectorlist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_connectorlist)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_cavityList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_cavityList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.group_seal)).BeginInit();
            this.group_seal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_sealList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_sealList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.group_terminal)).BeginInit();
            this.group_terminal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_terminalList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_terminalList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.group_filterInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gc_filterInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_filterInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.group_cavity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.group_mainInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_maininfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_maininfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.group_cadView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.symbolViewPane)).BeginInit();
            this.symbolViewPane.SuspendLayout();
            this.frontPage.SuspendLayout();
            this.sidePage.SuspendLayout();
            this.topPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.dockPanel1.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            this.SuspendLayout();
            // 
            // group_connectorList
            // 
            this.group_connectorList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.group_connectorList.Controls.Add(this.gc_connectorlist);
            this.group_connectorList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.group_connectorList.ForeColor = System.Drawing.Color.White;
            this.group_connectorList.Location = new System.Drawing.Point(0, 0);
            this.group_connectorList.Name = "group_connectorList";
            this.group_connectorList.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.group_connectorList.Size = new System.Drawing.Size(300, 912);
            this.group_connectorList.TabIndex = 0;
            this.group_connectorList.Text = "Connector List";
            // 
            // gc_connectorlist
            // 
            this.gc_connectorlist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_connectorlist.Location = new System.Drawing.Point(5, 25);
            this.gc_connectorlist.MainView = this.gv_connectorlist;
            this.gc_connectorlist.Name = "gc_connectorlist";
            this.gc_connectorlist.Size = new System.Drawing.Size(290, 887);
            this.gc_connectorlist.TabIndex = 0;
            this.gc_connectorlist.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_connectorlist});
            // 
            // gv_connectorlist
            // 
            this.gv_connectorlist.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.gv_connectorlist.GridControl = this.gc_connectorlist;
            this.gv_connectorlist.Name = "gv_connectorlist";
            this.gv_connectorlist.OptionsFind.FilterPanelMode = DevExpress.XtraEditors.FilterPanelMode.WholeWord;
            this.gv_connectorlist.OptionsFind.FilterRunDelay = 10;
            this.gv_connectorlist.OptionsFind.HighlightFindResults = true;
            this.gv_connectorlist.OptionsFind.HighlightRowResults = true;
            this.gv_connectorlist.OptionsFind.SearchInPreview = true;
            this.gv_connectorlist.OptionsNavigation.EnterMoveNextColumn = true;
            this.gv_connectorlist.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gv_connectorlist.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gv_connectorlist.OptionsSelection.MultiSelect = true;
            this.gv_connectorlist.OptionsView.ColumnAutoWidth = false;
            this.gv_connectorlist.OptionsView.ShowDetailButtons = false;
            this.gv_connectorlist.OptionsView.ShowGroupPanel = false;
            this.gv_connectorlist.OptionsView.ShowIndicator = false;
            this.gv_connectorlist.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.Gv_connectorlist_RowStyle);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel5, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.group_terminal, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.group_seal, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.subitemPnl, 1, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(1070, 420);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel2.SetColumnSpan(this.tableLayoutPanel5, 3);
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.gc_cavityList, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.group_cavity, 0, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 199);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(1070, 221);
            this.tableLayoutPanel5.TabIndex = 2;
            // 
            // gc_cavityList
            // 
            this.gc_cavityList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_cavityList.Location = new System.Drawing.Point(0, 0);
            this.gc_cavityList.MainView = this.gv_cavityList;
            this.gc_cavityList.Margin = new System.Windows.Forms.Padding(3, 3, 3, 5);
            this.gc_cavityList.Name = "gc_cavityList";
            this.gc_cavityList.Size = new System.Drawing.Size(1070, 221);
            this.gc_cavityList.TabIndex = 0;
            this.gc_cavityList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_cavityList});
            // 
            // gv_cavityList
            // 
            this.gv_cavityList.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.gv_cavityList.GridControl = this.gc_cavityList;
            this.gv_cavityList.Name = "gv_cavityList";
            this.gv_cavityList.OptionsBehavior.AutoPopulateColumns = true;
            this.gv_cavityList.OptionsBehavior.Editable = false;
            this.gv_cavityList.OptionsCustomization.AllowColumnMoving = false;
            this.gv_cavityList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gv_cavityList.OptionsView.ShowGroupPanel = false;
            this.gv_cavityList.OptionsView.ShowIndicator = false;
            // 
            // group_seal
            // 
            this.group_seal.Controls.Add(this.gc_sealList);
            this.group_seal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.group_seal.ForeColor = System.Drawing.Color.White;
            this.group_seal.Location = new System.Drawing.Point(539, 1);
            this.group_seal.Margin = new System.Windows.Forms.Padding(3, 3, 3, 5);
            this.group_seal.Name = "group_seal";
            this.group_seal.Size = new System.Drawing.Size(510, 192);
            this.group_seal.TabIndex = 3;
            this.group_seal.Text = "Seal List";
            // 
            // gc_sealList
            // 
            this.gc_sealList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_sealList.Location = new System.Drawing.Point(2, 25);
            this.gc_sealList.MainView = this.gv_sealList;
            this.gc_sealList.Margin = new System.Windows.Forms.Padding(3, 3, 3, 5);
            this.gc_sealList.Name = "gc_sealList";
            this.gc_sealList.Size = new System.Drawing.Size(506, 165);
            this.gc_sealList.TabIndex = 0;
            this.gc_sealList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_sealList});
            // 
            // gv_sealList
            // 
            this.gv_sealList.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.gv_sealList.GridControl = this.gc_sealList;
            this.gv_sealList.Name = "gv_sealList";
            this.gv_sealList.OptionsBehavior.AutoPopulateColumns = true;
            this.gv_sealList.OptionsBehavior.Editable = false;
            this.gv_sealList.OptionsCustomization.AllowColumnMoving = false;
            this.gv_sealList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gv_sealList.OptionsView.ShowGroupPanel = false;
            this.gv_sealList.OptionsView.ShowIndicator = false;
            // 
            // group_terminal
            // 
            this.group_terminal.Controls.Add(this.gc_terminalList);
            this.group_terminal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.group_terminal.ForeColor = System.Drawing.Color.White;
            this.group_terminal.Location = new System.Drawing.Point(1, 1);
            this.group_terminal.Margin = new System.Windows.Forms.Padding(1);
            this.group_terminal.Name = "group_terminal";
            this.group_terminal.Size = new System.Drawing.Size(536, 196);
            this.group_terminal.TabIndex = 1;
            this.group_terminal.Text = "Terminal List";
            // 
            // gc_terminalList
            // 
            this.gc_terminalList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_terminalList.Location = new System.Drawing.Point(2, 25);
            this.gc_terminalList.MainView = this.gv_terminalList;
            this.gc_terminalList.Margin = new System.Windows.Forms.Padding(3, 3, 3, 5);
            this.gc_terminalList.Name = "gc_terminalList";
            this.gc_terminalList.Size = new System.Drawing.Size(532, 169);
            this.gc_terminalList.TabIndex = 0;
            this.gc_terminalList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_terminalList});
            // 
            // gv_terminalList
            // 
            this.gv_terminalList.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.gv_terminalList.GridControl = this.gc_terminalList;
            this.gv_terminalList.Name = "gv_terminalList";
            this.gv_terminalList.OptionsBehavior.AutoPopulateColumns = true;
            this.gv_terminalList.OptionsBehavior.Editable = false;
            this.gv_terminalList.OptionsCustomization.AllowColumnMoving = false;
            this.gv_terminalList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gv_terminalList.OptionsView.ShowGroupPanel = false;
            this.gv_terminalList.OptionsView.ShowIndicator = false;
            // 
            // group_filterInfo
            // 
            this.group_filterInfo.CaptionAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.group_filterInfo.Controls.Add(this.gc_filterInfo);
            this.group_filterInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.group_filterInfo.ForeColor = System.Drawing.Color.White;
            this.group_filterInfo.Location = new System.Drawing.Point(1, 1);
            this.group_filterInfo.Margin = new System.Windows.Forms.Padding(1);
            this.group_filterInfo.Name = "group_filterInfo";
            this.group_filterInfo.Size = new System.Drawing.Size(687, 204);
            this.group_filterInfo.TabIndex = 0;
            this.group_filterInfo.Text = "Filtering Info";
            // 
            // gc_filterInfo
            // 
            this.gc_filterInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_filterInfo.Location = new System.Drawing.Point(2, 25);
            this.gc_filterInfo.MainView = this.gv_filterInfo;
            this.gc_filterInfo.Name = "gc_filterInfo";
            this.gc_filterInfo.Size = new System.Drawing.Size(683, 177);
            this.gc_filterInfo.TabIndex = 0;
            this.gc_filterInfo.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_filterInfo});
            // 
            // gv_filterInfo
            // 
            this.gv_filterInfo.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.gv_filterInfo.GridControl = this.gc_filterInfo;
            this.gv_filterInfo.Name = "gv_filterInfo";
            this.gv_filterInfo.OptionsBehavior.AutoPopulateColumns = false;
            this.gv_filterInfo.OptionsBehavior.Editable = false;
            this.gv_filterInfo.OptionsCustomization.AllowColumnMoving = false;
            this.gv_filterInfo.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gv_filterInfo.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gv_filterInfo.OptionsView.ShowGroupPanel = false;
            this.gv_filterInfo.OptionsView.ShowIndicator = false;
            // 
            // group_cavity
            // 
            // this.group_cavity.Controls.Add(this.gridView2); (a grid view is no control, and this one belongs to no grid: GridControl = null)
            this.group_cavity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.group_cavity.ForeColor = System.Drawing.Color.White;
            this.group_cavity.Location = new System.Drawing.Point(1, 1);
            this.group_cavity.Margin = new System.Windows.Forms.Padding(1);
            this.group_cavity.Name = "group_cavity";
            this.group_cavity.Size = new System.Drawing.Size(186, 219);
            this.group_cavity.TabIndex = 4;
            this.group_cavity.Text = "Cavity";
            this.group_cavity.Visible = false;
            // 
            // gridView2
            // 
            this.gridView2.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.gridView2.GridControl = null;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.AutoPopulateColumns = false;
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsCustomization.AllowColumnMoving = false;
            this.gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.OptionsView.ShowIndicator = false;
            // 
            // group_mainInfo
            // 
            this.group_mainInfo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.group_mainInfo.Controls.Add(this.tablePanel1);
            this.group_mainInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.group_mainInfo.ForeColor = System.Drawing.Color.White;
            this.group_mainInfo.Location = new System.Drawing.Point(0, 0);
            this.group_mainInfo.Name = "group_mainInfo";
            this.group_mainInfo.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.group_mainInfo.Size = new System.Drawing.Size(434, 707);
            this.group_mainInfo.TabIndex = 2;
            this.group_mainInfo.Text = "Properties";
            // 
            // tablePanel1
            // 
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityAutoSizeMode.WrappedControl, 820F)});
            this.tablePanel1.Controls.Add(this.sb_detailSearch);
            this.tablePanel1.Controls.Add(this.gc_maininfo);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(5, 25);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityAutoSizeMode.WrappedControl, 40F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityAutoSizeMode.Fill, 640F)});
            this.tablePanel1.Size = new System.Drawing.Size(424, 677);
            this.tablePanel1.TabIndex = 2;
            this.tablePanel1.UseAnimation = DevExpress.Utils.DefaultBoolean.True;
            // 
            // sb_detailSearch
            // 
            this.tablePanel1.SetColumn(this.sb_detailSearch, 0);
            this.sb_detailSearch.Image = global::NewLibrary.Properties.Resources.download;
            this.sb_detailSearch.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.sb_detailSearch.Location = new System.Drawing.Point(3, 3);
            this.sb_detailSearch.Name = "sb_detailSearch";
            this.tablePanel1.SetRow(this.sb_detailSearch, 0);
            this.sb_detailSearch.Size = new System.Drawing.Size(834, 34);
            this.sb_detailSearch.TabIndex = 5;
            this.sb_detailSearch.Text = "   Detail Search";
            this.sb_detailSearch.Click += new System.EventHandler(this.Sb_detailSearch_Click);
            // 
            // gc_maininfo
            // 
            this.tablePanel1.SetColumn(this.gc_maininfo, 0);
            this.gc_maininfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_maininfo.EmbeddedNavigator.Name = "";
            this.gc_maininfo.Location = new System.Drawing.Point(3, 43);
            this.gc_maininfo.MainView = this.gv_maininfo;
            this.gc_maininfo.Margin = new System.Windows.Forms.Padding(3, 3, 3, 5);
            this.gc_maininfo.Name = "gc_maininfo";
            this.tablePanel1.SetRow(this.gc_maininfo, 1);
            this.gc_maininfo.Size = new System.Drawing.Size(834, 636);
            this.gc_maininfo.TabIndex = 4;
            this.gc_maininfo.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_maininfo});
            // 
            // gv_maininfo
            // 
            this.gv_maininfo.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.gv_maininfo.GridControl = this.gc_maininfo;
            this.gv_maininfo.Name = "gv_maininfo";
            this.gv_maininfo.OptionsBehavior.AutoPopulateColumns = true;
            this.gv_maininfo.OptionsBehavior.Editable = false;
            this.gv_maininfo.OptionsCustomization.AllowColumnMoving = false;
            this.gv_maininfo.OptionsMenu.EnableColumnMenu = false;
            this.gv_maininfo.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gv_maininfo.OptionsView.ShowGroupPanel = false;
            this.gv_maininfo.OptionsView.ShowIndicator = false;
            this.gv_maininfo.OptionsView.ShowViewCaption = true;
            this.gv_maininfo.ViewCaption = "";
            this.gv_maininfo.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.Gv_maininfo_CellValueChanged);
            this.gv_maininfo.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.Gv_maininfo_FocusedChanged);
            this.gv_maininfo.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.Gv_maininfo_CustomRowCellEdit);
            // 
            // behaviorManager1
            // 
            this.behaviorManager1.Behaviors.Add(this.dragDropEvents2);
            this.behaviorManager1.RaiseStickerEvents = false;
            // 
            // group_cadView
            // 
            this.group_cadView.CaptionAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.group_cadView.Controls.Add(this.symbolViewPane);
            this.group_cadView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.group_cadView.ForeColor = System.Drawing.Color.White;
            this.group_cadView.Location = new System.Drawing.Point(435, 1);
            this.group_cadView.Margin = new System.Windows.Forms.Padding(1);
            this.group_cadView.Name = "group_cadView";
            this.tableLayoutPanel2.SetRowSpan(this.group_cadView, 2);
            this.group_cadView.Size = new System.Drawing.Size(606, 910);
            this.group_cadView.TabIndex = 11;
            this.group_cadView.Text = "Symbol View";
            // 
            // symbolViewPane
            // 
            this.symbolViewPane.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.symbolViewPane.ButtonsPanelControlStyle = DevExpress.XtraBars.Navigation.NavigationButtonsPanelControlStyle.Tabs;
            this.symbolViewPane.Controls.Add(this.frontPage);
            this.symbolViewPane.Controls.Add(this.sidePage);
            this.symbolViewPane.Controls.Add(this.topPage);
            this.symbolViewPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.symbolViewPane.ForeColor = System.Drawing.Color.White;
            this.symbolViewPane.Location = new System.Drawing.Point(2, 25);
            this.symbolViewPane.Name = "symbolViewPane";
            this.symbolViewPane.PageProperties.ShowMode = DevExpress.XtraBars.Navigation.ItemShowMode.ImageAndText;
            this.symbolViewPane.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.frontPage,
            this.sidePage,
            this.topPage});
            this.symbolViewPane.RegularSize = new System.Drawing.Size(454, 617);
            this.symbolViewPane.SelectedPage = this.frontPage;
            this.symbolViewPane.ShowButtonMode = DevExpress.XtraBars.Navigation.ShowButtonModeEnum.ShowAlways;
            this.symbolViewPane.Size = new System.Drawing.Size(602, 883);
            this.symbolViewPane.TabIndex = 0;
            this.symbolViewPane.Text = "navigationPane2";
            this.symbolViewPane.PaneTextWithImage = DevExpress.XtraBars.Navigation.PaneTextWithImage.Default;
            // 
            // frontPage
            // 
            this.frontPage.Caption = "FRONT";
            this.frontPage.Controls.Add(this.CC_FrontView);
            this.frontPage.Name = "frontPage";
            this.frontPage.Size = new System.Drawing.Size(454, 617);
            // 
            // CC_FrontView
            // 
            // Zoom, pan, snap, grid and title settings of an older CadControl left out: this CadControl has none of them.
            this.CC_FrontView.BackColor = System.Drawing.Color.Transparent;
            this.CC_FrontView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CC_FrontView.Location = new System.Drawing.Point(0, 0);
            this.CC_FrontView.Name = "CC_FrontView";
            this.CC_FrontView.Size = new System.Drawing.Size(454, 617);
            this.CC_FrontView.TabIndex = 0;
            // 
            // sidePage
            // 
            this.sidePage.Caption = "SIDE";
            this.sidePage.Controls.Add(this.CC_SideView);
            this.sidePage.Name = "sidePage";
            this.sidePage.Size = new System.Drawing.Size(454, 617);
            // 
            // CC_SideView
            // 
            this.CC_SideView.BackColor = System.Drawing.Color.Transparent;
            this.CC_SideView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CC_SideView.Location = new System.Drawing.Point(0, 0);
            this.CC_SideView.Name = "CC_SideView";
            this.CC_SideView.Size = new System.Drawing.Size(454, 617);
            this.CC_SideView.TabIndex = 0;
            // 
            // topPage
            // 
            this.topPage.Caption = "TOP";
            this.topPage.Controls.Add(this.CC_TopView);
            this.topPage.Name = "topPage";
            this.topPage.Size = new System.Drawing.Size(454, 617);
            // 
            // CC_TopView
            // 
            this.CC_TopView.BackColor = System.Drawing.Color.Transparent;
            this.CC_TopView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CC_TopView.Location = new System.Drawing.Point(0, 0);
            this.CC_TopView.Name = "CC_TopView";
            this.CC_TopView.Size = new System.Drawing.Size(454, 617);
            this.CC_TopView.TabIndex = 0;
            // 
            // barManager1
            // 
            this.barManager1.MaxItemId = 1;
            // 
            // sb_apply
            // 
            this.sb_apply.Image = global::NewLibrary.Properties.Resources.save;
            this.sb_apply.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.sb_apply.Location = new System.Drawing.Point(1168, 955);
            this.sb_apply.Name = "sb_apply";
            this.sb_apply.Size = new System.Drawing.Size(154, 34);
            this.sb_apply.TabIndex = 0;
            this.sb_apply.Text = "   Apply";
            this.sb_apply.Click += new System.EventHandler(this.Sb_apply_Click);
            // 
            // gridView1
            // 
            this.gridView1.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.gridView1.GridControl = null;
            this.gridView1.Name = "gridView1";
            styleFormatCondition1.Appearance.BackColor = System.Drawing.Color.Yellow;
            styleFormatCondition1.Appearance.Font = new System.Drawing.Font("Verdana", 9.75F);
            styleFormatCondition1.Appearance.Options.UseBackColor = true;
            styleFormatCondition1.Appearance.Options.UseFont = true;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Expression;
            styleFormatCondition1.Expression = "[CHECK] == true";
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            // 
            // dragDropEvents1
            // 
            this.dragDropEvents1.DragDrop += new DevExpress.Utils.DragDrop.DragDropEventHandler(this.DragAndDropDeviceEdit_DragDrop);
            this.dragDropEvents1.DragOver += new DevExpress.Utils.DragDrop.DragOverEventHandler(this.DragAndDropDeviceEdit_DragOver);
            this.dragDropEvents1.QueryContinueDrag += new DevExpress.Utils.DragDrop.QueryContinueDragEventHandler(this.DragAndDropDeviceEdit_QueryContinueDrag);
            // 
            // dockManager1
            // 
            this.dockManager1.DockingOptions.EnableFloating = DevExpress.Utils.DefaultBoolean.False;
            this.dockManager1.Form = this;
            this.dockManager1.MenuManager = this.barManager1;
            this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockPanel1});
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl",
            "DevExpress.XtraBars.Navigation.OfficeNavigationBar",
            "DevExpress.XtraBars.Navigation.TileNavPane",
            "DevExpress.XtraBars.TabFormControl",
            "DevExpress.XtraBars.FluentDesignSystem.FluentDesignFormControl",
            "DevExpress.XtraBars.ToolbarForm.ToolbarFormControl"});
            // 
            // dockPanel1
            // 
            this.dockPanel1.Appearance.Options.UseBackColor = true;
            this.dockPanel1.CaptionButtons = DevExpress.XtraBars.Docking.ControlButton.ButtonPin;
            this.dockPanel1.Controls.Add(this.dockPanel1_Container);
            this.dockPanel1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.dockPanel1.ID = new System.Guid("3b6a004e-213c-4d81-bd3c-1bce5f59ab7b");
            this.dockPanel1.Location = new System.Drawing.Point(0, 0);
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.OriginalSize = new System.Drawing.Size(300, 200);
            this.dockPanel1.Options.ShowAutoHideButton = false;
            this.dockPanel1.Options.ShowCloseButton = false;
            this.dockPanel1.Options.ShowMaximizeButton = false;
            this.dockPanel1.Options.ShowMinimizeButton = false;
            this.dockPanel1.Size = new System.Drawing.Size(300, 912);
            this.dockPanel1.Text = "dockPanel1";
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.group_connectorList);
            this.dockPanel1_Container.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel1_Container.Location = new System.Drawing.Point(0, 0);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(300, 912);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // subitemPnl
            // 
            this.subitemPnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.subitemPnl.Location = new System.Drawing.Point(539, 199);
            this.subitemPnl.Margin = new System.Windows.Forms.Padding(3, 3, 3, 5);
            this.subitemPnl.Name = "subitemPnl";
            this.subitemPnl.Size = new System.Drawing.Size(528, 216);
            this.subitemPnl.TabIndex = 4;
            // 
            // ConnectorPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 22F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.Controls.Add(this.group_cadView);
            this.Controls.Add(this.group_mainInfo);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.dockPanel1);
            this.Name = "ConnectorPanel";
            this.Size = new System.Drawing.Size(1770, 912);
            this.Load += new System.EventHandler(this.ConnectorPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.group_connectorList)).EndInit();
            this.group_connectorList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_connectorlist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_connectorlist)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_cavityList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_cavityList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.group_seal)).EndInit();
            this.group_seal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_sealList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_sealList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.group_terminal)).EndInit();
            this.group_terminal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_terminalList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_terminalList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.group_filterInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gc_filterInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_filterInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.group_cavity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.group_mainInfo)).EndInit();
            this.group_mainInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_maininfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_maininfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.group_cadView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.symbolViewPane)).EndInit();
            this.symbolViewPane.ResumeLayout(false);
            this.frontPage.ResumeLayout(false);
            this.sidePage.ResumeLayout(false);
            this.topPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.dockPanel1.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public void InitializeData()
        {
            _currentConnector = new Connector();
            _currentCavity = new Cavity();

            _dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.SymbolGraphicEditor.ToString());
            _cavityMap = new Dictionary<string, Cavity>();

            string symbolDbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain,CommPackage.Apps.CadBuilder.ToString());
            _symbolMap = NetObjGetter.FindDocuments<SymbolManager>(symbolDbName,
                CollectionNames.MainSymbol, null);
            _mfrMap = NetObjGetter.FindDocuments<Manufacturer>(_dbName, CollectionNames.Manufacturer, null);
            _connectorMap = CircuitDesignPresentor.Network.NetObjGetter.FindDocuments<Connector>(_dbName, CollectionNames.Connector, null);
        }

        public void InitializeGridView()
        {
            if (_connectorMap.Count > 0)
            {
                Init_ConnectorListGrid();
                Init_MainInfoGrid();

                Init_CavityGrid();
                Init_TerminalSealGrid();
                
                UpdateCadView();
                UpdateSubItem();
            }
        }

        public void RefreshData()
        {
            InitializeData();
            InitializeGridView();

            gv_connectorlist.FocusedRowHandle = 0;
            LibConnectorDataGrid row = gv_connectorlist.GetRow(gv_connectorlist.FocusedRowHandle) as LibConnectorDataGrid;

            if (_connectorMap.Count() != 0 && row != null)
            {
                _currentConnector = _connectorMap[row.Id];
                string cavityId = _connectorMap[row.Id].CavityId;
                _currentCavity = _cavityMap[cavityId];
                _currentSymbol = new Dictionary<string, BasicFigureContainer>();
            }
        }

        #region Init_ConnectorListGrid
        private void Init_ConnectorListGrid()
        {
            gv_connectorlist.FocusedRowChanged -= Gv_connectorlist_FocusedRowChanged;
            gv_connectorlist.CustomDrawRowIndicator -= Gv_connectorlist_CustomDrawRowIndicator;
            gv_connectorlist.RowCellStyle -= Gv_connectorlist_RowCellStyle;
            gv_connectorlist.DataSourceChanged -= Gv_connectorlist_DataSourceChanged;
            gv_connectorlist.ColumnFilterChanged -= Gv_connectorlist_ColumnFilterChanged;
            gv_connectorlist.RowStyle -= Gv_connectorlist_RowStyle;
            gv_connectorlist.PopupMenuShowing -= gv_connectorlist_PopupMenuShowing;

            gv_connectorlist.FocusedRowChanged += Gv_connectorlist_FocusedRowChanged;
            gv_connectorlist.CustomDrawRowIndicator += Gv_connectorlist_CustomDrawRowIndicator;
            gv_connectorlist.RowCellStyle += Gv_connectorlist_RowCellStyle;
            gv_connectorlist.DataSourceChanged += Gv_connectorlist_DataSourceChanged;
            gv_connectorlist.ColumnFilterChanged += Gv_connectorlist_ColumnFilterChanged;
            gv_connectorlist.PopupMenuShowing += gv_connectorlist_PopupMenuShowing;

            UpdateConnectorList();

            gv_connectorlist.RowStyle += Gv_connectorlist_RowStyle;
            
            gv_connectorlist.Columns["Id"].Visible = false;
            gv_connectorlist.Columns["Status"].Visible = false;
            gv_connectorlist.Columns["Series"].Visible = false;
            gv_connectorlist.Columns["Symbol"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            gv_connectorlist.SortInfo.Add(new GridColumnSortInfo(gv_connectorlist.Columns["Status"], DevExpress.Data.ColumnSortOrder.Ascending));

            gv_connectorlist.IndicatorWidth = 55;
            gv_connectorlist.Columns["InternalNumber"].Width = 155;
            gv_connectorlist.Columns["PartNumber"].Width = 155;
            gv_connectorlist.Columns["Symbol"].Width = 50;

            gv_connectorlist.OptionsView.ShowAutoFilterRow = true;
            gv_connectorlist.OptionsView.ColumnAutoWidth = false;
            gv_connectorlist.ShowFindPanel();


            if (connectorSearch == null)
            {
                connectorSearch = new ConnectorSearch(_connectorMap, _symbolMap.Keys.ToList());
                connectorSearch.FilterApplied += ConnectorSearch_FilterApplied;
                connectorSearch.FilterInfo += ConnectorSearch_FilterInfo;
            }


            if (gv_connectorlist.Columns["PartNumber"] != null) gv_connectorlist.Columns["PartNumber"].Caption = _loc.GetCaption(LocalizationPackage.MenuStrings.PartNumber);
            if (gv_connectorlist.Columns["InternalNumber"] != null) gv_connectorlist.Columns["InternalNumber"].Caption = _loc.GetCaption(LocalizationPackage.MenuStrings.InternalNumber);
            if (gv_connectorlist.Columns["Series"] != null) gv_connectorlist.Columns["Series"].Caption = _loc.GetCaption(LocalizationPackage.MenuStrings.Series);
            if (gv_connectorlist.Columns["Status"] != null) gv_connectorlist.Columns["Status"].Caption = _loc.GetCaption(LocalizationPackage.MenuStrings.Status);
            
        }
        private void UpdateConnectorList()
        {
            BindingList<LibConnectorDataGrid> dataSource = new BindingList<LibConnectorDataGrid>();


            foreach (Connector item in _connectorMap.Values)
            {
                string isSym = "";
                if (_symbolMap.Keys.Contains(item.Id))
                {
                    foreach (var viewKeyValue in _symbolMap[item.Id].ViewTypeToMainSymbolId)
                    {
                        if (!string.IsNullOrEmpty(viewKeyValue.Value))
                        {
                            isSym = "O";
                            break;
                        }
                    }
                }

                LibConnectorDataGrid row = new LibConnectorDataGrid(item.Id, item.InternalNumber, item.PartNumber,
                    item.Series, item.Status, isSym);
                dataSource.Add(row);
            }

            dataSource.AddingNew += ConnectorList_AddingNew;
            gc_connectorlist.DataSource = dataSource;
        }

        private void Init_MainInfoGrid()
        {


            UpdateMainInfo();
            gc_maininfo.BeginUpdate();

            gv_maininfo.Columns["Property"].Width = 150;
            gv_maininfo.Columns["Property"].MaxWidth = 150;
            gv_maininfo.Columns["Property"].OptionsColumn.AllowEdit = false;
            gv_maininfo.Columns["Property"].AppearanceCell.BackColor = Color.FromArgb(245, 245, 245);
            gv_maininfo.Columns["Value"].BestFit();
            gv_maininfo.Columns["Value"].Width += 50;
            gv_maininfo.Appearance.OddRow.BackColor = Color.FromArgb(252, 252, 252);
            gv_maininfo.Appearance.EvenRow.BackColor = Color.FromArgb(248, 248, 248);
            gv_maininfo.OptionsView.ColumnAutoWidth = false;

            gv_maininfo.ShowingEditor -= Gv_maininfo_ShowingEditor;
            gv_maininfo.KeyDown -= Gv_maininfo_KeyDown;
            gv_maininfo.CellValueChanged -= Gv_maininfo_CellValueChanged;
            gv_maininfo.CellValueChanging -= Gv_maininfo_CellValueChanging;
            gv_maininfo.FocusedRowChanged -= Gv_maininfo_FocusedChanged;
            gv_maininfo.CustomRowCellEdit -= Gv_maininfo_CustomRowCellEdit;

            gv_maininfo.ShowingEditor += Gv_maininfo_ShowingEditor;
            gv_maininfo.KeyDown += Gv_maininfo_KeyDown;
            gv_maininfo.CellValueChanged += Gv_maininfo_CellValueChanged;
            gv_maininfo.CellValueChanging += Gv_maininfo_CellValueChanging;
            gv_maininfo.FocusedRowChanged += Gv_maininfo_FocusedChanged;
            gv_maininfo.CustomRowCellEdit += Gv_maininfo_CustomRowCellEdit;

            gc_maininfo.EndUpdate();
        }

        /// <summary>
        /// Update Information of Current Connector
        /// </summary>
        private void UpdateMainInfo()
        {
            Connector dummy = NewLibraryHelper.DeepClone(_currentConnector);

            _pairExist = new List<string>();
            if (!string.IsNullOrEmpty(_currentConnector.Pair))
            {
                Connector pairConnector = _connectorMap[_currentConnector.Pair];

                dummy.Pair = pairConnector.PartNumber;
                _pairExist.Add(_currentConnector.InternalNumber);
                _pairExist.Add(pairConnector.InternalNumber);
            }

            gv_connectorlist.RefreshData();

            var customOrder = new Dictionary<string, (int Order, string Caption)>
    {
        { "PartNumber", (1, _loc.GetCaption(LocalizationPackage.MenuStrings.PartNumber)) },
        { "InternalNumber", (2, _loc.GetCaption(LocalizationPackage.MenuStrings.InternalNumber)) },
        { "CustomerNumber", (3, _loc.GetCaption(LocalizationPackage.MenuStrings.CustomerNumber)) },
        { "Series", (4, _loc.GetCaption(LocalizationPackage.MenuStrings.PartSeries)) },
        { "NumberOfCavities", (5, _loc.GetCaption(LocalizationPackage.MenuStrings.NumberOfCavities)) },
        { "SubType", (6, _loc.GetCaption(LocalizationPackage.MenuStrings.SubType)) },
        { "Manufacturer", (7, _loc.GetCaption(LocalizationPackage.MenuStrings.Manufacturer)) },
        { "Description", (8, _loc.GetCaption(LocalizationPackage.MenuStrings.Description)) },
        { "Cost", (9, _loc.GetCaption(LocalizationPackage.MenuStrings.Cost)) },
        { "Weight", (10, _loc.GetCaption(LocalizationPackage.MenuStrings.Weight)) },
        { "PlatingMaterial", (11, _loc.GetCaption(LocalizationPackage.MenuStrings.PlatingMaterial)) },
        { "UnitResistance", (12, _loc.GetCaption(LocalizationPackage.MenuStrings.UnitResistance)) },
        { "InsertionForce", (13, _loc.GetCaption(LocalizationPackage.MenuStrings.InsertionForce)) },
        { "InsertionSound", (14, _loc.GetCaption(LocalizationPackage.MenuStrings.InsertionSound)) },
        { "Pair", (15, _loc.GetCaption(LocalizationPackage.MenuStrings.Pair)) },
        { "Gender", (16, _loc.GetCaption(LocalizationPackage.MenuStrings.Gender)) },
        { "Status", (17, _loc.GetCaption(LocalizationPackage.MenuStrings.Status)) }
    };

            DataTable dt = NewLibraryHelper.ConvertConnToDt(dummy);

            // Property와 Value 간에 Display 컬럼 추가
            if (!dt.Columns.Contains("Display"))
                dt.Columns.Add("Display", typeof(string));

            // 원하는 Property만 Display 컬럼에 설정
            foreach (DataRow row in dt.Rows)
            {
                string propName = row["Property"]?.ToString() ?? "";

                if (customOrder.TryGetValue(propName, out var customProp))
                {
                    row["Display"] = customProp.Caption;
                }
                else
                {
                    row["Display"] = ""; // 매핑되지 않으면 표시 안 함
                }
            }



            // 정렬 후 출력
            List<DataRow> sortedRows = dt.AsEnumerable()
                .Where(row => row["Property"]?.ToString() != "Type")
                .OrderBy(row =>
                {
                    string prop = row["Property"]?.ToString() ?? "";
                    return customOrder.TryGetValue(prop, out var meta) ? meta.Order : int.MaxValue;
                }).ToList();

            DataTable sortedDt = sortedRows.Any() ? sortedRows.CopyToDataTable() : dt.Clone();

            gc_maininfo.DataSource = sortedDt;
            gv_maininfo.Columns["Property"].Width = 150;
            gv_maininfo.Columns["Property"].Visible = false;
            gv_maininfo.Columns["Value"].BestFit();
            gv_maininfo.Columns["Value"].Width += 30;
            gv_maininfo.Columns["Value"].VisibleIndex = 1;

            gv_maininfo.Columns["Display"].Width = 150;
            gv_maininfo.Columns["Display"].OptionsColumn.ReadOnly = true; // 사용자 수정 방지
            gv_maininfo.Columns["Display"].Caption = "Field"; // 보기 그룹 제목도 의미 있게
            gv_maininfo.Columns["Display"].VisibleIndex = 0;
        }

        #endregion // Init_ConnectorListGrid
    }
}
