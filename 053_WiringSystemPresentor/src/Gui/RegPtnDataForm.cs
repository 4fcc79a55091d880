/*
 * Collects extra part-list values in a modal dialog. On OK, the control values are copied into the
 * public fields and DialogResult is set to OK. Callers read the fields after ShowDialog returns
 * OK.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace WiringSystem.Presentor.Gui
{
    public partial class RegPtnDataForm : XtraForm
    {
        #region Field
        /// <summary>
        /// These fields are filled only by the OK click; until then they hold their defaults:
        /// false, 0 and null.
        /// </summary>
        public bool _chk;
        public int _stp;
        public string _eco;
        public string _bno;
        public string _bco;
        public string _mod;
        public string _mk1;
        public string _mk2;
        public string _spf;
        #endregion Field

        #region Constructor
        public RegPtnDataForm()
        {
            InitializeComponent();
        }
        #endregion Constructor

        #region Event

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            _chk = chkEdit_chk.Checked;
            // Keeps the dialog open if the box is empty (the user deleted the "0"), or
            // the value is past int.MaxValue; either way DialogResult stays unset.
            if (!int.TryParse(textEdit_stp.Text, out _stp))
            {
                textEdit_stp.Focus();
                return;
            }
            // Text values are copied exactly as entered, including empty strings, with no trimming
            // or checks.
            _eco = textEdit_eco.Text;
            _bno = textEdit_bno.Text;
            _bco = textEdit_bco.Text;
            _mod = textEdit_mod.Text;
            _mk1 = textEdit_mk1.Text;
            _mk2 = textEdit_mk2.Text;
            _spf = textEdit_spf.Text;

            // Closes a form shown with ShowDialog and returns OK to the caller.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void textEdit_stp_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Drops every typed character except digits and backspace, so a minus sign cannot be
            // typed.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != Convert.ToChar(System.Windows.Forms.Keys.Back))
                e.Handled = true;
        }
        #endregion Event
    }
}
