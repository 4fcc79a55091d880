namespace WiringSystem.Presentor.Gui {
    partial class ConversionResultForm {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barMenu = new DevExpress.XtraBars.Bar();
            this.barSubItem = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem_toXls = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_toPrint = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonConversion = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.ReportTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.aPartNumber = new DevExpress.XtraEditors.LabelControl();
            this.sectionItem = new DevExpress.XtraEditors.LabelControl();
            this.bPartNumber = new DevExpress.XtraEditors.LabelControl();
            this.model = new DevExpress.XtraEditors.LabelControl();
            this.workdate = new DevExpress.XtraEditors.TextEdit();
            this.qty = new DevExpress.XtraEditors.TextEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.te_team = new DevExpress.XtraEditors.TextEdit();
            this.UsageResultgridControl = new DevExpress.XtraGrid.GridControl();
            this.UsageResultgridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.WireresultgridControl = new DevExpress.XtraGrid.GridControl();
            this.WireresultgridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.description = new DevExpress.XtraEditors.TextEdit();
            this.DWGTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.DWGcadControl = new ZenbeNex.CadControl();
            this.BOMTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.BOMgridControl = new DevExpress.XtraGrid.GridControl();
            this.BOMgridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.SUBTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.SUBgridControl = new DevExpress.XtraGrid.GridControl();
            this.SUBgridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tx_team = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            this.ReportTabPage.SuspendLayout();
            this.xtraScrollableControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.workdate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_team.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UsageResultgridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UsageResultgridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WireresultgridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WireresultgridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.description.Properties)).BeginInit();
            this.DWGTabPage.SuspendLayout();
            this.BOMTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BOMgridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BOMgridView)).BeginInit();
            this.SUBTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SUBgridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SUBgridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_team.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barMenu});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonConversion,
            this.barSubItem,
            this.barButtonItem_toXls,
            this.barButtonItem_toPrint});
            this.barManager.MainMenu = this.barMenu;
            this.barManager.MaxItemId = 5;
            // 
            // barMenu
            // 
            this.barMenu.BarName = "Main menu";
            this.barMenu.DockCol = 0;
            this.barMenu.DockRow = 0;
            this.barMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonConversion)});
            this.barMenu.OptionsBar.AllowQuickCustomization = false;
            this.barMenu.OptionsBar.AutoPopupMode = DevExpress.XtraBars.BarAutoPopupMode.None;
            this.barMenu.OptionsBar.DisableClose = true;
            this.barMenu.OptionsBar.DisableCustomization = true;
            this.barMenu.OptionsBar.DrawBorder = false;
            this.barMenu.OptionsBar.DrawDragBorder = false;
            this.barMenu.OptionsBar.MultiLine = true;
            this.barMenu.OptionsBar.UseWholeRow = true;
            this.barMenu.Text = "Main menu";
            // 
            // barSubItem
            // 
            this.barSubItem.Caption = "Export";
            this.barSubItem.Id = 2;
            this.barSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_toXls),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_toPrint)});
            this.barSubItem.Name = "barSubItem";
            // 
            // barButtonItem_toXls
            // 
            this.barButtonItem_toXls.Caption = "to Excel";
            this.barButtonItem_toXls.Id = 3;
            this.barButtonItem_toXls.Name = "barButtonItem_toXls";
            this.barButtonItem_toXls.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.exportExcel_ItemClick);
            // 
            // barButtonItem_toPrint
            // 
            this.barButtonItem_toPrint.Caption = "Print";
            this.barButtonItem_toPrint.Id = 4;
            this.barButtonItem_toPrint.Name = "barButtonItem_toPrint";
            this.barButtonItem_toPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.exportPrint_ItemClick);
            // 
            // barButtonConversion
            // 
            this.barButtonConversion.Caption = "Conversion";
            this.barButtonConversion.Id = 1;
            this.barButtonConversion.Name = "barButtonConversion";
            this.barButtonConversion.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Conversion_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1164, 21);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 632);
            this.barDockControlBottom.Size = new System.Drawing.Size(1164, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 21);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 611);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1164, 21);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 611);
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl.Location = new System.Drawing.Point(0, 21);
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.SelectedTabPage = this.ReportTabPage;
            this.xtraTabControl.Size = new System.Drawing.Size(1164, 611);
            this.xtraTabControl.TabIndex = 5;
            this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.ReportTabPage,
            this.DWGTabPage,
            this.BOMTabPage,
            this.SUBTabPage});
            this.xtraTabControl.Selected += new DevExpress.XtraTab.TabPageEventHandler(this.xtraTabControl_Selected);
            // 
            // ReportTabPage
            // 
            this.ReportTabPage.Controls.Add(this.xtraScrollableControl1);
            this.ReportTabPage.Name = "ReportTabPage";
            this.ReportTabPage.Size = new System.Drawing.Size(1158, 582);
            this.ReportTabPage.Text = "Report";
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Controls.Add(this.aPartNumber);
            this.xtraScrollableControl1.Controls.Add(this.sectionItem);
            this.xtraScrollableControl1.Controls.Add(this.bPartNumber);
            this.xtraScrollableControl1.Controls.Add(this.model);
            this.xtraScrollableControl1.Controls.Add(this.workdate);
            this.xtraScrollableControl1.Controls.Add(this.qty);
            this.xtraScrollableControl1.Controls.Add(this.labelControl11);
            this.xtraScrollableControl1.Controls.Add(this.labelControl12);
            this.xtraScrollableControl1.Controls.Add(this.labelControl10);
            this.xtraScrollableControl1.Controls.Add(this.te_team);
            this.xtraScrollableControl1.Controls.Add(this.UsageResultgridControl);
            this.xtraScrollableControl1.Controls.Add(this.labelControl9);
            this.xtraScrollableControl1.Controls.Add(this.WireresultgridControl);
            this.xtraScrollableControl1.Controls.Add(this.labelControl8);
            this.xtraScrollableControl1.Controls.Add(this.labelControl7);
            this.xtraScrollableControl1.Controls.Add(this.labelControl6);
            this.xtraScrollableControl1.Controls.Add(this.labelControl5);
            this.xtraScrollableControl1.Controls.Add(this.labelControl4);
            this.xtraScrollableControl1.Controls.Add(this.labelControl3);
            this.xtraScrollableControl1.Controls.Add(this.labelControl2);
            this.xtraScrollableControl1.Controls.Add(this.labelControl1);
            this.xtraScrollableControl1.Controls.Add(this.description);
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Size = new System.Drawing.Size(1158, 582);
            this.xtraScrollableControl1.TabIndex = 0;
            // 
            // aPartNumber
            // 
            this.aPartNumber.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aPartNumber.Location = new System.Drawing.Point(213, 100);
            this.aPartNumber.Name = "aPartNumber";
            this.aPartNumber.Size = new System.Drawing.Size(75, 16);
            this.aPartNumber.TabIndex = 22;
            this.aPartNumber.Text = "aPartNumber";
            // 
            // sectionItem
            // 
            this.sectionItem.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sectionItem.Location = new System.Drawing.Point(232, 74);
            this.sectionItem.Name = "sectionItem";
            this.sectionItem.Size = new System.Drawing.Size(66, 16);
            this.sectionItem.TabIndex = 22;
            this.sectionItem.Text = "sectionItem";
            // 
            // bPartNumber
            // 
            this.bPartNumber.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPartNumber.Location = new System.Drawing.Point(82, 100);
            this.bPartNumber.Name = "bPartNumber";
            this.bPartNumber.Size = new System.Drawing.Size(75, 16);
            this.bPartNumber.TabIndex = 21;
            this.bPartNumber.Text = "bPartNumber";
            // 
            // model
            // 
            this.model.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.model.Location = new System.Drawing.Point(82, 74);
            this.model.Name = "model";
            this.model.Size = new System.Drawing.Size(35, 16);
            this.model.TabIndex = 21;
            this.model.Text = "model";
            // 
            // workdate
            // 
            this.workdate.Location = new System.Drawing.Point(891, 72);
            this.workdate.Name = "workdate";
            this.workdate.Size = new System.Drawing.Size(86, 20);
            this.workdate.TabIndex = 20;
            // 
            // qty
            // 
            this.qty.EditValue = 1;
            this.qty.Location = new System.Drawing.Point(743, 72);
            this.qty.MenuManager = this.barManager;
            this.qty.Name = "qty";
            this.qty.Properties.Appearance.Options.UseTextOptions = true;
            this.qty.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.qty.Properties.Mask.EditMask = "d";
            this.qty.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.qty.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.qty.Size = new System.Drawing.Size(42, 20);
            this.qty.TabIndex = 20;
            this.qty.EditValueChanged += new System.EventHandler(this.qty_EditValueChanged);
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(705, 75);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(28, 14);
            this.labelControl11.TabIndex = 19;
            this.labelControl11.Text = "수량 :";
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(841, 75);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(38, 14);
            this.labelControl12.TabIndex = 18;
            this.labelControl12.Text = "작업일 :";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(501, 75);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(48, 14);
            this.labelControl10.TabIndex = 18;
            this.labelControl10.Text = "수행부서 :";
            // 
            // te_team
            // 
            this.te_team.EditValue = "";
            this.te_team.Location = new System.Drawing.Point(563, 72);
            this.te_team.MenuManager = this.barManager;
            this.te_team.Name = "te_team";
            this.te_team.Size = new System.Drawing.Size(88, 20);
            this.te_team.TabIndex = 17;
            // 
            // UsageResultgridControl
            // 
            this.UsageResultgridControl.Location = new System.Drawing.Point(44, 407);
            this.UsageResultgridControl.MainView = this.UsageResultgridView;
            this.UsageResultgridControl.MenuManager = this.barManager;
            this.UsageResultgridControl.Name = "UsageResultgridControl";
            this.UsageResultgridControl.Size = new System.Drawing.Size(933, 244);
            this.UsageResultgridControl.TabIndex = 16;
            this.UsageResultgridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.UsageResultgridView});
            // 
            // UsageResultgridView
            // 
            this.UsageResultgridView.GridControl = this.UsageResultgridControl;
            this.UsageResultgridView.Name = "UsageResultgridView";
            this.UsageResultgridView.OptionsView.ShowGroupPanel = false;
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelControl9.Location = new System.Drawing.Point(27, 387);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(142, 14);
            this.labelControl9.TabIndex = 15;
            this.labelControl9.Text = "3. 원자재 및 부자재 변경 내용";
            // 
            // WireresultgridControl
            // 
            this.WireresultgridControl.Location = new System.Drawing.Point(44, 163);
            this.WireresultgridControl.MainView = this.WireresultgridView;
            this.WireresultgridControl.MenuManager = this.barManager;
            this.WireresultgridControl.Name = "WireresultgridControl";
            this.WireresultgridControl.Size = new System.Drawing.Size(933, 205);
            this.WireresultgridControl.TabIndex = 14;
            this.WireresultgridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.WireresultgridView});
            // 
            // WireresultgridView
            // 
            this.WireresultgridView.GridControl = this.WireresultgridControl;
            this.WireresultgridView.Name = "WireresultgridView";
            this.WireresultgridView.OptionsView.ShowGroupPanel = false;
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelControl8.Location = new System.Drawing.Point(27, 143);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(84, 14);
            this.labelControl8.TabIndex = 13;
            this.labelControl8.Text = "2. 회로 변경 내역";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(348, 101);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(93, 14);
            this.labelControl7.TabIndex = 10;
            this.labelControl7.Text = "변경사유/변경내역 :";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(195, 101);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(12, 14);
            this.labelControl6.TabIndex = 8;
            this.labelControl6.Text = "→";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(44, 101);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(28, 14);
            this.labelControl5.TabIndex = 6;
            this.labelControl5.Text = "품번 :";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(194, 75);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(28, 14);
            this.labelControl4.TabIndex = 4;
            this.labelControl4.Text = "품명 :";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(44, 75);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(28, 14);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "차종 :";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelControl2.Location = new System.Drawing.Point(27, 52);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(56, 14);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "1. 작업개요";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Location = new System.Drawing.Point(11, 17);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(201, 19);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "▣ H/W 전환품 원가 산출 자료";
            // 
            // description
            // 
            this.description.Location = new System.Drawing.Point(463, 98);
            this.description.MenuManager = this.barManager;
            this.description.Name = "description";
            this.description.Size = new System.Drawing.Size(514, 20);
            this.description.TabIndex = 12;
            // 
            // DWGTabPage
            // 
            this.DWGTabPage.Controls.Add(this.DWGcadControl);
            this.DWGTabPage.Name = "DWGTabPage";
            this.DWGTabPage.Size = new System.Drawing.Size(1158, 582);
            this.DWGTabPage.Text = "도면 비교 결과";
            // 
            // DWGcadControl
            // 
            this.DWGcadControl.ApplySkipBlocksWhileCameraControlled = false;
            this.DWGcadControl.BackColor = System.Drawing.Color.Black;
            this.DWGcadControl.CanDrawHitTestBitmap = true;
            this.DWGcadControl.CrossHairColor = System.Drawing.Color.WhiteSmoke;
            this.DWGcadControl.CrossHairStyle = ZenbeNex.CrossHairStyle.Pickbox;
            this.DWGcadControl.CursorShown = true;
            this.DWGcadControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DWGcadControl.Id = null;
            this.DWGcadControl.Location = new System.Drawing.Point(0, 0);
            this.DWGcadControl.Name = "DWGcadControl";
            this.DWGcadControl.ShowGravitySnapbox = false;
            this.DWGcadControl.Size = new System.Drawing.Size(1158, 582);
            this.DWGcadControl.SizeControlTriggered = false;
            this.DWGcadControl.SurfaceColor = System.Drawing.Color.Black;
            this.DWGcadControl.TabIndex = 0;
            // 
            // BOMTabPage
            // 
            this.BOMTabPage.Controls.Add(this.BOMgridControl);
            this.BOMTabPage.Name = "BOMTabPage";
            this.BOMTabPage.Size = new System.Drawing.Size(1158, 582);
            this.BOMTabPage.Text = "Usage 비교 결과";
            // 
            // BOMgridControl
            // 
            this.BOMgridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BOMgridControl.Location = new System.Drawing.Point(0, 0);
            this.BOMgridControl.MainView = this.BOMgridView;
            this.BOMgridControl.MenuManager = this.barManager;
            this.BOMgridControl.Name = "BOMgridControl";
            this.BOMgridControl.Size = new System.Drawing.Size(1158, 582);
            this.BOMgridControl.TabIndex = 0;
            this.BOMgridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.BOMgridView});
            // 
            // BOMgridView
            // 
            this.BOMgridView.GridControl = this.BOMgridControl;
            this.BOMgridView.Name = "BOMgridView";
            this.BOMgridView.OptionsView.ColumnAutoWidth = false;
            this.BOMgridView.OptionsView.EnableAppearanceEvenRow = true;
            this.BOMgridView.OptionsView.ShowGroupPanel = false;
            // 
            // SUBTabPage
            // 
            this.SUBTabPage.Controls.Add(this.SUBgridControl);
            this.SUBTabPage.Name = "SUBTabPage";
            this.SUBTabPage.Size = new System.Drawing.Size(1158, 582);
            this.SUBTabPage.Text = "SubList 비교 결과";
            // 
            // SUBgridControl
            // 
            this.SUBgridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SUBgridControl.Location = new System.Drawing.Point(0, 0);
            this.SUBgridControl.MainView = this.SUBgridView;
            this.SUBgridControl.MenuManager = this.barManager;
            this.SUBgridControl.Name = "SUBgridControl";
            this.SUBgridControl.Size = new System.Drawing.Size(1158, 582);
            this.SUBgridControl.TabIndex = 1;
            this.SUBgridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.SUBgridView});
            // 
            // SUBgridView
            // 
            this.SUBgridView.GridControl = this.SUBgridControl;
            this.SUBgridView.Name = "SUBgridView";
            this.SUBgridView.OptionsView.ColumnAutoWidth = false;
            this.SUBgridView.OptionsView.EnableAppearanceEvenRow = true;
            this.SUBgridView.OptionsView.ShowGroupPanel = false;
            // 
            // tx_team
            // 
            this.tx_team.EditValue = "생산관리팀";
            this.tx_team.Location = new System.Drawing.Point(563, 72);
            this.tx_team.MenuManager = this.barManager;
            this.tx_team.Name = "tx_team";
            this.tx_team.Size = new System.Drawing.Size(88, 20);
            this.tx_team.TabIndex = 17;
            // 
            // ConversionResultForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1164, 632);
            this.Controls.Add(this.xtraTabControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ConversionResultForm";
            this.Text = "Conversion Report";
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.xtraTabControl.ResumeLayout(false);
            this.ReportTabPage.ResumeLayout(false);
            this.xtraScrollableControl1.ResumeLayout(false);
            this.xtraScrollableControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.workdate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_team.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UsageResultgridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UsageResultgridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WireresultgridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WireresultgridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.description.Properties)).EndInit();
            this.DWGTabPage.ResumeLayout(false);
            this.BOMTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BOMgridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BOMgridView)).EndInit();
            this.SUBTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SUBgridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SUBgridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_team.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #region Component Designer generated code
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar barMenu;
        private DevExpress.XtraBars.BarSubItem barSubItem;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_toXls;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_toPrint;
        private DevExpress.XtraBars.BarButtonItem barButtonConversion;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;

        private DevExpress.XtraTab.XtraTabControl xtraTabControl;
        private DevExpress.XtraTab.XtraTabPage BOMTabPage;
        private DevExpress.XtraTab.XtraTabPage DWGTabPage;
        private DevExpress.XtraTab.XtraTabPage SUBTabPage;
        private DevExpress.XtraGrid.GridControl BOMgridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView BOMgridView;
        private DevExpress.XtraGrid.GridControl SUBgridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView SUBgridView;
        private DevExpress.XtraTab.XtraTabPage ReportTabPage;
        private ZenbeNex.CadControl DWGcadControl;
        private DevExpress.XtraGrid.GridControl UsageResultgridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView UsageResultgridView;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraGrid.GridControl WireresultgridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView WireresultgridView;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit description;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private DevExpress.XtraEditors.TextEdit workdate;
        private DevExpress.XtraEditors.TextEdit qty;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.TextEdit te_team;
        private DevExpress.XtraEditors.LabelControl aPartNumber;
        private DevExpress.XtraEditors.LabelControl sectionItem;
        private DevExpress.XtraEditors.LabelControl bPartNumber;
        private DevExpress.XtraEditors.LabelControl model;
        private DevExpress.XtraEditors.TextEdit tx_team;        

        #endregion
    }
}
