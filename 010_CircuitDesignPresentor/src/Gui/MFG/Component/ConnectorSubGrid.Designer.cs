namespace CircuitDesignPresentor.Gui.MFG.Component
{
    partial class ConnectorSubGrid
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
            this.gridSubCtrl = new DevExpress.XtraGrid.GridControl();
            this.gridSubView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridSubCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSubView)).BeginInit();
            this.SuspendLayout();
            // 
            // gridSubCtrl
            // 
            this.gridSubCtrl.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridSubCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSubCtrl.Location = new System.Drawing.Point(0, 0);
            this.gridSubCtrl.MainView = this.gridSubView;
            this.gridSubCtrl.Name = "gridSubCtrl";
            this.gridSubCtrl.Size = new System.Drawing.Size(520, 460);
            this.gridSubCtrl.TabIndex = 8;
            this.gridSubCtrl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridSubView});
            // 
            // gridSubView
            // 
            this.gridSubView.AppearancePrint.FilterPanel.BackColor = System.Drawing.Color.White;
            this.gridSubView.AppearancePrint.FilterPanel.BackColor2 = System.Drawing.Color.White;
            this.gridSubView.AppearancePrint.FilterPanel.Options.UseBackColor = true;
            this.gridSubView.GridControl = this.gridSubCtrl;
            this.gridSubView.Name = "gridSubView";
            this.gridSubView.OptionsBehavior.Editable = false;
            this.gridSubView.OptionsBehavior.ReadOnly = true;
            this.gridSubView.OptionsView.ShowGroupPanel = false;
            this.gridSubView.OptionsView.ShowIndicator = false;
            // 
            // ConnectorSubGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridSubCtrl);
            this.Name = "ConnectorSubGrid";
            this.Size = new System.Drawing.Size(520, 460);
            ((System.ComponentModel.ISupportInitialize)(this.gridSubCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSubView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridSubCtrl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridSubView;
    }
}
