// Written from its caller (073 AboveApp.UploadSymbolXml) because no file of the tree held it: picks
// the CSV tables and the XML symbol files the symbol XML upload (ProjectSystem.Util.SymbolXmlUploader)
// reads. The caller reads CSVFiles and XmlFiles after OK. Layout in code.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CircuitDesignPresentor.Gui.Etc
{
    public class FrmSymbolXmlSelector : XtraForm
    {
        private readonly ListBoxControl lbcCsv = new ListBoxControl();
        private readonly ListBoxControl lbcXml = new ListBoxControl();

        public List<string> CSVFiles { get; } = new List<string>();
        public List<string> XmlFiles { get; } = new List<string>();

        public FrmSymbolXmlSelector()
        {
            SuspendLayout();
            AddList(lbcCsv, "btnAddCsv", "CSV tables...", 12, CSVFiles, "CSV files (*.csv)|*.csv");
            AddList(lbcXml, "btnAddXml", "XML symbols...", 212, XmlFiles, "XML files (*.xml)|*.xml");
            var btnOk = new SimpleButton { Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(236, 262), Size = new Size(75, 23) };
            var btnCancel = new SimpleButton { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(317, 262), Size = new Size(75, 23) };
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(404, 297);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Symbol xml uploader";
            ResumeLayout(false);
        }

        // A list of chosen files with the button that adds files to it through an open dialog.
        private void AddList(ListBoxControl list, string name, string caption, int x, List<string> files, string filter)
        {
            list.Location = new Point(x, 41);
            list.Size = new Size(180, 210);
            var add = new SimpleButton { Name = name, Text = caption, Location = new Point(x, 12), Size = new Size(180, 23) };
            add.Click += (s, e) =>
            {
                using (var ofd = new OpenFileDialog { Filter = filter, Multiselect = true })
                {
                    if (ofd.ShowDialog(this) != DialogResult.OK) return;
                    foreach (string file in ofd.FileNames)
                    {
                        if (files.Contains(file)) continue;
                        files.Add(file);
                        list.Items.Add(file);
                    }
                }
            };
            Controls.Add(list);
            Controls.Add(add);
        }
    }
}
