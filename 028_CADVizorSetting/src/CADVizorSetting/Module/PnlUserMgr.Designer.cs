namespace CADVizorSetting.Module
{
    partial class PnlUserMgr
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlUserMgr));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.Tab = new DevExpress.XtraTab.XtraTabControl();
            this.RoleTabpage = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.RoleRightPanel = new DevExpress.XtraEditors.PanelControl();
            this.RoleLeftPanel = new DevExpress.XtraEditors.PanelControl();
            this.gridRole = new DevExpress.XtraGrid.GridControl();
            this.gvRole = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.UserGroupTabpage = new DevExpress.XtraTab.XtraTabPage();
            this.UserGroupRightPanel = new DevExpress.XtraEditors.PanelControl();
            this.UserGroupLeftPanel = new DevExpress.XtraEditors.PanelControl();
            this.gridUserGroup = new DevExpress.XtraGrid.GridControl();
            this.gvUserGroup = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.UserTabpage = new DevExpress.XtraTab.XtraTabPage();
            this.UserSearchRightPanel = new DevExpress.XtraEditors.PanelControl();
            this.gridUser = new DevExpress.XtraGrid.GridControl();
            this.gvUser = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.UserRegTabpage = new DevExpress.XtraTab.XtraTabPage();
            this.UserRegRightPanel = new DevExpress.XtraEditors.PanelControl();
            this.UserRegLeftPanel = new DevExpress.XtraEditors.PanelControl();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.Tab)).BeginInit();
            this.Tab.SuspendLayout();
            this.RoleTabpage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RoleRightPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RoleLeftPanel)).BeginInit();
            this.RoleLeftPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridRole)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRole)).BeginInit();
            this.UserGroupTabpage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UserGroupRightPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserGroupLeftPanel)).BeginInit();
            this.UserGroupLeftPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridUserGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUserGroup)).BeginInit();
            this.UserTabpage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UserSearchRightPanel)).BeginInit();
            this.UserSearchRightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUser)).BeginInit();
            this.UserRegTabpage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UserRegRightPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserRegLeftPanel)).BeginInit();
            this.UserRegLeftPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.SuspendLayout();
            // 
            // Tab
            // 
            resources.ApplyResources(this.Tab, "Tab");
            this.Tab.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Tab.Appearance.Options.UseBackColor = true;
            this.Tab.AppearancePage.Header.Font = ((System.Drawing.Font)(resources.GetObject("Tab.AppearancePage.Header.Font")));
            this.Tab.AppearancePage.Header.Options.UseFont = true;
            resources.ApplyResources(editorButtonImageOptions1, "editorButtonImageOptions1");
            this.Tab.CustomHeaderButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("Tab.CustomHeaderButtons"))), resources.GetString("Tab.CustomHeaderButtons1"), ((int)(resources.GetObject("Tab.CustomHeaderButtons2"))), ((bool)(resources.GetObject("Tab.CustomHeaderButtons3"))), ((bool)(resources.GetObject("Tab.CustomHeaderButtons4"))), editorButtonImageOptions1, serializableAppearanceObject1, resources.GetString("Tab.CustomHeaderButtons5"), resources.GetString("Tab.CustomHeaderButtons6"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("Tab.CustomHeaderButtons7"))))});
            this.Tab.Name = "Tab";
            this.Tab.SelectedTabPage = this.RoleTabpage;
            this.Tab.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.RoleTabpage,
            this.UserGroupTabpage,
            this.UserTabpage,
            this.UserRegTabpage});
            this.Tab.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.Tab_SelectedPageChanged);
            this.Tab.CustomHeaderButtonClick += new DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventHandler(this.Tab_CustomHeaderButtonClick);
            // 
            // RoleTabpage
            // 
            resources.ApplyResources(this.RoleTabpage, "RoleTabpage");
            this.RoleTabpage.Controls.Add(this.labelControl1);
            this.RoleTabpage.Controls.Add(this.RoleRightPanel);
            this.RoleTabpage.Controls.Add(this.RoleLeftPanel);
            this.RoleTabpage.Name = "RoleTabpage";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.Image")));
            this.labelControl1.Appearance.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseImage = true;
            this.labelControl1.Appearance.Options.UseImageAlign = true;
            this.labelControl1.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelControl1.Name = "labelControl1";
            // 
            // RoleRightPanel
            // 
            resources.ApplyResources(this.RoleRightPanel, "RoleRightPanel");
            this.RoleRightPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.RoleRightPanel.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("RoleRightPanel.Appearance.BackColor2")));
            this.RoleRightPanel.Appearance.Options.UseBackColor = true;
            this.RoleRightPanel.Name = "RoleRightPanel";
            // 
            // RoleLeftPanel
            // 
            resources.ApplyResources(this.RoleLeftPanel, "RoleLeftPanel");
            this.RoleLeftPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.RoleLeftPanel.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("RoleLeftPanel.Appearance.BackColor2")));
            this.RoleLeftPanel.Appearance.Options.UseBackColor = true;
            this.RoleLeftPanel.Controls.Add(this.gridRole);
            this.RoleLeftPanel.Name = "RoleLeftPanel";
            // 
            // gridRole
            // 
            resources.ApplyResources(this.gridRole, "gridRole");
            this.gridRole.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridRole.EmbeddedNavigator.AccessibleDescription");
            this.gridRole.EmbeddedNavigator.AccessibleName = resources.GetString("gridRole.EmbeddedNavigator.AccessibleName");
            this.gridRole.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridRole.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridRole.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridRole.EmbeddedNavigator.Anchor")));
            this.gridRole.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridRole.EmbeddedNavigator.BackgroundImage")));
            this.gridRole.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridRole.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridRole.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gridRole.EmbeddedNavigator.Buttons.Append.Hint");
            this.gridRole.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridRole.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gridRole.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.gridRole.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridRole.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gridRole.EmbeddedNavigator.Buttons.Edit.Hint");
            this.gridRole.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridRole.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gridRole.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.gridRole.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridRole.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gridRole.EmbeddedNavigator.Buttons.Remove.Hint");
            this.gridRole.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridRole.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridRole.EmbeddedNavigator.ImeMode")));
            this.gridRole.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridRole.EmbeddedNavigator.MaximumSize")));
            this.gridRole.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridRole.EmbeddedNavigator.TextLocation")));
            this.gridRole.EmbeddedNavigator.ToolTip = resources.GetString("gridRole.EmbeddedNavigator.ToolTip");
            this.gridRole.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridRole.EmbeddedNavigator.ToolTipIconType")));
            this.gridRole.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridRole.EmbeddedNavigator.ToolTipTitle");
            this.gridRole.MainView = this.gvRole;
            this.gridRole.Name = "gridRole";
            this.gridRole.UseEmbeddedNavigator = true;
            this.gridRole.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvRole});
            // 
            // gvRole
            // 
            resources.ApplyResources(this.gvRole, "gvRole");
            this.gvRole.GridControl = this.gridRole;
            this.gvRole.Name = "gvRole";
            this.gvRole.OptionsView.ShowGroupPanel = false;
            this.gvRole.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.None;
            // 
            // UserGroupTabpage
            // 
            resources.ApplyResources(this.UserGroupTabpage, "UserGroupTabpage");
            this.UserGroupTabpage.Controls.Add(this.UserGroupRightPanel);
            this.UserGroupTabpage.Controls.Add(this.UserGroupLeftPanel);
            this.UserGroupTabpage.Controls.Add(this.labelControl4);
            this.UserGroupTabpage.Name = "UserGroupTabpage";
            // 
            // UserGroupRightPanel
            // 
            resources.ApplyResources(this.UserGroupRightPanel, "UserGroupRightPanel");
            this.UserGroupRightPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.UserGroupRightPanel.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("UserGroupRightPanel.Appearance.BackColor2")));
            this.UserGroupRightPanel.Appearance.Options.UseBackColor = true;
            this.UserGroupRightPanel.Name = "UserGroupRightPanel";
            // 
            // UserGroupLeftPanel
            // 
            resources.ApplyResources(this.UserGroupLeftPanel, "UserGroupLeftPanel");
            this.UserGroupLeftPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.UserGroupLeftPanel.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("UserGroupLeftPanel.Appearance.BackColor2")));
            this.UserGroupLeftPanel.Appearance.Options.UseBackColor = true;
            this.UserGroupLeftPanel.Controls.Add(this.gridUserGroup);
            this.UserGroupLeftPanel.Name = "UserGroupLeftPanel";
            // 
            // gridUserGroup
            // 
            resources.ApplyResources(this.gridUserGroup, "gridUserGroup");
            this.gridUserGroup.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridUserGroup.EmbeddedNavigator.AccessibleDescription");
            this.gridUserGroup.EmbeddedNavigator.AccessibleName = resources.GetString("gridUserGroup.EmbeddedNavigator.AccessibleName");
            this.gridUserGroup.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridUserGroup.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridUserGroup.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridUserGroup.EmbeddedNavigator.Anchor")));
            this.gridUserGroup.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridUserGroup.EmbeddedNavigator.BackgroundImage")));
            this.gridUserGroup.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridUserGroup.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridUserGroup.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gridUserGroup.EmbeddedNavigator.Buttons.Append.Hint");
            this.gridUserGroup.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridUserGroup.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gridUserGroup.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.gridUserGroup.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridUserGroup.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gridUserGroup.EmbeddedNavigator.Buttons.Edit.Hint");
            this.gridUserGroup.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridUserGroup.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gridUserGroup.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.gridUserGroup.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridUserGroup.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gridUserGroup.EmbeddedNavigator.Buttons.Remove.Hint");
            this.gridUserGroup.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridUserGroup.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridUserGroup.EmbeddedNavigator.ImeMode")));
            this.gridUserGroup.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridUserGroup.EmbeddedNavigator.MaximumSize")));
            this.gridUserGroup.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridUserGroup.EmbeddedNavigator.TextLocation")));
            this.gridUserGroup.EmbeddedNavigator.ToolTip = resources.GetString("gridUserGroup.EmbeddedNavigator.ToolTip");
            this.gridUserGroup.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridUserGroup.EmbeddedNavigator.ToolTipIconType")));
            this.gridUserGroup.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridUserGroup.EmbeddedNavigator.ToolTipTitle");
            this.gridUserGroup.MainView = this.gvUserGroup;
            this.gridUserGroup.Name = "gridUserGroup";
            this.gridUserGroup.UseEmbeddedNavigator = true;
            this.gridUserGroup.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvUserGroup});
            // 
            // gvUserGroup
            // 
            resources.ApplyResources(this.gvUserGroup, "gvUserGroup");
            this.gvUserGroup.GridControl = this.gridUserGroup;
            this.gvUserGroup.Name = "gvUserGroup";
            this.gvUserGroup.OptionsView.ShowGroupPanel = false;
            this.gvUserGroup.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.None;
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl4.Appearance.Font")));
            this.labelControl4.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl4.Appearance.Image")));
            this.labelControl4.Appearance.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Appearance.Options.UseImage = true;
            this.labelControl4.Appearance.Options.UseImageAlign = true;
            this.labelControl4.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelControl4.Name = "labelControl4";
            // 
            // UserTabpage
            // 
            resources.ApplyResources(this.UserTabpage, "UserTabpage");
            this.UserTabpage.Controls.Add(this.UserSearchRightPanel);
            this.UserTabpage.Controls.Add(this.labelControl2);
            this.UserTabpage.Name = "UserTabpage";
            // 
            // UserSearchRightPanel
            // 
            resources.ApplyResources(this.UserSearchRightPanel, "UserSearchRightPanel");
            this.UserSearchRightPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.UserSearchRightPanel.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("UserSearchRightPanel.Appearance.BackColor2")));
            this.UserSearchRightPanel.Appearance.Options.UseBackColor = true;
            this.UserSearchRightPanel.Controls.Add(this.gridUser);
            this.UserSearchRightPanel.Name = "UserSearchRightPanel";
            // 
            // gridUser
            // 
            resources.ApplyResources(this.gridUser, "gridUser");
            this.gridUser.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridUser.EmbeddedNavigator.AccessibleDescription");
            this.gridUser.EmbeddedNavigator.AccessibleName = resources.GetString("gridUser.EmbeddedNavigator.AccessibleName");
            this.gridUser.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridUser.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridUser.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridUser.EmbeddedNavigator.Anchor")));
            this.gridUser.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridUser.EmbeddedNavigator.BackgroundImage")));
            this.gridUser.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridUser.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridUser.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gridUser.EmbeddedNavigator.Buttons.Append.Hint");
            this.gridUser.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridUser.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gridUser.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.gridUser.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridUser.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gridUser.EmbeddedNavigator.Buttons.Edit.Hint");
            this.gridUser.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridUser.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gridUser.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.gridUser.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridUser.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gridUser.EmbeddedNavigator.Buttons.Remove.Hint");
            this.gridUser.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridUser.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridUser.EmbeddedNavigator.ImeMode")));
            this.gridUser.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridUser.EmbeddedNavigator.MaximumSize")));
            this.gridUser.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridUser.EmbeddedNavigator.TextLocation")));
            this.gridUser.EmbeddedNavigator.ToolTip = resources.GetString("gridUser.EmbeddedNavigator.ToolTip");
            this.gridUser.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridUser.EmbeddedNavigator.ToolTipIconType")));
            this.gridUser.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridUser.EmbeddedNavigator.ToolTipTitle");
            this.gridUser.MainView = this.gvUser;
            this.gridUser.Name = "gridUser";
            this.gridUser.UseEmbeddedNavigator = true;
            this.gridUser.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvUser});
            // 
            // gvUser
            // 
            resources.ApplyResources(this.gvUser, "gvUser");
            this.gvUser.GridControl = this.gridUser;
            this.gvUser.Name = "gvUser";
            this.gvUser.OptionsSelection.MultiSelect = true;
            this.gvUser.OptionsView.ShowGroupPanel = false;
            this.gvUser.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.None;
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
            this.labelControl2.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.Image")));
            this.labelControl2.Appearance.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseImage = true;
            this.labelControl2.Appearance.Options.UseImageAlign = true;
            this.labelControl2.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelControl2.Name = "labelControl2";
            // 
            // UserRegTabpage
            // 
            resources.ApplyResources(this.UserRegTabpage, "UserRegTabpage");
            this.UserRegTabpage.Controls.Add(this.UserRegRightPanel);
            this.UserRegTabpage.Controls.Add(this.UserRegLeftPanel);
            this.UserRegTabpage.Controls.Add(this.labelControl3);
            this.UserRegTabpage.Name = "UserRegTabpage";
            // 
            // UserRegRightPanel
            // 
            resources.ApplyResources(this.UserRegRightPanel, "UserRegRightPanel");
            this.UserRegRightPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.UserRegRightPanel.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("UserRegRightPanel.Appearance.BackColor2")));
            this.UserRegRightPanel.Appearance.Options.UseBackColor = true;
            this.UserRegRightPanel.Name = "UserRegRightPanel";
            // 
            // UserRegLeftPanel
            // 
            resources.ApplyResources(this.UserRegLeftPanel, "UserRegLeftPanel");
            this.UserRegLeftPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.UserRegLeftPanel.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("UserRegLeftPanel.Appearance.BackColor2")));
            this.UserRegLeftPanel.Appearance.Options.UseBackColor = true;
            this.UserRegLeftPanel.Controls.Add(this.panelControl6);
            this.UserRegLeftPanel.Name = "UserRegLeftPanel";
            // 
            // panelControl6
            // 
            resources.ApplyResources(this.panelControl6, "panelControl6");
            this.panelControl6.Name = "panelControl6";
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl3.Appearance.Font")));
            this.labelControl3.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl3.Appearance.Image")));
            this.labelControl3.Appearance.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Appearance.Options.UseImage = true;
            this.labelControl3.Appearance.Options.UseImageAlign = true;
            this.labelControl3.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelControl3.Name = "labelControl3";
            // 
            // PnlUserMgr
            // 
            resources.ApplyResources(this, "$this");
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Tab);
            this.Name = "PnlUserMgr";
            ((System.ComponentModel.ISupportInitialize)(this.Tab)).EndInit();
            this.Tab.ResumeLayout(false);
            this.RoleTabpage.ResumeLayout(false);
            this.RoleTabpage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RoleRightPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RoleLeftPanel)).EndInit();
            this.RoleLeftPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridRole)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRole)).EndInit();
            this.UserGroupTabpage.ResumeLayout(false);
            this.UserGroupTabpage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UserGroupRightPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserGroupLeftPanel)).EndInit();
            this.UserGroupLeftPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridUserGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUserGroup)).EndInit();
            this.UserTabpage.ResumeLayout(false);
            this.UserTabpage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UserSearchRightPanel)).EndInit();
            this.UserSearchRightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUser)).EndInit();
            this.UserRegTabpage.ResumeLayout(false);
            this.UserRegTabpage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UserRegRightPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserRegLeftPanel)).EndInit();
            this.UserRegLeftPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl Tab;
        private DevExpress.XtraTab.XtraTabPage RoleTabpage;
        private DevExpress.XtraTab.XtraTabPage UserTabpage;
        private DevExpress.XtraTab.XtraTabPage UserRegTabpage;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PanelControl RoleRightPanel;
        private DevExpress.XtraEditors.PanelControl RoleLeftPanel;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.PanelControl UserSearchRightPanel;
        private DevExpress.XtraEditors.PanelControl UserRegRightPanel;
        private DevExpress.XtraEditors.PanelControl UserRegLeftPanel;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraGrid.GridControl gridUser;
        private DevExpress.XtraGrid.Views.Grid.GridView gvUser;
        private DevExpress.XtraGrid.GridControl gridRole;
        private DevExpress.XtraGrid.Views.Grid.GridView gvRole;
        private DevExpress.XtraTab.XtraTabPage UserGroupTabpage;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.PanelControl UserGroupLeftPanel;
        private DevExpress.XtraGrid.GridControl gridUserGroup;
        private DevExpress.XtraGrid.Views.Grid.GridView gvUserGroup;
        private DevExpress.XtraEditors.PanelControl UserGroupRightPanel;
    }
}
