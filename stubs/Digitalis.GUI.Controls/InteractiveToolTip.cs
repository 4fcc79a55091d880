// Stand-in for Digitalis.GUI.Controls (not the real library): InteractiveToolTip, a tooltip window that shows a control the caller gives it, written from the calls this project makes.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Digitalis.GUI.Controls
{
    /// <summary>
    /// A tooltip whose content is any control. The content is shown in a borderless window
    /// next to a point of another control and stays until Hide is called; the user can
    /// click into it and scroll it.
    /// </summary>
    public class InteractiveToolTip : Component
    {
        private ToolTipWindow m_window;
        private Control m_content;

        public InteractiveToolTip()
        {
        }

        /// <summary>
        /// Shows the content at the point (x, y), given in client coordinates of window.
        /// A tooltip already shown is hidden first.
        /// </summary>
        public void Show(Control content, Control window, int x, int y)
        {
            if (content == null)
                throw new ArgumentNullException(nameof(content));
            if (window == null)
                throw new ArgumentNullException(nameof(window));

            Hide();

            Size size = content.Size;
            if (size.Width <= 0 || size.Height <= 0)
                size = content.PreferredSize;

            m_content = content;
            m_window = new ToolTipWindow();
            m_window.ClientSize = size;
            content.Location = Point.Empty;
            content.Size = size;
            m_window.Controls.Add(content);
            m_window.Location = window.PointToScreen(new Point(x, y));

            Form owner = window.FindForm();
            if (owner != null)
                m_window.Show(owner);
            else
                m_window.Show();
        }

        /// <summary>Hides the tooltip. The content control is handed back unharmed so it can be shown again.</summary>
        public void Hide()
        {
            if (m_window == null)
                return;

            if (m_content != null && m_content.Parent == m_window)
                m_window.Controls.Remove(m_content);
            m_content = null;

            m_window.Close();
            m_window.Dispose();
            m_window = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Hide();
            base.Dispose(disposing);
        }

        /// <summary>Borderless window that does not take the focus when it appears.</summary>
        private sealed class ToolTipWindow : Form
        {
            public ToolTipWindow()
            {
                FormBorderStyle = FormBorderStyle.None;
                StartPosition = FormStartPosition.Manual;
                ShowInTaskbar = false;
                ControlBox = false;
                MinimizeBox = false;
                MaximizeBox = false;
                BackColor = SystemColors.Info;
                Padding = Padding.Empty;
            }

            protected override bool ShowWithoutActivation
            {
                get { return true; }
            }
        }
    }
}

namespace Digitalis.Drawing
{
    /// <summary>Placeholder so that the namespace named in using directives exists; no type of it is used.</summary>
    internal static class NamespacePlaceholder
    {
    }
}

namespace Digitalis.Logging8
{
    /// <summary>Placeholder so that the namespace named in using directives exists; no type of it is used.</summary>
    internal static class NamespacePlaceholder
    {
    }
}
