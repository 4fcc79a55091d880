namespace WiringSystem.Presentor.Gui
{
    partial class CircuitCheckDataGenForm
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너 생성된 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CircuitCheckDataGenForm));
            this.mainTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.tapPage_Connector = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl_Connector = new DevExpress.XtraGrid.GridControl();
            this.gridView_Connector = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tapPage_Connector2 = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl_Connector2 = new DevExpress.XtraGrid.GridControl();
            this.gridView_Connector2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tapPage_Circuit = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl_Circuit = new DevExpress.XtraGrid.GridControl();
            this.gridView_Circuit = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tapPage_Circuit2 = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl_Circuit2 = new DevExpress.XtraGrid.GridControl();
            this.gridView_Circuit2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tapPage_Part = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl_Part = new DevExpress.XtraGrid.GridControl();
            this.gridView_Part = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.tapPage_LED = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl_LED = new DevExpress.XtraGrid.GridControl();
            this.gridView_LED = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.btn_DWG = new DevExpress.XtraBars.BarButtonItem();
            this.btn_save = new DevExpress.XtraBars.BarButtonItem();
            this.btn_open = new DevExpress.XtraBars.BarButtonItem();
            this.edit_new = new DevExpress.XtraBars.BarButtonItem();
            this.edit_del = new DevExpress.XtraBars.BarButtonItem();
            this.edit_insert = new DevExpress.XtraBars.BarButtonItem();
            this.btn_ECD = new DevExpress.XtraBars.BarButtonItem();
            this.btn_rvw = new DevExpress.XtraBars.BarButtonItem();
            this.btn_excel = new DevExpress.XtraBars.BarButtonItem();
            this.btn_SubItem = new DevExpress.XtraBars.BarButtonItem();
            this.btn_ShortbarLibrary = new DevExpress.XtraBars.BarButtonItem();
            this.btn_toolling = new DevExpress.XtraBars.BarButtonItem();
            this.btn_ALC = new DevExpress.XtraBars.BarButtonItem();
            this.btn_ptnProp = new DevExpress.XtraBars.BarButtonItem();
            this.barLinkContainerItem1 = new DevExpress.XtraBars.BarLinkContainerItem();
            this.ribbonPage_Connector = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.group__File = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.group_Input = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.group_Edit = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.group_verifycation = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.group_Library = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.label_path = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.mainTabControl)).BeginInit();
            this.mainTabControl.SuspendLayout();
            this.tapPage_Connector.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_Connector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Connector)).BeginInit();
            this.tapPage_Connector2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_Connector2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Connector2)).BeginInit();
            this.tapPage_Circuit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_Circuit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Circuit)).BeginInit();
            this.tapPage_Circuit2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_Circuit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Circuit2)).BeginInit();
            this.tapPage_Part.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_Part)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Part)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            this.tapPage_LED.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_LED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_LED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainTabControl
            // 
            this.mainTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTabControl.Location = new System.Drawing.Point(0, 147);
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedTabPage = this.tapPage_Connector;
            this.mainTabControl.Size = new System.Drawing.Size(968, 520);
            this.mainTabControl.TabIndex = 1;
            this.mainTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tapPage_Connector,
            this.tapPage_Connector2,
            this.tapPage_Circuit,
            this.tapPage_Circuit2,
            this.tapPage_Part,
            this.tapPage_LED});
            // 
            // tapPage_Connector
            // 
            this.tapPage_Connector.Controls.Add(this.gridControl_Connector);
            this.tapPage_Connector.Name = "tapPage_Connector";
            this.tapPage_Connector.Size = new System.Drawing.Size(962, 491);
            this.tapPage_Connector.Text = "Connector";
            // 
            // gridControl_Connector
            // 
            this.gridControl_Connector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl_Connector.Location = new System.Drawing.Point(0, 0);
            this.gridControl_Connector.MainView = this.gridView_Connector;
            this.gridControl_Connector.Name = "gridControl_Connector";
            this.gridControl_Connector.Size = new System.Drawing.Size(962, 491);
            this.gridControl_Connector.TabIndex = 0;
            this.gridControl_Connector.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_Connector});
            this.gridControl_Connector.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControl_Connector_KeyDown);
            // 
            // gridView_Connector
            // 
            this.gridView_Connector.GridControl = this.gridControl_Connector;
            this.gridView_Connector.Name = "gridView_Connector";
            this.gridView_Connector.OptionsFind.AlwaysVisible = true;
            this.gridView_Connector.OptionsPrint.AutoWidth = false;
            this.gridView_Connector.OptionsView.AllowCellMerge = true;
            this.gridView_Connector.OptionsView.ColumnAutoWidth = false;
            this.gridView_Connector.OptionsView.ShowGroupPanel = false;
            this.gridView_Connector.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridView_Connector.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridView_Connector.CellMerge += new DevExpress.XtraGrid.Views.Grid.CellMergeEventHandler(this.gridView_Connector_CellMerge);
            this.gridView_Connector.ShownEditor += new System.EventHandler(this.gridView_ShownEditor);
            this.gridView_Connector.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseDown);
            // 
            // tapPage_Connector2
            // 
            this.tapPage_Connector2.Controls.Add(this.gridControl_Connector2);
            this.tapPage_Connector2.Name = "tapPage_Connector2";
            this.tapPage_Connector2.Size = new System.Drawing.Size(962, 491);
            this.tapPage_Connector2.Text = "Connector Step2";
            // 
            // gridControl_Connector2
            // 
            this.gridControl_Connector2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl_Connector2.Location = new System.Drawing.Point(0, 0);
            this.gridControl_Connector2.MainView = this.gridView_Connector2;
            this.gridControl_Connector2.Name = "gridControl_Connector2";
            this.gridControl_Connector2.Size = new System.Drawing.Size(962, 491);
            this.gridControl_Connector2.TabIndex = 1;
            this.gridControl_Connector2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_Connector2});
            // 
            // gridView_Connector2
            // 
            this.gridView_Connector2.GridControl = this.gridControl_Connector2;
            this.gridView_Connector2.Name = "gridView_Connector2";
            this.gridView_Connector2.OptionsFind.AlwaysVisible = true;
            this.gridView_Connector2.OptionsPrint.AutoWidth = false;
            this.gridView_Connector2.OptionsView.AllowCellMerge = true;
            this.gridView_Connector2.OptionsView.ColumnAutoWidth = false;
            this.gridView_Connector2.OptionsView.ShowGroupPanel = false;
            this.gridView_Connector2.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridView_Connector2.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridView_Connector2.ShownEditor += new System.EventHandler(this.gridView_ShownEditor);
            this.gridView_Connector2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseDown);
            this.gridView_Connector2.CellMerge += new DevExpress.XtraGrid.Views.Grid.CellMergeEventHandler(this.gridView_Connector_CellMerge);
            // 
            // tapPage_Circuit
            // 
            this.tapPage_Circuit.Controls.Add(this.gridControl_Circuit);
            this.tapPage_Circuit.Name = "tapPage_Circuit";
            this.tapPage_Circuit.Size = new System.Drawing.Size(962, 491);
            this.tapPage_Circuit.Text = "Circuit";
            // 
            // gridControl_Circuit
            // 
            this.gridControl_Circuit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl_Circuit.Location = new System.Drawing.Point(0, 0);
            this.gridControl_Circuit.MainView = this.gridView_Circuit;
            this.gridControl_Circuit.Name = "gridControl_Circuit";
            this.gridControl_Circuit.Size = new System.Drawing.Size(962, 491);
            this.gridControl_Circuit.TabIndex = 1;
            this.gridControl_Circuit.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_Circuit});
            // 
            // gridView_Circuit
            // 
            this.gridView_Circuit.GridControl = this.gridControl_Circuit;
            this.gridView_Circuit.Name = "gridView_Circuit";
            this.gridView_Circuit.OptionsFind.AlwaysVisible = true;
            this.gridView_Circuit.OptionsPrint.AutoWidth = false;
            this.gridView_Circuit.OptionsView.ColumnAutoWidth = false;
            this.gridView_Circuit.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView_Circuit.OptionsView.ShowGroupPanel = false;
            this.gridView_Circuit.ShownEditor += new System.EventHandler(this.gridView_ShownEditor);
            this.gridView_Circuit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseDown);
            // 
            // tapPage_Circuit2
            // 
            this.tapPage_Circuit2.Controls.Add(this.gridControl_Circuit2);
            this.tapPage_Circuit2.Name = "tapPage_Circuit2";
            this.tapPage_Circuit2.Size = new System.Drawing.Size(962, 491);
            this.tapPage_Circuit2.Text = "Circuit Step2";
            // 
            // gridControl_Circuit2
            // 
            this.gridControl_Circuit2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl_Circuit2.Location = new System.Drawing.Point(0, 0);
            this.gridControl_Circuit2.MainView = this.gridView_Circuit2;
            this.gridControl_Circuit2.Name = "gridControl_Circuit2";
            this.gridControl_Circuit2.Size = new System.Drawing.Size(962, 491);
            this.gridControl_Circuit2.TabIndex = 1;
            this.gridControl_Circuit2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_Circuit2});
            // 
            // gridView_Circuit2
            // 
            this.gridView_Circuit2.GridControl = this.gridControl_Circuit2;
            this.gridView_Circuit2.Name = "gridView_Circuit2";
            this.gridView_Circuit2.OptionsFind.AlwaysVisible = true;
            this.gridView_Circuit2.OptionsPrint.AutoWidth = false;
            this.gridView_Circuit2.OptionsView.ColumnAutoWidth = false;
            this.gridView_Circuit2.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView_Circuit2.OptionsView.ShowGroupPanel = false;
            this.gridView_Circuit2.ShownEditor += new System.EventHandler(this.gridView_ShownEditor);
            this.gridView_Circuit2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseDown);
            // 
            // tapPage_Part
            // 
            this.tapPage_Part.Controls.Add(this.gridControl_Part);
            this.tapPage_Part.Name = "tapPage_Part";
            this.tapPage_Part.Size = new System.Drawing.Size(962, 491);
            this.tapPage_Part.Text = "Part";
            // 
            // gridControl_Part
            // 
            this.gridControl_Part.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl_Part.Location = new System.Drawing.Point(0, 0);
            this.gridControl_Part.MainView = this.gridView_Part;
            this.gridControl_Part.Name = "gridControl_Part";
            this.gridControl_Part.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ItemCheckEdit});
            this.gridControl_Part.Size = new System.Drawing.Size(962, 491);
            this.gridControl_Part.TabIndex = 1;
            this.gridControl_Part.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_Part});
            // 
            // gridView_Part
            // 
            this.gridView_Part.GridControl = this.gridControl_Part;
            this.gridView_Part.Name = "gridView_Part";
            this.gridView_Part.OptionsFind.AlwaysVisible = true;
            this.gridView_Part.OptionsPrint.AutoWidth = false;
            this.gridView_Part.OptionsView.ColumnAutoWidth = false;
            this.gridView_Part.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView_Part.OptionsView.ShowGroupPanel = false;
            this.gridView_Part.ShownEditor += new System.EventHandler(this.gridView_ShownEditor);
            this.gridView_Part.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseDown);
            // 
            // ItemCheckEdit
            // 
            this.ItemCheckEdit.Caption = "Check";
            this.ItemCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.ItemCheckEdit.ImageIndexChecked = 0;
            this.ItemCheckEdit.ImageIndexGrayed = 1;
            this.ItemCheckEdit.ImageIndexUnchecked = 1;
            this.ItemCheckEdit.Images = this.imageCollection;
            this.ItemCheckEdit.Name = "ItemCheckEdit";
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.Images.SetKeyName(0, "checked.png");
            this.imageCollection.Images.SetKeyName(1, "unchecked.png");
            // 
            // tapPage_LED
            // 
            this.tapPage_LED.Controls.Add(this.gridControl_LED);
            this.tapPage_LED.Name = "tapPage_LED";
            this.tapPage_LED.Size = new System.Drawing.Size(962, 491);
            this.tapPage_LED.Text = "LED";
            // 
            // gridControl_LED
            // 
            this.gridControl_LED.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl_LED.Location = new System.Drawing.Point(0, 0);
            this.gridControl_LED.MainView = this.gridView_LED;
            this.gridControl_LED.Name = "gridControl_LED";
            this.gridControl_LED.Size = new System.Drawing.Size(962, 491);
            this.gridControl_LED.TabIndex = 1;
            this.gridControl_LED.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_LED});
            // 
            // gridView_LED
            // 
            this.gridView_LED.GridControl = this.gridControl_LED;
            this.gridView_LED.Name = "gridView_LED";
            this.gridView_LED.OptionsFind.AlwaysVisible = true;
            this.gridView_LED.OptionsPrint.AutoWidth = false;
            this.gridView_LED.OptionsView.ColumnAutoWidth = false;
            this.gridView_LED.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView_LED.OptionsView.ShowGroupPanel = false;
            this.gridView_LED.ShownEditor += new System.EventHandler(this.gridView_ShownEditor);
            this.gridView_LED.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseDown);
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.btn_DWG,
            this.btn_save,
            this.btn_open,
            this.edit_new,
            this.edit_del,
            this.edit_insert,
            this.btn_ECD,
            this.btn_rvw,
            this.btn_excel,
            this.btn_SubItem,
            this.btn_ShortbarLibrary,
            this.btn_toolling,
            this.btn_ALC,
            this.btn_ptnProp,
            this.barLinkContainerItem1});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 8;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage_Connector});
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.Size = new System.Drawing.Size(968, 147);
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // btn_DWG
            // 
            this.btn_DWG.Caption = "커넥터 심볼";
            this.btn_DWG.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btn_DWG.Glyph = ((System.Drawing.Image)(resources.GetObject("btn_DWG.Glyph")));
            this.btn_DWG.Id = 1;
            this.btn_DWG.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btn_DWG.LargeGlyph")));
            this.btn_DWG.Name = "btn_DWG";
            this.btn_DWG.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_DWG_ItemClick);
            // 
            // btn_save
            // 
            this.btn_save.Caption = "저장";
            this.btn_save.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btn_save.Glyph = ((System.Drawing.Image)(resources.GetObject("btn_save.Glyph")));
            this.btn_save.Id = 2;
            this.btn_save.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btn_save.LargeGlyph")));
            this.btn_save.Name = "btn_save";
            this.btn_save.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_save_ItemClick);
            // 
            // btn_open
            // 
            this.btn_open.Caption = "열기";
            this.btn_open.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btn_open.Glyph = ((System.Drawing.Image)(resources.GetObject("btn_open.Glyph")));
            this.btn_open.Id = 3;
            this.btn_open.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btn_open.LargeGlyph")));
            this.btn_open.Name = "btn_open";
            this.btn_open.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_open_ItemClick);
            // 
            // edit_new
            // 
            this.edit_new.Caption = "새로만들기";
            this.edit_new.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.edit_new.Glyph = ((System.Drawing.Image)(resources.GetObject("edit_new.Glyph")));
            this.edit_new.Id = 4;
            this.edit_new.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("edit_new.LargeGlyph")));
            this.edit_new.Name = "edit_new";
            this.edit_new.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.edit_new_ItemClick);
            // 
            // edit_del
            // 
            this.edit_del.Caption = "삭제";
            this.edit_del.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.edit_del.Glyph = ((System.Drawing.Image)(resources.GetObject("edit_del.Glyph")));
            this.edit_del.Id = 6;
            this.edit_del.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("edit_del.LargeGlyph")));
            this.edit_del.Name = "edit_del";
            this.edit_del.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.edit_del_ItemClick);
            // 
            // edit_insert
            // 
            this.edit_insert.Caption = "삽입";
            this.edit_insert.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.edit_insert.Glyph = ((System.Drawing.Image)(resources.GetObject("edit_insert.Glyph")));
            this.edit_insert.Id = 9;
            this.edit_insert.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("edit_insert.LargeGlyph")));
            this.edit_insert.Name = "edit_insert";
            this.edit_insert.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.edit_insert_ItemClick);
            // 
            // btn_ECD
            // 
            this.btn_ECD.Caption = "ECD";
            this.btn_ECD.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btn_ECD.Glyph = ((System.Drawing.Image)(resources.GetObject("btn_ECD.Glyph")));
            this.btn_ECD.Id = 1;
            this.btn_ECD.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btn_ECD.LargeGlyph")));
            this.btn_ECD.Name = "btn_ECD";
            this.btn_ECD.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_ECD_ItemClick);
            // 
            // btn_rvw
            // 
            this.btn_rvw.Caption = "자료점검";
            this.btn_rvw.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btn_rvw.Glyph = ((System.Drawing.Image)(resources.GetObject("btn_rvw.Glyph")));
            this.btn_rvw.Id = 2;
            this.btn_rvw.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btn_rvw.LargeGlyph")));
            this.btn_rvw.Name = "btn_rvw";
            this.btn_rvw.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_rvw_ItemClick);
            // 
            // btn_excel
            // 
            this.btn_excel.Caption = "엑셀저장";
            this.btn_excel.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btn_excel.Glyph = ((System.Drawing.Image)(resources.GetObject("btn_excel.Glyph")));
            this.btn_excel.Id = 3;
            this.btn_excel.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btn_excel.LargeGlyph")));
            this.btn_excel.Name = "btn_excel";
            this.btn_excel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_excel_ItemClick);
            // 
            // btn_SubItem
            // 
            this.btn_SubItem.Caption = "서브아이템 추가";
            this.btn_SubItem.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btn_SubItem.Glyph = ((System.Drawing.Image)(resources.GetObject("btn_SubItem.Glyph")));
            this.btn_SubItem.Id = 1;
            this.btn_SubItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btn_SubItem.LargeGlyph")));
            this.btn_SubItem.Name = "btn_SubItem";
            this.btn_SubItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_SubItem_ItemClick);
            // 
            // btn_ShortbarLibrary
            // 
            this.btn_ShortbarLibrary.Caption = "쇼트바 라이브러리";
            this.btn_ShortbarLibrary.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btn_ShortbarLibrary.Glyph = ((System.Drawing.Image)(resources.GetObject("btn_ShortbarLibrary.Glyph")));
            this.btn_ShortbarLibrary.Id = 3;
            this.btn_ShortbarLibrary.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btn_ShortbarLibrary.LargeGlyph")));
            this.btn_ShortbarLibrary.Name = "btn_ShortbarLibrary";
            this.btn_ShortbarLibrary.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_ShortbarLibrary_ItemClick);
            // 
            // btn_toolling
            // 
            this.btn_toolling.Caption = "툴링리스트";
            this.btn_toolling.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btn_toolling.Glyph = ((System.Drawing.Image)(resources.GetObject("btn_toolling.Glyph")));
            this.btn_toolling.Id = 4;
            this.btn_toolling.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btn_toolling.LargeGlyph")));
            this.btn_toolling.Name = "btn_toolling";
            this.btn_toolling.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_toolling_ItemClick);
            // 
            // btn_ALC
            // 
            this.btn_ALC.Caption = "ALC코드";
            this.btn_ALC.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btn_ALC.Glyph = ((System.Drawing.Image)(resources.GetObject("btn_ALC.Glyph")));
            this.btn_ALC.Id = 5;
            this.btn_ALC.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btn_ALC.LargeGlyph")));
            this.btn_ALC.Name = "btn_ALC";
            this.btn_ALC.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_ALC_ItemClick);
            // 
            // btn_ptnProp
            // 
            this.btn_ptnProp.Caption = "PartList 추가정보";
            this.btn_ptnProp.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btn_ptnProp.Glyph = ((System.Drawing.Image)(resources.GetObject("btn_ptnProp.Glyph")));
            this.btn_ptnProp.Id = 6;
            this.btn_ptnProp.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btn_ptnProp.LargeGlyph")));
            this.btn_ptnProp.Name = "btn_ptnProp";
            this.btn_ptnProp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_ptnProp_ItemClick);
            // 
            // barLinkContainerItem1
            // 
            this.barLinkContainerItem1.Caption = "barLinkContainerItem1";
            this.barLinkContainerItem1.Id = 7;
            this.barLinkContainerItem1.Name = "barLinkContainerItem1";
            // 
            // ribbonPage_Connector
            // 
            this.ribbonPage_Connector.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.group__File,
            this.group_Input,
            this.group_Edit,
            this.group_verifycation,
            this.group_Library});
            this.ribbonPage_Connector.Name = "ribbonPage_Connector";
            this.ribbonPage_Connector.Text = "메뉴";
            // 
            // group__File
            // 
            this.group__File.AllowTextClipping = false;
            this.group__File.ItemLinks.Add(this.btn_open);
            this.group__File.ItemLinks.Add(this.btn_save);
            this.group__File.ItemLinks.Add(this.edit_new);
            this.group__File.ItemLinks.Add(this.btn_excel);
            this.group__File.Name = "group__File";
            this.group__File.ShowCaptionButton = false;
            this.group__File.Text = "파일";
            // 
            // group_Input
            // 
            this.group_Input.ItemLinks.Add(this.btn_DWG);
            this.group_Input.ItemLinks.Add(this.btn_ECD);
            this.group_Input.ItemLinks.Add(this.btn_toolling);
            this.group_Input.ItemLinks.Add(this.btn_SubItem);
            this.group_Input.ItemLinks.Add(this.btn_ALC);
            this.group_Input.ItemLinks.Add(this.btn_ptnProp);
            this.group_Input.Name = "group_Input";
            this.group_Input.Text = "자료참고";
            // 
            // group_Edit
            // 
            this.group_Edit.AllowTextClipping = false;
            this.group_Edit.ItemLinks.Add(this.edit_insert);
            this.group_Edit.ItemLinks.Add(this.edit_del);
            this.group_Edit.Name = "group_Edit";
            this.group_Edit.ShowCaptionButton = false;
            this.group_Edit.Text = "수정";
            // 
            // group_verifycation
            // 
            this.group_verifycation.ItemLinks.Add(this.btn_rvw);
            this.group_verifycation.Name = "group_verifycation";
            this.group_verifycation.Text = "자료점검";
            // 
            // group_Library
            // 
            this.group_Library.ItemLinks.Add(this.btn_ShortbarLibrary);
            this.group_Library.Name = "group_Library";
            this.group_Library.Text = "라이브러리";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.label_path);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 667);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(968, 26);
            this.panelControl1.TabIndex = 1;
            // 
            // label_path
            // 
            this.label_path.Location = new System.Drawing.Point(14, 6);
            this.label_path.Name = "label_path";
            this.label_path.Size = new System.Drawing.Size(73, 14);
            this.label_path.TabIndex = 0;
            this.label_path.Text = "Design path :";
            // 
            // CircuitCheckDataGenForm
            // 
            this.AllowFormGlass = DevExpress.Utils.DefaultBoolean.True;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(968, 693);
            this.Controls.Add(this.mainTabControl);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.ribbonControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CircuitCheckDataGenForm";
            this.Ribbon = this.ribbonControl1;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Circuit check data generator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CircuitCheckDataGenForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.mainTabControl)).EndInit();
            this.mainTabControl.ResumeLayout(false);
            this.tapPage_Connector.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_Connector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Connector)).EndInit();
            this.tapPage_Connector2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_Connector2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Connector2)).EndInit();
            this.tapPage_Circuit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_Circuit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Circuit)).EndInit();
            this.tapPage_Circuit2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_Circuit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Circuit2)).EndInit();
            this.tapPage_Part.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_Part)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Part)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            this.tapPage_LED.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_LED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_LED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl mainTabControl;
        private DevExpress.XtraTab.XtraTabPage tapPage_Connector;        
        private DevExpress.XtraTab.XtraTabPage tapPage_Connector2;        
        private DevExpress.XtraTab.XtraTabPage tapPage_Circuit;        
        private DevExpress.XtraTab.XtraTabPage tapPage_Circuit2;        
        private DevExpress.XtraTab.XtraTabPage tapPage_Part;        
        private DevExpress.XtraTab.XtraTabPage tapPage_LED;        
        private DevExpress.XtraGrid.GridControl gridControl_Connector;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_Connector;
        private DevExpress.XtraGrid.GridControl gridControl_Connector2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_Connector2;
        private DevExpress.XtraGrid.GridControl gridControl_Circuit;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_Circuit;
        private DevExpress.XtraGrid.GridControl gridControl_Circuit2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_Circuit2;
        private DevExpress.XtraGrid.GridControl gridControl_Part;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_Part;
        private DevExpress.XtraGrid.GridControl gridControl_LED;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_LED;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage_Connector;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup group__File;
        private DevExpress.XtraBars.BarButtonItem btn_DWG;
        private DevExpress.XtraBars.BarButtonItem btn_save;
        private DevExpress.XtraBars.BarButtonItem btn_open;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup group_Edit;
        private DevExpress.XtraBars.BarButtonItem edit_new;
        private DevExpress.XtraBars.BarButtonItem edit_del;
        private DevExpress.XtraBars.BarButtonItem edit_insert;
        private DevExpress.XtraBars.BarButtonItem btn_ECD;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup group_Input;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup group_verifycation;
        private DevExpress.XtraBars.BarButtonItem btn_rvw;
        private DevExpress.XtraBars.BarButtonItem btn_excel;        
        private DevExpress.XtraBars.BarButtonItem btn_SubItem;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl label_path;
        private DevExpress.XtraBars.BarButtonItem btn_ShortbarLibrary;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup group_Library;
        private DevExpress.XtraBars.BarButtonItem btn_toolling;
        private DevExpress.XtraBars.BarButtonItem btn_ALC;
        private DevExpress.XtraBars.BarButtonItem btn_ptnProp;
        private DevExpress.XtraBars.BarLinkContainerItem barLinkContainerItem1;
        private DevExpress.Utils.ImageCollection imageCollection;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ItemCheckEdit;

    }
}
