using System.Windows.Forms;

namespace CircuitDesignPresentor.Gui.Compare
{

    public class ValidationForm : DevExpress.XtraEditors.XtraForm
    {
        public DevExpress.XtraEditors.SimpleButton importButton1;
        public DevExpress.XtraEditors.SimpleButton okButton;
        public DevExpress.XtraEditors.SimpleButton cancelButton;
        public DevExpress.XtraEditors.LabelControl label_path1;
        public DevExpress.XtraEditors.LabelControl label_path2;
        public DevExpress.XtraEditors.ComboBoxEdit comboBox_type;
        public DevExpress.XtraEditors.SimpleButton importButton2;
        public DevExpress.XtraEditors.LabelControl labelControl2;
        public DevExpress.XtraEditors.LabelControl labelControl1;
        public DevExpress.XtraEditors.CheckEdit ce_optduplicate;
        public DevExpress.XtraEditors.CheckEdit ce_columnscheck;
        public DevExpress.XtraEditors.CheckEdit ce_keyvalue;
        public DevExpress.XtraEditors.LabelControl labelControl3;

        /// Required designer variable.
        private System.ComponentModel.IContainer components = null;

        public ValidationForm()
        {
            InitializeComponent();
        }

        /// Clean up any resources being used.
        /// true if managed resources should be disposed; otherwise, false.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        private void InitializeComponent()
        {
            this.importButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.label_path1 = new DevExpress.XtraEditors.LabelControl();
            this.label_path2 = new DevExpress.XtraEditors.LabelControl();
            this.comboBox_type = new DevExpress.XtraEditors.ComboBoxEdit();
            this.importButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.ce_optduplicate = new DevExpress.XtraEditors.CheckEdit();
            this.ce_columnscheck = new DevExpress.XtraEditors.CheckEdit();
            this.ce_keyvalue = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
        
            ((System.ComponentModel.ISupportInitialize)(this.comboBox_type.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ce_optduplicate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ce_columnscheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ce_keyvalue.Properties)).BeginInit();

            this.SuspendLayout();
            // 
            // importButton1
            // 
             this.importButton1.Location = new System.Drawing.Point(21, 110);
             this.importButton1.Name = "importButton1";
             this.importButton1.Size = new System.Drawing.Size(75, 20);
             this.importButton1.TabIndex = 11;
             this.importButton1.Text = "Choose file";
            // 
            // okButton
            // 
             this.okButton.Location = new System.Drawing.Point(142, 173);
             this.okButton.Name = "okButton";
             this.okButton.Size = new System.Drawing.Size(88, 25);
             this.okButton.TabIndex = 13;
             this.okButton.Text = "OK";
            // 
            // cancelButton
            // 
             this.cancelButton.Location = new System.Drawing.Point(236, 173);
             this.cancelButton.Name = "cancelButton";
             this.cancelButton.Size = new System.Drawing.Size(88, 25);
             this.cancelButton.TabIndex = 14;
             this.cancelButton.Text = "Cancel";
            // 
            // label_path1
            // 
             this.label_path1.Appearance.ForeColor = System.Drawing.Color.Gray;
             this.label_path1.Location = new System.Drawing.Point(102, 113);
             this.label_path1.Name = "label_path1";
             this.label_path1.Size = new System.Drawing.Size(81, 14);
             this.label_path1.TabIndex = 16;
             this.label_path1.Text = " No file chosen";
            // 
            // label_path2
            // 
             this.label_path2.Appearance.ForeColor = System.Drawing.Color.Gray;
             this.label_path2.Location = new System.Drawing.Point(102, 139);
             this.label_path2.Name = "label_path2";
             this.label_path2.Size = new System.Drawing.Size(81, 14);
             this.label_path2.TabIndex = 17;
             this.label_path2.Text = " No file chosen";
            // 
            // comboBox_type
            // 
             this.comboBox_type.EditValue = "";
             this.comboBox_type.Location = new System.Drawing.Point(21, 34);
             this.comboBox_type.Name = "comboBox_type";
             this.comboBox_type.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
             this.comboBox_type.Properties.DropDownRows = 4;
             this.comboBox_type.Properties.Items.AddRange(new object[] {
                        "ETC",
                        "Wire",
                        "Connector",
                        "PartNumber"});
             this.comboBox_type.Size = new System.Drawing.Size(139, 20);
             this.comboBox_type.TabIndex = 19;
            // 
            // importButton2
            // 
             this.importButton2.Location = new System.Drawing.Point(21, 136);
             this.importButton2.Name = "importButton2";
             this.importButton2.Size = new System.Drawing.Size(75, 20);
             this.importButton2.TabIndex = 21;
             this.importButton2.Text = "Choose file";
            // 
            // labelControl2
            // 
             this.labelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
             this.labelControl2.Location = new System.Drawing.Point(21, 89);
             this.labelControl2.Name = "labelControl2";
             this.labelControl2.Size = new System.Drawing.Size(75, 17);
             this.labelControl2.TabIndex = 20;
             this.labelControl2.Text = "Excel Import:";
            // 
            // labelControl1
            // 
             this.labelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
             this.labelControl1.Location = new System.Drawing.Point(21, 14);
             this.labelControl1.Name = "labelControl1";
             this.labelControl1.Size = new System.Drawing.Size(64, 17);
             this.labelControl1.TabIndex = 18;
             this.labelControl1.Text = "Excel Type:";
            // 
            // ce_optduplicate
            // 
             this.ce_optduplicate.Enabled = false;
             this.ce_optduplicate.Location = new System.Drawing.Point(189, 60);
             this.ce_optduplicate.Name = "ce_optduplicate";
             this.ce_optduplicate.Properties.Caption = "P/N Option duplicate";
             this.ce_optduplicate.Size = new System.Drawing.Size(121, 19);
             this.ce_optduplicate.TabIndex = 25;
            // 
            // ce_columnscheck
            // 
             this.ce_columnscheck.EditValue = true;
             this.ce_columnscheck.Enabled = false;
             this.ce_columnscheck.Location = new System.Drawing.Point(311, 34);
             this.ce_columnscheck.Name = "ce_columnscheck";
             this.ce_columnscheck.Properties.Caption = "Columns Check";
             this.ce_columnscheck.Size = new System.Drawing.Size(121, 19);
             this.ce_columnscheck.TabIndex = 26;
            // 
            // ce_keyvalue
            // 
             this.ce_keyvalue.EditValue = true;
             this.ce_keyvalue.Enabled = false;
             this.ce_keyvalue.Location = new System.Drawing.Point(189, 35);
             this.ce_keyvalue.Name = "ce_keyvalue";
             this.ce_keyvalue.Properties.Caption = "Key value";
             this.ce_keyvalue.Size = new System.Drawing.Size(84, 19);
             this.ce_keyvalue.TabIndex = 7;
            // 
            // labelControl3
            // 
             this.labelControl3.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
             this.labelControl3.Location = new System.Drawing.Point(189, 14);
             this.labelControl3.Name = "labelControl3";
             this.labelControl3.Size = new System.Drawing.Size(90, 17);
             this.labelControl3.TabIndex = 24;
             this.labelControl3.Text = "Validation Item:";
            //
            // ValidationForm
            //
             this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
             this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
             this.ClientSize = new System.Drawing.Size(454, 210);
             this.Controls.Add(this.ce_columnscheck);
             this.Controls.Add(this.ce_optduplicate);
             this.Controls.Add(this.labelControl3);
             this.Controls.Add(this.importButton2);
             this.Controls.Add(this.labelControl2);
             this.Controls.Add(this.comboBox_type);
             this.Controls.Add(this.labelControl1);
             this.Controls.Add(this.label_path2);
             this.Controls.Add(this.label_path1); 
             this.Controls.Add(this.cancelButton);
             this.Controls.Add(this.okButton);
             this.Controls.Add(this.importButton1);
             this.Controls.Add(this.ce_keyvalue);
             this.Name = "ValidationForm";
             this.Text = "ValidationForm";

            ((System.ComponentModel.ISupportInitialize)(this.comboBox_type.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ce_optduplicate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ce_columnscheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ce_keyvalue.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
