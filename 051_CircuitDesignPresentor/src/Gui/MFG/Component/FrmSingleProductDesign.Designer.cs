namespace CircuitDesignPresentor.Gui.MFG.Component
{
    partial class FrmSingleProductDesign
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSingleProductDesign));
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.gc_matBom = new DevExpress.XtraGrid.GridControl();
            this.gv_matBom = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.xtraTabControl2 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.gc_wireBom = new DevExpress.XtraGrid.GridControl();
            this.gv_wireBom = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.tileNavPane1 = new DevExpress.XtraBars.Navigation.TileNavPane();
            this.nb_designSave = new DevExpress.XtraBars.Navigation.NavButton();
            this.nb_bomSave = new DevExpress.XtraBars.Navigation.NavButton();
            this.navButton_TEST = new DevExpress.XtraBars.Navigation.NavButton();
            this.navButton1 = new DevExpress.XtraBars.Navigation.NavButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).BeginInit();
            this.splitContainerControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_matBom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_matBom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).BeginInit();
            this.xtraTabControl2.SuspendLayout();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_wireBom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_wireBom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tileNavPane1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            resources.ApplyResources(this.splitContainerControl1, "splitContainerControl1");
            this.splitContainerControl1.Name = "splitContainerControl1";
            resources.ApplyResources(this.splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
            this.splitContainerControl1.Panel1.Controls.Add(this.labelControl1);
            this.splitContainerControl1.Panel1.Controls.Add(this.splitContainerControl2);
            resources.ApplyResources(this.splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
            this.splitContainerControl1.Panel2.Controls.Add(this.xtraTabControl);
            this.splitContainerControl1.SplitterPosition = 451;
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Name = "labelControl1";
            // 
            // splitContainerControl2
            // 
            resources.ApplyResources(this.splitContainerControl2, "splitContainerControl2");
            this.splitContainerControl2.Horizontal = false;
            this.splitContainerControl2.Name = "splitContainerControl2";
            resources.ApplyResources(this.splitContainerControl2.Panel1, "splitContainerControl2.Panel1");
            this.splitContainerControl2.Panel1.Controls.Add(this.xtraTabControl1);
            resources.ApplyResources(this.splitContainerControl2.Panel2, "splitContainerControl2.Panel2");
            this.splitContainerControl2.Panel2.Controls.Add(this.xtraTabControl2);
            this.splitContainerControl2.SplitterPosition = 569;
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
            // 
            // xtraTabPage1
            // 
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            this.xtraTabPage1.Controls.Add(this.gc_matBom);
            this.xtraTabPage1.Name = "xtraTabPage1";
            // 
            // gc_matBom
            // 
            resources.ApplyResources(this.gc_matBom, "gc_matBom");
            this.gc_matBom.EmbeddedNavigator.AccessibleDescription = resources.GetString("gc_matBom.EmbeddedNavigator.AccessibleDescription");
            this.gc_matBom.EmbeddedNavigator.AccessibleName = resources.GetString("gc_matBom.EmbeddedNavigator.AccessibleName");
            this.gc_matBom.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gc_matBom.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gc_matBom.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gc_matBom.EmbeddedNavigator.Anchor")));
            this.gc_matBom.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gc_matBom.EmbeddedNavigator.BackgroundImage")));
            this.gc_matBom.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gc_matBom.EmbeddedNavigator.BackgroundImageLayout")));
            this.gc_matBom.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gc_matBom.EmbeddedNavigator.ImeMode")));
            this.gc_matBom.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gc_matBom.EmbeddedNavigator.MaximumSize")));
            this.gc_matBom.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gc_matBom.EmbeddedNavigator.TextLocation")));
            this.gc_matBom.EmbeddedNavigator.ToolTip = resources.GetString("gc_matBom.EmbeddedNavigator.ToolTip");
            this.gc_matBom.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gc_matBom.EmbeddedNavigator.ToolTipIconType")));
            this.gc_matBom.EmbeddedNavigator.ToolTipTitle = resources.GetString("gc_matBom.EmbeddedNavigator.ToolTipTitle");
            this.gc_matBom.MainView = this.gv_matBom;
            this.gc_matBom.Name = "gc_matBom";
            this.gc_matBom.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gc_matBom.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_matBom});
            // 
            // gv_matBom
            // 
            resources.ApplyResources(this.gv_matBom, "gv_matBom");
            this.gv_matBom.GridControl = this.gc_matBom;
            this.gv_matBom.Name = "gv_matBom";
            this.gv_matBom.OptionsBehavior.Editable = false;
            this.gv_matBom.OptionsView.ShowGroupPanel = false;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // xtraTabControl2
            // 
            resources.ApplyResources(this.xtraTabControl2, "xtraTabControl2");
            this.xtraTabControl2.Name = "xtraTabControl2";
            this.xtraTabControl2.SelectedTabPage = this.xtraTabPage3;
            this.xtraTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage3});
            // 
            // xtraTabPage3
            // 
            resources.ApplyResources(this.xtraTabPage3, "xtraTabPage3");
            this.xtraTabPage3.Controls.Add(this.gc_wireBom);
            this.xtraTabPage3.Name = "xtraTabPage3";
            // 
            // gc_wireBom
            // 
            resources.ApplyResources(this.gc_wireBom, "gc_wireBom");
            this.gc_wireBom.EmbeddedNavigator.AccessibleDescription = resources.GetString("gc_wireBom.EmbeddedNavigator.AccessibleDescription");
            this.gc_wireBom.EmbeddedNavigator.AccessibleName = resources.GetString("gc_wireBom.EmbeddedNavigator.AccessibleName");
            this.gc_wireBom.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gc_wireBom.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gc_wireBom.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gc_wireBom.EmbeddedNavigator.Anchor")));
            this.gc_wireBom.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gc_wireBom.EmbeddedNavigator.BackgroundImage")));
            this.gc_wireBom.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gc_wireBom.EmbeddedNavigator.BackgroundImageLayout")));
            this.gc_wireBom.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gc_wireBom.EmbeddedNavigator.ImeMode")));
            this.gc_wireBom.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gc_wireBom.EmbeddedNavigator.MaximumSize")));
            this.gc_wireBom.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gc_wireBom.EmbeddedNavigator.TextLocation")));
            this.gc_wireBom.EmbeddedNavigator.ToolTip = resources.GetString("gc_wireBom.EmbeddedNavigator.ToolTip");
            this.gc_wireBom.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gc_wireBom.EmbeddedNavigator.ToolTipIconType")));
            this.gc_wireBom.EmbeddedNavigator.ToolTipTitle = resources.GetString("gc_wireBom.EmbeddedNavigator.ToolTipTitle");
            this.gc_wireBom.MainView = this.gv_wireBom;
            this.gc_wireBom.Name = "gc_wireBom";
            this.gc_wireBom.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_wireBom});
            // 
            // gv_wireBom
            // 
            resources.ApplyResources(this.gv_wireBom, "gv_wireBom");
            this.gv_wireBom.GridControl = this.gc_wireBom;
            this.gv_wireBom.Name = "gv_wireBom";
            this.gv_wireBom.OptionsBehavior.Editable = false;
            this.gv_wireBom.OptionsView.ShowGroupPanel = false;
            // 
            // xtraTabControl
            // 
            resources.ApplyResources(this.xtraTabControl, "xtraTabControl");
            this.xtraTabControl.Name = "xtraTabControl";
            // 
            // tileNavPane1
            // 
            resources.ApplyResources(this.tileNavPane1, "tileNavPane1");
            this.tileNavPane1.Buttons.Add(this.nb_designSave);
            this.tileNavPane1.Buttons.Add(this.nb_bomSave);
            this.tileNavPane1.Buttons.Add(this.navButton_TEST);
            resources.ApplyResources(this.tileNavPane1.DefaultCategory, "tileNavCategory1");
            this.tileNavPane1.DefaultCategory.Name = "tileNavCategory1";
            this.tileNavPane1.DefaultCategory.Tile.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            this.tileNavPane1.Name = "tileNavPane1";
            // 
            // nb_designSave
            // 
            this.nb_designSave.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            resources.ApplyResources(this.nb_designSave, "nb_designSave");
            this.nb_designSave.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("nb_designSave.ImageOptions.Image")));
            this.nb_designSave.Name = "nb_designSave";
            this.nb_designSave.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.nb_designSave_ElementClick);
            // 
            // nb_bomSave
            // 
            this.nb_bomSave.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            resources.ApplyResources(this.nb_bomSave, "nb_bomSave");
            this.nb_bomSave.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("nb_bomSave.ImageOptions.Image")));
            this.nb_bomSave.Name = "nb_bomSave";
            this.nb_bomSave.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.nb_bomSave_ElementClick);
            // 
            // navButton_TEST
            // 
            this.navButton_TEST.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            resources.ApplyResources(this.navButton_TEST, "navButton_TEST");
            this.navButton_TEST.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("navButton_TEST.ImageOptions.Image")));
            this.navButton_TEST.Name = "navButton_TEST";
            this.navButton_TEST.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.navButton_TEST_ElementClick);
            // 
            // navButton1
            // 
            this.navButton1.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            resources.ApplyResources(this.navButton1, "navButton1");
            this.navButton1.Name = "navButton1";
            // 
            // FrmSingleProductDesign
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.tileNavPane1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FrmSingleProductDesign";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).EndInit();
            this.splitContainerControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_matBom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_matBom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).EndInit();
            this.xtraTabControl2.ResumeLayout(false);
            this.xtraTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_wireBom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_wireBom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tileNavPane1)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraBars.Navigation.TileNavPane tileNavPane1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl2;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraGrid.GridControl gc_matBom;
        private DevExpress.XtraGrid.Views.Grid.GridView gv_matBom;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraGrid.GridControl gc_wireBom;
        private DevExpress.XtraGrid.Views.Grid.GridView gv_wireBom;
        private DevExpress.XtraBars.Navigation.NavButton nb_designSave;
        private DevExpress.XtraBars.Navigation.NavButton nb_bomSave;
        private DevExpress.XtraBars.Navigation.NavButton navButton1;
        private DevExpress.XtraBars.Navigation.NavButton navButton_TEST;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
    }
}
