namespace DialogUI
{
    partial class DlgSinglelineText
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgSinglelineText));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl_tag = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEdit_tag = new DevExpress.XtraEditors.ComboBoxEdit();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.chb_bold = new DevExpress.XtraEditors.CheckButton();
            this.chb_italic = new DevExpress.XtraEditors.CheckButton();
            this.chb_underline = new DevExpress.XtraEditors.CheckButton();
            this.te_height = new DevExpress.XtraEditors.TextEdit();
            this.chb_strikeout = new DevExpress.XtraEditors.CheckButton();
            this.edit_font = new DevExpress.XtraEditors.FontEdit();
            this.edit_color = new DevExpress.XtraEditors.ColorEdit();
            this.me_content = new DevExpress.XtraEditors.MemoEdit();
            this.btn_ok = new DevExpress.XtraEditors.SimpleButton();
            this.btn_cancel = new DevExpress.XtraEditors.SimpleButton();
            this.rgAlign = new DevExpress.XtraEditors.RadioGroup();
            this.ceUseAlignBox = new DevExpress.XtraEditors.CheckEdit();
            this.xtc = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_tag.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.te_height.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edit_font.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edit_color.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.me_content.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgAlign.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceUseAlignBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtc)).BeginInit();
            this.xtc.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panelControl3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panelControl2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.me_content, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.labelControl_tag, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.comboBoxEdit_tag, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // labelControl_tag
            // 
            resources.ApplyResources(this.labelControl_tag, "labelControl_tag");
            this.labelControl_tag.Name = "labelControl_tag";
            // 
            // comboBoxEdit_tag
            // 
            resources.ApplyResources(this.comboBoxEdit_tag, "comboBoxEdit_tag");
            this.comboBoxEdit_tag.Name = "comboBoxEdit_tag";
            this.comboBoxEdit_tag.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit_tag.Properties.Buttons"))))});
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.chb_bold);
            this.panelControl2.Controls.Add(this.chb_italic);
            this.panelControl2.Controls.Add(this.chb_underline);
            this.panelControl2.Controls.Add(this.te_height);
            this.panelControl2.Controls.Add(this.chb_strikeout);
            this.panelControl2.Controls.Add(this.edit_font);
            this.panelControl2.Controls.Add(this.edit_color);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // chb_bold
            // 
            this.chb_bold.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.chb_bold.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chb_bold.Image = ((System.Drawing.Image)(resources.GetObject("chb_bold.Image")));
            resources.ApplyResources(this.chb_bold, "chb_bold");
            this.chb_bold.Name = "chb_bold";
            this.chb_bold.CheckedChanged += new System.EventHandler(this.chb_bold_CheckedChanged);
            // 
            // chb_italic
            // 
            this.chb_italic.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.chb_italic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chb_italic.Image = ((System.Drawing.Image)(resources.GetObject("chb_italic.Image")));
            resources.ApplyResources(this.chb_italic, "chb_italic");
            this.chb_italic.Name = "chb_italic";
            this.chb_italic.CheckedChanged += new System.EventHandler(this.chb_italic_CheckedChanged);
            // 
            // chb_underline
            // 
            this.chb_underline.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.chb_underline.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chb_underline.Image = ((System.Drawing.Image)(resources.GetObject("chb_underline.Image")));
            resources.ApplyResources(this.chb_underline, "chb_underline");
            this.chb_underline.Name = "chb_underline";
            this.chb_underline.CheckedChanged += new System.EventHandler(this.chb_underline_CheckedChanged);
            this.chb_underline.ChangeUICues += new System.Windows.Forms.UICuesEventHandler(this.chb_underline_ChangeUICues);
            // 
            // te_height
            // 
            resources.ApplyResources(this.te_height, "te_height");
            this.te_height.Name = "te_height";
            this.te_height.Properties.Mask.EditMask = resources.GetString("te_height.Properties.Mask.EditMask");
            this.te_height.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_height.Properties.Mask.MaskType")));
            this.te_height.ShowToolTips = false;
            // 
            // chb_strikeout
            // 
            this.chb_strikeout.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.chb_strikeout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chb_strikeout.Image = ((System.Drawing.Image)(resources.GetObject("chb_strikeout.Image")));
            resources.ApplyResources(this.chb_strikeout, "chb_strikeout");
            this.chb_strikeout.Name = "chb_strikeout";
            this.chb_strikeout.CheckedChanged += new System.EventHandler(this.chb_strikeout_CheckedChanged);
            // 
            // edit_font
            // 
            resources.ApplyResources(this.edit_font, "edit_font");
            this.edit_font.Name = "edit_font";
            this.edit_font.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("edit_font.Properties.Buttons"))))});
            this.edit_font.EditValueChanged += new System.EventHandler(this.edit_font_EditValueChanged);
            // 
            // edit_color
            // 
            resources.ApplyResources(this.edit_color, "edit_color");
            this.edit_color.Name = "edit_color";
            this.edit_color.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("edit_color.Properties.Buttons"))))});
            this.edit_color.EditValueChanged += new System.EventHandler(this.edit_color_EditValueChanged);
            // 
            // me_content
            // 
            resources.ApplyResources(this.me_content, "me_content");
            this.me_content.Name = "me_content";
            this.me_content.Properties.AcceptsReturn = false;
            this.me_content.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("me_content.Properties.Appearance.BackColor")));
            this.me_content.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("me_content.Properties.Appearance.Font")));
            this.me_content.Properties.Appearance.Options.UseBackColor = true;
            this.me_content.Properties.Appearance.Options.UseFont = true;
            this.me_content.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            // 
            // btn_ok
            // 
            resources.ApplyResources(this.btn_ok, "btn_ok");
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // btn_cancel
            // 
            resources.ApplyResources(this.btn_cancel, "btn_cancel");
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.Name = "btn_cancel";
            // 
            // rgAlign
            // 
            resources.ApplyResources(this.rgAlign, "rgAlign");
            this.rgAlign.Name = "rgAlign";
            this.rgAlign.Properties.Columns = 3;
            this.rgAlign.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("rgAlign.Properties.Items"), resources.GetString("rgAlign.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("rgAlign.Properties.Items2"), resources.GetString("rgAlign.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("rgAlign.Properties.Items4"), resources.GetString("rgAlign.Properties.Items5")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("rgAlign.Properties.Items6"), resources.GetString("rgAlign.Properties.Items7")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("rgAlign.Properties.Items8"), resources.GetString("rgAlign.Properties.Items9")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("rgAlign.Properties.Items10"), resources.GetString("rgAlign.Properties.Items11")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("rgAlign.Properties.Items12"), resources.GetString("rgAlign.Properties.Items13")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("rgAlign.Properties.Items14"), resources.GetString("rgAlign.Properties.Items15")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("rgAlign.Properties.Items16"), resources.GetString("rgAlign.Properties.Items17"))});
            // 
            // ceUseAlignBox
            // 
            resources.ApplyResources(this.ceUseAlignBox, "ceUseAlignBox");
            this.ceUseAlignBox.Name = "ceUseAlignBox";
            this.ceUseAlignBox.Properties.Caption = resources.GetString("ceUseAlignBox.Properties.Caption");
            // 
            // xtc
            // 
            resources.ApplyResources(this.xtc, "xtc");
            this.xtc.Name = "xtc";
            this.xtc.SelectedTabPage = this.xtraTabPage1;
            this.xtc.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Appearance.PageClient.BackColor = ((System.Drawing.Color)(resources.GetObject("xtraTabPage1.Appearance.PageClient.BackColor")));
            this.xtraTabPage1.Appearance.PageClient.Options.UseBackColor = true;
            this.xtraTabPage1.Controls.Add(this.panelControl1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.ceUseAlignBox);
            this.xtraTabPage2.Controls.Add(this.rgAlign);
            this.xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.panelControl4, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.xtc, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.btn_cancel);
            this.panelControl4.Controls.Add(this.btn_ok);
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Paint += new System.Windows.Forms.PaintEventHandler(this.panelControl4_Paint);
            // 
            // DlgSinglelineText
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.KeyPreview = true;
            this.Name = "DlgSinglelineText";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_tag.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.te_height.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edit_font.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edit_color.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.me_content.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgAlign.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceUseAlignBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtc)).EndInit();
            this.xtc.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btn_ok;
        private DevExpress.XtraEditors.SimpleButton btn_cancel;
        public DevExpress.XtraEditors.CheckButton chb_bold;
        public DevExpress.XtraEditors.CheckButton chb_underline;
        public DevExpress.XtraEditors.CheckButton chb_italic;
        public DevExpress.XtraEditors.CheckButton chb_strikeout;
        public DevExpress.XtraEditors.FontEdit edit_font;
        public DevExpress.XtraEditors.ColorEdit edit_color;
        public DevExpress.XtraEditors.TextEdit te_height;
        public DevExpress.XtraEditors.RadioGroup rgAlign;
        public DevExpress.XtraEditors.CheckEdit ceUseAlignBox;
        private DevExpress.XtraTab.XtraTabControl xtc;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit_tag;
        public DevExpress.XtraEditors.LabelControl labelControl_tag;
        public DevExpress.XtraEditors.MemoEdit me_content;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    }
}
