// Written from its caller because no file of the tree held it, with the two small windows beside it:
// the symbol batch tool (SymbolBatchEditor, opened from the symbol panel) asks this dialog which
// update to run on the connector symbols (0 resize the cavities, 1 restyle the cavity number text,
// 2 remove the template labels) and which slice of them, by position in the name-sorted list
// (StartIndex) and count (BatchSize); SymbolProgressForm shows the progress text while it works and
// JWCavityResultForm the four name lists it ends with (adjusted, without cavity, already right,
// failed).
// Layout in code, captions plain English.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ProjectSystem.UI
{
    public class JWInputForm : XtraForm
    {
        private ComboBox _cmbUpdateType;
        private NumericUpDown _numStartIndex;
        private NumericUpDown _numBatchSize;
        private SimpleButton _btnOk;
        private SimpleButton _btnCancel;

        public JWInputForm()
        {
            InitializeComponent();
            _cmbUpdateType.SelectedIndex = 0;
        }

        /// <summary>0 resizes cavities, 1 restyles cavity number text, 2 removes template labels.</summary>
        public int UpdateType
        {
            get { return _cmbUpdateType.SelectedIndex; }
        }

        public int StartIndex
        {
            get { return (int)_numStartIndex.Value; }
        }

        public int BatchSize
        {
            get { return (int)_numBatchSize.Value; }
        }

        private void InitializeComponent()
        {
            var layout = new TableLayoutPanel();
            var lblUpdateType = new Label();
            var lblStartIndex = new Label();
            var lblBatchSize = new Label();
            var buttons = new FlowLayoutPanel();
            _cmbUpdateType = new ComboBox();
            _numStartIndex = new NumericUpDown();
            _numBatchSize = new NumericUpDown();
            _btnOk = new SimpleButton();
            _btnCancel = new SimpleButton();
            layout.SuspendLayout();
            buttons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_numStartIndex).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_numBatchSize).BeginInit();
            SuspendLayout();
            //
            // layout
            //
            layout.ColumnCount = 2;
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            layout.RowCount = 4;
            for (int i = 0; i < 3; i++) layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            layout.Dock = DockStyle.Fill;
            layout.Padding = new Padding(8);
            layout.Controls.Add(lblUpdateType, 0, 0);
            layout.Controls.Add(_cmbUpdateType, 1, 0);
            layout.Controls.Add(lblStartIndex, 0, 1);
            layout.Controls.Add(_numStartIndex, 1, 1);
            layout.Controls.Add(lblBatchSize, 0, 2);
            layout.Controls.Add(_numBatchSize, 1, 2);
            layout.Controls.Add(buttons, 1, 3);
            lblUpdateType.Text = "Update";
            lblStartIndex.Text = "Start at";
            lblBatchSize.Text = "Count";
            foreach (Label l in new[] { lblUpdateType, lblStartIndex, lblBatchSize })
            {
                l.Dock = DockStyle.Fill;
                l.TextAlign = ContentAlignment.MiddleLeft;
            }
            _cmbUpdateType.Name = "CmbUpdateType";
            _cmbUpdateType.Dock = DockStyle.Fill;
            _cmbUpdateType.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbUpdateType.Items.AddRange(new object[] { "Resize cavities", "Restyle cavity numbers", "Remove template labels" });
            _numStartIndex.Name = "NumStartIndex";
            _numStartIndex.Dock = DockStyle.Fill;
            _numStartIndex.Maximum = int.MaxValue;
            _numBatchSize.Name = "NumBatchSize";
            _numBatchSize.Dock = DockStyle.Fill;
            _numBatchSize.Minimum = 1;
            _numBatchSize.Maximum = int.MaxValue;
            _numBatchSize.Value = 100;   // chosen for this build (README, Values chosen)
            buttons.Dock = DockStyle.Fill;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Controls.Add(_btnCancel);
            buttons.Controls.Add(_btnOk);
            _btnOk.Name = "BtnOK";
            _btnOk.Text = "OK";
            _btnOk.DialogResult = DialogResult.OK;
            _btnCancel.Name = "BtnCancel";
            _btnCancel.Text = "Cancel";
            _btnCancel.DialogResult = DialogResult.Cancel;
            AcceptButton = _btnOk;
            CancelButton = _btnCancel;
            ClientSize = new Size(340, 160);
            Controls.Add(layout);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = GetType().Name;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Symbol batch update";
            ((System.ComponentModel.ISupportInitialize)_numBatchSize).EndInit();
            ((System.ComponentModel.ISupportInitialize)_numStartIndex).EndInit();
            buttons.ResumeLayout(false);
            layout.ResumeLayout(false);
            layout.PerformLayout();
            ResumeLayout(false);
        }
    }

    /// <summary>A small window that shows the batch tool's progress text until Complete is called.</summary>
    public class SymbolProgressForm : XtraForm
    {
        private readonly Label _lblProgress;

        public SymbolProgressForm()
        {
            _lblProgress = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Name = "LblProgress" };
            ClientSize = new Size(320, 80);
            Controls.Add(_lblProgress);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ControlBox = false;
            Name = GetType().Name;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Symbol batch update";
        }

        public void UpdateProgress(string text)
        {
            _lblProgress.Text = text;
            // The batch runs on the UI thread: paint the new text before the next symbol is loaded.
            _lblProgress.Refresh();
        }

        public void Complete()
        {
            UpdateProgress("Done");
        }
    }

    /// <summary>The batch tool's result: the symbol names of each of the four outcomes, one per line.</summary>
    public class JWCavityResultForm : XtraForm
    {
        public JWCavityResultForm(string adjusted, string noCavity, string satisfied, string errors)
        {
            var tabs = new TabControl { Dock = DockStyle.Fill, Name = "TabResults" };
            AddPage(tabs, "Adjusted", adjusted);
            AddPage(tabs, "No cavity", noCavity);
            AddPage(tabs, "Unchanged", satisfied);
            AddPage(tabs, "Failed", errors);
            ClientSize = new Size(420, 360);
            Controls.Add(tabs);
            Name = GetType().Name;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Symbol batch update result";
        }

        private static void AddPage(TabControl tabs, string caption, string names)
        {
            var page = new TabPage(caption);
            var text = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
            text.Text = (names ?? string.Empty).Replace("\n", Environment.NewLine);
            page.Controls.Add(text);
            tabs.TabPages.Add(page);
        }
    }
}
