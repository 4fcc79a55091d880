namespace WiringSystem.Presentor.Gui
{
    partial class SelectPartNumberForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectPartNumberForm));
            this.PN_CheckListBox = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.Btn_Ok = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.button_reload = new DevExpress.XtraEditors.SimpleButton();
            this.button_invert = new DevExpress.XtraEditors.SimpleButton();
            this.button_selectAll = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.PN_CheckListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // PN_CheckListBox
            // 
            this.PN_CheckListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PN_CheckListBox.Location = new System.Drawing.Point(0, 49);
            this.PN_CheckListBox.MultiColumn = true;
            this.PN_CheckListBox.Name = "PN_CheckListBox";
            this.PN_CheckListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.PN_CheckListBox.Size = new System.Drawing.Size(794, 478);
            this.PN_CheckListBox.TabIndex = 3;
            this.PN_CheckListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown_Event);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.Btn_Ok);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 527);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(794, 44);
            this.panelControl1.TabIndex = 4;
            // 
            // Btn_Ok
            // 
            this.Btn_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Btn_Ok.Location = new System.Drawing.Point(682, 6);
            this.Btn_Ok.Name = "Btn_Ok";
            this.Btn_Ok.Size = new System.Drawing.Size(107, 33);
            this.Btn_Ok.TabIndex = 1;
            this.Btn_Ok.Text = "OK";
            this.Btn_Ok.Click += new System.EventHandler(this.Btn_Ok_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.button_reload);
            this.panelControl2.Controls.Add(this.button_invert);
            this.panelControl2.Controls.Add(this.button_selectAll);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(794, 49);
            this.panelControl2.TabIndex = 5;
            // 
            // button_reload
            // 
            this.button_reload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_reload.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.button_reload.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.button_reload.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.button_reload.Appearance.Options.UseBackColor = true;
            this.button_reload.Appearance.Options.UseBorderColor = true;
            this.button_reload.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.button_reload.Image = ((System.Drawing.Image)(resources.GetObject("button_reload.Image")));
            this.button_reload.ImageIndex = 1;
            this.button_reload.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.button_reload.Location = new System.Drawing.Point(753, 9);
            this.button_reload.Margin = new System.Windows.Forms.Padding(0);
            this.button_reload.Name = "button_reload";
            this.button_reload.Size = new System.Drawing.Size(32, 32);
            this.button_reload.TabIndex = 8;
            this.button_reload.ToolTip = "품번 전체 선택";
            this.button_reload.Click += new System.EventHandler(this.button_reload_Click);
            // 
            // button_invert
            // 
            this.button_invert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_invert.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.button_invert.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.button_invert.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.button_invert.Appearance.Options.UseBackColor = true;
            this.button_invert.Appearance.Options.UseBorderColor = true;
            this.button_invert.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.button_invert.Image = ((System.Drawing.Image)(resources.GetObject("button_invert.Image")));
            this.button_invert.ImageIndex = 0;
            this.button_invert.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.button_invert.Location = new System.Drawing.Point(689, 9);
            this.button_invert.Margin = new System.Windows.Forms.Padding(0);
            this.button_invert.Name = "button_invert";
            this.button_invert.Size = new System.Drawing.Size(32, 32);
            this.button_invert.TabIndex = 7;
            this.button_invert.ToolTip = "품번 선택\r\n  1) 선택되어있는 품번일 경우 선택 해제\r\n  2) 선택되어있지 않은 품번일 경우 선택\r\n  3) 최대 2000개까지 선택\r\n※ 해당 폼을 열었을때 이미 선택되어 있는 품번인 경우는 BOM생성을 \r\n   한번이상 진행한 품번입니다.";
            this.button_invert.Click += new System.EventHandler(this.button_invert_Click);
            // 
            // button_selectAll
            // 
            this.button_selectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_selectAll.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.button_selectAll.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.button_selectAll.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.button_selectAll.Appearance.Options.UseBackColor = true;
            this.button_selectAll.Appearance.Options.UseBorderColor = true;
            this.button_selectAll.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.button_selectAll.Image = ((System.Drawing.Image)(resources.GetObject("button_selectAll.Image")));
            this.button_selectAll.ImageIndex = 1;
            this.button_selectAll.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.button_selectAll.Location = new System.Drawing.Point(721, 9);
            this.button_selectAll.Margin = new System.Windows.Forms.Padding(0);
            this.button_selectAll.Name = "button_selectAll";
            this.button_selectAll.Size = new System.Drawing.Size(32, 32);
            this.button_selectAll.TabIndex = 6;
            this.button_selectAll.ToolTip = "품번 전체 선택";
            this.button_selectAll.Click += new System.EventHandler(this.button_selectAll_Click);
            // 
            // SelectPartNumberForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(794, 571);
            this.Controls.Add(this.PN_CheckListBox);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SelectPartNumberForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " Select PartNumber";
            ((System.ComponentModel.ISupportInitialize)(this.PN_CheckListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        public DevExpress.XtraEditors.CheckedListBoxControl PN_CheckListBox;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        public DevExpress.XtraEditors.SimpleButton Btn_Ok;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton button_invert;
        private DevExpress.XtraEditors.SimpleButton button_selectAll;
        private DevExpress.XtraEditors.SimpleButton button_reload;
    }
}
