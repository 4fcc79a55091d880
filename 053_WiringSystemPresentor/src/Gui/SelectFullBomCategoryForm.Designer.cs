namespace WiringSystem.Presentor.Gui
{
    partial class selectFullBomCategoryForm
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
            this.checkEditBOM = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditMatrix = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditSUB = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditTube = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBOM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMatrix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSUB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTube.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // checkEditBOM
            // 
            this.checkEditBOM.EditValue = true;
            this.checkEditBOM.Location = new System.Drawing.Point(12, 12);
            this.checkEditBOM.Name = "checkEditBOM";
            this.checkEditBOM.Properties.Caption = "Full BOM";
            this.checkEditBOM.Size = new System.Drawing.Size(96, 19);
            this.checkEditBOM.TabIndex = 0;
            this.checkEditBOM.CheckedChanged += new System.EventHandler(this.checkEditBOM_CheckedChanged);
            // 
            // checkEditMatrix
            // 
            this.checkEditMatrix.Location = new System.Drawing.Point(12, 37);
            this.checkEditMatrix.Name = "checkEditMatrix";
            this.checkEditMatrix.Properties.Caption = "Matrix BOM";
            this.checkEditMatrix.Size = new System.Drawing.Size(96, 19);
            this.checkEditMatrix.TabIndex = 1;
            // 
            // checkEditSUB
            // 
            this.checkEditSUB.Location = new System.Drawing.Point(137, 12);
            this.checkEditSUB.Name = "checkEditSUB";
            this.checkEditSUB.Properties.Caption = "Full SUBList";
            this.checkEditSUB.Size = new System.Drawing.Size(96, 19);
            this.checkEditSUB.TabIndex = 2;
            // 
            // checkEditTube
            // 
            this.checkEditTube.EditValue = true;
            this.checkEditTube.Location = new System.Drawing.Point(137, 37);
            this.checkEditTube.Name = "checkEditTube";
            this.checkEditTube.Properties.Caption = "Shirink Tube";
            this.checkEditTube.Size = new System.Drawing.Size(96, 19);
            this.checkEditTube.TabIndex = 3;
            // 
            // simpleButton1
            // 
            this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButton1.Location = new System.Drawing.Point(239, 12);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(108, 44);
            this.simpleButton1.TabIndex = 4;
            this.simpleButton1.Text = "OK";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // selectFullBomCategoryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(359, 71);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.checkEditTube);
            this.Controls.Add(this.checkEditSUB);
            this.Controls.Add(this.checkEditMatrix);
            this.Controls.Add(this.checkEditBOM);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "selectFullBomCategoryForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " Select data category";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMatrix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSUB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTube.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.CheckEdit checkEditBOM;
        public DevExpress.XtraEditors.CheckEdit checkEditMatrix;
        private DevExpress.XtraEditors.CheckEdit checkEditSUB;
        private DevExpress.XtraEditors.CheckEdit checkEditTube;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
    }
}
