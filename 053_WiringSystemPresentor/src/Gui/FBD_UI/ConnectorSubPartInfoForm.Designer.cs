namespace WiringSystem.Presentor.Gui.FBD_UI
{
    partial class ConnectorSubPartInfoForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.gridControl_connectorInfo = new DevExpress.XtraGrid.GridControl();
            this.gridView_connectorInfo = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_connectorInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_connectorInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl_connectorInfo
            // 
            this.gridControl_connectorInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl_connectorInfo.Location = new System.Drawing.Point(0, 0);
            this.gridControl_connectorInfo.MainView = this.gridView_connectorInfo;
            this.gridControl_connectorInfo.Name = "gridControl_connectorInfo";
            this.gridControl_connectorInfo.Size = new System.Drawing.Size(713, 585);
            this.gridControl_connectorInfo.TabIndex = 0;
            this.gridControl_connectorInfo.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_connectorInfo});
            // 
            // gridView_connectorInfo
            // 
            this.gridView_connectorInfo.GridControl = this.gridControl_connectorInfo;
            this.gridView_connectorInfo.Name = "gridView_connectorInfo";
            this.gridView_connectorInfo.OptionsSelection.MultiSelect = true;
            this.gridView_connectorInfo.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridView_connectorInfo.OptionsView.ShowGroupPanel = false;
            // 
            // ConnectorSubPartInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(713, 585);
            this.Controls.Add(this.gridControl_connectorInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ConnectorSubPartInfoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Connector SubPart Info";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_connectorInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_connectorInfo)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControl_connectorInfo;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_connectorInfo;
    }
}
