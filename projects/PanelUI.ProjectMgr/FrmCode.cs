// Written from its callers (045/068 PnlHarnessCode.AddHarnessCode, 068 PnlPartNumberTable) because
// no file of the tree held it. The dialog that adds or edits one code row: a code and its
// description, shown beside the calling panel and filled with the row's values when editing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PanelUI.ProjectMgr
{
    /// <summary>
    /// A small dialog that takes one code and its description. The constructor places it at the
    /// caller's screen point and fills the two boxes by position from the values list. It sets the
    /// caption and then keeps OK enabled only while the code has non-blank text. After OK the
    /// caller reads Code, which is trimmed, and Desc, which is kept as typed. Setting CodeType
    /// after construction rebuilds the caption.
    /// </summary>
    public class FrmCode : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraEditors.LabelControl lblCode;
        private DevExpress.XtraEditors.LabelControl lblDesc;
        private DevExpress.XtraEditors.TextEdit teCode;
        private DevExpress.XtraEditors.TextEdit teDesc;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private string _codeType = string.Empty;
        private readonly bool _isAdd;

        /// <param name="isAdd">true to add a new code, false to edit one.</param>
        /// <param name="location">Screen point the dialog opens at.</param>
        /// <param name="values">When editing: the row's code and description, in that order.</param>
        public FrmCode(bool isAdd, Point location, List<string> values)
        {
            InitializeComponent();
            // Must be set before UpdateCaption below, which reads it to choose "Add" or "Edit".
            _isAdd = isAdd;
            // Without Manual the form would use its default start position and ignore the Location
            // given next.
            this.StartPosition = FormStartPosition.Manual;
            this.Location = location;
            // A null or short list leaves the matching box empty; with one value only the code is
            // filled.
            if (values != null && values.Count > 0) teCode.Text = values[0];
            if (values != null && values.Count > 1) teDesc.Text = values[1];
            UpdateCaption();
            // Sets the state for the prefilled text, since the handler below reacts only to later
            // edits; a code of only spaces keeps OK disabled.
            btnOk.Enabled = teCode.Text.Trim().Length > 0;
            teCode.TextChanged += (s, e) => btnOk.Enabled = teCode.Text.Trim().Length > 0;
        }

        /// <summary>What kind of code is edited ("Harness" ...); shown in the caption.</summary>
        public string CodeType
        {
            get { return _codeType; }
            // Null is stored as empty, so the caption falls back to plain "Code".
            set { _codeType = value ?? string.Empty; UpdateCaption(); }
        }

        public string Code { get { return teCode.Text.Trim(); } }

        public string Desc { get { return teDesc.Text; } }

        private void UpdateCaption()
        {
            // With CodeType "Harness" and isAdd true this gives "Add Harness Code"; with an empty
            // type and isAdd false it gives "Edit Code".
            string what = string.IsNullOrEmpty(_codeType) ? "Code" : _codeType + " Code";
            this.Text = (_isAdd ? "Add " : "Edit ") + what;
        }

        private void InitializeComponent()
        {
            this.lblCode = new DevExpress.XtraEditors.LabelControl();
            this.lblDesc = new DevExpress.XtraEditors.LabelControl();
            this.teCode = new DevExpress.XtraEditors.TextEdit();
            this.teDesc = new DevExpress.XtraEditors.TextEdit();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.lblCode.Location = new Point(12, 15);
            this.lblCode.Name = "lblCode";
            this.lblCode.Text = "Code";
            this.teCode.Location = new Point(100, 12);
            this.teCode.Name = "teCode";
            this.teCode.Size = new Size(220, 20);
            this.lblDesc.Location = new Point(12, 41);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Text = "Description";
            this.teDesc.Location = new Point(100, 38);
            this.teDesc.Name = "teDesc";
            this.teDesc.Size = new Size(220, 20);
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(164, 70);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.Text = "OK";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(245, 70);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(334, 105);
            this.Controls.Add(this.lblCode);
            this.Controls.Add(this.teCode);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.teDesc);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCode";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
