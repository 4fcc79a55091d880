namespace CADVizorSetting.Module.Sub.User
{
    partial class PnlAuth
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlAuth));
            this.Tab = new DevExpress.XtraTab.XtraTabControl();
            this.PermissionTabpage = new DevExpress.XtraTab.XtraTabPage();
            this.PermissionPanel = new DevExpress.XtraEditors.PanelControl();
            this.RoleTabpage = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl18 = new DevExpress.XtraEditors.PanelControl();
            this.RoleTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.RoleCenterPanel = new DevExpress.XtraEditors.PanelControl();
            this.btnMoveAllItemsToLeft = new DevExpress.XtraEditors.SimpleButton();
            this.btnSelectedItemsLeft = new DevExpress.XtraEditors.SimpleButton();
            this.btnMoveAllItemsToRight = new DevExpress.XtraEditors.SimpleButton();
            this.btnSelectedItemsRight = new DevExpress.XtraEditors.SimpleButton();
            this.RoleSelectedPanel = new DevExpress.XtraEditors.PanelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.SelectedRoles = new DevExpress.XtraEditors.ListBoxControl();
            this.AvailableRoles = new DevExpress.XtraEditors.ListBoxControl();
            this.RoleAvailablePanel = new DevExpress.XtraEditors.PanelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.Tab)).BeginInit();
            this.Tab.SuspendLayout();
            this.PermissionTabpage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionPanel)).BeginInit();
            this.RoleTabpage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl18)).BeginInit();
            this.panelControl18.SuspendLayout();
            this.RoleTableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RoleCenterPanel)).BeginInit();
            this.RoleCenterPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RoleSelectedPanel)).BeginInit();
            this.RoleSelectedPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SelectedRoles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AvailableRoles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RoleAvailablePanel)).BeginInit();
            this.RoleAvailablePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Tab
            // 
            this.Tab.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("Tab.Appearance.BackColor")));
            this.Tab.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.Tab, "Tab");
            this.Tab.Name = "Tab";
            this.Tab.SelectedTabPage = this.PermissionTabpage;
            this.Tab.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.RoleTabpage,
            this.PermissionTabpage});
            // 
            // PermissionTabpage
            // 
            this.PermissionTabpage.Appearance.Header.Font = ((System.Drawing.Font)(resources.GetObject("PermissionTabpage.Appearance.Header.Font")));
            this.PermissionTabpage.Appearance.Header.Options.UseFont = true;
            this.PermissionTabpage.Controls.Add(this.PermissionPanel);
            resources.ApplyResources(this.PermissionTabpage, "PermissionTabpage");
            this.PermissionTabpage.Name = "PermissionTabpage";
            // 
            // PermissionPanel
            // 
            resources.ApplyResources(this.PermissionPanel, "PermissionPanel");
            this.PermissionPanel.Name = "PermissionPanel";
            // 
            // RoleTabpage
            // 
            this.RoleTabpage.Appearance.Header.Font = ((System.Drawing.Font)(resources.GetObject("RoleTabpage.Appearance.Header.Font")));
            this.RoleTabpage.Appearance.Header.Options.UseFont = true;
            this.RoleTabpage.Appearance.PageClient.BackColor = ((System.Drawing.Color)(resources.GetObject("RoleTabpage.Appearance.PageClient.BackColor")));
            this.RoleTabpage.Appearance.PageClient.Options.UseBackColor = true;
            this.RoleTabpage.Controls.Add(this.panelControl18);
            resources.ApplyResources(this.RoleTabpage, "RoleTabpage");
            this.RoleTabpage.Name = "RoleTabpage";
            // 
            // panelControl18
            // 
            this.panelControl18.Controls.Add(this.RoleTableLayout);
            resources.ApplyResources(this.panelControl18, "panelControl18");
            this.panelControl18.Name = "panelControl18";
            // 
            // RoleTableLayout
            // 
            resources.ApplyResources(this.RoleTableLayout, "RoleTableLayout");
            this.RoleTableLayout.Controls.Add(this.RoleCenterPanel, 1, 1);
            this.RoleTableLayout.Controls.Add(this.RoleSelectedPanel, 2, 0);
            this.RoleTableLayout.Controls.Add(this.SelectedRoles, 2, 1);
            this.RoleTableLayout.Controls.Add(this.AvailableRoles, 0, 1);
            this.RoleTableLayout.Controls.Add(this.RoleAvailablePanel, 0, 0);
            this.RoleTableLayout.Name = "RoleTableLayout";
            // 
            // RoleCenterPanel
            // 
            this.RoleCenterPanel.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("RoleCenterPanel.Appearance.BackColor")));
            this.RoleCenterPanel.Appearance.Options.UseBackColor = true;
            this.RoleCenterPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.RoleCenterPanel.Controls.Add(this.btnMoveAllItemsToLeft);
            this.RoleCenterPanel.Controls.Add(this.btnSelectedItemsLeft);
            this.RoleCenterPanel.Controls.Add(this.btnMoveAllItemsToRight);
            this.RoleCenterPanel.Controls.Add(this.btnSelectedItemsRight);
            resources.ApplyResources(this.RoleCenterPanel, "RoleCenterPanel");
            this.RoleCenterPanel.Name = "RoleCenterPanel";
            // 
            // btnMoveAllItemsToLeft
            // 
            resources.ApplyResources(this.btnMoveAllItemsToLeft, "btnMoveAllItemsToLeft");
            this.btnMoveAllItemsToLeft.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnMoveAllItemsToLeft.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveAllItemsToLeft.Image")));
            this.btnMoveAllItemsToLeft.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.btnMoveAllItemsToLeft.Name = "btnMoveAllItemsToLeft";
            this.btnMoveAllItemsToLeft.Tag = "All";
            // 
            // btnSelectedItemsLeft
            // 
            resources.ApplyResources(this.btnSelectedItemsLeft, "btnSelectedItemsLeft");
            this.btnSelectedItemsLeft.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnSelectedItemsLeft.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectedItemsLeft.Image")));
            this.btnSelectedItemsLeft.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.btnSelectedItemsLeft.Name = "btnSelectedItemsLeft";
            this.btnSelectedItemsLeft.Tag = "";
            // 
            // btnMoveAllItemsToRight
            // 
            resources.ApplyResources(this.btnMoveAllItemsToRight, "btnMoveAllItemsToRight");
            this.btnMoveAllItemsToRight.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnMoveAllItemsToRight.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveAllItemsToRight.Image")));
            this.btnMoveAllItemsToRight.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.btnMoveAllItemsToRight.Name = "btnMoveAllItemsToRight";
            this.btnMoveAllItemsToRight.Tag = "All";
            // 
            // btnSelectedItemsRight
            // 
            resources.ApplyResources(this.btnSelectedItemsRight, "btnSelectedItemsRight");
            this.btnSelectedItemsRight.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnSelectedItemsRight.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectedItemsRight.Image")));
            this.btnSelectedItemsRight.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.btnSelectedItemsRight.Name = "btnSelectedItemsRight";
            this.btnSelectedItemsRight.Tag = "";
            // 
            // RoleSelectedPanel
            // 
            this.RoleSelectedPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.RoleSelectedPanel.Controls.Add(this.labelControl5);
            resources.ApplyResources(this.RoleSelectedPanel, "RoleSelectedPanel");
            this.RoleSelectedPanel.Name = "RoleSelectedPanel";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl5.Appearance.Font")));
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // SelectedRoles
            // 
            resources.ApplyResources(this.SelectedRoles, "SelectedRoles");
            this.SelectedRoles.Name = "SelectedRoles";
            this.SelectedRoles.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.SelectedRoles.Tag = "Role";
            // 
            // AvailableRoles
            // 
            resources.ApplyResources(this.AvailableRoles, "AvailableRoles");
            this.AvailableRoles.Name = "AvailableRoles";
            this.AvailableRoles.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.AvailableRoles.Tag = "Role";
            // 
            // RoleAvailablePanel
            // 
            this.RoleAvailablePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.RoleAvailablePanel.Controls.Add(this.labelControl6);
            resources.ApplyResources(this.RoleAvailablePanel, "RoleAvailablePanel");
            this.RoleAvailablePanel.Name = "RoleAvailablePanel";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl6.Appearance.Font")));
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // PnlAuth
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("PnlAuth.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Tab);
            this.Name = "PnlAuth";
            ((System.ComponentModel.ISupportInitialize)(this.Tab)).EndInit();
            this.Tab.ResumeLayout(false);
            this.PermissionTabpage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PermissionPanel)).EndInit();
            this.RoleTabpage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl18)).EndInit();
            this.panelControl18.ResumeLayout(false);
            this.RoleTableLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RoleCenterPanel)).EndInit();
            this.RoleCenterPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RoleSelectedPanel)).EndInit();
            this.RoleSelectedPanel.ResumeLayout(false);
            this.RoleSelectedPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SelectedRoles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AvailableRoles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RoleAvailablePanel)).EndInit();
            this.RoleAvailablePanel.ResumeLayout(false);
            this.RoleAvailablePanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl Tab;
        private DevExpress.XtraTab.XtraTabPage PermissionTabpage;
        private DevExpress.XtraEditors.PanelControl PermissionPanel;
        private DevExpress.XtraTab.XtraTabPage RoleTabpage;
        private DevExpress.XtraEditors.PanelControl panelControl18;
        private DevExpress.XtraEditors.PanelControl RoleCenterPanel;
        private DevExpress.XtraEditors.SimpleButton btnMoveAllItemsToLeft;
        private DevExpress.XtraEditors.SimpleButton btnSelectedItemsLeft;
        private DevExpress.XtraEditors.SimpleButton btnMoveAllItemsToRight;
        private DevExpress.XtraEditors.SimpleButton btnSelectedItemsRight;
        private DevExpress.XtraEditors.ListBoxControl SelectedRoles;
        private DevExpress.XtraEditors.PanelControl RoleSelectedPanel;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.PanelControl RoleAvailablePanel;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.ListBoxControl AvailableRoles;
        private System.Windows.Forms.TableLayoutPanel RoleTableLayout;
    }
}
