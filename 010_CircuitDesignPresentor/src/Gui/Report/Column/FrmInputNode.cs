/*
 * Dialog that asks for a name and a root check box choice, which the caller reads through the
 * public controls; the OK and Cancel buttons carry the dialog results. Pressing Return in the name
 * box clicks OK only when some text has been entered, and the Cancel key closes the form.
 */
using System;
using System.Windows.Forms;
// using Lemonade.CommView; (no file declares this namespace)

namespace CircuitDesignPresentor.Gui.Report.Column
{
    public partial class FrmInputNode : DevExpress.XtraEditors.XtraForm
    {
        public FrmInputNode()
        {
            InitializeComponent();
            this.KeyDown += new KeyEventHandler(InputNodeNameDialog_KeyDown);
            this._teName.KeyDown += new KeyEventHandler(_teName_KeyDown);
        }
        private void _teName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // With an empty name, Return does nothing; otherwise PerformClick yields the OK
                // result just as a mouse click would.
                if(!String.IsNullOrEmpty(this._teName.Text))
                {
                    this._btnOk.PerformClick();
                }
            }
        }
        private void InputNodeNameDialog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Cancel)
            {
                this.Close();
            }
        }
    }
}
