namespace CircuitDesignPresentor.Gui.Manager
{
    partial class PnlSegmentMgr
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.rightPanel = new DevExpress.XtraEditors.PanelControl();
            this.gcSegment = new DevExpress.XtraGrid.GridControl();
            this.gvSegment = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcSegment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSegment)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.Controls.Add(this.rightPanel, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.gcSegment, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(832, 594);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // rightPanel
            // 
            this.rightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rightPanel.Location = new System.Drawing.Point(735, 3);
            this.rightPanel.LookAndFeel.SkinName = "Visual Studio 2013 Dark";
            this.rightPanel.Name = "rightPanel";
            this.rightPanel.Size = new System.Drawing.Size(94, 588);
            this.rightPanel.TabIndex = 2;
            // 
            // gcSegment
            // 
            this.gcSegment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcSegment.Location = new System.Drawing.Point(3, 3);
            this.gcSegment.MainView = this.gvSegment;
            this.gcSegment.Name = "gcSegment";
            this.gcSegment.Size = new System.Drawing.Size(726, 588);
            this.gcSegment.TabIndex = 1;
            this.gcSegment.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSegment});
            // 
            // gvSegment
            // 
            this.gvSegment.GridControl = this.gcSegment;
            this.gvSegment.Name = "gvSegment";
            this.gvSegment.OptionsView.ShowGroupPanel = false;
            // 
            // PnlSegmentMgr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SegmentManager";
            this.Size = new System.Drawing.Size(832, 594);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcSegment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSegment)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraGrid.GridControl gcSegment;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSegment;
        private DevExpress.XtraEditors.PanelControl rightPanel;
    }
}
