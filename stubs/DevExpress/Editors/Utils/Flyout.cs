// Stand-in for DevExpress.Utils, DevExpress.Utils.Win and DevExpress.Utils.Drawing.Helpers (not the real library): FlyoutPanel shown over its owner control on demand, FlyoutPanelControl, the popup options and Win32SubclasserException, written from the calls this project makes.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors;

namespace DevExpress.Utils.Win
{
    public enum PopupToolWindowAnchor { Default, Left, Top, Right, Bottom, Center, TopLeft, TopRight, BottomLeft, BottomRight, Manual }

    public enum PopupToolWindowAnimation { Default, Slide, Fade }
}

namespace DevExpress.Utils.Drawing.Helpers
{
    /// <summary>Whether window subclassing errors are rethrown; kept as a switch only.</summary>
    public static partial class Win32SubclasserException
    {
        public static bool Allow { get; set; } = true;
    }
}

namespace DevExpress.Utils
{
    public partial class FlyoutPanelOptions
    {
        public PopupToolWindowAnchor AnchorType { get; set; } = PopupToolWindowAnchor.Default;
        public PopupToolWindowAnimation AnimationType { get; set; } = PopupToolWindowAnimation.Default;
        public bool CloseOnOuterClick { get; set; }
        public Point Location { get; set; }
    }

    /// <summary>A panel kept hidden until ShowPopup, then laid over its owner control at the anchor side; it may close on a click outside it.</summary>
    public partial class FlyoutPanel : PanelControl, IMessageFilter
    {
        private bool filterInstalled;

        public FlyoutPanel()
        {
            Visible = false;
            Options = new FlyoutPanelOptions();
        }

        public FlyoutPanelOptions Options { get; private set; }
        public Control OwnerControl { get; set; }

        public void ShowPopup() { Show(Options.AnchorType); }

        /// <summary>Shows the panel centered over its owner (the beak pointing at it is not drawn).</summary>
        public void ShowBeakForm() { Show(PopupToolWindowAnchor.Center); }

        public void HidePopup()
        {
            if (!Visible) return;
            Visible = false;
            RemoveFilter();
        }

        private void Show(PopupToolWindowAnchor anchor)
        {
            Control owner = OwnerControl ?? Parent;
            if (owner == null) return;
            if (Parent != owner) owner.Controls.Add(this);
            Size area = owner.ClientSize;
            switch (anchor)
            {
                case PopupToolWindowAnchor.Top: Bounds = new Rectangle(0, 0, area.Width, Height); break;
                case PopupToolWindowAnchor.Bottom: Bounds = new Rectangle(0, area.Height - Height, area.Width, Height); break;
                case PopupToolWindowAnchor.Left: Bounds = new Rectangle(0, 0, Width, area.Height); break;
                case PopupToolWindowAnchor.Right: Bounds = new Rectangle(area.Width - Width, 0, Width, area.Height); break;
                case PopupToolWindowAnchor.Manual: Location = Options.Location; break;
                default: Location = new Point(Math.Max(0, (area.Width - Width) / 2), Math.Max(0, (area.Height - Height) / 2)); break;
            }
            Visible = true;
            BringToFront();
            if (Options.CloseOnOuterClick && !filterInstalled)
            {
                Application.AddMessageFilter(this);
                filterInstalled = true;
            }
        }

        private void RemoveFilter()
        {
            if (!filterInstalled) return;
            Application.RemoveMessageFilter(this);
            filterInstalled = false;
        }

        /// <summary>Closes the panel when a mouse button goes down outside it.</summary>
        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            const int WM_LBUTTONDOWN = 0x201, WM_RBUTTONDOWN = 0x204, WM_MBUTTONDOWN = 0x207;
            if ((m.Msg == WM_LBUTTONDOWN || m.Msg == WM_RBUTTONDOWN || m.Msg == WM_MBUTTONDOWN) && Visible && !IsDisposed)
            {
                Rectangle screenBounds = RectangleToScreen(ClientRectangle);
                if (!screenBounds.Contains(MousePosition)) BeginInvoke(new Action(HidePopup));
            }
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) RemoveFilter();
            base.Dispose(disposing);
        }
    }

    /// <summary>The content panel of a FlyoutPanel.</summary>
    public partial class FlyoutPanelControl : PanelControl
    {
        public FlyoutPanel FlyoutPanel { get; set; }
    }
}
