namespace PanelUI.ProjectMgr
{
    public partial class PnlWireData {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改this方法的內容。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlWireData));
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.TabControl = new DevExpress.XtraTab.XtraTabControl();
            this.ImageCollection_button = new DevExpress.Utils.ImageCollection();
            this.WireListTabPg = new DevExpress.XtraTab.XtraTabPage();
            this.WireGridControl = new DevExpress.XtraGrid.GridControl();
            this.WireGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelControl_CostValue = new DevExpress.XtraEditors.LabelControl();
            this.labelControl_TotalCost = new DevExpress.XtraEditors.LabelControl();
            this.WireLenGridControl = new DevExpress.XtraGrid.GridControl();
            this.WireLenGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).BeginInit();
            this.TabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ImageCollection_button)).BeginInit();
            this.WireListTabPg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WireGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WireGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WireLenGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WireLenGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            resources.ApplyResources(this.splitContainerControl1, "splitContainerControl1");
            this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            resources.ApplyResources(this.splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
            this.splitContainerControl1.Panel1.Controls.Add(this.TabControl);
            // 
            // splitContainerControl1.Panel2
            // 
            resources.ApplyResources(this.splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
            this.splitContainerControl1.Panel2.Controls.Add(this.xtraTabControl1);
            this.splitContainerControl1.SplitterPosition = 201;
            // 
            // TabControl
            // 
            resources.ApplyResources(this.TabControl, "TabControl");
            this.TabControl.Images = this.ImageCollection_button;
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedTabPage = this.WireListTabPg;
            this.TabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.WireListTabPg});
            this.TabControl.Tag = "ConnectorList";
            // 
            // ImageCollection_button
            // 
            this.ImageCollection_button.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImageCollection_button.ImageStream")));
            this.ImageCollection_button.Images.SetKeyName(0, "Text.png");
            this.ImageCollection_button.Images.SetKeyName(1, "Symbol.png");
            this.ImageCollection_button.Images.SetKeyName(2, "Table.png");
            this.ImageCollection_button.Images.SetKeyName(3, "table1.png");
            this.ImageCollection_button.Images.SetKeyName(4, "table2.png");
            this.ImageCollection_button.Images.SetKeyName(5, "table3.png");
            this.ImageCollection_button.Images.SetKeyName(6, "table4.png");
            this.ImageCollection_button.Images.SetKeyName(7, "Find16x.bmp");
            this.ImageCollection_button.Images.SetKeyName(8, "Joint_32.png");
            // 
            // WireListTabPg
            // 
            resources.ApplyResources(this.WireListTabPg, "WireListTabPg");
            this.WireListTabPg.Controls.Add(this.WireGridControl);
            this.WireListTabPg.Name = "WireListTabPg";
            // 
            // WireGridControl
            // 
            resources.ApplyResources(this.WireGridControl, "WireGridControl");
            // 
            // 
            // 
            this.WireGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("WireGridControl.EmbeddedNavigator.AccessibleDescription");
            this.WireGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("WireGridControl.EmbeddedNavigator.AccessibleName");
            this.WireGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("WireGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.WireGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("WireGridControl.EmbeddedNavigator.Anchor")));
            this.WireGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("WireGridControl.EmbeddedNavigator.BackgroundImage")));
            this.WireGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("WireGridControl.EmbeddedNavigator.BackgroundImageLayout")));
            this.WireGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("WireGridControl.EmbeddedNavigator.ImeMode")));
            this.WireGridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("WireGridControl.EmbeddedNavigator.MaximumSize")));
            this.WireGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("WireGridControl.EmbeddedNavigator.TextLocation")));
            this.WireGridControl.EmbeddedNavigator.ToolTip = resources.GetString("WireGridControl.EmbeddedNavigator.ToolTip");
            this.WireGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("WireGridControl.EmbeddedNavigator.ToolTipIconType")));
            this.WireGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("WireGridControl.EmbeddedNavigator.ToolTipTitle");
            this.WireGridControl.MainView = this.WireGridView;
            this.WireGridControl.Name = "WireGridControl";
            this.WireGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ItemCheckEdit});
            this.WireGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.WireGridView});
            this.WireGridControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.WireGridControl_MouseClick);
            // 
            // WireGridView
            // 
            resources.ApplyResources(this.WireGridView, "WireGridView");
            this.WireGridView.GridControl = this.WireGridControl;
            this.WireGridView.Name = "WireGridView";
            this.WireGridView.OptionsPrint.AutoWidth = false;
            this.WireGridView.OptionsView.ShowGroupPanel = false;
            this.WireGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.WireGridView_RowCellStyle);
            // 
            // ItemCheckEdit
            // 
            resources.ApplyResources(this.ItemCheckEdit, "ItemCheckEdit");
            this.ItemCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style14;
            this.ItemCheckEdit.ImageIndexChecked = 0;
            this.ItemCheckEdit.ImageIndexGrayed = 1;
            this.ItemCheckEdit.ImageIndexUnchecked = 1;
            this.ItemCheckEdit.Name = "ItemCheckEdit";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
            // 
            // xtraTabPage1
            // 
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            this.xtraTabPage1.Controls.Add(this.tableLayoutPanel2);
            this.xtraTabPage1.Name = "xtraTabPage1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.WireLenGridControl, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.labelControl_CostValue);
            this.panel1.Controls.Add(this.labelControl_TotalCost);
            this.panel1.Name = "panel1";
            // 
            // labelControl_CostValue
            // 
            resources.ApplyResources(this.labelControl_CostValue, "labelControl_CostValue");
            this.labelControl_CostValue.Name = "labelControl_CostValue";
            // 
            // labelControl_TotalCost
            // 
            resources.ApplyResources(this.labelControl_TotalCost, "labelControl_TotalCost");
            this.labelControl_TotalCost.Name = "labelControl_TotalCost";
            // 
            // WireLenGridControl
            // 
            resources.ApplyResources(this.WireLenGridControl, "WireLenGridControl");
            // 
            // 
            // 
            this.WireLenGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("WireLenGridControl.EmbeddedNavigator.AccessibleDescription");
            this.WireLenGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("WireLenGridControl.EmbeddedNavigator.AccessibleName");
            this.WireLenGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("WireLenGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.WireLenGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("WireLenGridControl.EmbeddedNavigator.Anchor")));
            this.WireLenGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("WireLenGridControl.EmbeddedNavigator.BackgroundImage")));
            this.WireLenGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("WireLenGridControl.EmbeddedNavigator.BackgroundImageLayout")));
            this.WireLenGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("WireLenGridControl.EmbeddedNavigator.ImeMode")));
            this.WireLenGridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("WireLenGridControl.EmbeddedNavigator.MaximumSize")));
            this.WireLenGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("WireLenGridControl.EmbeddedNavigator.TextLocation")));
            this.WireLenGridControl.EmbeddedNavigator.ToolTip = resources.GetString("WireLenGridControl.EmbeddedNavigator.ToolTip");
            this.WireLenGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("WireLenGridControl.EmbeddedNavigator.ToolTipIconType")));
            this.WireLenGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("WireLenGridControl.EmbeddedNavigator.ToolTipTitle");
            this.WireLenGridControl.MainView = this.WireLenGridView;
            this.WireLenGridControl.Name = "WireLenGridControl";
            this.WireLenGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.WireLenGridView});
            this.WireLenGridControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.WireLenGridControl_MouseClick);
            // 
            // WireLenGridView
            // 
            resources.ApplyResources(this.WireLenGridView, "WireLenGridView");
            this.WireLenGridView.GridControl = this.WireLenGridControl;
            this.WireLenGridView.Name = "WireLenGridView";
            this.WireLenGridView.OptionsView.ShowGroupPanel = false;
            this.WireLenGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.WireLenGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.WireLenGridView_RowCellStyle);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "PnlWireData";
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).EndInit();
            this.TabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ImageCollection_button)).EndInit();
            this.WireListTabPg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WireGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WireGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WireLenGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WireLenGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl TabControl;
        private DevExpress.XtraTab.XtraTabPage WireListTabPg;
        public DevExpress.XtraGrid.GridControl WireGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView WireGridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ItemCheckEdit;
        private DevExpress.Utils.ImageCollection ImageCollection_button;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraGrid.GridControl WireLenGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView WireLenGridView;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.LabelControl labelControl_TotalCost;
        private DevExpress.XtraEditors.LabelControl labelControl_CostValue;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
    }
}
