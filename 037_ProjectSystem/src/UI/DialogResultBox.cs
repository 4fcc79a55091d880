/*
 * Shows a topmost message window that uses the first argument as its title and the second as its
 * label, and closes with OK when the button is clicked.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ProjectSystem.UI
{
    public partial class DialogResultBox : XtraForm
    {
        public DialogResultBox(string text,string caption)
        {
            InitializeComponent();

            TopMost = true;

            Text = text;
            labelControlbox.Text = caption;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {

        }

        private void DialogResultBox_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing without a result, such as through the title-bar close box, gives Cancel, and
            // that is reported to the caller as No.
            if(this.DialogResult == DialogResult.Cancel)
            {
                this.DialogResult = DialogResult.No;
            }
        }
    }
}
