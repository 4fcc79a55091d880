namespace WiringSystem.Presentor.Gui.FBD_UI
{
    partial class ToolingListForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolingListForm));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.simpleButton_ok = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.simpleButton_folder = new DevExpress.XtraEditors.SimpleButton();
            this.textEdit_path = new DevExpress.XtraEditors.TextEdit();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkEdit_일반형 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_매립형 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_구조 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_조립 = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkEdit_eng = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_kor = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.textEdit_uploadConnList = new DevExpress.XtraEditors.TextEdit();
            this.btnUploadConnList = new System.Windows.Forms.Button();
            this.checkEdit_designCheck = new DevExpress.XtraEditors.CheckEdit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_path.Properties)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_일반형.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_매립형.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_구조.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_조립.Properties)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_eng.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_kor.Properties)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_uploadConnList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_designCheck.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.groupBox3, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBox4, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 63F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 87F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(242, 348);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.simpleButton_ok);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 311);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(236, 34);
            this.panel1.TabIndex = 5;
            // 
            // simpleButton_ok
            // 
            this.simpleButton_ok.Location = new System.Drawing.Point(147, 3);
            this.simpleButton_ok.Name = "simpleButton_ok";
            this.simpleButton_ok.Size = new System.Drawing.Size(83, 28);
            this.simpleButton_ok.TabIndex = 0;
            this.simpleButton_ok.Text = "OK";
            this.simpleButton_ok.Click += new System.EventHandler(this.simpleButton_ok_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.simpleButton_folder);
            this.groupBox1.Controls.Add(this.textEdit_path);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(236, 57);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Download Path";
            // 
            // simpleButton_folder
            // 
            this.simpleButton_folder.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton_folder.Image")));
            this.simpleButton_folder.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.simpleButton_folder.Location = new System.Drawing.Point(195, 24);
            this.simpleButton_folder.Name = "simpleButton_folder";
            this.simpleButton_folder.Size = new System.Drawing.Size(35, 23);
            this.simpleButton_folder.TabIndex = 1;
            this.simpleButton_folder.Click += new System.EventHandler(this.simpleButton_folder_Click);
            // 
            // textEdit_path
            // 
            this.textEdit_path.Enabled = false;
            this.textEdit_path.Location = new System.Drawing.Point(5, 26);
            this.textEdit_path.Name = "textEdit_path";
            this.textEdit_path.Size = new System.Drawing.Size(184, 20);
            this.textEdit_path.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkEdit_일반형);
            this.groupBox2.Controls.Add(this.checkEdit_매립형);
            this.groupBox2.Controls.Add(this.checkEdit_구조);
            this.groupBox2.Controls.Add(this.checkEdit_조립);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(3, 128);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(236, 81);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Tooling Type";
            // 
            // checkEdit_일반형
            // 
            this.checkEdit_일반형.Location = new System.Drawing.Point(161, 56);
            this.checkEdit_일반형.Name = "checkEdit_일반형";
            this.checkEdit_일반형.Properties.Caption = "일반형";
            this.checkEdit_일반형.Size = new System.Drawing.Size(66, 19);
            this.checkEdit_일반형.TabIndex = 3;
            this.checkEdit_일반형.Visible = false;
            this.checkEdit_일반형.CheckedChanged += new System.EventHandler(this.checkEdit_일반형_CheckedChanged);
            // 
            // checkEdit_매립형
            // 
            this.checkEdit_매립형.Location = new System.Drawing.Point(90, 56);
            this.checkEdit_매립형.Name = "checkEdit_매립형";
            this.checkEdit_매립형.Properties.Caption = "매립형";
            this.checkEdit_매립형.Size = new System.Drawing.Size(65, 19);
            this.checkEdit_매립형.TabIndex = 2;
            this.checkEdit_매립형.Visible = false;
            this.checkEdit_매립형.CheckedChanged += new System.EventHandler(this.checkEdit_매립형_CheckedChanged);
            // 
            // checkEdit_구조
            // 
            this.checkEdit_구조.Location = new System.Drawing.Point(9, 56);
            this.checkEdit_구조.Name = "checkEdit_구조";
            this.checkEdit_구조.Properties.Caption = "구조";
            this.checkEdit_구조.Size = new System.Drawing.Size(75, 19);
            this.checkEdit_구조.TabIndex = 1;
            this.checkEdit_구조.EditValueChanged += new System.EventHandler(this.checkEdit_구조_EditValueChanged);
            // 
            // checkEdit_조립
            // 
            this.checkEdit_조립.Location = new System.Drawing.Point(9, 24);
            this.checkEdit_조립.Name = "checkEdit_조립";
            this.checkEdit_조립.Properties.Caption = "조립";
            this.checkEdit_조립.Size = new System.Drawing.Size(75, 19);
            this.checkEdit_조립.TabIndex = 0;
            this.checkEdit_조립.EditValueChanged += new System.EventHandler(this.checkEdit_조립_EditValueChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkEdit_eng);
            this.groupBox3.Controls.Add(this.checkEdit_kor);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(3, 66);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(236, 56);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Languge";
            // 
            // checkEdit_eng
            // 
            this.checkEdit_eng.Enabled = false;
            this.checkEdit_eng.Location = new System.Drawing.Point(125, 26);
            this.checkEdit_eng.Name = "checkEdit_eng";
            this.checkEdit_eng.Properties.Caption = "English";
            this.checkEdit_eng.Size = new System.Drawing.Size(75, 19);
            this.checkEdit_eng.TabIndex = 2;
            this.checkEdit_eng.EditValueChanged += new System.EventHandler(this.checkEdit_eng_EditValueChanged);
            // 
            // checkEdit_kor
            // 
            this.checkEdit_kor.EditValue = true;
            this.checkEdit_kor.Location = new System.Drawing.Point(9, 26);
            this.checkEdit_kor.Name = "checkEdit_kor";
            this.checkEdit_kor.Properties.Caption = "korean";
            this.checkEdit_kor.Size = new System.Drawing.Size(75, 19);
            this.checkEdit_kor.TabIndex = 1;
            this.checkEdit_kor.EditValueChanged += new System.EventHandler(this.checkEdit_kor_EditValueChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.textEdit_uploadConnList);
            this.groupBox4.Controls.Add(this.btnUploadConnList);
            this.groupBox4.Controls.Add(this.checkEdit_designCheck);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(3, 215);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(236, 90);
            this.groupBox4.TabIndex = 6;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Design Check";
            // 
            // textEdit_uploadConnList
            // 
            this.textEdit_uploadConnList.EditValue = "Upload ConnectorList";
            this.textEdit_uploadConnList.Enabled = false;
            this.textEdit_uploadConnList.Location = new System.Drawing.Point(9, 49);
            this.textEdit_uploadConnList.Name = "textEdit_uploadConnList";
            this.textEdit_uploadConnList.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdit_uploadConnList.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textEdit_uploadConnList.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.textEdit_uploadConnList.Size = new System.Drawing.Size(184, 20);
            this.textEdit_uploadConnList.TabIndex = 20;
            // 
            // btnUploadConnList
            // 
            this.btnUploadConnList.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnUploadConnList.Location = new System.Drawing.Point(198, 46);
            this.btnUploadConnList.Name = "btnUploadConnList";
            this.btnUploadConnList.Size = new System.Drawing.Size(32, 25);
            this.btnUploadConnList.TabIndex = 19;
            this.btnUploadConnList.Text = ".......";
            this.btnUploadConnList.UseVisualStyleBackColor = true;
            this.btnUploadConnList.Click += new System.EventHandler(this.btnUploadConnList_Click);
            // 
            // checkEdit_designCheck
            // 
            this.checkEdit_designCheck.Location = new System.Drawing.Point(9, 21);
            this.checkEdit_designCheck.Name = "checkEdit_designCheck";
            this.checkEdit_designCheck.Properties.Caption = "Design";
            this.checkEdit_designCheck.Size = new System.Drawing.Size(75, 19);
            this.checkEdit_designCheck.TabIndex = 3;
            this.checkEdit_designCheck.EditValueChanged += new System.EventHandler(this.checkEdit_designCheck_EditValueChanged);
            // 
            // ToolingListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(242, 348);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ToolingListForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ToolingList Download";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_path.Properties)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_일반형.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_매립형.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_구조.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_조립.Properties)).EndInit();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_eng.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_kor.Properties)).EndInit();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_uploadConnList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_designCheck.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.SimpleButton simpleButton_folder;
        private DevExpress.XtraEditors.TextEdit textEdit_path;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.CheckEdit checkEdit_구조;
        private DevExpress.XtraEditors.CheckEdit checkEdit_조립;
        private System.Windows.Forms.GroupBox groupBox3;
        private DevExpress.XtraEditors.CheckEdit checkEdit_eng;
        private DevExpress.XtraEditors.CheckEdit checkEdit_kor;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton simpleButton_ok;
        private System.Windows.Forms.GroupBox groupBox4;
        private DevExpress.XtraEditors.CheckEdit checkEdit_designCheck;
        private System.Windows.Forms.Button btnUploadConnList;
        private DevExpress.XtraEditors.TextEdit textEdit_uploadConnList;
        private DevExpress.XtraEditors.CheckEdit checkEdit_일반형;
        private DevExpress.XtraEditors.CheckEdit checkEdit_매립형;
    }
}
