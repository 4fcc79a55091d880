// Written from its caller because no file of the tree held it: the dialog SelectSlotTool (053
// CreationTool/SelectSlotTool.cs) opens on a picked slot to place a fuse, relay or diode. It gets the
// circuits of the slot's cavities (circuit name -> option expression), the design and the library's
// etc parts by id; it returns the chosen part in m_dbFuseRelayDiode and the option text in
// m_textOption. The list offers the parts whose material type names a fuse, relay or diode (the kinds
// SelectSlotTool tells apart by their material type), the option box the options of the slot's
// circuits. Layout in code; captions plain English.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using WiringSystem.Model.Parts;

namespace WiringSystem.Presentor.Gui
{
    public class Insert_FuseAndRelay : XtraForm
    {
        private static readonly string[] Kinds = { "FUSE", "RELAY", "DIODE" };

        private readonly List<EtcPart> m_parts;
        private ComboBoxEdit m_kind;
        private TextEdit m_filter;
        private ListView m_list;
        private ComboBoxEdit m_option;
        private SimpleButton m_ok;
        private SimpleButton m_cancel;

        /// <summary>The chosen fuse, relay or diode.</summary>
        public EtcPart m_dbFuseRelayDiode;
        /// <summary>The option expression given to the placed part.</summary>
        public string m_textOption = string.Empty;

        public Insert_FuseAndRelay(Dictionary<string, string> circuitNameFilterMap, IHarnessDesign design, Dictionary<string, EtcPart> etcDbMap)
        {
            InitializeComponent();
            m_parts = (etcDbMap ?? new Dictionary<string, EtcPart>()).Values
                .Where(p => KindOf(p) != null)
                .OrderBy(p => p.InternalNumber).ToList();
            foreach (var option in (circuitNameFilterMap ?? new Dictionary<string, string>()).Values
                         .Where(o => !string.IsNullOrEmpty(o)).Distinct())
                m_option.Properties.Items.Add(option);
            if (m_option.Properties.Items.Count == 1) m_option.Text = m_option.Properties.Items[0].ToString();
            FillList();
        }

        private static string KindOf(EtcPart part)
        {
            string type = (part.MaterialType ?? "").ToUpper();
            return Kinds.FirstOrDefault(k => type.Contains(k));
        }

        private void FillList()
        {
            string kind = m_kind.Text;
            string filter = m_filter.Text.Trim().ToUpper();
            m_list.BeginUpdate();
            m_list.Items.Clear();
            foreach (var part in m_parts)
            {
                if (kind != "ALL" && KindOf(part) != kind) continue;
                if (filter.Length > 0 && !(part.InternalNumber ?? "").ToUpper().Contains(filter)
                    && !(part.ManufacturerNumber ?? "").ToUpper().Contains(filter)
                    && !(part.Description ?? "").ToUpper().Contains(filter)) continue;
                var item = new ListViewItem(new[] { KindOf(part), part.InternalNumber, part.ManufacturerNumber, part.Description }) { Tag = part };
                m_list.Items.Add(item);
            }
            m_list.EndUpdate();
        }

        private void Accept()
        {
            if (m_list.SelectedItems.Count == 0)
            {
                XtraMessageBox.Show("Select a fuse, relay or diode.");
                return;
            }
            m_dbFuseRelayDiode = (EtcPart)m_list.SelectedItems[0].Tag;
            m_textOption = m_option.Text.Trim();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            m_kind = new ComboBoxEdit { Width = 90, Text = "ALL" };
            m_kind.Properties.Items.Add("ALL");
            foreach (var k in Kinds) m_kind.Properties.Items.Add(k);
            m_kind.EditValueChanged += (s, e) => FillList();
            m_filter = new TextEdit { Width = 180 };
            m_filter.EditValueChanged += (s, e) => FillList();
            m_list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            m_list.Columns.Add("Kind", 60);
            m_list.Columns.Add("Internal number", 140);
            m_list.Columns.Add("Manufacturer number", 140);
            m_list.Columns.Add("Description", 220);
            m_list.DoubleClick += (s, e) => Accept();
            m_option = new ComboBoxEdit { Width = 260 };
            m_ok = new SimpleButton { Text = "OK", Width = 80 };
            m_ok.Click += (s, e) => Accept();
            m_cancel = new SimpleButton { Text = "Cancel", Width = 80, DialogResult = DialogResult.Cancel };

            var top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32, Padding = new Padding(4) };
            top.Controls.AddRange(new Control[] { new LabelControl { Text = "Kind" }, m_kind, new LabelControl { Text = "Search" }, m_filter });
            var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, Padding = new Padding(4) };
            bottom.Controls.AddRange(new Control[] { new LabelControl { Text = "Option" }, m_option, m_ok, m_cancel });

            Controls.Add(m_list);
            Controls.Add(top);
            Controls.Add(bottom);
            AcceptButton = m_ok;
            CancelButton = m_cancel;
            Text = "Insert Fuse / Relay / Diode";
            ClientSize = new Size(600, 420);
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
