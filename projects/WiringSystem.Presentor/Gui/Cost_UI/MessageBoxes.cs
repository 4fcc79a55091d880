// Written from its callers because no file of the tree held them: the small message boxes of the
// cost screens. MessBox shows one message with an OK button (new MessBox(text).ShowDialog());
// YesNoBox asks a question under a title and answers DialogResult.Yes or DialogResult.No
// (callers return on No).
using System.Drawing;
using System.Windows.Forms;

namespace WiringSystem.Presentor.Gui.Cost_UI
{
    /// <summary>
    /// A modal box with a message and an OK button.
    /// </summary>
    public class MessBox : Form
    {
        public MessBox(string message) : this("Message", message)
        {
        }

        public MessBox(string title, string message)
        {
            Text = title;
            Message = message;
            BuildLayout(this, message, new[] { MakeButton("OK", DialogResult.OK) });
            AcceptButton = CancelButton = (IButtonControl)Controls.Find("OK", true)[0];
        }

        public string Message { get; private set; }

        internal static Button MakeButton(string text, DialogResult result)
        {
            return new Button { Name = text, Text = text, DialogResult = result, Width = 80, Height = 26 };
        }

        /// <summary>
        /// Lays the message over a right-aligned row of buttons and sizes the box to the text.
        /// </summary>
        internal static void BuildLayout(Form form, string message, Button[] buttons)
        {
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.ShowInTaskbar = false;
            form.AutoScaleMode = AutoScaleMode.Font;

            var label = new Label
            {
                Text = (message ?? string.Empty).Replace("\r\n", "\n").Replace('\r', '\n').Replace("\n", "\r\n"),
                AutoSize = true,
                MaximumSize = new Size(480, 0),
                Location = new Point(16, 16)
            };
            form.Controls.Add(label);

            var buttonPanel = new FlowLayoutPanel
            {
                FlowDirection = FlowDirection.RightToLeft,
                Dock = DockStyle.Bottom,
                Height = 42,
                Padding = new Padding(8)
            };
            for (int i = buttons.Length - 1; i >= 0; i--) buttonPanel.Controls.Add(buttons[i]);
            form.Controls.Add(buttonPanel);

            Size text = label.GetPreferredSize(new Size(480, 0));
            int width = System.Math.Max(text.Width + 32, buttons.Length * 90 + 24);
            form.ClientSize = new Size(System.Math.Max(width, 240), text.Height + 32 + buttonPanel.Height);
        }
    }

    /// <summary>
    /// A modal question with Yes and No buttons. defaultYes chooses the button that Enter presses;
    /// Escape answers No, and the box has no close button, so the answer is always Yes or No.
    /// </summary>
    public class YesNoBox : Form
    {
        public YesNoBox(string title, string message, bool defaultYes)
        {
            Text = title;
            Message = message;
            Button yes = MessBox.MakeButton("Yes", DialogResult.Yes);
            Button no = MessBox.MakeButton("No", DialogResult.No);
            MessBox.BuildLayout(this, message, new[] { yes, no });
            AcceptButton = defaultYes ? yes : no;
            CancelButton = no;
            ControlBox = false;
        }

        public string Message { get; private set; }
    }
}
