namespace Gui.Library.UC
{
    partial class ucDataView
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDataView));
            this.gridView9 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView10 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView11 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.documentManager1 = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            this.tabbedView1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
            this.documentGroup1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentGroup(this.components);
            this.document1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.Document(this.components);
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.PropertyPanel = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel2_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.detailTree = new DevExpress.XtraTreeList.TreeList();
            this.PartListPanel = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panelControl18 = new DevExpress.XtraEditors.PanelControl();
            this.DataViewTab = new DevExpress.XtraTab.XtraTabControl();
            this.panelControl26 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.imageComboBoxEdit1 = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.imgColl = new DevExpress.Utils.ImageCollection(this.components);
            this.sb_Search = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.TabPage_Symbol = new DevExpress.XtraTab.XtraTabPage();
            this.TabPage_Image = new DevExpress.XtraTab.XtraTabPage();
            this.controlNavigator1 = new DevExpress.XtraEditors.ControlNavigator();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.xtraTabControl2 = new DevExpress.XtraTab.XtraTabControl();
            this.WireTab = new DevExpress.XtraTab.XtraTabPage();
            this.PartTab = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.gridView9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.document1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.PropertyPanel.SuspendLayout();
            this.dockPanel2_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.detailTree)).BeginInit();
            this.PartListPanel.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl18)).BeginInit();
            this.panelControl18.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataViewTab)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl26)).BeginInit();
            this.panelControl26.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgColl)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.TabPage_Image.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).BeginInit();
            this.xtraTabControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridView9
            // 
            this.gridView9.Name = "gridView9";
            // 
            // gridView10
            // 
            this.gridView10.Name = "gridView10";
            // 
            // gridView11
            // 
            this.gridView11.Name = "gridView11";
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "Device_.png");
            this.imageCollection1.Images.SetKeyName(1, "Inline_Old.png");
            this.imageCollection1.Images.SetKeyName(2, "Plug.png");
            this.imageCollection1.Images.SetKeyName(3, "Terminal_16x16.png");
            this.imageCollection1.Images.SetKeyName(4, "WireSeal_16x16.png");
            this.imageCollection1.Images.SetKeyName(5, "Holder16x16.png");
            this.imageCollection1.Images.SetKeyName(6, "wire.png");
            this.imageCollection1.Images.SetKeyName(7, "Tube_16x16.png");
            this.imageCollection1.Images.SetKeyName(8, "ConectorCoverpng.png");
            this.imageCollection1.Images.SetKeyName(9, "Fuse.png");
            this.imageCollection1.Images.SetKeyName(10, "Relay.png");
            this.imageCollection1.Images.SetKeyName(11, "BandCable.png");
            this.imageCollection1.Images.SetKeyName(12, "WireClip16x16.png");
            this.imageCollection1.Images.SetKeyName(13, "HousingClip.png");
            this.imageCollection1.Images.SetKeyName(14, "ClipN32x.png");
            this.imageCollection1.Images.SetKeyName(15, "Exterior32x.png");
            this.imageCollection1.Images.SetKeyName(16, "JigR32x.png");
            this.imageCollection1.Images.SetKeyName(17, "Joint32x.png");
            this.imageCollection1.Images.SetKeyName(18, "Tape32x.png");
            this.imageCollection1.Images.SetKeyName(19, "TubeS32x.png");
            // 
            // documentManager1
            // 
            this.documentManager1.ContainerControl = this;
            this.documentManager1.View = this.tabbedView1;
            this.documentManager1.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.tabbedView1});
            // 
            // tabbedView1
            // 
            this.tabbedView1.DocumentGroups.AddRange(new DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentGroup[] {
            this.documentGroup1});
            this.tabbedView1.Documents.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseDocument[] {
            this.document1});
            // 
            // documentGroup1
            // 
            this.documentGroup1.Items.AddRange(new DevExpress.XtraBars.Docking2010.Views.Tabbed.Document[] {
            this.document1});
            // 
            // document1
            // 
            this.document1.Caption = "";
            this.document1.ControlName = "PartListPanel";
            this.document1.FloatLocation = new System.Drawing.Point(576, 416);
            this.document1.FloatSize = new System.Drawing.Size(200, 200);
            this.document1.Properties.AllowClose = DevExpress.Utils.DefaultBoolean.False;
            this.document1.Properties.AllowFloat = DevExpress.Utils.DefaultBoolean.True;
            this.document1.Properties.AllowFloatOnDoubleClick = DevExpress.Utils.DefaultBoolean.True;
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
            this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.PropertyPanel,
            this.PartListPanel});
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl",
            "DevExpress.XtraBars.Navigation.OfficeNavigationBar",
            "DevExpress.XtraBars.Navigation.TileNavPane"});
            // 
            // PropertyPanel
            // 
            this.PropertyPanel.Controls.Add(this.dockPanel2_Container);
            this.PropertyPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.PropertyPanel.ID = new System.Guid("d0caf187-1bf7-4dd0-aa3f-27c4b9e5efb8");
            resources.ApplyResources(this.PropertyPanel, "PropertyPanel");
            this.PropertyPanel.Name = "PropertyPanel";
            this.PropertyPanel.Options.ShowCloseButton = false;
            this.PropertyPanel.OriginalSize = new System.Drawing.Size(400, 200);
            // 
            // dockPanel2_Container
            // 
            this.dockPanel2_Container.Controls.Add(this.detailTree);
            resources.ApplyResources(this.dockPanel2_Container, "dockPanel2_Container");
            this.dockPanel2_Container.Name = "dockPanel2_Container";
            // 
            // detailTree
            // 
            resources.ApplyResources(this.detailTree, "detailTree");
            this.detailTree.Name = "detailTree";
            this.detailTree.OptionsSelection.MultiSelect = true;
            this.detailTree.OptionsView.ShowColumns = false;
            this.detailTree.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.detailTree_ShowingEditor);
            // 
            // PartListPanel
            // 
            this.PartListPanel.Controls.Add(this.dockPanel1_Container);
            this.PartListPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Float;
            this.PartListPanel.DockedAsTabbedDocument = true;
            this.PartListPanel.FloatLocation = new System.Drawing.Point(576, 416);
            this.PartListPanel.ID = new System.Guid("2194266d-7dce-4cb9-af57-85644c26658a");
            resources.ApplyResources(this.PartListPanel, "PartListPanel");
            this.PartListPanel.Name = "PartListPanel";
            this.PartListPanel.Options.ShowCloseButton = false;
            this.PartListPanel.OriginalSize = new System.Drawing.Size(953, 200);
            this.PartListPanel.SavedIndex = 1;
            this.PartListPanel.SavedMdiDocument = true;
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.dockPanel1_Container, "dockPanel1_Container");
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.panelControl18, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.panelControl26, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel1, 0, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // panelControl18
            // 
            this.panelControl18.Controls.Add(this.DataViewTab);
            resources.ApplyResources(this.panelControl18, "panelControl18");
            this.panelControl18.Name = "panelControl18";
            // 
            // DataViewTab
            // 
            resources.ApplyResources(this.DataViewTab, "DataViewTab");
            this.DataViewTab.Name = "DataViewTab";
            this.DataViewTab.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.DataViewTab_SelectedPageChanged);
            // 
            // panelControl26
            // 
            this.panelControl26.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl26.Controls.Add(this.labelControl11);
            this.panelControl26.Controls.Add(this.imageComboBoxEdit1);
            this.panelControl26.Controls.Add(this.sb_Search);
            resources.ApplyResources(this.panelControl26, "panelControl26");
            this.panelControl26.Name = "panelControl26";
            // 
            // labelControl11
            // 
            resources.ApplyResources(this.labelControl11, "labelControl11");
            this.labelControl11.Name = "labelControl11";
            // 
            // imageComboBoxEdit1
            // 
            resources.ApplyResources(this.imageComboBoxEdit1, "imageComboBoxEdit1");
            this.imageComboBoxEdit1.Name = "imageComboBoxEdit1";
            this.imageComboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("imageComboBoxEdit1.Properties.Buttons"))))});
            this.imageComboBoxEdit1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("imageComboBoxEdit1.Properties.Items"), resources.GetObject("imageComboBoxEdit1.Properties.Items1"), ((int)(resources.GetObject("imageComboBoxEdit1.Properties.Items2"))))});
            this.imageComboBoxEdit1.Properties.SmallImages = this.imgColl;
            // 
            // imgColl
            // 
            this.imgColl.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imgColl.ImageStream")));
            this.imgColl.Images.SetKeyName(0, "Device.png");
            this.imgColl.Images.SetKeyName(1, "Connector32x.png");
            this.imgColl.Images.SetKeyName(2, "Terminal32x.png");
            this.imgColl.Images.SetKeyName(3, "TubeS32x.png");
            this.imgColl.Images.SetKeyName(4, "ClipN32x.png");
            this.imgColl.Images.SetKeyName(5, "JigR32x.png");
            this.imgColl.Images.SetKeyName(6, "Joint32x.png");
            this.imgColl.Images.SetKeyName(7, "Tape32x.png");
            this.imgColl.Images.SetKeyName(8, "Exterior32x.png");
            this.imgColl.Images.SetKeyName(9, "plate_silver.png");
            this.imgColl.Images.SetKeyName(10, "Wire.png");
            this.imgColl.Images.SetKeyName(11, "ConectorCoverpng.png");
            this.imgColl.Images.SetKeyName(12, "WireSeal_16x16.png");
            this.imgColl.Images.SetKeyName(13, "receptacle.png");
            this.imgColl.InsertGalleryImage("suggestion_16x16.png", "images/support/suggestion_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/support/suggestion_16x16.png"), 14);
            this.imgColl.Images.SetKeyName(14, "suggestion_16x16.png");
            this.imgColl.InsertGalleryImage("barcode_16x16.png", "images/content/barcode_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/content/barcode_16x16.png"), 15);
            this.imgColl.Images.SetKeyName(15, "barcode_16x16.png");
            this.imgColl.Images.SetKeyName(16, "connector_cover.png");
            this.imgColl.Images.SetKeyName(17, "wire_seal.png");
            this.imgColl.Images.SetKeyName(18, "terminal_icon.png");
            this.imgColl.Images.SetKeyName(19, "tube_icon.png");
            // 
            // sb_Search
            // 
            this.sb_Search.Image = ((System.Drawing.Image)(resources.GetObject("sb_Search.Image")));
            this.sb_Search.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sb_Search, "sb_Search");
            this.sb_Search.Name = "sb_Search";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panelControl6, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.xtraTabControl2, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panelControl6
            // 
            this.panelControl6.Controls.Add(this.xtraTabControl1);
            resources.ApplyResources(this.panelControl6, "panelControl6");
            this.panelControl6.Name = "panelControl6";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.TabPage_Symbol;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.TabPage_Symbol,
            this.TabPage_Image});
            // 
            // TabPage_Symbol
            // 
            this.TabPage_Symbol.Name = "TabPage_Symbol";
            resources.ApplyResources(this.TabPage_Symbol, "TabPage_Symbol");
            // 
            // TabPage_Image
            // 
            this.TabPage_Image.Controls.Add(this.controlNavigator1);
            this.TabPage_Image.Controls.Add(this.pictureEdit1);
            this.TabPage_Image.Name = "TabPage_Image";
            resources.ApplyResources(this.TabPage_Image, "TabPage_Image");
            // 
            // controlNavigator1
            // 
            this.controlNavigator1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("controlNavigator1.Appearance.Font")));
            this.controlNavigator1.Appearance.Options.UseFont = true;
            this.controlNavigator1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.controlNavigator1.Buttons.Append.Visible = false;
            this.controlNavigator1.Buttons.CancelEdit.Visible = false;
            this.controlNavigator1.Buttons.Edit.Visible = false;
            this.controlNavigator1.Buttons.EndEdit.Visible = false;
            this.controlNavigator1.Buttons.First.Visible = false;
            this.controlNavigator1.Buttons.Last.Visible = false;
            this.controlNavigator1.Buttons.NextPage.Visible = false;
            this.controlNavigator1.Buttons.PrevPage.Visible = false;
            this.controlNavigator1.Buttons.Remove.Visible = false;
            resources.ApplyResources(this.controlNavigator1, "controlNavigator1");
            this.controlNavigator1.Name = "controlNavigator1";
            // 
            // pictureEdit1
            // 
            resources.ApplyResources(this.pictureEdit1, "pictureEdit1");
            this.pictureEdit1.Name = "pictureEdit1";
            // 
            // xtraTabControl2
            // 
            resources.ApplyResources(this.xtraTabControl2, "xtraTabControl2");
            this.xtraTabControl2.Name = "xtraTabControl2";
            this.xtraTabControl2.SelectedTabPage = this.WireTab;
            this.xtraTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.PartTab,
            this.WireTab});
            // 
            // WireTab
            // 
            this.WireTab.Name = "WireTab";
            resources.ApplyResources(this.WireTab, "WireTab");
            // 
            // PartTab
            // 
            this.PartTab.Name = "PartTab";
            resources.ApplyResources(this.PartTab, "PartTab");
            // 
            // ucDataView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PropertyPanel);
            this.Name = "ucDataView";
            ((System.ComponentModel.ISupportInitialize)(this.gridView9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.document1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.PropertyPanel.ResumeLayout(false);
            this.dockPanel2_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.detailTree)).EndInit();
            this.PartListPanel.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl18)).EndInit();
            this.panelControl18.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataViewTab)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl26)).EndInit();
            this.panelControl26.ResumeLayout(false);
            this.panelControl26.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgColl)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.TabPage_Image.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).EndInit();
            this.xtraTabControl2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraGrid.Views.Grid.GridView gridView9;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView10;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView11;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager1;
        private DevExpress.XtraBars.Docking.DockPanel PartListPanel;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.PanelControl panelControl18;
        public DevExpress.XtraTab.XtraTabControl DataViewTab;
        private DevExpress.XtraEditors.PanelControl panelControl26;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        public DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEdit1;
        public DevExpress.XtraEditors.SimpleButton sb_Search;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        public DevExpress.XtraTab.XtraTabPage TabPage_Symbol;
        public DevExpress.XtraTab.XtraTabPage TabPage_Image;
        private DevExpress.XtraEditors.ControlNavigator controlNavigator1;
        public DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraBars.Docking.DockPanel PropertyPanel;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel2_Container;
        public DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView tabbedView1;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        public DevExpress.XtraTreeList.TreeList detailTree;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentGroup documentGroup1;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.Document document1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl2;
        private DevExpress.XtraTab.XtraTabPage WireTab;
        private DevExpress.XtraTab.XtraTabPage PartTab;
        private DevExpress.Utils.ImageCollection imgColl;
    }
}
