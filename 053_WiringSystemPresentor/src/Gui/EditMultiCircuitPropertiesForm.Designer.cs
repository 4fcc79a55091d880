namespace WiringSystem.Presentor.Gui
{
    partial class EditMultiCircuitPropertiesForm
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 구성 요소 디자이너에서 생성한 코드
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        public DevExpress.XtraEditors.TextEdit adjustmentLength;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        public DevExpress.XtraEditors.ComboBoxEdit circuitPlate;



        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.adjustmentLength = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.circuitPlate = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.adjustmentLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.circuitPlate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(91, 77);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(75, 23);
            this.simpleButton1.TabIndex = 2;
            this.simpleButton1.Text = "OK";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // adjustmentLength
            // 
            this.adjustmentLength.Location = new System.Drawing.Point(125, 12);
            this.adjustmentLength.Name = "adjustmentLength";
            this.adjustmentLength.Properties.Mask.EditMask = "+###0;-###0";
            this.adjustmentLength.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.adjustmentLength.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.adjustmentLength.Size = new System.Drawing.Size(100, 20);
            this.adjustmentLength.TabIndex = 0;
            this.adjustmentLength.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);

            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(107, 14);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "Adjustment Length";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 41);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(73, 14);
            this.labelControl2.TabIndex = 4;
            this.labelControl2.Text = "Circuit Plating";
            // 
            // circuitPlate
            // 
            this.circuitPlate.EnterMoveNextControl = true;
            this.circuitPlate.Location = new System.Drawing.Point(125, 38);
            this.circuitPlate.Name = "circuitPlate";
            this.circuitPlate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.circuitPlate.Properties.Items.AddRange(new object[] {
            "",
            "G",
            "V",
            "T",
            "B"});
            this.circuitPlate.Size = new System.Drawing.Size(100, 20);
            this.circuitPlate.TabIndex = 1;
            this.circuitPlate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.circuitPlate_KeyDown);
            this.circuitPlate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.circuitPlate_KeyPress);
            // 
            // EditMultiCircuitPropertiesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(250, 112);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.adjustmentLength);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.circuitPlate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "EditMultiCircuitPropertiesForm";
            this.Text = "  Circuit Property Edit";
            ((System.ComponentModel.ISupportInitialize)(this.adjustmentLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.circuitPlate.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

       
        #endregion
    }
}
