// Written from its caller (033 ConnectorPanel) because no file of the tree holds it:
// the cavity-list popup that edits the selected cavities at once. ConnectorPanel shows it with
// Show(barManager, gc_cavityList, point) and, on OnModifyCavity, writes the four values to every
// selected row (ConnectorPanel.ModifyCavity: WP_Type, Direction, Blank, BlankId). The choices are the
// ones the cavity grid's own editors offer: "", W, T, P and U, L, R, D; the blanks come from the
// blanking map the panel loads (part number shown, id handed on).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using NetDataPkg.NewLibData;
using ProjectSystem;

namespace NewLibrary.Panel.SubPanel
{
    public class ConnectorCavityEditPopup : PopupControlContainer
    {
        /// <summary>wpType, direction, blank part number, blank id.</summary>
        public event Action<string, string, string, string> OnModifyCavity;

        private readonly Dictionary<string, ETC> _blankingMap;
        private readonly ComboBoxEdit _wpType = new ComboBoxEdit();
        private readonly ComboBoxEdit _direction = new ComboBoxEdit();
        private readonly ComboBoxEdit _blank = new ComboBoxEdit();

        public ConnectorCavityEditPopup(Dictionary<string, ETC> blankingMap, AboveApp app)
        {
            // The map is the panel's own instance, refilled in place, so the blank list is read
            // each time the popup opens.
            _blankingMap = blankingMap;
            Size = new Size(240, 130);

            _wpType.Properties.Items.AddRange(new[] { "", "W", "T", "P" });
            _direction.Properties.Items.AddRange(new[] { "U", "L", "R", "D" });
            var row = 8;
            foreach (var (caption, combo) in new[] { ("WP type", _wpType), ("Direction", _direction), ("Blank", _blank) })
            {
                combo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                combo.SetBounds(90, row, 140, 22);
                Controls.Add(new LabelControl { Text = caption, Location = new Point(8, row + 3) });
                Controls.Add(combo);
                row += 30;
            }
            var apply = new SimpleButton { Text = "Apply", Bounds = new Rectangle(150, row, 80, 24) };
            apply.Click += (s, e) =>
            {
                var pn = _blank.Text ?? "";
                var blank = _blankingMap.Values.FirstOrDefault(b => b.PartNumber == pn);
                OnModifyCavity?.Invoke(_wpType.Text ?? "", _direction.Text ?? "", pn, blank == null ? "" : blank.Id);
                HidePopup();
            };
            Controls.Add(apply);
            Popup += (s, e) =>
            {
                _blank.Properties.Items.Clear();
                _blank.Properties.Items.Add("");
                _blank.Properties.Items.AddRange(_blankingMap.Values.Select(b => b.PartNumber).OrderBy(p => p).ToArray());
            };
        }
    }
}
