// Written from its callers because no file of the tree held it: the dialog of a symbol page template
// (a sheet drawn in the symbol editor). PnlNewSymbol, NewSymbolDiagramCreator and SymbolDiagramEditor
// create it with the drawing's name, its tree category, its sheet (null for a new drawing) and
// whether the drawing is open, and after OK read GetDesignName, GetSheet and GetViewSize, as they read
// FrmSymbolDesign for the other symbol drawings. A template's view is its sheet, so the view size is
// the sheet's width and height; the grid step is an integer as in FrmSymbolDesign. The size of an
// open drawing is not changed here.
// Layout in code, captions plain English.
using System;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using DevExpress.XtraEditors;
using Localization;
using LocalizationPackage;

namespace ProjectSystem.UI
{
    public class FrmSymbolTemplate : XtraForm
    {
        private readonly CircuitSheet _sheet;

        private TextBox _txtName;
        private NumericUpDown _numWidth;
        private NumericUpDown _numHeight;
        private NumericUpDown _numGridStep;
        private SimpleButton _btnOk;
        private SimpleButton _btnCancel;

        public FrmSymbolTemplate(string name, int category, CircuitSheet sheet, bool isLive)
        {
            _sheet = sheet != null ? new CircuitSheet(sheet) : new CircuitSheet();
            InitializeComponent();
            _txtName.Text = name ?? string.Empty;
            _numWidth.Value = Clamp(_numWidth, _sheet.Width);
            _numHeight.Value = Clamp(_numHeight, _sheet.Height);
            // A new sheet has no grid step yet (-1): the symbol editor's step of 2 is offered.
            _numGridStep.Value = Clamp(_numGridStep, _sheet.GridStepX > 0 ? _sheet.GridStepX : 2);
            _numWidth.Enabled = !isLive;
            _numHeight.Enabled = !isLive;
        }

        public string GetDesignName
        {
            get { return _txtName.Text; }
        }

        /// <summary>The sheet with the dialog's size and grid step.</summary>
        public CircuitSheet GetSheet
        {
            get
            {
                _sheet.Width = (double)_numWidth.Value;
                _sheet.Height = (double)_numHeight.Value;
                _sheet.GridStepX = (double)_numGridStep.Value;
                _sheet.GridStepY = (double)_numGridStep.Value;
                return _sheet;
            }
        }

        public Size GetViewSize
        {
            get { return new Size((int)_numWidth.Value, (int)_numHeight.Value); }
        }

        private static decimal Clamp(NumericUpDown editor, double value)
        {
            return Math.Max(editor.Minimum, Math.Min(editor.Maximum, (decimal)value));
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_txtName.Text))
            {
                MenuLocalizer localizer = LocalizerUtil.GetMenuLocalizer();
                XtraMessageBox.Show(localizer.GetCaption(MenuStrings.NameNullInfo), localizer.GetCaption(MenuStrings.NullInfo), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DialogResult = DialogResult.None;
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            var layout = new TableLayoutPanel();
            var lblName = new Label();
            var lblWidth = new Label();
            var lblHeight = new Label();
            var lblGridStep = new Label();
            var buttons = new FlowLayoutPanel();
            _txtName = new TextBox();
            _numWidth = new NumericUpDown();
            _numHeight = new NumericUpDown();
            _numGridStep = new NumericUpDown();
            _btnOk = new SimpleButton();
            _btnCancel = new SimpleButton();
            layout.SuspendLayout();
            buttons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_numWidth).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_numHeight).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_numGridStep).BeginInit();
            SuspendLayout();
            //
            // layout
            //
            layout.ColumnCount = 2;
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            layout.RowCount = 5;
            for (int i = 0; i < 4; i++) layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            layout.Dock = DockStyle.Fill;
            layout.Padding = new Padding(8);
            layout.Controls.Add(lblName, 0, 0);
            layout.Controls.Add(_txtName, 1, 0);
            layout.Controls.Add(lblWidth, 0, 1);
            layout.Controls.Add(_numWidth, 1, 1);
            layout.Controls.Add(lblHeight, 0, 2);
            layout.Controls.Add(_numHeight, 1, 2);
            layout.Controls.Add(lblGridStep, 0, 3);
            layout.Controls.Add(_numGridStep, 1, 3);
            layout.Controls.Add(buttons, 1, 4);
            //
            // labels
            //
            lblName.Text = "Name";
            lblWidth.Text = "Width";
            lblHeight.Text = "Height";
            lblGridStep.Text = "Grid step";
            foreach (Label l in new[] { lblName, lblWidth, lblHeight, lblGridStep })
            {
                l.Dock = DockStyle.Fill;
                l.TextAlign = ContentAlignment.MiddleLeft;
            }
            //
            // editors
            //
            _txtName.Name = "TxtTemplateName";
            _txtName.Dock = DockStyle.Fill;
            _numWidth.Name = "NumWidth";
            _numWidth.Dock = DockStyle.Fill;
            _numWidth.Maximum = 100000;
            _numHeight.Name = "NumHeight";
            _numHeight.Dock = DockStyle.Fill;
            _numHeight.Maximum = 100000;
            // The symbol editor accepts grid steps of 1 to 100 (FrmSymbolDesign).
            _numGridStep.Name = "NumGridStep";
            _numGridStep.Dock = DockStyle.Fill;
            _numGridStep.Minimum = 1;
            _numGridStep.Maximum = 100;
            //
            // buttons
            //
            buttons.Dock = DockStyle.Fill;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Controls.Add(_btnCancel);
            buttons.Controls.Add(_btnOk);
            _btnOk.Name = "BtnOK";
            _btnOk.Text = "OK";
            _btnOk.Click += BtnOk_Click;
            _btnCancel.Name = "BtnCancel";
            _btnCancel.Text = "Cancel";
            _btnCancel.DialogResult = DialogResult.Cancel;
            //
            // FrmSymbolTemplate
            //
            AcceptButton = _btnOk;
            CancelButton = _btnCancel;
            ClientSize = new Size(360, 190);
            Controls.Add(layout);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = GetType().Name;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Page template";
            ((System.ComponentModel.ISupportInitialize)_numGridStep).EndInit();
            ((System.ComponentModel.ISupportInitialize)_numHeight).EndInit();
            ((System.ComponentModel.ISupportInitialize)_numWidth).EndInit();
            buttons.ResumeLayout(false);
            layout.ResumeLayout(false);
            layout.PerformLayout();
            ResumeLayout(false);
        }
    }
}
