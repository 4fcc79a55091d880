namespace PanelUI.ProjectMgr
{
    partial class PnlPartNumber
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlPartNumber));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.TabControl = new DevExpress.XtraTab.XtraTabControl();
            this.PartListTabPg = new DevExpress.XtraTab.XtraTabPage();
            this.Gc = new DevExpress.XtraGrid.GridControl();
            this.Gv = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.imageCollection = new DevExpress.Utils.ImageCollection();
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).BeginInit();
            this.TabControl.SuspendLayout();
            this.PartListTabPg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Gc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Gv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            this.SuspendLayout();

            resources.ApplyResources(this.TabControl, "TabControl");
            resources.ApplyResources(serializableAppearanceObject1, "serializableAppearanceObject1");
            this.TabControl.CustomHeaderButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
                new DevExpress.XtraTab.Buttons.CustomHeaderButton(
                    ((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("TabControl.CustomHeaderButtons"))),
                    resources.GetString("TabControl.CustomHeaderButtons1"),
                    ((int)(resources.GetObject("TabControl.CustomHeaderButtons2"))),
                    ((bool)(resources.GetObject("TabControl.CustomHeaderButtons3"))),
                    ((bool)(resources.GetObject("TabControl.CustomHeaderButtons4"))),
                    ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("TabControl.CustomHeaderButtons5"))),
                    ((System.Drawing.Image)(resources.GetObject("TabControl.CustomHeaderButtons6"))),
                    serializableAppearanceObject1,
                    resources.GetString("TabControl.CustomHeaderButtons7"),
                    resources.GetString("TabControl.CustomHeaderButtons8"),
                    ((DevExpress.Utils.SuperToolTip)(resources.GetObject("TabControl.CustomHeaderButtons9"))),
                    ((bool)(resources.GetObject("TabControl.CustomHeaderButtons10"))))});
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedTabPage = this.PartListTabPg;
            this.TabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
                this.PartListTabPg});
            this.TabControl.Tag = "PartList";

            resources.ApplyResources(this.PartListTabPg, "PartListTabPg");
            this.PartListTabPg.Controls.Add(this.Gc);
            this.PartListTabPg.Name = "PartListTabPg";

            resources.ApplyResources(this.Gc, "Gc");
            this.Gc.EmbeddedNavigator.AccessibleDescription = resources.GetString("Gc.EmbeddedNavigator.AccessibleDescription");
            this.Gc.EmbeddedNavigator.AccessibleName = resources.GetString("Gc.EmbeddedNavigator.AccessibleName");
            this.Gc.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("Gc.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.Gc.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Gc.EmbeddedNavigator.Anchor")));
            this.Gc.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Gc.EmbeddedNavigator.BackgroundImage")));
            this.Gc.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("Gc.EmbeddedNavigator.BackgroundImageLayout")));
            this.Gc.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Gc.EmbeddedNavigator.ImeMode")));
            this.Gc.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("Gc.EmbeddedNavigator.MaximumSize")));
            this.Gc.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("Gc.EmbeddedNavigator.TextLocation")));
            this.Gc.EmbeddedNavigator.ToolTip = resources.GetString("Gc.EmbeddedNavigator.ToolTip");
            this.Gc.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("Gc.EmbeddedNavigator.ToolTipIconType")));
            this.Gc.EmbeddedNavigator.ToolTipTitle = resources.GetString("Gc.EmbeddedNavigator.ToolTipTitle");
            this.Gc.MainView = this.Gv;
            this.Gc.Name = "Gc";
            this.Gc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                this.Gv});

            resources.ApplyResources(this.Gv, "Gv");
            this.Gv.GridControl = this.Gc;
            this.Gv.Name = "Gv";
            this.Gv.OptionsPrint.AutoWidth = false;
            this.Gv.OptionsView.ColumnAutoWidth = false;
            this.Gv.OptionsView.ShowGroupPanel = false;

            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.InsertGalleryImage("listnumbers_16x16.png", "images/format/listnumbers_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/format/listnumbers_16x16.png"), 0);
            this.imageCollection.Images.SetKeyName(0, "listnumbers_16x16.png");
            this.imageCollection.Images.SetKeyName(1, "application_side_list.png");

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TabControl);
            this.Name = "PnlPartNumber";
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).EndInit();
            this.TabControl.ResumeLayout(false);
            this.PartListTabPg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Gc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Gv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraTab.XtraTabControl TabControl;
        private DevExpress.XtraTab.XtraTabPage PartListTabPg;
        private DevExpress.XtraGrid.GridControl Gc;
        private DevExpress.XtraGrid.Views.Grid.GridView Gv;
        private DevExpress.Utils.ImageCollection imageCollection;
    }
}
