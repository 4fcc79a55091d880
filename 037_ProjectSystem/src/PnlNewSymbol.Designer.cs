using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using ZenbeNex;
using System;
using System.Windows.Forms;

namespace ProjectSystem
{
    public partial class PnlNewSymbol : XtraUserControl
    {

        /// <summary>
        /// Builds the tile toolbar, symbol list tree and CAD preview docks; tiles carry string
        /// Tags.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DevExpress.XtraBars.Docking.CustomHeaderButtonImageOptions headerButtonImageOptions6 = new DevExpress.XtraBars.Docking.CustomHeaderButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlNewSymbol));
            TileItemElement tileItemElement66 = new TileItemElement();
            TileItemElement tileItemElement49 = new TileItemElement();
            DevExpress.Utils.SuperToolTip superToolTip39 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem39 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem39 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip40 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem40 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem40 = new DevExpress.Utils.ToolTipItem();
            TileItemElement tileItemElement52 = new TileItemElement();
            TileItemElement tileItemElement53 = new TileItemElement();
            TileItemElement tileItemElement54 = new TileItemElement();
            TileItemElement tileItemElement55 = new TileItemElement();
            DevExpress.Utils.SuperToolTip superToolTip35 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem35 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem35 = new DevExpress.Utils.ToolTipItem();
            TileItemElement tileItemElement59 = new TileItemElement();
            DevExpress.Utils.SuperToolTip superToolTip47 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem47 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem47 = new DevExpress.Utils.ToolTipItem();
            TileItemElement tileItemElement60 = new TileItemElement();
            DevExpress.Utils.SuperToolTip superToolTip50 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem50 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem50 = new DevExpress.Utils.ToolTipItem();
            TileItemElement tileItemElement61 = new TileItemElement();
            DevExpress.Utils.SuperToolTip superToolTip51 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem51 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem51 = new DevExpress.Utils.ToolTipItem();
            TileItemElement tileItemElement62 = new TileItemElement();
            DevExpress.Utils.SuperToolTip superToolTip52 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem52 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem52 = new DevExpress.Utils.ToolTipItem();
            TileItemElement tileItemElement63 = new TileItemElement();
            DevExpress.Utils.SuperToolTip superToolTip53 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem53 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem53 = new DevExpress.Utils.ToolTipItem();
            TileItemElement tileItemElement64 = new TileItemElement();
            DevExpress.Utils.SuperToolTip superToolTip54 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem54 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem54 = new DevExpress.Utils.ToolTipItem();
            TileItemElement tileItemElement65 = new TileItemElement();
            DevExpress.Utils.SuperToolTip superToolTip55 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem55 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem55 = new DevExpress.Utils.ToolTipItem();
            TileItemElement tileItemElement47 = new TileItemElement();
            DevExpress.Utils.SuperToolTip superToolTip42 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem42 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem42 = new DevExpress.Utils.ToolTipItem();
            TileItemElement tileItemElement56 = new TileItemElement();
            TileItemElement tileItemElement57 = new TileItemElement();
            DevExpress.Utils.SuperToolTip superToolTip43 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem43 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem43 = new DevExpress.Utils.ToolTipItem();
            TileItemElement tileItemElement58 = new TileItemElement();
            DevExpress.Utils.SuperToolTip superToolTip44 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem44 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem44 = new DevExpress.Utils.ToolTipItem();
            TileItemElement tileItemElement68 = new TileItemElement();
            DevExpress.Utils.SuperToolTip superToolTip46 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem46 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem46 = new DevExpress.Utils.ToolTipItem();
            TileItemElement tileItemElement69 = new TileItemElement();
            TileItemElement tileItemElement76 = new TileItemElement();
            DevExpress.Utils.SuperToolTip superToolTip48 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem48 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem48 = new DevExpress.Utils.ToolTipItem();
            TileItemElement tileItemElement77 = new TileItemElement();
            TileItemElement tileItemElement78 = new TileItemElement();
            TileItemElement tileItemElement79 = new TileItemElement();
            TileItemElement tileItemElement80 = new TileItemElement();
            DevExpress.Utils.SuperToolTip superToolTip49 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem49 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem49 = new DevExpress.Utils.ToolTipItem();
            TileItemElement tileItemElement81 = new TileItemElement();
            DevExpress.Utils.SuperToolTip superToolTip56 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem56 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem56 = new DevExpress.Utils.ToolTipItem();
            TileItemElement tileItemElement82 = new TileItemElement();
            TileItemElement tileItemElement83 = new TileItemElement();
            TileItemElement tileItemElement85 = new TileItemElement();
            DevExpress.Utils.SuperToolTip superToolTip57 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem57 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem57 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip58 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem58 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem58 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip59 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem59 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem59 = new DevExpress.Utils.ToolTipItem();
            TileItemElement tileItemElement100 = new TileItemElement();
            TileItemElement tileItemElement101 = new TileItemElement();
            TileItemElement tileItemElement71 = new TileItemElement();
            DevExpress.Utils.SuperToolTip superToolTip64 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem64 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem64 = new DevExpress.Utils.ToolTipItem();
            TileItemElement tileItemElement72 = new TileItemElement();
            DevExpress.Utils.SuperToolTip superToolTip65 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem65 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem65 = new DevExpress.Utils.ToolTipItem();
            TileItemElement tileItemElement73 = new TileItemElement();
            DevExpress.Utils.SuperToolTip superToolTip66 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem66 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem66 = new DevExpress.Utils.ToolTipItem();
            TileItemElement tileItemElement74 = new TileItemElement();
            TileItemElement tileItemElement70 = new TileItemElement();
            DevExpress.Utils.SuperToolTip superToolTip60 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem60 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip67 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem67 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem67 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip68 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem68 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem68 = new DevExpress.Utils.ToolTipItem();
            TileItemElement tileItemElement86 = new TileItemElement();
            TileItemElement tileItemElement87 = new TileItemElement();
            TileItemElement tileItemElement96 = new TileItemElement();
            dockManager1 = new DevExpress.XtraBars.Docking.DockManager(components);
            docpanel_property = new DevExpress.XtraBars.Docking.DockPanel();
            dock_pnl_property = new DevExpress.XtraBars.Docking.DockPanel();
            dockPanel4_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            dockPanel1 = new DevExpress.XtraBars.Docking.DockPanel();
            dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            tileControl1 = new DevExpress.XtraEditors.TileControl();
            tileGroup1 = new DevExpress.XtraEditors.TileGroup();
            tile_btn_pin_add = new DevExpress.XtraEditors.TileItem();
            tile_btn_num_check = new DevExpress.XtraEditors.TileItem();
            tile_btn_pin_num = new DevExpress.XtraEditors.TileItem();
            tile_btn_region_view = new DevExpress.XtraEditors.TileItem();
            tile_btn_temp = new DevExpress.XtraEditors.TileItem();
            tile_btn_leader_line = new DevExpress.XtraEditors.TileItem();
            tile_btn_dimen_line = new DevExpress.XtraEditors.TileItem();
            tile_btn_origin_position = new DevExpress.XtraEditors.TileItem();
            tile_btn_text = new DevExpress.XtraEditors.TileItem();
            tile_btn_find = new DevExpress.XtraEditors.TileItem();
            tileGroup4 = new DevExpress.XtraEditors.TileGroup();
            tile_btn_table = new DevExpress.XtraEditors.TileItem();
            tile_btn_image = new DevExpress.XtraEditors.TileItem();
            tile_btn_move = new DevExpress.XtraEditors.TileItem();
            tile_btn_scale = new DevExpress.XtraEditors.TileItem();
            tile_btn_rotate = new DevExpress.XtraEditors.TileItem();
            tile_btn_mirror = new DevExpress.XtraEditors.TileItem();
            tile_btn_group = new DevExpress.XtraEditors.TileItem();
            tile_btn_ungroup = new DevExpress.XtraEditors.TileItem();
            tileGroup3 = new DevExpress.XtraEditors.TileGroup();
            tile_btn_line = new DevExpress.XtraEditors.TileItem();
            tile_btn_polyline = new DevExpress.XtraEditors.TileItem();
            tile_btn_arc = new DevExpress.XtraEditors.TileItem();
            tile_btn_3point_arc = new DevExpress.XtraEditors.TileItem();
            tile_btn_circle = new DevExpress.XtraEditors.TileItem();
            tile_btn_ellipse = new DevExpress.XtraEditors.TileItem();
            tile_btn_rect = new DevExpress.XtraEditors.TileItem();
            tile_btn_polygon = new DevExpress.XtraEditors.TileItem();
            tile_btn_curve = new DevExpress.XtraEditors.TileItem();
            tile_btn_property = new DevExpress.XtraEditors.TileItem();
            tileGroup2 = new DevExpress.XtraEditors.TileGroup();
            tile_btn_text_drawing = new DevExpress.XtraEditors.TileItem();
            tile_btn_print = new DevExpress.XtraEditors.TileItem();
            tile_btn_dwg_import = new DevExpress.XtraEditors.TileItem();
            tile_btn_importSymbol = new DevExpress.XtraEditors.TileItem();
            tile_btn_exportSymbol = new DevExpress.XtraEditors.TileItem();
            dockPanel2 = new DevExpress.XtraBars.Docking.DockPanel();
            dockPanel2_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            SymbolMainTree = new DevxSymbolMainTree();
            CadControl = new CadControl();
            dockPanel3_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            documentManager1 = new DevExpress.XtraBars.Docking2010.DocumentManager(components);
            tabbedView1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(components);
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            dockPanel3 = new DevExpress.XtraBars.Docking.DockPanel();
            test = new DevExpress.XtraBars.Docking.DockPanel();
            tileItem3 = new DevExpress.XtraEditors.TileItem();
            ImgList = new DevExpress.Utils.ImageCollection(components);
            tileItem2 = new DevExpress.XtraEditors.TileItem();
            tileItem1 = new DevExpress.XtraEditors.TileItem();
            tile = new DevExpress.XtraEditors.TileItem();
            tile_exportDxf = new DevExpress.XtraEditors.TileItem();

            ((System.ComponentModel.ISupportInitialize)(dockManager1)).BeginInit();
            dock_pnl_property.SuspendLayout();
            dockPanel1.SuspendLayout();
            dockPanel1_Container.SuspendLayout();
            dockPanel2.SuspendLayout();
            dockPanel2_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainerControl1)).BeginInit();
            splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(SymbolMainTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(documentManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tabbedView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).BeginInit();
            dockPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ImgList)).BeginInit();
            SuspendLayout();
            // 
            // dockManager1
            // 
            dockManager1.Form = this;
            dockManager1.HiddenPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] { docpanel_property, dock_pnl_property });
            dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] { dockPanel1, dockPanel2 });
            dockManager1.TopZIndexControls.AddRange(new string[] { "DevExpress.XtraBars.BarDockControl", "DevExpress.XtraBars.StandaloneBarDockControl", "System.Windows.Forms.StatusBar", "System.Windows.Forms.MenuStrip", "System.Windows.Forms.StatusStrip", "DevExpress.XtraBars.Ribbon.RibbonStatusBar", "DevExpress.XtraBars.Ribbon.RibbonControl", "DevExpress.XtraBars.Navigation.OfficeNavigationBar", "DevExpress.XtraBars.Navigation.TileNavPane" });
            this.dockManager1.StartDocking += new DevExpress.XtraBars.Docking.DockPanelCancelEventHandler(this.dockManager1_StartDocking_1);
            this.dockManager1.StartSizing += new DevExpress.XtraBars.Docking.StartSizingEventHandler(this.dockManager1_StartSizing_1);

            docpanel_property.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            docpanel_property.ID = new Guid("a412bc44-280b-4a6f-905c-6f1f1c2fea51");
            docpanel_property.Location = new System.Drawing.Point(851, 122);
            docpanel_property.Name = "docpanel_property";
            docpanel_property.OriginalSize = new System.Drawing.Size(315, 200);
            docpanel_property.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            docpanel_property.SavedIndex = 2;
            docpanel_property.Size = new System.Drawing.Size(315, 497);
            docpanel_property.Text = " ";
            docpanel_property.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // 
            // dock_pnl_property
            // 
            dock_pnl_property.Controls.Add(dockPanel4_Container);
            dock_pnl_property.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            dock_pnl_property.ID = new Guid("7f606424-c93f-47d5-a94d-998d68f2e913");
            dock_pnl_property.Location = new System.Drawing.Point(864, 122);
            dock_pnl_property.Name = "dock_pnl_property";
            dock_pnl_property.OriginalSize = new System.Drawing.Size(302, 200);
            dock_pnl_property.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            dock_pnl_property.SavedIndex = 2;
            dock_pnl_property.Size = new System.Drawing.Size(302, 497);
            dock_pnl_property.Text = "Property";
            dock_pnl_property.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            dock_pnl_property.ClosingPanel += new DevExpress.XtraBars.Docking.DockPanelCancelEventHandler(dock_pnl_property_ClosingPanel);
            dock_pnl_property.Click += new System.EventHandler(dock_pnl_property_Click);
            // 
            // dockPanel4_Container
            // 
            dockPanel4_Container.Location = new System.Drawing.Point(5, 23);
            dockPanel4_Container.Name = "dockPanel4_Container";
            dockPanel4_Container.Size = new System.Drawing.Size(293, 470);
            dockPanel4_Container.TabIndex = 0;
            // 
            // dockPanel1
            // 
            dockPanel1.Controls.Add(dockPanel1_Container);
            dockPanel1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Top;
            dockPanel1.FloatVertical = true;
            dockPanel1.ID = new Guid("4d9320a8-e7d9-4d65-9045-44956ef1bf1a");
            dockPanel1.Location = new System.Drawing.Point(2, 2);
            dockPanel1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            dockPanel1.Name = "dockPanel1";
            dockPanel1.Options.ShowAutoHideButton = false;
            dockPanel1.Options.ShowCloseButton = false;
            dockPanel1.Options.ShowMaximizeButton = false;
            dockPanel1.OriginalSize = new System.Drawing.Size(184, 120);
            dockPanel1.Size = new System.Drawing.Size(1164, 120);
            dockPanel1.Text = "Symbol Buttons";
            // 
            // dockPanel1_Container
            // 
            dockPanel1_Container.Controls.Add(tileControl1);
            dockPanel1_Container.Location = new System.Drawing.Point(4, 23);
            dockPanel1_Container.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            dockPanel1_Container.Name = "dockPanel1_Container";
            dockPanel1_Container.Size = new System.Drawing.Size(1156, 92);
            dockPanel1_Container.TabIndex = 0;
            // 
            // tileControl1
            // 
            this.tileControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            tileControl1.Groups.Add(tileGroup1);
            tileControl1.Groups.Add(tileGroup4);
            tileControl1.Groups.Add(tileGroup3);
            tileControl1.Groups.Add(tileGroup2);
            tileControl1.HorizontalContentAlignment = DevExpress.Utils.HorzAlignment.Near;
            tileControl1.IndentBetweenGroups = 20;
            tileControl1.IndentBetweenItems = 3;
            tileControl1.ItemSize = 48;
            tileControl1.Location = new System.Drawing.Point(0, 0);
            tileControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            tileControl1.MaxId = 48;
            tileControl1.Name = "tileControl1";
            tileControl1.Padding = new System.Windows.Forms.Padding(16, 14, 16, 14);
            tileControl1.RowCount = 1;
            tileControl1.Size = new System.Drawing.Size(1156, 92);
            tileControl1.TabIndex = 3;
            tileControl1.Text = "tileControl1";
            tileControl1.VerticalContentAlignment = DevExpress.Utils.VertAlignment.Center;
            // 
            // tileGroup1
            // 
            tileGroup1.Items.Add(tile_btn_pin_add);
            tileGroup1.Items.Add(tile_btn_num_check);
            tileGroup1.Items.Add(tile_btn_pin_num);
            tileGroup1.Items.Add(tile_btn_region_view);
            tileGroup1.Items.Add(tile_btn_temp);
            tileGroup1.Items.Add(tile_btn_leader_line);
            tileGroup1.Items.Add(tile_btn_dimen_line);
            tileGroup1.Items.Add(tile_btn_origin_position);
            tileGroup1.Items.Add(tile_btn_text);
            tileGroup1.Items.Add(tile_btn_find);
            tileGroup1.Name = "tileGroup1";
            // 
            // tile_btn_pin_add
            // 
            this.tile_btn_pin_add.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            tile_btn_pin_add.AppearanceItem.Normal.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.tile_btn_pin_add.AppearanceItem.Normal.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.tile_btn_pin_add.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_pin_add.AppearanceItem.Normal.Options.UseFont = true;
            this.tile_btn_pin_add.AppearanceItem.Normal.Options.UseTextOptions = true;
            this.tile_btn_pin_add.AppearanceItem.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tile_btn_pin_add.AppearanceItem.Normal.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            tileItemElement66.Appearance.Normal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tileItemElement66.Appearance.Normal.Options.UseFont = true;
            tileItemElement66.ImageOptions.Image = global::ProjectSystem.Properties.Resources.pin;
            tileItemElement66.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement66.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement66.ImageOptions.ImageSize = new System.Drawing.Size(25, 25);
            tileItemElement66.Text = "Pin";
            tileItemElement66.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tile_btn_pin_add.Elements.Add(tileItemElement66);
            this.tile_btn_pin_add.Id = 8;
            this.tile_btn_pin_add.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_pin_add.Name = "tile_btn_pin_add";
            this.tile_btn_pin_add.Padding = new System.Windows.Forms.Padding(3);
            toolTipTitleItem39.Text = "핀 추가";
            toolTipItem39.LeftIndent = 6;
            toolTipItem39.Text = "형상에 임의의 핀을 추가합니다.\r\n디바이스 형상 설계에서 사용합니다.";
            superToolTip39.Items.Add(toolTipTitleItem39);
            superToolTip39.Items.Add(toolTipItem39);
            this.tile_btn_pin_add.SuperTip = superToolTip39;
            this.tile_btn_pin_add.Tag = "pin_add";
            // 
            // tile_btn_num_check
            // 
            this.tile_btn_num_check.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_num_check.AppearanceItem.Normal.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.tile_btn_num_check.AppearanceItem.Normal.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.tile_btn_num_check.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_num_check.AppearanceItem.Normal.Options.UseFont = true;
            this.tile_btn_num_check.AppearanceItem.Normal.Options.UseTextOptions = true;
            this.tile_btn_num_check.AppearanceItem.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tile_btn_num_check.AppearanceItem.Normal.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            tileItemElement49.ImageOptions.Image = global::ProjectSystem.Properties.Resources.list;
            tileItemElement49.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement49.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement49.ImageOptions.ImageSize = new System.Drawing.Size(25, 25);
            tileItemElement49.Text = "Cavity";
            tileItemElement49.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tile_btn_num_check.Elements.Add(tileItemElement49);
            this.tile_btn_num_check.Id = 11;
            this.tile_btn_num_check.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_num_check.Name = "tile_btn_num_check";
            this.tile_btn_num_check.Padding = new System.Windows.Forms.Padding(2);
            toolTipTitleItem40.Text = "캐비티 추가";
            toolTipItem40.LeftIndent = 6;
            toolTipItem40.Text = "형상에 임의의 캐비티를 추가합니다.\r\n커넥터 형상 설계에서 사용합니다.";
            superToolTip40.Items.Add(toolTipTitleItem40);
            superToolTip40.Items.Add(toolTipItem40);
            this.tile_btn_num_check.SuperTip = superToolTip40;
            this.tile_btn_num_check.Tag = "num_check";
            // 
            // tile_btn_pin_num
            // 
            this.tile_btn_pin_num.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_pin_num.AppearanceItem.Normal.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.tile_btn_pin_num.AppearanceItem.Normal.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tile_btn_pin_num.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_pin_num.AppearanceItem.Normal.Options.UseFont = true;
            this.tile_btn_pin_num.AppearanceItem.Normal.Options.UseTextOptions = true;
            this.tile_btn_pin_num.AppearanceItem.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tile_btn_pin_num.AppearanceItem.Normal.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            tileItemElement52.ImageOptions.Image = global::ProjectSystem.Properties.Resources.key_numbers;
            tileItemElement52.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement52.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement52.ImageOptions.ImageSize = new System.Drawing.Size(25, 25);
            tileItemElement52.Text = "Pin #";
            tileItemElement52.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tile_btn_pin_num.Elements.Add(tileItemElement52);
            this.tile_btn_pin_num.Id = 9;
            this.tile_btn_pin_num.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_pin_num.Name = "tile_btn_pin_num";
            this.tile_btn_pin_num.Padding = new System.Windows.Forms.Padding(3);
            this.tile_btn_pin_num.Tag = "pin_num";
            this.tile_btn_pin_num.Visible = false;
            // 
            // tile_btn_region_view
            // 
            this.tile_btn_region_view.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_region_view.AppearanceItem.Normal.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.tile_btn_region_view.AppearanceItem.Normal.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tile_btn_region_view.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_region_view.AppearanceItem.Normal.Options.UseFont = true;
            this.tile_btn_region_view.AppearanceItem.Normal.Options.UseTextOptions = true;
            this.tile_btn_region_view.AppearanceItem.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tile_btn_region_view.AppearanceItem.Normal.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            tileItemElement53.ImageOptions.Image = global::ProjectSystem.Properties.Resources.measurement;
            tileItemElement53.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement53.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement53.ImageOptions.ImageSize = new System.Drawing.Size(30, 30);
            tileItemElement53.Text = "Area";
            tileItemElement53.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tile_btn_region_view.Elements.Add(tileItemElement53);
            this.tile_btn_region_view.Id = 10;
            this.tile_btn_region_view.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_region_view.Name = "tile_btn_region_view";
            this.tile_btn_region_view.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.tile_btn_region_view.Tag = "region_view";
            this.tile_btn_region_view.Visible = false;
            // 
            // tile_btn_temp
            // 
            this.tile_btn_temp.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_temp.AppearanceItem.Normal.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.tile_btn_temp.AppearanceItem.Normal.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tile_btn_temp.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_temp.AppearanceItem.Normal.Options.UseFont = true;
            this.tile_btn_temp.AppearanceItem.Normal.Options.UseTextOptions = true;
            this.tile_btn_temp.AppearanceItem.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tile_btn_temp.AppearanceItem.Normal.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            tileItemElement54.ImageOptions.Image = global::ProjectSystem.Properties.Resources.templates;
            tileItemElement54.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement54.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement54.ImageOptions.ImageSize = new System.Drawing.Size(25, 25);
            tileItemElement54.Text = "Template";
            tileItemElement54.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tile_btn_temp.Elements.Add(tileItemElement54);
            this.tile_btn_temp.Id = 12;
            this.tile_btn_temp.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_temp.Name = "tile_btn_temp";
            this.tile_btn_temp.Padding = new System.Windows.Forms.Padding(3);
            this.tile_btn_temp.Tag = "temp";
            this.tile_btn_temp.Visible = false;
            // 
            // tile_btn_leader_line
            // 
            this.tile_btn_leader_line.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_leader_line.AppearanceItem.Normal.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.tile_btn_leader_line.AppearanceItem.Normal.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.tile_btn_leader_line.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_leader_line.AppearanceItem.Normal.Options.UseFont = true;
            this.tile_btn_leader_line.AppearanceItem.Normal.Options.UseTextOptions = true;
            this.tile_btn_leader_line.AppearanceItem.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tile_btn_leader_line.AppearanceItem.Normal.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            tileItemElement55.ImageOptions.Image = global::ProjectSystem.Properties.Resources.line_segment;
            tileItemElement55.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement55.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement55.ImageOptions.ImageSize = new System.Drawing.Size(25, 25);
            tileItemElement55.Text = "Leader";
            tileItemElement55.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tile_btn_leader_line.Elements.Add(tileItemElement55);
            this.tile_btn_leader_line.Id = 13;
            this.tile_btn_leader_line.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_leader_line.Name = "tile_btn_leader_line";
            this.tile_btn_leader_line.Padding = new System.Windows.Forms.Padding(2);
            toolTipTitleItem35.Text = "지시선 생성";
            toolTipItem35.LeftIndent = 6;
            toolTipItem35.Text = "지시선을 생성 후, 텍스트를 입력합니다.";
            superToolTip35.Items.Add(toolTipTitleItem35);
            superToolTip35.Items.Add(toolTipItem35);
            this.tile_btn_leader_line.SuperTip = superToolTip35;
            this.tile_btn_leader_line.Tag = "leader_line";
            // 
            // tile_btn_dimen_line
            // 
            this.tile_btn_dimen_line.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_dimen_line.AppearanceItem.Normal.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.tile_btn_dimen_line.AppearanceItem.Normal.Font = new System.Drawing.Font("Segoe UI", 7.5F);
            this.tile_btn_dimen_line.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_dimen_line.AppearanceItem.Normal.Options.UseFont = true;
            this.tile_btn_dimen_line.AppearanceItem.Normal.Options.UseTextOptions = true;
            this.tile_btn_dimen_line.AppearanceItem.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tile_btn_dimen_line.AppearanceItem.Normal.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            tileItemElement59.ImageOptions.Image = global::ProjectSystem.Properties.Resources.measure;
            tileItemElement59.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement59.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement59.ImageOptions.ImageSize = new System.Drawing.Size(25, 25);
            tileItemElement59.Text = "Measure";
            tileItemElement59.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tile_btn_dimen_line.Elements.Add(tileItemElement59);
            this.tile_btn_dimen_line.Id = 14;
            this.tile_btn_dimen_line.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_dimen_line.Name = "tile_btn_dimen_line";
            this.tile_btn_dimen_line.Padding = new System.Windows.Forms.Padding(2);
            toolTipTitleItem47.Text = "치수선 생성";
            toolTipItem47.LeftIndent = 6;
            toolTipItem47.Text = "두 포인트로 치수선을 생성합니다.";
            superToolTip47.Items.Add(toolTipTitleItem47);
            superToolTip47.Items.Add(toolTipItem47);
            this.tile_btn_dimen_line.SuperTip = superToolTip47;
            this.tile_btn_dimen_line.Tag = "dimen_line";
            // 
            // tile_btn_origin_position
            // 
            this.tile_btn_origin_position.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_origin_position.AppearanceItem.Normal.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.tile_btn_origin_position.AppearanceItem.Normal.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tile_btn_origin_position.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_origin_position.AppearanceItem.Normal.Options.UseFont = true;
            this.tile_btn_origin_position.AppearanceItem.Normal.Options.UseTextOptions = true;
            this.tile_btn_origin_position.AppearanceItem.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tile_btn_origin_position.AppearanceItem.Normal.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            tileItemElement60.ImageOptions.Image = global::ProjectSystem.Properties.Resources.text_tool;
            tileItemElement60.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement60.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement60.ImageOptions.ImageSize = new System.Drawing.Size(25, 25);
            tileItemElement60.Text = "Align";
            tileItemElement60.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tile_btn_origin_position.Elements.Add(tileItemElement60);
            this.tile_btn_origin_position.Id = 19;
            this.tile_btn_origin_position.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_origin_position.Name = "tile_btn_origin_position";
            this.tile_btn_origin_position.Padding = new System.Windows.Forms.Padding(3);
            this.tile_btn_origin_position.Tag = "origin_position";
            this.tile_btn_origin_position.Visible = false;
            // 
            // tile_btn_text
            // 
            this.tile_btn_text.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_text.AppearanceItem.Normal.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.tile_btn_text.AppearanceItem.Normal.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.tile_btn_text.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_text.AppearanceItem.Normal.Options.UseFont = true;
            this.tile_btn_text.AppearanceItem.Normal.Options.UseTextOptions = true;
            this.tile_btn_text.AppearanceItem.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tile_btn_text.AppearanceItem.Normal.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            tileItemElement61.ImageOptions.Image = global::ProjectSystem.Properties.Resources.font;
            tileItemElement61.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement61.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement61.ImageOptions.ImageSize = new System.Drawing.Size(30, 30);
            tileItemElement61.Text = "Text";
            tileItemElement61.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tile_btn_text.Elements.Add(tileItemElement61);
            this.tile_btn_text.Id = 15;
            this.tile_btn_text.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_text.Name = "tile_btn_text";
            this.tile_btn_text.Padding = new System.Windows.Forms.Padding(3, 1, 3, 3);
            toolTipTitleItem48.Text = "텍스트 생성";
            toolTipItem48.LeftIndent = 6;
            toolTipItem48.Text = "텍스트 입력 후, 원하는 위치를 지정하세요.\r\n이 단계에서 크기, 색상, 폰트를 미리 선택할 수 있습니다.";
            superToolTip48.Items.Add(toolTipTitleItem48);
            superToolTip48.Items.Add(toolTipItem48);
            this.tile_btn_text.SuperTip = superToolTip48;
            this.tile_btn_text.Tag = "text";
            // 
            // tile_btn_find
            // 
            this.tile_btn_find.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_find.AppearanceItem.Normal.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.tile_btn_find.AppearanceItem.Normal.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.tile_btn_find.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_find.AppearanceItem.Normal.Options.UseFont = true;
            this.tile_btn_find.AppearanceItem.Normal.Options.UseTextOptions = true;
            this.tile_btn_find.AppearanceItem.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tile_btn_find.AppearanceItem.Normal.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            tileItemElement47.ImageOptions.Image = global::ProjectSystem.Properties.Resources.search;
            tileItemElement47.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement47.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement47.ImageOptions.ImageSize = new System.Drawing.Size(25, 25);
            tileItemElement47.Text = "Find";
            tileItemElement47.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tile_btn_find.Elements.Add(tileItemElement47);
            this.tile_btn_find.Id = 23;
            this.tile_btn_find.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_find.Name = "tile_btn_find";
            this.tile_btn_find.Padding = new System.Windows.Forms.Padding(3);
            toolTipTitleItem42.Text = "찾기";
            toolTipItem42.LeftIndent = 6;
            toolTipItem42.Text = "텍스트를 입력하여 요소를 검색합니다.";
            superToolTip42.Items.Add(toolTipTitleItem42);
            superToolTip42.Items.Add(toolTipItem42);
            this.tile_btn_find.SuperTip = superToolTip42;
            this.tile_btn_find.Tag = "find";
            // 
            // tileGroup4
            // 
            tileGroup4.Items.Add(tile_btn_table);
            tileGroup4.Items.Add(tile_btn_image);
            tileGroup4.Items.Add(tile_btn_move);
            tileGroup4.Items.Add(tile_btn_scale);
            tileGroup4.Items.Add(tile_btn_rotate);
            tileGroup4.Items.Add(tile_btn_mirror);
            tileGroup4.Items.Add(tile_btn_group);
            tileGroup4.Items.Add(tile_btn_ungroup);
            tileGroup4.Name = "tileGroup4";
            // 
            // tile_btn_table
            // 
            this.tile_btn_table.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_table.AppearanceItem.Normal.BackColor = System.Drawing.Color.CornflowerBlue;
            this.tile_btn_table.AppearanceItem.Normal.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tile_btn_table.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_table.AppearanceItem.Normal.Options.UseFont = true;
            this.tile_btn_table.AppearanceItem.Normal.Options.UseTextOptions = true;
            this.tile_btn_table.AppearanceItem.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tile_btn_table.AppearanceItem.Normal.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            tileItemElement56.ImageOptions.Image = global::ProjectSystem.Properties.Resources.cells;
            tileItemElement56.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement56.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement56.ImageOptions.ImageSize = new System.Drawing.Size(25, 25);
            tileItemElement56.Text = "table";
            tileItemElement56.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tile_btn_table.Elements.Add(tileItemElement56);
            this.tile_btn_table.Id = 17;
            this.tile_btn_table.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_table.Name = "tile_btn_table";
            this.tile_btn_table.Padding = new System.Windows.Forms.Padding(3);
            this.tile_btn_table.Tag = "table";
            this.tile_btn_table.Visible = false;
            // 
            // tile_btn_image
            // 
            this.tile_btn_image.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_image.AppearanceItem.Normal.BackColor = System.Drawing.Color.CornflowerBlue;
            this.tile_btn_image.AppearanceItem.Normal.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.tile_btn_image.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_image.AppearanceItem.Normal.Options.UseFont = true;
            this.tile_btn_image.AppearanceItem.Normal.Options.UseTextOptions = true;
            this.tile_btn_image.AppearanceItem.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tile_btn_image.AppearanceItem.Normal.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            tileItemElement57.ImageOptions.Image = global::ProjectSystem.Properties.Resources.image;
            tileItemElement57.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement57.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement57.ImageOptions.ImageSize = new System.Drawing.Size(25, 25);
            tileItemElement57.Text = "Image";
            tileItemElement57.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tile_btn_image.Elements.Add(tileItemElement57);
            this.tile_btn_image.Id = 18;
            this.tile_btn_image.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_image.Name = "tile_btn_image";
            this.tile_btn_image.Padding = new System.Windows.Forms.Padding(3);
            toolTipTitleItem43.Text = "이미지 추가";
            toolTipItem43.LeftIndent = 6;
            toolTipItem43.Text = "도면에 이미지를 삽입합니다.\r\n\r\n첫번째 마우스 클릭으로 이미지의 위치를\r\n두번째 마우스 클릭으로 이미지의 크기를 지정합니다.\r\n지원되는 포맷은 jpg, bmp, png 입니다.";
            superToolTip43.Items.Add(toolTipTitleItem43);
            superToolTip43.Items.Add(toolTipItem43);
            this.tile_btn_image.SuperTip = superToolTip43;
            this.tile_btn_image.Tag = "image";
            // 
            // tile_btn_move
            // 
            this.tile_btn_move.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_move.AppearanceItem.Normal.BackColor = System.Drawing.Color.CornflowerBlue;
            this.tile_btn_move.AppearanceItem.Normal.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.tile_btn_move.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_move.AppearanceItem.Normal.Options.UseFont = true;
            this.tile_btn_move.AppearanceItem.Normal.Options.UseTextOptions = true;
            this.tile_btn_move.AppearanceItem.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tile_btn_move.AppearanceItem.Normal.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            tileItemElement58.ImageOptions.Image = global::ProjectSystem.Properties.Resources.move;
            tileItemElement58.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement58.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement58.ImageOptions.ImageSize = new System.Drawing.Size(25, 25);
            tileItemElement58.Text = "Move";
            tileItemElement58.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tile_btn_move.Elements.Add(tileItemElement58);
            this.tile_btn_move.Id = 20;
            this.tile_btn_move.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_move.Name = "tile_btn_move";
            this.tile_btn_move.Padding = new System.Windows.Forms.Padding(3);
            toolTipTitleItem44.Text = "형상 이동";
            toolTipItem44.LeftIndent = 6;
            toolTipItem44.Text = "선택된 형상을 지정한 위치로 이동합니다.";
            superToolTip44.Items.Add(toolTipTitleItem44);
            superToolTip44.Items.Add(toolTipItem44);
            this.tile_btn_move.SuperTip = superToolTip44;
            this.tile_btn_move.Tag = "move";
            // 
            // tile_btn_scale
            // 
            this.tile_btn_scale.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_scale.AppearanceItem.Normal.BackColor = System.Drawing.Color.CornflowerBlue;
            this.tile_btn_scale.AppearanceItem.Normal.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.tile_btn_scale.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_scale.AppearanceItem.Normal.Options.UseFont = true;
            this.tile_btn_scale.AppearanceItem.Normal.Options.UseTextOptions = true;
            this.tile_btn_scale.AppearanceItem.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tile_btn_scale.AppearanceItem.Normal.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            tileItemElement68.ImageOptions.Image = global::ProjectSystem.Properties.Resources.scale;
            tileItemElement68.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement68.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement68.ImageOptions.ImageSize = new System.Drawing.Size(25, 25);
            tileItemElement68.Text = "Scale";
            tileItemElement68.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tile_btn_scale.Elements.Add(tileItemElement68);
            this.tile_btn_scale.Id = 21;
            this.tile_btn_scale.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_scale.Name = "tile_btn_scale";
            this.tile_btn_scale.Padding = new System.Windows.Forms.Padding(3);
            toolTipTitleItem46.Text = "형상 축척";
            toolTipItem46.LeftIndent = 6;
            toolTipItem46.Text = "선택된 형상을 축소/확대합니다.\r\n\r\n기준점을 클릭하여 선택한다음 마우스로 이동하여 축척량을 지정하거나 텍스트박스에 축척량을 직접 기입하여 그 양을 정합니다.";
            superToolTip46.Items.Add(toolTipTitleItem46);
            superToolTip46.Items.Add(toolTipItem46);
            this.tile_btn_scale.SuperTip = superToolTip46;
            this.tile_btn_scale.Tag = "scale";
            // 
            // tile_btn_rotate
            // 
            this.tile_btn_rotate.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_rotate.AppearanceItem.Normal.BackColor = System.Drawing.Color.CornflowerBlue;
            this.tile_btn_rotate.AppearanceItem.Normal.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.tile_btn_rotate.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_rotate.AppearanceItem.Normal.Options.UseFont = true;
            this.tile_btn_rotate.AppearanceItem.Normal.Options.UseTextOptions = true;
            this.tile_btn_rotate.AppearanceItem.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tile_btn_rotate.AppearanceItem.Normal.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            tileItemElement69.ImageOptions.Image = global::ProjectSystem.Properties.Resources.rotating_arrow_to_the_right;
            tileItemElement69.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement69.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement69.ImageOptions.ImageSize = new System.Drawing.Size(25, 25);
            tileItemElement69.Text = "Rotate";
            tileItemElement69.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tile_btn_rotate.Elements.Add(tileItemElement69);
            this.tile_btn_rotate.Id = 22;
            this.tile_btn_rotate.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_rotate.Name = "tile_btn_rotate";
            this.tile_btn_rotate.Padding = new System.Windows.Forms.Padding(3);
            toolTipTitleItem49.Text = "형상 회전";
            toolTipItem49.LeftIndent = 6;
            toolTipItem49.Text = "선택된 형상을 90도 단위로 회전합니다.";
            superToolTip49.Items.Add(toolTipTitleItem49);
            superToolTip49.Items.Add(toolTipItem49);
            this.tile_btn_rotate.SuperTip = superToolTip49;
            this.tile_btn_rotate.Tag = "rotate";
            // 
            // tile_btn_mirror
            // 
            this.tile_btn_mirror.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_mirror.AppearanceItem.Normal.BackColor = System.Drawing.Color.CornflowerBlue;
            this.tile_btn_mirror.AppearanceItem.Normal.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tile_btn_mirror.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_mirror.AppearanceItem.Normal.Options.UseFont = true;
            tileItemElement76.ImageOptions.Image = global::ProjectSystem.Properties.Resources.mirror;
            tileItemElement76.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement76.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement76.ImageOptions.ImageSize = new System.Drawing.Size(32, 32);
            tileItemElement76.Text = "Mirror";
            tileItemElement76.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tile_btn_mirror.Elements.Add(tileItemElement76);
            this.tile_btn_mirror.Id = 35;
            this.tile_btn_mirror.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_mirror.Name = "tile_btn_mirror";
            this.tile_btn_mirror.Padding = new System.Windows.Forms.Padding(2);
            toolTipTitleItem51.Text = "형상 반전";
            toolTipItem51.LeftIndent = 6;
            toolTipItem51.Text = "선택된 형상들을 수평/수직 축을 따라 반전합니다.";
            superToolTip51.Items.Add(toolTipTitleItem51);
            superToolTip51.Items.Add(toolTipItem51);
            this.tile_btn_mirror.SuperTip = superToolTip51;
            // 
            // tile_btn_group
            // 
            this.tile_btn_group.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_group.AppearanceItem.Normal.BackColor = System.Drawing.Color.CornflowerBlue;
            this.tile_btn_group.AppearanceItem.Normal.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tile_btn_group.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_group.AppearanceItem.Normal.Options.UseFont = true;
            tileItemElement77.ImageOptions.Image = global::ProjectSystem.Properties.Resources.group;
            tileItemElement77.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement77.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement77.ImageOptions.ImageSize = new System.Drawing.Size(32, 32);
            tileItemElement77.Text = "Group";
            tileItemElement77.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tile_btn_group.Elements.Add(tileItemElement77);
            this.tile_btn_group.Id = 36;
            this.tile_btn_group.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_group.Name = "tile_btn_group";
            this.tile_btn_group.Padding = new System.Windows.Forms.Padding(2);
            toolTipTitleItem53.Text = "형상 그룹";
            toolTipItem53.LeftIndent = 6;
            toolTipItem53.Text = "선택된 형상들을 묶거나 이미 묶여진 형상은\r\n다시 풀기 할 수 있습니다.";
            superToolTip53.Items.Add(toolTipTitleItem53);
            superToolTip53.Items.Add(toolTipItem53);
            this.tile_btn_group.SuperTip = superToolTip53;
            // 
            // tile_btn_ungroup
            // 
            this.tile_btn_ungroup.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_ungroup.AppearanceItem.Normal.BackColor = System.Drawing.Color.CornflowerBlue;
            this.tile_btn_ungroup.AppearanceItem.Normal.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tile_btn_ungroup.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_ungroup.AppearanceItem.Normal.Options.UseFont = true;
            tileItemElement78.ImageOptions.Image = global::ProjectSystem.Properties.Resources.ungroup;
            tileItemElement78.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement78.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement78.ImageOptions.ImageSize = new System.Drawing.Size(32, 32);
            tileItemElement78.Text = "Ungroup";
            tileItemElement78.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tile_btn_ungroup.Elements.Add(tileItemElement78);
            this.tile_btn_ungroup.Id = 37;
            this.tile_btn_ungroup.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_ungroup.Name = "tile_btn_ungroup";
            this.tile_btn_ungroup.Padding = new System.Windows.Forms.Padding(2);
            toolTipTitleItem54.Text = "형상 그룹";
            toolTipItem54.LeftIndent = 6;
            toolTipItem54.Text = "선택된 형상들을 묶거나 이미 묶여진 형상은\r\n다시 풀기 할 수 있습니다.";
            superToolTip54.Items.Add(toolTipTitleItem54);
            superToolTip54.Items.Add(toolTipItem54);
            this.tile_btn_ungroup.SuperTip = superToolTip54;
            // 
            // tileGroup3
            // 
            tileGroup3.Items.Add(tile_btn_line);
            tileGroup3.Items.Add(tile_btn_polyline);
            tileGroup3.Items.Add(tile_btn_arc);
            tileGroup3.Items.Add(tile_btn_3point_arc);
            tileGroup3.Items.Add(tile_btn_circle);
            tileGroup3.Items.Add(tile_btn_ellipse);
            tileGroup3.Items.Add(tile_btn_rect);
            tileGroup3.Items.Add(tile_btn_polygon);
            tileGroup3.Items.Add(tile_btn_curve);
            tileGroup3.Items.Add(tile_btn_property);
            tileGroup3.Name = "tileGroup3";
            // 
            // tile_btn_line
            // 
            this.tile_btn_line.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_line.AppearanceItem.Normal.BackColor = System.Drawing.Color.SteelBlue;
            this.tile_btn_line.AppearanceItem.Normal.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tile_btn_line.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_line.AppearanceItem.Normal.Options.UseFont = true;
            tileItemElement79.ImageOptions.Image = global::ProjectSystem.Properties.Resources.diagonal;
            tileItemElement79.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement79.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement79.ImageOptions.ImageSize = new System.Drawing.Size(26, 26);
            tileItemElement79.Text = "Line";
            tileItemElement79.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tile_btn_line.Elements.Add(tileItemElement79);
            this.tile_btn_line.Id = 16;
            this.tile_btn_line.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_line.Name = "tile_btn_line";
            this.tile_btn_line.Padding = new System.Windows.Forms.Padding(3);
            toolTipTitleItem55.Text = "선 생성";
            toolTipItem55.LeftIndent = 6;
            toolTipItem55.Text = "마우스로 두 끝점을 지정하여 선을 생성하거나,\r\n텍스트박스에 길이를 입력하여 선을 생성할 수 있습니다.";
            superToolTip55.Items.Add(toolTipTitleItem55);
            superToolTip55.Items.Add(toolTipItem55);
            this.tile_btn_line.SuperTip = superToolTip55;
            this.tile_btn_line.Tag = "line";
            // 
            // tile_btn_polyline
            // 
            this.tile_btn_polyline.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_polyline.AppearanceItem.Normal.BackColor = System.Drawing.Color.SteelBlue;
            this.tile_btn_polyline.AppearanceItem.Normal.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tile_btn_polyline.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_polyline.AppearanceItem.Normal.Options.UseFont = true;
            tileItemElement80.ImageOptions.Image = global::ProjectSystem.Properties.Resources.line_chart__1_;
            tileItemElement80.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement80.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement80.ImageOptions.ImageSize = new System.Drawing.Size(28, 28);
            tileItemElement80.Text = "Polyline";
            tileItemElement80.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tile_btn_polyline.Elements.Add(tileItemElement80);
            this.tile_btn_polyline.Id = 25;
            this.tile_btn_polyline.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_polyline.Name = "tile_btn_polyline";
            this.tile_btn_polyline.Padding = new System.Windows.Forms.Padding(3);
            toolTipTitleItem56.Text = "폴리선 생성";
            toolTipItem56.LeftIndent = 6;
            toolTipItem56.Text = "여러 번의 마우스 클릭으로 폴리선을 생성하거나,\r\n텍스트박스에 길이를 입력하여 폴리선을 생성할 수 있습니다.\r\n생성완료는 \'Enter\'키 입니다.";
            superToolTip56.Items.Add(toolTipTitleItem56);
            superToolTip56.Items.Add(toolTipItem56);
            this.tile_btn_polyline.SuperTip = superToolTip56;
            this.tile_btn_polyline.Tag = "polyline";
            // 
            // tile_btn_arc
            // 
            this.tile_btn_arc.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_arc.AppearanceItem.Normal.BackColor = System.Drawing.Color.SteelBlue;
            this.tile_btn_arc.AppearanceItem.Normal.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tile_btn_arc.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_arc.AppearanceItem.Normal.Options.UseFont = true;
            tileItemElement81.ImageOptions.Image = global::ProjectSystem.Properties.Resources.arc;
            tileItemElement81.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement81.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement81.ImageOptions.ImageSize = new System.Drawing.Size(28, 28);
            tileItemElement81.Text = "Arc";
            tileItemElement81.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tile_btn_arc.Elements.Add(tileItemElement81);
            this.tile_btn_arc.Id = 26;
            this.tile_btn_arc.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_arc.Name = "tile_btn_arc";
            this.tile_btn_arc.Padding = new System.Windows.Forms.Padding(3);
            toolTipTitleItem57.Text = "호 생성";
            toolTipItem57.LeftIndent = 6;
            toolTipItem57.Text = "첫번째 점으로 호의 중심점, 두번째 점으로 호의 반지름을\r\n세번째 점으로 호의 회전각을 지정하여 호을 완성합니다.";
            superToolTip57.Items.Add(toolTipTitleItem57);
            superToolTip57.Items.Add(toolTipItem57);
            this.tile_btn_arc.SuperTip = superToolTip57;
            this.tile_btn_arc.Tag = "arc";
            // 
            // tile_btn_3point_arc
            // 
            this.tile_btn_3point_arc.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_3point_arc.AppearanceItem.Normal.BackColor = System.Drawing.Color.SteelBlue;
            this.tile_btn_3point_arc.AppearanceItem.Normal.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tile_btn_3point_arc.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_3point_arc.AppearanceItem.Normal.Options.UseFont = true;
            tileItemElement82.ImageOptions.Image = global::ProjectSystem.Properties.Resources.arc__1_;
            tileItemElement82.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement82.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement82.ImageOptions.ImageSize = new System.Drawing.Size(26, 26);
            tileItemElement82.Text = "3 point Arc";
            tileItemElement82.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tile_btn_3point_arc.Elements.Add(tileItemElement82);
            this.tile_btn_3point_arc.Id = 27;
            this.tile_btn_3point_arc.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_3point_arc.Name = "tile_btn_3point_arc";
            this.tile_btn_3point_arc.Padding = new System.Windows.Forms.Padding(3);
            toolTipTitleItem58.Text = "호 생성";
            toolTipItem58.LeftIndent = 6;
            toolTipItem58.Text = "3점으로 호를 생성합니다.\r\n첫번째와 두번째 점으로 현을 만든 다음\r\n마지막 점으로 호의 형태를 완성시킵니다.";
            superToolTip58.Items.Add(toolTipTitleItem58);
            superToolTip58.Items.Add(toolTipItem58);
            this.tile_btn_3point_arc.SuperTip = superToolTip58;
            this.tile_btn_3point_arc.Tag = "3point_arc";
            // 
            // tile_btn_circle
            // 
            this.tile_btn_circle.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_circle.AppearanceItem.Normal.BackColor = System.Drawing.Color.SteelBlue;
            this.tile_btn_circle.AppearanceItem.Normal.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tile_btn_circle.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_circle.AppearanceItem.Normal.Options.UseFont = true;
            tileItemElement83.ImageOptions.Image = global::ProjectSystem.Properties.Resources.circle;
            tileItemElement83.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement83.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement83.ImageOptions.ImageSize = new System.Drawing.Size(26, 26);
            tileItemElement83.Text = "Circle";
            tileItemElement83.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tile_btn_circle.Elements.Add(tileItemElement83);
            this.tile_btn_circle.Id = 28;
            this.tile_btn_circle.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_circle.Name = "tile_btn_circle";
            this.tile_btn_circle.Padding = new System.Windows.Forms.Padding(3);
            toolTipTitleItem59.Text = "원 생성";
            toolTipItem59.LeftIndent = 6;
            toolTipItem59.Text = "첫번째 점으로 원의 중심점을 \r\n두번째 점으로 원의 반지름을 지정하여 원을 생성합니다.";
            superToolTip59.Items.Add(toolTipTitleItem59);
            superToolTip59.Items.Add(toolTipItem59);
            this.tile_btn_circle.SuperTip = superToolTip59;
            this.tile_btn_circle.Tag = "circle";
            // 
            // tile_btn_ellipse
            // 
            this.tile_btn_ellipse.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_ellipse.AppearanceItem.Normal.BackColor = System.Drawing.Color.SteelBlue;
            this.tile_btn_ellipse.AppearanceItem.Normal.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tile_btn_ellipse.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_ellipse.AppearanceItem.Normal.Options.UseFont = true;
            tileItemElement100.ImageOptions.Image = global::ProjectSystem.Properties.Resources.ellipse;
            tileItemElement100.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement100.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement100.ImageOptions.ImageSize = new System.Drawing.Size(26, 26);
            tileItemElement100.Text = "Ellipse";
            tileItemElement100.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tile_btn_ellipse.Elements.Add(tileItemElement100);
            this.tile_btn_ellipse.Id = 29;
            this.tile_btn_ellipse.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_ellipse.Name = "tile_btn_ellipse";
            this.tile_btn_ellipse.Padding = new System.Windows.Forms.Padding(3);
            toolTipTitleItem64.Text = "타원 생성";
            toolTipItem64.LeftIndent = 6;
            toolTipItem64.Text = "첫번째 점으로 타원의 중심점을\r\n두번째 점으로 타원의 장축을\r\n세번째 점으로 타원의 단축을 지정해 생성합니다.";
            superToolTip64.Items.Add(toolTipTitleItem64);
            superToolTip64.Items.Add(toolTipItem64);
            this.tile_btn_ellipse.SuperTip = superToolTip64;
            this.tile_btn_ellipse.Tag = "ellipse";
            // 
            // tile_btn_rect
            // 
            this.tile_btn_rect.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_rect.AppearanceItem.Normal.BackColor = System.Drawing.Color.SteelBlue;
            this.tile_btn_rect.AppearanceItem.Normal.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tile_btn_rect.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_rect.AppearanceItem.Normal.Options.UseFont = true;
            tileItemElement71.ImageOptions.Image = global::ProjectSystem.Properties.Resources.rectangle__1_;
            tileItemElement71.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement71.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement71.ImageOptions.ImageSize = new System.Drawing.Size(26, 26);
            tileItemElement71.Text = "Rectangle";
            tileItemElement71.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tile_btn_rect.Elements.Add(tileItemElement71);
            this.tile_btn_rect.Id = 30;
            this.tile_btn_rect.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_rect.Name = "tile_btn_rect";
            this.tile_btn_rect.Padding = new System.Windows.Forms.Padding(2);
            toolTipTitleItem65.Text = "사각형 생성";
            toolTipItem65.LeftIndent = 6;
            toolTipItem65.Text = "첫번째 점으로 사각형의 위치를\r\n두번째 점으로 사각형의 너비와 높이를 결정합니다.";
            superToolTip65.Items.Add(toolTipTitleItem65);
            superToolTip65.Items.Add(toolTipItem65);
            this.tile_btn_rect.SuperTip = superToolTip65;
            this.tile_btn_rect.Tag = "rect";
            // 
            // tile_btn_polygon
            // 
            this.tile_btn_polygon.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_polygon.AppearanceItem.Normal.BackColor = System.Drawing.Color.SteelBlue;
            this.tile_btn_polygon.AppearanceItem.Normal.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tile_btn_polygon.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_polygon.AppearanceItem.Normal.Options.UseFont = true;
            tileItemElement72.ImageOptions.Image = global::ProjectSystem.Properties.Resources.pentagon;
            tileItemElement72.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement72.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement72.ImageOptions.ImageSize = new System.Drawing.Size(26, 26);
            tileItemElement72.Text = "Polygon";
            tileItemElement72.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tile_btn_polygon.Elements.Add(tileItemElement72);
            this.tile_btn_polygon.Id = 31;
            this.tile_btn_polygon.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_polygon.Name = "tile_btn_polygon";
            this.tile_btn_polygon.Padding = new System.Windows.Forms.Padding(3, 2, 3, 3);
            toolTipTitleItem66.Text = "폴리곤 생성";
            toolTipItem66.LeftIndent = 6;
            toolTipItem66.Text = "여러번의 클릭으로 꼭지점을 지정하여 폴리곤을 생성합니다.\r\n생성완료는 \'Enter\'키 입니다.";
            superToolTip66.Items.Add(toolTipTitleItem66);
            superToolTip66.Items.Add(toolTipItem66);
            this.tile_btn_polygon.SuperTip = superToolTip66;
            this.tile_btn_polygon.Tag = "polygon";
            // 
            // tile_btn_curve
            // 
            this.tile_btn_curve.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_curve.AppearanceItem.Normal.BackColor = System.Drawing.Color.SteelBlue;
            this.tile_btn_curve.AppearanceItem.Normal.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tile_btn_curve.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_curve.AppearanceItem.Normal.Options.UseFont = true;
            tileItemElement73.ImageOptions.Image = global::ProjectSystem.Properties.Resources.vector_curve_line;
            tileItemElement73.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement73.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement73.ImageOptions.ImageSize = new System.Drawing.Size(26, 26);
            tileItemElement73.Text = "Curve";
            tileItemElement73.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tile_btn_curve.Elements.Add(tileItemElement73);
            this.tile_btn_curve.Id = 32;
            this.tile_btn_curve.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_curve.Name = "tile_btn_curve";
            this.tile_btn_curve.Padding = new System.Windows.Forms.Padding(2);
            toolTipTitleItem67.Text = "곡선 생성";
            toolTipItem67.LeftIndent = 6;
            toolTipItem67.Text = "여러번의 클릭으로 제어점을 지정하여 곡선을 생성합니다. \r\n생성완료는 \'Enter\'키 입니다.";
            superToolTip67.Items.Add(toolTipTitleItem67);
            superToolTip67.Items.Add(toolTipItem67);
            this.tile_btn_curve.SuperTip = superToolTip67;
            this.tile_btn_curve.Tag = "curve";
            // 
            // tile_btn_property
            // 
            tileItemElement74.Text = "Test";
            this.tile_btn_property.Elements.Add(tileItemElement74);
            this.tile_btn_property.Id = 38;
            this.tile_btn_property.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_property.Name = "tile_btn_property";
            this.tile_btn_property.Visible = false;
            // 
            // tileGroup2
            // 
            tileGroup2.Items.Add(tile_btn_text_drawing);
            tileGroup2.Items.Add(tile_btn_print);
            tileGroup2.Items.Add(tile_btn_dwg_import);
            tileGroup2.Items.Add(tile_btn_importSymbol);
            tileGroup2.Items.Add(tile_btn_exportSymbol);
            tileGroup2.Name = "tileGroup2";
            // 
            // tile_btn_text_drawing
            // 
            this.tile_btn_text_drawing.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_text_drawing.AppearanceItem.Normal.BackColor = System.Drawing.Color.RoyalBlue;
            this.tile_btn_text_drawing.AppearanceItem.Normal.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tile_btn_text_drawing.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_text_drawing.AppearanceItem.Normal.Options.UseFont = true;
            tileItemElement70.ImageOptions.Image = global::ProjectSystem.Properties.Resources.font;
            tileItemElement70.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement70.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement70.ImageOptions.ImageSize = new System.Drawing.Size(26, 26);
            tileItemElement70.Text = "Follow";
            tileItemElement70.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tile_btn_text_drawing.Elements.Add(tileItemElement70);
            this.tile_btn_text_drawing.Id = 33;
            this.tile_btn_text_drawing.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_text_drawing.Name = "tile_btn_text_drawing";
            this.tile_btn_text_drawing.Padding = new System.Windows.Forms.Padding(2);
            toolTipTitleItem60.Text = "Follow Text 생성";
            superToolTip60.Items.Add(toolTipTitleItem60);
            this.tile_btn_text_drawing.SuperTip = superToolTip60;
            this.tile_btn_text_drawing.Tag = "text_drawing";
            // 
            // tile_btn_print
            // 
            this.tile_btn_print.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_print.AppearanceItem.Normal.BackColor = System.Drawing.Color.RoyalBlue;
            this.tile_btn_print.AppearanceItem.Normal.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tile_btn_print.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_print.AppearanceItem.Normal.Options.UseFont = true;
            this.tile_btn_print.AppearanceItem.Normal.Options.UseTextOptions = true;
            this.tile_btn_print.AppearanceItem.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tile_btn_print.AppearanceItem.Normal.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            tileItemElement62.ImageOptions.Image = global::ProjectSystem.Properties.Resources.printer;
            tileItemElement62.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement62.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement62.ImageOptions.ImageSize = new System.Drawing.Size(25, 25);
            tileItemElement62.Text = "Print";
            tileItemElement62.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tile_btn_print.Elements.Add(tileItemElement62);
            this.tile_btn_print.Id = 24;
            this.tile_btn_print.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_print.Name = "tile_btn_print";
            this.tile_btn_print.Padding = new System.Windows.Forms.Padding(3);
            toolTipTitleItem52.Text = "프린트";
            toolTipItem52.LeftIndent = 6;
            toolTipItem52.Text = "활성화된 다이어그램을 기준으로 용지로 출력합니다.";
            superToolTip52.Items.Add(toolTipTitleItem52);
            superToolTip52.Items.Add(toolTipItem52);
            this.tile_btn_print.SuperTip = superToolTip52;
            this.tile_btn_print.Tag = "print";
            // 
            // tile_btn_dwg_import
            // 
            this.tile_btn_dwg_import.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_dwg_import.AppearanceItem.Normal.BackColor = System.Drawing.Color.RoyalBlue;
            this.tile_btn_dwg_import.AppearanceItem.Normal.Font = new System.Drawing.Font("Tahoma", 7F);
            this.tile_btn_dwg_import.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_dwg_import.AppearanceItem.Normal.Options.UseFont = true;
            tileItemElement63.Appearance.Normal.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tileItemElement63.Appearance.Normal.Options.UseFont = true;
            tileItemElement63.ImageOptions.Image = global::ProjectSystem.Properties.Resources.artist;
            tileItemElement63.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement63.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement63.ImageOptions.ImageSize = new System.Drawing.Size(30, 30);
            tileItemElement63.Text = "Dwg/Dxf";
            tileItemElement63.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tile_btn_dwg_import.Elements.Add(tileItemElement63);
            this.tile_btn_dwg_import.Id = 34;
            this.tile_btn_dwg_import.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_dwg_import.Name = "tile_btn_dwg_import";
            this.tile_btn_dwg_import.Padding = new System.Windows.Forms.Padding(3);
            toolTipTitleItem50.Text = "Dwg/Dxf 요소 추가";
            toolTipItem50.LeftIndent = 6;
            toolTipItem50.Text = "Dwg/Dxf 확장자 파일의 CAD 요소를 추가합니다.";
            superToolTip50.Items.Add(toolTipTitleItem50);
            superToolTip50.Items.Add(toolTipItem50);
            this.tile_btn_dwg_import.SuperTip = superToolTip50;

            // 
            // tile_btn_importSymbol
            // 
            this.tile_btn_importSymbol.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            this.tile_btn_importSymbol.AppearanceItem.Normal.BackColor = System.Drawing.Color.RoyalBlue;
            this.tile_btn_importSymbol.AppearanceItem.Normal.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tile_btn_importSymbol.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_importSymbol.AppearanceItem.Normal.Options.UseFont = true;
            tileItemElement64.Text = "Symbol Import";
            this.tile_btn_importSymbol.Elements.Add(tileItemElement64);
            this.tile_btn_importSymbol.Id = 45;
            this.tile_btn_importSymbol.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_importSymbol.Name = "tile_btn_importSymbol";
            this.tile_btn_importSymbol.Padding = new System.Windows.Forms.Padding(3);
            this.tile_btn_importSymbol.Visible = false;
            this.tile_btn_importSymbol.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.tile_btn_importSymbol_ItemClick);

            tileItemElement65.Text = "Symbol Export";
            this.tile_btn_exportSymbol.Elements.Add(tileItemElement65);
            this.tile_btn_exportSymbol.Id = 47;
            this.tile_btn_exportSymbol.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_btn_exportSymbol.Name = "tile_btn_exportSymbol";
            this.tile_btn_exportSymbol.Padding = new System.Windows.Forms.Padding(3);
            this.tile_btn_exportSymbol.Visible = false;
            this.tile_btn_exportSymbol.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.tile_btn_exportSymbol_ItemClick);
            // 
            // dockPanel2
            // 
            dockPanel2.Appearance.Font = new System.Drawing.Font("Segoe UI", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dockPanel2.Appearance.Options.UseFont = true;
            dockPanel2.Controls.Add(dockPanel2_Container);
            dockPanel2.CustomHeaderButtons.AddRange(new DevExpress.XtraBars.Docking2010.IButton[] { new DevExpress.XtraBars.Docking.CustomHeaderButton("Button", false, headerButtonImageOptions6, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", -1, true, null, true, false, true, serializableAppearanceObject6, null, -1) });
            dockPanel2.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            dockPanel2.Font = new System.Drawing.Font("Segoe UI", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dockPanel2.ID = new Guid("88ce8069-92ad-413a-a06a-1974db9b5366");
            dockPanel2.Location = new System.Drawing.Point(2, 122);
            dockPanel2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            dockPanel2.Name = "dockPanel2";
            dockPanel2.Options.ShowAutoHideButton = false;
            dockPanel2.Options.ShowCloseButton = false;
            dockPanel2.Options.ShowMaximizeButton = false;
            dockPanel2.OriginalSize = new System.Drawing.Size(361, 200);
            dockPanel2.Size = new System.Drawing.Size(361, 497);
            dockPanel2.Text = "Symbol List";
            // 
            // dockPanel2_Container
            // 
            dockPanel2_Container.Controls.Add(splitContainerControl1);
            dockPanel2_Container.Location = new System.Drawing.Point(4, 23);
            dockPanel2_Container.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            dockPanel2_Container.Name = "dockPanel2_Container";
            dockPanel2_Container.Size = new System.Drawing.Size(352, 470);
            dockPanel2_Container.TabIndex = 0;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = DockStyle.Fill;
            splitContainerControl1.Horizontal = false;
            splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            splitContainerControl1.Panel1.Controls.Add(SymbolMainTree);
            splitContainerControl1.Panel1.MinSize = 100;
            splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            splitContainerControl1.Panel2.Controls.Add(CadControl);
            splitContainerControl1.Panel2.MinSize = 50;
            splitContainerControl1.Panel2.Text = "Panel2";
            splitContainerControl1.Size = new System.Drawing.Size(352, 470);
            splitContainerControl1.SplitterPosition = 216;
            splitContainerControl1.TabIndex = 5;
            // 
            // SymbolMainTree
            // 
            SymbolMainTree.AllowDrop = true;
            SymbolMainTree.App = null;
            SymbolMainTree.Dock = DockStyle.Fill;
            SymbolMainTree.Location = new System.Drawing.Point(0, 0);
            SymbolMainTree.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            SymbolMainTree.Name = "SymbolMainTree";
            SymbolMainTree.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Single;
            SymbolMainTree.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Extended;
            SymbolMainTree.OptionsFind.AlwaysVisible = true;
            SymbolMainTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            SymbolMainTree.OptionsView.ShowIndicator = false;
            SymbolMainTree.Size = new System.Drawing.Size(352, 216);
            SymbolMainTree.TabIndex = 2;
            // 
            // CadControl
            // 
            CadControl.ApplySkipBlocksWhileCameraControlled = false;
            CadControl.BackColor = System.Drawing.Color.Black;
            CadControl.CanDrawHitTestBitmap = true;
            CadControl.CrossHairColor = System.Drawing.Color.WhiteSmoke;
            CadControl.CrossHairStyle = CrossHairStyle.Gizmo;
            CadControl.CursorShown = true;
            CadControl.Dock = DockStyle.Fill;
            CadControl.Enabled = false;
            CadControl.Id = null;
            CadControl.Location = new System.Drawing.Point(0, 0);
            CadControl.Name = "CadControl";
            CadControl.ShowGravitySnapbox = false;
            CadControl.Size = new System.Drawing.Size(352, 249);
            CadControl.SizeControlTriggered = false;
            CadControl.SurfaceColor = System.Drawing.Color.Black;
            CadControl.TabIndex = 0;
            // 
            // dockPanel3_Container
            // 
            dockPanel3_Container.Location = new System.Drawing.Point(4, 23);
            dockPanel3_Container.Name = "dockPanel3_Container";
            dockPanel3_Container.Size = new System.Drawing.Size(239, 470);
            dockPanel3_Container.TabIndex = 0;
            // 
            // documentManager1
            // 
            this.documentManager1.ContainerControl = this;
            this.documentManager1.View = this.tabbedView1;
            this.documentManager1.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] { this.tabbedView1 });

            // 
            // gridView1
            // 
            gridView1.Name = "gridView1";
            // 
            // dockPanel3
            // 
            dockPanel3.Controls.Add(dockPanel3_Container);
            dockPanel3.Dock = DockingStyle.Right;
            dockPanel3.ID = new Guid("a412bc44-280b-4a6f-905c-6f1f1c2fea51");
            dockPanel3.Location = new System.Drawing.Point(919, 122);
            dockPanel3.Name = "dockPanel3";
            dockPanel3.OriginalSize = new System.Drawing.Size(247, 200);
            dockPanel3.SavedDock = DockingStyle.Right;
            dockPanel3.SavedIndex = 2;
            dockPanel3.Size = new System.Drawing.Size(247, 497);
            dockPanel3.Text = "dockPanel3";
            dockPanel3.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // 
            // test
            // 
            this.test.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.test.ID = new System.Guid("a412bc44-280b-4a6f-905c-6f1f1c2fea51");
            this.test.Location = new System.Drawing.Point(919, 122);
            this.test.Name = "test";
            this.test.OriginalSize = new System.Drawing.Size(247, 200);
            this.test.Size = new System.Drawing.Size(247, 497);
            this.test.Text = " ";

            // tileItem3
            // 
            this.tileItem3.AppearanceItem.Normal.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.tileItem3.AppearanceItem.Normal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tileItem3.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tileItem3.AppearanceItem.Normal.Options.UseFont = true;
            tileItemElement101.Text = "Ungroup";
            tileItemElement101.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tileItem3.Elements.Add(tileItemElement101);
            this.tileItem3.Id = 37;
            this.tileItem3.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tileItem3.Name = "tileItem3";
            this.tileItem3.Padding = new System.Windows.Forms.Padding(2);
            // 
            // ImgList
            // 
            this.ImgList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImgList.ImageStream")));
            this.ImgList.Images.SetKeyName(0, "project.png");
            this.ImgList.Images.SetKeyName(1, "folder.png");
            this.ImgList.Images.SetKeyName(2, "diagram.png");
            this.ImgList.Images.SetKeyName(3, "project_add.png");
            this.ImgList.Images.SetKeyName(4, "project_delete.png");
            this.ImgList.Images.SetKeyName(5, "folder_add.png");
            this.ImgList.Images.SetKeyName(6, "folder_delete.png");
            this.ImgList.Images.SetKeyName(7, "diagram_add.png");
            this.ImgList.Images.SetKeyName(8, "diagram_delete.png");
            this.ImgList.Images.SetKeyName(9, "Link32x.png");

            // 
            // tileItem2
            // 
            this.tileItem2.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tileItem2.AppearanceItem.Normal.BackColor = System.Drawing.Color.RoyalBlue;
            this.tileItem2.AppearanceItem.Normal.Options.UseBackColor = true;
            tileItemElement87.Appearance.Normal.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tileItemElement87.Appearance.Normal.Options.UseFont = true;
            tileItemElement87.ImageOptions.Image = global::ProjectSystem.Properties.Resources.artist;
            tileItemElement87.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement87.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement87.ImageOptions.ImageSize = new System.Drawing.Size(30, 30);
            tileItemElement87.Text = "Dwg/Dxf";
            tileItemElement87.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tileItem2.Elements.Add(tileItemElement87);
            this.tileItem2.Id = 34;
            this.tileItem2.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tileItem2.Name = "tileItem2";
            this.tileItem2.Padding = new System.Windows.Forms.Padding(3);
            toolTipTitleItem68.Text = "Dwg/Dxf 요소 추가";
            toolTipItem68.LeftIndent = 6;
            toolTipItem68.Text = "Dwg/Dxf 확장자 파일의 CAD 요소를 추가합니다.";
            superToolTip68.Items.Add(toolTipTitleItem68);
            superToolTip68.Items.Add(toolTipItem68);
            this.tileItem2.SuperTip = superToolTip68;

            // 
            // tileItem1
            // 
            this.tileItem1.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tileItem1.AppearanceItem.Normal.BackColor = System.Drawing.Color.RoyalBlue;
            this.tileItem1.AppearanceItem.Normal.Font = new System.Drawing.Font("Segoe UI", 6.75F);
            this.tileItem1.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tileItem1.AppearanceItem.Normal.Options.UseFont = true;
            tileItemElement85.ImageOptions.Image = global::ProjectSystem.Properties.Resources.artist;
            tileItemElement85.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement85.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement85.ImageOptions.ImageSize = new System.Drawing.Size(30, 30);
            tileItemElement85.Text = "export Dxf";
            tileItemElement85.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tileItem1.Elements.Add(tileItemElement85);
            this.tileItem1.Id = 45;
            this.tileItem1.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tileItem1.Name = "tileItem1";
            this.tileItem1.Padding = new System.Windows.Forms.Padding(3);
            this.tileItem1.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.tile_btn_importSymbol_ItemClick);
            // 
            // tile
            // 
            this.tile.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile.AppearanceItem.Normal.BackColor = System.Drawing.Color.RoyalBlue;
            this.tile.AppearanceItem.Normal.Font = new System.Drawing.Font("Segoe UI", 6.75F);
            this.tile.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile.AppearanceItem.Normal.Options.UseFont = true;
            tileItemElement86.ImageOptions.Image = global::ProjectSystem.Properties.Resources.artist;
            tileItemElement86.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement86.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement86.ImageOptions.ImageSize = new System.Drawing.Size(30, 30);
            tileItemElement86.Text = "export Dxf";
            tileItemElement86.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tile.Elements.Add(tileItemElement86);
            this.tile.Id = 45;
            this.tile.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile.Name = "tile";
            this.tile.Padding = new System.Windows.Forms.Padding(3);
            this.tile.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.tile_btn_importSymbol_ItemClick);


            // tile_exportDxf
            // 
            this.tile_exportDxf.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_exportDxf.AppearanceItem.Normal.BackColor = System.Drawing.Color.RoyalBlue;
            this.tile_exportDxf.AppearanceItem.Normal.Font = new System.Drawing.Font("Segoe UI", 6.75F);
            this.tile_exportDxf.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_exportDxf.AppearanceItem.Normal.Options.UseFont = true;
            tileItemElement96.ImageOptions.Image = global::ProjectSystem.Properties.Resources.artist;
            tileItemElement96.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            tileItemElement96.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileItemElement96.ImageOptions.ImageSize = new System.Drawing.Size(30, 30);
            tileItemElement96.Text = "export Dxf";
            tileItemElement96.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.tile_exportDxf.Elements.Add(tileItemElement96);
            this.tile_exportDxf.Id = 45;
            this.tile_exportDxf.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tile_exportDxf.Name = "tile_exportDxf";
            this.tile_exportDxf.Padding = new System.Windows.Forms.Padding(3);
            this.tile_exportDxf.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.tile_btn_importSymbol_ItemClick);

            // 
            // PnlNewSymbol
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(dockPanel2);
            Controls.Add(dockPanel1);
            Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            Name = "PnlNewSymbol";
            Padding = new System.Windows.Forms.Padding(2);
            Size = new System.Drawing.Size(1168, 621);
            ((System.ComponentModel.ISupportInitialize)(dockManager1)).EndInit();
            dock_pnl_property.ResumeLayout(false);
            dockPanel1.ResumeLayout(false);
            dockPanel1_Container.ResumeLayout(false);
            dockPanel2.ResumeLayout(false);
            dockPanel2_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainerControl1)).EndInit();
            splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(SymbolMainTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(documentManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tabbedView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).EndInit();
            dockPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(ImgList)).EndInit();
            ResumeLayout(false);

        }
    }
}
