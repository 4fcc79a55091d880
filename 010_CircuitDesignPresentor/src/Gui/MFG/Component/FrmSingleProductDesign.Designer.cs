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
            this.tileNavPane1 = new DevExpress.XtraBars.Navigation.TileNavPane();
            this.nb_designSave = new DevExpress.XtraBars.Navigation.NavButton();
            this.nb_bomSave = new DevExpress.XtraBars.Navigation.NavButton();
            this.navButton_TEST = new DevExpress.XtraBars.Navigation.NavButton();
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
            this.SuspendLayout();
            // 
            // tileNavPane1
            // 
            this.tileNavPane1.ButtonPadding = new System.Windows.Forms.Padding(12);
            this.tileNavPane1.Buttons.Add(this.nb_designSave);
            this.tileNavPane1.Buttons.Add(this.nb_bomSave);
            this.tileNavPane1.Buttons.Add(this.navButton_TEST);
            this.tileNavPane1.DefaultCategory.Name = "tileNavCategory1";
            this.tileNavPane1.DefaultCategory.OptionsDropDown.BackColor = System.Drawing.Color.Empty;
            this.tileNavPane1.DefaultCategory.OwnerCollection = null;
            this.tileNavPane1.DefaultCategory.Tile.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            this.tileNavPane1.DefaultCategory.Tile.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Default;
            this.tileNavPane1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tileNavPane1.Location = new System.Drawing.Point(0, 0);
            this.tileNavPane1.Name = "tileNavPane1";
            this.tileNavPane1.OptionsPrimaryDropDown.BackColor = System.Drawing.Color.Empty;
            this.tileNavPane1.OptionsSecondaryDropDown.BackColor = System.Drawing.Color.Empty;
            this.tileNavPane1.Size = new System.Drawing.Size(1482, 40);
            this.tileNavPane1.TabIndex = 1;
            this.tileNavPane1.Text = "tileNavPane1";
            // 
            // nb_designSave
            // 
            this.nb_designSave.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            this.nb_designSave.Caption = "Design Save";
            this.nb_designSave.Glyph = ((System.Drawing.Image)(resources.GetObject("nb_designSave.Glyph")));
            this.nb_designSave.Name = "nb_designSave";
            this.nb_designSave.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.nb_designSave_ElementClick);
            // 
            // nb_bomSave
            // 
            this.nb_bomSave.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            this.nb_bomSave.Caption = "Bom Save";
            this.nb_bomSave.Glyph = ((System.Drawing.Image)(resources.GetObject("nb_bomSave.Glyph")));
            this.nb_bomSave.Name = "nb_bomSave";
            this.nb_bomSave.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.nb_bomSave_ElementClick);
            // 
            // navButton_TEST
            // 
            this.navButton_TEST.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            this.navButton_TEST.Caption = "TEST";
            this.navButton_TEST.Glyph = ((System.Drawing.Image)(resources.GetObject("navButton_TEST.Glyph")));
            this.navButton_TEST.Name = "navButton_TEST";
            this.navButton_TEST.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.navButton_TEST_ElementClick);
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 40);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.labelControl1);
            this.splitContainerControl1.Panel1.Controls.Add(this.splitContainerControl2);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.xtraTabControl);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(1482, 764);
            this.splitContainerControl1.SplitterPosition = 451;
            this.splitContainerControl1.TabIndex = 2;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(12, 6);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(109, 19);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Bill of materials";
            // 
            // splitContainerControl2
            // 
            this.splitContainerControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerControl2.Horizontal = false;
            this.splitContainerControl2.Location = new System.Drawing.Point(3, 31);
            this.splitContainerControl2.Name = "splitContainerControl2";
            this.splitContainerControl2.Panel1.Controls.Add(this.xtraTabControl1);
            this.splitContainerControl2.Panel1.Text = "Panel1";
            this.splitContainerControl2.Panel2.Controls.Add(this.xtraTabControl2);
            this.splitContainerControl2.Panel2.Text = "Panel2";
            this.splitContainerControl2.Size = new System.Drawing.Size(447, 730);
            this.splitContainerControl2.SplitterPosition = 569;
            this.splitContainerControl2.TabIndex = 0;
            this.splitContainerControl2.Text = "splitContainerControl2";
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(447, 569);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.gc_matBom);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(441, 540);
            this.xtraTabPage1.Text = "Material BOM";
            // 
            // gc_matBom
            // 
            this.gc_matBom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_matBom.Location = new System.Drawing.Point(0, 0);
            this.gc_matBom.MainView = this.gv_matBom;
            this.gc_matBom.Name = "gc_matBom";
            this.gc_matBom.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gc_matBom.Size = new System.Drawing.Size(441, 540);
            this.gc_matBom.TabIndex = 4;
            this.gc_matBom.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_matBom});
            // 
            // gv_matBom
            // 
            this.gv_matBom.GridControl = this.gc_matBom;
            this.gv_matBom.Name = "gv_matBom";
            this.gv_matBom.OptionsBehavior.Editable = false;
            this.gv_matBom.OptionsView.ShowGroupPanel = false;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // xtraTabControl2
            // 
            this.xtraTabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl2.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl2.Name = "xtraTabControl2";
            this.xtraTabControl2.SelectedTabPage = this.xtraTabPage3;
            this.xtraTabControl2.Size = new System.Drawing.Size(447, 156);
            this.xtraTabControl2.TabIndex = 0;
            this.xtraTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage3});
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.gc_wireBom);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(441, 127);
            this.xtraTabPage3.Text = "Wire BOM";
            // 
            // gc_wireBom
            // 
            this.gc_wireBom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_wireBom.Location = new System.Drawing.Point(0, 0);
            this.gc_wireBom.MainView = this.gv_wireBom;
            this.gc_wireBom.Name = "gc_wireBom";
            this.gc_wireBom.Size = new System.Drawing.Size(441, 127);
            this.gc_wireBom.TabIndex = 2;
            this.gc_wireBom.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_wireBom});
            // 
            // gv_wireBom
            // 
            this.gv_wireBom.GridControl = this.gc_wireBom;
            this.gv_wireBom.Name = "gv_wireBom";
            this.gv_wireBom.OptionsBehavior.Editable = false;
            this.gv_wireBom.OptionsView.ShowGroupPanel = false;
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.Size = new System.Drawing.Size(1026, 764);
            this.xtraTabControl.TabIndex = 3;
            // 
            // navButton1
            // 
            this.navButton1.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            this.navButton1.Caption = "Design Save";
            this.navButton1.Name = "navButton1";
            // 
            // FrmSingleProductDesign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1482, 804);
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.tileNavPane1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FrmSingleProductDesign";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Harness Part Drawings";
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
