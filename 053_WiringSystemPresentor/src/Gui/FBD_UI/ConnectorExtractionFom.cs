/*
 * A small dialog with two toggle buttons that act as mutually exclusive checkboxes. A button's
 * text is "√" when it is on and empty when it is off. The choice is mirrored into m_cebChk, which
 * the caller reads after the dialog closes with OK.
 */
using DevExpress.XtraEditors;
using System;
namespace WiringSystem.Presentor.Gui.FBD_UI
{
    public partial class ConnectorExtractionFom : XtraForm
    {
        /// <summary>
        /// Public so the opener can read the chosen mode; both flags stay false until a button is
        /// turned on.
        /// </summary>
        public ConnectorExtractionBoolChk m_cebChk = new ConnectorExtractionBoolChk();

        public ConnectorExtractionFom()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Turning this on clears the other button and its flag. Turning it off leaves both off,
        /// which OK then rejects.
        /// </summary>
        private void ConnectorExtractionBox_Click(object sender, EventArgs e)
        {
            if (ConnectorExtractionBox.Text == "")
            {
                ConnectorExtractionBox.Text = "√";
                OnlyLibraryInfoBox.Text = "";
                m_cebChk.LibraryInfoBox = false;
                m_cebChk.ConnectorExtractionBox = true;
            }
            else if (ConnectorExtractionBox.Text == "√")
            {
                ConnectorExtractionBox.Text = "";
                m_cebChk.ConnectorExtractionBox = false;
            }
        }

        private void OnlyLibraryInfoBox_Click(object sender, EventArgs e)
        {
            if (OnlyLibraryInfoBox.Text == "")
            {
                OnlyLibraryInfoBox.Text = "√";
                ConnectorExtractionBox.Text = "";
                m_cebChk.ConnectorExtractionBox = false;
                m_cebChk.LibraryInfoBox = true;
            }
            else if (OnlyLibraryInfoBox.Text == "√")
            {
                OnlyLibraryInfoBox.Text = "";
                m_cebChk.LibraryInfoBox = false;
            }
        }

        /// <summary>
        /// If neither box is on, setting DialogResult to None overrides the button's designer-set
        /// OK, so the form stays open.
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            if (ConnectorExtractionBox.Text == "" && OnlyLibraryInfoBox.Text == "")
            {
                XtraMessageBox.Show("박스에 체크 해주십시오.");
                ConnectorExtractionBox.Focus();
                DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }

    public class ConnectorExtractionBoolChk
    {
        public bool ConnectorExtractionBox;
        public bool LibraryInfoBox;

        public ConnectorExtractionBoolChk()
        {
            ConnectorExtractionBox = false;
            LibraryInfoBox = false;
        }
    }
}
