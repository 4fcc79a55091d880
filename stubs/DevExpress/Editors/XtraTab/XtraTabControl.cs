// Stand-in for DevExpress.XtraTab (not the real library): XtraTabControl on TabControl, XtraTabPage on TabPage, their page collection, custom header buttons and events, written from the calls this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab.Buttons;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTab
{
    public enum ClosePageButtonShowMode { Default, InActiveTabPageHeader, InActiveTabPageHeaderAndOnMouseHover, InAllTabPageHeaders, InAllTabPagesAndTabControlHeader, InTabControlHeader, InActiveTabPageAndTabControlHeader }

    public enum TabHeaderLocation { Top, Bottom, Left, Right }

    public partial class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public partial class TabPageEventArgs : EventArgs
    {
        public TabPageEventArgs(XtraTabPage page, int pageIndex, TabControlAction action)
        {
            Page = page;
            TabPageIndex = pageIndex;
            Action = action;
        }

        public XtraTabPage Page { get; private set; }
        public int TabPageIndex { get; private set; }
        public TabControlAction Action { get; private set; }
    }

    public delegate void TabPageEventHandler(object sender, TabPageEventArgs e);

    /// <summary>The look of a tab page's parts.</summary>
    public partial class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject HeaderActive { get; } = new AppearanceObject();
        public AppearanceObject HeaderDisabled { get; } = new AppearanceObject();
        public AppearanceObject HeaderHotTracked { get; } = new AppearanceObject();
        public AppearanceObject PageClient { get; } = new AppearanceObject();
    }

    /// <summary>A page of an XtraTabControl; a hidden page (PageVisible false) is taken out of the header row and put back at its place when shown.</summary>
    public partial class XtraTabPage : TabPage
    {
        private bool pageVisible = true;
        private bool pageEnabled = true;

        public XtraTabPage()
        {
            UseVisualStyleBackColor = true;
            Appearance.PageClient.Changed += (s, e) =>
            {
                if (Appearance.PageClient.Options.UseBackColor) BackColor = Appearance.PageClient.BackColor;
            };
            Appearance.Header.Changed += (s, e) => { if (TabControl != null) TabControl.Invalidate(); };
        }

        public XtraTabPage(string text) : this() { Text = text; }

        public PageAppearance Appearance { get; } = new PageAppearance();
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public Image Image { get { return ImageOptions.Image; } set { ImageOptions.Image = value; } }
        /// <summary>
        /// ShowCloseButton, AllowGlyphSkinning and SuperTip are only stored here and change nothing
        /// on screen, whereas DevExpress uses them to add a close button to the page header, tint
        /// its glyph and show a rich tooltip.
        /// </summary>
        public DefaultBoolean ShowCloseButton { get; set; }
        public DefaultBoolean AllowGlyphSkinning { get; set; }
        public string Tooltip { get { return ToolTipText; } set { ToolTipText = value; } }
        public SuperToolTip SuperTip { get; set; }

        /// <summary>The tab control that owns the page, also while the page is hidden.</summary>
        public XtraTabControl TabControl { get; internal set; }

        public bool PageVisible
        {
            get { return pageVisible; }
            set
            {
                if (pageVisible == value) return;
                pageVisible = value;
                if (TabControl != null) TabControl.UpdatePageVisibility(this);
            }
        }

        public bool PageEnabled
        {
            get { return pageEnabled; }
            set { pageEnabled = value; Enabled = value; }
        }
    }

    /// <summary>The pages of an XtraTabControl, including hidden ones, in their order.</summary>
    public partial class XtraTabPageCollection : IEnumerable<XtraTabPage>, IEnumerable
    {
        private readonly XtraTabControl owner;
        private readonly List<XtraTabPage> pages = new List<XtraTabPage>();

        internal XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }

        public int Count { get { return pages.Count; } }
        public XtraTabPage this[int index] { get { return pages[index]; } }

        public XtraTabPage this[string name]
        {
            get { return pages.Find(p => p.Name == name); }
        }

        public XtraTabPage Add() { return Add(""); }

        public XtraTabPage Add(string text)
        {
            var page = new XtraTabPage(text);
            Add(page);
            return page;
        }

        public void Add(XtraTabPage page) { Insert(pages.Count, page); }

        public void AddRange(XtraTabPage[] newPages)
        {
            foreach (XtraTabPage page in newPages) Add(page);
        }

        public void Insert(int index, XtraTabPage page)
        {
            if (page == null || pages.Contains(page)) return;
            if (page.TabControl != null && page.TabControl != owner) page.TabControl.TabPages.Remove(page);
            pages.Insert(index, page);
            page.TabControl = owner;
            owner.UpdatePageVisibility(page);
        }

        public void Remove(XtraTabPage page)
        {
            if (page == null || !pages.Remove(page)) return;
            owner.DetachPage(page);
            page.TabControl = null;
        }

        public void RemoveAt(int index) { Remove(pages[index]); }

        public void Clear()
        {
            foreach (XtraTabPage page in pages.ToArray()) Remove(page);
        }

        public bool Contains(XtraTabPage page) { return pages.Contains(page); }
        public int IndexOf(XtraTabPage page) { return pages.IndexOf(page); }

        public IEnumerator<XtraTabPage> GetEnumerator() { return pages.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return pages.GetEnumerator(); }
    }

    /// <summary>A TabControl whose pages may be hidden, with custom buttons at the right end of the header row.</summary>
    public partial class XtraTabControl : TabControl, ISupportInitialize
    {
        private readonly XtraTabPageCollection tabPages;
        private readonly FlowLayoutPanel headerButtonPanel;
        private XtraTabPage lastSelected;

        public XtraTabControl()
        {
            tabPages = new XtraTabPageCollection(this);
            CustomHeaderButtons = new CustomHeaderButtonCollection();
            CustomHeaderButtons.CollectionChanged += (s, e) => UpdateHeaderButtons();
            headerButtonPanel = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = System.Windows.Forms.Padding.Empty, Padding = System.Windows.Forms.Padding.Empty, Visible = false };
            LookAndFeel = new UserLookAndFeel(this);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new XtraTabPageCollection TabPages { get { return tabPages; } }

        public CustomHeaderButtonCollection CustomHeaderButtons { get; private set; }
        public PageAppearance AppearancePage { get; } = new PageAppearance();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; private set; }
        /// <summary>
        /// ClosePageButtonShowMode, HeaderLocation, BorderStyle and PaintStyleName are only stored
        /// in this stub. No close buttons are drawn, the header row stays where TabControl puts it,
        /// and the look does not change, whereas DevExpress applies each of these settings to the
        /// control.
        /// </summary>
        public ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
        public TabHeaderLocation HeaderLocation { get; set; }
        /// <summary>
        /// Setting DefaultBoolean.False reads back as Default here, because the getter only tells
        /// True from Default; the DevExpress property returns the value it was given.
        /// </summary>
        public new DefaultBoolean Multiline { get { return base.Multiline ? DefaultBoolean.True : DefaultBoolean.Default; } set { base.Multiline = value == DefaultBoolean.True; } }
        public BorderStyles BorderStyle { get; set; }
        public string PaintStyleName { get; set; }
        public object Images { get; set; }

        public event TabPageChangedEventHandler SelectedPageChanged;
        public new event TabPageEventHandler Selected;
        public event CustomHeaderButtonEventHandler CustomHeaderButtonClick;

        public XtraTabPage SelectedTabPage
        {
            get { return base.SelectedTab as XtraTabPage; }
            set { if (value != null && value.PageVisible && base.TabPages.Contains(value)) base.SelectedTab = value; }
        }

        /// <summary>The index of the selected page among all pages (hidden ones included).</summary>
        public int SelectedTabPageIndex
        {
            get { return tabPages.IndexOf(SelectedTabPage); }
            set { if (value >= 0 && value < tabPages.Count) SelectedTabPage = tabPages[value]; }
        }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, so changes made between them take effect
        /// at once; DevExpress holds off updating the control until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Puts a page into the header row at its place, or takes it out when hidden.</summary>
        internal void UpdatePageVisibility(XtraTabPage page)
        {
            bool shown = base.TabPages.Contains(page);
            if (page.PageVisible && !shown)
            {
                int position = 0;
                int index = tabPages.IndexOf(page);
                for (int i = 0; i < index; i++)
                    if (base.TabPages.Contains(tabPages[i])) position++;
                base.TabPages.Insert(position, page);
            }
            else if (!page.PageVisible && shown)
            {
                base.TabPages.Remove(page);
            }
        }

        internal void DetachPage(XtraTabPage page)
        {
            if (base.TabPages.Contains(page)) base.TabPages.Remove(page);
        }

        protected override void OnSelected(TabControlEventArgs e)
        {
            base.OnSelected(e);
            Selected?.Invoke(this, new TabPageEventArgs(e.TabPage as XtraTabPage, tabPages.IndexOf(e.TabPage as XtraTabPage), e.Action));
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            XtraTabPage current = SelectedTabPage;
            if (current == lastSelected) return;
            XtraTabPage previous = lastSelected;
            lastSelected = current;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(previous, current));
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            var page = e.Control as XtraTabPage;
            if (page != null && !tabPages.Contains(page)) tabPages.Add(page);
            if (lastSelected == null) lastSelected = SelectedTabPage;
        }

        // The header buttons live in a small panel on the parent, laid over the right end of the header row.
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (headerButtonPanel.Parent != null) headerButtonPanel.Parent.Controls.Remove(headerButtonPanel);
            if (Parent != null) Parent.Controls.Add(headerButtonPanel);
            UpdateHeaderButtons();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            PlaceHeaderButtons();
        }

        protected override void OnLocationChanged(EventArgs e) { base.OnLocationChanged(e); PlaceHeaderButtons(); }
        protected override void OnVisibleChanged(EventArgs e) { base.OnVisibleChanged(e); PlaceHeaderButtons(); }

        private void UpdateHeaderButtons()
        {
            headerButtonPanel.Controls.Clear();
            foreach (CustomHeaderButton button in CustomHeaderButtons)
            {
                if (!button.Visible) continue;
                CustomHeaderButton current = button;
                var view = new Button
                {
                    Text = current.GetDisplayText(),
                    Image = current.Image,
                    Enabled = current.Enabled,
                    AutoSize = true,
                    AutoSizeMode = AutoSizeMode.GrowAndShrink,
                    Margin = new System.Windows.Forms.Padding(1, 0, 1, 0),
                    MinimumSize = new Size(20, 18),
                    FlatStyle = FlatStyle.Flat
                };
                view.FlatAppearance.BorderSize = 0;
                view.Click += (s, e) => CustomHeaderButtonClick?.Invoke(this, new CustomHeaderButtonEventArgs(current, SelectedTabPage));
                headerButtonPanel.Controls.Add(view);
            }
            PlaceHeaderButtons();
        }

        private void PlaceHeaderButtons()
        {
            bool show = Visible && Parent != null && headerButtonPanel.Controls.Count > 0;
            headerButtonPanel.Visible = show;
            if (!show) return;
            // The button panel is always laid over the top right corner, even when HeaderLocation
            // is Bottom, Left or Right, while DevExpress draws header buttons inside the header
            // row wherever that row is.
            int headerHeight = Math.Max(ItemSize.Height, 18);
            headerButtonPanel.Location = new Point(Right - headerButtonPanel.Width - 2, Top + Math.Max(0, (headerHeight - headerButtonPanel.Height) / 2));
            headerButtonPanel.BringToFront();
        }
    }
}

namespace DevExpress.XtraTab.Buttons
{
    /// <summary>A button shown at the right end of a tab control's header row.</summary>
    public partial class CustomHeaderButton : EditorButton
    {
        public CustomHeaderButton() : base(ButtonPredefines.Glyph) { }

        public CustomHeaderButton(ButtonPredefines kind) : base(kind) { }

        public CustomHeaderButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, ImageLocation imageLocation,
            Image image, AppearanceObject appearance, string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
            : base(kind, caption, width, enabled, visible, false, imageLocation, image, null, appearance, toolTip, tag, superTip, enableImageTransparency)
        {
        }

        public CustomHeaderButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, EditorButtonImageOptions imageOptions,
            AppearanceObject appearance, string toolTip, object tag, SuperToolTip superTip)
            : base(kind, caption, width, enabled, visible, false, imageOptions, null, appearance, null, null, null, toolTip, tag, superTip, ToolTipAnchor.Default)
        {
        }
    }

    public partial class CustomHeaderButtonCollection : CollectionBase, IEnumerable<CustomHeaderButton>
    {
        internal event EventHandler CollectionChanged;

        public CustomHeaderButton this[int index] { get { return (CustomHeaderButton)List[index]; } }

        public int Add(CustomHeaderButton button) { return List.Add(button); }

        public void AddRange(CustomHeaderButton[] buttons)
        {
            foreach (CustomHeaderButton button in buttons) List.Add(button);
        }

        public void Remove(CustomHeaderButton button) { List.Remove(button); }
        public bool Contains(CustomHeaderButton button) { return List.Contains(button); }
        public int IndexOf(CustomHeaderButton button) { return List.IndexOf(button); }

        protected override void OnInsertComplete(int index, object value)
        {
            ((CustomHeaderButton)value).Changed += OnButtonChanged;
            OnButtonChanged(this, EventArgs.Empty);
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((CustomHeaderButton)value).Changed -= OnButtonChanged;
            OnButtonChanged(this, EventArgs.Empty);
        }

        protected override void OnClearComplete() { OnButtonChanged(this, EventArgs.Empty); }

        private void OnButtonChanged(object sender, EventArgs e) { CollectionChanged?.Invoke(this, EventArgs.Empty); }

        IEnumerator<CustomHeaderButton> IEnumerable<CustomHeaderButton>.GetEnumerator()
        {
            foreach (CustomHeaderButton button in List) yield return button;
        }
    }
}

namespace DevExpress.XtraTab.ViewInfo
{
    public partial class CustomHeaderButtonEventArgs : EventArgs
    {
        public CustomHeaderButtonEventArgs(CustomHeaderButton button, XtraTabPage activePage)
        {
            Button = button;
            ActivePage = activePage;
        }

        public CustomHeaderButton Button { get; private set; }
        public XtraTabPage ActivePage { get; private set; }
    }

    public delegate void CustomHeaderButtonEventHandler(object sender, CustomHeaderButtonEventArgs e);
}
