// Stand-in for DevExpress.XtraEditors and DevExpress.XtraEditors.ButtonsPanelControl (not the real library): GroupControl's custom header buttons (GroupBoxButton, ButtonImageOptions, the button collection and CustomButtonClick), written from the calls this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors.ButtonPanel;
using DevExpress.XtraEditors.ButtonsPanelControl;

namespace DevExpress.XtraEditors.ButtonsPanelControl
{
    public partial class ButtonImageOptions : ImageCollectionImageOptions
    {
        public ButtonPanel.ImageLocation Location { get; set; }
    }

    /// <summary>A button in a group control's caption bar.</summary>
    public partial class GroupBoxButton : IBaseButton
    {
        public GroupBoxButton() { ImageOptions = new ButtonImageOptions(); Enabled = true; Visible = true; UseCaption = true; }

        public GroupBoxButton(string caption, bool isChecked, ButtonImageOptions imageOptions, ButtonStyle style, string toolTip, int groupIndex,
            bool enabled, SuperToolTip superTip, bool useCaption, bool isLeft, bool visible, object tag, int imageIndex)
        {
            Caption = caption;
            Checked = isChecked;
            ImageOptions = imageOptions ?? new ButtonImageOptions();
            Style = style;
            ToolTip = toolTip;
            GroupIndex = groupIndex;
            Enabled = enabled;
            SuperTip = superTip;
            UseCaption = useCaption;
            IsLeft = isLeft;
            Visible = visible;
            Tag = tag;
            if (imageIndex >= 0) ImageOptions.ImageIndex = imageIndex;
        }

        public string Caption { get; set; }
        public bool Checked { get; set; }
        public ButtonImageOptions ImageOptions { get; private set; }
        public ButtonStyle Style { get; set; }
        public string ToolTip { get; set; }
        public int GroupIndex { get; set; }
        public bool Enabled { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public bool UseCaption { get; set; }
        public bool IsLeft { get; set; }
        public bool Visible { get; set; }
        public object Tag { get; set; }
    }
}

namespace DevExpress.XtraEditors
{
    public partial class GroupBoxButtonCollection : IEnumerable<IBaseButton>, IEnumerable
    {
        private readonly List<IBaseButton> buttons = new List<IBaseButton>();

        internal event EventHandler Changed;

        public int Count { get { return buttons.Count; } }
        public IBaseButton this[int index] { get { return buttons[index]; } }

        public void Add(IBaseButton button) { buttons.Add(button); Changed?.Invoke(this, EventArgs.Empty); }

        public void AddRange(IBaseButton[] newButtons) { buttons.AddRange(newButtons); Changed?.Invoke(this, EventArgs.Empty); }

        public void Remove(IBaseButton button) { buttons.Remove(button); Changed?.Invoke(this, EventArgs.Empty); }

        public void Clear() { buttons.Clear(); Changed?.Invoke(this, EventArgs.Empty); }

        public int IndexOf(IBaseButton button) { return buttons.IndexOf(button); }

        public bool Contains(IBaseButton button) { return buttons.Contains(button); }

        public IEnumerator<IBaseButton> GetEnumerator() { return buttons.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return buttons.GetEnumerator(); }
    }

    public partial class GroupControl
    {
        private GroupBoxButtonCollection customHeaderButtons;
        private FlowLayoutPanel headerButtonPanel;

        public GroupBoxButtonCollection CustomHeaderButtons
        {
            get
            {
                if (customHeaderButtons == null)
                {
                    customHeaderButtons = new GroupBoxButtonCollection();
                    customHeaderButtons.Changed += (s, e) => RebuildHeaderButtons();
                }
                return customHeaderButtons;
            }
        }

        /// <summary>
        /// Stored but never read in this stub: the buttons always sit at the right end of the
        /// caption bar, while in DevExpress this setting chooses where they go.
        /// </summary>
        public GroupElementLocation CustomHeaderButtonsLocation { get; set; }

        public event BaseButtonEventHandler CustomButtonClick;

        /// <summary>Shows the header buttons as real buttons at the right end of the caption bar.</summary>
        private void RebuildHeaderButtons()
        {
            if (headerButtonPanel == null)
            {
                headerButtonPanel = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = System.Windows.Forms.Padding.Empty, Padding = System.Windows.Forms.Padding.Empty, Anchor = AnchorStyles.Top | AnchorStyles.Right, BackColor = Color.Transparent };
                Controls.Add(headerButtonPanel);
            }
            headerButtonPanel.Controls.Clear();
            foreach (IBaseButton button in customHeaderButtons)
            {
                if (!button.Visible) continue;
                IBaseButton current = button;
                var groupButton = button as GroupBoxButton;
                // Each header button becomes a plain WinForms Button with no tool tip and no
                // checked look, so ToolTip, SuperTip, Checked and IsLeft have no visible effect
                // here, unlike in DevExpress.
                var view = new Button
                {
                    Text = groupButton == null || groupButton.UseCaption ? current.Caption : "",
                    Image = groupButton != null ? groupButton.ImageOptions.GetImage() : null,
                    TextImageRelation = TextImageRelation.ImageBeforeText,
                    Enabled = current.Enabled,
                    AutoSize = true,
                    AutoSizeMode = AutoSizeMode.GrowAndShrink,
                    FlatStyle = FlatStyle.Flat,
                    Margin = new System.Windows.Forms.Padding(1, 0, 1, 0)
                };
                view.FlatAppearance.BorderSize = 0;
                view.Click += (s, e) => OnHeaderButtonClick(current);
                headerButtonPanel.Controls.Add(view);
            }
            PlaceHeaderButtons();
        }

        private void OnHeaderButtonClick(IBaseButton button)
        {
            var groupButton = button as GroupBoxButton;
            if (groupButton != null && groupButton.Style == ButtonStyle.CheckButton)
            {
                // A check button toggles on its own here, and GroupIndex is never consulted, so
                // buttons that share a group index do not uncheck each other as they do in
                // DevExpress.
                groupButton.Checked = !groupButton.Checked;
            }
            CustomButtonClick?.Invoke(this, new BaseButtonEventArgs(button));
        }

        private void PlaceHeaderButtons()
        {
            if (headerButtonPanel == null) return;
            headerButtonPanel.Visible = ShowCaption && headerButtonPanel.Controls.Count > 0;
            headerButtonPanel.Location = new Point(Width - headerButtonPanel.Width - 4, Math.Max(0, (CaptionHeight - headerButtonPanel.Height) / 2));
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            PlaceHeaderButtons();
        }
    }

    /// <summary>A text box with a search button.</summary>
    public partial class SearchControl : ButtonEdit
    {
        public SearchControl()
        {
            Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Search));
        }
    }
}
