namespace CircuitDesignMain.Gui.Editor.Library.UI.CommunalUI
{
    partial class ui_CollectedPartdata
    {
        private System.Windows.Forms.TableLayoutPanel mainTableLayout;
        private System.Windows.Forms.TableLayoutPanel presentTableLayout;
        private DevExpress.XtraEditors.PanelControl shapePanel;
        private DevExpress.XtraEditors.PanelControl dataPanel;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ui_CollectedPartdata));
            this.mainTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.presentTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.shapePanel = new DevExpress.XtraEditors.PanelControl();
            this.dataPanel = new DevExpress.XtraEditors.PanelControl();
            this.mainTableLayout.SuspendLayout();
            this.presentTableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.shapePanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // mainTableLayout
            // 
            resources.ApplyResources(this.mainTableLayout, "mainTableLayout");
            this.mainTableLayout.Controls.Add(this.presentTableLayout, 0, 0);
            this.mainTableLayout.Name = "mainTableLayout";
            // 
            // presentTableLayout
            // 
            resources.ApplyResources(this.presentTableLayout, "presentTableLayout");
            this.presentTableLayout.Controls.Add(this.shapePanel, 0, 0);
            this.presentTableLayout.Controls.Add(this.dataPanel, 1, 0);
            this.presentTableLayout.Name = "presentTableLayout";
            // 
            // shapePanel
            // 
            resources.ApplyResources(this.shapePanel, "shapePanel");
            this.shapePanel.Name = "shapePanel";
            // 
            // dataPanel
            // 
            resources.ApplyResources(this.dataPanel, "dataPanel");
            this.dataPanel.Name = "dataPanel";
            // 
            // ui_CollectedPartdata
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainTableLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "ui_CollectedPartdata";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ui_CollectedPartdata_FormClosed);
            this.mainTableLayout.ResumeLayout(false);
            this.presentTableLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.shapePanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataPanel)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
