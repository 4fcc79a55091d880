namespace WiringSystem.Presentor.Gui
{
    partial class CustomCodeManagerForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomCodeManagerForm));
            this.groupControlProject = new DevExpress.XtraEditors.GroupControl();
            this.gridControlProject = new DevExpress.XtraGrid.GridControl();
            this.gridViewProject = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControlModelYear = new DevExpress.XtraEditors.GroupControl();
            this.gridControlModelYear = new DevExpress.XtraGrid.GridControl();
            this.gridViewModelYear = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControlStep = new DevExpress.XtraEditors.GroupControl();
            this.gridControlStep = new DevExpress.XtraGrid.GridControl();
            this.gridViewStep = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControlSectionItem = new DevExpress.XtraEditors.GroupControl();
            this.gridControlSectionItem = new DevExpress.XtraGrid.GridControl();
            this.gridViewSectionItem = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControlClient = new DevExpress.XtraEditors.GroupControl();
            this.gridControlClient = new DevExpress.XtraGrid.GridControl();
            this.gridViewClitent = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.OK_Button = new DevExpress.XtraEditors.SimpleButton();
            this.repositoryItemCustomCode = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlProject)).BeginInit();
            this.groupControlProject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlModelYear)).BeginInit();
            this.groupControlModelYear.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlModelYear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewModelYear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlStep)).BeginInit();
            this.groupControlStep.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlSectionItem)).BeginInit();
            this.groupControlSectionItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSectionItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSectionItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlClient)).BeginInit();
            this.groupControlClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlClient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewClitent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCustomCode)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControlProject
            // 
            this.groupControlProject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupControlProject.Controls.Add(this.gridControlProject);
            this.groupControlProject.Location = new System.Drawing.Point(140, 12);
            this.groupControlProject.Name = "groupControlProject";
            this.groupControlProject.Size = new System.Drawing.Size(150, 378);
            this.groupControlProject.TabIndex = 0;
            this.groupControlProject.Text = "Project Model";
            // 
            // gridControlProject
            // 
            this.gridControlProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlProject.Location = new System.Drawing.Point(2, 22);
            this.gridControlProject.MainView = this.gridViewProject;
            this.gridControlProject.Name = "gridControlProject";
            this.gridControlProject.Size = new System.Drawing.Size(146, 354);
            this.gridControlProject.TabIndex = 1;
            this.gridControlProject.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewProject});
            this.gridControlProject.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridControl_MouseClick);
            // 
            // gridViewProject
            // 
            this.gridViewProject.GridControl = this.gridControlProject;
            this.gridViewProject.Name = "gridViewProject";
            this.gridViewProject.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewProject.OptionsView.ShowGroupPanel = false;
            this.gridViewProject.OptionsView.ShowIndicator = false;
            this.gridViewProject.ShownEditor += new System.EventHandler(this.gridView1_ShownEditor);
            // 
            // groupControlModelYear
            // 
            this.groupControlModelYear.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupControlModelYear.Controls.Add(this.gridControlModelYear);
            this.groupControlModelYear.Location = new System.Drawing.Point(296, 12);
            this.groupControlModelYear.Name = "groupControlModelYear";
            this.groupControlModelYear.Size = new System.Drawing.Size(148, 378);
            this.groupControlModelYear.TabIndex = 1;
            this.groupControlModelYear.Text = "Medel Year";
            // 
            // gridControlModelYear
            // 
            this.gridControlModelYear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlModelYear.Location = new System.Drawing.Point(2, 22);
            this.gridControlModelYear.MainView = this.gridViewModelYear;
            this.gridControlModelYear.Name = "gridControlModelYear";
            this.gridControlModelYear.Size = new System.Drawing.Size(144, 354);
            this.gridControlModelYear.TabIndex = 2;
            this.gridControlModelYear.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewModelYear});
            this.gridControlModelYear.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridControl_MouseClick);
            // 
            // gridViewModelYear
            // 
            this.gridViewModelYear.GridControl = this.gridControlModelYear;
            this.gridViewModelYear.Name = "gridViewModelYear";
            this.gridViewModelYear.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewModelYear.OptionsView.ShowGroupPanel = false;
            this.gridViewModelYear.OptionsView.ShowIndicator = false;
            this.gridViewModelYear.ShownEditor += new System.EventHandler(this.gridView1_ShownEditor);
            // 
            // groupControlStep
            // 
            this.groupControlStep.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlStep.Controls.Add(this.gridControlStep);
            this.groupControlStep.Location = new System.Drawing.Point(448, 12);
            this.groupControlStep.Name = "groupControlStep";
            this.groupControlStep.Size = new System.Drawing.Size(196, 378);
            this.groupControlStep.TabIndex = 1;
            this.groupControlStep.Text = "Step";
            // 
            // gridControlStep
            // 
            this.gridControlStep.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlStep.Location = new System.Drawing.Point(2, 22);
            this.gridControlStep.MainView = this.gridViewStep;
            this.gridControlStep.Name = "gridControlStep";
            this.gridControlStep.Size = new System.Drawing.Size(192, 354);
            this.gridControlStep.TabIndex = 3;
            this.gridControlStep.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewStep});
            this.gridControlStep.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridControl_MouseClick);
            // 
            // gridViewStep
            // 
            this.gridViewStep.GridControl = this.gridControlStep;
            this.gridViewStep.Name = "gridViewStep";
            this.gridViewStep.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewStep.OptionsView.ShowGroupPanel = false;
            this.gridViewStep.OptionsView.ShowIndicator = false;
            this.gridViewStep.ShownEditor += new System.EventHandler(this.gridView1_ShownEditor);
            // 
            // groupControlSectionItem
            // 
            this.groupControlSectionItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlSectionItem.Controls.Add(this.gridControlSectionItem);
            this.groupControlSectionItem.Location = new System.Drawing.Point(650, 12);
            this.groupControlSectionItem.Name = "groupControlSectionItem";
            this.groupControlSectionItem.Size = new System.Drawing.Size(250, 378);
            this.groupControlSectionItem.TabIndex = 1;
            this.groupControlSectionItem.Text = "Section Item";
            // 
            // gridControlSectionItem
            // 
            this.gridControlSectionItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlSectionItem.Location = new System.Drawing.Point(2, 22);
            this.gridControlSectionItem.MainView = this.gridViewSectionItem;
            this.gridControlSectionItem.Name = "gridControlSectionItem";
            this.gridControlSectionItem.Size = new System.Drawing.Size(246, 354);
            this.gridControlSectionItem.TabIndex = 3;
            this.gridControlSectionItem.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSectionItem});
            this.gridControlSectionItem.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridControl_MouseClick);
            // 
            // gridViewSectionItem
            // 
            this.gridViewSectionItem.GridControl = this.gridControlSectionItem;
            this.gridViewSectionItem.Name = "gridViewSectionItem";
            this.gridViewSectionItem.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewSectionItem.OptionsView.ShowGroupPanel = false;
            this.gridViewSectionItem.OptionsView.ShowIndicator = false;
            this.gridViewSectionItem.ShownEditor += new System.EventHandler(this.gridView1_ShownEditor);
            // 
            // groupControlClient
            // 
            this.groupControlClient.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupControlClient.Controls.Add(this.gridControlClient);
            this.groupControlClient.Location = new System.Drawing.Point(12, 12);
            this.groupControlClient.Name = "groupControlClient";
            this.groupControlClient.Size = new System.Drawing.Size(122, 378);
            this.groupControlClient.TabIndex = 2;
            this.groupControlClient.Text = "Client";
            // 
            // gridControlClient
            // 
            this.gridControlClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlClient.Location = new System.Drawing.Point(2, 22);
            this.gridControlClient.MainView = this.gridViewClitent;
            this.gridControlClient.Name = "gridControlClient";
            this.gridControlClient.Size = new System.Drawing.Size(118, 354);
            this.gridControlClient.TabIndex = 3;
            this.gridControlClient.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewClitent});
            this.gridControlClient.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridControl_MouseClick);
            // 
            // gridViewClitent
            // 
            this.gridViewClitent.GridControl = this.gridControlClient;
            this.gridViewClitent.Name = "gridViewClitent";
            this.gridViewClitent.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewClitent.OptionsView.ShowGroupPanel = false;
            this.gridViewClitent.OptionsView.ShowIndicator = false;
            this.gridViewClitent.ShownEditor += new System.EventHandler(this.gridView1_ShownEditor);
            // 
            // OK_Button
            // 
            this.OK_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OK_Button.Location = new System.Drawing.Point(748, 396);
            this.OK_Button.Name = "OK_Button";
            this.OK_Button.Size = new System.Drawing.Size(152, 37);
            this.OK_Button.TabIndex = 4;
            this.OK_Button.Text = "Save";
            this.OK_Button.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // repositoryItemCustomCode
            // 
            this.repositoryItemCustomCode.AutoHeight = false;
            this.repositoryItemCustomCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.repositoryItemCustomCode.MaxLength = 2;
            this.repositoryItemCustomCode.Name = "repositoryItemCustomCode";
            // 
            // CustomCodeManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(912, 445);
            this.Controls.Add(this.OK_Button);
            this.Controls.Add(this.groupControlClient);
            this.Controls.Add(this.groupControlSectionItem);
            this.Controls.Add(this.groupControlStep);
            this.Controls.Add(this.groupControlModelYear);
            this.Controls.Add(this.groupControlProject);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CustomCodeManagerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "  Custom Code Manager";
            ((System.ComponentModel.ISupportInitialize)(this.groupControlProject)).EndInit();
            this.groupControlProject.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlModelYear)).EndInit();
            this.groupControlModelYear.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlModelYear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewModelYear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlStep)).EndInit();
            this.groupControlStep.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlSectionItem)).EndInit();
            this.groupControlSectionItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSectionItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSectionItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlClient)).EndInit();
            this.groupControlClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlClient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewClitent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCustomCode)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.GroupControl groupControlProject;
        private DevExpress.XtraGrid.GridControl gridControlProject;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewProject;
        private DevExpress.XtraEditors.GroupControl groupControlModelYear;
        private DevExpress.XtraGrid.GridControl gridControlModelYear;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewModelYear;
        private DevExpress.XtraEditors.GroupControl groupControlStep;
        private DevExpress.XtraGrid.GridControl gridControlStep;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewStep;
        private DevExpress.XtraEditors.GroupControl groupControlSectionItem;
        private DevExpress.XtraGrid.GridControl gridControlSectionItem;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewSectionItem;
        private DevExpress.XtraEditors.GroupControl groupControlClient;
        private DevExpress.XtraGrid.GridControl gridControlClient;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewClitent;
        private DevExpress.XtraEditors.SimpleButton OK_Button;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemCustomCode;
    }
}
