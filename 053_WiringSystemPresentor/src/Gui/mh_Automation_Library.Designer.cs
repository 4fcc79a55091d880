using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using DevExpress.XtraBars;

namespace WiringSystem.Presentor.Gui
{
    partial class mh_Automation_Library
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mh_Automation_Library));
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.barButtonItem_ToExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Print = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_import = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Save = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_MtDn = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_MtUp = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.mattypeMgr = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.tabControl_Main = new DevExpress.XtraTab.XtraTabControl();
            this.tabPagePlace = new DevExpress.XtraTab.XtraTabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gridControlPlaceAssy = new DevExpress.XtraGrid.GridControl();
            this.gridViewPlaceAssy = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gridControlPlaceCrimp = new DevExpress.XtraGrid.GridControl();
            this.gridViewPlaceCrimp = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.ComboSubsidiaryList = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.tabPageUPH = new DevExpress.XtraTab.XtraTabPage();
            this.gridControlUPH = new DevExpress.XtraGrid.GridControl();
            this.gridViewUPH = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.repositoryItemNumeric = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.tabPageEquipMain = new DevExpress.XtraTab.XtraTabPage();
            this.tabControlEquip = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageEquipCrimp = new DevExpress.XtraTab.XtraTabPage();
            this.gridControlEquipCrimp = new DevExpress.XtraGrid.GridControl();
            this.gridViewEquipCrimp = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.tabPageEquipAssy = new DevExpress.XtraTab.XtraTabPage();
            this.gridControlEquipAssy = new DevExpress.XtraGrid.GridControl();
            this.gridViewEquipAssy = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.repositoryItemPrice = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemValue = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.tabPageSTMain = new DevExpress.XtraTab.XtraTabPage();
            this.tabControlST = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageST_Sub = new DevExpress.XtraTab.XtraTabPage();
            this.gridControlST_Sub = new DevExpress.XtraGrid.GridControl();
            this.gridViewST_Sub = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.repositoryItemFomulaTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.tabPageST_Assy = new DevExpress.XtraTab.XtraTabPage();
            this.gridControlST_Assy = new DevExpress.XtraGrid.GridControl();
            this.gridViewST_Assy = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.tabPageUsesrLevel = new DevExpress.XtraTab.XtraTabPage();
            this.gridControlUserLevel = new DevExpress.XtraGrid.GridControl();
            this.gridViewUserLevel = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl_Main)).BeginInit();
            this.tabControl_Main.SuspendLayout();
            this.tabPagePlace.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlPlaceAssy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPlaceAssy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlPlaceCrimp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPlaceCrimp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboSubsidiaryList)).BeginInit();
            this.tabPageUPH.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlUPH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewUPH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemNumeric)).BeginInit();
            this.tabPageEquipMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlEquip)).BeginInit();
            this.tabControlEquip.SuspendLayout();
            this.tabPageEquipCrimp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlEquipCrimp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewEquipCrimp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
            this.tabPageEquipAssy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlEquipAssy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewEquipAssy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemValue)).BeginInit();
            this.tabPageSTMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlST)).BeginInit();
            this.tabControlST.SuspendLayout();
            this.tabPageST_Sub.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlST_Sub)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewST_Sub)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFomulaTextEdit)).BeginInit();
            this.tabPageST_Assy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlST_Assy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewST_Assy)).BeginInit();
            this.tabPageUsesrLevel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlUserLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewUserLevel)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.ExpandCollapseItem.RememberLastCommand = true;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.barButtonItem_ToExcel,
            this.barButtonItem_Print,
            this.barButtonItem_import,
            this.barButtonItem_Save,
            this.barButtonItem_MtDn,
            this.barButtonItem_MtUp});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 4;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.MacOffice;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(1153, 133);
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // barButtonItem_ToExcel
            // 
            this.barButtonItem_ToExcel.Caption = "Excel Download";
            this.barButtonItem_ToExcel.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem_ToExcel.Glyph")));
            this.barButtonItem_ToExcel.Id = 7;
            this.barButtonItem_ToExcel.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem_ToExcel.LargeGlyph")));
            this.barButtonItem_ToExcel.Name = "barButtonItem_ToExcel";
            this.barButtonItem_ToExcel.ItemClick += new ItemClickEventHandler(this.barButtonItem_ToExcel_ItemClick);
            // 
            // barButtonItem_Print
            // 
            this.barButtonItem_Print.Caption = "Print";
            this.barButtonItem_Print.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem_Print.Glyph")));
            this.barButtonItem_Print.Id = 8;
            this.barButtonItem_Print.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem_Print.LargeGlyph")));
            this.barButtonItem_Print.Name = "barButtonItem_Print";
            // 
            // barButtonItem_import
            // 
            this.barButtonItem_import.Caption = "Excel Upload";
            this.barButtonItem_import.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem_import.Glyph")));
            this.barButtonItem_import.Id = 9;
            this.barButtonItem_import.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem_import.LargeGlyph")));
            this.barButtonItem_import.Name = "barButtonItem_import";
            this.barButtonItem_import.ItemClick += new ItemClickEventHandler(this.barButtonItem_import_ItemClick);
            // 
            // barButtonItem_Save
            // 
            this.barButtonItem_Save.Caption = "Save";
            this.barButtonItem_Save.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.barButtonItem_Save.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem_Save.Glyph")));
            this.barButtonItem_Save.Id = 1;
            this.barButtonItem_Save.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem_Save.LargeGlyph")));
            this.barButtonItem_Save.Name = "barButtonItem_Save";
            this.barButtonItem_Save.ItemClick += new ItemClickEventHandler(this.barButtonItem_Save_ItemClick);
            // 
            // barButtonItem_MtDn
            // 
            this.barButtonItem_MtDn.Caption = "Download";
            this.barButtonItem_MtDn.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.barButtonItem_MtDn.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem_MtDn.Glyph")));
            this.barButtonItem_MtDn.Id = 2;
            this.barButtonItem_MtDn.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem_MtDn.LargeGlyph")));
            this.barButtonItem_MtDn.Name = "barButtonItem_MtDn";
            this.barButtonItem_MtDn.ItemClick += new ItemClickEventHandler(this.barButtonItem_MtDn_ItemClick);
            // 
            // barButtonItem_MtUp
            // 
            this.barButtonItem_MtUp.Caption = "Upload";
            this.barButtonItem_MtUp.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.barButtonItem_MtUp.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem_MtUp.Glyph")));
            this.barButtonItem_MtUp.Id = 3;
            this.barButtonItem_MtUp.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem_MtUp.LargeGlyph")));
            this.barButtonItem_MtUp.Name = "barButtonItem_MtUp";
            this.barButtonItem_MtUp.ItemClick += new ItemClickEventHandler(this.barButtonItem_MtUp_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup3,
            this.mattypeMgr});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "MainMenu";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem_import);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem_ToExcel);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem_Print);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "File menu";
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ItemLinks.Add(this.barButtonItem_Save);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.Text = "Save";
            // 
            // mattypeMgr
            // 
            this.mattypeMgr.ItemLinks.Add(this.barButtonItem_MtDn);
            this.mattypeMgr.ItemLinks.Add(this.barButtonItem_MtUp);
            this.mattypeMgr.Name = "mattypeMgr";
            this.mattypeMgr.Text = "MATTYPE";
            // 
            // tabControl_Main
            // 
            this.tabControl_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl_Main.Location = new System.Drawing.Point(0, 133);
            this.tabControl_Main.Name = "tabControl_Main";
            this.tabControl_Main.SelectedTabPage = this.tabPagePlace;
            this.tabControl_Main.Size = new System.Drawing.Size(1153, 556);
            this.tabControl_Main.TabIndex = 6;
            this.tabControl_Main.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPagePlace,
            this.tabPageUPH,
            this.tabPageEquipMain,
            this.tabPageSTMain});
            // 
            // tabPagePlace
            // 
            this.tabPagePlace.Controls.Add(this.label2);
            this.tabPagePlace.Controls.Add(this.label1);
            this.tabPagePlace.Controls.Add(this.gridControlPlaceAssy);
            this.tabPagePlace.Controls.Add(this.gridControlPlaceCrimp);
            this.tabPagePlace.Name = "tabPagePlace";
            this.tabPagePlace.Size = new System.Drawing.Size(1147, 527);
            this.tabPagePlace.Text = "법인별 근무조건";
            
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(888, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 14);
            this.label2.TabIndex = 3;
            this.label2.Text = "[조립공장]";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(309, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 14);
            this.label1.TabIndex = 2;
            this.label1.Text = "[가공공장]";
            // 
            // gridControlPlaceAssy
            // 
            this.gridControlPlaceAssy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.gridControlPlaceAssy.Location = new System.Drawing.Point(678, 29);
            this.gridControlPlaceAssy.MainView = this.gridViewPlaceAssy;
            this.gridControlPlaceAssy.Name = "gridControlPlaceAssy";
            this.gridControlPlaceAssy.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox1});
            this.gridControlPlaceAssy.Size = new System.Drawing.Size(466, 491);
            this.gridControlPlaceAssy.TabIndex = 1;
            this.gridControlPlaceAssy.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewPlaceAssy});
            this.gridControlPlaceAssy.MouseClick += new System.Windows.Forms.MouseEventHandler(this.GridControl_MouseClick);
            // 
            // gridViewPlaceAssy
            // 
            this.gridViewPlaceAssy.GridControl = this.gridControlPlaceAssy;
            this.gridViewPlaceAssy.Name = "gridViewPlaceAssy";
            this.gridViewPlaceAssy.OptionsView.AllowCellMerge = true;
            this.gridViewPlaceAssy.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewPlaceAssy.OptionsView.ShowGroupPanel = false;
            this.gridViewPlaceAssy.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewPlaceAssy.OptionsView.ShowIndicator = false;
            this.gridViewPlaceAssy.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // gridControlPlaceCrimp
            // 
            this.gridControlPlaceCrimp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.gridControlPlaceCrimp.Location = new System.Drawing.Point(3, 29);
            this.gridControlPlaceCrimp.MainView = this.gridViewPlaceCrimp;
            this.gridControlPlaceCrimp.Name = "gridControlPlaceCrimp";
            this.gridControlPlaceCrimp.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ComboSubsidiaryList});
            this.gridControlPlaceCrimp.Size = new System.Drawing.Size(669, 491);
            this.gridControlPlaceCrimp.TabIndex = 0;
            this.gridControlPlaceCrimp.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewPlaceCrimp});
            this.gridControlPlaceCrimp.MouseClick += new System.Windows.Forms.MouseEventHandler(this.GridControl_MouseClick);
            // 
            // gridViewPlaceCrimp
            // 
            this.gridViewPlaceCrimp.GridControl = this.gridControlPlaceCrimp;
            this.gridViewPlaceCrimp.Name = "gridViewPlaceCrimp";
            this.gridViewPlaceCrimp.OptionsView.AllowCellMerge = true;
            this.gridViewPlaceCrimp.OptionsView.AllowHtmlDrawHeaders = true;
            this.gridViewPlaceCrimp.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewPlaceCrimp.OptionsView.ShowGroupPanel = false;
            this.gridViewPlaceCrimp.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewPlaceCrimp.OptionsView.ShowIndicator = false;
            this.gridViewPlaceCrimp.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // 
            // ComboSubsidiaryList
            // 
            this.ComboSubsidiaryList.AutoHeight = false;
            this.ComboSubsidiaryList.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ComboSubsidiaryList.Name = "ComboSubsidiaryList";
            // 
            // tabPageUPH
            // 
            this.tabPageUPH.Controls.Add(this.gridControlUPH);
            this.tabPageUPH.Name = "tabPageUPH";
            this.tabPageUPH.Size = new System.Drawing.Size(1147, 527);
            this.tabPageUPH.Text = "법인별 UPH";
           
            // 
            // gridControlUPH
            // 
            this.gridControlUPH.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlUPH.Location = new System.Drawing.Point(0, 0);
            this.gridControlUPH.MainView = this.gridViewUPH;
            this.gridControlUPH.Name = "gridControlUPH";
            this.gridControlUPH.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemNumeric});
            this.gridControlUPH.Size = new System.Drawing.Size(1147, 527);
            this.gridControlUPH.TabIndex = 0;
            this.gridControlUPH.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewUPH});
            // 
            // gridViewUPH
            // 
            this.gridViewUPH.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridViewUPH.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridViewUPH.GridControl = this.gridControlUPH;
            this.gridViewUPH.Name = "gridViewUPH";
            this.gridViewUPH.OptionsPrint.AllowMultilineHeaders = true;
            this.gridViewUPH.OptionsPrint.PrintDetails = true;
            this.gridViewUPH.OptionsPrint.PrintPreview = true;
            this.gridViewUPH.OptionsView.AllowCellMerge = true;
            this.gridViewUPH.OptionsView.AllowHtmlDrawHeaders = true;
            this.gridViewUPH.OptionsView.ColumnAutoWidth = false;
            this.gridViewUPH.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewUPH.OptionsView.ShowGroupPanel = false;
            this.gridViewUPH.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewUPH.OptionsView.ShowIndicator = false;
            this.gridViewUPH.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // 
            // repositoryItemNumeric
            // 
            this.repositoryItemNumeric.AutoHeight = false;
            this.repositoryItemNumeric.Mask.EditMask = "n2";
            this.repositoryItemNumeric.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repositoryItemNumeric.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemNumeric.Name = "repositoryItemNumeric";
            // 
            // tabPageEquipMain
            // 
            this.tabPageEquipMain.Controls.Add(this.tabControlEquip);
            this.tabPageEquipMain.Name = "tabPageEquipMain";
            this.tabPageEquipMain.Size = new System.Drawing.Size(1147, 527);
            this.tabPageEquipMain.Text = "설비정보";
            // 
            // tabControlEquip
            // 
            this.tabControlEquip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlEquip.Location = new System.Drawing.Point(0, 0);
            this.tabControlEquip.Name = "tabControlEquip";
            this.tabControlEquip.SelectedTabPage = this.tabPageEquipCrimp;
            this.tabControlEquip.Size = new System.Drawing.Size(1147, 527);
            this.tabControlEquip.TabIndex = 2;
            this.tabControlEquip.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageEquipCrimp,
            this.tabPageEquipAssy});
            // 
            // tabPageEquipCrimp
            // 
            this.tabPageEquipCrimp.Controls.Add(this.gridControlEquipCrimp);
            this.tabPageEquipCrimp.Name = "tabPageEquipCrimp";
            this.tabPageEquipCrimp.Size = new System.Drawing.Size(1141, 498);
            this.tabPageEquipCrimp.Text = "가공설비";
            // 
            // gridControlEquipCrimp
            // 
            this.gridControlEquipCrimp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlEquipCrimp.Location = new System.Drawing.Point(0, 0);
            this.gridControlEquipCrimp.MainView = this.gridViewEquipCrimp;
            this.gridControlEquipCrimp.Name = "gridControlEquipCrimp";
            this.gridControlEquipCrimp.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox2});
            this.gridControlEquipCrimp.Size = new System.Drawing.Size(1141, 498);
            this.gridControlEquipCrimp.TabIndex = 1;
            this.gridControlEquipCrimp.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewEquipCrimp});
            // 
            // gridViewEquipCrimp
            // 
            this.gridViewEquipCrimp.GridControl = this.gridControlEquipCrimp;
            this.gridViewEquipCrimp.Name = "gridViewEquipCrimp";
            this.gridViewEquipCrimp.OptionsView.AllowCellMerge = true;
            this.gridViewEquipCrimp.OptionsView.AllowHtmlDrawHeaders = true;
            this.gridViewEquipCrimp.OptionsView.ColumnAutoWidth = false;
            this.gridViewEquipCrimp.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewEquipCrimp.OptionsView.ShowGroupPanel = false;
            this.gridViewEquipCrimp.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewEquipCrimp.OptionsView.ShowIndicator = false;
            this.gridViewEquipCrimp.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // 
            // repositoryItemComboBox2
            // 
            this.repositoryItemComboBox2.AutoHeight = false;
            this.repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
            // 
            // tabPageEquipAssy
            // 
            this.tabPageEquipAssy.Controls.Add(this.gridControlEquipAssy);
            this.tabPageEquipAssy.Name = "tabPageEquipAssy";
            this.tabPageEquipAssy.Size = new System.Drawing.Size(1141, 498);
            this.tabPageEquipAssy.Text = "조립설비";
            // 
            // gridControlEquipAssy
            // 
            this.gridControlEquipAssy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlEquipAssy.Location = new System.Drawing.Point(0, 0);
            this.gridControlEquipAssy.MainView = this.gridViewEquipAssy;
            this.gridControlEquipAssy.Name = "gridControlEquipAssy";
            this.gridControlEquipAssy.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPrice,
            this.repositoryItemValue});
            this.gridControlEquipAssy.Size = new System.Drawing.Size(1141, 498);
            this.gridControlEquipAssy.TabIndex = 2;
            this.gridControlEquipAssy.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewEquipAssy});
            // 
            // gridViewEquipAssy
            // 
            this.gridViewEquipAssy.GridControl = this.gridControlEquipAssy;
            this.gridViewEquipAssy.Name = "gridViewEquipAssy";
            this.gridViewEquipAssy.OptionsView.AllowCellMerge = true;
            this.gridViewEquipAssy.OptionsView.AllowHtmlDrawHeaders = true;
            this.gridViewEquipAssy.OptionsView.ColumnAutoWidth = false;
            this.gridViewEquipAssy.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewEquipAssy.OptionsView.ShowGroupPanel = false;
            this.gridViewEquipAssy.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewEquipAssy.OptionsView.ShowIndicator = false;
            this.gridViewEquipAssy.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // 
            // repositoryItemPrice
            // 
            this.repositoryItemPrice.AutoHeight = false;
            this.repositoryItemPrice.Mask.EditMask = "n";
            this.repositoryItemPrice.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repositoryItemPrice.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemPrice.Name = "repositoryItemPrice";
            // 
            // repositoryItemValue
            // 
            this.repositoryItemValue.AutoHeight = false;
            this.repositoryItemValue.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemValue.Name = "repositoryItemValue";
            // 
            // tabPageSTMain
            // 
            this.tabPageSTMain.Controls.Add(this.tabControlST);
            this.tabPageSTMain.Name = "tabPageSTMain";
            this.tabPageSTMain.Size = new System.Drawing.Size(1147, 527);
            this.tabPageSTMain.Text = "표준시간";
            // 
            // tabControlST
            // 
            this.tabControlST.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlST.Location = new System.Drawing.Point(0, 0);
            this.tabControlST.Name = "tabControlST";
            this.tabControlST.SelectedTabPage = this.tabPageST_Sub;
            this.tabControlST.Size = new System.Drawing.Size(1147, 527);
            this.tabControlST.TabIndex = 4;
            this.tabControlST.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageST_Sub,
            this.tabPageST_Assy,
            this.tabPageUsesrLevel});
            // 
            // tabPageST_Sub
            // 
            this.tabPageST_Sub.Controls.Add(this.gridControlST_Sub);
            this.tabPageST_Sub.Name = "tabPageST_Sub";
            this.tabPageST_Sub.Size = new System.Drawing.Size(1141, 498);
            this.tabPageST_Sub.Text = "서브 표준시간";
            // 
            // gridControlST_Sub
            // 
            this.gridControlST_Sub.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlST_Sub.Location = new System.Drawing.Point(0, 0);
            this.gridControlST_Sub.MainView = this.gridViewST_Sub;
            this.gridControlST_Sub.Name = "gridControlST_Sub";
            this.gridControlST_Sub.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemFomulaTextEdit});
            this.gridControlST_Sub.Size = new System.Drawing.Size(1141, 498);
            this.gridControlST_Sub.TabIndex = 3;
            this.gridControlST_Sub.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewST_Sub});
            // 
            // gridViewST_Sub
            // 
            this.gridViewST_Sub.GridControl = this.gridControlST_Sub;
            this.gridViewST_Sub.Name = "gridViewST_Sub";
            this.gridViewST_Sub.OptionsView.AllowCellMerge = true;
            this.gridViewST_Sub.OptionsView.ColumnAutoWidth = false;
            this.gridViewST_Sub.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewST_Sub.OptionsView.ShowGroupPanel = false;
            this.gridViewST_Sub.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewST_Sub.OptionsView.ShowIndicator = false;
            this.gridViewST_Sub.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewST_Sub.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewST_Sub_CellValueChanged);
            // 
            // repositoryItemFomulaTextEdit
            // 
            this.repositoryItemFomulaTextEdit.AutoHeight = false;
            this.repositoryItemFomulaTextEdit.Name = "repositoryItemFomulaTextEdit";
            this.repositoryItemFomulaTextEdit.Click += new System.EventHandler(repositoryItemFomulaTextEdit_Click);
            // 
            // tabPageST_Assy
            // 
            this.tabPageST_Assy.Controls.Add(this.gridControlST_Assy);
            this.tabPageST_Assy.Name = "tabPageST_Assy";
            this.tabPageST_Assy.Size = new System.Drawing.Size(1141, 498);
            this.tabPageST_Assy.Text = "조립 표준시간";
            // 
            // gridControlST_Assy
            // 
            this.gridControlST_Assy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlST_Assy.Location = new System.Drawing.Point(0, 0);
            this.gridControlST_Assy.MainView = this.gridViewST_Assy;
            this.gridControlST_Assy.Name = "gridControlST_Assy";
            this.gridControlST_Assy.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemFomulaTextEdit});
            this.gridControlST_Assy.Size = new System.Drawing.Size(1141, 498);
            this.gridControlST_Assy.TabIndex = 4;
            this.gridControlST_Assy.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewST_Assy});
            // 
            // gridViewST_Assy
            // 
            this.gridViewST_Assy.GridControl = this.gridControlST_Assy;
            this.gridViewST_Assy.Name = "gridViewST_Assy";
            this.gridViewST_Assy.OptionsView.AllowCellMerge = true;
            this.gridViewST_Assy.OptionsView.ColumnAutoWidth = false;
            this.gridViewST_Assy.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewST_Assy.OptionsView.ShowGroupPanel = false;
            this.gridViewST_Assy.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewST_Assy.OptionsView.ShowIndicator = false;
            this.gridViewST_Assy.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewST_Assy.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewST_Assy_CellValueChanged);
            // 
            // tabPageUsesrLevel
            // 
            this.tabPageUsesrLevel.Controls.Add(this.gridControlUserLevel);
            this.tabPageUsesrLevel.Name = "tabPageUsesrLevel";
            this.tabPageUsesrLevel.Size = new System.Drawing.Size(1141, 498);
            this.tabPageUsesrLevel.Text = "작업자 숙련도";
            // 
            // gridControlUserLevel
            // 
            this.gridControlUserLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlUserLevel.Location = new System.Drawing.Point(0, 0);
            this.gridControlUserLevel.MainView = this.gridViewUserLevel;
            this.gridControlUserLevel.Name = "gridControlUserLevel";
            this.gridControlUserLevel.Size = new System.Drawing.Size(1141, 498);
            this.gridControlUserLevel.TabIndex = 5;
            this.gridControlUserLevel.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewUserLevel});
            // 
            // gridViewUserLevel
            // 
            this.gridViewUserLevel.GridControl = this.gridControlUserLevel;
            this.gridViewUserLevel.Name = "gridViewUserLevel";
            this.gridViewUserLevel.OptionsView.ColumnAutoWidth = false;
            this.gridViewUserLevel.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewUserLevel.OptionsView.ShowGroupPanel = false;
            this.gridViewUserLevel.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewUserLevel.OptionsView.ShowIndicator = false;
            this.gridViewUserLevel.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // 
            // mh_Automation_Library
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1153, 689);
            this.Controls.Add(this.tabControl_Main);
            this.Controls.Add(this.ribbonControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "mh_Automation_Library";
            this.Ribbon = this.ribbonControl1;
            this.Text = "M/H 라이브러리";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl_Main)).EndInit();
            this.tabControl_Main.ResumeLayout(false);
            this.tabPagePlace.ResumeLayout(false);
            this.tabPagePlace.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlPlaceAssy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPlaceAssy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlPlaceCrimp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPlaceCrimp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboSubsidiaryList)).EndInit();
            this.tabPageUPH.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlUPH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewUPH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemNumeric)).EndInit();
            this.tabPageEquipMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlEquip)).EndInit();
            this.tabControlEquip.ResumeLayout(false);
            this.tabPageEquipCrimp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlEquipCrimp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewEquipCrimp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            this.tabPageEquipAssy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlEquipAssy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewEquipAssy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemValue)).EndInit();
            this.tabPageSTMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlST)).EndInit();
            this.tabControlST.ResumeLayout(false);
            this.tabPageST_Sub.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlST_Sub)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewST_Sub)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFomulaTextEdit)).EndInit();
            this.tabPageST_Assy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlST_Assy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewST_Assy)).EndInit();
            this.tabPageUsesrLevel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlUserLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewUserLevel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
