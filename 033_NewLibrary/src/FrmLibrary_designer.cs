/*
 * Builds the library form's fixed layout: a top bar of icon labels, a tile bar of part and
 * additional tiles, a bottom WindowsUI button panel, a revision flyout anchored to that panel, and
 * a document manager whose tabbed view lives in xuc_main. Tile and label click events are wired
 * here to handlers in FrmLibrary.
 */
namespace NewLibrary
{
	partial class FrmLibrary
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components is disposed only on explicit disposal, not from the finalizer path.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewLibrary.FrmLibrary));
            DevExpress.XtraEditors.TileItemElement tileItemElement1 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement2 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement3 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement4 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement5 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement6 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement7 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement8 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement9 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement10 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement11 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement12 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement13 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement14 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement15 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement16 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement17 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement18 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement19 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement20 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement21 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement22 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement23 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement24 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement25 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement26 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement27 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement28 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement29 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement30 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement31 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement32 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement33 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement34 = new DevExpress.XtraEditors.TileItemElement();
            this.panel_topbar = new System.Windows.Forms.Panel();
            this.label_setting = new System.Windows.Forms.Label();
            this.label_refresh = new System.Windows.Forms.Label();
            this.label_user = new System.Windows.Forms.Label();
            this.label_usericon = new System.Windows.Forms.Label();
            this.label_login = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label_main = new System.Windows.Forms.Label();
            this.panel_bottombar = new DevExpress.XtraBars.Docking2010.WindowsUIButtonPanel();
            this.tileBar_Main = new DevExpress.XtraBars.Navigation.TileBar();
            this.tileBarGroup_Dashboard = new DevExpress.XtraBars.Navigation.TileBarGroup();
            this.tile_btn_Dashboard = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tileBarGroup_Main = new DevExpress.XtraBars.Navigation.TileBarGroup();
            this.tile_btn_Wire = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tile_btn_Connector = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tile_btn_Terminal = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tile_btn_Seal = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tile_btn_ETC = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tile_btn_Device = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tileBarGroup4 = new DevExpress.XtraBars.Navigation.TileBarGroup();
            this.tile_btn_Symbol = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tile_btn_Compare = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tile_btn_dataportal = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.ExcelBtn = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tileBarDropDownContainer1 = new DevExpress.XtraBars.Navigation.TileBarDropDownContainer();
            this.subitemTileBar = new DevExpress.XtraBars.Navigation.TileBar();
            this.tileBarGroup5 = new DevExpress.XtraBars.Navigation.TileBarGroup();
            this.tile_btn_Zig = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tile_btn_Tube = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tile_btn_Clip = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tile_btn_Tape = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tile_btn_Cover = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tile_btn_E = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.panel_main = new System.Windows.Forms.Panel();
            this.fp_bottom = new DevExpress.Utils.FlyoutPanel();
            this.flyoutPC_bottonbar = new DevExpress.Utils.FlyoutPanelControl();
            this.gb_revision = new System.Windows.Forms.GroupBox();
            this.xuc_main = new DevExpress.XtraEditors.XtraUserControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.documentManager = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            this.mainTabbedView = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
            this.tileBarItem1 = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tileBarItem2 = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tileBarItem3 = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tileBarItem4 = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tileBarItem5 = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tileBarItem6 = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tileBarItem7 = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tileBarItem8 = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tileBarItem9 = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tileBarItem10 = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tileBarItem11 = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tileBarItem12 = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tileBarItem13 = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tileBarItem14 = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tileBarItem15 = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tileBarItem17 = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.tileBarItem18 = new DevExpress.XtraBars.Navigation.TileBarItem();
            this.panel_topbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tileBarDropDownContainer1)).BeginInit();
            this.tileBarDropDownContainer1.SuspendLayout();
            this.panel_main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fp_bottom)).BeginInit();
            this.fp_bottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flyoutPC_bottonbar)).BeginInit();
            this.flyoutPC_bottonbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainTabbedView)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_topbar
            // 
            this.panel_topbar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(74)))), ((int)(((byte)(124)))));
            this.panel_topbar.Controls.Add(this.label_setting);
            this.panel_topbar.Controls.Add(this.label_refresh);
            this.panel_topbar.Controls.Add(this.label_user);
            this.panel_topbar.Controls.Add(this.label_usericon);
            this.panel_topbar.Controls.Add(this.label_login);
            this.panel_topbar.Controls.Add(this.label2);
            this.panel_topbar.Controls.Add(this.label_main);
            this.panel_topbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_topbar.Location = new System.Drawing.Point(0, 0);
            this.panel_topbar.Name = "panel_topbar";
            this.panel_topbar.Size = new System.Drawing.Size(1349, 38);
            this.panel_topbar.TabIndex = 2;
            // 
            // label_setting
            // 
            this.label_setting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_setting.AutoSize = true;
            this.label_setting.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label_setting.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label_setting.Location = new System.Drawing.Point(1312, 8);
            this.label_setting.Name = "label_setting";
            this.label_setting.Size = new System.Drawing.Size(27, 25);
            this.label_setting.TabIndex = 7;
            this.label_setting.Text = "   ";
            this.label_setting.Click += new System.EventHandler(this.label_setting_Click);
            // 
            // label_refresh
            // 
            this.label_refresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_refresh.AutoSize = true;
            this.label_refresh.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label_refresh.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label_refresh.Location = new System.Drawing.Point(1279, 8);
            this.label_refresh.Name = "label_refresh";
            this.label_refresh.Size = new System.Drawing.Size(27, 25);
            this.label_refresh.TabIndex = 6;
            this.label_refresh.Text = "   ";
            this.label_refresh.Click += new System.EventHandler(this.label_refresh_Click);
            // 
            // label_user
            // 
            this.label_user.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_user.AutoSize = true;
            this.label_user.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_user.ForeColor = System.Drawing.Color.White;
            this.label_user.Location = new System.Drawing.Point(1155, 19);
            this.label_user.Name = "label_user";
            this.label_user.Size = new System.Drawing.Size(44, 15);
            this.label_user.TabIndex = 5;
            this.label_user.Text = "user_id";
            // 
            // label_usericon
            // 
            this.label_usericon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_usericon.AutoSize = true;
            this.label_usericon.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label_usericon.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label_usericon.Image = ((System.Drawing.Image)(resources.GetObject("label_usericon.Image")));
            this.label_usericon.Location = new System.Drawing.Point(1132, 14);
            this.label_usericon.Name = "label_usericon";
            this.label_usericon.Size = new System.Drawing.Size(27, 25);
            this.label_usericon.TabIndex = 4;
            this.label_usericon.Text = "   ";
            // 
            // label_login
            // 
            this.label_login.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_login.AutoSize = true;
            this.label_login.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label_login.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label_login.Image = ((System.Drawing.Image)(resources.GetObject("label_login.Image")));
            this.label_login.Location = new System.Drawing.Point(1246, 8);
            this.label_login.Name = "label_login";
            this.label_login.Size = new System.Drawing.Size(27, 25);
            this.label_login.TabIndex = 3;
            this.label_login.Text = "   ";
            this.label_login.Click += new System.EventHandler(this.label_login_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label2.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
            this.label2.Location = new System.Drawing.Point(5, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(27, 25);
            this.label2.TabIndex = 1;
            this.label2.Text = "   ";
            // 
            // label_main
            // 
            this.label_main.AutoSize = true;
            this.label_main.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label_main.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label_main.Location = new System.Drawing.Point(32, 7);
            this.label_main.Name = "label_main";
            this.label_main.Size = new System.Drawing.Size(72, 25);
            this.label_main.TabIndex = 0;
            this.label_main.Text = "Library";
            // 
            // panel_bottombar
            // 
            this.panel_bottombar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(74)))), ((int)(((byte)(124)))));
            this.panel_bottombar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_bottombar.ForeColor = System.Drawing.Color.White;
            this.panel_bottombar.Location = new System.Drawing.Point(0, 472);
            this.panel_bottombar.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_bottombar.Name = "panel_bottombar";
            this.panel_bottombar.Size = new System.Drawing.Size(1349, 75);
            this.panel_bottombar.TabIndex = 3;
            this.panel_bottombar.Text = "Tube";
            // 
            // tileBar_Main
            // 
            this.tileBar_Main.AllowGlyphSkinning = true;
            this.tileBar_Main.AppearanceGroupText.ForeColor = System.Drawing.Color.Gray;
            this.tileBar_Main.AppearanceGroupText.Options.UseForeColor = true;
            this.tileBar_Main.AppearanceItem.Normal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.tileBar_Main.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tileBar_Main.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.tileBar_Main.Dock = System.Windows.Forms.DockStyle.Top;
            this.tileBar_Main.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            this.tileBar_Main.Groups.Add(this.tileBarGroup_Dashboard);
            this.tileBar_Main.Groups.Add(this.tileBarGroup_Main);
            this.tileBar_Main.Groups.Add(this.tileBarGroup4);
            this.tileBar_Main.Location = new System.Drawing.Point(0, 38);
            this.tileBar_Main.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tileBar_Main.MaxId = 18;
            this.tileBar_Main.Name = "tileBar_Main";
            this.tileBar_Main.Padding = new System.Windows.Forms.Padding(19, 5, 19, 5);
            this.tileBar_Main.ScrollMode = DevExpress.XtraEditors.TileControlScrollMode.ScrollButtonsAndDragging;
            this.tileBar_Main.Size = new System.Drawing.Size(1349, 105);
            this.tileBar_Main.TabIndex = 4;
            this.tileBar_Main.Text = "tileBar_Main";
            this.tileBar_Main.WideTileWidth = 160;
            // 
            // tileBarGroup_Dashboard
            // 
            this.tileBarGroup_Dashboard.Items.Add(this.tile_btn_Dashboard);
            this.tileBarGroup_Dashboard.Name = "tileBarGroup_Dashboard";
            this.tileBarGroup_Dashboard.Text = "Info";
            this.tileBarGroup_Dashboard.Visible = false;
            // 
            // tile_btn_Dashboard
            // 
            this.tile_btn_Dashboard.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_Dashboard.AppearanceItem.Normal.BackColor = System.Drawing.Color.Teal;
            this.tile_btn_Dashboard.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_Dashboard.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement1.Appearance.Normal.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            tileItemElement1.Appearance.Normal.Options.UseFont = true;
            tileItemElement1.ImageOptions.ImageLocation = new System.Drawing.Point(100, 0);
            tileItemElement1.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement1.ImageOptions.ImageSize = new System.Drawing.Size(35, 35);
            tileItemElement1.Text = "Dashboard";
            tileItemElement1.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopLeft;
            this.tile_btn_Dashboard.Elements.Add(tileItemElement1);
            this.tile_btn_Dashboard.Id = 0;
            this.tile_btn_Dashboard.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tile_btn_Dashboard.Name = "tile_btn_Dashboard";
            this.tile_btn_Dashboard.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.tile_btn_Dashboard_ItemClick);
            // 
            // tileBarGroup_Main
            // 
            this.tileBarGroup_Main.Items.Add(this.tile_btn_Wire);
            this.tileBarGroup_Main.Items.Add(this.tile_btn_Connector);
            this.tileBarGroup_Main.Items.Add(this.tile_btn_Terminal);
            this.tileBarGroup_Main.Items.Add(this.tile_btn_Seal);
            this.tileBarGroup_Main.Items.Add(this.tile_btn_ETC);
            this.tileBarGroup_Main.Items.Add(this.tile_btn_Device);
            this.tileBarGroup_Main.Name = "tileBarGroup_Main";
            this.tileBarGroup_Main.Text = "Part";
            // 
            // tile_btn_Wire
            // 
            this.tile_btn_Wire.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_Wire.AppearanceItem.Normal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(125)))), ((int)(((byte)(182)))));
            this.tile_btn_Wire.AppearanceItem.Normal.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.tile_btn_Wire.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_Wire.AppearanceItem.Normal.Options.UseFont = true;
            this.tile_btn_Wire.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement2.Appearance.Normal.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tileItemElement2.Appearance.Normal.Options.UseFont = true;
            tileItemElement2.ImageOptions.ImageLocation = new System.Drawing.Point(100, 0);
            tileItemElement2.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement2.ImageOptions.ImageSize = new System.Drawing.Size(35, 35);
            tileItemElement2.Text = "Wire";
            tileItemElement2.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopLeft;
            this.tile_btn_Wire.Elements.Add(tileItemElement2);
            this.tile_btn_Wire.Id = 1;
            this.tile_btn_Wire.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tile_btn_Wire.Name = "tile_btn_Wire";
            this.tile_btn_Wire.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.tile_btn_Wire_ItemClick);
            // 
            // tile_btn_Connector
            // 
            this.tile_btn_Connector.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_Connector.AppearanceItem.Normal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(163)))), ((int)(((byte)(226)))));
            this.tile_btn_Connector.AppearanceItem.Normal.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.tile_btn_Connector.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_Connector.AppearanceItem.Normal.Options.UseFont = true;
            this.tile_btn_Connector.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement3.Appearance.Normal.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tileItemElement3.Appearance.Normal.Options.UseFont = true;
            tileItemElement3.ImageOptions.ImageLocation = new System.Drawing.Point(95, 0);
            tileItemElement3.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement3.ImageOptions.ImageSize = new System.Drawing.Size(35, 35);
            tileItemElement3.Text = "Connector";
            tileItemElement3.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopLeft;
            this.tile_btn_Connector.Elements.Add(tileItemElement3);
            this.tile_btn_Connector.Id = 2;
            this.tile_btn_Connector.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tile_btn_Connector.Name = "tile_btn_Connector";
            this.tile_btn_Connector.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.tile_btn_Connector_ItemClick);
            // 
            // tile_btn_Terminal
            // 
            this.tile_btn_Terminal.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_Terminal.AppearanceItem.Normal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(74)))), ((int)(((byte)(124)))));
            this.tile_btn_Terminal.AppearanceItem.Normal.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.tile_btn_Terminal.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_Terminal.AppearanceItem.Normal.Options.UseFont = true;
            this.tile_btn_Terminal.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement4.Appearance.Normal.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tileItemElement4.Appearance.Normal.Options.UseFont = true;
            tileItemElement4.ImageOptions.ImageLocation = new System.Drawing.Point(100, 0);
            tileItemElement4.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement4.ImageOptions.ImageSize = new System.Drawing.Size(35, 35);
            tileItemElement4.Text = "Terminal";
            tileItemElement4.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopLeft;
            this.tile_btn_Terminal.Elements.Add(tileItemElement4);
            this.tile_btn_Terminal.Id = 3;
            this.tile_btn_Terminal.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tile_btn_Terminal.Name = "tile_btn_Terminal";
            this.tile_btn_Terminal.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.tile_btn_Terminal_ItemClick);
            // 
            // tile_btn_Seal
            // 
            this.tile_btn_Seal.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_Seal.AppearanceItem.Normal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(125)))), ((int)(((byte)(182)))));
            this.tile_btn_Seal.AppearanceItem.Normal.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.tile_btn_Seal.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_Seal.AppearanceItem.Normal.Options.UseFont = true;
            this.tile_btn_Seal.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement5.Appearance.Normal.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tileItemElement5.Appearance.Normal.Options.UseFont = true;
            tileItemElement5.ImageOptions.ImageLocation = new System.Drawing.Point(100, 0);
            tileItemElement5.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement5.ImageOptions.ImageSize = new System.Drawing.Size(35, 35);
            tileItemElement5.Text = "Seal";
            tileItemElement5.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopLeft;
            this.tile_btn_Seal.Elements.Add(tileItemElement5);
            this.tile_btn_Seal.Id = 4;
            this.tile_btn_Seal.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tile_btn_Seal.Name = "tile_btn_Seal";
            this.tile_btn_Seal.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.tile_btn_Seal_ItemClick);
            // 
            // tile_btn_ETC
            // 
            this.tile_btn_ETC.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_ETC.AppearanceItem.Normal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(197)))), ((int)(((byte)(201)))));
            this.tile_btn_ETC.AppearanceItem.Normal.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.tile_btn_ETC.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_ETC.AppearanceItem.Normal.Options.UseFont = true;
            this.tile_btn_ETC.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement6.Appearance.Normal.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tileItemElement6.Appearance.Normal.Options.UseFont = true;
            tileItemElement6.ImageOptions.ImageLocation = new System.Drawing.Point(108, 0);
            tileItemElement6.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement6.ImageOptions.ImageSize = new System.Drawing.Size(33, 33);
            tileItemElement6.Text = "ETC";
            tileItemElement6.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopLeft;
            this.tile_btn_ETC.Elements.Add(tileItemElement6);
            this.tile_btn_ETC.Id = 5;
            this.tile_btn_ETC.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tile_btn_ETC.Name = "tile_btn_ETC";
            this.tile_btn_ETC.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.tile_btn_ETC_ItemClick);
            // 
            // tile_btn_Device
            // 
            this.tile_btn_Device.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_Device.AppearanceItem.Normal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(125)))), ((int)(((byte)(182)))));
            this.tile_btn_Device.AppearanceItem.Normal.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.tile_btn_Device.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_Device.AppearanceItem.Normal.Options.UseFont = true;
            this.tile_btn_Device.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement7.Appearance.Normal.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tileItemElement7.Appearance.Normal.Options.UseFont = true;
            tileItemElement7.ImageOptions.ImageLocation = new System.Drawing.Point(105, -5);
            tileItemElement7.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement7.ImageOptions.ImageSize = new System.Drawing.Size(40, 40);
            tileItemElement7.Text = "Device";
            tileItemElement7.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopLeft;
            this.tile_btn_Device.Elements.Add(tileItemElement7);
            this.tile_btn_Device.Id = 6;
            this.tile_btn_Device.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tile_btn_Device.Name = "tile_btn_Device";
            this.tile_btn_Device.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.tile_btn_Device_ItemClick);
            // 
            // tileBarGroup4
            // 
            this.tileBarGroup4.Items.Add(this.tile_btn_Symbol);
            this.tileBarGroup4.Items.Add(this.tile_btn_Compare);
            this.tileBarGroup4.Items.Add(this.tile_btn_dataportal);
            this.tileBarGroup4.Items.Add(this.ExcelBtn);
            this.tileBarGroup4.Name = "tileBarGroup4";
            this.tileBarGroup4.Text = "Additional";
            // 
            // tile_btn_Symbol
            // 
            this.tile_btn_Symbol.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_Symbol.AppearanceItem.Normal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(74)))), ((int)(((byte)(124)))));
            this.tile_btn_Symbol.AppearanceItem.Normal.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.tile_btn_Symbol.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_Symbol.AppearanceItem.Normal.Options.UseFont = true;
            this.tile_btn_Symbol.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement8.Appearance.Normal.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tileItemElement8.Appearance.Normal.Options.UseFont = true;
            tileItemElement8.ImageOptions.ImageLocation = new System.Drawing.Point(100, 0);
            tileItemElement8.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement8.ImageOptions.ImageSize = new System.Drawing.Size(35, 35);
            tileItemElement8.Text = "Symbol";
            tileItemElement8.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopLeft;
            this.tile_btn_Symbol.Elements.Add(tileItemElement8);
            this.tile_btn_Symbol.Id = 9;
            this.tile_btn_Symbol.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tile_btn_Symbol.Name = "tile_btn_Symbol";
            this.tile_btn_Symbol.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.tile_btn_Symbol_ItemClick);
            // 
            // tile_btn_Compare
            // 
            this.tile_btn_Compare.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tile_btn_Compare.AppearanceItem.Normal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(125)))), ((int)(((byte)(182)))));
            this.tile_btn_Compare.AppearanceItem.Normal.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.tile_btn_Compare.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_Compare.AppearanceItem.Normal.Options.UseFont = true;
            this.tile_btn_Compare.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement9.Appearance.Normal.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tileItemElement9.Appearance.Normal.Options.UseFont = true;
            tileItemElement9.ImageOptions.ImageLocation = new System.Drawing.Point(92, 0);
            tileItemElement9.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement9.ImageOptions.ImageSize = new System.Drawing.Size(35, 35);
            tileItemElement9.Text = "Compare";
            tileItemElement9.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopLeft;
            this.tile_btn_Compare.Elements.Add(tileItemElement9);
            this.tile_btn_Compare.Id = 7;
            this.tile_btn_Compare.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tile_btn_Compare.Name = "tile_btn_Compare";
            this.tile_btn_Compare.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.tile_btn_Dataportal_ItemClick);
            // 
            // tile_btn_dataportal
            // 
            this.tile_btn_dataportal.AppearanceItem.Normal.BackColor = System.Drawing.Color.CornflowerBlue;
            this.tile_btn_dataportal.AppearanceItem.Normal.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.tile_btn_dataportal.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_dataportal.AppearanceItem.Normal.Options.UseFont = true;
            this.tile_btn_dataportal.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement10.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopRight;
            tileItemElement10.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement10.ImageOptions.ImageSize = new System.Drawing.Size(32, 32);
            tileItemElement10.Text = "DataPortal";
            tileItemElement10.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopLeft;
            this.tile_btn_dataportal.Elements.Add(tileItemElement10);
            this.tile_btn_dataportal.Enabled = false;
            this.tile_btn_dataportal.Id = 14;
            this.tile_btn_dataportal.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tile_btn_dataportal.Name = "tile_btn_dataportal";
            this.tile_btn_dataportal.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.tile_btn_dataportal_ItemClick_1);
            // 
            // ExcelBtn
            // 
            this.ExcelBtn.AppearanceItem.Normal.BackColor = System.Drawing.Color.Green;
            this.ExcelBtn.AppearanceItem.Normal.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.ExcelBtn.AppearanceItem.Normal.Options.UseBackColor = true;
            this.ExcelBtn.AppearanceItem.Normal.Options.UseFont = true;
            this.ExcelBtn.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement11.Text = "Excel";
            tileItemElement11.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            this.ExcelBtn.Elements.Add(tileItemElement11);
            this.ExcelBtn.Id = 16;
            this.ExcelBtn.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Medium;
            this.ExcelBtn.Name = "ExcelBtn";
            this.ExcelBtn.Visible = false;
            this.ExcelBtn.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.ExcelBtn_ItemClick);
            // 
            // tileBarDropDownContainer1
            // 
            this.tileBarDropDownContainer1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(116)))), ((int)(((byte)(2)))));
            this.tileBarDropDownContainer1.Appearance.Options.UseBackColor = true;
            this.tileBarDropDownContainer1.Controls.Add(this.subitemTileBar);
            this.tileBarDropDownContainer1.Location = new System.Drawing.Point(125, 93);
            this.tileBarDropDownContainer1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tileBarDropDownContainer1.Name = "tileBarDropDownContainer1";
            this.tileBarDropDownContainer1.Size = new System.Drawing.Size(1130, 99);
            this.tileBarDropDownContainer1.TabIndex = 5;
            // 
            // subitemTileBar
            // 
            this.subitemTileBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(197)))), ((int)(((byte)(201)))));
            this.subitemTileBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.subitemTileBar.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            this.subitemTileBar.Groups.Add(this.tileBarGroup5);
            this.subitemTileBar.ItemSize = 50;
            this.subitemTileBar.Location = new System.Drawing.Point(0, 0);
            this.subitemTileBar.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.subitemTileBar.MaxId = 7;
            this.subitemTileBar.Name = "subitemTileBar";
            this.subitemTileBar.Padding = new System.Windows.Forms.Padding(19, 5, 19, 5);
            this.subitemTileBar.ScrollMode = DevExpress.XtraEditors.TileControlScrollMode.ScrollButtonsAndDragging;
            this.subitemTileBar.Size = new System.Drawing.Size(1130, 99);
            this.subitemTileBar.TabIndex = 6;
            this.subitemTileBar.Text = "tileBar2";
            this.subitemTileBar.WideTileWidth = 120;
            // 
            // tileBarGroup5
            // 
            this.tileBarGroup5.Items.Add(this.tile_btn_Zig);
            this.tileBarGroup5.Items.Add(this.tile_btn_Tube);
            this.tileBarGroup5.Items.Add(this.tile_btn_Clip);
            this.tileBarGroup5.Items.Add(this.tile_btn_Tape);
            this.tileBarGroup5.Items.Add(this.tile_btn_Cover);
            this.tileBarGroup5.Items.Add(this.tile_btn_E);
            this.tileBarGroup5.Name = "tileBarGroup5";
            // 
            // tile_btn_Zig
            // 
            this.tile_btn_Zig.AppearanceItem.Normal.BackColor = System.Drawing.Color.White;
            this.tile_btn_Zig.AppearanceItem.Normal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tile_btn_Zig.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_Zig.AppearanceItem.Normal.Options.UseForeColor = true;
            this.tile_btn_Zig.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement12.ImageOptions.ImageLocation = new System.Drawing.Point(67, 0);
            tileItemElement12.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement12.ImageOptions.ImageSize = new System.Drawing.Size(30, 30);
            tileItemElement12.Text = "Jig";
            this.tile_btn_Zig.Elements.Add(tileItemElement12);
            this.tile_btn_Zig.Id = 0;
            this.tile_btn_Zig.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tile_btn_Zig.Name = "tile_btn_Zig";
            // 
            // tile_btn_Tube
            // 
            this.tile_btn_Tube.AppearanceItem.Normal.BackColor = System.Drawing.Color.White;
            this.tile_btn_Tube.AppearanceItem.Normal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tile_btn_Tube.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_Tube.AppearanceItem.Normal.Options.UseForeColor = true;
            this.tile_btn_Tube.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement13.ImageOptions.ImageLocation = new System.Drawing.Point(67, 0);
            tileItemElement13.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement13.ImageOptions.ImageSize = new System.Drawing.Size(34, 34);
            tileItemElement13.Text = "Tube";
            this.tile_btn_Tube.Elements.Add(tileItemElement13);
            this.tile_btn_Tube.Id = 1;
            this.tile_btn_Tube.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tile_btn_Tube.Name = "tile_btn_Tube";
            // 
            // tile_btn_Clip
            // 
            this.tile_btn_Clip.AppearanceItem.Normal.BackColor = System.Drawing.Color.White;
            this.tile_btn_Clip.AppearanceItem.Normal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tile_btn_Clip.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_Clip.AppearanceItem.Normal.Options.UseForeColor = true;
            this.tile_btn_Clip.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement14.ImageOptions.ImageLocation = new System.Drawing.Point(67, 0);
            tileItemElement14.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement14.ImageOptions.ImageSize = new System.Drawing.Size(30, 30);
            tileItemElement14.Text = "Clip";
            this.tile_btn_Clip.Elements.Add(tileItemElement14);
            this.tile_btn_Clip.Id = 2;
            this.tile_btn_Clip.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tile_btn_Clip.Name = "tile_btn_Clip";
            // 
            // tile_btn_Tape
            // 
            this.tile_btn_Tape.AppearanceItem.Normal.BackColor = System.Drawing.Color.White;
            this.tile_btn_Tape.AppearanceItem.Normal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tile_btn_Tape.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_Tape.AppearanceItem.Normal.Options.UseForeColor = true;
            this.tile_btn_Tape.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement15.ImageOptions.ImageLocation = new System.Drawing.Point(67, 0);
            tileItemElement15.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement15.ImageOptions.ImageSize = new System.Drawing.Size(30, 30);
            tileItemElement15.Text = "Tape";
            this.tile_btn_Tape.Elements.Add(tileItemElement15);
            this.tile_btn_Tape.Id = 3;
            this.tile_btn_Tape.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tile_btn_Tape.Name = "tile_btn_Tape";
            // 
            // tile_btn_Cover
            // 
            this.tile_btn_Cover.AppearanceItem.Normal.BackColor = System.Drawing.Color.White;
            this.tile_btn_Cover.AppearanceItem.Normal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tile_btn_Cover.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_Cover.AppearanceItem.Normal.Options.UseForeColor = true;
            this.tile_btn_Cover.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement16.ImageOptions.ImageLocation = new System.Drawing.Point(67, 0);
            tileItemElement16.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement16.ImageOptions.ImageSize = new System.Drawing.Size(30, 30);
            tileItemElement16.Text = "Cover";
            this.tile_btn_Cover.Elements.Add(tileItemElement16);
            this.tile_btn_Cover.Id = 4;
            this.tile_btn_Cover.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tile_btn_Cover.Name = "tile_btn_Cover";
            // 
            // tile_btn_E
            // 
            this.tile_btn_E.AppearanceItem.Normal.BackColor = System.Drawing.Color.White;
            this.tile_btn_E.AppearanceItem.Normal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tile_btn_E.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tile_btn_E.AppearanceItem.Normal.Options.UseForeColor = true;
            this.tile_btn_E.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement17.ImageOptions.ImageLocation = new System.Drawing.Point(67, 0);
            tileItemElement17.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement17.ImageOptions.ImageSize = new System.Drawing.Size(30, 30);
            tileItemElement17.Text = "ETC";
            this.tile_btn_E.Elements.Add(tileItemElement17);
            this.tile_btn_E.Id = 6;
            this.tile_btn_E.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tile_btn_E.Name = "tile_btn_E";
            // 
            // panel_main
            // 
            this.panel_main.BackColor = System.Drawing.Color.White;
            this.panel_main.Controls.Add(this.fp_bottom);
            this.panel_main.Controls.Add(this.xuc_main);
            this.panel_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_main.Location = new System.Drawing.Point(0, 143);
            this.panel_main.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_main.Name = "panel_main";
            this.panel_main.Size = new System.Drawing.Size(1349, 329);
            this.panel_main.TabIndex = 6;
            // 
            // fp_bottom
            // 
            this.fp_bottom.Controls.Add(this.flyoutPC_bottonbar);
            this.fp_bottom.Location = new System.Drawing.Point(231, 208);
            this.fp_bottom.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.fp_bottom.Name = "fp_bottom";
            this.fp_bottom.Options.AnchorType = DevExpress.Utils.Win.PopupToolWindowAnchor.Bottom;
            this.fp_bottom.OwnerControl = this.panel_bottombar;
            this.fp_bottom.Size = new System.Drawing.Size(841, 81);
            this.fp_bottom.TabIndex = 1;
            // 
            // flyoutPC_bottonbar
            // 
            this.flyoutPC_bottonbar.Appearance.BackColor = System.Drawing.Color.Gray;
            this.flyoutPC_bottonbar.Appearance.Options.UseBackColor = true;
            this.flyoutPC_bottonbar.Controls.Add(this.gb_revision);
            this.flyoutPC_bottonbar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flyoutPC_bottonbar.FlyoutPanel = this.fp_bottom;
            this.flyoutPC_bottonbar.Location = new System.Drawing.Point(0, 0);
            this.flyoutPC_bottonbar.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.flyoutPC_bottonbar.Name = "flyoutPC_bottonbar";
            this.flyoutPC_bottonbar.Size = new System.Drawing.Size(841, 81);
            this.flyoutPC_bottonbar.TabIndex = 0;
            // 
            // gb_revision
            // 
            this.gb_revision.BackColor = System.Drawing.Color.DodgerBlue;
            this.gb_revision.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_revision.ForeColor = System.Drawing.Color.White;
            this.gb_revision.Location = new System.Drawing.Point(2, 2);
            this.gb_revision.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gb_revision.Name = "gb_revision";
            this.gb_revision.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gb_revision.Size = new System.Drawing.Size(837, 77);
            this.gb_revision.TabIndex = 2;
            this.gb_revision.TabStop = false;
            this.gb_revision.Text = "Revision";
            // 
            // xuc_main
            // 
            this.xuc_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xuc_main.Location = new System.Drawing.Point(0, 0);
            this.xuc_main.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.xuc_main.Name = "xuc_main";
            this.xuc_main.Size = new System.Drawing.Size(1349, 329);
            this.xuc_main.TabIndex = 0;
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "export.png");
            this.imageCollection1.Images.SetKeyName(1, "new.png");
            this.imageCollection1.Images.SetKeyName(2, "delete.png");
            this.imageCollection1.Images.SetKeyName(3, "floppy-disk.png");
            this.imageCollection1.Images.SetKeyName(4, "history.png");
            this.imageCollection1.Images.SetKeyName(5, "file.png");
            this.imageCollection1.Images.SetKeyName(6, "올리기.PNG");
            this.imageCollection1.Images.SetKeyName(7, "내리기.PNG");
            this.imageCollection1.Images.SetKeyName(8, "show-less-fold-button.png");
            this.imageCollection1.Images.SetKeyName(9, "artist.png");
            this.imageCollection1.Images.SetKeyName(10, "apartment.png");
            this.imageCollection1.Images.SetKeyName(11, "refresh.png");
            this.imageCollection1.Images.SetKeyName(12, "import.png");
            this.imageCollection1.Images.SetKeyName(13, "replace.png");
            // 
            // panel3
            // 
            this.panel3.Location = new System.Drawing.Point(1, 1);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1441, 416);
            this.panel3.TabIndex = 0;
            // 
            // documentManager
            // 
            this.documentManager.ContainerControl = this.xuc_main;
            this.documentManager.View = this.mainTabbedView;
            this.documentManager.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.mainTabbedView});
            // 
            // tileBarItem1
            // 
            this.tileBarItem1.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tileBarItem1.AppearanceItem.Normal.BackColor = System.Drawing.Color.Teal;
            this.tileBarItem1.AppearanceItem.Normal.ForeColor = System.Drawing.Color.White;
            this.tileBarItem1.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tileBarItem1.AppearanceItem.Normal.Options.UseForeColor = true;
            this.tileBarItem1.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement18.ImageOptions.ImageLocation = new System.Drawing.Point(90, 0);
            tileItemElement18.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement18.ImageOptions.ImageSize = new System.Drawing.Size(45, 45);
            tileItemElement18.Text = "DashBoard";
            this.tileBarItem1.Elements.Add(tileItemElement18);
            this.tileBarItem1.Id = 0;
            this.tileBarItem1.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tileBarItem1.Name = "tileBarItem1";
            // 
            // tileBarItem2
            // 
            this.tileBarItem2.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tileBarItem2.AppearanceItem.Normal.BackColor = System.Drawing.Color.Gray;
            this.tileBarItem2.AppearanceItem.Normal.ForeColor = System.Drawing.Color.White;
            this.tileBarItem2.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tileBarItem2.AppearanceItem.Normal.Options.UseForeColor = true;
            this.tileBarItem2.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement19.ImageOptions.ImageLocation = new System.Drawing.Point(90, 0);
            tileItemElement19.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement19.ImageOptions.ImageSize = new System.Drawing.Size(45, 45);
            tileItemElement19.Text = "Wire";
            this.tileBarItem2.Elements.Add(tileItemElement19);
            this.tileBarItem2.Id = 1;
            this.tileBarItem2.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tileBarItem2.Name = "tileBarItem2";
            // 
            // tileBarItem3
            // 
            this.tileBarItem3.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tileBarItem3.AppearanceItem.Normal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(118)))), ((int)(((byte)(204)))));
            this.tileBarItem3.AppearanceItem.Normal.ForeColor = System.Drawing.Color.White;
            this.tileBarItem3.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tileBarItem3.AppearanceItem.Normal.Options.UseForeColor = true;
            this.tileBarItem3.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement20.ImageOptions.ImageLocation = new System.Drawing.Point(65, -20);
            tileItemElement20.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomIn;
            tileItemElement20.ImageOptions.ImageSize = new System.Drawing.Size(70, 70);
            tileItemElement20.Text = "Connector";
            this.tileBarItem3.Elements.Add(tileItemElement20);
            this.tileBarItem3.Id = 2;
            this.tileBarItem3.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tileBarItem3.Name = "tileBarItem3";
            // 
            // tileBarItem4
            // 
            this.tileBarItem4.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tileBarItem4.AppearanceItem.Normal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(90)))), ((int)(((byte)(4)))));
            this.tileBarItem4.AppearanceItem.Normal.ForeColor = System.Drawing.Color.White;
            this.tileBarItem4.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tileBarItem4.AppearanceItem.Normal.Options.UseForeColor = true;
            this.tileBarItem4.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement21.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            tileItemElement21.ImageOptions.ImageLocation = new System.Drawing.Point(50, 0);
            tileItemElement21.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement21.ImageOptions.ImageSize = new System.Drawing.Size(45, 45);
            tileItemElement21.Text = "Terminal";
            this.tileBarItem4.Elements.Add(tileItemElement21);
            this.tileBarItem4.Id = 3;
            this.tileBarItem4.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tileBarItem4.Name = "tileBarItem4";
            // 
            // tileBarItem5
            // 
            this.tileBarItem5.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tileBarItem5.AppearanceItem.Normal.BackColor = System.Drawing.Color.Gray;
            this.tileBarItem5.AppearanceItem.Normal.ForeColor = System.Drawing.Color.White;
            this.tileBarItem5.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tileBarItem5.AppearanceItem.Normal.Options.UseForeColor = true;
            this.tileBarItem5.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement22.ImageOptions.ImageLocation = new System.Drawing.Point(85, 0);
            tileItemElement22.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement22.ImageOptions.ImageSize = new System.Drawing.Size(50, 50);
            tileItemElement22.Text = "Seal";
            this.tileBarItem5.Elements.Add(tileItemElement22);
            this.tileBarItem5.Id = 4;
            this.tileBarItem5.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tileBarItem5.Name = "tileBarItem5";
            // 
            // tileBarItem6
            // 
            this.tileBarItem6.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tileBarItem6.AppearanceItem.Normal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(116)))), ((int)(((byte)(2)))));
            this.tileBarItem6.AppearanceItem.Normal.ForeColor = System.Drawing.Color.White;
            this.tileBarItem6.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tileBarItem6.AppearanceItem.Normal.Options.UseForeColor = true;
            this.tileBarItem6.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement23.ImageOptions.ImageLocation = new System.Drawing.Point(68, 0);
            tileItemElement23.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement23.ImageOptions.ImageSize = new System.Drawing.Size(43, 43);
            tileItemElement23.Text = "Sub Items";
            this.tileBarItem6.Elements.Add(tileItemElement23);
            this.tileBarItem6.Id = 6;
            this.tileBarItem6.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tileBarItem6.Name = "tileBarItem6";
            // 
            // tileBarItem7
            // 
            this.tileBarItem7.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tileBarItem7.AppearanceItem.Normal.BackColor = System.Drawing.Color.Gray;
            this.tileBarItem7.AppearanceItem.Normal.ForeColor = System.Drawing.Color.White;
            this.tileBarItem7.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tileBarItem7.AppearanceItem.Normal.Options.UseForeColor = true;
            this.tileBarItem7.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement24.ImageOptions.ImageLocation = new System.Drawing.Point(80, -5);
            tileItemElement24.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement24.ImageOptions.ImageSize = new System.Drawing.Size(55, 55);
            tileItemElement24.Text = "Device";
            this.tileBarItem7.Elements.Add(tileItemElement24);
            this.tileBarItem7.Id = 7;
            this.tileBarItem7.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tileBarItem7.Name = "tileBarItem7";
            // 
            // tileBarItem8
            // 
            this.tileBarItem8.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tileBarItem8.AppearanceItem.Normal.BackColor = System.Drawing.Color.Teal;
            this.tileBarItem8.AppearanceItem.Normal.ForeColor = System.Drawing.Color.White;
            this.tileBarItem8.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tileBarItem8.AppearanceItem.Normal.Options.UseForeColor = true;
            this.tileBarItem8.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement25.ImageOptions.ImageLocation = new System.Drawing.Point(90, 0);
            tileItemElement25.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement25.ImageOptions.ImageSize = new System.Drawing.Size(45, 45);
            tileItemElement25.Text = "DashBoard";
            this.tileBarItem8.Elements.Add(tileItemElement25);
            this.tileBarItem8.Id = 0;
            this.tileBarItem8.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tileBarItem8.Name = "tileBarItem8";
            // 
            // tileBarItem9
            // 
            this.tileBarItem9.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tileBarItem9.AppearanceItem.Normal.BackColor = System.Drawing.Color.Gray;
            this.tileBarItem9.AppearanceItem.Normal.ForeColor = System.Drawing.Color.White;
            this.tileBarItem9.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tileBarItem9.AppearanceItem.Normal.Options.UseForeColor = true;
            this.tileBarItem9.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement26.ImageOptions.ImageLocation = new System.Drawing.Point(90, 0);
            tileItemElement26.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement26.ImageOptions.ImageSize = new System.Drawing.Size(45, 45);
            tileItemElement26.Text = "Wire";
            this.tileBarItem9.Elements.Add(tileItemElement26);
            this.tileBarItem9.Id = 1;
            this.tileBarItem9.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tileBarItem9.Name = "tileBarItem9";
            // 
            // tileBarItem10
            // 
            this.tileBarItem10.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tileBarItem10.AppearanceItem.Normal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(118)))), ((int)(((byte)(204)))));
            this.tileBarItem10.AppearanceItem.Normal.ForeColor = System.Drawing.Color.White;
            this.tileBarItem10.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tileBarItem10.AppearanceItem.Normal.Options.UseForeColor = true;
            this.tileBarItem10.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement27.ImageOptions.ImageLocation = new System.Drawing.Point(65, -20);
            tileItemElement27.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomIn;
            tileItemElement27.ImageOptions.ImageSize = new System.Drawing.Size(70, 70);
            tileItemElement27.Text = "Connector";
            this.tileBarItem10.Elements.Add(tileItemElement27);
            this.tileBarItem10.Id = 2;
            this.tileBarItem10.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tileBarItem10.Name = "tileBarItem10";
            // 
            // tileBarItem11
            // 
            this.tileBarItem11.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tileBarItem11.AppearanceItem.Normal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(90)))), ((int)(((byte)(4)))));
            this.tileBarItem11.AppearanceItem.Normal.ForeColor = System.Drawing.Color.White;
            this.tileBarItem11.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tileBarItem11.AppearanceItem.Normal.Options.UseForeColor = true;
            this.tileBarItem11.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement28.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            tileItemElement28.ImageOptions.ImageLocation = new System.Drawing.Point(50, 0);
            tileItemElement28.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement28.ImageOptions.ImageSize = new System.Drawing.Size(45, 45);
            tileItemElement28.Text = "Terminal";
            this.tileBarItem11.Elements.Add(tileItemElement28);
            this.tileBarItem11.Id = 3;
            this.tileBarItem11.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tileBarItem11.Name = "tileBarItem11";
            // 
            // tileBarItem12
            // 
            this.tileBarItem12.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tileBarItem12.AppearanceItem.Normal.BackColor = System.Drawing.Color.Gray;
            this.tileBarItem12.AppearanceItem.Normal.ForeColor = System.Drawing.Color.White;
            this.tileBarItem12.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tileBarItem12.AppearanceItem.Normal.Options.UseForeColor = true;
            this.tileBarItem12.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement29.ImageOptions.ImageLocation = new System.Drawing.Point(85, 0);
            tileItemElement29.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement29.ImageOptions.ImageSize = new System.Drawing.Size(50, 50);
            tileItemElement29.Text = "Seal";
            this.tileBarItem12.Elements.Add(tileItemElement29);
            this.tileBarItem12.Id = 4;
            this.tileBarItem12.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tileBarItem12.Name = "tileBarItem12";
            // 
            // tileBarItem13
            // 
            this.tileBarItem13.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tileBarItem13.AppearanceItem.Normal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(116)))), ((int)(((byte)(2)))));
            this.tileBarItem13.AppearanceItem.Normal.ForeColor = System.Drawing.Color.White;
            this.tileBarItem13.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tileBarItem13.AppearanceItem.Normal.Options.UseForeColor = true;
            this.tileBarItem13.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement30.ImageOptions.ImageLocation = new System.Drawing.Point(68, 0);
            tileItemElement30.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement30.ImageOptions.ImageSize = new System.Drawing.Size(43, 43);
            tileItemElement30.Text = "Sub Items";
            this.tileBarItem13.Elements.Add(tileItemElement30);
            this.tileBarItem13.Id = 6;
            this.tileBarItem13.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tileBarItem13.Name = "tileBarItem13";
            // 
            // tileBarItem14
            // 
            this.tileBarItem14.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tileBarItem14.AppearanceItem.Normal.BackColor = System.Drawing.Color.Gray;
            this.tileBarItem14.AppearanceItem.Normal.ForeColor = System.Drawing.Color.White;
            this.tileBarItem14.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tileBarItem14.AppearanceItem.Normal.Options.UseForeColor = true;
            this.tileBarItem14.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement31.ImageOptions.ImageLocation = new System.Drawing.Point(80, -5);
            tileItemElement31.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement31.ImageOptions.ImageSize = new System.Drawing.Size(55, 55);
            tileItemElement31.Text = "Device";
            this.tileBarItem14.Elements.Add(tileItemElement31);
            this.tileBarItem14.Id = 7;
            this.tileBarItem14.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tileBarItem14.Name = "tileBarItem14";
            // 
            // tileBarItem15
            // 
            this.tileBarItem15.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tileBarItem15.AppearanceItem.Normal.BackColor = System.Drawing.Color.Teal;
            this.tileBarItem15.AppearanceItem.Normal.ForeColor = System.Drawing.Color.White;
            this.tileBarItem15.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tileBarItem15.AppearanceItem.Normal.Options.UseForeColor = true;
            this.tileBarItem15.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement32.ImageOptions.ImageLocation = new System.Drawing.Point(90, 0);
            tileItemElement32.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement32.ImageOptions.ImageSize = new System.Drawing.Size(45, 45);
            tileItemElement32.Text = "DashBoard";
            this.tileBarItem15.Elements.Add(tileItemElement32);
            this.tileBarItem15.Id = 0;
            this.tileBarItem15.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tileBarItem15.Name = "tileBarItem15";
            // 
            // tileBarItem17
            // 
            this.tileBarItem17.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tileBarItem17.AppearanceItem.Normal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(125)))), ((int)(((byte)(182)))));
            this.tileBarItem17.AppearanceItem.Normal.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.tileBarItem17.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tileBarItem17.AppearanceItem.Normal.Options.UseFont = true;
            this.tileBarItem17.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement33.Appearance.Normal.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tileItemElement33.Appearance.Normal.Options.UseFont = true;
            tileItemElement33.ImageOptions.ImageLocation = new System.Drawing.Point(92, 0);
            tileItemElement33.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement33.ImageOptions.ImageSize = new System.Drawing.Size(35, 35);
            tileItemElement33.Text = "Compare";
            tileItemElement33.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopLeft;
            this.tileBarItem17.Elements.Add(tileItemElement33);
            this.tileBarItem17.Id = 7;
            this.tileBarItem17.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tileBarItem17.Name = "tileBarItem17";
            // 
            // tileBarItem18
            // 
            this.tileBarItem18.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tileBarItem18.AppearanceItem.Normal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(125)))), ((int)(((byte)(182)))));
            this.tileBarItem18.AppearanceItem.Normal.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.tileBarItem18.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tileBarItem18.AppearanceItem.Normal.Options.UseFont = true;
            this.tileBarItem18.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement34.Appearance.Normal.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tileItemElement34.Appearance.Normal.Options.UseFont = true;
            tileItemElement34.ImageOptions.ImageLocation = new System.Drawing.Point(92, 0);
            tileItemElement34.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement34.ImageOptions.ImageSize = new System.Drawing.Size(35, 35);
            tileItemElement34.Text = "Compare";
            tileItemElement34.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopLeft;
            this.tileBarItem18.Elements.Add(tileItemElement34);
            this.tileBarItem18.Id = 7;
            this.tileBarItem18.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Large;
            this.tileBarItem18.Name = "tileBarItem18";
            // 
            // FrmLibrary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1349, 547);
            this.Controls.Add(this.panel_main);
            this.Controls.Add(this.tileBarDropDownContainer1);
            this.Controls.Add(this.tileBar_Main);
            this.Controls.Add(this.panel_bottombar);
            this.Controls.Add(this.panel_topbar);
            this.HtmlImages = this.imageCollection1;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "FrmLibrary";
            this.Text = " ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmLibrary_FormClosing_1);
            this.Load += new System.EventHandler(this.FrmLibrary_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmLibrary_KeyDown);
            this.Leave += new System.EventHandler(this.FrmLibrary_Leave);
            this.panel_topbar.ResumeLayout(false);
            this.panel_topbar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tileBarDropDownContainer1)).EndInit();
            this.tileBarDropDownContainer1.ResumeLayout(false);
            this.panel_main.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fp_bottom)).EndInit();
            this.fp_bottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flyoutPC_bottonbar)).EndInit();
            this.flyoutPC_bottonbar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainTabbedView)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

        private System.Windows.Forms.Panel panel_topbar;
        private System.Windows.Forms.Label label_main;
        /// <summary>
        /// Bottom action bar that WindowUIButtonSetting clears and refills per tab; fp_bottom uses
        /// it as its owner and anchor.
        /// </summary>
        private DevExpress.XtraBars.Docking2010.WindowsUIButtonPanel panel_bottombar;
        /// <summary>
        /// Main tile bar with the Info, Part and Additional groups; the hide/show button toggles
        /// it. The Info group starts hidden.
        /// </summary>
        private DevExpress.XtraBars.Navigation.TileBar tileBar_Main;
        private DevExpress.XtraBars.Navigation.TileBarItem tileBarItem1;
        private DevExpress.XtraBars.Navigation.TileBarItem tileBarItem2;
        private DevExpress.XtraBars.Navigation.TileBarItem tileBarItem3;
        private DevExpress.XtraBars.Navigation.TileBarItem tileBarItem4;
        private DevExpress.XtraBars.Navigation.TileBarItem tileBarItem5;
        private DevExpress.XtraBars.Navigation.TileBarItem tileBarItem6;
        private DevExpress.XtraBars.Navigation.TileBarItem tileBarItem7;
        private DevExpress.XtraBars.Navigation.TileBarItem tileBarItem8;
        private DevExpress.XtraBars.Navigation.TileBarItem tileBarItem9;
        private DevExpress.XtraBars.Navigation.TileBarItem tileBarItem10;
        private DevExpress.XtraBars.Navigation.TileBarItem tileBarItem11;
        private DevExpress.XtraBars.Navigation.TileBarItem tileBarItem12;
        private DevExpress.XtraBars.Navigation.TileBarItem tileBarItem13;
        private DevExpress.XtraBars.Navigation.TileBarItem tileBarItem14;
        private DevExpress.XtraBars.Navigation.TileBarGroup tileBarGroup_Dashboard;
        private DevExpress.XtraBars.Navigation.TileBarItem tile_btn_Dashboard;
        private DevExpress.XtraBars.Navigation.TileBarGroup tileBarGroup_Main;
        private DevExpress.XtraBars.Navigation.TileBarItem tile_btn_Wire;
        private DevExpress.XtraBars.Navigation.TileBarItem tile_btn_Connector;
        private DevExpress.XtraBars.Navigation.TileBarItem tile_btn_Terminal;
        private DevExpress.XtraBars.Navigation.TileBarItem tile_btn_Seal;
        private DevExpress.XtraBars.Navigation.TileBarItem tile_btn_ETC;
        private DevExpress.XtraBars.Navigation.TileBarItem tile_btn_Device;
        private DevExpress.XtraBars.Navigation.TileBarGroup tileBarGroup4;
        private DevExpress.XtraBars.Navigation.TileBarItem tile_btn_Compare;
        private DevExpress.XtraBars.Navigation.TileBarItem tileBarItem15;
        /// <summary>
        /// Drop-down container holding subitemTileBar; no handlers are attached to its tiles here.
        /// </summary>
        private DevExpress.XtraBars.Navigation.TileBarDropDownContainer tileBarDropDownContainer1;
        private DevExpress.XtraBars.Navigation.TileBar subitemTileBar;
        private DevExpress.XtraBars.Navigation.TileBarGroup tileBarGroup5;
        private DevExpress.XtraBars.Navigation.TileBarItem tile_btn_Zig;
        private DevExpress.XtraBars.Navigation.TileBarItem tile_btn_Tube;
        private DevExpress.XtraBars.Navigation.TileBarItem tile_btn_Clip;
        private DevExpress.XtraBars.Navigation.TileBarItem tile_btn_Tape;
        private DevExpress.XtraBars.Navigation.TileBarItem tile_btn_Cover;
        private DevExpress.XtraBars.Navigation.TileBarItem tile_btn_E;
        private System.Windows.Forms.Panel panel_main;
        /// <summary>
        /// Icon list whose key order fixes the indices used for bottom-bar buttons and top-bar
        /// labels.
        /// </summary>
        private DevExpress.Utils.ImageCollection imageCollection1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel3;
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager;
        private DevExpress.XtraEditors.XtraUserControl xuc_main;
        /// <summary>
        /// View that hosts each opened panel as a captioned document; its activation and removal
        /// events drive the bottom bar.
        /// </summary>
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView mainTabbedView;
        /// <summary>
        /// Flyout shown as a beak form under the bottom bar for revision history; gb_revision is
        /// its content area.
        /// </summary>
        private DevExpress.Utils.FlyoutPanel fp_bottom;
        private DevExpress.Utils.FlyoutPanelControl flyoutPC_bottonbar;
        private System.Windows.Forms.GroupBox gb_revision;
        private DevExpress.XtraBars.Navigation.TileBarItem tile_btn_Symbol;
        private System.Windows.Forms.Label label_login;
        private System.Windows.Forms.Label label_user;
        private System.Windows.Forms.Label label_usericon;
        private System.Windows.Forms.Label label_setting;
        private System.Windows.Forms.Label label_refresh;
        /// <summary>
        /// Starts disabled in the designer; LibraryInit can only keep it disabled.
        /// </summary>
        private DevExpress.XtraBars.Navigation.TileBarItem tile_btn_dataportal;
        private DevExpress.XtraBars.Navigation.TileBarItem tileBarItem17;
        private DevExpress.XtraBars.Navigation.TileBarItem tileBarItem18;
        /// <summary>
        /// Hidden by default; LibraryInit shows it for one configured user name.
        /// </summary>
        private DevExpress.XtraBars.Navigation.TileBarItem ExcelBtn;
	}
}
