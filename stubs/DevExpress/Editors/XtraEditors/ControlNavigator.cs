// Stand-in for DevExpress.XtraEditors (not the real library): ControlNavigator, a row of record-navigation buttons shown as they are set visible, written from the calls this project makes.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;

namespace DevExpress.XtraEditors
{
    public partial class ControlNavigatorButtons
    {
        public NavigatorButton First { get; } = new NavigatorButton();
        public NavigatorButton PrevPage { get; } = new NavigatorButton();
        public NavigatorButton Prev { get; } = new NavigatorButton();
        public NavigatorButton Next { get; } = new NavigatorButton();
        public NavigatorButton NextPage { get; } = new NavigatorButton();
        public NavigatorButton Last { get; } = new NavigatorButton();
        public NavigatorButton Append { get; } = new NavigatorButton();
        public NavigatorButton Remove { get; } = new NavigatorButton();
        public NavigatorButton Edit { get; } = new NavigatorButton();
        public NavigatorButton EndEdit { get; } = new NavigatorButton();
        public NavigatorButton CancelEdit { get; } = new NavigatorButton();

        internal NavigatorButton[] All { get { return new[] { First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, Edit, EndEdit, CancelEdit }; } }
    }

    /// <summary>Draws the visible navigation buttons in a row.</summary>
    public partial class ControlNavigator : Control
    {
        private static readonly string[] Glyphs = { "|\u25C0", "\u25C0\u25C0", "\u25C0", "\u25B6", "\u25B6\u25B6", "\u25B6|", "+", "\u2212", "\u270E", "\u2713", "\u2715" };

        public ControlNavigator()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            Appearance.Changed += (s, e) => { Appearance.ApplyTo(this); Invalidate(); };
        }

        public ControlNavigatorButtons Buttons { get; } = new ControlNavigatorButtons();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public BorderStyles BorderStyle { get; set; }
        /// <summary>
        /// Only stored: this stub draws no record-position text, while in DevExpress this value
        /// sets where that text appears.
        /// </summary>
        public NavigatorButtonsTextLocation TextLocation { get; set; }
        public bool ShowToolTips { get; set; }

        /// <summary>
        /// Only paints the visible buttons and handles no clicks or tooltips, unlike the DevExpress
        /// navigator, whose buttons move through the records of the control it navigates.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            NavigatorButton[] buttons = Buttons.All;
            int x = 0;
            int size = Math.Max(16, Height - 2);
            for (int i = 0; i < buttons.Length; i++)
            {
                if (!buttons[i].Visible) continue;
                var bounds = new Rectangle(x, 0, size, size);
                ControlPaint.DrawButton(e.Graphics, bounds, buttons[i].Enabled && Enabled ? ButtonState.Normal : ButtonState.Inactive);
                TextRenderer.DrawText(e.Graphics, Glyphs[i], Font, bounds, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                x += size + 1;
            }
            if (BorderStyle != BorderStyles.NoBorder) ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
    }
}
