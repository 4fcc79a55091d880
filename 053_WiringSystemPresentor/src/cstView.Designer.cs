namespace WiringSystem.Presentor
{
    partial class cstView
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_Bom = new System.Windows.Forms.TabControl();
            this.BomTabPg = new System.Windows.Forms.TabPage();
            this.BOMgridControl = new DevExpress.XtraGrid.GridControl();
            this.BOMgridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.CstTabPg = new System.Windows.Forms.TabPage();
            this.CSTgridControl = new DevExpress.XtraGrid.GridControl();
            this.CSTgridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.SubListTabPg = new System.Windows.Forms.TabPage();
            this.SUBgridControl = new DevExpress.XtraGrid.GridControl();
            this.SUBgridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_Bom.SuspendLayout();
            this.BomTabPg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BOMgridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BOMgridView)).BeginInit();
            this.CstTabPg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CSTgridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CSTgridView)).BeginInit();
            this.SubListTabPg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SUBgridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SUBgridView)).BeginInit();
            this.SuspendLayout();
            // 
            // m_Bom
            // 
            this.m_Bom.Controls.Add(this.BomTabPg);
            this.m_Bom.Controls.Add(this.CstTabPg);
            this.m_Bom.Controls.Add(this.SubListTabPg);
            this.m_Bom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_Bom.Location = new System.Drawing.Point(0, 0);
            this.m_Bom.Name = "m_Bom";
            this.m_Bom.SelectedIndex = 0;
            this.m_Bom.Size = new System.Drawing.Size(1050, 627);
            this.m_Bom.TabIndex = 0;
            // 
            // BomTabPg
            // 
            this.BomTabPg.Controls.Add(this.BOMgridControl);
            this.BomTabPg.Location = new System.Drawing.Point(4, 22);
            this.BomTabPg.Name = "BomTabPg";
            this.BomTabPg.Padding = new System.Windows.Forms.Padding(3);
            this.BomTabPg.Size = new System.Drawing.Size(1042, 601);
            this.BomTabPg.TabIndex = 0;
            this.BomTabPg.Text = "BOM";
            this.BomTabPg.UseVisualStyleBackColor = true;
            // 
            // BOMgridControl
            // 
            this.BOMgridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.BOMgridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BOMgridControl.Location = new System.Drawing.Point(3, 3);
            this.BOMgridControl.MainView = this.BOMgridView;
            this.BOMgridControl.Name = "BOMgridControl";
            this.BOMgridControl.Size = new System.Drawing.Size(1036, 595);
            this.BOMgridControl.TabIndex = 0;
            this.BOMgridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.BOMgridView});
            // 
            // BOMgridView
            // 
            this.BOMgridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.BOMgridView.GridControl = this.BOMgridControl;
            this.BOMgridView.Name = "BOMgridView";
            this.BOMgridView.OptionsPrint.AutoWidth = false;
            this.BOMgridView.OptionsPrint.PrintPreview = true;
            this.BOMgridView.OptionsView.ColumnAutoWidth = false;
            this.BOMgridView.OptionsView.ShowGroupPanel = false;
            // 
            // CstTabPg
            // 
            this.CstTabPg.Controls.Add(this.CSTgridControl);
            this.CstTabPg.Location = new System.Drawing.Point(4, 22);
            this.CstTabPg.Name = "CstTabPg";
            this.CstTabPg.Padding = new System.Windows.Forms.Padding(3);
            this.CstTabPg.Size = new System.Drawing.Size(997, 521);
            this.CstTabPg.TabIndex = 2;
            this.CstTabPg.Text = "CST";
            this.CstTabPg.UseVisualStyleBackColor = true;
            // 
            // CSTgridControl
            // 
            this.CSTgridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.CSTgridControl.Location = new System.Drawing.Point(3, 3);
            this.CSTgridControl.MainView = this.CSTgridView;
            this.CSTgridControl.Name = "CSTgridControl";
            this.CSTgridControl.Size = new System.Drawing.Size(438, 514);
            this.CSTgridControl.TabIndex = 1;
            this.CSTgridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.CSTgridView});
            // 
            // CSTgridView
            // 
            this.CSTgridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.CSTgridView.GridControl = this.CSTgridControl;
            this.CSTgridView.Name = "CSTgridView";
            this.CSTgridView.OptionsPrint.AutoWidth = false;
            this.CSTgridView.OptionsPrint.PrintPreview = true;
            this.CSTgridView.OptionsView.ColumnAutoWidth = false;
            this.CSTgridView.OptionsView.ShowGroupPanel = false;
            // 
            // SubListTabPg
            // 
            this.SubListTabPg.Controls.Add(this.SUBgridControl);
            this.SubListTabPg.Location = new System.Drawing.Point(4, 22);
            this.SubListTabPg.Name = "SubListTabPg";
            this.SubListTabPg.Padding = new System.Windows.Forms.Padding(3);
            this.SubListTabPg.Size = new System.Drawing.Size(997, 521);
            this.SubListTabPg.TabIndex = 3;
            this.SubListTabPg.Text = "SubList";
            this.SubListTabPg.UseVisualStyleBackColor = true;
            // 
            // SUBgridControl
            // 
            this.SUBgridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.SUBgridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SUBgridControl.Location = new System.Drawing.Point(3, 3);
            this.SUBgridControl.MainView = this.SUBgridView;
            this.SUBgridControl.Name = "SUBgridControl";
            this.SUBgridControl.Size = new System.Drawing.Size(991, 515);
            this.SUBgridControl.TabIndex = 1;
            this.SUBgridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.SUBgridView});
            // 
            // SUBgridView
            // 
            this.SUBgridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.SUBgridView.GridControl = this.SUBgridControl;
            this.SUBgridView.Name = "SUBgridView";
            this.SUBgridView.OptionsPrint.AutoWidth = false;
            this.SUBgridView.OptionsPrint.PrintPreview = true;
            this.SUBgridView.OptionsView.ColumnAutoWidth = false;
            this.SUBgridView.OptionsView.ShowGroupPanel = false;
            // 
            // cstView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1050, 627);
            this.Controls.Add(this.m_Bom);
            this.Name = "cstView";
            this.Text = "cstView";
            this.m_Bom.ResumeLayout(false);
            this.BomTabPg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BOMgridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BOMgridView)).EndInit();
            this.CstTabPg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CSTgridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CSTgridView)).EndInit();
            this.SubListTabPg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SUBgridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SUBgridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl m_Bom;
        private System.Windows.Forms.TabPage BomTabPg;
        private DevExpress.XtraGrid.GridControl BOMgridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView BOMgridView;
        private System.Windows.Forms.TabPage SubListTabPg;
        private DevExpress.XtraGrid.GridControl SUBgridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView SUBgridView;
        private System.Windows.Forms.TabPage CstTabPg;
        private DevExpress.XtraGrid.GridControl CSTgridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView CSTgridView;
    }
}
