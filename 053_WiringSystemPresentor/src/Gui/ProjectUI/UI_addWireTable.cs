/*
 * Lets the user pick an Excel wire table file and hands its path back through m_wireTableText once
 * the form closes. Open fills the path box, Add copies the box into the field, and Cancel clears
 * it.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace WiringSystem.Presentor.Gui.ProjectUI
{
    public partial class UI_addWireTable : XtraForm
    {
        /// <summary>
        /// Read by the caller after closing: the path box text on Add, empty on Cancel, and null if
        /// the form closes any other way.
        /// </summary>
        public string m_wireTableText;

        public UI_addWireTable()
        {
            InitializeComponent();
        }
        private void sb_wireListOpen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "Excel통합문서|*.xls;*.xlsx|Excel(*.xls)|*.xls|Excel(*.xlsx)|*.xlsx";
                openFileDialog.Title = "Wire Table Select";
                openFileDialog.ShowDialog();
                // Copies FileName whichever dialog button was pressed.
                te_wireListPath.Text = openFileDialog.FileName.ToString();
            }
        }
        private void sb_addRevision_Click(object sender, EventArgs e)
        {
            // The path box stays editable, so Add returns whatever text it holds, typed or chosen.
            m_wireTableText = te_wireListPath.Text;
            this.Close();
        }
        private void sb_Cancel_Click(object sender, EventArgs e)
        {
            m_wireTableText = "";
            this.Close();
        }
    }
}
