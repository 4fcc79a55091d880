// Written from its callers because no file of the tree held it: the insert-information dialog of
// the MFG contact context menu (073 ContactCxtMenuController). It gets the selected contacts and,
// after OK, the caller writes PartNo, InsertGroup1, InsertGroup2 and Press into each contact's
// InsertInfo under the keys "PartNo", "IG1", "IG2" and "Press". The fields start with the first
// contact's values. Layout in code, captions plain English.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage.Entity.MFG;
using DevExpress.XtraEditors;

namespace CircuitDesignPresentor.Gui.MFG.Etc
{
    public class FrmInsertObject : XtraForm
    {
        private readonly TextBox _txtPartNo = new TextBox();
        private readonly TextBox _txtIG1 = new TextBox();
        private readonly TextBox _txtIG2 = new TextBox();
        private readonly TextBox _txtPress = new TextBox();

        public FrmInsertObject(List<WhpaContact> contacts)
        {
            Text = "Insert Information";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(320, 170);

            var first = contacts != null && contacts.Count > 0 ? contacts[0].InsertInfo : null;
            AddRow(0, "Part No.", _txtPartNo, first, "PartNo");
            AddRow(1, "Insert Group 1", _txtIG1, first, "IG1");
            AddRow(2, "Insert Group 2", _txtIG2, first, "IG2");
            AddRow(3, "Press", _txtPress, first, "Press");

            var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(150, 135), Size = new Size(75, 25) };
            var cancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(235, 135), Size = new Size(75, 25) };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string PartNo => _txtPartNo.Text;
        public string InsertGroup1 => _txtIG1.Text;
        public string InsertGroup2 => _txtIG2.Text;
        public string Press => _txtPress.Text;

        private void AddRow(int row, string caption, TextBox box, Dictionary<string, string> values, string key)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(10, 13 + row * 30), AutoSize = true });
            box.Location = new Point(110, 10 + row * 30);
            box.Width = 200;
            if (values != null && values.TryGetValue(key, out var v)) box.Text = v;
            Controls.Add(box);
        }
    }
}
