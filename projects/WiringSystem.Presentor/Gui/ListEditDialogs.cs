// Written from their callers because no file of the tree held them (layout in code, captions plain
// English):
//   SetOptionListForm   PartListTable's "set options": the caller fills OptionlistBox with the option
//                       columns and m_OptonList with the same names; the user adds, removes and
//                       reorders options; after OK m_OptonList holds the list as edited.
//   SelectSimGroupForm  simRatioForm's step 4: the number of classes the similar part groups are put
//                       in, 1 to the number of groups (ClassCnt).
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace WiringSystem.Presentor.Gui
{
    /// <summary>
    /// A modal editor over an ordered list of option names. The list box is the working copy, and
    /// m_OptonList is overwritten from it only when OK is pressed.
    /// </summary>
    public class SetOptionListForm : XtraForm
    {
        public List<string> m_OptonList = new List<string>();
        public ListBoxControl OptionlistBox;
        private TextEdit m_newOption;

        public SetOptionListForm()
        {
            OptionlistBox = new ListBoxControl { Dock = DockStyle.Fill };
            m_newOption = new TextEdit { Width = 160 };
            var add = new SimpleButton { Text = "Add", Width = 70 };
            add.Click += (s, e) => AddOption();
            var remove = new SimpleButton { Text = "Remove", Width = 70 };
            // Remove does nothing when no row is selected (SelectedIndex is -1).
            remove.Click += (s, e) => { if (OptionlistBox.SelectedIndex >= 0) OptionlistBox.Items.RemoveAt(OptionlistBox.SelectedIndex); };
            var up = new SimpleButton { Text = "Up", Width = 50 };
            up.Click += (s, e) => Move(-1);
            var down = new SimpleButton { Text = "Down", Width = 60 };
            down.Click += (s, e) => Move(1);
            var tools = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            tools.Controls.AddRange(new Control[] { m_newOption, add, remove, up, down });
            var ok = new SimpleButton { Text = "OK", Width = 80 };
            ok.Click += (s, e) =>
            {
                // Rebuilds the list from the box in its shown order, so removals and moves count
                // only here. Cancel skips this, so the caller's list stays untouched.
                m_OptonList = OptionlistBox.Items.Cast<object>().Select(o => o.ToString()).ToList();
                DialogResult = DialogResult.OK;
                Close();
            };
            // Setting DialogResult on the button makes a modal ShowDialog close with Cancel
            // without any click handler.
            var cancel = new SimpleButton { Text = "Cancel", Width = 80, DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            // Docked controls are laid out from the last added to the first, so the bottom and top
            // panels take their strips first and the fill list box gets what is left.
            Controls.Add(OptionlistBox);
            Controls.Add(tools);
            Controls.Add(buttons);
            CancelButton = cancel;
            Text = "Option List";
            ClientSize = new Size(460, 380);
            StartPosition = FormStartPosition.CenterParent;
        }

        private void AddOption()
        {
            // Input is trimmed and upper-cased before storing, so " ab " is added as "AB".
            string option = m_newOption.Text.Trim().ToUpper();
            if (option.Length == 0) return;
            // Duplicates are found by exact string comparison with what the box holds. Items the
            // caller placed in another case will not match an upper-cased entry.
            if (OptionlistBox.Items.Cast<object>().Any(o => o.ToString() == option))
            {
                XtraMessageBox.Show("The list already holds " + option + ".");
                return;
            }
            OptionlistBox.Items.Add(option);
            m_newOption.Text = "";
        }

        private void Move(int step)
        {
            int i = OptionlistBox.SelectedIndex;
            int j = i + step;
            // Returns when nothing is selected or when the move would leave the list. With three
            // items and index 2 selected, Down gives j = 3, which is not less than 3, so nothing
            // happens.
            if (i < 0 || j < 0 || j >= OptionlistBox.Items.Count) return;
            object item = OptionlistBox.Items[i];
            OptionlistBox.Items.RemoveAt(i);
            OptionlistBox.Items.Insert(j, item);
            // Keeps the moved item selected, so repeated Up or Down clicks keep moving the same
            // item.
            OptionlistBox.SelectedIndex = j;
        }
    }

    public class SelectSimGroupForm : XtraForm
    {
        private readonly SpinEdit m_count;
        /// <summary>
        /// Starts as groupCount, but OK writes the spin value here before checking it. Read it only
        /// after a DialogResult.OK.
        /// </summary>
        public int ClassCnt;

        public SelectSimGroupForm(int groupCount)
        {
            ClassCnt = groupCount;
            m_count = new SpinEdit { Location = new Point(140, 14), Width = 80 };
            // The spin range is 1 to groupCount, and it starts at the maximum, which puts every
            // group in its own class.
            m_count.Properties.MinValue = 1;
            m_count.Properties.MaxValue = groupCount;
            m_count.Value = groupCount;
            var label = new LabelControl { Text = "Number of classes (1-" + groupCount + ")", Location = new Point(12, 17) };
            var ok = new SimpleButton { Text = "OK", Location = new Point(60, 50), Width = 80 };
            ok.Click += (s, e) =>
            {
                ClassCnt = (int)m_count.Value;
                // Checks the range again in the handler. With groupCount 0 no value passes, so OK
                // shows the message and the dialog never closes with OK.
                if (ClassCnt < 1 || ClassCnt > groupCount) { XtraMessageBox.Show("Choose 1 to " + groupCount + "."); return; }
                DialogResult = DialogResult.OK;
                Close();
            };
            var cancel = new SimpleButton { Text = "Cancel", Location = new Point(146, 50), Width = 80, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { label, m_count, ok, cancel });
            // Enter goes through the same validating click handler.
            AcceptButton = ok;
            CancelButton = cancel;
            Text = "Similar Part Classes";
            ClientSize = new Size(240, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
