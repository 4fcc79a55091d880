// Written from their callers because no file of the tree held them. CostHelper (053
// OptionBom_CostTeam/CostHelper.cs) reads the six cost fields of the design's connector housings from
// the library into CostCodes, keyed by internal number (GetHousingCostCode), and SetHousingCostCode
// opens CompareDbCostCode on the library entries of those housings: one row per entry with the code
// and note stored in the library next to the ones of the design's map; "Apply" writes the design's
// values into the checked entries through CostHelper.DbUpdate. Layout in code; captions plain English.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace WiringSystem.Presentor.OptionBom_CostTeam
{
    /// <summary>The cost code and note of a part, for the normal, box (B) and high-voltage (H) cases.</summary>
    public class CostCodes
    {
        public CostCodes()
        {
            CostCode = CostNote = CostCodeB = CostNoteB = CostCodeH = CostNoteH = "";
        }

        public string CostCode { get; set; }
        public string CostNote { get; set; }
        public string CostCodeB { get; set; }
        public string CostNoteB { get; set; }
        public string CostCodeH { get; set; }
        public string CostNoteH { get; set; }
    }

    public class CompareDbCostCode : XtraForm
    {
        private readonly string m_user;
        private readonly List<CostDBGridItem> m_items;
        private readonly Dictionary<string, CostCodes> m_codeMap;
        private ListView m_list;
        public LabelControl labelControl1;
        public LabelControl labelControl2;

        public CompareDbCostCode(string user, List<CostDBGridItem> dbItems, Dictionary<string, CostCodes> codeMap)
        {
            m_user = user;
            m_items = dbItems ?? new List<CostDBGridItem>();
            m_codeMap = codeMap ?? new Dictionary<string, CostCodes>();
            InitializeComponent();
            Fill();
        }

        private void Fill()
        {
            m_list.BeginUpdate();
            m_list.Items.Clear();
            foreach (var item in m_items)
            {
                CostCodes design;
                m_codeMap.TryGetValue(item.TalrimexCode ?? "", out design);
                design = design ?? new CostCodes();
                bool differs = item.CostCode != design.CostCode || item.CostCodeB != design.CostCodeB || item.CostCodeH != design.CostCodeH;
                var row = new ListViewItem(new[] { item.TalrimexCode, item.DBCategory, item.CostCode, design.CostCode, item.CostCodeB, design.CostCodeB, item.CostCodeH, design.CostCodeH, item.Description })
                { Tag = item, Checked = differs };
                if (differs) row.BackColor = Color.LightYellow;
                m_list.Items.Add(row);
            }
            m_list.EndUpdate();
            labelControl1.Text = "User: " + m_user + "   Entries: " + m_items.Count;
        }

        private void Apply()
        {
            int n = 0;
            foreach (ListViewItem row in m_list.Items)
            {
                if (!row.Checked) continue;
                var item = (CostDBGridItem)row.Tag;
                CostCodes design;
                if (!m_codeMap.TryGetValue(item.TalrimexCode ?? "", out design)) continue;
                CostHelper.DbUpdate(item.DBCategory, item.ID, design.CostCode, design.CostNote, design.CostCodeB, design.CostNoteB, design.CostCodeH, design.CostNoteH);
                item.CostCode = design.CostCode; item.CostNote = design.CostNote;
                item.CostCodeB = design.CostCodeB; item.CostNoteB = design.CostNoteB;
                item.CostCodeH = design.CostCodeH; item.CostNoteH = design.CostNoteH;
                n++;
            }
            Fill();
            XtraMessageBox.Show(n + " library entries updated.");
        }

        private void InitializeComponent()
        {
            labelControl1 = new LabelControl { Dock = DockStyle.Top, Height = 22 };
            labelControl2 = new LabelControl { Dock = DockStyle.Top, Height = 22 };
            m_list = new ListView { Dock = DockStyle.Fill, View = View.Details, CheckBoxes = true, FullRowSelect = true };
            foreach (var c in new[] { "Code", "Category", "Library code", "Design code", "Library code B", "Design code B", "Library code H", "Design code H", "Description" })
                m_list.Columns.Add(c, 110);
            var apply = new SimpleButton { Text = "Apply design codes", Width = 140 };
            apply.Click += (s, e) => Apply();
            var close = new SimpleButton { Text = "Close", Width = 80 };
            close.Click += (s, e) => Close();
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            buttons.Controls.AddRange(new Control[] { close, apply });
            Controls.Add(m_list);
            Controls.Add(labelControl2);
            Controls.Add(labelControl1);
            Controls.Add(buttons);
            Text = "Compare Cost Codes";
            ClientSize = new Size(1000, 520);
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
