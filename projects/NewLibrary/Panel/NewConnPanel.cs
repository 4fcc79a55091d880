// Written from its callers (033 FrmLibrary.Common_btn_new_Click, ConnectorPanel.OnControlAdded)
// because no file of the tree holds it: the "new connector" dialog. The callers
// show it with NewLibraryHelper.ShowFlyoutDialog (which hosts Controls[0]) and, on OK, read
// _newConn and _newCavity and save both (ConnectorPanel.CreateConnector). As the sibling dialogs
// (NewCablePanel, NewTerminalPanel) do, Save stays disabled until the required fields are filled and
// the part number is not in the connector map; the connector and its cavity point at each other and
// the cavity holds the details numbered 1..NumberOfCavities, as the library import builds them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPresentor.Network;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using NetDataPkg;
using NetDataPkg.NewLibData;
using ProjectSystem;

namespace NewLibrary.Panel
{
    public class NewConnPanel : XtraUserControl
    {
        public Connector _newConn;
        public Cavity _newCavity;

        public NewConnPanel(Dictionary<string, Connector> connectorMap, AboveApp app)
        {
            // The manufacturers the connector panel offers (ConnectorPanel.InitializeData, same database).
            var dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.SymbolGraphicEditor.ToString());
            var mfrMap = NetObjGetter.FindDocuments<Manufacturer>(dbName, CollectionNames.Manufacturer);
            var partNumbers = new HashSet<string>(connectorMap.Values.Select(c => c.PartNumber));

            var layout = new TableLayoutPanel { Size = new Size(420, 300), ColumnCount = 2, Padding = new Padding(12) };
            TextEdit Field(string caption, Control editor)
            {
                layout.Controls.Add(new LabelControl { Text = caption, AutoSize = true });
                editor.Width = 250;
                layout.Controls.Add(editor);
                return editor as TextEdit;
            }
            var partNumber = Field("Part number *", new TextEdit());
            var internalNumber = Field("Internal number", new TextEdit());
            var series = Field("Series", new TextEdit());
            var cavities = Field("Number of cavities *", new SpinEdit());
            var gender = (ComboBoxEdit)Field("Gender", new ComboBoxEdit());
            var subType = (ComboBoxEdit)Field("Sub type", new ComboBoxEdit());
            var manufacturer = (ComboBoxEdit)Field("Manufacturer", new ComboBoxEdit());
            var description = Field("Description", new TextEdit());
            gender.Properties.Items.AddRange(new[] { "Male", "Female" });
            subType.Properties.Items.AddRange(new[] { "General", "Multi", "Earth" });
            manufacturer.Properties.Items.AddRange(mfrMap.Values.Select(m => m.Name).OrderBy(n => n).ToArray());
            foreach (var combo in new[] { gender, subType, manufacturer })
                combo.Properties.TextEditStyle = TextEditStyles.HideTextEditor;

            var save = new SimpleButton { Text = "Save", DialogResult = DialogResult.OK, Enabled = false };
            var cancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel };
            layout.Controls.Add(save);
            layout.Controls.Add(cancel);

            EventHandler check = (s, e) =>
            {
                int.TryParse(cavities.Text, out var n);
                var pn = partNumber.Text.Trim();
                save.Enabled = pn.Length > 0 && !partNumbers.Contains(pn) && n > 0;
            };
            partNumber.TextChanged += check;
            cavities.TextChanged += check;

            save.Click += (s, e) =>
            {
                var conn = new Connector
                {
                    PartNumber = partNumber.Text.Trim(),
                    InternalNumber = internalNumber.Text.Trim(),
                    Series = series.Text.Trim(),
                    NumberOfCavities = int.Parse(cavities.Text),
                    Gender = gender.Text,
                    SubType = subType.Text,
                    Manufacturer = manufacturer.Text,
                    Description = description.Text.Trim(),
                };
                var cavity = new Cavity { ParentId = conn.Id };
                conn.CavityId = cavity.Id;
                for (int i = 1; i <= conn.NumberOfCavities; i++)
                    cavity.CavityDetails.Add(new CavityDetail { Number = i });
                _newConn = conn;
                _newCavity = cavity;
            };
            Controls.Add(layout);
            Size = layout.Size;
        }
    }
}
