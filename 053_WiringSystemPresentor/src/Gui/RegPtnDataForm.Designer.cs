namespace WiringSystem.Presentor.Gui
{
    partial class RegPtnDataForm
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
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_eco = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_bno = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_bco = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_mk1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_mk2 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.textEdit_stp = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.chkEdit_chk = new DevExpress.XtraEditors.CheckEdit();
            this.textEdit_spf = new DevExpress.XtraEditors.ComboBoxEdit();
            this.textEdit_mod = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_eco.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_bno.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_bco.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_mk1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_mk2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_stp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdit_chk.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_spf.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_mod.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(12, 67);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(35, 14);
            this.labelControl6.TabIndex = 4;
            this.labelControl6.Text = "ECO : ";
            // 
            // textEdit_eco
            // 
            this.textEdit_eco.Location = new System.Drawing.Point(79, 64);
            this.textEdit_eco.Name = "textEdit_eco";
            this.textEdit_eco.Size = new System.Drawing.Size(79, 20);
            this.textEdit_eco.TabIndex = 0;
            // 
            // textEdit_bno
            // 
            this.textEdit_bno.Location = new System.Drawing.Point(79, 90);
            this.textEdit_bno.Name = "textEdit_bno";
            this.textEdit_bno.Size = new System.Drawing.Size(79, 20);
            this.textEdit_bno.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 93);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(52, 14);
            this.labelControl1.TabIndex = 4;
            this.labelControl1.Text = "Build No :";
            // 
            // textEdit_bco
            // 
            this.textEdit_bco.Location = new System.Drawing.Point(79, 116);
            this.textEdit_bco.Name = "textEdit_bco";
            this.textEdit_bco.Size = new System.Drawing.Size(79, 20);
            this.textEdit_bco.TabIndex = 2;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 119);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(61, 14);
            this.labelControl2.TabIndex = 4;
            this.labelControl2.Text = "BuildCode :";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(192, 15);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(38, 14);
            this.labelControl3.TabIndex = 4;
            this.labelControl3.Text = "Mode :";
            // 
            // textEdit_mk1
            // 
            this.textEdit_mk1.Location = new System.Drawing.Point(255, 38);
            this.textEdit_mk1.Name = "textEdit_mk1";
            this.textEdit_mk1.Size = new System.Drawing.Size(79, 20);
            this.textEdit_mk1.TabIndex = 4;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(192, 41);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(40, 14);
            this.labelControl4.TabIndex = 4;
            this.labelControl4.Text = "Mark1 :";
            // 
            // textEdit_mk2
            // 
            this.textEdit_mk2.Location = new System.Drawing.Point(255, 64);
            this.textEdit_mk2.Name = "textEdit_mk2";
            this.textEdit_mk2.Size = new System.Drawing.Size(79, 20);
            this.textEdit_mk2.TabIndex = 5;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(192, 67);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(40, 14);
            this.labelControl5.TabIndex = 4;
            this.labelControl5.Text = "Mark2 :";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(192, 93);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(57, 14);
            this.labelControl7.TabIndex = 4;
            this.labelControl7.Text = "SpecFunc:";
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(340, 12);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(68, 98);
            this.simpleButton1.TabIndex = 7;
            this.simpleButton1.Text = "OK";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // textEdit_stp
            // 
            this.textEdit_stp.EditValue = "0";
            this.textEdit_stp.Location = new System.Drawing.Point(79, 38);
            this.textEdit_stp.Name = "textEdit_stp";
            this.textEdit_stp.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdit_stp.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEdit_stp.Properties.Mask.BeepOnError = true;
            this.textEdit_stp.Properties.Mask.EditMask = "D";
            this.textEdit_stp.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textEdit_stp.Size = new System.Drawing.Size(79, 20);
            this.textEdit_stp.TabIndex = 1;
            this.textEdit_stp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textEdit_stp_KeyPress);
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(12, 15);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(45, 14);
            this.labelControl8.TabIndex = 4;
            this.labelControl8.Text = "Check : ";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(12, 41);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(34, 14);
            this.labelControl9.TabIndex = 4;
            this.labelControl9.Text = "Step :";
            // 
            // chkEdit_chk
            // 
            this.chkEdit_chk.Location = new System.Drawing.Point(79, 12);
            this.chkEdit_chk.Name = "chkEdit_chk";
            this.chkEdit_chk.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.chkEdit_chk.Properties.Caption = "";
            this.chkEdit_chk.Size = new System.Drawing.Size(79, 19);
            this.chkEdit_chk.TabIndex = 0;
            // 
            // textEdit_spf
            // 
            this.textEdit_spf.EditValue = "N";
            this.textEdit_spf.Location = new System.Drawing.Point(255, 90);
            this.textEdit_spf.Name = "textEdit_spf";
            this.textEdit_spf.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdit_spf.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textEdit_spf.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.textEdit_spf.Properties.Items.AddRange(new object[] {
            "N",
            "T"});
            this.textEdit_spf.Size = new System.Drawing.Size(79, 20);
            this.textEdit_spf.TabIndex = 6;
            // 
            // textEdit_mod
            // 
            this.textEdit_mod.EditValue = "N";
            this.textEdit_mod.Location = new System.Drawing.Point(255, 12);
            this.textEdit_mod.Name = "textEdit_mod";
            this.textEdit_mod.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdit_mod.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textEdit_mod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.textEdit_mod.Properties.Items.AddRange(new object[] {
            "N",
            "A"});
            this.textEdit_mod.Size = new System.Drawing.Size(79, 20);
            this.textEdit_mod.TabIndex = 3;
            // 
            // RegPtnDataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(425, 148);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.textEdit_mk2);
            this.Controls.Add(this.textEdit_mk1);
            this.Controls.Add(this.textEdit_bco);
            this.Controls.Add(this.textEdit_stp);
            this.Controls.Add(this.textEdit_bno);
            this.Controls.Add(this.textEdit_eco);
            this.Controls.Add(this.chkEdit_chk);
            this.Controls.Add(this.textEdit_spf);
            this.Controls.Add(this.textEdit_mod);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "RegPtnDataForm";
            this.Text = "  Part List 추가정보 입력";
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_eco.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_bno.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_bco.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_mk1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_mk2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_stp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdit_chk.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_spf.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_mod.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.TextEdit textEdit_eco;
        private DevExpress.XtraEditors.TextEdit textEdit_bno;
        private DevExpress.XtraEditors.TextEdit textEdit_bco;
        private DevExpress.XtraEditors.TextEdit textEdit_mk1;
        private DevExpress.XtraEditors.TextEdit textEdit_mk2;
        private DevExpress.XtraEditors.TextEdit textEdit_stp;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.CheckEdit chkEdit_chk;
        private DevExpress.XtraEditors.ComboBoxEdit textEdit_spf;
        private DevExpress.XtraEditors.ComboBoxEdit textEdit_mod;
    }
}
