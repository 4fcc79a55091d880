/*
 * Shows a small dialog where the user types a hole number as digits or as an uppercase letter. The
 * mode string given to the constructor sets the starting text and which keystrokes the box
 * accepts. Pressing Enter or OK sets DialogResult to OK only when IsValid passes; otherwise it
 * shows a localized message. The caller then reads GetHoleNumber, which turns the text into an
 * integer and sets IsAlpha for a letter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using CircuitDesignPackage;
using LocalizationPackage;
using Localization;
using DevExpress.XtraEditors;

namespace CircuitDesignPresentor.Gui.Symbol
{
    /// <summary>
    /// setup hole number and hole info.
    /// </summary>
    public class FrmHoleNumber : XtraForm
    {
        private DevExpress.XtraEditors.TextEdit txt_holeNum;
        private DevExpress.XtraEditors.SimpleButton btn_ok;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Mode compared against "Number", "Alphabet", "Free" and "None". Any other value keeps the
        /// initial number and filters no keystrokes.
        /// </summary>
        private string _ic;
        private string _initNumber;

        /// <summary>
        /// Within this form, only the constructor sets this to false and only GetHoleNumber sets it
        /// to true.
        /// </summary>
        private bool _isAlpha;
        public bool IsAlpha
        {
            get { return _isAlpha; }
            set { _isAlpha = value; }
        }

        private int _cavityCount;
        public int CavityCount
        {
            get { return _cavityCount; }
            set { _cavityCount = value; }
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmHoleNumber));
            this.txt_holeNum = new DevExpress.XtraEditors.TextEdit();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.btn_ok = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.txt_holeNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txt_holeNum
            // 
            resources.ApplyResources(this.txt_holeNum, "txt_holeNum");
            this.txt_holeNum.Name = "txt_holeNum";
            this.txt_holeNum.StyleController = this.layoutControl1;
            this.txt_holeNum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_holeNum_KeyDown);
            this.txt_holeNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_holeNum_KeyPress);
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.txt_holeNum);
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(196, 44);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.txt_holeNum;
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(176, 24);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(54, 14);
            // 
            // btn_ok
            // 
            resources.ApplyResources(this.btn_ok, "btn_ok");
            this.btn_ok.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("btn_ok.Appearance.Font")));
            this.btn_ok.Appearance.Options.UseFont = true;
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btn_ok, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.layoutControl1, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // FrmHoleNumber
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmHoleNumber";
            ((System.ComponentModel.ISupportInitialize)(this.txt_holeNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public FrmHoleNumber(string ic, string initNumber = "1")
        {
            // The text box and its key handlers exist only after InitializeComponent runs, so it
            // must come before Init writes EditValue.
            InitializeComponent();
            IsAlpha = false;
            _ic = ic;
            _initNumber = initNumber;
            Init();
        }

        private void Init()
        {
            // Number mode and any other mode keep the initial number; only Alphabet replaces it
            // with A.
            txt_holeNum.EditValue = _initNumber;
            if (_ic == "Number")
            {
                txt_holeNum.EditValue = _initNumber;
            }
            if (_ic == "Alphabet")
            {
                txt_holeNum.EditValue = "A";
            }
        }

        /// <summary>
        /// Empty text gives 0, and leading digits give their value. A leading uppercase letter maps
        /// to its character code minus 65 plus 1, so A (65) gives 1 and C gives 3.
        /// </summary>
        public int GetHoleNumber()
        {
            int holeNumber = 0;
            string alphanumeric = txt_holeNum.Text;
            if (!string.IsNullOrEmpty(txt_holeNum.Text))
            {
                char[] ch = alphanumeric.ToCharArray();
                if (ch.Length == 0) return -1;
                if (ch[0].IsDigit())
                {
                    // Only the leading digits are parsed, so "1A" gives 1. This throws if the value
                    // overflows Int32.
                    int digitCount = 0;
                    while (digitCount < ch.Length && ch[digitCount].IsDigit()) digitCount++;
                    holeNumber = Convert.ToInt32(alphanumeric.Substring(0, digitCount));
                }
                if (ch[0].IsUpperEnglish())
                {
                    IsAlpha = true;
                    int asciiHoleNumber = Convert.ToInt32(ch[0]);
                    holeNumber = asciiHoleNumber - 65 + 1;
                }
            }

            return holeNumber;
        }

        private void txt_holeNum_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter acts like the OK button: an invalid entry shows the localized prompt and the
            // dialog stays open.
            if (e.KeyCode == Keys.Return)
            {
                if (!IsValid())
                {

                    string txt = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.EnterInteger);
                    XtraMessageBox.Show(txt);
                }
                else
                    DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Setting e.Handled rejects the typed character. In Free and None modes, a letter is taken
        /// only while the text has at most one character, and a digit only while the text holds no
        /// letter.
        /// </summary>
        private void txt_holeNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextEdit txt = sender as TextEdit;

            if (_ic == "Free" || _ic == "None")
            {
                if (!e.KeyChar.IsUpperEnglish() &&
                    !char.IsDigit(e.KeyChar) && e.KeyChar != Convert.ToChar(Keys.Back))
                {
                    e.Handled = true;
                }
                else
                {
                    if (e.KeyChar.IsUpperEnglish())
                    {
                        if (char.IsLower(e.KeyChar)) e.Handled = true;
                        if (txt.Text.Length > 1) e.Handled = true;
                    }

                    if (char.IsDigit(e.KeyChar))
                    {
                        char[] chs = txt.Text.ToCharArray();
                        foreach (char c in chs)
                        {
                            if (c.IsUpperEnglish()) e.Handled = true;

                        }
                    }
                }
            }
            else if (_ic == "Alphabet")
            {
                // Any key, backspace included, is rejected once the text already has more than one
                // character.
                if (!e.KeyChar.IsUpperEnglish() && e.KeyChar != (char)8) e.Handled = true;
                if (char.IsLower(e.KeyChar)) e.Handled = true;
                if (txt.Text.Length > 1) e.Handled = true;
            }
            else if (_ic == "Number")
            {
                // Only digits and backspace are accepted, and every key is blocked while the text
                // contains an uppercase letter.
                if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)8) e.Handled = true;
                char[] chs = txt.Text.ToCharArray();
                foreach (char c in chs)
                {
                    if (c.IsUpperEnglish()) e.Handled = true;
                }

            }
        }

        /// <summary>
        /// True only when the text is non-empty and every character passes IsDigit or
        /// IsUpperEnglish. It does not limit how many letters or digits appear, or their order.
        /// </summary>
        private bool IsValid()
        {
            string alphanumeric = txt_holeNum.Text;
            char[] chs = alphanumeric.ToCharArray();
            bool isValid = true;
            foreach (char c in chs)
            {
                if (c.IsDigit() || c.IsUpperEnglish())
                {
                }
                else isValid = false;
            }
            if (chs.Length == 0) isValid = false;
            return isValid;
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            if (!IsValid())
            {

                string txt = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.EnterInteger);
                XtraMessageBox.Show(txt);
            }
            else
                DialogResult = DialogResult.OK;
        }
    }
}
