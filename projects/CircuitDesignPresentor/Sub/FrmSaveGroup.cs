// Written from its caller because no file of the tree held it: DrawingCmdMgr.SaveGroup shows it and,
// on OK, hands SubHelper.SaveGroup the group records (_result: the "TYPE,group,name" lines that
// SubHelper.GetSaveGroupStrList builds from the active MFG design, the same records the group text
// file holds and FrmLoadGroup loads back) and the texts typed here (info, user, group count, name,
// description). SaveGroup reads the count as a whole number, so it starts as the number of groups in
// the records. Layout in code, captions plain English.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using DevExpress.XtraEditors;

namespace CircuitDesignPresentor.Sub
{
    public class FrmSaveGroup : XtraForm
    {
        public List<string> _result;
        public TextEdit textEdit_info;
        public TextEdit textEdit_user;
        public TextEdit textEdit_cnt;
        public TextEdit textEdit_name;
        public TextEdit textEdit_des;

        public FrmSaveGroup(IApp app)
        {
            InitializeComponent();
            _result = SubHelper.GetSaveGroupStrList(app) ?? new List<string>();
            textEdit_user.Text = AccessConfigService.AccessConfiguration.User;
            textEdit_name.Text = app.ActiveDesign == null ? string.Empty : app.ActiveDesign.Name;
            textEdit_cnt.Text = _result.Select(l => l.Split(',')).Where(d => d.Length >= 3)
                .Select(d => d[1]).Distinct().Count().ToString();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            int cnt;
            if (!int.TryParse(textEdit_cnt.Text, out cnt))
            {
                XtraMessageBox.Show("Please enter the group count as a whole number.");
                DialogResult = DialogResult.None;
            }
        }

        private void InitializeComponent()
        {
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            textEdit_info = new TextEdit();
            textEdit_user = new TextEdit();
            textEdit_cnt = new TextEdit();
            textEdit_name = new TextEdit();
            textEdit_des = new TextEdit();
            var rows = new[] { Tuple.Create("Info", textEdit_info), Tuple.Create("User", textEdit_user),
                Tuple.Create("Group count", textEdit_cnt), Tuple.Create("Name", textEdit_name),
                Tuple.Create("Description", textEdit_des) };
            for (int i = 0; i < rows.Length; i++)
            {
                layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
                layout.Controls.Add(new Label { Text = rows[i].Item1, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleLeft }, 0, i);
                rows[i].Item2.Dock = DockStyle.Fill;
                layout.Controls.Add(rows[i].Item2, 1, i);
            }
            var btnOk = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Width = 80 };
            var btnCancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Width = 80 };
            btnOk.Click += btnOk_Click;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            layout.Controls.Add(buttons, 1, rows.Length);
            layout.RowCount = rows.Length + 1;
            Controls.Add(layout);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(360, 200);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            Text = "Save Group";
        }
    }
}
