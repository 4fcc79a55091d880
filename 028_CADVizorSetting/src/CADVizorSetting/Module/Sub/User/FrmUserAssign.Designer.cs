namespace CADVizorSetting.Module.Sub.User
{
    partial class FrmUserAssign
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUserAssign));
            this.mainPnl = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gcUser = new DevExpress.XtraGrid.GridControl();
            this.gvUser = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.bottomPnl = new DevExpress.XtraEditors.PanelControl();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.mainPnl)).BeginInit();
            this.mainPnl.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPnl)).BeginInit();
            this.bottomPnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPnl
            // 
            resources.ApplyResources(this.mainPnl, "mainPnl");
            this.mainPnl.Controls.Add(this.tableLayoutPanel1);
            this.mainPnl.Name = "mainPnl";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.gcUser, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.bottomPnl, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // gcUser
            // 
            resources.ApplyResources(this.gcUser, "gcUser");
            this.gcUser.EmbeddedNavigator.AccessibleDescription = resources.GetString("gcUser.EmbeddedNavigator.AccessibleDescription");
            this.gcUser.EmbeddedNavigator.AccessibleName = resources.GetString("gcUser.EmbeddedNavigator.AccessibleName");
            this.gcUser.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gcUser.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gcUser.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gcUser.EmbeddedNavigator.Anchor")));
            this.gcUser.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gcUser.EmbeddedNavigator.BackgroundImage")));
            this.gcUser.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gcUser.EmbeddedNavigator.BackgroundImageLayout")));
            this.gcUser.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gcUser.EmbeddedNavigator.ImeMode")));
            this.gcUser.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gcUser.EmbeddedNavigator.MaximumSize")));
            this.gcUser.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gcUser.EmbeddedNavigator.TextLocation")));
            this.gcUser.EmbeddedNavigator.ToolTip = resources.GetString("gcUser.EmbeddedNavigator.ToolTip");
            this.gcUser.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gcUser.EmbeddedNavigator.ToolTipIconType")));
            this.gcUser.EmbeddedNavigator.ToolTipTitle = resources.GetString("gcUser.EmbeddedNavigator.ToolTipTitle");
            this.gcUser.MainView = this.gvUser;
            this.gcUser.Name = "gcUser";
            this.gcUser.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvUser});
            // 
            // gvUser
            // 
            resources.ApplyResources(this.gvUser, "gvUser");
            this.gvUser.GridControl = this.gcUser;
            this.gvUser.Name = "gvUser";
            this.gvUser.OptionsView.ShowGroupPanel = false;
            // 
            // bottomPnl
            // 
            resources.ApplyResources(this.bottomPnl, "bottomPnl");
            this.bottomPnl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bottomPnl.Controls.Add(this.btnOK);
            this.bottomPnl.Name = "bottomPnl";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FrmUserAssign
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPnl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FrmUserAssign";
            ((System.ComponentModel.ISupportInitialize)(this.mainPnl)).EndInit();
            this.mainPnl.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPnl)).EndInit();
            this.bottomPnl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl mainPnl;
        private DevExpress.XtraGrid.GridControl gcUser;
        private DevExpress.XtraGrid.Views.Grid.GridView gvUser;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.PanelControl bottomPnl;
        private DevExpress.XtraEditors.SimpleButton btnOK;
    }
}
