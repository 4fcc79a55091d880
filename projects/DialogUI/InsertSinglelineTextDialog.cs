// Written from its callers because no file of the tree holds it: CircuitDesignPresentor's
// GUIUtil.GetTextProperties(InsertSinglelineTextDialog) and ProjectSystem's
// CircuitUtilCmdMgr.SetInpuTextDlg read and fill these controls. It is the one-line text dialog
// whose font, height, colour and style sit in a tool bar above the text box.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DialogUI
{
    /// <summary>
    /// A dialog for one line of text: the text box te_string under a tool bar with the bold,
    /// italic, strike-out and underline toggles and the font, height and colour editors.
    /// </summary>
    public partial class InsertSinglelineTextDialog : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// A fixed-size dialog for one line of text, with its font, height, colour and bold,
        /// italic, strike-out and underline settings in a tool bar docked at the top. The fields
        /// are public so callers can preset them before showing the dialog and read them back
        /// afterwards. The bar editors keep their values in EditValue, and the toggles keep their
        /// check state. When the dialog is shown, the text box gets focus with its content
        /// selected, so typing replaces any preset text.
        /// </summary>
        public BarManager barManager;
        public Bar bar_tools;
        public BarButtonItem bar_btn_bold;
        public BarButtonItem bar_btn_italic;
        public BarButtonItem bar_btn_strike;
        public BarButtonItem bar_btn_underline;
        public BarEditItem bar_edit_font;
        public BarEditItem bar_edit_height;
        public BarEditItem bar_edit_color;
        public TextEdit te_string;
        public SimpleButton btn_ok;
        public SimpleButton btn_cancel;
        private RepositoryItemFontEdit repositoryItemFontEdit;
        private RepositoryItemTextEdit repositoryItemHeightEdit;
        private RepositoryItemColorEdit repositoryItemColorEdit;

        public InsertSinglelineTextDialog()
        {
            InitializeComponent();
            this.Shown += (s, e) => { te_string.Focus(); te_string.SelectAll(); };
        }

        /// <summary>
        /// Enter accepts and Escape cancels by setting DialogResult directly before the base
        /// handling runs; other keys pass straight through.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
                DialogResult = DialogResult.Cancel;
            else if (keyData == Keys.Enter)
                DialogResult = DialogResult.OK;

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// The colour editor starts at black. The barManager setup is wrapped in BeginInit and
        /// EndInit, so its items and repository editors are all registered before the bar is laid
        /// out.
        /// </summary>
        private void InitializeComponent()
        {
            this.barManager = new BarManager();
            this.bar_tools = new Bar(this.barManager, "Text");
            this.repositoryItemFontEdit = new RepositoryItemFontEdit();
            this.repositoryItemHeightEdit = new RepositoryItemTextEdit();
            this.repositoryItemColorEdit = new RepositoryItemColorEdit();
            this.bar_edit_font = new BarEditItem() { Caption = "Font", Edit = this.repositoryItemFontEdit, Width = 140 };
            this.bar_edit_height = new BarEditItem() { Caption = "Height", Edit = this.repositoryItemHeightEdit, Width = 50 };
            this.bar_edit_color = new BarEditItem() { Caption = "Color", Edit = this.repositoryItemColorEdit, Width = 60, EditValue = Color.Black };
            this.bar_btn_bold = new BarButtonItem() { Caption = "B", ButtonStyle = BarButtonStyle.Check };
            this.bar_btn_italic = new BarButtonItem() { Caption = "I", ButtonStyle = BarButtonStyle.Check };
            this.bar_btn_strike = new BarButtonItem() { Caption = "S", ButtonStyle = BarButtonStyle.Check };
            this.bar_btn_underline = new BarButtonItem() { Caption = "U", ButtonStyle = BarButtonStyle.Check };
            this.te_string = new TextEdit();
            this.btn_ok = new SimpleButton();
            this.btn_cancel = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)this.barManager).BeginInit();
            this.SuspendLayout();

            this.barManager.Form = this;
            this.barManager.Bars.Add(this.bar_tools);
            this.barManager.Items.AddRange(new BarItem[] {
                this.bar_edit_font, this.bar_edit_height, this.bar_edit_color,
                this.bar_btn_bold, this.bar_btn_italic, this.bar_btn_strike, this.bar_btn_underline });
            this.barManager.RepositoryItems.AddRange(new RepositoryItem[] {
                this.repositoryItemFontEdit, this.repositoryItemHeightEdit, this.repositoryItemColorEdit });
            this.bar_tools.DockStyle = BarDockStyle.Top;
            this.bar_tools.AddItems(new BarItem[] {
                this.bar_edit_font, this.bar_edit_height, this.bar_edit_color,
                this.bar_btn_bold, this.bar_btn_italic, this.bar_btn_strike, this.bar_btn_underline });

            this.te_string.Location = new Point(12, 40);
            this.te_string.Size = new Size(400, 22);
            this.te_string.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;

            this.btn_ok.Text = "OK";
            this.btn_ok.DialogResult = DialogResult.OK;
            this.btn_ok.Location = new Point(256, 72);
            this.btn_ok.Size = new Size(75, 23);
            this.btn_cancel.Text = "Cancel";
            this.btn_cancel.DialogResult = DialogResult.Cancel;
            this.btn_cancel.Location = new Point(337, 72);
            this.btn_cancel.Size = new Size(75, 23);

            this.AcceptButton = this.btn_ok;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new Size(424, 106);
            this.Controls.Add(this.te_string);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Text";
            ((System.ComponentModel.ISupportInitialize)this.barManager).EndInit();
            this.ResumeLayout(false);
        }
    }
}
