// Written from its callers because no file of the tree holds it (the class name is chosen for this
// build): the strip at the bottom of a main module on which the module shown puts its command
// buttons through BaseControl.BottomPanel.InitializeButtons.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CircuitDesignPresentor.Mvc.Helper
{
    /// <summary>A row of command buttons, right-aligned, replaced as a whole for each module.</summary>
    public class BottomButtonPanel : PanelControl
    {
        private const int ButtonWidth = 100;
        private const int ButtonHeight = 28;
        private const int Gap = 6;

        public BottomButtonPanel()
        {
            Dock = DockStyle.Bottom;
            Height = ButtonHeight + 2 * Gap;
        }

        /// <summary>Removes the buttons shown and shows one button per entry, in list order.</summary>
        public void InitializeButtons(IEnumerable<ButtonInfo> buttons)
        {
            var shown = new List<Control>();
            foreach (Control c in Controls) shown.Add(c);
            foreach (Control old in shown)
            {
                Controls.Remove(old);
                old.Dispose();
            }
            if (buttons == null) return;

            var created = new List<Control>();
            foreach (ButtonInfo info in buttons)
            {
                if (info == null) continue;
                var button = (Control)Activator.CreateInstance(info.Type ?? typeof(SimpleButton));
                button.Name = info.Name;
                button.Text = info.Text;
                button.Size = new Size(ButtonWidth, ButtonHeight);
                var simple = button as SimpleButton;
                if (simple != null && info.Image != null) simple.Image = info.Image;
                MouseEventHandler handler = info.mouseEventHandler;
                if (handler != null)
                    button.Click += (s, e) => handler(s, e as MouseEventArgs ?? new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                created.Add(button);
            }

            // Laid out from the right edge, so the last entry is the right-most button.
            int x = ClientSize.Width - Gap;
            for (int i = created.Count - 1; i >= 0; i--)
            {
                x -= ButtonWidth;
                created[i].Location = new Point(x, Gap);
                created[i].Anchor = AnchorStyles.Top | AnchorStyles.Right;
                x -= Gap;
            }
            Controls.AddRange(created.ToArray());
        }
    }
}
