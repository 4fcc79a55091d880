namespace CircuitDesignPresentor.Gui.MFG.Component
{
    partial class FrmMFGSubList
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMFGSubList));
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.barButtonItem_DownLoadSubList = new DevExpress.XtraBars.BarButtonItem();
            this.bti_designInsert = new DevExpress.XtraBars.BarButtonItem();
            this.bti_Print = new DevExpress.XtraBars.BarButtonItem();
            this.bti_SubListHelp = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_DownloadMaterialBOM = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_DownLoadWireBOM = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.gridView_SubList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridControl_SubList = new DevExpress.XtraGrid.GridControl();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPage_SubList = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage_MaterialBOM = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl_MaterialBOM = new DevExpress.XtraGrid.GridControl();
            this.gridView_MaterialBOM = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPage_WireBOM = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl_WireBOM = new DevExpress.XtraGrid.GridControl();
            this.gridView_WireBOM = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_SubList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_SubList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            this.xtraTabPage_SubList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage_MaterialBOM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_MaterialBOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_MaterialBOM)).BeginInit();
            this.xtraTabPage_WireBOM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_WireBOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_WireBOM)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.barButtonItem_DownLoadSubList,
            this.bti_designInsert,
            this.bti_Print,
            this.bti_SubListHelp,
            this.barButtonItem_DownloadMaterialBOM,
            this.barButtonItem_DownLoadWireBOM});
            resources.ApplyResources(this.ribbonControl1, "ribbonControl1");
            this.ribbonControl1.MaxItemId = 8;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.MacOffice;
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbonControl1.ShowCategoryInCaption = false;
            this.ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbonControl1.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.True;
            // 
            // barButtonItem_DownLoadSubList
            // 
            resources.ApplyResources(this.barButtonItem_DownLoadSubList, "barButtonItem_DownLoadSubList");
            this.barButtonItem_DownLoadSubList.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.barButtonItem_DownLoadSubList.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem_DownLoadSubList.Glyph")));
            this.barButtonItem_DownLoadSubList.Id = 1;
            this.barButtonItem_DownLoadSubList.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem_DownLoadSubList.LargeGlyph")));
            this.barButtonItem_DownLoadSubList.Name = "barButtonItem_DownLoadSubList";
            this.barButtonItem_DownLoadSubList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_DownLoadSubList_ItemClick);
            // 
            // bti_designInsert
            // 
            resources.ApplyResources(this.bti_designInsert, "bti_designInsert");
            this.bti_designInsert.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bti_designInsert.Glyph = ((System.Drawing.Image)(resources.GetObject("bti_designInsert.Glyph")));
            this.bti_designInsert.Id = 2;
            this.bti_designInsert.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bti_designInsert.LargeGlyph")));
            this.bti_designInsert.Name = "bti_designInsert";
            this.bti_designInsert.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bti_designInsert_ItemClick);
            // 
            // bti_Print
            // 
            resources.ApplyResources(this.bti_Print, "bti_Print");
            this.bti_Print.Glyph = ((System.Drawing.Image)(resources.GetObject("bti_Print.Glyph")));
            this.bti_Print.Id = 3;
            this.bti_Print.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bti_Print.LargeGlyph")));
            this.bti_Print.Name = "bti_Print";
            this.bti_Print.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bti_Print_ItemClick);
            // 
            // bti_SubListHelp
            // 
            resources.ApplyResources(this.bti_SubListHelp, "bti_SubListHelp");
            this.bti_SubListHelp.Glyph = ((System.Drawing.Image)(resources.GetObject("bti_SubListHelp.Glyph")));
            this.bti_SubListHelp.Id = 5;
            this.bti_SubListHelp.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bti_SubListHelp.LargeGlyph")));
            this.bti_SubListHelp.Name = "bti_SubListHelp";
            this.bti_SubListHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bti_SubListHelp_ItemClick);
            // 
            // barButtonItem_DownloadMaterialBOM
            // 
            resources.ApplyResources(this.barButtonItem_DownloadMaterialBOM, "barButtonItem_DownloadMaterialBOM");
            this.barButtonItem_DownloadMaterialBOM.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem_DownloadMaterialBOM.Glyph")));
            this.barButtonItem_DownloadMaterialBOM.Id = 6;
            this.barButtonItem_DownloadMaterialBOM.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem_DownloadMaterialBOM.LargeGlyph")));
            this.barButtonItem_DownloadMaterialBOM.Name = "barButtonItem_DownloadMaterialBOM";
            this.barButtonItem_DownloadMaterialBOM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_DownloadMaterialBOM_ItemClick);
            // 
            // barButtonItem_DownLoadWireBOM
            // 
            resources.ApplyResources(this.barButtonItem_DownLoadWireBOM, "barButtonItem_DownLoadWireBOM");
            this.barButtonItem_DownLoadWireBOM.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem_DownLoadWireBOM.Glyph")));
            this.barButtonItem_DownLoadWireBOM.Id = 7;
            this.barButtonItem_DownLoadWireBOM.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem_DownLoadWireBOM.LargeGlyph")));
            this.barButtonItem_DownLoadWireBOM.Name = "barButtonItem_DownLoadWireBOM";
            this.barButtonItem_DownLoadWireBOM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_DownLoadWireBOM_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup2,
            this.ribbonPageGroup3});
            this.ribbonPage1.Name = "ribbonPage1";
            resources.ApplyResources(this.ribbonPage1, "ribbonPage1");
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem_DownloadMaterialBOM);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem_DownLoadWireBOM);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem_DownLoadSubList);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            resources.ApplyResources(this.ribbonPageGroup1, "ribbonPageGroup1");
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.bti_Print);
            this.ribbonPageGroup2.ItemLinks.Add(this.bti_designInsert);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            resources.ApplyResources(this.ribbonPageGroup2, "ribbonPageGroup2");
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ItemLinks.Add(this.bti_SubListHelp);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            resources.ApplyResources(this.ribbonPageGroup3, "ribbonPageGroup3");
            // 
            // gridView_SubList
            // 
            this.gridView_SubList.GridControl = this.gridControl_SubList;
            this.gridView_SubList.IndicatorWidth = 50;
            this.gridView_SubList.Name = "gridView_SubList";
            this.gridView_SubList.OptionsSelection.MultiSelect = true;
            this.gridView_SubList.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridView_SubList.OptionsView.ColumnAutoWidth = false;
            this.gridView_SubList.OptionsView.ShowGroupPanel = false;
            this.gridView_SubList.CustomDrawRowIndicator += gridView1_SubList_CustomDrawRowIndicator;
            // 
            // gridControl_SubList
            // 
            resources.ApplyResources(this.gridControl_SubList, "gridControl_SubList");
            this.gridControl_SubList.MainView = this.gridView_SubList;
            this.gridControl_SubList.MenuManager = this.ribbonControl1;
            this.gridControl_SubList.Name = "gridControl_SubList";
            this.gridControl_SubList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_SubList,
            this.gridView3});
            // 
            // gridView3
            // 
            this.gridView3.GridControl = this.gridControl_SubList;
            this.gridView3.Name = "gridView3";
            // 
            // xtraTabPage_SubList
            // 
            this.xtraTabPage_SubList.Controls.Add(this.gridControl_SubList);
            this.xtraTabPage_SubList.Name = "xtraTabPage_SubList";
            resources.ApplyResources(this.xtraTabPage_SubList, "xtraTabPage_SubList");
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage_MaterialBOM;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage_MaterialBOM,
            this.xtraTabPage_WireBOM,
            this.xtraTabPage_SubList});
            // 
            // xtraTabPage_MaterialBOM
            // 
            this.xtraTabPage_MaterialBOM.Controls.Add(this.gridControl_MaterialBOM);
            this.xtraTabPage_MaterialBOM.Name = "xtraTabPage_MaterialBOM";
            resources.ApplyResources(this.xtraTabPage_MaterialBOM, "xtraTabPage_MaterialBOM");
            // 
            // gridControl_MaterialBOM
            // 
            resources.ApplyResources(this.gridControl_MaterialBOM, "gridControl_MaterialBOM");
            this.gridControl_MaterialBOM.MainView = this.gridView_MaterialBOM;
            this.gridControl_MaterialBOM.MenuManager = this.ribbonControl1;
            this.gridControl_MaterialBOM.Name = "gridControl_MaterialBOM";
            this.gridControl_MaterialBOM.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_MaterialBOM});
            // 
            // gridView_MaterialBOM
            // 
            this.gridView_MaterialBOM.GridControl = this.gridControl_MaterialBOM;
            this.gridView_MaterialBOM.IndicatorWidth = 50;
            this.gridView_MaterialBOM.Name = "gridView_MaterialBOM";
            this.gridView_MaterialBOM.OptionsSelection.MultiSelect = true;
            this.gridView_MaterialBOM.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridView_MaterialBOM.OptionsView.ColumnAutoWidth = false;
            this.gridView_MaterialBOM.OptionsView.ShowGroupPanel = false;
            this.gridView_MaterialBOM.CustomDrawRowIndicator += gridView_MaterialBOM_CustomDrawRowIndicator;
            // 
            // xtraTabPage_WireBOM
            // 
            this.xtraTabPage_WireBOM.Controls.Add(this.gridControl_WireBOM);
            this.xtraTabPage_WireBOM.Name = "xtraTabPage_WireBOM";
            resources.ApplyResources(this.xtraTabPage_WireBOM, "xtraTabPage_WireBOM");
            // 
            // gridControl_WireBOM
            // 
            resources.ApplyResources(this.gridControl_WireBOM, "gridControl_WireBOM");
            this.gridControl_WireBOM.MainView = this.gridView_WireBOM;
            this.gridControl_WireBOM.MenuManager = this.ribbonControl1;
            this.gridControl_WireBOM.Name = "gridControl_WireBOM";
            this.gridControl_WireBOM.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_WireBOM});
            // 
            // gridView_WireBOM
            // 
            this.gridView_WireBOM.GridControl = this.gridControl_WireBOM;
            this.gridView_WireBOM.IndicatorWidth = 50;
            this.gridView_WireBOM.Name = "gridView_WireBOM";
            this.gridView_WireBOM.OptionsSelection.MultiSelect = true;
            this.gridView_WireBOM.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridView_WireBOM.OptionsView.ColumnAutoWidth = false;
            this.gridView_WireBOM.OptionsView.ShowGroupPanel = false;
            this.gridView_WireBOM.CustomDrawRowIndicator += gridView_WireBOM_CustomDrawRowIndicator;
            // 
            // FrmMFGSubList
            // 
            this.AllowFormGlass = DevExpress.Utils.DefaultBoolean.True;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.ribbonControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FrmMFGSubList";
            this.Ribbon = this.ribbonControl1;
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_SubList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_SubList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            this.xtraTabPage_SubList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage_MaterialBOM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_MaterialBOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_MaterialBOM)).EndInit();
            this.xtraTabPage_WireBOM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_WireBOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_WireBOM)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_DownLoadSubList;
        private DevExpress.XtraBars.BarButtonItem bti_designInsert;
        private DevExpress.XtraBars.BarButtonItem bti_Print;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_SubList;
        private DevExpress.XtraGrid.GridControl gridControl_SubList;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage_SubList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraBars.BarButtonItem bti_SubListHelp;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_DownloadMaterialBOM;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_DownLoadWireBOM;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage_MaterialBOM;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage_WireBOM;
        private DevExpress.XtraGrid.GridControl gridControl_MaterialBOM;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_MaterialBOM;
        private DevExpress.XtraGrid.GridControl gridControl_WireBOM;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_WireBOM;
    }
}
