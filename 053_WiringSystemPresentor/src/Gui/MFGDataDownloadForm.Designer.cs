namespace WiringSystem.Presentor.Gui
{
    partial class MFGDataDownloadForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MFGDataDownloadForm));
            this.panelControl_top = new DevExpress.XtraEditors.PanelControl();
            this.addBtn = new DevExpress.XtraEditors.SimpleButton();
            this.tx_partNumber = new DevExpress.XtraEditors.TextEdit();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl_bottom = new DevExpress.XtraEditors.PanelControl();
            this.ce_bom = new DevExpress.XtraEditors.CheckEdit();
            this.ce_dwg = new DevExpress.XtraEditors.CheckEdit();
            this.downloadButton = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_top)).BeginInit();
            this.panelControl_top.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tx_partNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_bottom)).BeginInit();
            this.panelControl_bottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ce_bom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ce_dwg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl_top
            // 
            this.panelControl_top.Controls.Add(this.addBtn);
            this.panelControl_top.Controls.Add(this.tx_partNumber);
            this.panelControl_top.Controls.Add(this.simpleButton2);
            this.panelControl_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl_top.Location = new System.Drawing.Point(0, 0);
            this.panelControl_top.Name = "panelControl_top";
            this.panelControl_top.Size = new System.Drawing.Size(273, 30);
            this.panelControl_top.TabIndex = 0;
            // 
            // addBtn
            // 
            this.addBtn.Location = new System.Drawing.Point(221, 5);
            this.addBtn.Name = "addBtn";
            this.addBtn.Size = new System.Drawing.Size(47, 20);
            this.addBtn.TabIndex = 2;
            this.addBtn.Text = "Add";
            this.addBtn.Click += new System.EventHandler(this.addBtn_Click);
            // 
            // tx_partNumber
            // 
            this.tx_partNumber.Location = new System.Drawing.Point(86, 5);
            this.tx_partNumber.Name = "tx_partNumber";
            this.tx_partNumber.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tx_partNumber.Size = new System.Drawing.Size(129, 20);
            this.tx_partNumber.TabIndex = 1;
            // 
            // simpleButton2
            // 
            this.simpleButton2.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton2.Image")));
            this.simpleButton2.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.simpleButton2.Location = new System.Drawing.Point(5, 5);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(20, 20);
            this.simpleButton2.TabIndex = 5;
            this.simpleButton2.TabStop = false;
            this.simpleButton2.ToolTip = "Part List Upload";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // panelControl_bottom
            // 
            this.panelControl_bottom.Controls.Add(this.ce_bom);
            this.panelControl_bottom.Controls.Add(this.ce_dwg);
            this.panelControl_bottom.Controls.Add(this.downloadButton);
            this.panelControl_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl_bottom.Location = new System.Drawing.Point(0, 441);
            this.panelControl_bottom.Name = "panelControl_bottom";
            this.panelControl_bottom.Size = new System.Drawing.Size(273, 57);
            this.panelControl_bottom.TabIndex = 1;
            // 
            // ce_bom
            // 
            this.ce_bom.EditValue = true;
            this.ce_bom.Location = new System.Drawing.Point(12, 18);
            this.ce_bom.Name = "ce_bom";
            this.ce_bom.Properties.Caption = "BOM Data";
            this.ce_bom.Size = new System.Drawing.Size(94, 19);
            this.ce_bom.TabIndex = 3;
            this.ce_bom.TabStop = false;
            // 
            // ce_dwg
            // 
            this.ce_dwg.EditValue = true;
            this.ce_dwg.Location = new System.Drawing.Point(105, 18);
            this.ce_dwg.Name = "ce_dwg";
            this.ce_dwg.Properties.Caption = "DWG";
            this.ce_dwg.Size = new System.Drawing.Size(75, 19);
            this.ce_dwg.TabIndex = 1;
            this.ce_dwg.TabStop = false;
            // 
            // downloadButton
            // 
            this.downloadButton.Location = new System.Drawing.Point(186, 5);
            this.downloadButton.Name = "downloadButton";
            this.downloadButton.Size = new System.Drawing.Size(75, 47);
            this.downloadButton.TabIndex = 3;
            this.downloadButton.Text = "Download";
            this.downloadButton.Click += new System.EventHandler(this.downloadButton_Click);
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 30);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(273, 411);
            this.gridControl.TabIndex = 2;
            this.gridControl.TabStop = false;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            this.gridControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridControl_MouseClick);
            // 
            // gridView
            // 
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.ShownEditor += new System.EventHandler(this.gridView_ShownEditor);
            // 
            // MFGDataDownloadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(273, 498);
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.panelControl_bottom);
            this.Controls.Add(this.panelControl_top);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "MFGDataDownloadForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "  MFG data download";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_top)).EndInit();
            this.panelControl_top.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tx_partNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_bottom)).EndInit();
            this.panelControl_bottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ce_bom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ce_dwg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl panelControl_top;
        private DevExpress.XtraEditors.PanelControl panelControl_bottom;
        private DevExpress.XtraEditors.CheckEdit ce_bom;
        private DevExpress.XtraEditors.CheckEdit ce_dwg;
        private DevExpress.XtraEditors.SimpleButton downloadButton;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraEditors.SimpleButton addBtn;
        private DevExpress.XtraEditors.TextEdit tx_partNumber;
    }
}
