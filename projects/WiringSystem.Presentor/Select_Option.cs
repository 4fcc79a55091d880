// Written from its caller because no file of the tree held it: FindHelper (053 Helper/FindHelper.CostPositionAndCircuitHighlight.cs,
// "VCIR (Find option)") lets the user pick options of the design's circuits with it, and reads the
// picked ones from m_result after OK.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace WiringSystem.Presentor
{
    /// <summary>
    /// A dialog listing options to tick; m_result holds the ticked ones after OK, in list order.
    /// </summary>
    public class Select_Option : XtraForm
    {
        public List<string> m_result = new List<string>();
        private readonly CheckedListBox m_list;
        private readonly SimpleButton m_ok;
        private readonly SimpleButton m_cancel;

        public Select_Option(List<string> options)
        {
            m_list = new CheckedListBox { Location = new Point(12, 12), Size = new Size(260, 300), CheckOnClick = true };
            m_list.Items.AddRange(options.Cast<object>().ToArray());
            m_ok = new SimpleButton { Text = "OK", Location = new Point(116, 322), DialogResult = DialogResult.OK };
            m_cancel = new SimpleButton { Text = "Cancel", Location = new Point(197, 322), DialogResult = DialogResult.Cancel };
            m_ok.Click += (s, e) => m_result = m_list.CheckedItems.Cast<object>().Select(o => o.ToString()).ToList();
            Controls.AddRange(new Control[] { m_list, m_ok, m_cancel });
            AcceptButton = m_ok;
            CancelButton = m_cancel;
            ClientSize = new Size(284, 356);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
        }
    }
}
