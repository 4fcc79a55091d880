namespace WiringSystem.Presentor.Gui
{
    partial class SelectDesignForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectDesignForm));
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.tl_Project = new DevExpress.XtraTreeList.TreeList();
            this.ID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ProjectName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.Description = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.projectImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.panelControl_findPrj = new DevExpress.XtraEditors.PanelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.buttonEdit_findPrj = new DevExpress.XtraEditors.ButtonEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnEditSelProject = new System.Windows.Forms.ComboBox();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tl_Project)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_findPrj)).BeginInit();
            this.panelControl_findPrj.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit_findPrj.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.tl_Project);
            this.groupControl1.Controls.Add(this.panelControl_findPrj);
            this.groupControl1.Controls.Add(this.panelControl1);
            this.groupControl1.Location = new System.Drawing.Point(12, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(240, 411);
            this.groupControl1.TabIndex = 2;
            this.groupControl1.Text = "Project Tree";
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
            this.tl_Project.Location = new System.Drawing.Point(2, 54);
            this.tl_Project.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tl_Project.Name = "tl_Project";
            this.tl_Project.OptionsBehavior.AllowExpandOnDblClick = false;
            this.tl_Project.OptionsBehavior.Editable = false;
            this.tl_Project.OptionsPrint.PrintAllNodes = true;
            this.tl_Project.OptionsView.ShowColumns = false;
            this.tl_Project.OptionsView.ShowHorzLines = false;
            this.tl_Project.OptionsView.ShowIndentAsRowStyle = true;
            this.tl_Project.OptionsView.ShowIndicator = false;
            this.tl_Project.Size = new System.Drawing.Size(236, 320);
            this.tl_Project.StateImageList = this.projectImageCollection;
            this.tl_Project.TabIndex = 1;
            this.tl_Project.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.TlProjectGetStateImage);
            this.tl_Project.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tl_Project_KeyDown);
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
            this.panelControl_findPrj.Location = new System.Drawing.Point(2, 374);
            this.panelControl_findPrj.Name = "panelControl_findPrj";
            this.panelControl_findPrj.Size = new System.Drawing.Size(236, 35);
            this.panelControl_findPrj.TabIndex = 40;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(8, 9);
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
            this.buttonEdit_findPrj.Location = new System.Drawing.Point(41, 6);
            this.buttonEdit_findPrj.Name = "buttonEdit_findPrj";
            this.buttonEdit_findPrj.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Redo)});
            this.buttonEdit_findPrj.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.buttonEdit_findPrj.Properties.NullText = "Find projects by P/No";
            this.buttonEdit_findPrj.Size = new System.Drawing.Size(190, 20);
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
            this.panelControl1.Size = new System.Drawing.Size(236, 32);
            this.panelControl1.TabIndex = 4;
            // 
            // btnEditSelProject
            // 
            this.btnEditSelProject.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.btnEditSelProject.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.btnEditSelProject.FormattingEnabled = true;
            this.btnEditSelProject.Location = new System.Drawing.Point(5, 5);
            this.btnEditSelProject.Name = "btnEditSelProject";
            this.btnEditSelProject.Size = new System.Drawing.Size(226, 22);
            this.btnEditSelProject.TabIndex = 2;
            this.btnEditSelProject.Text = "Select Project";
            this.btnEditSelProject.SelectedIndexChanged += new System.EventHandler(this.btnEditSelProject_SelectedIndexChanged);
            // 
            // simpleButton3
            // 
            this.simpleButton3.Location = new System.Drawing.Point(12, 429);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(240, 39);
            this.simpleButton3.TabIndex = 15;
            this.simpleButton3.Text = "OK";
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // SelectDesignForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(264, 480);
            this.Controls.Add(this.simpleButton3);
            this.Controls.Add(this.groupControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectDesignForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = " Select MFG Design";
            this.TopMost = true;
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
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraTreeList.TreeList tl_Project;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ProjectName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn Description;
        private DevExpress.XtraEditors.PanelControl panelControl_findPrj;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.ButtonEdit buttonEdit_findPrj;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.ComboBox btnEditSelProject;
        private DevExpress.Utils.ImageCollection projectImageCollection;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
    }
}
