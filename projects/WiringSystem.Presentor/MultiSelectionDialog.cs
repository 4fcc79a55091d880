// Written from its callers because no file of the tree held it: DesignDataExcelInput (053
// Tool/DesignDataExcelInput.cs) and CircuitCheckDataGenForm let the user choose harness items and
// Excel sheets with it and read selectedItem after OK. The second argument is true where several
// choices are taken (harness items, part-list sheets, the ECD's wire and part lists) and false for
// the tooling-list sheet, so it allows more than one choice.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace WiringSystem.Presentor
{
    /// <summary>
    /// A dialog listing items to tick, one or several; selectedItem holds the ticked ones after OK.
    /// </summary>
    public class MultiSelectionDialog : XtraForm
    {
        public List<string> selectedItem = new List<string>();
        private readonly bool m_multiSelect;
        private readonly CheckedListBox m_list;
        private readonly SimpleButton m_ok;
        private readonly SimpleButton m_cancel;

        public MultiSelectionDialog(IEnumerable<string> items, bool multiSelect)
        {
            m_multiSelect = multiSelect;
            m_list = new CheckedListBox { Location = new Point(12, 12), Size = new Size(300, 260), CheckOnClick = true };
            m_list.Items.AddRange(items.Cast<object>().ToArray());
            m_list.ItemCheck += OnItemCheck;
            m_ok = new SimpleButton { Text = "OK", Location = new Point(156, 282), DialogResult = DialogResult.OK };
            m_cancel = new SimpleButton { Text = "Cancel", Location = new Point(237, 282), DialogResult = DialogResult.Cancel };
            m_ok.Click += (s, e) => selectedItem = m_list.CheckedItems.Cast<object>().Select(o => o.ToString()).ToList();
            Controls.AddRange(new Control[] { m_list, m_ok, m_cancel });
            AcceptButton = m_ok;
            CancelButton = m_cancel;
            ClientSize = new Size(324, 316);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
        }

        // With a single choice, ticking an item unticks the others.
        private void OnItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (m_multiSelect || e.NewValue != CheckState.Checked) return;
            for (int i = 0; i < m_list.Items.Count; i++)
                if (i != e.Index && m_list.GetItemChecked(i)) m_list.SetItemChecked(i, false);
        }
    }
}
