namespace PanelUI.ProjectMgr
{
    partial class FrmRequestInfo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRequestInfo));
            this.Gc = new DevExpress.XtraGrid.GridControl();
            this.Gv = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.saveBtn = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.Gc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Gv)).BeginInit();
            this.SuspendLayout();
            // 
            // Gc
            // 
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
            // 
            // Gv
            // 
            resources.ApplyResources(this.Gv, "Gv");
            this.Gv.DetailHeight = 408;
            this.Gv.GridControl = this.Gc;
            this.Gv.Name = "Gv";
            this.Gv.OptionsCustomization.AllowColumnMoving = false;
            this.Gv.OptionsCustomization.AllowFilter = false;
            this.Gv.OptionsMenu.EnableColumnMenu = false;
            this.Gv.OptionsMenu.EnableFooterMenu = false;
            this.Gv.OptionsMenu.EnableGroupPanelMenu = false;
            this.Gv.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.Gv.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.Gv.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.Gv.OptionsView.ShowGroupPanel = false;
            // 
            // saveBtn
            // 
            resources.ApplyResources(this.saveBtn, "saveBtn");
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Click += new System.EventHandler(this.saveBtn_Click);
            // 
            // FrmRequestInfo
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Gc);
            this.Controls.Add(this.saveBtn);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRequestInfo";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.Gc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Gv)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraGrid.GridControl Gc;
        private DevExpress.XtraGrid.Views.Grid.GridView Gv;
        private DevExpress.XtraEditors.SimpleButton saveBtn;
    }
}
