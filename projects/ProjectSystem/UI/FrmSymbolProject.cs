// Written from its callers because no file of the tree held it: the symbol project dialog.
// SymbolProjectCreator shows it to name a new symbol project and choose its part kind (GetName,
// GetCategory: the tree node's category, a CircuitDesignPackage.PartType as an int, as the symbol
// tree shows it); SymbolProjectEditor calls Edit with the project's name and category first and
// reads the new name (the kind of an existing project stays). An empty name keeps the dialog open,
// as in the folder dialog. Layout in code, captions plain English.
using System;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage;
using DevExpress.XtraEditors;
using Localization;
using LocalizationPackage;

namespace ProjectSystem.UI
{
    public class FrmSymbolProject : XtraForm
    {
        private TextBox _txtName;
        private ComboBox _cboCategory;
        private SimpleButton _btnOk;
        private SimpleButton _btnCancel;

        public FrmSymbolProject()
        {
            InitializeComponent();
            foreach (PartType type in Enum.GetValues(typeof(PartType))) _cboCategory.Items.Add(type);
            _cboCategory.SelectedIndex = _cboCategory.Items.Count > 0 ? 0 : -1;
        }

        /// <summary>Shows an existing project: its name to change and its kind, which stays.</summary>
        public void Edit(string name, int category)
        {
            _txtName.Text = name;
            _cboCategory.SelectedItem = (PartType)category;
            _cboCategory.Enabled = false;
        }

        public string GetName { get { return _txtName.Text; } }

        public int GetCategory { get { return _cboCategory.SelectedItem == null ? 0 : (int)(PartType)_cboCategory.SelectedItem; } }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(GetName))
            {
                MenuLocalizer localizer = LocalizerUtil.GetMenuLocalizer();
                XtraMessageBox.Show(localizer.GetCaption(MenuStrings.NameNullInfo), localizer.GetCaption(MenuStrings.NullInfo), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _txtName.Focus();
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            var layout = new TableLayoutPanel();
            var lblName = new Label();
            var lblCategory = new Label();
            var buttons = new FlowLayoutPanel();
            _txtName = new TextBox();
            _cboCategory = new ComboBox();
            _btnOk = new SimpleButton();
            _btnCancel = new SimpleButton();
            layout.SuspendLayout();
            SuspendLayout();
            //
            // layout
            //
            layout.ColumnCount = 2;
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            layout.RowCount = 3;
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            layout.Dock = DockStyle.Fill;
            layout.Padding = new Padding(8);
            layout.Controls.Add(lblName, 0, 0);
            layout.Controls.Add(_txtName, 1, 0);
            layout.Controls.Add(lblCategory, 0, 1);
            layout.Controls.Add(_cboCategory, 1, 1);
            layout.Controls.Add(buttons, 1, 2);
            lblName.Text = "Name";
            lblName.Dock = DockStyle.Fill;
            lblName.TextAlign = ContentAlignment.MiddleLeft;
            lblCategory.Text = "Part kind";
            lblCategory.Dock = DockStyle.Fill;
            lblCategory.TextAlign = ContentAlignment.MiddleLeft;
            _txtName.Name = "TxtName";
            _txtName.Dock = DockStyle.Fill;
            _txtName.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Return) _btnOk.PerformClick();
                if (e.KeyCode == Keys.Escape) DialogResult = DialogResult.Cancel;
            };
            _cboCategory.Name = "CboCategory";
            _cboCategory.Dock = DockStyle.Fill;
            _cboCategory.DropDownStyle = ComboBoxStyle.DropDownList;
            buttons.Dock = DockStyle.Fill;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Controls.Add(_btnCancel);
            buttons.Controls.Add(_btnOk);
            _btnOk.Name = "BtnOk";
            _btnOk.Text = "OK";
            _btnOk.Click += BtnOk_Click;
            _btnCancel.Name = "BtnCancel";
            _btnCancel.Text = "Cancel";
            _btnCancel.DialogResult = DialogResult.Cancel;
            //
            // FrmSymbolProject
            //
            AcceptButton = _btnOk;
            CancelButton = _btnCancel;
            ClientSize = new Size(360, 130);
            Controls.Add(layout);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmSymbolProject";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Symbol project";
            layout.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
