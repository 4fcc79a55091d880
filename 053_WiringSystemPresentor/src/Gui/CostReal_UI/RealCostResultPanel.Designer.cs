namespace WiringSystem.Presentor.Gui.CostReal_UI
{
    partial class RealCostResultPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RealCostResultPanel));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.groupControl기준정보 = new DevExpress.XtraEditors.GroupControl();
            this.textEdit임금인상율 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit기준환율 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit기준임율 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit플랜트 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit생산연도 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit프로젝트 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl손익보고서 = new DevExpress.XtraEditors.GroupControl();
            this.tl_report = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ReportimageCollection16 = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl기준정보)).BeginInit();
            this.groupControl기준정보.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit임금인상율.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit기준환율.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit기준임율.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit플랜트.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit생산연도.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit프로젝트.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl손익보고서)).BeginInit();
            this.groupControl손익보고서.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tl_report)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReportimageCollection16)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(923, 624);
            this.splitContainer1.SplitterDistance = 139;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.groupControl기준정보);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.groupControl손익보고서);
            this.splitContainer2.Size = new System.Drawing.Size(139, 624);
            this.splitContainer2.SplitterDistance = 358;
            this.splitContainer2.TabIndex = 0;
            // 
            // groupControl기준정보
            // 
            this.groupControl기준정보.Controls.Add(this.textEdit임금인상율);
            this.groupControl기준정보.Controls.Add(this.labelControl6);
            this.groupControl기준정보.Controls.Add(this.textEdit기준환율);
            this.groupControl기준정보.Controls.Add(this.labelControl5);
            this.groupControl기준정보.Controls.Add(this.textEdit기준임율);
            this.groupControl기준정보.Controls.Add(this.labelControl4);
            this.groupControl기준정보.Controls.Add(this.textEdit플랜트);
            this.groupControl기준정보.Controls.Add(this.labelControl3);
            this.groupControl기준정보.Controls.Add(this.textEdit생산연도);
            this.groupControl기준정보.Controls.Add(this.labelControl2);
            this.groupControl기준정보.Controls.Add(this.textEdit프로젝트);
            this.groupControl기준정보.Controls.Add(this.labelControl1);
            this.groupControl기준정보.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl기준정보.Location = new System.Drawing.Point(0, 0);
            this.groupControl기준정보.Name = "groupControl기준정보";
            this.groupControl기준정보.Size = new System.Drawing.Size(137, 356);
            this.groupControl기준정보.TabIndex = 3;
            this.groupControl기준정보.Text = "Base Infomation";
            // 
            // textEdit임금인상율
            // 
            this.textEdit임금인상율.Enabled = false;
            this.textEdit임금인상율.Location = new System.Drawing.Point(17, 266);
            this.textEdit임금인상율.Name = "textEdit임금인상율";
            this.textEdit임금인상율.Size = new System.Drawing.Size(100, 20);
            this.textEdit임금인상율.TabIndex = 11;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(17, 249);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(60, 14);
            this.labelControl6.TabIndex = 10;
            this.labelControl6.Text = "임금인상율";
            // 
            // textEdit기준환율
            // 
            this.textEdit기준환율.Enabled = false;
            this.textEdit기준환율.Location = new System.Drawing.Point(17, 223);
            this.textEdit기준환율.Name = "textEdit기준환율";
            this.textEdit기준환율.Size = new System.Drawing.Size(100, 20);
            this.textEdit기준환율.TabIndex = 9;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(17, 206);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(48, 14);
            this.labelControl5.TabIndex = 8;
            this.labelControl5.Text = "기준환율";
            // 
            // textEdit기준임율
            // 
            this.textEdit기준임율.Enabled = false;
            this.textEdit기준임율.Location = new System.Drawing.Point(17, 180);
            this.textEdit기준임율.Name = "textEdit기준임율";
            this.textEdit기준임율.Size = new System.Drawing.Size(100, 20);
            this.textEdit기준임율.TabIndex = 7;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(17, 163);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(48, 14);
            this.labelControl4.TabIndex = 6;
            this.labelControl4.Text = "기준임율";
            // 
            // textEdit플랜트
            // 
            this.textEdit플랜트.Enabled = false;
            this.textEdit플랜트.Location = new System.Drawing.Point(17, 137);
            this.textEdit플랜트.Name = "textEdit플랜트";
            this.textEdit플랜트.Size = new System.Drawing.Size(100, 20);
            this.textEdit플랜트.TabIndex = 5;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(17, 120);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(36, 14);
            this.labelControl3.TabIndex = 4;
            this.labelControl3.Text = "플랜트";
            // 
            // textEdit생산연도
            // 
            this.textEdit생산연도.Enabled = false;
            this.textEdit생산연도.Location = new System.Drawing.Point(17, 94);
            this.textEdit생산연도.Name = "textEdit생산연도";
            this.textEdit생산연도.Size = new System.Drawing.Size(100, 20);
            this.textEdit생산연도.TabIndex = 3;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(17, 77);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(48, 14);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "생산연도";
            // 
            // textEdit프로젝트
            // 
            this.textEdit프로젝트.Enabled = false;
            this.textEdit프로젝트.Location = new System.Drawing.Point(17, 50);
            this.textEdit프로젝트.Name = "textEdit프로젝트";
            this.textEdit프로젝트.Size = new System.Drawing.Size(100, 20);
            this.textEdit프로젝트.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(17, 34);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(48, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "프로젝트";
            // 
            // groupControl손익보고서
            // 
            this.groupControl손익보고서.Controls.Add(this.tl_report);
            this.groupControl손익보고서.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl손익보고서.Location = new System.Drawing.Point(0, 0);
            this.groupControl손익보고서.Name = "groupControl손익보고서";
            this.groupControl손익보고서.Size = new System.Drawing.Size(137, 260);
            this.groupControl손익보고서.TabIndex = 12;
            this.groupControl손익보고서.Text = "Income Report";
            // 
            // tl_report
            // 
            this.tl_report.ActiveFilterEnabled = false;
            this.tl_report.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.tl_report.Appearance.Empty.Options.UseBackColor = true;
            this.tl_report.Appearance.FocusedCell.BackColor = System.Drawing.Color.Silver;
            this.tl_report.Appearance.FocusedCell.Options.UseBackColor = true;
            this.tl_report.Appearance.FocusedRow.BackColor = System.Drawing.Color.Silver;
            this.tl_report.Appearance.FocusedRow.Options.UseBackColor = true;
            this.tl_report.Appearance.Row.BackColor = System.Drawing.Color.White;
            this.tl_report.Appearance.Row.Options.UseBackColor = true;
            this.tl_report.Appearance.SelectedRow.BackColor = System.Drawing.Color.Silver;
            this.tl_report.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tl_report.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn3});
            this.tl_report.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tl_report.Location = new System.Drawing.Point(2, 22);
            this.tl_report.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tl_report.Name = "tl_report";
            this.tl_report.OptionsBehavior.AllowExpandOnDblClick = false;
            this.tl_report.OptionsBehavior.Editable = false;
            this.tl_report.OptionsView.ShowColumns = false;
            this.tl_report.OptionsView.ShowHorzLines = false;
            this.tl_report.OptionsView.ShowIndentAsRowStyle = true;
            this.tl_report.OptionsView.ShowIndicator = false;
            this.tl_report.Size = new System.Drawing.Size(133, 236);
            this.tl_report.StateImageList = this.ReportimageCollection16;
            this.tl_report.TabIndex = 9;
            this.tl_report.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.None;
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "ID";
            this.treeListColumn1.FieldName = "ID";
            this.treeListColumn1.MinWidth = 33;
            this.treeListColumn1.Name = "treeListColumn1";
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Caption = "Name";
            this.treeListColumn2.FieldName = "Name";
            this.treeListColumn2.MinWidth = 33;
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 0;
            this.treeListColumn2.Width = 81;
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.Caption = "Description";
            this.treeListColumn3.FieldName = "Description";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.Width = 64;
            // 
            // ReportimageCollection16
            // 
            this.ReportimageCollection16.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ReportimageCollection16.ImageStream")));
            this.ReportimageCollection16.Images.SetKeyName(0, "보고서.png");
            this.ReportimageCollection16.Images.SetKeyName(1, "report안.png");
            this.ReportimageCollection16.Images.SetKeyName(2, "report.png");
            this.ReportimageCollection16.Images.SetKeyName(3, "Plant.png");
            // 
            // RealCostResultPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "RealCostResultPanel";
            this.Size = new System.Drawing.Size(923, 624);
            this.splitContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl기준정보)).EndInit();
            this.groupControl기준정보.ResumeLayout(false);
            this.groupControl기준정보.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit임금인상율.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit기준환율.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit기준임율.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit플랜트.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit생산연도.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit프로젝트.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl손익보고서)).EndInit();
            this.groupControl손익보고서.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tl_report)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReportimageCollection16)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private DevExpress.XtraEditors.GroupControl groupControl기준정보;
        private DevExpress.XtraEditors.TextEdit textEdit기준환율;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit textEdit기준임율;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit textEdit플랜트;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit textEdit생산연도;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit textEdit프로젝트;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.GroupControl groupControl손익보고서;
        public DevExpress.XtraTreeList.TreeList tl_report;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.Utils.ImageCollection ReportimageCollection16;
        private DevExpress.XtraEditors.TextEdit textEdit임금인상율;
        private DevExpress.XtraEditors.LabelControl labelControl6;
    }
}
