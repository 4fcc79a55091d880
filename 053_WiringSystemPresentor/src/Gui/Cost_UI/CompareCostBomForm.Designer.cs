namespace WiringSystem.Presentor.Gui.Cost_UI
{
    partial class CompareCostBomForm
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
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.gridControlHsgBom = new DevExpress.XtraGrid.GridControl();
            this.gridViewHsgBom = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.gridControlUsage = new DevExpress.XtraGrid.GridControl();
            this.gridViewUsage = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.gridControlWireBom = new DevExpress.XtraGrid.GridControl();
            this.gridViewWireBom = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.gridControlSubList = new DevExpress.XtraGrid.GridControl();
            this.gridViewSubList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.simpleButtonPnView = new DevExpress.XtraEditors.SimpleButton();
            this.checkButtonChangeSort = new DevExpress.XtraEditors.CheckButton();
            this.labelControlPN = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlHsgBom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewHsgBom)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlUsage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewUsage)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlWireBom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewWireBom)).BeginInit();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSubList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSubList)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(3, 43);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(743, 573);
            this.xtraTabControl1.TabIndex = 1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.splitContainer1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(737, 544);
            this.xtraTabPage1.Text = "Hsg BOM 비교";
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel3);
            this.splitContainer1.Size = new System.Drawing.Size(737, 544);
            this.splitContainer1.SplitterDistance = 354;
            this.splitContainer1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.labelControl2, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.gridControlHsgBom, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(352, 542);
            this.tableLayoutPanel2.TabIndex = 8;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(3, 3);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(77, 14);
            this.labelControl2.TabIndex = 4;
            this.labelControl2.Text = "원가 Hsg BOM";
            // 
            // gridControlHsgBom
            // 
            this.gridControlHsgBom.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridControlHsgBom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlHsgBom.Location = new System.Drawing.Point(3, 23);
            this.gridControlHsgBom.MainView = this.gridViewHsgBom;
            this.gridControlHsgBom.Name = "gridControlHsgBom";
            this.gridControlHsgBom.Size = new System.Drawing.Size(346, 516);
            this.gridControlHsgBom.TabIndex = 7;
            this.gridControlHsgBom.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewHsgBom});
            // 
            // gridViewHsgBom
            // 
            this.gridViewHsgBom.GridControl = this.gridControlHsgBom;
            this.gridViewHsgBom.IndicatorWidth = 50;
            this.gridViewHsgBom.Name = "gridViewHsgBom";
            this.gridViewHsgBom.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewHsgBom.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gridViewHsgBom.OptionsBehavior.Editable = false;
            this.gridViewHsgBom.OptionsFind.ShowClearButton = false;
            this.gridViewHsgBom.OptionsFind.ShowCloseButton = false;
            this.gridViewHsgBom.OptionsFind.ShowFindButton = false;
            this.gridViewHsgBom.OptionsPrint.AutoWidth = false;
            this.gridViewHsgBom.OptionsSelection.MultiSelect = true;
            this.gridViewHsgBom.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridViewHsgBom.OptionsView.ColumnAutoWidth = false;
            this.gridViewHsgBom.OptionsView.ShowGroupPanel = false;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.labelControl3, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.gridControlUsage, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(377, 542);
            this.tableLayoutPanel3.TabIndex = 9;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(3, 3);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(124, 14);
            this.labelControl3.TabIndex = 4;
            this.labelControl3.Text = "제품설계 BOM (Usage)";
            // 
            // gridControlUsage
            // 
            this.gridControlUsage.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridControlUsage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlUsage.Location = new System.Drawing.Point(3, 23);
            this.gridControlUsage.MainView = this.gridViewUsage;
            this.gridControlUsage.Name = "gridControlUsage";
            this.gridControlUsage.Size = new System.Drawing.Size(371, 516);
            this.gridControlUsage.TabIndex = 8;
            this.gridControlUsage.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewUsage});
            // 
            // gridViewUsage
            // 
            this.gridViewUsage.GridControl = this.gridControlUsage;
            this.gridViewUsage.IndicatorWidth = 50;
            this.gridViewUsage.Name = "gridViewUsage";
            this.gridViewUsage.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewUsage.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gridViewUsage.OptionsBehavior.Editable = false;
            this.gridViewUsage.OptionsFind.ShowClearButton = false;
            this.gridViewUsage.OptionsFind.ShowCloseButton = false;
            this.gridViewUsage.OptionsFind.ShowFindButton = false;
            this.gridViewUsage.OptionsPrint.AutoWidth = false;
            this.gridViewUsage.OptionsSelection.MultiSelect = true;
            this.gridViewUsage.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridViewUsage.OptionsView.ColumnAutoWidth = false;
            this.gridViewUsage.OptionsView.ShowGroupPanel = false;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.splitContainer2);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(737, 544);
            this.xtraTabPage2.Text = "Wire BOM 비교";
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.tableLayoutPanel4);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.tableLayoutPanel5);
            this.splitContainer2.Size = new System.Drawing.Size(737, 544);
            this.splitContainer2.SplitterDistance = 354;
            this.splitContainer2.TabIndex = 1;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.labelControl4, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.gridControlWireBom, 0, 1);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(352, 542);
            this.tableLayoutPanel4.TabIndex = 8;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(3, 3);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(82, 14);
            this.labelControl4.TabIndex = 4;
            this.labelControl4.Text = "원가 Wire BOM";
            // 
            // gridControlWireBom
            // 
            this.gridControlWireBom.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridControlWireBom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlWireBom.Location = new System.Drawing.Point(3, 23);
            this.gridControlWireBom.MainView = this.gridViewWireBom;
            this.gridControlWireBom.Name = "gridControlWireBom";
            this.gridControlWireBom.Size = new System.Drawing.Size(346, 516);
            this.gridControlWireBom.TabIndex = 7;
            this.gridControlWireBom.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewWireBom});
            // 
            // gridViewWireBom
            // 
            this.gridViewWireBom.GridControl = this.gridControlWireBom;
            this.gridViewWireBom.IndicatorWidth = 50;
            this.gridViewWireBom.Name = "gridViewWireBom";
            this.gridViewWireBom.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewWireBom.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gridViewWireBom.OptionsBehavior.Editable = false;
            this.gridViewWireBom.OptionsFind.ShowClearButton = false;
            this.gridViewWireBom.OptionsFind.ShowCloseButton = false;
            this.gridViewWireBom.OptionsFind.ShowFindButton = false;
            this.gridViewWireBom.OptionsPrint.AutoWidth = false;
            this.gridViewWireBom.OptionsSelection.MultiSelect = true;
            this.gridViewWireBom.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridViewWireBom.OptionsView.ColumnAutoWidth = false;
            this.gridViewWireBom.OptionsView.ShowGroupPanel = false;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.labelControl5, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.gridControlSubList, 0, 1);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(377, 542);
            this.tableLayoutPanel5.TabIndex = 9;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(3, 3);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(130, 14);
            this.labelControl5.TabIndex = 4;
            this.labelControl5.Text = "제품설계 BOM (SubList)";
            // 
            // gridControlSubList
            // 
            this.gridControlSubList.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridControlSubList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlSubList.Location = new System.Drawing.Point(3, 23);
            this.gridControlSubList.MainView = this.gridViewSubList;
            this.gridControlSubList.Name = "gridControlSubList";
            this.gridControlSubList.Size = new System.Drawing.Size(371, 516);
            this.gridControlSubList.TabIndex = 8;
            this.gridControlSubList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSubList});
            // 
            // gridViewSubList
            // 
            this.gridViewSubList.GridControl = this.gridControlSubList;
            this.gridViewSubList.IndicatorWidth = 50;
            this.gridViewSubList.Name = "gridViewSubList";
            this.gridViewSubList.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewSubList.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gridViewSubList.OptionsBehavior.Editable = false;
            this.gridViewSubList.OptionsFind.ShowClearButton = false;
            this.gridViewSubList.OptionsFind.ShowCloseButton = false;
            this.gridViewSubList.OptionsFind.ShowFindButton = false;
            this.gridViewSubList.OptionsPrint.AutoWidth = false;
            this.gridViewSubList.OptionsSelection.MultiSelect = true;
            this.gridViewSubList.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridViewSubList.OptionsView.ColumnAutoWidth = false;
            this.gridViewSubList.OptionsView.ShowGroupPanel = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.xtraTabControl1, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(749, 619);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.simpleButtonPnView);
            this.panel2.Controls.Add(this.checkButtonChangeSort);
            this.panel2.Controls.Add(this.labelControlPN);
            this.panel2.Controls.Add(this.labelControl1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(743, 34);
            this.panel2.TabIndex = 3;
            // 
            // simpleButtonPnView
            // 
            this.simpleButtonPnView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonPnView.Location = new System.Drawing.Point(582, 9);
            this.simpleButtonPnView.Name = "simpleButtonPnView";
            this.simpleButtonPnView.Size = new System.Drawing.Size(75, 18);
            this.simpleButtonPnView.TabIndex = 5;
            this.simpleButtonPnView.Text = "Pn View";
            this.simpleButtonPnView.Click += new System.EventHandler(this.simpleButtonPnView_Click);
            // 
            // checkButtonChangeSort
            // 
            this.checkButtonChangeSort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkButtonChangeSort.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkButtonChangeSort.Appearance.Options.UseFont = true;
            this.checkButtonChangeSort.Location = new System.Drawing.Point(663, 9);
            this.checkButtonChangeSort.Name = "checkButtonChangeSort";
            this.checkButtonChangeSort.Size = new System.Drawing.Size(71, 18);
            this.checkButtonChangeSort.TabIndex = 4;
            this.checkButtonChangeSort.Text = "Sort";
            this.checkButtonChangeSort.ToolTip = "정렬방법 변경";
            this.checkButtonChangeSort.CheckedChanged += new System.EventHandler(this.checkButtonChangeSort_CheckedChanged);
            // 
            // labelControlPN
            // 
            this.labelControlPN.Location = new System.Drawing.Point(47, 9);
            this.labelControlPN.Name = "labelControlPN";
            this.labelControlPN.Size = new System.Drawing.Size(4, 14);
            this.labelControlPN.TabIndex = 3;
            this.labelControlPN.Text = "-";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(9, 9);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(32, 14);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "P/N : ";
            // 
            // CompareCostBomForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(749, 619);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "CompareCostBomForm";
            this.Text = "BOM 검증 ( OptBOM vs 제조BOM )";
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlHsgBom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewHsgBom)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlUsage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewUsage)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlWireBom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewWireBom)).EndInit();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSubList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSubList)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        public DevExpress.XtraGrid.GridControl gridControlHsgBom;
        public DevExpress.XtraGrid.Views.Grid.GridView gridViewHsgBom;
        public DevExpress.XtraGrid.GridControl gridControlUsage;
        public DevExpress.XtraGrid.Views.Grid.GridView gridViewUsage;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.LabelControl labelControlPN;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.CheckButton checkButtonChangeSort;
        private DevExpress.XtraEditors.SimpleButton simpleButtonPnView;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        public DevExpress.XtraGrid.GridControl gridControlWireBom;
        public DevExpress.XtraGrid.Views.Grid.GridView gridViewWireBom;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        public DevExpress.XtraGrid.GridControl gridControlSubList;
        public DevExpress.XtraGrid.Views.Grid.GridView gridViewSubList;
    }
}
