namespace WiringSystem.Presentor.Gui
{
    partial class SelectRevCompareForm
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectRevCompareForm));
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.tl_Project = new DevExpress.XtraTreeList.TreeList();
            this.ID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ProjectName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.Description = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.projectImageCollection = new DevExpress.Utils.ImageCollection();
            this.panelControl_findPrj = new DevExpress.XtraEditors.PanelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.buttonEdit_findPrj = new DevExpress.XtraEditors.ButtonEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnEditSelProject = new System.Windows.Forms.ComboBox();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.regAfterBtn = new DevExpress.XtraEditors.SimpleButton();
            this.regBeforeBtn = new DevExpress.XtraEditors.SimpleButton();
            this.textEditAfter = new DevExpress.XtraEditors.TextEdit();
            this.textEditBefore = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tl_Project)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_findPrj)).BeginInit();
            this.panelControl_findPrj.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit_findPrj.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAfter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBefore.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.tl_Project);
            this.groupControl1.Controls.Add(this.panelControl_findPrj);
            this.groupControl1.Controls.Add(this.panelControl1);
            this.groupControl1.Location = new System.Drawing.Point(12, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(233, 238);
            this.groupControl1.TabIndex = 1;
            this.groupControl1.Text = "Select Revision";
            // 
            // tl_Project
            // 
            this.tl_Project.ActiveFilterEnabled = false;
            this.tl_Project.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.tl_Project.Appearance.FocusedCell.Options.UseBackColor = true;
            this.tl_Project.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.tl_Project.Appearance.FocusedRow.Options.UseBackColor = true;
            this.tl_Project.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.tl_Project.Appearance.SelectedRow.Options.UseBackColor = true;
            this.tl_Project.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.ID,
            this.ProjectName,
            this.Description});
            this.tl_Project.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tl_Project.HtmlImages = this.projectImageCollection;
            this.tl_Project.Location = new System.Drawing.Point(2, 52);
            this.tl_Project.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tl_Project.Name = "tl_Project";
            this.tl_Project.OptionsBehavior.AllowExpandOnDblClick = false;
            this.tl_Project.OptionsBehavior.Editable = false;
            this.tl_Project.OptionsPrint.PrintAllNodes = true;
            this.tl_Project.OptionsView.ShowColumns = false;
            this.tl_Project.OptionsView.ShowHorzLines = false;
            this.tl_Project.OptionsView.ShowIndentAsRowStyle = true;
            this.tl_Project.OptionsView.ShowIndicator = false;
            this.tl_Project.Size = new System.Drawing.Size(229, 154);
            this.tl_Project.StateImageList = this.projectImageCollection;
            this.tl_Project.TabIndex = 1;
            this.tl_Project.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.TlProjectGetStateImage);
            this.tl_Project.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tl_Project_KeyDown);
            this.tl_Project.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tl_Project_MouseDoubleClick);
            // 
            // ID
            // 
            this.ID.Caption = "ID";
            this.ID.FieldName = "ID";
            this.ID.MinWidth = 33;
            this.ID.Name = "ID";
            // 
            // ProjectName
            // 
            this.ProjectName.Caption = "Name";
            this.ProjectName.FieldName = "Name";
            this.ProjectName.MinWidth = 33;
            this.ProjectName.Name = "ProjectName";
            this.ProjectName.Visible = true;
            this.ProjectName.VisibleIndex = 0;
            this.ProjectName.Width = 81;
            // 
            // Description
            // 
            this.Description.Caption = "Description";
            this.Description.FieldName = "Description";
            this.Description.Name = "Description";
            this.Description.Width = 64;
            // 
            // projectImageCollection
            // 
            this.projectImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("projectImageCollection.ImageStream")));
            this.projectImageCollection.Images.SetKeyName(0, "project.png");
            this.projectImageCollection.Images.SetKeyName(1, "modelyear.png");
            this.projectImageCollection.Images.SetKeyName(2, "step.png");
            this.projectImageCollection.Images.SetKeyName(3, "item.png");
            this.projectImageCollection.Images.SetKeyName(4, "revision.png");
            this.projectImageCollection.Images.SetKeyName(5, "revisionFBD.png");
            this.projectImageCollection.Images.SetKeyName(6, "drawing.png");
            this.projectImageCollection.Images.SetKeyName(7, "AppDrawing.png");
            // 
            // panelControl_findPrj
            // 
            this.panelControl_findPrj.Controls.Add(this.labelControl3);
            this.panelControl_findPrj.Controls.Add(this.buttonEdit_findPrj);
            this.panelControl_findPrj.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl_findPrj.Location = new System.Drawing.Point(2, 206);
            this.panelControl_findPrj.Name = "panelControl_findPrj";
            this.panelControl_findPrj.Size = new System.Drawing.Size(229, 30);
            this.panelControl_findPrj.TabIndex = 39;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(8, 8);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(27, 14);
            this.labelControl3.TabIndex = 5;
            this.labelControl3.Text = "P/No";
            // 
            // buttonEdit_findPrj
            // 
            this.buttonEdit_findPrj.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEdit_findPrj.EditValue = "";
            this.buttonEdit_findPrj.Location = new System.Drawing.Point(41, 5);
            this.buttonEdit_findPrj.Name = "buttonEdit_findPrj";
            this.buttonEdit_findPrj.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.buttonEdit_findPrj.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.buttonEdit_findPrj.Properties.NullText = "Find projects by P/No";
            this.buttonEdit_findPrj.Size = new System.Drawing.Size(183, 20);
            this.buttonEdit_findPrj.TabIndex = 32;
            this.buttonEdit_findPrj.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit_findPrj_ButtonClick);
            this.buttonEdit_findPrj.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonEdit_findPrj_KeyDown);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btnEditSelProject);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(2, 22);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(229, 30);
            this.panelControl1.TabIndex = 3;
            // 
            // btnEditSelProject
            // 
            this.btnEditSelProject.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.btnEditSelProject.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.btnEditSelProject.FormattingEnabled = true;
            this.btnEditSelProject.Location = new System.Drawing.Point(5, 3);
            this.btnEditSelProject.Name = "btnEditSelProject";
            this.btnEditSelProject.Size = new System.Drawing.Size(219, 22);
            this.btnEditSelProject.TabIndex = 2;
            this.btnEditSelProject.Text = "Select Project";
            this.btnEditSelProject.SelectedIndexChanged += new System.EventHandler(this.btnEditSelProject_SelectedIndexChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(307, 109);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(28, 14);
            this.labelControl2.TabIndex = 15;
            this.labelControl2.Text = "After";
            // 
            // simpleButton3
            // 
            this.simpleButton3.Location = new System.Drawing.Point(307, 185);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(133, 37);
            this.simpleButton3.TabIndex = 14;
            this.simpleButton3.Text = "Compare";
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(307, 43);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(36, 14);
            this.labelControl1.TabIndex = 13;
            this.labelControl1.Text = "Before";
            // 
            // regAfterBtn
            // 
            this.regAfterBtn.Location = new System.Drawing.Point(249, 128);
            this.regAfterBtn.Name = "regAfterBtn";
            this.regAfterBtn.Size = new System.Drawing.Size(52, 23);
            this.regAfterBtn.TabIndex = 12;
            this.regAfterBtn.Text = "▶";
            this.regAfterBtn.Click += new System.EventHandler(this.regAfterBtn_Click);
            // 
            // regBeforeBtn
            // 
            this.regBeforeBtn.Location = new System.Drawing.Point(249, 62);
            this.regBeforeBtn.Name = "regBeforeBtn";
            this.regBeforeBtn.Size = new System.Drawing.Size(52, 23);
            this.regBeforeBtn.TabIndex = 11;
            this.regBeforeBtn.Text = "▶";
            this.regBeforeBtn.Click += new System.EventHandler(this.regBeforeBtn_Click);
            // 
            // textEditAfter
            // 
            this.textEditAfter.Location = new System.Drawing.Point(307, 129);
            this.textEditAfter.Name = "textEditAfter";
            this.textEditAfter.Size = new System.Drawing.Size(192, 20);
            this.textEditAfter.TabIndex = 10;
            // 
            // textEditBefore
            // 
            this.textEditBefore.Location = new System.Drawing.Point(307, 63);
            this.textEditBefore.Name = "textEditBefore";
            this.textEditBefore.Size = new System.Drawing.Size(192, 20);
            this.textEditBefore.TabIndex = 9;
            // 
            // SelectRevCompareForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(512, 262);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.simpleButton3);
            this.Controls.Add(this.regBeforeBtn);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.textEditBefore);
            this.Controls.Add(this.regAfterBtn);
            this.Controls.Add(this.textEditAfter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectRevCompareForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "  Select Revision";
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tl_Project)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_findPrj)).EndInit();
            this.panelControl_findPrj.ResumeLayout(false);
            this.panelControl_findPrj.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit_findPrj.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditAfter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBefore.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraTreeList.TreeList tl_Project;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ProjectName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn Description;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton regAfterBtn;
        private DevExpress.XtraEditors.SimpleButton regBeforeBtn;
        public DevExpress.XtraEditors.TextEdit textEditAfter;
        public DevExpress.XtraEditors.TextEdit textEditBefore;
        private DevExpress.Utils.ImageCollection projectImageCollection;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.ComboBox btnEditSelProject;
        private DevExpress.XtraEditors.PanelControl panelControl_findPrj;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.ButtonEdit buttonEdit_findPrj;
    }
}
