// Written from its caller because no file of the tree held it: LabelTool shows this dialog before a
// label is placed on a segment and, on OK, takes the label's name from te_name and its description
// from me_description; an empty name cancels the tool.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    /// <summary>
    /// Name and description of a new MFG label.
    /// </summary>
    public class FrmAddLabel : XtraForm
    {
        /// <summary>
        /// Public so the caller can read the text after OK; the form never checks it, so an empty
        /// name still closes with OK.
        /// </summary>
        public TextEdit te_name;
        public MemoEdit me_description;
        private LabelControl lb_name;
        private LabelControl lb_description;
        private SimpleButton btn_ok;
        private SimpleButton btn_cancel;

        public FrmAddLabel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// No handler runs on the buttons: each closes the dialog through its DialogResult, and
        /// AcceptButton and CancelButton make them the form's default and cancel keys.
        /// </summary>
        private void InitializeComponent()
        {
            this.lb_name = new LabelControl();
            this.te_name = new TextEdit();
            this.lb_description = new LabelControl();
            this.me_description = new MemoEdit();
            this.btn_ok = new SimpleButton();
            this.btn_cancel = new SimpleButton();
            this.SuspendLayout();

            this.lb_name.Name = "lb_name";
            this.lb_name.Text = "Name";
            this.lb_name.Location = new Point(12, 15);
            this.lb_name.Size = new Size(80, 20);

            this.te_name.Name = "te_name";
            this.te_name.Location = new Point(100, 12);
            this.te_name.Size = new Size(220, 20);

            this.lb_description.Name = "lb_description";
            this.lb_description.Text = "Description";
            this.lb_description.Location = new Point(12, 45);
            this.lb_description.Size = new Size(80, 20);

            this.me_description.Name = "me_description";
            this.me_description.Location = new Point(100, 42);
            this.me_description.Size = new Size(220, 80);

            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Text = "OK";
            this.btn_ok.DialogResult = DialogResult.OK;
            this.btn_ok.Location = new Point(164, 134);
            this.btn_ok.Size = new Size(75, 23);

            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Text = "Cancel";
            this.btn_cancel.DialogResult = DialogResult.Cancel;
            this.btn_cancel.Location = new Point(245, 134);
            this.btn_cancel.Size = new Size(75, 23);

            this.Controls.Add(this.lb_name);
            this.Controls.Add(this.te_name);
            this.Controls.Add(this.lb_description);
            this.Controls.Add(this.me_description);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_cancel);

            this.AcceptButton = this.btn_ok;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new Size(334, 169);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FrmAddLabel";
            this.Text = "Add label";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
