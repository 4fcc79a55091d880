namespace WiringSystem.Presentor.Gui
{
    partial class VirtualPartNumberForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VirtualPartNumberForm));
            this.group_Item = new System.Windows.Forms.GroupBox();
            this.vl_SecItem = new DevExpress.XtraEditors.TextEdit();
            this.vl_Client = new DevExpress.XtraEditors.TextEdit();
            this.Cb_Region = new DevExpress.XtraEditors.ComboBoxEdit();
            this.Cb_Engine = new DevExpress.XtraEditors.ComboBoxEdit();
            this.Tx_SecItem = new DevExpress.XtraEditors.TextEdit();
            this.Tx_CarMaker = new DevExpress.XtraEditors.TextEdit();
            this.label_Region = new System.Windows.Forms.Label();
            this.label_Engine = new System.Windows.Forms.Label();
            this.label_SecItem = new System.Windows.Forms.Label();
            this.label_CarMaker = new System.Windows.Forms.Label();
            this.group_CarDiv = new System.Windows.Forms.GroupBox();
            this.vl_Project = new DevExpress.XtraEditors.TextEdit();
            this.Tx_C01 = new DevExpress.XtraEditors.TextEdit();
            this.Tx_Project = new DevExpress.XtraEditors.TextEdit();
            this.label_Div = new System.Windows.Forms.Label();
            this.label_ProjectCode = new System.Windows.Forms.Label();
            this.group_Revision = new System.Windows.Forms.GroupBox();
            this.vl_Revision = new DevExpress.XtraEditors.TextEdit();
            this.Tx_Revision = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label_RearPno = new System.Windows.Forms.Label();
            this.label_Revision = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label_FrontPno = new System.Windows.Forms.Label();
            this.btn_Ok = new System.Windows.Forms.Button();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.btn_Refresh = new DevExpress.XtraEditors.SimpleButton();
            this.group_Item.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vl_SecItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vl_Client.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cb_Region.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cb_Engine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_SecItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_CarMaker.Properties)).BeginInit();
            this.group_CarDiv.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vl_Project.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_C01.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_Project.Properties)).BeginInit();
            this.group_Revision.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vl_Revision.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_Revision.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // group_Item
            // 
            this.group_Item.Controls.Add(this.vl_SecItem);
            this.group_Item.Controls.Add(this.vl_Client);
            this.group_Item.Controls.Add(this.Cb_Region);
            this.group_Item.Controls.Add(this.Cb_Engine);
            this.group_Item.Controls.Add(this.Tx_SecItem);
            this.group_Item.Controls.Add(this.Tx_CarMaker);
            this.group_Item.Controls.Add(this.label_Region);
            this.group_Item.Controls.Add(this.label_Engine);
            this.group_Item.Controls.Add(this.label_SecItem);
            this.group_Item.Controls.Add(this.label_CarMaker);
            this.group_Item.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.group_Item.Location = new System.Drawing.Point(12, 76);
            this.group_Item.Name = "group_Item";
            this.group_Item.Size = new System.Drawing.Size(170, 170);
            this.group_Item.TabIndex = 0;
            this.group_Item.TabStop = false;
            this.group_Item.Text = "Item부";
            // 
            // vl_SecItem
            // 
            this.vl_SecItem.EditValue = "";
            this.vl_SecItem.Location = new System.Drawing.Point(135, 82);
            this.vl_SecItem.Name = "vl_SecItem";
            this.vl_SecItem.Size = new System.Drawing.Size(29, 20);
            this.vl_SecItem.TabIndex = 9;
            this.vl_SecItem.EditValueChanged += new System.EventHandler(this.vl_SecItem_EditValueChanged);
            this.vl_SecItem.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.vl_Text_KeyPress);
            // 
            // vl_Client
            // 
            this.vl_Client.EditValue = "";
            this.vl_Client.Location = new System.Drawing.Point(135, 36);
            this.vl_Client.Name = "vl_Client";
            this.vl_Client.Size = new System.Drawing.Size(29, 20);
            this.vl_Client.TabIndex = 8;
            this.vl_Client.EditValueChanged += new System.EventHandler(this.vl_Client_EditValueChanged);
            this.vl_Client.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.vl_Text_KeyPress);
            // 
            // Cb_Region
            // 
            this.Cb_Region.Location = new System.Drawing.Point(85, 128);
            this.Cb_Region.Name = "Cb_Region";
            this.Cb_Region.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Cb_Region.Size = new System.Drawing.Size(75, 20);
            this.Cb_Region.TabIndex = 7;
            this.Cb_Region.SelectedIndexChanged += new System.EventHandler(this.Cb_Region_SelectedIndexChanged);
            // 
            // Cb_Engine
            // 
            this.Cb_Engine.Location = new System.Drawing.Point(14, 128);
            this.Cb_Engine.Name = "Cb_Engine";
            this.Cb_Engine.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Cb_Engine.Size = new System.Drawing.Size(65, 20);
            this.Cb_Engine.TabIndex = 6;
            this.Cb_Engine.SelectedIndexChanged += new System.EventHandler(this.Cb_Engine_SelectedIndexChanged);
            // 
            // Tx_SecItem
            // 
            this.Tx_SecItem.Enabled = false;
            this.Tx_SecItem.Location = new System.Drawing.Point(14, 82);
            this.Tx_SecItem.Name = "Tx_SecItem";
            this.Tx_SecItem.Size = new System.Drawing.Size(115, 20);
            this.Tx_SecItem.TabIndex = 5;
            // 
            // Tx_CarMaker
            // 
            this.Tx_CarMaker.EditValue = "";
            this.Tx_CarMaker.Enabled = false;
            this.Tx_CarMaker.Location = new System.Drawing.Point(14, 36);
            this.Tx_CarMaker.Name = "Tx_CarMaker";
            this.Tx_CarMaker.Size = new System.Drawing.Size(115, 20);
            this.Tx_CarMaker.TabIndex = 4;
            // 
            // label_Region
            // 
            this.label_Region.AutoSize = true;
            this.label_Region.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Region.Location = new System.Drawing.Point(77, 110);
            this.label_Region.Name = "label_Region";
            this.label_Region.Size = new System.Drawing.Size(31, 15);
            this.label_Region.TabIndex = 3;
            this.label_Region.Text = "Area";
            // 
            // label_Engine
            // 
            this.label_Engine.AutoSize = true;
            this.label_Engine.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Engine.Location = new System.Drawing.Point(6, 110);
            this.label_Engine.Name = "label_Engine";
            this.label_Engine.Size = new System.Drawing.Size(43, 15);
            this.label_Engine.TabIndex = 2;
            this.label_Engine.Text = "Engine";
            // 
            // label_SecItem
            // 
            this.label_SecItem.AutoSize = true;
            this.label_SecItem.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_SecItem.Location = new System.Drawing.Point(6, 64);
            this.label_SecItem.Name = "label_SecItem";
            this.label_SecItem.Size = new System.Drawing.Size(73, 15);
            this.label_SecItem.TabIndex = 1;
            this.label_SecItem.Text = "Section Item";
            // 
            // label_CarMaker
            // 
            this.label_CarMaker.AutoSize = true;
            this.label_CarMaker.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_CarMaker.Location = new System.Drawing.Point(6, 18);
            this.label_CarMaker.Name = "label_CarMaker";
            this.label_CarMaker.Size = new System.Drawing.Size(61, 15);
            this.label_CarMaker.TabIndex = 0;
            this.label_CarMaker.Text = "Car Maker";
            // 
            // group_CarDiv
            // 
            this.group_CarDiv.Controls.Add(this.vl_Project);
            this.group_CarDiv.Controls.Add(this.Tx_C01);
            this.group_CarDiv.Controls.Add(this.Tx_Project);
            this.group_CarDiv.Controls.Add(this.label_Div);
            this.group_CarDiv.Controls.Add(this.label_ProjectCode);
            this.group_CarDiv.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.group_CarDiv.Location = new System.Drawing.Point(188, 76);
            this.group_CarDiv.Name = "group_CarDiv";
            this.group_CarDiv.Size = new System.Drawing.Size(165, 112);
            this.group_CarDiv.TabIndex = 1;
            this.group_CarDiv.TabStop = false;
            this.group_CarDiv.Text = "Car type / Category";
            // 
            // vl_Project
            // 
            this.vl_Project.EditValue = "";
            this.vl_Project.Location = new System.Drawing.Point(130, 36);
            this.vl_Project.Name = "vl_Project";
            this.vl_Project.Size = new System.Drawing.Size(29, 20);
            this.vl_Project.TabIndex = 10;
            this.vl_Project.EditValueChanged += new System.EventHandler(this.vl_Project_EditValueChanged);
            this.vl_Project.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.vl_Text_KeyPress);
            // 
            // Tx_C01
            // 
            this.Tx_C01.EditValue = "C01";
            this.Tx_C01.Enabled = false;
            this.Tx_C01.Location = new System.Drawing.Point(14, 82);
            this.Tx_C01.Name = "Tx_C01";
            this.Tx_C01.Size = new System.Drawing.Size(145, 20);
            this.Tx_C01.TabIndex = 6;
            // 
            // Tx_Project
            // 
            this.Tx_Project.Enabled = false;
            this.Tx_Project.Location = new System.Drawing.Point(14, 36);
            this.Tx_Project.Name = "Tx_Project";
            this.Tx_Project.Size = new System.Drawing.Size(110, 20);
            this.Tx_Project.TabIndex = 5;
            // 
            // label_Div
            // 
            this.label_Div.AutoSize = true;
            this.label_Div.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Div.Location = new System.Drawing.Point(6, 64);
            this.label_Div.Name = "label_Div";
            this.label_Div.Size = new System.Drawing.Size(146, 15);
            this.label_Div.TabIndex = 2;
            this.label_Div.Text = "Public / Private distinction";
            // 
            // label_ProjectCode
            // 
            this.label_ProjectCode.AutoSize = true;
            this.label_ProjectCode.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ProjectCode.Location = new System.Drawing.Point(6, 18);
            this.label_ProjectCode.Name = "label_ProjectCode";
            this.label_ProjectCode.Size = new System.Drawing.Size(75, 15);
            this.label_ProjectCode.TabIndex = 1;
            this.label_ProjectCode.Text = "Project Code";
            // 
            // group_Revision
            // 
            this.group_Revision.Controls.Add(this.vl_Revision);
            this.group_Revision.Controls.Add(this.Tx_Revision);
            this.group_Revision.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.group_Revision.Location = new System.Drawing.Point(188, 194);
            this.group_Revision.Name = "group_Revision";
            this.group_Revision.Size = new System.Drawing.Size(165, 52);
            this.group_Revision.TabIndex = 2;
            this.group_Revision.TabStop = false;
            this.group_Revision.Text = "Revision";
            // 
            // vl_Revision
            // 
            this.vl_Revision.EditValue = "";
            this.vl_Revision.Location = new System.Drawing.Point(130, 21);
            this.vl_Revision.Name = "vl_Revision";
            this.vl_Revision.Size = new System.Drawing.Size(29, 20);
            this.vl_Revision.TabIndex = 10;
            this.vl_Revision.EditValueChanged += new System.EventHandler(this.vl_Revision_EditValueChanged);
            this.vl_Revision.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.vl_Text_KeyPress);
            // 
            // Tx_Revision
            // 
            this.Tx_Revision.Enabled = false;
            this.Tx_Revision.Location = new System.Drawing.Point(14, 21);
            this.Tx_Revision.Name = "Tx_Revision";
            this.Tx_Revision.Size = new System.Drawing.Size(110, 20);
            this.Tx_Revision.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("굴림체", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label2.Location = new System.Drawing.Point(99, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 32);
            this.label2.TabIndex = 4;
            this.label2.Text = "-";
            // 
            // label_RearPno
            // 
            this.label_RearPno.AutoSize = true;
            this.label_RearPno.Font = new System.Drawing.Font("굴림체", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label_RearPno.Location = new System.Drawing.Point(128, 30);
            this.label_RearPno.Name = "label_RearPno";
            this.label_RearPno.Size = new System.Drawing.Size(95, 32);
            this.label_RearPno.TabIndex = 5;
            this.label_RearPno.Text = "**C01";
            // 
            // label_Revision
            // 
            this.label_Revision.AutoSize = true;
            this.label_Revision.Font = new System.Drawing.Font("굴림체", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label_Revision.Location = new System.Drawing.Point(249, 30);
            this.label_Revision.Name = "label_Revision";
            this.label_Revision.Size = new System.Drawing.Size(47, 32);
            this.label_Revision.TabIndex = 7;
            this.label_Revision.Text = "**";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("굴림체", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label1.Location = new System.Drawing.Point(220, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 32);
            this.label1.TabIndex = 8;
            this.label1.Text = "-";
            // 
            // label_FrontPno
            // 
            this.label_FrontPno.AutoSize = true;
            this.label_FrontPno.Font = new System.Drawing.Font("굴림체", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label_FrontPno.Location = new System.Drawing.Point(6, 30);
            this.label_FrontPno.Name = "label_FrontPno";
            this.label_FrontPno.Size = new System.Drawing.Size(95, 32);
            this.label_FrontPno.TabIndex = 9;
            this.label_FrontPno.Text = "*****";
            // 
            // btn_Ok
            // 
            this.btn_Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_Ok.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Ok.ForeColor = System.Drawing.Color.Black;
            this.btn_Ok.Location = new System.Drawing.Point(279, 252);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(75, 23);
            this.btn_Ok.TabIndex = 10;
            this.btn_Ok.Text = "OK";
            this.btn_Ok.UseVisualStyleBackColor = true;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(79, 15);
            this.labelControl1.TabIndex = 11;
            this.labelControl1.Text = "The generated ";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.labelControl2.Location = new System.Drawing.Point(97, 12);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(99, 15);
            this.labelControl2.TabIndex = 12;
            this.labelControl2.Text = "virtual partnumber";
            // 
            // btn_Refresh
            // 
            this.btn_Refresh.Enabled = false;
            this.btn_Refresh.Image = ((System.Drawing.Image)(resources.GetObject("btn_Refresh.Image")));
            this.btn_Refresh.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btn_Refresh.Location = new System.Drawing.Point(318, 27);
            this.btn_Refresh.Name = "btn_Refresh";
            this.btn_Refresh.Size = new System.Drawing.Size(36, 34);
            this.btn_Refresh.TabIndex = 13;
            this.btn_Refresh.Click += new System.EventHandler(this.btn_Refresh_Click);
            // 
            // VirtualPartNumberForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(366, 283);
            this.Controls.Add(this.btn_Refresh);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.btn_Ok);
            this.Controls.Add(this.label_FrontPno);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label_Revision);
            this.Controls.Add(this.label_RearPno);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.group_Revision);
            this.Controls.Add(this.group_CarDiv);
            this.Controls.Add(this.group_Item);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "VirtualPartNumberForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " Create virtual No.";
            this.group_Item.ResumeLayout(false);
            this.group_Item.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vl_SecItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vl_Client.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cb_Region.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cb_Engine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_SecItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_CarMaker.Properties)).EndInit();
            this.group_CarDiv.ResumeLayout(false);
            this.group_CarDiv.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vl_Project.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_C01.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_Project.Properties)).EndInit();
            this.group_Revision.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.vl_Revision.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_Revision.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox group_Item;
        private System.Windows.Forms.Label label_Region;
        private System.Windows.Forms.Label label_Engine;
        private System.Windows.Forms.Label label_SecItem;
        private System.Windows.Forms.Label label_CarMaker;
        private System.Windows.Forms.GroupBox group_CarDiv;
        private System.Windows.Forms.GroupBox group_Revision;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label_RearPno;
        private System.Windows.Forms.Label label_Revision;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.TextEdit Tx_CarMaker;
        private System.Windows.Forms.Label label_Div;
        private System.Windows.Forms.Label label_ProjectCode;
        private DevExpress.XtraEditors.ComboBoxEdit Cb_Region;
        private DevExpress.XtraEditors.ComboBoxEdit Cb_Engine;
        private DevExpress.XtraEditors.TextEdit Tx_SecItem;
        private DevExpress.XtraEditors.TextEdit Tx_C01;
        private DevExpress.XtraEditors.TextEdit Tx_Project;
        private DevExpress.XtraEditors.TextEdit Tx_Revision;
        private System.Windows.Forms.Label label_FrontPno;
        private System.Windows.Forms.Button btn_Ok;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit vl_SecItem;
        private DevExpress.XtraEditors.TextEdit vl_Client;
        private DevExpress.XtraEditors.TextEdit vl_Project;
        private DevExpress.XtraEditors.TextEdit vl_Revision;
        private DevExpress.XtraEditors.SimpleButton btn_Refresh;
    }
}
