namespace PanelUI.ProjectMgr
{
    partial class PnlConnectorData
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlConnectorData));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.TabControl = new DevExpress.XtraTab.XtraTabControl();
            this.ImageCollection_button = new DevExpress.Utils.ImageCollection(this.components);
            this.ConnectorListTabPg = new DevExpress.XtraTab.XtraTabPage();
            this.ConnGridControl = new DevExpress.XtraGrid.GridControl();
            this.ConnGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.ConnectorDetailGridControl = new DevExpress.XtraGrid.GridControl();
            this.ConnectorDetailGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textEdit_mat = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl_itemName = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_wireCnt = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_connCnt = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).BeginInit();
            this.TabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ImageCollection_button)).BeginInit();
            this.ConnectorListTabPg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ConnGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConnGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ConnectorDetailGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConnectorDetailGridView)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_mat.Properties)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_wireCnt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_connCnt.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.splitContainerControl1, "splitContainerControl1");
            this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.TabControl);
            resources.ApplyResources(this.splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
            this.splitContainerControl1.Panel2.Controls.Add(this.xtraTabControl1);
            resources.ApplyResources(this.splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
            this.splitContainerControl1.SplitterPosition = 201;
            // 
            // TabControl
            // 
            this.TabControl.CustomHeaderButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("TabControl.CustomHeaderButtons"))), resources.GetString("TabControl.CustomHeaderButtons1"), ((int)(resources.GetObject("TabControl.CustomHeaderButtons2"))), ((bool)(resources.GetObject("TabControl.CustomHeaderButtons3"))), ((bool)(resources.GetObject("TabControl.CustomHeaderButtons4"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("TabControl.CustomHeaderButtons5"))), ((System.Drawing.Image)(resources.GetObject("TabControl.CustomHeaderButtons6"))), serializableAppearanceObject1, resources.GetString("TabControl.CustomHeaderButtons7"), resources.GetString("TabControl.CustomHeaderButtons8"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("TabControl.CustomHeaderButtons9"))), ((bool)(resources.GetObject("TabControl.CustomHeaderButtons10"))))});
            resources.ApplyResources(this.TabControl, "TabControl");
            this.TabControl.Images = this.ImageCollection_button;
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedTabPage = this.ConnectorListTabPg;
            this.TabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.ConnectorListTabPg});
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
            // 
            // ConnectorListTabPg
            // 
            this.ConnectorListTabPg.Controls.Add(this.ConnGridControl);
            this.ConnectorListTabPg.Name = "ConnectorListTabPg";
            resources.ApplyResources(this.ConnectorListTabPg, "ConnectorListTabPg");
            // 
            // ConnGridControl
            // 
            resources.ApplyResources(this.ConnGridControl, "ConnGridControl");
            this.ConnGridControl.MainView = this.ConnGridView;
            this.ConnGridControl.Name = "ConnGridControl";
            this.ConnGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ItemCheckEdit});
            this.ConnGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ConnGridView});
            this.ConnGridControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ConnGridControl_MouseClick);
            this.ConnGridControl.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ConnGridControl_MouseDoubleClick);
            // 
            // ConnGridView
            // 
            this.ConnGridView.GridControl = this.ConnGridControl;
            this.ConnGridView.Name = "ConnGridView";
            this.ConnGridView.OptionsPrint.AutoWidth = false;
            this.ConnGridView.OptionsView.ShowGroupPanel = false;
            this.ConnGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.ConnGridView_FocusedRowChanged);
            // 
            // ItemCheckEdit
            // 
            resources.ApplyResources(this.ItemCheckEdit, "ItemCheckEdit");
            this.ItemCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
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
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.tableLayoutPanel2);
            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.ConnectorDetailGridControl, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // ConnectorDetailGridControl
            // 
            resources.ApplyResources(this.ConnectorDetailGridControl, "ConnectorDetailGridControl");
            this.ConnectorDetailGridControl.MainView = this.ConnectorDetailGridView;
            this.ConnectorDetailGridControl.Name = "ConnectorDetailGridControl";
            this.ConnectorDetailGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ConnectorDetailGridView});
            this.ConnectorDetailGridControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ConnectorDetailGridControl_MouseClick);
            // 
            // ConnectorDetailGridView
            // 
            this.ConnectorDetailGridView.GridControl = this.ConnectorDetailGridControl;
            this.ConnectorDetailGridView.Name = "ConnectorDetailGridView";
            this.ConnectorDetailGridView.OptionsView.AllowCellMerge = true;
            this.ConnectorDetailGridView.OptionsView.ShowGroupPanel = false;
            this.ConnectorDetailGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.ConnectorDetailGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.ConnectorDetailGridView_RowCellStyle);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.textEdit_mat);
            this.panel1.Controls.Add(this.labelControl1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // textEdit_mat
            // 
            resources.ApplyResources(this.textEdit_mat, "textEdit_mat");
            this.textEdit_mat.Name = "textEdit_mat";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.panelControl1);
            this.xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControl_itemName);
            this.panelControl1.Controls.Add(this.labelControl6);
            this.panelControl1.Controls.Add(this.textEdit_wireCnt);
            this.panelControl1.Controls.Add(this.labelControl5);
            this.panelControl1.Controls.Add(this.textEdit_connCnt);
            this.panelControl1.Controls.Add(this.labelControl4);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Controls.Add(this.labelControl2);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // labelControl_itemName
            // 
            resources.ApplyResources(this.labelControl_itemName, "labelControl_itemName");
            this.labelControl_itemName.Name = "labelControl_itemName";
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // textEdit_wireCnt
            // 
            resources.ApplyResources(this.textEdit_wireCnt, "textEdit_wireCnt");
            this.textEdit_wireCnt.Name = "textEdit_wireCnt";
            this.textEdit_wireCnt.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdit_wireCnt.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEdit_wireCnt.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.textEdit_wireCnt.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEdit_wireCnt.Properties.ReadOnly = true;
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // textEdit_connCnt
            // 
            resources.ApplyResources(this.textEdit_connCnt, "textEdit_connCnt");
            this.textEdit_connCnt.Name = "textEdit_connCnt";
            this.textEdit_connCnt.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdit_connCnt.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEdit_connCnt.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.textEdit_connCnt.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEdit_connCnt.Properties.ReadOnly = true;
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // PnlConnectorData
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "PnlConnectorData";
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).EndInit();
            this.TabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ImageCollection_button)).EndInit();
            this.ConnectorListTabPg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ConnGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConnGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ConnectorDetailGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConnectorDetailGridView)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_mat.Properties)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_wireCnt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_connCnt.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl TabControl;
        private DevExpress.XtraTab.XtraTabPage ConnectorListTabPg;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraGrid.GridControl ConnGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView ConnGridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ItemCheckEdit;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraGrid.GridControl ConnectorDetailGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView ConnectorDetailGridView;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.TextEdit textEdit_mat;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.Utils.ImageCollection ImageCollection_button;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit textEdit_wireCnt;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit textEdit_connCnt;
        private DevExpress.XtraEditors.LabelControl labelControl_itemName;
    }
}
