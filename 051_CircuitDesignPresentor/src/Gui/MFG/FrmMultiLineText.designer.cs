using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Gui.MFG
{
    public class FrmMultiLineText : DevExpress.XtraEditors.XtraForm
    {
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox1;
        public DevExpress.XtraEditors.CheckButton chb_underline;
        public DevExpress.XtraEditors.CheckButton chb_strikeout;
        public DevExpress.XtraEditors.CheckButton chb_italic;
        public DevExpress.XtraEditors.CheckButton chb_bold;
        public DevExpress.XtraEditors.TextEdit te_height;
        public DevExpress.XtraEditors.FontEdit edit_font;
        public DevExpress.XtraEditors.ColorEdit edit_color;
        public DevExpress.XtraEditors.MemoEdit te_content;
        private System.Windows.Forms.Panel panel1;
        public DevExpress.XtraEditors.SimpleButton btn_cancel;
        public DevExpress.XtraEditors.SimpleButton btn_ok;

        /// Required designer variable.
        private System.ComponentModel.IContainer components = null;
        public FrmMultiLineText()
        {
            InitializeComponent();
            InitCheckButtons();
        }

        private void InitCheckButtons()
        {
            List<DevExpress.XtraEditors.CheckButton> lst = new List<DevExpress.XtraEditors.CheckButton>()
            {
                chb_bold,
                chb_italic,
                chb_underline,
                chb_strikeout
            };
            foreach (var v in lst)
            {
                if (v == null)
                    continue;
                v.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            }
            edit_font.EditValue = "Arial";
            edit_color.Color = Color.White;
        }

        private void chb_bold_CheckedChanged(object sender, EventArgs e)
        {
            if (chb_bold.Checked)
            {
                chb_italic.Checked = false;
                chb_underline.Checked = false;
                chb_strikeout.Checked = false;
            }
        }

        private void chb_italic_CheckedChanged(object sender, EventArgs e)
        {
            if (chb_italic.Checked)
            {
                chb_bold.Checked = false;
                chb_underline.Checked = false;
                chb_strikeout.Checked = false;
            }
        }

        private void chb_underline_CheckedChanged(object sender, EventArgs e)
        {
            if (chb_underline.Checked)
            {
                chb_bold.Checked = false;
                chb_strikeout.Checked = false;
                chb_italic.Checked = false;
            }
        }

        private void chb_strikeout_CheckedChanged(object sender, EventArgs e)
        {
            if (chb_strikeout.Checked)
            {
                chb_bold.Checked = false;
                chb_italic.Checked = false;
                chb_underline.Checked = false;
            }
        }

        /// 清理所有正在使用的资源。
        /// 如果应释放托管资源，为 true；否则为 false。
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMultiLineText));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.te_content = new DevExpress.XtraEditors.MemoEdit();
            this.te_height = new DevExpress.XtraEditors.TextEdit();
            this.edit_font = new DevExpress.XtraEditors.FontEdit();
            this.edit_color = new DevExpress.XtraEditors.ColorEdit();
            this.chb_underline = new DevExpress.XtraEditors.CheckButton();
            this.chb_strikeout = new DevExpress.XtraEditors.CheckButton();
            this.chb_italic = new DevExpress.XtraEditors.CheckButton();
            this.chb_bold = new DevExpress.XtraEditors.CheckButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_cancel = new DevExpress.XtraEditors.SimpleButton();
            this.btn_ok = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.te_content.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_height.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edit_font.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edit_color.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.te_content);
            this.groupBox1.Controls.Add(this.te_height);
            this.groupBox1.Controls.Add(this.edit_font);
            this.groupBox1.Controls.Add(this.edit_color);
            this.groupBox1.Controls.Add(this.chb_underline);
            this.groupBox1.Controls.Add(this.chb_strikeout);
            this.groupBox1.Controls.Add(this.chb_italic);
            this.groupBox1.Controls.Add(this.chb_bold);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // te_content
            // 
            resources.ApplyResources(this.te_content, "te_content");
            this.te_content.Name = "te_content";
            // 
            // te_height
            // 
            resources.ApplyResources(this.te_height, "te_height");
            this.te_height.Name = "te_height";
            this.te_height.Properties.Mask.EditMask = resources.GetString("te_height.Properties.Mask.EditMask");
            this.te_height.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_height.Properties.Mask.MaskType")));
            // 
            // edit_font
            // 
            resources.ApplyResources(this.edit_font, "edit_font");
            this.edit_font.Name = "edit_font";
            this.edit_font.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("edit_font.Properties.Buttons"))))});
            // 
            // edit_color
            // 
            resources.ApplyResources(this.edit_color, "edit_color");
            this.edit_color.Name = "edit_color";
            this.edit_color.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("edit_color.Properties.Buttons"))))});
            // 
            // chb_underline
            // 
            resources.ApplyResources(this.chb_underline, "chb_underline");
            this.chb_underline.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.chb_underline.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chb_underline.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("chb_underline.ImageOptions.Image")));
            this.chb_underline.ImageOptions.ImageIndex = ((int)(resources.GetObject("chb_underline.ImageOptions.ImageIndex")));
            this.chb_underline.Name = "chb_underline";
            this.chb_underline.CheckedChanged += new System.EventHandler(this.chb_underline_CheckedChanged);
            // 
            // chb_strikeout
            // 
            resources.ApplyResources(this.chb_strikeout, "chb_strikeout");
            this.chb_strikeout.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.chb_strikeout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chb_strikeout.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("chb_strikeout.ImageOptions.Image")));
            this.chb_strikeout.ImageOptions.ImageIndex = ((int)(resources.GetObject("chb_strikeout.ImageOptions.ImageIndex")));
            this.chb_strikeout.Name = "chb_strikeout";
            this.chb_strikeout.CheckedChanged += new System.EventHandler(this.chb_strikeout_CheckedChanged);
            // 
            // chb_italic
            // 
            resources.ApplyResources(this.chb_italic, "chb_italic");
            this.chb_italic.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.chb_italic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chb_italic.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("chb_italic.ImageOptions.Image")));
            this.chb_italic.ImageOptions.ImageIndex = ((int)(resources.GetObject("chb_italic.ImageOptions.ImageIndex")));
            this.chb_italic.Name = "chb_italic";
            this.chb_italic.CheckedChanged += new System.EventHandler(this.chb_italic_CheckedChanged);
            // 
            // chb_bold
            // 
            resources.ApplyResources(this.chb_bold, "chb_bold");
            this.chb_bold.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.chb_bold.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chb_bold.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("chb_bold.ImageOptions.Image")));
            this.chb_bold.ImageOptions.ImageIndex = ((int)(resources.GetObject("chb_bold.ImageOptions.ImageIndex")));
            this.chb_bold.Name = "chb_bold";
            this.chb_bold.CheckedChanged += new System.EventHandler(this.chb_bold_CheckedChanged);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.btn_cancel);
            this.panel1.Controls.Add(this.btn_ok);
            this.panel1.Name = "panel1";
            // 
            // btn_cancel
            // 
            resources.ApplyResources(this.btn_cancel, "btn_cancel");
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.Name = "btn_cancel";
            // 
            // btn_ok
            // 
            resources.ApplyResources(this.btn_ok, "btn_ok");
            this.btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_ok.Name = "btn_ok";
            // 
            // FrmMultiLineText
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmMultiLineText";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.te_content.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_height.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edit_font.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edit_color.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
