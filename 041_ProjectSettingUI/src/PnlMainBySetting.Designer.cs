namespace ProjectSettingUI {
    partial class PnlMainBySetting {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlMainBySetting));
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.tlMain = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.Tab = new DevExpress.XtraTab.XtraTabControl();
            this.SettingTabpage = new DevExpress.XtraTab.XtraTabPage();
            this.UserTabpage = new DevExpress.XtraTab.XtraTabPage();
            this.UserPanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tab)).BeginInit();
            this.Tab.SuspendLayout();
            this.SettingTabpage.SuspendLayout();
            this.UserTabpage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UserPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            resources.ApplyResources(this.splitContainerControl1, "splitContainerControl1");
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            resources.ApplyResources(this.splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
            this.splitContainerControl1.Panel1.Controls.Add(this.tlMain);
            // 
            // splitContainerControl1.Panel2
            // 
            resources.ApplyResources(this.splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
            this.splitContainerControl1.SplitterPosition = 231;
            // 
            // tlMain
            // 
            resources.ApplyResources(this.tlMain, "tlMain");
            this.tlMain.Appearance.FocusedRow.BackColor = System.Drawing.Color.Azure;
            this.tlMain.Appearance.FocusedRow.Options.UseBackColor = true;
            this.tlMain.Appearance.SelectedRow.BackColor = System.Drawing.Color.Azure;
            this.tlMain.Appearance.SelectedRow.Options.UseBackColor = true;
            this.tlMain.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2});
            this.tlMain.Name = "tlMain";
            this.tlMain.OptionsView.ShowColumns = false;
            this.tlMain.OptionsView.ShowHorzLines = false;
            this.tlMain.OptionsView.ShowIndicator = false;
            this.tlMain.OptionsView.ShowVertLines = false;
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "Name";
            this.treeListColumn1.Name = "treeListColumn1";
            // 
            // treeListColumn2
            // 
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.FieldName = "Key";
            this.treeListColumn2.Name = "treeListColumn2";
            // 
            // Tab
            // 
            resources.ApplyResources(this.Tab, "Tab");
            this.Tab.Name = "Tab";
            this.Tab.SelectedTabPage = this.SettingTabpage;
            this.Tab.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.SettingTabpage,
            this.UserTabpage});
            this.Tab.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.Tab_SelectedPageChanged);
            // 
            // SettingTabpage
            // 
            resources.ApplyResources(this.SettingTabpage, "SettingTabpage");
            this.SettingTabpage.Appearance.Header.Font = ((System.Drawing.Font)(resources.GetObject("SettingTabpage.Appearance.Header.Font")));
            this.SettingTabpage.Appearance.Header.Options.UseFont = true;
            this.SettingTabpage.Controls.Add(this.splitContainerControl1);
            this.SettingTabpage.Name = "SettingTabpage";
            // 
            // UserTabpage
            // 
            resources.ApplyResources(this.UserTabpage, "UserTabpage");
            this.UserTabpage.Appearance.Header.Font = ((System.Drawing.Font)(resources.GetObject("UserTabpage.Appearance.Header.Font")));
            this.UserTabpage.Appearance.Header.Options.UseFont = true;
            this.UserTabpage.Controls.Add(this.UserPanel);
            this.UserTabpage.Name = "UserTabpage";
            // 
            // UserPanel
            // 
            resources.ApplyResources(this.UserPanel, "UserPanel");
            this.UserPanel.Name = "UserPanel";
            // 
            // PnlMainBySetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Tab);
            this.Name = "PnlMainBySetting";
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tlMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tab)).EndInit();
            this.Tab.ResumeLayout(false);
            this.SettingTabpage.ResumeLayout(false);
            this.UserTabpage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UserPanel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        public DevExpress.XtraTreeList.TreeList tlMain;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTab.XtraTabControl Tab;
        private DevExpress.XtraTab.XtraTabPage SettingTabpage;
        private DevExpress.XtraTab.XtraTabPage UserTabpage;
        private DevExpress.XtraEditors.PanelControl UserPanel;
    }
}
