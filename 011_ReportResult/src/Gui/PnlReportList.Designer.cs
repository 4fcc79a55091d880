namespace ReportResult.Gui
{
    partial class PnlReportList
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlReportList));
            this.TabControl = new DevExpress.XtraTab.XtraTabControl();
            this.AllTabPg = new DevExpress.XtraTab.XtraTabPage();
            this.AllGc = new DevExpress.XtraGrid.GridControl();
            this.AllGv = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).BeginInit();
            this.TabControl.SuspendLayout();
            this.AllTabPg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AllGc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllGv)).BeginInit();
            this.SuspendLayout();
            // 
            // TabControl
            // 
            resources.ApplyResources(this.TabControl, "TabControl");
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedTabPage = this.AllTabPg;
            this.TabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.AllTabPg});
            // 
            // AllTabPg
            // 
            resources.ApplyResources(this.AllTabPg, "AllTabPg");
            this.AllTabPg.Controls.Add(this.AllGc);
            this.AllTabPg.Name = "AllTabPg";
            // 
            // AllGc
            // 
            resources.ApplyResources(this.AllGc, "AllGc");
            this.AllGc.EmbeddedNavigator.AccessibleDescription = resources.GetString("AllGc.EmbeddedNavigator.AccessibleDescription");
            this.AllGc.EmbeddedNavigator.AccessibleName = resources.GetString("AllGc.EmbeddedNavigator.AccessibleName");
            this.AllGc.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("AllGc.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.AllGc.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("AllGc.EmbeddedNavigator.Anchor")));
            this.AllGc.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("AllGc.EmbeddedNavigator.BackgroundImage")));
            this.AllGc.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("AllGc.EmbeddedNavigator.BackgroundImageLayout")));
            this.AllGc.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("AllGc.EmbeddedNavigator.ImeMode")));
            this.AllGc.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("AllGc.EmbeddedNavigator.MaximumSize")));
            this.AllGc.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("AllGc.EmbeddedNavigator.TextLocation")));
            this.AllGc.EmbeddedNavigator.ToolTip = resources.GetString("AllGc.EmbeddedNavigator.ToolTip");
            this.AllGc.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("AllGc.EmbeddedNavigator.ToolTipIconType")));
            this.AllGc.EmbeddedNavigator.ToolTipTitle = resources.GetString("AllGc.EmbeddedNavigator.ToolTipTitle");
            this.AllGc.MainView = this.AllGv;
            this.AllGc.Name = "AllGc";
            this.AllGc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.AllGv});
            // 
            // AllGv
            // 
            resources.ApplyResources(this.AllGv, "AllGv");
            this.AllGv.GridControl = this.AllGc;
            this.AllGv.Name = "AllGv";
            this.AllGv.OptionsBehavior.Editable = false;
            this.AllGv.OptionsPrint.AutoWidth = false;
            this.AllGv.OptionsView.ColumnAutoWidth = false;
            this.AllGv.OptionsView.ShowGroupPanel = false;
            // 
            // PnlReportList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TabControl);
            this.Name = "PnlConnectorList";
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).EndInit();
            this.TabControl.ResumeLayout(false);
            this.AllTabPg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AllGc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllGv)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraTab.XtraTabControl TabControl;
        private DevExpress.XtraTab.XtraTabPage AllTabPg;
        private DevExpress.XtraGrid.GridControl AllGc;
        private DevExpress.XtraGrid.Views.Grid.GridView AllGv;
    }
}
