// Written from its caller (033 FrmLibrary.Common_btn_new_Click) because no file of the tree holds it:
// the "new ETC part" dialog (covers, retainers, blanks and other sub-items), shown
// with NewLibraryHelper.ShowFlyoutDialog (which hosts Controls[0]); on OK the caller reads _newETC and
// saves it (ETCPanel.CreateETC). The type is picked from the types the ETC map already holds; as in
// the sibling dialogs, Save stays disabled until the part number is filled and not in the map and a
// type is chosen.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NetDataPkg.NewLibData;
using ProjectSystem;

namespace NewLibrary.Panel
{
    public class NewEtcPanel : XtraUserControl
    {
        public ETC _newETC;

        public NewEtcPanel(Dictionary<string, ETC> etcMap, AboveApp app)
        {
            var partNumbers = new HashSet<string>(etcMap.Values.Select(x => x.PartNumber));
            var layout = new TableLayoutPanel { Size = new Size(420, 220), ColumnCount = 2, Padding = new Padding(12) };
            T Field<T>(string caption, T editor) where T : Control
            {
                editor.Width = 250;
                layout.Controls.Add(new LabelControl { Text = caption, AutoSize = true });
                layout.Controls.Add(editor);
                return editor;
            }
            var partNumber = Field("Part number *", new TextEdit());
            var type = Field("Type *", new ComboBoxEdit());
            var internalNumber = Field("Internal number", new TextEdit());
            var manufacturer = Field("Manufacturer", new TextEdit());
            var description = Field("Description", new TextEdit());
            type.Properties.Items.AddRange(etcMap.Values.Select(x => x.Type).Where(t => !string.IsNullOrEmpty(t)).Distinct().OrderBy(t => t).ToArray());

            var save = new SimpleButton { Text = "Save", DialogResult = DialogResult.OK, Enabled = false };
            var cancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel };
            layout.Controls.Add(save);
            layout.Controls.Add(cancel);

            EventHandler check = (s, e) =>
            {
                var pn = partNumber.Text.Trim();
                save.Enabled = pn.Length > 0 && !partNumbers.Contains(pn) && type.Text.Trim().Length > 0;
            };
            partNumber.TextChanged += check;
            type.TextChanged += check;

            save.Click += (s, e) => _newETC = new ETC
            {
                PartNumber = partNumber.Text.Trim(),
                Type = type.Text.Trim(),
                InternalNumber = internalNumber.Text.Trim(),
                Manufacturer = manufacturer.Text.Trim(),
                Description = description.Text.Trim(),
            };
            Controls.Add(layout);
            Size = layout.Size;
        }
    }
}
