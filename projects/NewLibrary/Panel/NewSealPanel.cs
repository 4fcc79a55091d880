// Written from its caller (033 FrmLibrary.Common_btn_new_Click) because no file of the tree holds it:
// the "new seal" dialog, shown with NewLibraryHelper.ShowFlyoutDialog (which hosts
// Controls[0]); on OK the caller reads _newSeal and saves it (SealPanel.CreateSeal). As in the
// sibling dialogs, Save stays disabled until the part number is filled and not in the seal map and
// the outside-diameter range (the seal's own attribute) reads as numbers, minimum not above maximum.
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
    public class NewSealPanel : XtraUserControl
    {
        public Seal _newSeal;

        public NewSealPanel(Dictionary<string, Seal> sealMap, AboveApp app)
        {
            var partNumbers = new HashSet<string>(sealMap.Values.Select(s => s.PartNumber));
            var layout = new TableLayoutPanel { Size = new Size(420, 240), ColumnCount = 2, Padding = new Padding(12) };
            TextEdit Field(string caption)
            {
                var editor = new TextEdit { Width = 250 };
                layout.Controls.Add(new LabelControl { Text = caption, AutoSize = true });
                layout.Controls.Add(editor);
                return editor;
            }
            var partNumber = Field("Part number *");
            var internalNumber = Field("Internal number");
            var manufacturer = Field("Manufacturer");
            var minimum = Field("Outside diameter min *");
            var maximum = Field("Outside diameter max *");
            var description = Field("Description");

            var save = new SimpleButton { Text = "Save", DialogResult = DialogResult.OK, Enabled = false };
            var cancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel };
            layout.Controls.Add(save);
            layout.Controls.Add(cancel);

            EventHandler check = (s, e) =>
            {
                var pn = partNumber.Text.Trim();
                save.Enabled = pn.Length > 0 && !partNumbers.Contains(pn)
                    && double.TryParse(minimum.Text, out var min) && double.TryParse(maximum.Text, out var max) && min <= max;
            };
            foreach (var edit in new[] { partNumber, minimum, maximum })
                edit.TextChanged += check;

            save.Click += (s, e) =>
            {
                var seal = new Seal
                {
                    PartNumber = partNumber.Text.Trim(),
                    InternalNumber = internalNumber.Text.Trim(),
                    Manufacturer = manufacturer.Text.Trim(),
                    Description = description.Text.Trim(),
                };
                seal.OutsideDiameterRange.Minimum = double.Parse(minimum.Text);
                seal.OutsideDiameterRange.Maximum = double.Parse(maximum.Text);
                _newSeal = seal;
            };
            Controls.Add(layout);
            Size = layout.Size;
        }
    }
}
