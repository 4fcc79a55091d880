// Written from its callers (045/068 PnlOption) because no file of the tree held it. The dialog
// that adds or edits one option row of the project: name, description and the obsolete and
// variant flags, shown beside the calling panel and filled with the row's values when editing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PanelUI.ProjectMgr
{
    /// <summary>
    /// A dialog that adds or edits one option: a name, a description and two flags. The constructor
    /// places it at the given screen point and sets an Add or Edit caption. It fills the fields
    /// from the values list by position, taking a flag only when that value is a boxed bool. OK
    /// stays enabled only while the name has non-blank text. After OK the caller reads Option
    /// trimmed, Desc as typed, and the two check states.
    /// </summary>
    public class FrmOpt : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraEditors.LabelControl lblOption;
        private DevExpress.XtraEditors.LabelControl lblDesc;
        private DevExpress.XtraEditors.TextEdit teOption;
        private DevExpress.XtraEditors.TextEdit teDesc;
        private DevExpress.XtraEditors.CheckEdit ceObsolete;
        private DevExpress.XtraEditors.CheckEdit ceVariant;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        /// <param name="isAdd">true to add a new option, false to edit one.</param>
        /// <param name="location">Screen point the dialog opens at.</param>
        /// <param name="values">When editing: the row's name, description, obsolete and variant
        /// values, in that order (the first four columns of the option grid).</param>
        public FrmOpt(bool isAdd, Point location, List<object> values)
        {
            InitializeComponent();
            this.Text = isAdd ? "Add Option" : "Edit Option";
            // Manual is what makes the Location on the next line take effect.
            this.StartPosition = FormStartPosition.Manual;
            this.Location = location;
            // Each value is read only when the list is long enough and the entry is not null;
            // other values are turned into text with ToString.
            if (values != null && values.Count > 0 && values[0] != null) teOption.Text = values[0].ToString();
            if (values != null && values.Count > 1 && values[1] != null) teDesc.Text = values[1].ToString();
            // Only a real bool sets the box: a string "True" or a database null value leaves it
            // unchecked.
            if (values != null && values.Count > 2 && values[2] is bool) ceObsolete.Checked = (bool)values[2];
            if (values != null && values.Count > 3 && values[3] is bool) ceVariant.Checked = (bool)values[3];
            // Sets the state for the prefilled name, since TextChanged fires only on later edits;
            // a name of only spaces keeps OK off.
            btnOk.Enabled = teOption.Text.Trim().Length > 0;
            teOption.TextChanged += (s, e) => btnOk.Enabled = teOption.Text.Trim().Length > 0;
        }

        /// <summary>
        /// Trimmed, so "  A1 " is returned as "A1"; the description below is not trimmed.
        /// </summary>
        public string Option { get { return teOption.Text.Trim(); } }

        public string Desc { get { return teDesc.Text; } }

        public bool Obsolete { get { return ceObsolete.Checked; } }

        public bool Variant { get { return ceVariant.Checked; } }

        private void InitializeComponent()
        {
            this.lblOption = new DevExpress.XtraEditors.LabelControl();
            this.lblDesc = new DevExpress.XtraEditors.LabelControl();
            this.teOption = new DevExpress.XtraEditors.TextEdit();
            this.teDesc = new DevExpress.XtraEditors.TextEdit();
            this.ceObsolete = new DevExpress.XtraEditors.CheckEdit();
            this.ceVariant = new DevExpress.XtraEditors.CheckEdit();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.lblOption.Location = new Point(12, 15);
            this.lblOption.Name = "lblOption";
            this.lblOption.Text = "Option";
            this.teOption.Location = new Point(100, 12);
            this.teOption.Name = "teOption";
            this.teOption.Size = new Size(220, 20);
            this.lblDesc.Location = new Point(12, 41);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Text = "Description";
            this.teDesc.Location = new Point(100, 38);
            this.teDesc.Name = "teDesc";
            this.teDesc.Size = new Size(220, 20);
            this.ceObsolete.Location = new Point(100, 64);
            this.ceObsolete.Name = "ceObsolete";
            this.ceObsolete.Size = new Size(100, 20);
            this.ceObsolete.Text = "Obsolete";
            this.ceVariant.Location = new Point(210, 64);
            this.ceVariant.Name = "ceVariant";
            this.ceVariant.Size = new Size(100, 20);
            this.ceVariant.Text = "Variant";
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(164, 96);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.Text = "OK";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(245, 96);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(334, 131);
            this.Controls.Add(this.lblOption);
            this.Controls.Add(this.teOption);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.teDesc);
            this.Controls.Add(this.ceObsolete);
            this.Controls.Add(this.ceVariant);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmOpt";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
