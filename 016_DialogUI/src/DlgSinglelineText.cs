/*
 * Collects one line of annotation or general text with font, style, color, an optional tag and an
 * optional alignment, and lets the caller read the results from the public controls and AlignCatg.
 * The constructor builds the controls, applies defaults through InitUIs and InitTagComboBox, and
 * reads the vertical DPI used later to grow the form when lines are added. The caller then either
 * calls UpdateUI to preselect an alignment or lets it remove the alignment tab. Enter runs
 * btn_ok_Click, which checks duplicate names and pin numbers through _ai and sets DialogResult to
 * OK only for non-empty text. In general-text mode, Ctrl+Enter inserts a line break instead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Localization;
using LocalizationPackage;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Entity;

namespace DialogUI
{
    public partial class DlgSinglelineText : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Annotation being edited; when null, the name checks, pin rules and symbol selection are
        /// all skipped and the dialog only checks for empty text.
        /// </summary>
        CircuitDesignPackage.Data.AnnotationInfo _ai;

        /// <summary>
        /// Supplies localized captions for the tooltip, message boxes and error texts.
        /// </summary>
        Localization.MenuLocalizer _lcz;
        /// <summary>
        /// True enables scroll bars, the tooltip and Ctrl+Enter line breaks in me_content.
        /// </summary>
        bool _generalText;
        /// <summary>
        /// Vertical DPI from DpiY, read by AddNewLine to turn the font height into pixels.
        /// </summary>
        float _dy;
        /// <summary>
        /// Annotation name at the time the dialog opened; stays empty when no annotation is passed.
        /// </summary>
        private string _orgName = string.Empty;

        public DlgSinglelineText(string tag, bool generalText,
            System.Drawing.Color canvasColor,
            CircuitDesignPackage.Data.AnnotationInfo ai = null)
        {
            _generalText = generalText;
            //- for localization
            _lcz = LocalizerUtil.GetMenuLocalizer();

            _ai = ai;

            if (_ai != null)
                _orgName = _ai._name;

            // The controls must exist before InitCheckButtons, InitUIs and DpiY touch them or
            // create graphics from the form.
            InitializeComponent();
            InitCheckButtons();
            InitUIs(tag, canvasColor);
            _dy = DpiY();

            if (generalText)
            {
                me_content.ToolTip = _lcz.GetCaption(MenuStrings.IDS_MENU_240);
                me_content.Properties.ScrollBars = ScrollBars.Both;
            }
            else
                me_content.Properties.ScrollBars = ScrollBars.None;

            this.Load += DlgSinglelineText_Load;
            this.Shown += DlgSinglelineText_Shown; // select all

            if (_ai != null)
                me_content.EditValueChanged += te_content_EditValueChanged;

            ceUseAlignBox.CheckedChanged += ceUseAlignBox_CheckedChanged;
        }

        /// <summary>
        /// Escape is caught here so it cancels even when a child editor would otherwise consume the
        /// key.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
                DialogResult = System.Windows.Forms.DialogResult.Cancel;

            return base.ProcessCmdKey(ref msg, keyData); // base must be after
        }

        /// <summary>
        /// alignCatg 1 to 9 selects an alignment and locks the check box so alignment stays on; any
        /// value of zero or less removes the alignment tab. A value above 9 throws, because the map
        /// has no such key.
        /// </summary>
        public void UpdateUI(int alignCatg)
        {
            if (alignCatg > 0)
            {
                ceUseAlignBox.Checked = true;
                ceUseAlignBox.Enabled = false;
                rgAlign.Enabled = true;

                // Categories run down the columns of the 3-column radio grid while indices run
                // across rows: category 2 maps to index 3 (row 1, column 0), and category 4 maps
                // to index 1 (row 0, column 1).
                var map = new Dictionary<int, int> {
                    {1, 0},
                    {2, 3},
                    {3, 6},
                    {4, 1},
                    {5, 4},
                    {6, 7},
                    {7, 2},
                    {8, 5},
                    {9, 8} };

                rgAlign.SelectedIndex = map[alignCatg];
            }
            else
                xtc.TabPages.RemoveAt(1); // only general text
        }

        /// <summary>
        /// Inverse of the UpdateUI map, e.g. index 3 gives category 2; returns 0 when nothing is
        /// selected or when UpdateUI removed the alignment tab.
        /// </summary>
        public int AlignCatg
        {
            get
            {
                if (rgAlign.SelectedIndex < 0)
                    return 0;

                if (xtc.TabPages.Count == 1)
                    return 0;

                var map = new Dictionary<int, int> {
                    {0, 1},
                    {1, 4},
                    {2, 7},
                    {3, 2},
                    {4, 5},
                    {5, 8},
                    {6, 3},
                    {7, 6},
                    {8, 9} };

                return map[rgAlign.SelectedIndex];
            }
        }
        /// <summary>
        /// Returns DupType.Null when there is no annotation or parent; otherwise it asks
        /// ExistSameName about the text for the parent's real entity type. If that query finds
        /// nothing, the result becomes DupType.Name when AllowNameRules returns true. btn_ok_Click
        /// treats Top/Sub and Name differently.
        /// </summary>
        CircuitDesignPackage.DupType DuplicateName()
        {
            var retVal = CircuitDesignPackage.DupType.Null;

            if (_ai == null)
                return retVal;

            if (_ai._parentEntity == null)
                return retVal;

            CircuitDesignPackage.EntityType et
                = CircuitDesignPackage.Entity.EntityPack.GetRealType(_ai._parentEntity);

            retVal = CircuitDesignPackage.BoolQueries.ExistSameName(_ai._design,
                _ai._parentEntity.Id, et, this.me_content.Text,
                _ai._ocm);

            if (retVal == CircuitDesignPackage.DupType.Null)
            {
                if (CircuitDesignPackage.BoolQueries.AllowNameRules(_ai._design, 
                    et, me_content.Text))
                    retVal = CircuitDesignPackage.DupType.Name;
            }

            return retVal;
        }
        /// <summary>
        /// Replaces the Flat style set in the designer with UltraFlat for all four style buttons.
        /// </summary>
        void InitCheckButtons()
        {
            var cbs = new List<DevExpress.XtraEditors.CheckButton>{
                chb_bold, chb_italic, chb_underline, chb_strikeout};

            foreach (var cb in cbs)
                cb.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
        }

        /// <summary>
        /// Defaults are cyan text, height 2.0 and Arial, falling back to the first installed family
        /// when Arial is missing.
        /// </summary>
        void InitUIs(string tag, System.Drawing.Color canvasColor)
        {
            edit_color.EditValue = System.Drawing.Color.Cyan;
            te_height.EditValue = 2.0;

            var fams = FontFamily.Families;
            string f = "";
            foreach (var fam in fams)
            {
                if (fam.Name.Equals("Arial"))
                {
                    f = fam.Name;
                    break;
                }
            }

            if (string.IsNullOrEmpty(f))
                f = fams[0].Name;

            // Changing the value raises edit_font_EditValueChanged, which rebuilds the memo font
            // with this family.
            edit_font.EditValue = f;

            // 2014/04/16
            me_content.BackColor = canvasColor;
            me_content.ForeColor = System.Drawing.Color.Cyan;
            me_content.Focus();

            InitTagComboBox(tag);
        }

        /// <summary>
        /// The editor is read-only, so only listed tags can be chosen; an unknown tag leaves the
        /// box empty and disabled.
        /// </summary>
        void InitTagComboBox(string tag)
        {
            comboBoxEdit_tag.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;

            int tagIndex;

            var tagNames = TagNames(tag, out tagIndex);

            if (tagIndex < 0)
            {
                comboBoxEdit_tag.Enabled = false;
                return;
            }

            foreach (var tagName in tagNames)
                comboBoxEdit_tag.Properties.Items.Add(tagName);

            comboBoxEdit_tag.SelectedIndex = tagIndex;
        }


        /// <summary>
        /// Index 0 is always an empty entry. Outside the CASCHK module, BlockName, Function, PageNo
        /// and Revision follow at 1 to 4, so tag "PageNo" selects 3. In CASCHK the four CASCHK
        /// names come first and PageNo becomes 7. An empty tag selects 0, and an unknown tag
        /// returns an empty list with -1.
        /// </summary>
        List<string> TagNames(string tag, out int selIndex)
        {
            selIndex = -1;

            List<string> tagNames = new List<string>();
            tagNames.Add(string.Empty);

            // 2014/04/16
            if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.CaschK.ToString())
            {
                // E_CASCHK_SECTION 이하만 추가
                tagNames.Add(CircuitDesignPackage.Setting.SystemVariables.CASCHK_Result.ToString());
                tagNames.Add(CircuitDesignPackage.Setting.SystemVariables.CASCHK_Name.ToString());
                tagNames.Add(CircuitDesignPackage.Setting.SystemVariables.CASCHK_Assay.ToString());
                tagNames.Add(CircuitDesignPackage.Setting.SystemVariables.CASCHK_Section.ToString());
            }

            tagNames.Add(CircuitDesignPackage.Setting.SystemVariables.BlockName.ToString());
            tagNames.Add(CircuitDesignPackage.Setting.SystemVariables.Function.ToString());
            tagNames.Add(CircuitDesignPackage.Setting.SystemVariables.PageNo.ToString());
            tagNames.Add(CircuitDesignPackage.Setting.SystemVariables.Revision.ToString());

            if (!string.IsNullOrEmpty(tag))
            {
                Dictionary<string, int> map = new Dictionary<string, int>();
                int c = tagNames.Count;

                for (int i = 0; i < c; ++i)
                    map.Add(tagNames[i], i);

                if (map.ContainsKey(tag))
                    selIndex = map[tag];
                else
                {
                    selIndex = -1;

                    return new List<string>();
                }
            }
            else
                selIndex = 0;

            return tagNames;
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
        /// The trimmed text is only used for the empty check; name comparisons and the integer
        /// parse use the untrimmed text. btn_ok has no DialogResult of its own, so any early return
        /// keeps the dialog open.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            string tt = me_content.Text.Trim();

            DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErr
                = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();

            if (_ai != null)
            {
                // 2015.07.16
                CircuitDesignPackage.DupType dupType = DuplicateName();
                // Top or Sub duplicates ask for confirmation; answering No returns with the dialog
                // still open.
                if(CircuitDesignPackage.DupType.Top == dupType ||
                   CircuitDesignPackage.DupType.Sub == dupType)
                {
                    if (DialogResult.No == DevExpress.XtraEditors.XtraMessageBox.Show(
                        _lcz.GetCaption(MenuStrings.IDS_MENU_290), _lcz.GetCaption(MenuStrings.IDS_MENU_282),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        return;
                    }
                }
                else if((CircuitDesignPackage.DupType.Name == dupType) && (_ai._name.Equals(me_content.Text) == false))
                {
                    if (DialogResult.No == DevExpress.XtraEditors.XtraMessageBox.Show(
                        _lcz.GetCaption(MenuStrings.IDS_MENU_299), _lcz.GetCaption(MenuStrings.IDS_MENU_282),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        return;
                    }
                }

                // Without a parent entity the method returns before DialogResult is set, so the
                // dialog stays open.
                if (_ai._parentEntity == null)
                    return;

                int type = _ai._parentEntity.Type;
                // A pin's Name attribute is resolved to its owner through the parent's ParentId;
                // when the owner is a block or page the text must parse as Int32, so "12" passes
                // and "A1" shows the error.
                if (type == EntityType.E_PIN && _ai._attriName == "Name") // only PinEntity
                {
                    if (_ai._parentCvty == null)
                        return;

                    // entity
                    var cvty = CircuitDesignPackage.FindQueries.Cvty(
                        _ai._design, _ai._parentCvty.ParentId);

                    if (cvty == null)
                        return;

                    var entity = CircuitDesignPackage.FindQueries.EntityByCvty<CircuitDesignPackage.Entity.EntityPack>(
                        _ai._design, cvty);

                    if (entity == null)
                        return;

                    if (entity.Type == EntityType.E_BLOCK ||
                        entity.Type == EntityType.E_PAGE)
                    {
                        try
                        {
                            int sn = Convert.ToInt32(me_content.Text);
                        }
                        catch (Exception exc)
                        {
                            // None overrides any earlier result so the form does not close while
                            // the error icon is shown.
                            DialogResult = System.Windows.Forms.DialogResult.None;
                            dxErr.SetError(me_content, _lcz.GetCaption(MenuStrings.IDS_MENU_789));
                            _ai._design.App.AppendDbgTxt(exc.Message);

                            return;
                        }
                    }
                }
            }
            if(string.IsNullOrEmpty(tt))
            {
                DialogResult = System.Windows.Forms.DialogResult.None; // prevent closing dialog
                dxErr.SetError(me_content, _lcz.GetCaption(MenuStrings.IDS_MENU_511));
            }
            else
                DialogResult = System.Windows.Forms.DialogResult.OK; // for annotation option
        }

        /// <summary>
        /// Key handling is set up here so Enter and Escape work in every editor, because KeyPreview
        /// routes the keys to the form first.
        /// </summary>
        private void DlgSinglelineText_Load(object sender, EventArgs e)
        {
            BringToFront();
            Focus();
            KeyPreview = true;
            KeyDown += DlgSinglelineText_KeyDown;

            #region Remove after next version.
            // 2015.12.31
            // 해당심볼의 값을 입력받을 수 있도록 한다
            if (_ai == null) return;
            if (_ai._parentEntity == null) return;

            // enable tag of _dsgnPin
            if (_ai._parentEntity.Type == EntityType.E_PIN)
            {
                if (_ai._parentCvty == null)
                    return;

                // entity
                var cvty = CircuitDesignPackage.FindQueries.Cvty(
                    _ai._design, _ai._parentCvty.ParentId);

                if (cvty == null)
                    return;

                var entity = CircuitDesignPackage.FindQueries.EntityByCvty<CircuitDesignPackage.Entity.EntityPack>(
                    _ai._design, cvty);

                if (entity == null)
                    return;

                if (entity.Type == EntityType.E_BLOCK ||
                    entity.Type == EntityType.E_PAGE)
                {
                    CircuitDesignPackage.Entity.PinEntity _dsgnPin = _ai._parentEntity as CircuitDesignPackage.Entity.PinEntity;
                    if (null == _dsgnPin) return;
                    // A block or page pin whose Number is not -1 cannot have its text edited.
                    if (_dsgnPin.Number != -1) me_content.Enabled = false; // attribute 값에 따라 수정 가능 여부 결정
                }
            }
            #endregion

            // 2016.05.09
            if (_ai._parentEntity.Type == EntityType.E_SYMBOL)
            {
                // Selects the part after the first underscore: "R_12" gives index 2 and selects
                // "12". Without an underscore IndexOf returns -1, so the index is 0 and the whole
                // text is selected.
                string name = me_content.Text;
                int index = name.IndexOf("_") + 1;
                me_content.Select(index, name.Length - index);
                me_content.Focus();
            }
        }

        /// <summary>
        /// Shown runs after Load, so this selects the whole text once the form is visible.
        /// </summary>
        private void DlgSinglelineText_Shown(object sender, EventArgs e)
        {
            me_content.Focus();
            me_content.SelectAll();
        }

        private void DlgSinglelineText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                DialogResult = System.Windows.Forms.DialogResult.Cancel;

            bool returnKey = e.KeyCode == Keys.Return;
            // Only Ctrl+Enter in general-text mode adds a line; plain Enter, or Ctrl+Enter
            // otherwise, clicks OK, since me_content does not accept Return.
            bool multiLine = e.Control && returnKey != false && _generalText;

            if (multiLine)
            {
                AddNewLine();
            }
            else
            {
                if (returnKey) btn_ok.PerformClick();
            }
        }

        // using dx ctl
        void AddNewLine()
        {
            // The break is inserted at SelectionStart without replacing any selected text, and the
            // caret is placed just after it.
            string orgStr = me_content.Text;
            string newStr = Environment.NewLine;
            int cursorPos = me_content.SelectionStart;

            string text = String.Format("{0}{1}{2}",
                orgStr.Substring(0, cursorPos), newStr, orgStr.Substring(cursorPos));

            me_content.Text = text;
            me_content.SelectionStart = cursorPos + newStr.Length;

            // Line height is the font height at _dy scaled by 1.175: a 16 px font gives 18.8, so
            // three lines need 56 px. If the memo is 40 px high, the form grows by 18 px because
            // the cast truncates.
            float lineHeight = me_content.Font.GetHeight(_dy) * 1.175f;
            int orgHeight = me_content.Height;
            int newHeight = (int)(me_content.Lines.Length * lineHeight);
            int orgPanelHeight = this.Height;

            if (orgHeight < newHeight)
                this.Height = orgPanelHeight + (int)lineHeight;
        }

        /// <summary>
        /// Falls back to 96 when reading fails and disposes the Graphics in every case.
        /// </summary>
        private float DpiY()
        {
            float dpiy = 96.00F;

            Graphics g = this.CreateGraphics();

            try
            {
                dpiy = g.DpiY;
            }
            finally
            {
                g.Dispose();
            }

            return dpiy;
        }

        private void panelControl4_Paint(object sender, PaintEventArgs e)
        {
        }

        private void chb_bold_CheckedChanged(object sender, EventArgs e)
        {
            // new 로 해야함. me_content.Font.Bold 로 하면 원래 Font가 변형됨
            FontDecorations fd = new FontDecorations(me_content.Font);
            // Only this flag changes; the other styles come from the current font.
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

        /// <summary>
        /// Empty or non-string values are ignored, so the current family stays.
        /// </summary>
        private void edit_font_EditValueChanged(object sender, EventArgs e)
        {
            string s = edit_font.EditValue as string;
            if (!string.IsNullOrEmpty(s))
            {
                FontDecorations fd = new FontDecorations(me_content.Font);
                fd.FontFamily = s;
                me_content.Font = fd.NewFont;
                me_content.Focus();
            }
        }

        private void edit_color_EditValueChanged(object sender, EventArgs e)
        {
            // Applies the picked color to the text; InitUIs sets cyan the same way at startup.
            Color c = (Color)edit_color.EditValue;
            me_content.ForeColor = c;
            me_content.Focus();
        }
    }
}
