// Written from their callers because no file of the tree held them: the text dialogs of the
// formboard (FBD) tools, with the controls their tools read and subscribe to, named as the tools
// name them; layout in code, captions plain English.
//   TextInputForm       FBDInputTextTool: shown modeless beside the drawing while the text is typed;
//                       the tool refuses every close but OK and reads the text from m_memoTxt.
//   MultiLineTextForm   MultiLineTextTool: a modal editor of text, colour, height, width ratio,
//                       font and style; the tool previews every change.
//   UltrasonicConnectorForm  UltrasonicConnectorTool: location, part number and cavity grid of an
//                       ultrasonic connector, returned in _fci (ConnDBInfo.Width columns by Height rows).
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace WiringSystem.Presentor.Gui.FBD_UI
{
    /// <summary>
    /// Exposes its editors as public fields for the tool to read and subscribe to; the window stays
    /// on top and out of the taskbar.
    /// </summary>
    public class TextInputForm : XtraForm
    {
        public MemoEdit _memoEdit;
        public CheckButton _checkButtonBold;
        public ColorEdit _colorEditFontColor;
        public ComboBoxEdit _comboBoxFontSize;
        public FontEdit _fontEdit;
        public SimpleButton _buttonOk;

        /// <summary>The text as typed so far.</summary>
        public string m_memoTxt = string.Empty;

        public TextInputForm()
        {
            InitializeComponent();
            // The form's own handler is attached first, so m_memoTxt is current when the tool's
            // handler reads it.
            _memoEdit.EditValueChanged += (s, e) => m_memoTxt = _memoEdit.Text;
        }

        /// <summary>
        /// WinForms docks the last-added control first, so the bottom panel and the toolbar claim
        /// their edges before the memo, added first, fills the rest. OK sets DialogResult.OK before
        /// calling Close, so a closing handler can tell that close apart from any other.
        /// </summary>
        private void InitializeComponent()
        {
            _fontEdit = new FontEdit { Width = 150, Text = "Arial" };
            _comboBoxFontSize = new ComboBoxEdit { Width = 60, Text = "10" };
            foreach (var size in new[] { "5", "8", "10", "12", "15", "20", "25", "30", "40", "50" })
                _comboBoxFontSize.Properties.Items.Add(size);
            _checkButtonBold = new CheckButton { Text = "B", Width = 30 };
            _checkButtonBold.Font = new Font(_checkButtonBold.Font, FontStyle.Bold);
            _colorEditFontColor = new ColorEdit { Width = 90 };
            _colorEditFontColor.Color = Color.White;
            _memoEdit = new MemoEdit { Dock = DockStyle.Fill };
            _buttonOk = new SimpleButton { Text = "OK", Dock = DockStyle.Right, Width = 80 };
            _buttonOk.Click += (s, e) => { DialogResult = DialogResult.OK; Close(); };

            var toolbar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32, Padding = new Padding(2) };
            toolbar.Controls.AddRange(new Control[] { _fontEdit, _comboBoxFontSize, _checkButtonBold, _colorEditFontColor });
            var bottom = new Panel { Dock = DockStyle.Bottom, Height = 32, Padding = new Padding(4) };
            bottom.Controls.Add(_buttonOk);

            Controls.Add(_memoEdit);
            Controls.Add(toolbar);
            Controls.Add(bottom);
            Text = "Text";
            ClientSize = new Size(420, 220);
            StartPosition = FormStartPosition.CenterParent;
            TopMost = true;
            ShowInTaskbar = false;
        }
    }

    public class MultiLineTextForm : XtraForm
    {
        public MemoEdit te_content;
        public ColorEdit edit_color;
        public TextEdit te_height;
        public TextEdit te_ratio;
        public FontEdit edit_font;
        public CheckEdit chb_bold;
        public CheckEdit chb_italic;
        public CheckEdit chb_underline;
        public CheckEdit chb_strikeout;
        public SimpleButton btn_ok;
        public SimpleButton btn_cancel;

        /// <summary>
        /// edit_color exists only after InitializeComponent runs, so the given colour is set
        /// afterwards and replaces the control's default.
        /// </summary>
        public MultiLineTextForm(Color color)
        {
            InitializeComponent();
            edit_color.Color = color;
        }

        /// <summary>
        /// Height and width ratio are plain TextEdits holding strings such as "5" and "1.0", so
        /// readers must parse them. Both buttons carry a DialogResult, so a click closes the modal
        /// form with OK or Cancel without a handler, and Enter and Escape map to them.
        /// </summary>
        private void InitializeComponent()
        {
            te_content = new MemoEdit { Dock = DockStyle.Fill };
            te_content.EditValue = string.Empty;
            edit_color = new ColorEdit { Width = 90 };
            te_height = new TextEdit { Width = 50, Text = "5" };
            te_ratio = new TextEdit { Width = 50, Text = "1.0" };
            edit_font = new FontEdit { Width = 150, Text = "Arial" };
            chb_bold = new CheckEdit { Text = "Bold", Width = 60 };
            chb_italic = new CheckEdit { Text = "Italic", Width = 60 };
            chb_underline = new CheckEdit { Text = "Underline", Width = 80 };
            chb_strikeout = new CheckEdit { Text = "Strikeout", Width = 80 };
            btn_ok = new SimpleButton { Text = "OK", Width = 80, DialogResult = DialogResult.OK };
            btn_cancel = new SimpleButton { Text = "Cancel", Width = 80, DialogResult = DialogResult.Cancel };

            var font = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32, Padding = new Padding(2) };
            font.Controls.AddRange(new Control[] { new LabelControl { Text = "Font" }, edit_font, new LabelControl { Text = "Height" }, te_height,
                new LabelControl { Text = "Width ratio" }, te_ratio, new LabelControl { Text = "Colour" }, edit_color });
            var style = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 28, Padding = new Padding(2) };
            style.Controls.AddRange(new Control[] { chb_bold, chb_italic, chb_underline, chb_strikeout });
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            buttons.Controls.AddRange(new Control[] { btn_cancel, btn_ok });

            Controls.Add(te_content);
            Controls.Add(style);
            Controls.Add(font);
            Controls.Add(buttons);
            AcceptButton = btn_ok;
            CancelButton = btn_cancel;
            Text = "Multi-line Text";
            ClientSize = new Size(560, 300);
            StartPosition = FormStartPosition.CenterParent;
        }
    }

    public class UltrasonicConnectorForm : FBDInputDialogBase
    {
        private readonly TextEdit m_location;
        private readonly TextEdit m_partNumber;
        private readonly SpinEdit m_columns;
        private readonly SpinEdit m_rows;
        private readonly TextEdit m_option;
        /// <summary>
        /// Holds an empty instance until Accept succeeds and replaces it.
        /// </summary>
        public FBDConnectorUIInfo _fci = new FBDConnectorUIInfo();

        public UltrasonicConnectorForm(IHarnessDesign design)
        {
            Text = "Ultrasonic Connector";
            m_location = AddRow("Location name", new TextEdit());
            m_partNumber = AddRow("Part number", new TextEdit());
            m_columns = AddRow("Cavities per row", new SpinEdit());
            m_columns.Value = 2;
            m_rows = AddRow("Rows", new SpinEdit());
            m_rows.Value = 1;
            m_option = AddRow("Option", new TextEdit());
            ClientSize = new Size(360, 240);
        }

        /// <summary>
        /// Shows a message and returns false when the location is blank or whitespace, or when
        /// either count is below one. Otherwise it builds a new _fci from the trimmed text and
        /// returns true.
        /// </summary>
        protected override bool Accept()
        {
            if (string.IsNullOrWhiteSpace(m_location.Text))
            {
                XtraMessageBox.Show("Enter the location name.");
                return false;
            }
            if (m_columns.Value < 1 || m_rows.Value < 1)
            {
                XtraMessageBox.Show("The connector needs at least one row of one cavity.");
                return false;
            }
            _fci = new FBDConnectorUIInfo
            {
                LocationName = m_location.Text.Trim(),
                Option = m_option.Text.Trim()
            };
            // The same trimmed part number fills both the internal and the manufacturer number.
            _fci.ConnDBInfo.InternalNumber = m_partNumber.Text.Trim();
            _fci.ConnDBInfo.ManufacturerNumber = m_partNumber.Text.Trim();
            _fci.ConnDBInfo.Width = (double)m_columns.Value;
            _fci.ConnDBInfo.Height = (double)m_rows.Value;
            // The cast to int comes after the multiplication: 4 columns and 3 rows give Width 4,
            // Height 3 and 12 cavities, and the cast drops any fraction of the product.
            _fci.ConnDBInfo.NumberOfCavities = (int)(m_columns.Value * m_rows.Value);
            return true;
        }
    }
}
