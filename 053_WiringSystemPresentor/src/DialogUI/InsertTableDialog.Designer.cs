namespace DialogUI
{
    partial class InsertTableDialog
    {
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton BtnOk;
        private DevExpress.XtraEditors.SimpleButton BtnCancel;
        private DevExpress.XtraEditors.SpinEdit SpinEditCol;
        private DevExpress.XtraEditors.SpinEdit SpinEditRow;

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
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.BtnOk = new DevExpress.XtraEditors.SimpleButton();
            this.BtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SpinEditCol = new DevExpress.XtraEditors.SpinEdit();
            this.SpinEditRow = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.SpinEditCol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpinEditRow.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(9, 13);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(61, 14);
            this.labelControl1.TabIndex = 4;
            this.labelControl1.Text = "열 개수(&C):";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(9, 41);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(61, 14);
            this.labelControl2.TabIndex = 5;
            this.labelControl2.Text = "행 개수(&R):";
            // 
            // BtnOk
            // 
            this.BtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOk.Location = new System.Drawing.Point(9, 61);
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.Size = new System.Drawing.Size(75, 23);
            this.BtnOk.TabIndex = 2;
            this.BtnOk.Text = "확인";
            this.BtnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Location = new System.Drawing.Point(90, 61);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(75, 23);
            this.BtnCancel.TabIndex = 3;
            this.BtnCancel.Text = "취소";
            // 
            // SpinEditCol
            // 
            this.SpinEditCol.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.SpinEditCol.Location = new System.Drawing.Point(86, 12);
            this.SpinEditCol.Name = "SpinEditCol";
            this.SpinEditCol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SpinEditCol.Size = new System.Drawing.Size(57, 20);
            this.SpinEditCol.TabIndex = 0;
            // 
            // SpinEditRow
            // 
            this.SpinEditRow.EditValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.SpinEditRow.Location = new System.Drawing.Point(86, 38);
            this.SpinEditRow.Name = "SpinEditRow";
            this.SpinEditRow.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SpinEditRow.Size = new System.Drawing.Size(57, 20);
            this.SpinEditRow.TabIndex = 1;
            // 
            // InsertTableDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(174, 92);
            this.Controls.Add(this.SpinEditRow);
            this.Controls.Add(this.SpinEditCol);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOk);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InsertTableDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "표 삽입";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.SpinEditCol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpinEditRow.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
