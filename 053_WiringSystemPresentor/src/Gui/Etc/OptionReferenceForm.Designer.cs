namespace WiringSystem.Presentor.Gui.Etc
{
    partial class OptionReferenceForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.groupControl_frame = new DevExpress.XtraEditors.GroupControl();
            this.gridControl_frame = new DevExpress.XtraGrid.GridControl();
            this.gridView_frame = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControl_engE = new DevExpress.XtraEditors.GroupControl();
            this.gridControl_engE = new DevExpress.XtraGrid.GridControl();
            this.gridView_engE = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControl_mission = new DevExpress.XtraEditors.GroupControl();
            this.gridControl_mission = new DevExpress.XtraGrid.GridControl();
            this.gridView_mission = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControl_body = new DevExpress.XtraEditors.GroupControl();
            this.gridControl_body = new DevExpress.XtraGrid.GridControl();
            this.gridView_body = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControl_myear = new DevExpress.XtraEditors.GroupControl();
            this.gridControl_myear = new DevExpress.XtraGrid.GridControl();
            this.gridView_myear = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControl_region = new DevExpress.XtraEditors.GroupControl();
            this.gridControl_region = new DevExpress.XtraGrid.GridControl();
            this.gridView_region = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControl_engK = new DevExpress.XtraEditors.GroupControl();
            this.gridControl_engK = new DevExpress.XtraGrid.GridControl();
            this.gridView_engK = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControl_handle = new DevExpress.XtraEditors.GroupControl();
            this.gridControl_handle = new DevExpress.XtraGrid.GridControl();
            this.gridView_handle = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar_Manu = new DevExpress.XtraBars.Bar();
            this.barButtonItem_import = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_export = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barSubItem_export = new DevExpress.XtraBars.BarSubItem();
            this.barTopMostCheckitem = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonEditmode = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ToExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Print = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonWireListChk = new DevExpress.XtraBars.BarButtonItem();
            this.ChangeListBtn = new DevExpress.XtraBars.BarButtonItem();
            this.ecdCheckItem = new DevExpress.XtraBars.BarSubItem();
            this.ecdCompare = new DevExpress.XtraBars.BarButtonItem();
            this.ecdVerification = new DevExpress.XtraBars.BarButtonItem();
            this.xtraScrollableControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_frame)).BeginInit();
            this.groupControl_frame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_frame)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_frame)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_engE)).BeginInit();
            this.groupControl_engE.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_engE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_engE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_mission)).BeginInit();
            this.groupControl_mission.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_mission)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_mission)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_body)).BeginInit();
            this.groupControl_body.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_body)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_body)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_myear)).BeginInit();
            this.groupControl_myear.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_myear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_myear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_region)).BeginInit();
            this.groupControl_region.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_region)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_region)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_engK)).BeginInit();
            this.groupControl_engK.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_engK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_engK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_handle)).BeginInit();
            this.groupControl_handle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_handle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_handle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Controls.Add(this.groupControl_handle);
            this.xtraScrollableControl1.Controls.Add(this.groupControl_myear);
            this.xtraScrollableControl1.Controls.Add(this.groupControl_frame);
            this.xtraScrollableControl1.Controls.Add(this.groupControl_body);
            this.xtraScrollableControl1.Controls.Add(this.groupControl_engE);
            this.xtraScrollableControl1.Controls.Add(this.groupControl_engK);
            this.xtraScrollableControl1.Controls.Add(this.groupControl_mission);
            this.xtraScrollableControl1.Controls.Add(this.groupControl_region);
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(0, 21);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Size = new System.Drawing.Size(1105, 616);
            this.xtraScrollableControl1.TabIndex = 3;
            // 
            // groupControl_frame
            // 
            this.groupControl_frame.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControl_frame.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControl_frame.Controls.Add(this.gridControl_frame);
            this.groupControl_frame.Location = new System.Drawing.Point(279, 363);
            this.groupControl_frame.Name = "groupControl_frame";
            this.groupControl_frame.Size = new System.Drawing.Size(270, 247);
            this.groupControl_frame.TabIndex = 4;
            this.groupControl_frame.Text = "프레임정보 (F)";
            // 
            // gridControl_frame
            // 
            this.gridControl_frame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl_frame.Location = new System.Drawing.Point(2, 22);
            this.gridControl_frame.MainView = this.gridView_frame;
            this.gridControl_frame.Name = "gridControl_frame";
            this.gridControl_frame.Size = new System.Drawing.Size(266, 223);
            this.gridControl_frame.TabIndex = 1;
            this.gridControl_frame.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_frame});
            // 
            // gridView_frame
            // 
            this.gridView_frame.GridControl = this.gridControl_frame;
            this.gridView_frame.Name = "gridView_frame";
            this.gridView_frame.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView_frame.OptionsView.ShowDetailButtons = false;
            this.gridView_frame.OptionsView.ShowGroupPanel = false;
            this.gridView_frame.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridView_frame.OptionsView.ShowIndicator = false;
            this.gridView_frame.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridView_frame.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // 
            // groupControl_engE
            // 
            this.groupControl_engE.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControl_engE.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControl_engE.Controls.Add(this.gridControl_engE);
            this.groupControl_engE.Location = new System.Drawing.Point(831, 6);
            this.groupControl_engE.Name = "groupControl_engE";
            this.groupControl_engE.Size = new System.Drawing.Size(270, 351);
            this.groupControl_engE.TabIndex = 6;
            this.groupControl_engE.Text = "ENG 사양 (E)";
            // 
            // gridControl_engE
            // 
            this.gridControl_engE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl_engE.Location = new System.Drawing.Point(2, 22);
            this.gridControl_engE.MainView = this.gridView_engE;
            this.gridControl_engE.Name = "gridControl_engE";
            this.gridControl_engE.Size = new System.Drawing.Size(266, 327);
            this.gridControl_engE.TabIndex = 1;
            this.gridControl_engE.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_engE});
            // 
            // gridView_engE
            // 
            this.gridView_engE.GridControl = this.gridControl_engE;
            this.gridView_engE.Name = "gridView_engE";
            this.gridView_engE.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView_engE.OptionsView.ShowDetailButtons = false;
            this.gridView_engE.OptionsView.ShowGroupPanel = false;
            this.gridView_engE.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridView_engE.OptionsView.ShowIndicator = false;
            this.gridView_engE.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridView_engE.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // 
            // groupControl_mission
            // 
            this.groupControl_mission.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControl_mission.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControl_mission.Controls.Add(this.gridControl_mission);
            this.groupControl_mission.Location = new System.Drawing.Point(279, 6);
            this.groupControl_mission.Name = "groupControl_mission";
            this.groupControl_mission.Size = new System.Drawing.Size(270, 351);
            this.groupControl_mission.TabIndex = 5;
            this.groupControl_mission.Text = "T/M 사양 (T)";
            // 
            // gridControl_mission
            // 
            this.gridControl_mission.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl_mission.Location = new System.Drawing.Point(2, 22);
            this.gridControl_mission.MainView = this.gridView_mission;
            this.gridControl_mission.Name = "gridControl_mission";
            this.gridControl_mission.Size = new System.Drawing.Size(266, 327);
            this.gridControl_mission.TabIndex = 1;
            this.gridControl_mission.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_mission});
            // 
            // gridView_mission
            // 
            this.gridView_mission.GridControl = this.gridControl_mission;
            this.gridView_mission.Name = "gridView_mission";
            this.gridView_mission.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView_mission.OptionsView.ShowDetailButtons = false;
            this.gridView_mission.OptionsView.ShowGroupPanel = false;
            this.gridView_mission.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridView_mission.OptionsView.ShowIndicator = false;
            this.gridView_mission.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridView_mission.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // 
            // groupControl_body
            // 
            this.groupControl_body.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControl_body.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControl_body.Controls.Add(this.gridControl_body);
            this.groupControl_body.Location = new System.Drawing.Point(3, 363);
            this.groupControl_body.Name = "groupControl_body";
            this.groupControl_body.Size = new System.Drawing.Size(270, 247);
            this.groupControl_body.TabIndex = 4;
            this.groupControl_body.Text = "BODY 사양 (B)";
            // 
            // gridControl_body
            // 
            this.gridControl_body.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl_body.Location = new System.Drawing.Point(2, 22);
            this.gridControl_body.MainView = this.gridView_body;
            this.gridControl_body.Name = "gridControl_body";
            this.gridControl_body.Size = new System.Drawing.Size(266, 223);
            this.gridControl_body.TabIndex = 1;
            this.gridControl_body.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_body});
            // 
            // gridView_body
            // 
            this.gridView_body.GridControl = this.gridControl_body;
            this.gridView_body.Name = "gridView_body";
            this.gridView_body.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView_body.OptionsView.ShowDetailButtons = false;
            this.gridView_body.OptionsView.ShowGroupPanel = false;
            this.gridView_body.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridView_body.OptionsView.ShowIndicator = false;
            this.gridView_body.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridView_body.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // 
            // groupControl_myear
            // 
            this.groupControl_myear.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControl_myear.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControl_myear.Controls.Add(this.gridControl_myear);
            this.groupControl_myear.Location = new System.Drawing.Point(555, 363);
            this.groupControl_myear.Name = "groupControl_myear";
            this.groupControl_myear.Size = new System.Drawing.Size(270, 247);
            this.groupControl_myear.TabIndex = 3;
            this.groupControl_myear.Text = "연식정보 (Y)";
            // 
            // gridControl_myear
            // 
            this.gridControl_myear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl_myear.Location = new System.Drawing.Point(2, 22);
            this.gridControl_myear.MainView = this.gridView_myear;
            this.gridControl_myear.Name = "gridControl_myear";
            this.gridControl_myear.Size = new System.Drawing.Size(266, 223);
            this.gridControl_myear.TabIndex = 1;
            this.gridControl_myear.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_myear});
            // 
            // gridView_myear
            // 
            this.gridView_myear.GridControl = this.gridControl_myear;
            this.gridView_myear.Name = "gridView_myear";
            this.gridView_myear.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView_myear.OptionsView.ShowDetailButtons = false;
            this.gridView_myear.OptionsView.ShowGroupPanel = false;
            this.gridView_myear.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridView_myear.OptionsView.ShowIndicator = false;
            this.gridView_myear.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridView_myear.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // 
            // groupControl_region
            // 
            this.groupControl_region.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControl_region.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControl_region.Controls.Add(this.gridControl_region);
            this.groupControl_region.Location = new System.Drawing.Point(3, 6);
            this.groupControl_region.Name = "groupControl_region";
            this.groupControl_region.Size = new System.Drawing.Size(270, 351);
            this.groupControl_region.TabIndex = 0;
            this.groupControl_region.Text = "지역사양 (R)";
            // 
            // gridControl_region
            // 
            this.gridControl_region.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl_region.Location = new System.Drawing.Point(2, 22);
            this.gridControl_region.MainView = this.gridView_region;
            this.gridControl_region.Name = "gridControl_region";
            this.gridControl_region.Size = new System.Drawing.Size(266, 327);
            this.gridControl_region.TabIndex = 0;
            this.gridControl_region.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_region});
            // 
            // gridView_region
            // 
            this.gridView_region.GridControl = this.gridControl_region;
            this.gridView_region.Name = "gridView_region";
            this.gridView_region.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView_region.OptionsView.ShowDetailButtons = false;
            this.gridView_region.OptionsView.ShowGroupPanel = false;
            this.gridView_region.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridView_region.OptionsView.ShowIndicator = false;
            this.gridView_region.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridView_region.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // 
            // groupControl_engK
            // 
            this.groupControl_engK.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControl_engK.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControl_engK.Controls.Add(this.gridControl_engK);
            this.groupControl_engK.Location = new System.Drawing.Point(555, 6);
            this.groupControl_engK.Name = "groupControl_engK";
            this.groupControl_engK.Size = new System.Drawing.Size(270, 351);
            this.groupControl_engK.TabIndex = 2;
            this.groupControl_engK.Text = "ENG 종류 (K)";
            // 
            // gridControl_engK
            // 
            this.gridControl_engK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl_engK.Location = new System.Drawing.Point(2, 22);
            this.gridControl_engK.MainView = this.gridView_engK;
            this.gridControl_engK.Name = "gridControl_engK";
            this.gridControl_engK.Size = new System.Drawing.Size(266, 327);
            this.gridControl_engK.TabIndex = 1;
            this.gridControl_engK.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_engK});
            // 
            // gridView_engK
            // 
            this.gridView_engK.GridControl = this.gridControl_engK;
            this.gridView_engK.Name = "gridView_engK";
            this.gridView_engK.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView_engK.OptionsView.ShowDetailButtons = false;
            this.gridView_engK.OptionsView.ShowGroupPanel = false;
            this.gridView_engK.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridView_engK.OptionsView.ShowIndicator = false;
            this.gridView_engK.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridView_engK.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // 
            // groupControl_handle
            // 
            this.groupControl_handle.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControl_handle.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControl_handle.Controls.Add(this.gridControl_handle);
            this.groupControl_handle.Location = new System.Drawing.Point(831, 363);
            this.groupControl_handle.Name = "groupControl_handle";
            this.groupControl_handle.Size = new System.Drawing.Size(270, 247);
            this.groupControl_handle.TabIndex = 1;
            this.groupControl_handle.Text = "DRI사양 (D)";
            // 
            // gridControl_handle
            // 
            this.gridControl_handle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl_handle.Location = new System.Drawing.Point(2, 22);
            this.gridControl_handle.MainView = this.gridView_handle;
            this.gridControl_handle.Name = "gridControl_handle";
            this.gridControl_handle.Size = new System.Drawing.Size(266, 223);
            this.gridControl_handle.TabIndex = 1;
            this.gridControl_handle.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_handle});
            // 
            // gridView_handle
            // 
            this.gridView_handle.GridControl = this.gridControl_handle;
            this.gridView_handle.Name = "gridView_handle";
            this.gridView_handle.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView_handle.OptionsView.ShowDetailButtons = false;
            this.gridView_handle.OptionsView.ShowGroupPanel = false;
            this.gridView_handle.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridView_handle.OptionsView.ShowIndicator = false;
            this.gridView_handle.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridView_handle.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar_Manu});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem_export,
            this.barTopMostCheckitem,
            this.barButtonEditmode,
            this.barButtonItem_ToExcel,
            this.barButtonItem_Print,
            this.barButtonItem_import,
            this.barButtonWireListChk,
            this.ChangeListBtn,
            this.ecdCheckItem,
            this.ecdCompare,
            this.ecdVerification,
            this.barButtonItem_export});
            this.barManager.MainMenu = this.bar_Manu;
            this.barManager.MaxItemId = 18;
            // 
            // bar_Manu
            // 
            this.bar_Manu.BarName = "Manu";
            this.bar_Manu.DockCol = 0;
            this.bar_Manu.DockRow = 0;
            this.bar_Manu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar_Manu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonItem_import, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_export)});
            this.bar_Manu.OptionsBar.AllowQuickCustomization = false;
            this.bar_Manu.OptionsBar.AutoPopupMode = DevExpress.XtraBars.BarAutoPopupMode.None;
            this.bar_Manu.OptionsBar.DisableClose = true;
            this.bar_Manu.OptionsBar.DisableCustomization = true;
            this.bar_Manu.OptionsBar.DrawBorder = false;
            this.bar_Manu.OptionsBar.DrawDragBorder = false;
            this.bar_Manu.OptionsBar.MultiLine = true;
            this.bar_Manu.OptionsBar.UseWholeRow = true;
            this.bar_Manu.Text = "Manu";
            // 
            // barButtonItem_import
            // 
            this.barButtonItem_import.Caption = "Import";
            this.barButtonItem_import.Id = 9;
            this.barButtonItem_import.Name = "barButtonItem_import";
            this.barButtonItem_import.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_import_ItemClick);
            // 
            // barButtonItem_export
            // 
            this.barButtonItem_export.Caption = "Export";
            this.barButtonItem_export.Id = 17;
            this.barButtonItem_export.Name = "barButtonItem_export";
            this.barButtonItem_export.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_export_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1105, 21);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 637);
            this.barDockControlBottom.Size = new System.Drawing.Size(1105, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 21);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 616);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1105, 21);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 616);
            // 
            // barSubItem_export
            // 
            this.barSubItem_export.Caption = "Export";
            this.barSubItem_export.Id = 3;
            this.barSubItem_export.Name = "barSubItem_export";
            // 
            // barTopMostCheckitem
            // 
            this.barTopMostCheckitem.Caption = "TopMost";
            this.barTopMostCheckitem.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.AfterText;
            this.barTopMostCheckitem.Id = 4;
            this.barTopMostCheckitem.Name = "barTopMostCheckitem";
            // 
            // barButtonEditmode
            // 
            this.barButtonEditmode.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barButtonEditmode.Caption = "Read Only";
            this.barButtonEditmode.Id = 9;
            this.barButtonEditmode.ItemAppearance.Normal.ForeColor = System.Drawing.Color.Blue;
            this.barButtonEditmode.ItemAppearance.Normal.Options.UseForeColor = true;
            this.barButtonEditmode.Name = "barButtonEditmode";
            // 
            // barButtonItem_ToExcel
            // 
            this.barButtonItem_ToExcel.Caption = "To Excel";
            this.barButtonItem_ToExcel.Id = 7;
            this.barButtonItem_ToExcel.Name = "barButtonItem_ToExcel";
            // 
            // barButtonItem_Print
            // 
            this.barButtonItem_Print.Caption = "Print";
            this.barButtonItem_Print.Id = 8;
            this.barButtonItem_Print.Name = "barButtonItem_Print";
            // 
            // barButtonWireListChk
            // 
            this.barButtonWireListChk.Caption = "WireList Check";
            this.barButtonWireListChk.Id = 11;
            this.barButtonWireListChk.Name = "barButtonWireListChk";
            // 
            // ChangeListBtn
            // 
            this.ChangeListBtn.Caption = "Change List";
            this.ChangeListBtn.Enabled = false;
            this.ChangeListBtn.Id = 13;
            this.ChangeListBtn.Name = "ChangeListBtn";
            // 
            // ecdCheckItem
            // 
            this.ecdCheckItem.Caption = "ECD Check";
            this.ecdCheckItem.Enabled = false;
            this.ecdCheckItem.Id = 14;
            this.ecdCheckItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ecdCompare),
            new DevExpress.XtraBars.LinkPersistInfo(this.ecdVerification)});
            this.ecdCheckItem.Name = "ecdCheckItem";
            // 
            // ecdCompare
            // 
            this.ecdCompare.Caption = "ECD Compare";
            this.ecdCompare.Id = 15;
            this.ecdCompare.Name = "ecdCompare";
            // 
            // ecdVerification
            // 
            this.ecdVerification.Caption = "ECD Verification";
            this.ecdVerification.Id = 16;
            this.ecdVerification.Name = "ecdVerification";
            // 
            // OptionReferenceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1105, 637);
            this.Controls.Add(this.xtraScrollableControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "OptionReferenceForm";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "  Option Reference";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OptionReferenceForm_FormClosing);
            this.xtraScrollableControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_frame)).EndInit();
            this.groupControl_frame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_frame)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_frame)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_engE)).EndInit();
            this.groupControl_engE.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_engE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_engE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_mission)).EndInit();
            this.groupControl_mission.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_mission)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_mission)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_body)).EndInit();
            this.groupControl_body.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_body)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_body)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_myear)).EndInit();
            this.groupControl_myear.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_myear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_myear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_region)).EndInit();
            this.groupControl_region.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_region)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_region)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_engK)).EndInit();
            this.groupControl_engK.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_engK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_engK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_handle)).EndInit();
            this.groupControl_handle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_handle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_handle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private DevExpress.XtraEditors.GroupControl groupControl_region;
        private DevExpress.XtraEditors.GroupControl groupControl_handle;
        private DevExpress.XtraEditors.GroupControl groupControl_engK;
        private DevExpress.XtraEditors.GroupControl groupControl_mission;
        private DevExpress.XtraEditors.GroupControl groupControl_engE;
        private DevExpress.XtraEditors.GroupControl groupControl_body;
        private DevExpress.XtraEditors.GroupControl groupControl_myear;
        private DevExpress.XtraGrid.GridControl gridControl_region;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_region;
        private DevExpress.XtraGrid.GridControl gridControl_handle;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_handle;
        private DevExpress.XtraGrid.GridControl gridControl_engK;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_engK;
        private DevExpress.XtraGrid.GridControl gridControl_engE;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_engE;
        private DevExpress.XtraGrid.GridControl gridControl_mission;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_mission;
        private DevExpress.XtraGrid.GridControl gridControl_body;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_body;
        private DevExpress.XtraGrid.GridControl gridControl_myear;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_myear;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar bar_Manu;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_import;
        private DevExpress.XtraBars.BarSubItem barSubItem_export;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_ToExcel;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_Print;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarCheckItem barTopMostCheckitem;
        private DevExpress.XtraBars.BarButtonItem barButtonEditmode;
        private DevExpress.XtraBars.BarButtonItem barButtonWireListChk;
        private DevExpress.XtraBars.BarButtonItem ChangeListBtn;
        private DevExpress.XtraBars.BarSubItem ecdCheckItem;
        private DevExpress.XtraBars.BarButtonItem ecdCompare;
        private DevExpress.XtraBars.BarButtonItem ecdVerification;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_export;
        private DevExpress.XtraEditors.GroupControl groupControl_frame;
        private DevExpress.XtraGrid.GridControl gridControl_frame;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_frame;
    }
}
