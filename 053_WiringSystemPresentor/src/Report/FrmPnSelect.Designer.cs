namespace WiringSystem.Presentor.Report
{
    partial class FrmPnSelect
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPnSelect));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.chk_Push = new DevExpress.XtraEditors.CheckEdit();
            this.Btn_V_Drawings = new DevExpress.XtraEditors.SimpleButton();
            this.Btn_cdiagram = new DevExpress.XtraEditors.SimpleButton();
            this.Btn_ExtractBom = new DevExpress.XtraEditors.SimpleButton();
            this.button_reload = new DevExpress.XtraEditors.SimpleButton();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.button_invert = new DevExpress.XtraEditors.SimpleButton();
            this.label_SelCnt = new DevExpress.XtraEditors.LabelControl();
            this.label_Parts = new DevExpress.XtraEditors.LabelControl();
            this.button_selectAll = new DevExpress.XtraEditors.SimpleButton();
            this.button_save = new DevExpress.XtraEditors.SimpleButton();
            this.label_selected = new DevExpress.XtraEditors.LabelControl();
            this.PN_CheckListBox = new DevExpress.XtraEditors.CheckedListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chk_Push.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PN_CheckListBox)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.chk_Push);
            this.panelControl1.Controls.Add(this.Btn_V_Drawings);
            this.panelControl1.Controls.Add(this.Btn_cdiagram);
            this.panelControl1.Controls.Add(this.Btn_ExtractBom);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 511);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(784, 50);
            this.panelControl1.TabIndex = 0;
            // 
            // chk_Push
            // 
            this.chk_Push.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chk_Push.Location = new System.Drawing.Point(504, 14);
            this.chk_Push.Name = "chk_Push";
            this.chk_Push.Properties.Caption = "PUSH";
            this.chk_Push.Size = new System.Drawing.Size(56, 19);
            this.chk_Push.TabIndex = 6;
            this.chk_Push.ToolTip = "Job end Push Notifycation Service";
            this.chk_Push.Visible = false;
            this.chk_Push.CheckedChanged += new System.EventHandler(this.WorkEndPush_CheckedChanged);
            // 
            // Btn_V_Drawings
            // 
            this.Btn_V_Drawings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Btn_V_Drawings.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.Btn_V_Drawings.Location = new System.Drawing.Point(12, 4);
            this.Btn_V_Drawings.Name = "Btn_V_Drawings";
            this.Btn_V_Drawings.Size = new System.Drawing.Size(100, 41);
            this.Btn_V_Drawings.TabIndex = 2;
            this.Btn_V_Drawings.Text = "View Drawings";
            this.Btn_V_Drawings.Click += new System.EventHandler(this.V_Drawings_Click);
            // 
            // Btn_cdiagram
            // 
            this.Btn_cdiagram.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_cdiagram.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.Btn_cdiagram.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Btn_cdiagram.Location = new System.Drawing.Point(679, 4);
            this.Btn_cdiagram.Name = "Btn_cdiagram";
            this.Btn_cdiagram.Size = new System.Drawing.Size(100, 41);
            this.Btn_cdiagram.TabIndex = 1;
            this.Btn_cdiagram.Text = "조인트 결속도";
            this.Btn_cdiagram.Click += new System.EventHandler(this.JointdwgClick);
            // 
            // Btn_ExtractBom
            // 
            this.Btn_ExtractBom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_ExtractBom.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.Btn_ExtractBom.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Btn_ExtractBom.Location = new System.Drawing.Point(566, 4);
            this.Btn_ExtractBom.Name = "Btn_ExtractBom";
            this.Btn_ExtractBom.Size = new System.Drawing.Size(100, 41);
            this.Btn_ExtractBom.TabIndex = 0;
            this.Btn_ExtractBom.Text = "Bom";
            this.Btn_ExtractBom.Click += new System.EventHandler(this.BtnExtractBomClick);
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
            this.button_reload.ImageIndex = 3;
            this.button_reload.ImageList = this.imageCollection1;
            this.button_reload.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.button_reload.Location = new System.Drawing.Point(743, 9);
            this.button_reload.Margin = new System.Windows.Forms.Padding(0);
            this.button_reload.Name = "button_reload";
            this.button_reload.Size = new System.Drawing.Size(32, 32);
            this.button_reload.TabIndex = 0;
            this.button_reload.Click += new System.EventHandler(this.button_reload_Click);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageSize = new System.Drawing.Size(32, 32);
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.InsertGalleryImage("reverssort_32x32.png", "devav/actions/reverssort_32x32.png", DevExpress.Images.ImageResourceCache.Default.GetImage("devav/actions/reverssort_32x32.png"), 0);
            this.imageCollection1.Images.SetKeyName(0, "reverssort_32x32.png");
            this.imageCollection1.InsertGalleryImage("showproduct_32x32.png", "devav/actions/showproduct_32x32.png", DevExpress.Images.ImageResourceCache.Default.GetImage("devav/actions/showproduct_32x32.png"), 1);
            this.imageCollection1.Images.SetKeyName(1, "showproduct_32x32.png");
            this.imageCollection1.InsertGalleryImage("save_32x32.png", "devav/actions/save_32x32.png", DevExpress.Images.ImageResourceCache.Default.GetImage("devav/actions/save_32x32.png"), 2);
            this.imageCollection1.Images.SetKeyName(2, "save_32x32.png");
            this.imageCollection1.InsertGalleryImage("opendoc_32x32.png", "devav/actions/opendoc_32x32.png", DevExpress.Images.ImageResourceCache.Default.GetImage("devav/actions/opendoc_32x32.png"), 3);
            this.imageCollection1.Images.SetKeyName(3, "opendoc_32x32.png");
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.button_invert);
            this.panelControl2.Controls.Add(this.label_SelCnt);
            this.panelControl2.Controls.Add(this.label_Parts);
            this.panelControl2.Controls.Add(this.button_selectAll);
            this.panelControl2.Controls.Add(this.button_save);
            this.panelControl2.Controls.Add(this.button_reload);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(784, 50);
            this.panelControl2.TabIndex = 1;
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
            this.button_invert.ImageIndex = 0;
            this.button_invert.ImageList = this.imageCollection1;
            this.button_invert.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.button_invert.Location = new System.Drawing.Point(647, 9);
            this.button_invert.Margin = new System.Windows.Forms.Padding(0);
            this.button_invert.Name = "button_invert";
            this.button_invert.Size = new System.Drawing.Size(32, 32);
            this.button_invert.TabIndex = 5;
            this.button_invert.ToolTip = "품번 선택\r\n  1) 선택되어있는 품번일 경우 선택 해제\r\n  2) 선택되어있지 않은 품번일 경우 선택\r\n  3) 최대 2000개까지 선택\r\n※ 해당 폼을 열었을때 이미 선택되어 있는 품번인 경우는 BOM생성을 \r\n   한번이상 진행한 품번입니다.";
            this.button_invert.Click += new System.EventHandler(this.button_InvertSelect_Click);
            // 
            // label_SelCnt
            // 
            this.label_SelCnt.Location = new System.Drawing.Point(11, 35);
            this.label_SelCnt.Name = "label_SelCnt";
            this.label_SelCnt.Size = new System.Drawing.Size(12, 14);
            this.label_SelCnt.TabIndex = 4;
            this.label_SelCnt.Text = "   ";
            // 
            // label_Parts
            // 
            this.label_Parts.Location = new System.Drawing.Point(12, 12);
            this.label_Parts.Name = "label_Parts";
            this.label_Parts.Size = new System.Drawing.Size(20, 14);
            this.label_Parts.TabIndex = 3;
            this.label_Parts.Text = "     ";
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
            this.button_selectAll.ImageIndex = 1;
            this.button_selectAll.ImageList = this.imageCollection1;
            this.button_selectAll.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.button_selectAll.Location = new System.Drawing.Point(679, 9);
            this.button_selectAll.Margin = new System.Windows.Forms.Padding(0);
            this.button_selectAll.Name = "button_selectAll";
            this.button_selectAll.Size = new System.Drawing.Size(32, 32);
            this.button_selectAll.TabIndex = 0;
            this.button_selectAll.ToolTip = "품번 전체 선택";
            this.button_selectAll.Click += new System.EventHandler(this.button_SelectAll_Click);
            // 
            // button_save
            // 
            this.button_save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_save.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.button_save.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.button_save.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.button_save.Appearance.Options.UseBackColor = true;
            this.button_save.Appearance.Options.UseBorderColor = true;
            this.button_save.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.button_save.ImageIndex = 2;
            this.button_save.ImageList = this.imageCollection1;
            this.button_save.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.button_save.Location = new System.Drawing.Point(711, 9);
            this.button_save.Margin = new System.Windows.Forms.Padding(0);
            this.button_save.Name = "button_save";
            this.button_save.Size = new System.Drawing.Size(32, 32);
            this.button_save.TabIndex = 0;
            this.button_save.Click += new System.EventHandler(this.button_selPtnListSave_Click);
            // 
            // label_selected
            // 
            this.label_selected.Location = new System.Drawing.Point(0, 0);
            this.label_selected.Name = "label_selected";
            this.label_selected.Size = new System.Drawing.Size(0, 14);
            this.label_selected.TabIndex = 0;
            // 
            // PN_CheckListBox
            // 
            this.PN_CheckListBox.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.PN_CheckListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PN_CheckListBox.Location = new System.Drawing.Point(0, 50);
            this.PN_CheckListBox.MultiColumn = true;
            this.PN_CheckListBox.Name = "PN_CheckListBox";
            this.PN_CheckListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.PN_CheckListBox.Size = new System.Drawing.Size(784, 461);
            this.PN_CheckListBox.TabIndex = 2;
            this.PN_CheckListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown_Event);
            this.PN_CheckListBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PN_CheckListBox_KeyPress);
            this.PN_CheckListBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PN_CheckListBox_MouseClick);
            // 
            // FrmPnSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.PN_CheckListBox);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MinimumSize = new System.Drawing.Size(380, 300);
            this.Name = "FrmPnSelect";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " Select PartNumber";
            this.Load += new System.EventHandler(this.PartNumberSelectFormLoad);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown_Event);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chk_Push.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PN_CheckListBox)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        public DevExpress.XtraEditors.CheckedListBoxControl PN_CheckListBox;
        private DevExpress.XtraEditors.LabelControl label_selected;
        private DevExpress.XtraEditors.LabelControl label_SelCnt;
        private DevExpress.XtraEditors.LabelControl label_Parts;
        private DevExpress.XtraEditors.CheckEdit chk_Push;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraEditors.SimpleButton button_reload;
        private DevExpress.XtraEditors.SimpleButton button_selectAll;
        private DevExpress.XtraEditors.SimpleButton button_save;
        private DevExpress.XtraEditors.SimpleButton button_invert;
        public DevExpress.XtraEditors.SimpleButton Btn_ExtractBom;
        public DevExpress.XtraEditors.SimpleButton Btn_cdiagram;
        public DevExpress.XtraEditors.SimpleButton Btn_V_Drawings;
    }
}
