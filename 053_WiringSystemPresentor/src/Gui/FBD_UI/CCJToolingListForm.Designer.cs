namespace WiringSystem.Presentor.Gui.FBD_UI
{
    partial class CCJToolingListForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CCJToolingListForm));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.simpleButton_folder = new DevExpress.XtraEditors.SimpleButton();
            this.textEdit_path = new DevExpress.XtraEditors.TextEdit();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkEdit_circuitCheck = new DevExpress.XtraEditors.CheckEdit();
            this.textEdit_uploadConnList = new DevExpress.XtraEditors.TextEdit();
            this.btnUploadConnList = new System.Windows.Forms.Button();
            this.checkEdit_designCheck = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.simpleButton_ok = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.simpleButton_connectorListDownload = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_path.Properties)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_circuitCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_uploadConnList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_designCheck.Properties)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBox3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.groupBox4, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 63F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 86F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 73F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(284, 321);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.simpleButton_folder);
            this.groupBox1.Controls.Add(this.textEdit_path);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(278, 57);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Download Path";
            // 
            // simpleButton_folder
            // 
            this.simpleButton_folder.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton_folder.Image")));
            this.simpleButton_folder.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.simpleButton_folder.Location = new System.Drawing.Point(237, 26);
            this.simpleButton_folder.Name = "simpleButton_folder";
            this.simpleButton_folder.Size = new System.Drawing.Size(35, 23);
            this.simpleButton_folder.TabIndex = 3;
            this.simpleButton_folder.Click += new System.EventHandler(this.simpleButton_folder_Click);
            // 
            // textEdit_path
            // 
            this.textEdit_path.Enabled = false;
            this.textEdit_path.Location = new System.Drawing.Point(6, 27);
            this.textEdit_path.Name = "textEdit_path";
            this.textEdit_path.Size = new System.Drawing.Size(225, 20);
            this.textEdit_path.TabIndex = 2;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkEdit_circuitCheck);
            this.groupBox2.Controls.Add(this.textEdit_uploadConnList);
            this.groupBox2.Controls.Add(this.btnUploadConnList);
            this.groupBox2.Controls.Add(this.checkEdit_designCheck);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(3, 66);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(278, 80);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Design Check";
            // 
            // checkEdit_circuitCheck
            // 
            this.checkEdit_circuitCheck.Location = new System.Drawing.Point(113, 25);
            this.checkEdit_circuitCheck.Name = "checkEdit_circuitCheck";
            this.checkEdit_circuitCheck.Properties.Caption = "Circuit/visual integrations";
            this.checkEdit_circuitCheck.Size = new System.Drawing.Size(165, 19);
            this.checkEdit_circuitCheck.TabIndex = 24;
            // 
            // textEdit_uploadConnList
            // 
            this.textEdit_uploadConnList.EditValue = "ConnectorList Upload File";
            this.textEdit_uploadConnList.Enabled = false;
            this.textEdit_uploadConnList.Location = new System.Drawing.Point(6, 50);
            this.textEdit_uploadConnList.Name = "textEdit_uploadConnList";
            this.textEdit_uploadConnList.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.textEdit_uploadConnList.Properties.Appearance.Options.UseForeColor = true;
            this.textEdit_uploadConnList.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdit_uploadConnList.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textEdit_uploadConnList.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.textEdit_uploadConnList.Size = new System.Drawing.Size(225, 20);
            this.textEdit_uploadConnList.TabIndex = 23;
            // 
            // btnUploadConnList
            // 
            this.btnUploadConnList.Enabled = false;
            this.btnUploadConnList.ForeColor = System.Drawing.Color.Gray;
            this.btnUploadConnList.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnUploadConnList.Location = new System.Drawing.Point(237, 49);
            this.btnUploadConnList.Name = "btnUploadConnList";
            this.btnUploadConnList.Size = new System.Drawing.Size(35, 22);
            this.btnUploadConnList.TabIndex = 22;
            this.btnUploadConnList.Text = ".......";
            this.btnUploadConnList.UseVisualStyleBackColor = true;
            this.btnUploadConnList.Click += new System.EventHandler(this.btnUploadConnList_Click);
            // 
            // checkEdit_designCheck
            // 
            this.checkEdit_designCheck.EditValue = true;
            this.checkEdit_designCheck.Location = new System.Drawing.Point(6, 25);
            this.checkEdit_designCheck.Name = "checkEdit_designCheck";
            this.checkEdit_designCheck.Properties.Caption = "Design";
            this.checkEdit_designCheck.Size = new System.Drawing.Size(75, 19);
            this.checkEdit_designCheck.TabIndex = 21;
            this.checkEdit_designCheck.CheckedChanged += new System.EventHandler(this.checkEdit_designCheck_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkEdit4);
            this.groupBox3.Controls.Add(this.checkEdit3);
            this.groupBox3.Controls.Add(this.checkEdit2);
            this.groupBox3.Controls.Add(this.checkEdit1);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(3, 152);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(278, 67);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Production type";
            // 
            // checkEdit4
            // 
            this.checkEdit4.Location = new System.Drawing.Point(144, 20);
            this.checkEdit4.Name = "checkEdit4";
            this.checkEdit4.Properties.Caption = "Socket";
            this.checkEdit4.Size = new System.Drawing.Size(62, 19);
            this.checkEdit4.TabIndex = 25;
            // 
            // checkEdit3
            // 
            this.checkEdit3.Location = new System.Drawing.Point(79, 20);
            this.checkEdit3.Name = "checkEdit3";
            this.checkEdit3.Properties.Caption = "Box";
            this.checkEdit3.Size = new System.Drawing.Size(42, 19);
            this.checkEdit3.TabIndex = 24;
            // 
            // checkEdit2
            // 
            this.checkEdit2.Location = new System.Drawing.Point(9, 43);
            this.checkEdit2.Name = "checkEdit2";
            this.checkEdit2.Properties.Caption = "Front panel fixed";
            this.checkEdit2.Size = new System.Drawing.Size(121, 19);
            this.checkEdit2.TabIndex = 23;
            // 
            // checkEdit1
            // 
            this.checkEdit1.Location = new System.Drawing.Point(9, 20);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "Slide";
            this.checkEdit1.Size = new System.Drawing.Size(44, 19);
            this.checkEdit1.TabIndex = 22;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.simpleButton_ok);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 289);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(278, 29);
            this.panel1.TabIndex = 3;
            // 
            // simpleButton_ok
            // 
            this.simpleButton_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButton_ok.Location = new System.Drawing.Point(181, 3);
            this.simpleButton_ok.Name = "simpleButton_ok";
            this.simpleButton_ok.Size = new System.Drawing.Size(92, 23);
            this.simpleButton_ok.TabIndex = 0;
            this.simpleButton_ok.Text = "OK";
            this.simpleButton_ok.Click += new System.EventHandler(this.simpleButton_ok_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.simpleButton_connectorListDownload);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(3, 225);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(278, 58);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Uplod File Download";
            // 
            // simpleButton_connectorListDownload
            // 
            this.simpleButton_connectorListDownload.Location = new System.Drawing.Point(6, 29);
            this.simpleButton_connectorListDownload.Name = "simpleButton_connectorListDownload";
            this.simpleButton_connectorListDownload.Size = new System.Drawing.Size(125, 23);
            this.simpleButton_connectorListDownload.TabIndex = 0;
            this.simpleButton_connectorListDownload.Text = "ConnectorList";
            this.simpleButton_connectorListDownload.Click += new System.EventHandler(this.simpleButton_connectorListDownload_Click);
            // 
            // CCJToolingListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 321);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CCJToolingListForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Tooling List Form";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_path.Properties)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_circuitCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_uploadConnList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_designCheck.Properties)).EndInit();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.SimpleButton simpleButton_folder;
        private DevExpress.XtraEditors.TextEdit textEdit_path;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.TextEdit textEdit_uploadConnList;
        private System.Windows.Forms.Button btnUploadConnList;
        private DevExpress.XtraEditors.CheckEdit checkEdit_designCheck;
        private System.Windows.Forms.GroupBox groupBox3;
        private DevExpress.XtraEditors.CheckEdit checkEdit4;
        private DevExpress.XtraEditors.CheckEdit checkEdit3;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton simpleButton_ok;
        private System.Windows.Forms.GroupBox groupBox4;
        private DevExpress.XtraEditors.SimpleButton simpleButton_connectorListDownload;
        private DevExpress.XtraEditors.CheckEdit checkEdit_circuitCheck;
    }
}
