namespace CADVizorSetting.Module
{
    partial class PnlSettingMgr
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
            this.Tab = new DevExpress.XtraTab.XtraTabControl();
            this.LogicSettingTabpage = new DevExpress.XtraTab.XtraTabPage();
            this.LogicPanel = new DevExpress.XtraEditors.PanelControl();
            this.MFGSettingTabpage = new DevExpress.XtraTab.XtraTabPage();
            this.MFGPanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.Tab)).BeginInit();
            this.Tab.SuspendLayout();
            this.LogicSettingTabpage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LogicPanel)).BeginInit();
            this.MFGSettingTabpage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MFGPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // Tab
            // 
            this.Tab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tab.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Tab.Location = new System.Drawing.Point(0, 0);
            this.Tab.Name = "Tab";
            this.Tab.SelectedTabPage = this.LogicSettingTabpage;
            this.Tab.Size = new System.Drawing.Size(826, 592);
            this.Tab.TabIndex = 2;
            this.Tab.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.LogicSettingTabpage,
            this.MFGSettingTabpage});
            // 
            // LogicSettingTabpage
            // 
            this.LogicSettingTabpage.Appearance.Header.Font = new System.Drawing.Font("Tahoma", 10F);
            this.LogicSettingTabpage.Appearance.Header.Options.UseFont = true;
            this.LogicSettingTabpage.Controls.Add(this.LogicPanel);
            this.LogicSettingTabpage.Font = new System.Drawing.Font("Tahoma", 9F);
            this.LogicSettingTabpage.Name = "LogicSettingTabpage";
            this.LogicSettingTabpage.Size = new System.Drawing.Size(820, 561);
            this.LogicSettingTabpage.Text = "LOGIC";
            // 
            // LogicPanel
            // 
            this.LogicPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LogicPanel.Location = new System.Drawing.Point(0, 0);
            this.LogicPanel.Name = "LogicPanel";
            this.LogicPanel.Size = new System.Drawing.Size(820, 561);
            this.LogicPanel.TabIndex = 0;
            // 
            // MFGSettingTabpage
            // 
            this.MFGSettingTabpage.Appearance.Header.Font = new System.Drawing.Font("Tahoma", 10F);
            this.MFGSettingTabpage.Appearance.Header.Options.UseFont = true;
            this.MFGSettingTabpage.Controls.Add(this.MFGPanel);
            this.MFGSettingTabpage.Font = new System.Drawing.Font("Tahoma", 9F);
            this.MFGSettingTabpage.Name = "MFGSettingTabpage";
            this.MFGSettingTabpage.Size = new System.Drawing.Size(820, 561);
            this.MFGSettingTabpage.Text = "MFG";
            // 
            // MFGPanel
            // 
            this.MFGPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MFGPanel.Location = new System.Drawing.Point(0, 0);
            this.MFGPanel.Name = "MFGPanel";
            this.MFGPanel.Size = new System.Drawing.Size(820, 561);
            this.MFGPanel.TabIndex = 1;
            // 
            // PnlSettingMgr
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Tab);
            this.Name = "PnlSettingMgr";
            this.Size = new System.Drawing.Size(826, 592);
            ((System.ComponentModel.ISupportInitialize)(this.Tab)).EndInit();
            this.Tab.ResumeLayout(false);
            this.LogicSettingTabpage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LogicPanel)).EndInit();
            this.MFGSettingTabpage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MFGPanel)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraTab.XtraTabControl Tab;
        private DevExpress.XtraTab.XtraTabPage LogicSettingTabpage;
        private DevExpress.XtraEditors.PanelControl LogicPanel;
        private DevExpress.XtraTab.XtraTabPage MFGSettingTabpage;
        private DevExpress.XtraEditors.PanelControl MFGPanel;
    }
}
