/*
 * Runs a modal text-entry dialog for a canvas annotation: a memo box with font, style and color
 * controls, an optional tag combo and a 3×3 alignment tab. A caller constructs it with an optional
 * AnnotationInfo, may call UpdateUI to preset or drop the alignment tab, shows it, and after OK
 * reads AlignCatg and the public controls. When an annotation is given, OK first checks the new
 * text against the design for name clashes and format. Empty text keeps the dialog open with an
 * error mark. Escape maps to Cancel and Return to OK; in general-text mode Ctrl+Return inserts a
 * line and can grow the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using LocalizationPackage;
using Localization;
using AccessConfigService;

using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Setting;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Misc;

using CommPackage;

namespace DialogUI
{
    public class DlgSinglelineText : XtraForm
    {
        /// <summary>
        /// Annotation being edited; null means plain new text, which skips the OK-time name checks,
        /// the Load-time pin and net handling, and the content change hook.
        /// </summary>
        private AnnotationInfo     _ai;
        private MenuLocalizer      _lcz;
        /// <summary>
        /// Name of the annotation when the dialog opened, or empty when no annotation was given.
        /// </summary>
        private string             _orgName = string.Empty;
        /// <summary>
        /// True for free text: Ctrl+Return inserts line breaks and the memo shows scrollbars;
        /// otherwise the memo has no scrollbars and Return always means OK.
        /// </summary>
        private bool               _generalText;
        private float              _dy;     // Dpi for Y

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
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Controls exist only after InitializeComponent, so the style and content setup must
        /// follow it, and the DPI read needs the form's handle-backed Graphics.
        /// </summary>
        public DlgSinglelineText(string tag, bool generalText, Color canvasColor, AnnotationInfo ai = null)
        {
            _generalText = generalText;             
            _lcz = LocalizerUtil.GetMenuLocalizer();

            _ai = ai;
            if (ai != null) _orgName = ai._name;

            InitializeComponent();
            InitCheckButtons();
            InitUIs(tag, canvasColor);            

            _dy = DpiY();
            if (generalText)
            {
                me_content.ToolTip = _lcz.GetCaption(MenuStrings.AddReturn);
                me_content.Properties.ScrollBars = ScrollBars.Both;                
            }
            else
            {
                me_content.Properties.ScrollBars = ScrollBars.None;                
            }

            Load += new EventHandler(DlgSinglelineText_Load);
            Shown += new EventHandler(DlgSinglelineText_Shown);
            if (ai != null) me_content.EditValueChanged += new EventHandler(te_content_EditValueChanged);
            ceUseAlignBox.CheckedChanged += new EventHandler(ceUseAlignBox_CheckedChanged);
        }

        protected override bool ProcessCmdKey(ref Message nm, Keys keyData)
        {
            // Sets Cancel before base handling so Escape closes the dialog even when the focused
            // editor would otherwise consume the key.
            if (keyData == Keys.Escape) DialogResult = DialogResult.Cancel;
            return base.ProcessCmdKey(ref nm, keyData);
        }

        /// <summary>
        /// A positive alignCatg (1 to 9) checks and locks the alignment box and selects the
        /// matching radio; values above 9 are not in the map and throw. Zero or less removes the
        /// alignment tab entirely.
        /// </summary>
        public void UpdateUI(int alignCatg)
        {
            if (alignCatg > 0)
            {
                ceUseAlignBox.Checked = true;
                ceUseAlignBox.Enabled = false;

                rgAlign.Enabled = true;
                Dictionary<int, int> dic = new Dictionary<int, int>();
                // Maps categories to radio indices by transposing the 3-column grid: category c
                // goes to index (c-1)/3 + 3*((c-1)%3), so 2 becomes 3 and 5 stays at 4.
                dic.Add(1, 0); dic.Add(2, 3); dic.Add(3, 6);
                dic.Add(4, 1); dic.Add(5, 4); dic.Add(6, 7);
                dic.Add(7, 2); dic.Add(8, 5); dic.Add(9, 8);
                rgAlign.SelectedIndex = dic[alignCatg];
            }
            else
            {
                xtc.TabPages.RemoveAt(1); // Can not use ccAlign.Visible since it overlap with ceUseAlighBox.
            }
        }

        /// <summary>
        /// Inverse of the map in UpdateUI: radio index 3 gives category 2, index 4 gives 5. Returns
        /// 0 when nothing is selected or when UpdateUI removed the alignment tab.
        /// </summary>
        public int AlignCatg
        {
            get
            {
                if (rgAlign.SelectedIndex < 0) return 0;
                if (xtc.TabPages.Count == 1) return 0;

                Dictionary<int, int> dic = new Dictionary<int, int>();
                dic.Add(0, 1); dic.Add(1, 4); dic.Add(2, 7);
                dic.Add(3, 2); dic.Add(4, 5); dic.Add(5, 8);
                dic.Add(6, 3); dic.Add(7, 6); dic.Add(8, 9);

                return dic[rgAlign.SelectedIndex];
            }
        }

        /// <summary>
        /// Returns NOT_EXIST when there is no annotation or parent; otherwise asks the design
        /// whether the memo text clashes with another name under the same parent.
        /// </summary>
        private DupType DuplicateName()
        {
            DupType ret = DupType.NOT_EXIST;

            EntityType type = (EntityType)(-1);

            if (_ai == null) return ret;
            if (_ai._parentEntity == null) return ret;

            EntityType ptt = EntityPack.GetRealType(_ai._parentEntity);    

            ret = BoolQueries.ExistSameName(_ai._design, _ai._parentEntity.Id, ptt, me_content.Text, out type, _ai._ocm);

            if (ret == DupType.NOT_EXIST)
            {
                // Only when no clash was found, a true result from AllowNameRules is reported as
                // InvalidFormat, so a clash type always takes precedence.
                if (BoolQueries.AllowNameRules(_ai._design, ptt, me_content.Text))
                {
                    return DupType.InvalidFormat;
                }
            }

            return ret;
        }

        private void InitCheckButtons()
        {
            // Replaces the Flat style set during component setup with UltraFlat for all four style
            // toggles.
            List<CheckButton> ccs = new List<CheckButton>() { chb_bold, chb_italic, chb_underline, chb_strikeout };
            foreach(CheckButton cc in ccs)
            {
                cc.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            }
        }

        private void InitUIs(string tag, Color canvasColor)
        {
            // Starts with cyan text, a height of 2.0 and Arial if installed, else the first
            // installed font family.
            edit_color.EditValue = Color.Cyan;
            te_height.EditValue = 2.0;

            System.Drawing.FontFamily[] fontFamilies;
            String str = "";
            fontFamilies = System.Drawing.FontFamily.Families;
            for(int i = 0; i < fontFamilies.Length; ++i)
            {
                if (fontFamilies[i].Name.Equals("Arial"))  
                {
                    str = fontFamilies[i].Name;
                    break;
                }
            }
            if (String.IsNullOrEmpty(str)) str = fontFamilies[0].Name;
            edit_font.EditValue = str;

            // The memo takes the canvas background so the preview matches how the text will look
            // when placed.
            me_content.BackColor = canvasColor;
            me_content.ForeColor = Color.Cyan;
            me_content.Focus();

            /////////////////////////////////////////////////////////////////
            // Other initialization
            /////////////////////////////////////////////////////////////////

            // Tag Editor
            InitTagComboBox(tag);
        }

        /// <summary>
        /// Tag combo is read-only (typing hidden); an unknown tag disables it, otherwise it lists
        /// the known tags with the given one selected.
        /// </summary>
        private void InitTagComboBox(string tag)
        {
            comboBoxEdit_tag.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            int idx = 0;
            List<string> names = TagNames(tag, out idx);

            if (idx < 0)
            {
                comboBoxEdit_tag.Enabled = false;
            }
            else
            {
                foreach (string name in names)
                {
                    comboBoxEdit_tag.Properties.Items.Add(name);
                }
                comboBoxEdit_tag.SelectedIndex = idx;
            }
        }

        // Tag is the text shown on canvas, empty tag string come from dialog.
        private List<string> TagNames(string tag, out int selIndex)
        {
            // Index 0 is always the empty entry, so an empty tag selects it. The FPGA module adds
            // four extra variables ahead of the common ones.
            selIndex = -1;

            List<string> names = new List<string>();
            names.Add(string.Empty);
            if (AccessConfiguration.ActiveModule == Apps.FPGA.ToString())
            {
                names.Add(SystemVariables._Type_xi.ToString());
                names.Add(SystemVariables._Inst_xi.ToString());
                names.Add(SystemVariables._Pin.ToString());
                names.Add(SystemVariables._Package.ToString());
            }

            names.Add(SystemVariables._Ref_des.ToString());
            names.Add(SystemVariables._value.ToString());
            names.Add(SystemVariables._Device.ToString());
            names.Add(SystemVariables._Dielectric_thickness.ToString());

            if (!String.IsNullOrEmpty(tag))
            {
                Dictionary<string, int> dic = new Dictionary<string, int>();

                int count = names.Count;
                for (int i = 0; i < count; i++)
                {
                    dic.Add(names[i], i);
                }

                if(dic.ContainsKey(tag))
                {
                    selIndex = dic[tag];
                }
                else
                {
                    selIndex = -1;
                    // An unknown tag returns an empty list with -1, which InitTagComboBox treats
                    // as "disable the combo".
                    return new List<string>();
                }                
            }
            else
            {
                selIndex = 0;
            }  
            
            return names;
        }

        private void ceUseAlignBox_CheckedChanged(object sender, EventArgs e)
        {
            rgAlign.Enabled = ceUseAlignBox.Checked;
        }

        private void te_content_EditValueChanged(object sender, EventArgs e)
        {
            if (_ai != null)
            {
            }
        }

        /// <summary>
        /// The OK button has no preset DialogResult, so this handler alone decides whether the
        /// dialog closes; each early return leaves it open.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            string text = me_content.Text.Trim();
            DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider ep = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();

            if (_ai != null)
            {
                DupType dup = DuplicateName();

                // An existing instance or pin name only needs confirmation; answering No keeps the
                // dialog open for editing.
                if (dup == DupType.Instance || dup == DupType.Pin)
                {
                    if (XtraMessageBox.Show(_lcz.GetCaption(MenuStrings.DupNameAsk), _lcz.GetCaption(MenuStrings.ConfirmRenaming), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }
                else if (dup == DupType.InvalidFormat && _ai._name.Equals(me_content.Text) == false)//does not match with original name
                {
                    if (XtraMessageBox.Show(_lcz.GetCaption(MenuStrings.FormatNameWarning), _lcz.GetCaption(MenuStrings.ConfirmRenaming), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }
                else if (dup == DupType.InsSchematicSolo)
                {
                    // A solo clash is a hard stop: the warning names the kind of parent (connector
                    // or wire) when known, and the dialog stays open.
                    EntityType parentType = EntityPack.GetRealType(_ai._parentEntity);
                    EntityType ptt = parentType;
                    string error = string.Empty;
                    if (ptt == EntityType.Connector || ptt == EntityType.SchematicSolo)
                    {
                        error = "Connector";
                    }
                    else if (ptt == EntityType.Wire || ptt == EntityType.BandedWire)
                    {
                        error = "Wire";
                    }
                    else if (ptt == EntityType.InstanceTypeBent || ptt == EntityType.InstanceTypeStraight)
                    {
                        error = "Connector";
                    }
                    if(error != "")
                    XtraMessageBox.Show(_lcz.GetCaption(MenuStrings.DupNameWarning) + "(" + error + ")");
                    else
                    XtraMessageBox.Show(_lcz.GetCaption(MenuStrings.DupNameWarning));
                    return;
                }

                if (_ai._parentEntity == null) return;
                int type = _ai._parentEntity.Type;

                // For a pin's Name attribute the owning package must be resolvable through its
                // connectivity; if any lookup yields null the click ends without closing.
                if (type == (int)EntityType.InstancePin && _ai._attriName == "Name")
                {
                    if (_ai._parentCvty == null) return;
                    EntityConn ec = FindQueries.Cvty(_ai._design, _ai._parentCvty.ParentId);
                    if (ec == null) return;
                    EntityPack ep2 = FindQueries.EntityByCvty<EntityPack>(_ai._design, ec);
                    if (ep2 == null) return;
                }
            }

            // Empty or whitespace-only text is rejected after trimming; DialogResult None keeps
            // the form open and the error icon marks the memo.
            if (String.IsNullOrEmpty(text))
            {
                DialogResult = DialogResult.None;
                ep.SetError(me_content, _lcz.GetCaption(MenuStrings.EmptyTextError));
            }
            else DialogResult = DialogResult.OK;
        }

        private void DlgSinglelineText_Load(object sender, EventArgs e)
        {
            BringToFront();
            Focus();
            // KeyPreview lets the form's KeyDown see Return and Escape before the memo handles
            // them.
            KeyPreview = true;
            this.KeyDown += new KeyEventHandler(DlgSinglelineText_KeyDown);


            if (_ai == null) return;
            if (_ai._parentEntity == null) return;            

            if (_ai._parentEntity.Type == (int)EntityType.InstancePin)
            {
                if (_ai._parentCvty == null) return;
                EntityConn ec = FindQueries.Cvty(_ai._design, _ai._parentCvty.ParentId);
                if (ec == null) return;
                EntityPack ep = FindQueries.EntityByCvty<EntityPack>(_ai._design, ec);
                if (ep == null) return;


                // A pin on a primitive or schematic package whose number is not -1 gets a
                // read-only content box, so its name cannot be edited here.
                if (ep.Type == (int)EntityType.Primitive || ep.Type == (int)EntityType.Schematic)
                {   // Single Pin instance?                    
                    PinEntity pe = _ai._parentEntity as PinEntity;
                    if (pe == null) return;
                    if (pe.Number != -1) me_content.Enabled = false;
                }
            }            

            if (_ai._parentEntity.Type == (int)EntityType.Net)            
            {
                string s= me_content.Text;
                // Selects the text after the first underscore: for "N_12" i is 2 and "12" is
                // selected; with no underscore i is 0 and the whole text is selected.
                int i = s.IndexOf("_") + 1;
                me_content.Select(i, s.Length - i);
                me_content.Focus();

                return;
            }
        }

        /// <summary>
        /// Runs after Load, so its SelectAll replaces the partial selection Load makes for nets.
        /// </summary>
        private void DlgSinglelineText_Shown(object sender, EventArgs e)
        {
            me_content.Focus();
            me_content.SelectAll();
        }

        private void DlgSinglelineText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) DialogResult = DialogResult.Cancel;

            bool ifReturn = (e.KeyCode == Keys.Return);
            // Ctrl+Return adds a line only for general text; a plain Return, or Ctrl+Return for
            // single-line text, triggers OK and its checks.
            bool ifAppendLine = e.Control && ifReturn && _generalText;

            if (ifAppendLine)
            {
                // Multi Line of Text Editor, Append new line
                AddNewLine();
            }
            else if (ifReturn) btn_ok.PerformClick();
        }

        /// <summary>
        /// Inserts a newline at the caret, places the caret after it, and grows the dialog by one
        /// line when the lines no longer fit in the memo.
        /// </summary>
        private void AddNewLine()
        {
            string str = me_content.Text;

            string nwLine = Environment.NewLine;
            int si = me_content.SelectionStart;

            string ret = string.Format("{0}{1}{2}", str.Substring(0, si), nwLine, str.Substring(si));
            me_content.Text = ret;
            me_content.SelectionStart = si + nwLine.Length;

            // If row contents exceed the visible area, increase the height of the dialog

            float height = me_content.Font.GetHeight(_dy) * 1.175f; // Height of line
            int visibleHeight = me_content.Height;
            int contentHeight = (int)(me_content.Lines.Length * height);
            int originalHeight = Height;

            if (visibleHeight < contentHeight) Height = originalHeight + (int)height;    
        }

        /// <summary>
        /// Falls back to 96 only as the initial value; the Graphics object is disposed even if
        /// reading DpiY throws.
        /// </summary>
        private float DpiY()
        {
            float dpiY = 96.0f;
            Graphics g = CreateGraphics();

            try { dpiY = g.DpiY; }
            finally { g.Dispose(); }

            return dpiY;
        }

        private void panelControl4_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Each style toggle rebuilds the memo font from its current font with one flag changed, so
        /// the other styles are kept, then returns focus to the memo for typing.
        /// </summary>
        private void chb_bold_CheckedChanged(object sender, EventArgs e)
        {
            FontDecorations fd = new FontDecorations(me_content.Font);

            fd.Bold = chb_bold.Checked;
            me_content.Font = fd.NewFont;
            me_content.Focus();
        }

        private void chb_italic_CheckedChanged(object sender, EventArgs e)
        {
            FontDecorations fd = new FontDecorations(me_content.Font);

            fd.Italic = chb_italic.Checked;
            me_content.Font = fd.NewFont;
            me_content.Focus();
        }

        private void chb_underline_CheckedChanged(object sender, EventArgs e)
        {
            FontDecorations fd = new FontDecorations(me_content.Font);

            fd.Underline = chb_underline.Checked;
            me_content.Font = fd.NewFont;
            me_content.Focus();
        }

        private void chb_strikeout_CheckedChanged(object sender, EventArgs e)
        {
            FontDecorations fd = new FontDecorations(me_content.Font);

            fd.Strikeout = chb_strikeout.Checked;
            me_content.Font = fd.NewFont;
            me_content.Focus();
        }

        private void chb_underline_ChangeUICues(object sender, UICuesEventArgs e)
        {
            
        }

        private void edit_font_EditValueChanged(object sender, EventArgs e)
        {
            // Ignores a null or empty font name so the current font is kept.
            string fontName = edit_font.EditValue as string;
            if (!String.IsNullOrEmpty(fontName))
            {
                FontDecorations fd = new FontDecorations(me_content.Font);
                fd.FontFamily = fontName;
                me_content.Font = fd.NewFont;
                me_content.Focus();
            }
        }

        private void edit_color_EditValueChanged(object sender, EventArgs e)
        {
            // Only the preview text color changes; the background stays the canvas color set in
            // InitUIs.
            Color co = (Color)edit_color.EditValue;

            me_content.ForeColor = co;
            me_content.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from localized resources: a formatting tab with the style bar, memo
        /// and tag row, an alignment tab with the checkbox and 3-column radio grid, and the OK and
        /// Cancel row. Cancel carries DialogResult.Cancel, while OK relies on btn_ok_Click.
        /// </summary>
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
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Controls.Add(this.tableLayoutPanel1);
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
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Controls.Add(this.tableLayoutPanel3);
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
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Controls.Add(this.chb_bold);
            this.panelControl2.Controls.Add(this.chb_italic);
            this.panelControl2.Controls.Add(this.chb_underline);
            this.panelControl2.Controls.Add(this.te_height);
            this.panelControl2.Controls.Add(this.chb_strikeout);
            this.panelControl2.Controls.Add(this.edit_font);
            this.panelControl2.Controls.Add(this.edit_color);
            this.panelControl2.Name = "panelControl2";
            // 
            // chb_bold
            // 
            resources.ApplyResources(this.chb_bold, "chb_bold");
            this.chb_bold.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.chb_bold.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chb_bold.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("chb_bold.ImageOptions.Image")));
            this.chb_bold.Name = "chb_bold";
            this.chb_bold.CheckedChanged += new System.EventHandler(this.chb_bold_CheckedChanged);
            // 
            // chb_italic
            // 
            resources.ApplyResources(this.chb_italic, "chb_italic");
            this.chb_italic.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.chb_italic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chb_italic.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("chb_italic.ImageOptions.Image")));
            this.chb_italic.Name = "chb_italic";
            this.chb_italic.CheckedChanged += new System.EventHandler(this.chb_italic_CheckedChanged);
            // 
            // chb_underline
            // 
            resources.ApplyResources(this.chb_underline, "chb_underline");
            this.chb_underline.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.chb_underline.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chb_underline.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("chb_underline.ImageOptions.Image")));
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
            resources.ApplyResources(this.chb_strikeout, "chb_strikeout");
            this.chb_strikeout.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.chb_strikeout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chb_strikeout.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("chb_strikeout.ImageOptions.Image")));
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
            this.me_content.Properties.Appearance.BackColor = System.Drawing.Color.White;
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
            this.ceUseAlignBox.Properties.DisplayValueChecked = resources.GetString("ceUseAlignBox.Properties.DisplayValueChecked");
            this.ceUseAlignBox.Properties.DisplayValueGrayed = resources.GetString("ceUseAlignBox.Properties.DisplayValueGrayed");
            this.ceUseAlignBox.Properties.DisplayValueUnchecked = resources.GetString("ceUseAlignBox.Properties.DisplayValueUnchecked");
            this.ceUseAlignBox.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("ceUseAlignBox.Properties.GlyphVerticalAlignment")));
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
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            this.xtraTabPage1.Appearance.PageClient.BackColor = System.Drawing.Color.Black;
            this.xtraTabPage1.Appearance.PageClient.Options.UseBackColor = true;
            this.xtraTabPage1.Controls.Add(this.panelControl1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            // 
            // xtraTabPage2
            // 
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            this.xtraTabPage2.Controls.Add(this.ceUseAlignBox);
            this.xtraTabPage2.Controls.Add(this.rgAlign);
            this.xtraTabPage2.Name = "xtraTabPage2";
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
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.btn_cancel);
            this.panelControl4.Controls.Add(this.btn_ok);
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
    }
}
