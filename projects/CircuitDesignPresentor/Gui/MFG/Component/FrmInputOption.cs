// Written from its callers because no file of the tree held it: the option command
// (CircuitDesignCommands' CreateInputOptionCommand) asks with it for the option expression it then
// stamps on the picked parts, and the MFG text editing (ProjectSystem's CircuitUtilCmdMgr) opens it
// on an option label to change the expression; on OK both read te_OptionBox.Text. An expression the
// option check refuses is shown red and keeps the dialog open, as the tube form does.
using System;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using DevExpress.XtraEditors;
using ZenbeNex;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    /// <summary>
    /// Option expression of the MFG parts and bundles, new or edited on its label.
    /// </summary>
    public class FrmInputOption : XtraForm
    {
        public TextEdit te_OptionBox;
        private LabelControl lb_option;
        private SimpleButton btn_ok;
        private SimpleButton btn_cancel;
        private ICircuitDesign _design;
        private bool _optionChk = true;

        public FrmInputOption(ICircuitDesign design)
        {
            _design = design;
            InitializeComponent();
        }

        /// <summary>
        /// Opens on an option label: the box starts with the label's expression.
        /// </summary>
        public FrmInputOption(ICircuitDesign design, TextFigure optionText)
            : this(design)
        {
            if (optionText != null)
                te_OptionBox.Text = optionText.Text;
        }

        private void te_OptionBox_EditValueChanged(object sender, EventArgs e)
        {
            _optionChk = OptHelper.InvalidOptionExpressionCheck(te_OptionBox.Text);
            te_OptionBox.ForeColor = _optionChk ? Color.Black : Color.Red;
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            if (!_optionChk)
            {
                XtraMessageBox.Show("The option expression is not valid.");
                te_OptionBox.Focus();
                DialogResult = DialogResult.None;
            }
        }

        private void InitializeComponent()
        {
            this.lb_option = new LabelControl();
            this.te_OptionBox = new TextEdit();
            this.btn_ok = new SimpleButton();
            this.btn_cancel = new SimpleButton();
            this.SuspendLayout();

            this.lb_option.Name = "lb_option";
            this.lb_option.Text = "Option";
            this.lb_option.Location = new Point(12, 15);
            this.lb_option.Size = new Size(60, 20);

            this.te_OptionBox.Name = "te_OptionBox";
            this.te_OptionBox.Location = new Point(80, 12);
            this.te_OptionBox.Size = new Size(240, 20);
            this.te_OptionBox.EditValueChanged += new EventHandler(this.te_OptionBox_EditValueChanged);

            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Text = "OK";
            this.btn_ok.DialogResult = DialogResult.OK;
            this.btn_ok.Location = new Point(164, 46);
            this.btn_ok.Size = new Size(75, 23);
            this.btn_ok.Click += new EventHandler(this.btn_ok_Click);

            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Text = "Cancel";
            this.btn_cancel.DialogResult = DialogResult.Cancel;
            this.btn_cancel.Location = new Point(245, 46);
            this.btn_cancel.Size = new Size(75, 23);

            this.Controls.Add(this.lb_option);
            this.Controls.Add(this.te_OptionBox);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_cancel);

            this.AcceptButton = this.btn_ok;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new Size(334, 81);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FrmInputOption";
            this.Text = "Input option";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
