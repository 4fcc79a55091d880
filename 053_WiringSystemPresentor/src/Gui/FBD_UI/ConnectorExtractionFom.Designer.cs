namespace WiringSystem.Presentor.Gui.FBD_UI
{
    partial class ConnectorExtractionFom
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
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.ConnectorExtractionBox = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.OnlyLibraryInfoBox = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 34);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(138, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Connector Info + Symbol";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 66);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(83, 14);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "Connector Info";
            // 
            // ConnectorExtractionBox
            // 
            this.ConnectorExtractionBox.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ConnectorExtractionBox.Appearance.Options.UseFont = true;
            this.ConnectorExtractionBox.Location = new System.Drawing.Point(169, 34);
            this.ConnectorExtractionBox.Name = "ConnectorExtractionBox";
            this.ConnectorExtractionBox.Size = new System.Drawing.Size(19, 16);
            this.ConnectorExtractionBox.TabIndex = 5;
            this.ConnectorExtractionBox.Click += new System.EventHandler(this.ConnectorExtractionBox_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButton2.Location = new System.Drawing.Point(101, 110);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(87, 27);
            this.simpleButton2.TabIndex = 7;
            this.simpleButton2.Text = "OK";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // OnlyLibraryInfoBox
            // 
            this.OnlyLibraryInfoBox.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OnlyLibraryInfoBox.Appearance.Options.UseFont = true;
            this.OnlyLibraryInfoBox.Location = new System.Drawing.Point(169, 64);
            this.OnlyLibraryInfoBox.Name = "OnlyLibraryInfoBox";
            this.OnlyLibraryInfoBox.Size = new System.Drawing.Size(19, 16);
            this.OnlyLibraryInfoBox.TabIndex = 8;
            this.OnlyLibraryInfoBox.Click += new System.EventHandler(this.OnlyLibraryInfoBox_Click);
            // 
            // ConnectorExtractionFom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(199, 149);
            this.Controls.Add(this.OnlyLibraryInfoBox);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.ConnectorExtractionBox);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ConnectorExtractionFom";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Connector Extraction";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton ConnectorExtractionBox;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton OnlyLibraryInfoBox;
    }
}
