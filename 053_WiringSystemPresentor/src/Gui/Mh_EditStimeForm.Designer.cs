namespace WiringSystem.Presentor.Gui
{
    partial class Mh_EditStimeForm
    {
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridView;
        private DevExpress.XtraEditors.SimpleButton SetStTime;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riTextEdit;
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
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.bandedGridView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.SetStTime = new DevExpress.XtraEditors.SimpleButton();
            this.riTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riTextEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl.Location = new System.Drawing.Point(12, 12);
            this.gridControl.MainView = this.bandedGridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riTextEdit});
            this.gridControl.Size = new System.Drawing.Size(844, 289);
            this.gridControl.TabIndex = 3;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bandedGridView});
            // 
            // bandedGridView
            // 
            this.bandedGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.bandedGridView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandedGridView.Appearance.HeaderPanel.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.Show;
            this.bandedGridView.Appearance.HeaderPanel.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.bandedGridView.Appearance.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.bandedGridView.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.bandedGridView.Appearance.ViewCaption.Options.UseTextOptions = true;
            this.bandedGridView.Appearance.ViewCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.bandedGridView.GridControl = this.gridControl;
            this.bandedGridView.Name = "bandedGridView";
            this.bandedGridView.OptionsView.AllowHtmlDrawHeaders = true;
            this.bandedGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.bandedGridView.OptionsView.RowAutoHeight = true;
            this.bandedGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.bandedGridView.OptionsView.ShowGroupPanel = false;
            this.bandedGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.bandedGridView.OptionsView.ShowIndicator = false;
            this.bandedGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // 
            // SetStTime
            // 
            this.SetStTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.SetStTime.Location = new System.Drawing.Point(773, 308);
            this.SetStTime.Name = "SetStTime";
            this.SetStTime.Size = new System.Drawing.Size(83, 24);
            this.SetStTime.TabIndex = 48;
            this.SetStTime.TabStop = false;
            this.SetStTime.Text = "표준시간 적용";
            this.SetStTime.Click += new System.EventHandler(this.SetStTime_Click);
            // 
            // riTextEdit
            // 
            this.riTextEdit.AutoHeight = false;
            this.riTextEdit.Mask.EditMask = "n2";
            this.riTextEdit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.riTextEdit.Mask.UseMaskAsDisplayFormat = true;
            this.riTextEdit.Name = "riTextEdit";
            // 
            // Mh_EditStimeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(868, 344);
            this.Controls.Add(this.SetStTime);
            this.Controls.Add(this.gridControl);
            this.Name = "Mh_EditStimeForm";
            this.ShowIcon = false;
            this.Text = " 표준시간 수정";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riTextEdit)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
