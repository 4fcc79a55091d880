// Written from its callers because no file of the tree held it: the Excel option/part-number
// inputs (073 ExcelInputUtil, both copies) stop when a value stands twice and list the doubled
// values here with a message. Layout in code.
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;

namespace ProjectSystem
{
    public class FrmError : XtraForm
    {
        private Label lblMessage;
        private GridControl gcErrors;
        private SimpleButton btnOk;

        public FrmError()
        {
            InitializeComponent();
        }

        /// <summary>Lists the options that stand more than once.</summary>
        public void SetDuplicateOptionErrorDataTable(List<string> options, string message)
        {
            SetErrorDataTable("Option", options, message);
        }

        /// <summary>Lists the part numbers that stand more than once.</summary>
        public void SetDuplicatePartnumberErrorDataTable(List<string> partNumbers, string message)
        {
            SetErrorDataTable("Part Number", partNumbers, message);
        }

        private void SetErrorDataTable(string column, List<string> values, string message)
        {
            var table = new DataTable();
            table.Columns.Add(column, typeof(string));
            if (values != null)
                foreach (string value in values) table.Rows.Add(value);
            lblMessage.Text = message;
            gcErrors.DataSource = table;
        }

        private void InitializeComponent()
        {
            lblMessage = new Label();
            gcErrors = new GridControl();
            btnOk = new SimpleButton();
            SuspendLayout();

            lblMessage.Location = new Point(12, 12);
            lblMessage.Size = new Size(360, 20);

            gcErrors.Location = new Point(12, 38);
            gcErrors.Size = new Size(360, 220);

            btnOk.Location = new Point(297, 268);
            btnOk.Size = new Size(75, 23);
            btnOk.Text = "OK";
            btnOk.DialogResult = DialogResult.OK;

            ClientSize = new Size(384, 303);
            Controls.Add(lblMessage);
            Controls.Add(gcErrors);
            Controls.Add(btnOk);
            AcceptButton = btnOk;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Error";
            ResumeLayout(false);
        }
    }
}
