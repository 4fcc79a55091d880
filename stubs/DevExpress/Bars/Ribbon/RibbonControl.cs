// Stand-in for DevExpress.XtraBars.Ribbon (not the real library): RibbonControl with its pages, groups, categories, quick access toolbar and status bar, written from the calls this project makes.
// The ribbon is a header ToolStrip (application button, quick access items, page header items) above a TabControl:
// one tab per visible page, one captioned ToolStrip per visible group.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon.ViewInfo;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>
    /// Mimics the ribbon with standard WinForms controls. Items live in the ribbon's item list, and
    /// links to them sit in collections owned by a host: the quick access toolbar, a page group,
    /// the status bar or a mini toolbar. Every change to such a collection, or to a page, group or
    /// category, calls back into its owner, which rebuilds the matching ToolStrip views. BeginInit
    /// and BeginUpdate raise a counter that makes every rebuild return early, and the EndInit or
    /// EndUpdate that brings the counter back to zero runs one full rebuild. Each page's tab is
    /// created the first time it is needed and is then reordered in place; the syncingTabs flag
    /// stops the tab control's events from reselecting the page while the tabs are being reordered.
    /// </summary>
    public delegate void RibbonMergeEventHandler(object sender, RibbonMergeEventArgs e);
    public delegate void RibbonCustomizationMenuEventHandler(object sender, RibbonCustomizationMenuEventArgs e);
    public delegate void RibbonPageChangingEventHandler(object sender, RibbonPageChangingEventArgs e);

    public partial class RibbonMergeEventArgs : EventArgs
    {
        public RibbonMergeEventArgs(RibbonControl mergeOwner, RibbonControl mergedChild)
        {
            MergeOwner = mergeOwner;
            MergedChild = mergedChild;
        }

        public RibbonControl MergeOwner { get; }
        public RibbonControl MergedChild { get; }
    }

    public partial class RibbonCustomizationMenuEventArgs : EventArgs
    {
        public RibbonCustomizationMenuEventArgs(PopupMenu menu, RibbonHitInfo hitInfo)
        {
            CustomizationMenu = menu;
            HitInfo = hitInfo;
        }

        public PopupMenu CustomizationMenu { get; }
        public RibbonHitInfo HitInfo { get; }
        public bool ShowCustomizationMenu { get; set; } = true;
    }

    public partial class RibbonPageChangingEventArgs : CancelEventArgs
    {
        public RibbonPageChangingEventArgs(RibbonPage page)
        {
            Page = page;
        }

        public RibbonPage Page { get; }
    }

    /// <summary>Where a point of the ribbon is; the quick access toolbar items are found by their ToolStrip views.</summary>
    public partial class RibbonHitInfo
    {
        public RibbonHitTest HitTest { get; internal set; }
        public BarItemLink Item { get; internal set; }
        public RibbonPage Page { get; internal set; }
        public RibbonPageGroup PageGroup { get; internal set; }
        public bool InItem => Item != null;
    }

    public partial class RibbonBarManager : BarManager
    {
        public RibbonBarManager(RibbonControl ribbon)
        {
            Ribbon = ribbon;
        }

        public RibbonControl Ribbon { get; }
    }

    public partial class RibbonExpandCollapseItem : BarButtonItem
    {
    }

    public partial class RibbonSearchEditItem : BarEditItem
    {
    }

    public partial class RibbonQuickToolbarItemLinkCollection : BarItemLinkCollection
    {
        internal RibbonQuickToolbarItemLinkCollection(ILinkHost host) : base(host) { }
    }

    public partial class RibbonQuickAccessToolbar
    {
        readonly ILinkHost host;

        internal RibbonQuickAccessToolbar(ILinkHost host)
        {
            this.host = host;
            ItemLinks = new RibbonQuickToolbarItemLinkCollection(host);
        }

        public RibbonQuickToolbarItemLinkCollection ItemLinks { get; }
        public bool ShowCustomizeItem { get; set; } = true;

        /// <summary>Writes the names of the items on the toolbar, in order, to an XML file.</summary>
        public void SaveLayoutToXml(string xmlFile)
        {
            var root = new System.Xml.Linq.XElement("QuickAccessToolbar");
            foreach (BarItemLink link in ItemLinks)
            {
                if (link.Item != null)
                    root.Add(new System.Xml.Linq.XElement("Item", new System.Xml.Linq.XAttribute("Name", link.Item.Name ?? string.Empty), new System.Xml.Linq.XAttribute("BeginGroup", link.BeginGroup)));
            }
            new System.Xml.Linq.XDocument(root).Save(xmlFile);
        }

        /// <summary>Puts back on the toolbar the items named in a file written by SaveLayoutToXml, found among the ribbon's items.</summary>
        public void RestoreLayoutFromXml(string xmlFile)
        {
            if (!(host is RibbonControl ribbon))
                return;
            var document = System.Xml.Linq.XDocument.Load(xmlFile);
            var links = new List<BarItemLink>();
            foreach (BarItemLink link in ItemLinks)
                links.Add(link);
            foreach (BarItemLink link in links)
                ItemLinks.Remove(link);
            foreach (System.Xml.Linq.XElement entry in document.Root.Elements("Item"))
            {
                string name = (string)entry.Attribute("Name");
                foreach (BarItem item in ribbon.Items)
                {
                    if (item.Name == name)
                    {
                        ItemLinks.Add(item, (bool?)entry.Attribute("BeginGroup") ?? false);
                        break;
                    }
                }
            }
        }
    }

    public partial class RibbonBarItems : CollectionBase, IEnumerable<BarItem>
    {
        readonly RibbonControl ribbon;

        internal RibbonBarItems(RibbonControl ribbon)
        {
            this.ribbon = ribbon;
        }

        public BarItem this[int index] => (BarItem)List[index];

        public BarItem this[string name]
        {
            get
            {
                foreach (BarItem item in this)
                    if (item.Name == name)
                        return item;
                return null;
            }
        }

        public int Add(BarItem item) => List.Contains(item) ? List.IndexOf(item) : List.Add(item);

        public void AddRange(BarItem[] items)
        {
            foreach (BarItem item in items)
                Add(item);
        }

        public void Remove(BarItem item)
        {
            if (List.Contains(item))
                List.Remove(item);
        }

        public bool Contains(BarItem item) => List.Contains(item);
        public int IndexOf(BarItem item) => List.IndexOf(item);

        public BarItem FindById(int id)
        {
            foreach (BarItem item in this)
                if (item.Id == id)
                    return item;
            return null;
        }

        protected override void OnInsertComplete(int index, object value)
        {
            var item = (BarItem)value;
            item.Ribbon = ribbon;
            item.Manager = ribbon.Manager;
        }

        public new IEnumerator<BarItem> GetEnumerator()
        {
            foreach (BarItem item in InnerList.ToArray())
                yield return item;
        }
    }

    [ToolboxItem(false)]
    public partial class RibbonMiniToolbarCollection : CollectionBase
    {
        public RibbonMiniToolbar this[int index] => (RibbonMiniToolbar)List[index];
        public int Add(RibbonMiniToolbar toolbar) => List.Add(toolbar);
        public void Remove(RibbonMiniToolbar toolbar) => List.Remove(toolbar);
    }

    public partial class RibbonControl : Control, ISupportInitialize, ILinkHost, DevExpress.Utils.Menu.IDXMenuManager
    {
        readonly ToolStrip header;
        readonly ToolStripButton applicationButton;
        readonly TabControl tabs;
        readonly List<RibbonPage> mergedPages = new List<RibbonPage>();
        readonly List<RibbonControl> mergedChildren = new List<RibbonControl>();
        int initCount;
        bool minimized;
        RibbonPage selectedPage;
        RibbonStatusBar statusBar;
        bool syncingTabs;
        Control shownBackstage;

        public RibbonControl()
        {
            Manager = new RibbonBarManager(this);
            Items = new RibbonBarItems(this);
            Pages = new RibbonPageCollection(this);
            PageCategories = new RibbonPageCategoryCollection(this);
            Toolbar = new RibbonQuickAccessToolbar(this);
            PageHeaderItemLinks = new BarItemLinkCollection(this);
            ExpandCollapseItem = new RibbonExpandCollapseItem { Caption = "Minimize the Ribbon" };
            ExpandCollapseItem.ItemClick += (s, e) => Minimized = !Minimized;
            SearchEditItem = new RibbonSearchEditItem();

            Dock = DockStyle.Top;
            header = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, Stretch = true };
            applicationButton = new ToolStripButton("File") { DisplayStyle = ToolStripItemDisplayStyle.ImageAndText };
            applicationButton.Click += (s, e) => ShowApplicationButtonContentControl();
            tabs = new TabControl { Dock = DockStyle.Fill };
            tabs.SelectedIndexChanged += OnTabSelected;
            tabs.MouseDoubleClick += (s, e) => Minimized = !Minimized;
            Controls.Add(tabs);
            Controls.Add(header);
            header.MouseUp += OnHeaderMouseUp;
            UpdateHeight();
        }

        public RibbonBarManager Manager { get; }
        public RibbonBarItems Items { get; }
        public RibbonPageCollection Pages { get; }
        public RibbonPageCategoryCollection PageCategories { get; }
        public RibbonQuickAccessToolbar Toolbar { get; }
        public RibbonQuickToolbarItemLinkCollection QuickToolbarItemLinks => Toolbar.ItemLinks;
        public BarItemLinkCollection PageHeaderItemLinks { get; }
        public RibbonExpandCollapseItem ExpandCollapseItem { get; }
        public RibbonSearchEditItem SearchEditItem { get; }
        public RibbonMiniToolbarCollection MiniToolbars { get; } = new RibbonMiniToolbarCollection();
        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; } = new DevExpress.XtraEditors.Repository.RepositoryItemCollection();
        public BarItemImageOptions ApplicationButtonImageOptions { get; } = new BarItemImageOptions();
        public IList<RibbonPage> MergedPages => mergedPages;
        public RibbonControl MergedRibbon => mergedChildren.Count == 0 ? null : mergedChildren[mergedChildren.Count - 1];
        public int MaxItemId { get; set; }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public object ApplicationButtonDropDownControl { get; set; }
        public string ApplicationButtonText { get => applicationButton.Text; set => applicationButton.Text = string.IsNullOrEmpty(value) ? "File" : value; }
        public string ApplicationCaption { get; set; }
        public string ApplicationDocumentCaption { get; set; }
        /// <summary>
        /// The animation lengths, colour scheme and ribbon style are only stored, and nothing in
        /// this stub reads them, while DevExpress uses them for animation and painting.
        /// </summary>
        public int ApplicationButtonAnimationLength { get; set; }
        public int GalleryAnimationLength { get; set; }
        public int GroupAnimationLength { get; set; }
        public int ItemAnimationLength { get; set; }
        public int PageAnimationLength { get; set; }
        public RibbonControlColorScheme ColorScheme { get; set; }
        public RibbonControlStyle RibbonStyle { get; set; }
        public DevExpress.Utils.DefaultBoolean ShowApplicationButton { get; set; } = DevExpress.Utils.DefaultBoolean.Default;
        public DevExpress.Utils.DefaultBoolean ShowExpandCollapseButton { get; set; }
        public DevExpress.Utils.DefaultBoolean ShowFullScreenButton { get; set; }
        public DevExpress.Utils.DefaultBoolean ShowDisplayOptionsMenuButton { get; set; }
        public DevExpress.Utils.DefaultBoolean ShowQatLocationSelector { get; set; }
        /// <summary>
        /// Only stored. A double-click on the tabs, the expand-collapse item or the context menu
        /// minimizes the ribbon whatever this holds, unlike DevExpress, where False prevents
        /// minimizing.
        /// </summary>
        public DevExpress.Utils.DefaultBoolean AllowMinimizeRibbon { get; set; }
        public bool ShowCategoryInCaption { get; set; } = true;
        public bool ShowToolbarCustomizeItem { get; set; } = true;
        public bool ShowItemCaptionsInQAT { get; set; }
        public bool ShowItemCaptionsInPageHeader { get; set; }
        public bool ShowSearchItem { get; set; }
        public bool AllowCustomization { get; set; }
        /// <summary>
        /// This stub never shows key tips, whatever AllowKeyTips or the KeyTip properties hold,
        /// unlike DevExpress, which shows them when Alt is pressed.
        /// </summary>
        public bool AllowKeyTips { get; set; } = true;
        public bool AutoSizeItems { get; set; }
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }
        /// <summary>
        /// Only Hidden is read, and only to decide whether the header shows. The quick access items
        /// stay in the header next to the application button even when the location is Hidden, and
        /// Below never moves them, while DevExpress hides the toolbar or places it under the
        /// ribbon.
        /// </summary>
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }
        public DevExpress.Utils.ToolTipController ToolTipController { get; set; }
        public RibbonViewInfo ViewInfo => new RibbonViewInfo(this);

        public RibbonStatusBar StatusBar
        {
            get => statusBar;
            set
            {
                statusBar = value;
                if (value != null && value.Ribbon != this)
                    value.Ribbon = this;
            }
        }

        public bool Minimized
        {
            get => minimized;
            set
            {
                minimized = value;
                UpdateHeight();
            }
        }

        public RibbonPage SelectedPage
        {
            get => selectedPage;
            set
            {
                if (selectedPage == value)
                    return;
                var changing = new RibbonPageChangingEventArgs(value);
                SelectedPageChanging?.Invoke(this, changing);
                if (changing.Cancel)
                    return;
                selectedPage = value;
                if (value?.TabPage != null && tabs.TabPages.Contains(value.TabPage) && tabs.SelectedTab != value.TabPage)
                {
                    syncingTabs = true;
                    tabs.SelectedTab = value.TabPage;
                    syncingTabs = false;
                }
                SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event ItemClickEventHandler ItemClick;
        public event EventHandler SelectedPageChanged;
        public event RibbonPageChangingEventHandler SelectedPageChanging;
        public event RibbonMergeEventHandler Merge;
        public event RibbonMergeEventHandler UnMerge;
        public event RibbonCustomizationMenuEventHandler ShowCustomizationMenu;
        public event EventHandler BeforeApplicationButtonContentControlShow;
        public event EventHandler AfterApplicationButtonContentControlHidden;
        public event EventHandler ApplicationButtonClick;
        public event EventHandler MinimizedChanged;

        internal void RaiseItemClick(ItemClickEventArgs e) => ItemClick?.Invoke(this, e);

        /// <summary>Menus shown through this manager appear as context menus at the given point.</summary>
        void DevExpress.Utils.Menu.IDXMenuManager.ShowPopupMenu(DevExpress.Utils.Menu.DXPopupMenu menu, Control control, Point pos) => menu?.ShowStandard(control, pos);

        public void BeginInit() => initCount++;

        public void EndInit()
        {
            if (initCount > 0)
                initCount--;
            if (initCount == 0)
                RebuildAll();
        }

        public void BeginUpdate() => initCount++;
        public void EndUpdate() => EndInit();
        public void ForceInitialize() => RebuildAll();

        internal bool IsLoading => initCount > 0;

        void ILinkHost.LinksChanged() => RebuildHeader();

        /// <summary>Shows the application menu or the backstage view set in ApplicationButtonDropDownControl.</summary>
        public void ShowApplicationButtonContentControl()
        {
            ApplicationButtonClick?.Invoke(this, EventArgs.Empty);
            object content = ApplicationButtonDropDownControl;
            if (content is PopupMenu menu)
            {
                BeforeApplicationButtonContentControlShow?.Invoke(this, EventArgs.Empty);
                ContextMenuStrip strip = menu.CreateDropDown();
                strip.Closed += (s, e) =>
                {
                    AfterApplicationButtonContentControlHidden?.Invoke(this, EventArgs.Empty);
                    strip.BeginInvoke(new Action(strip.Dispose));
                };
                strip.Show(header, new Point(0, header.Height));
            }
            else if (content is Control control)
            {
                Form form = FindForm();
                if (form == null)
                    return;
                BeforeApplicationButtonContentControlShow?.Invoke(this, EventArgs.Empty);
                if (control.Parent != form)
                    form.Controls.Add(control);
                control.Dock = DockStyle.Fill;
                control.Visible = true;
                control.BringToFront();
                shownBackstage = control;
                (control as BackstageViewControl)?.OnShown();
            }
        }

        public void HideApplicationButtonContentControl()
        {
            if (ApplicationButtonDropDownControl is PopupMenu menu)
            {
                menu.HidePopup();
                return;
            }
            if (shownBackstage == null)
                return;
            shownBackstage.Visible = false;
            shownBackstage = null;
            AfterApplicationButtonContentControlHidden?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only the header strip is examined here. A point over a page tab, a group or an item
        /// inside a group gives a HitInfo with no item, page or group, whereas DevExpress reports
        /// those parts.
        /// </summary>
        public RibbonHitInfo CalcHitInfo(Point point)
        {
            var hit = new RibbonHitInfo();
            Point inHeader = header.PointToClient(PointToScreen(point));
            ToolStripItem view = header.GetItemAt(inHeader);
            if (view?.Tag is BarItemLink link)
            {
                hit.Item = link;
                hit.HitTest = Toolbar.ItemLinks.Contains(link) ? RibbonHitTest.QuickAccessItem : RibbonHitTest.PageHeaderItem;
            }
            else if (view == applicationButton)
            {
                hit.HitTest = RibbonHitTest.ApplicationButton;
            }
            else if (header.ClientRectangle.Contains(inHeader))
            {
                hit.HitTest = RibbonHitTest.QuickAccessToolbar;
            }
            return hit;
        }

        void OnHeaderMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;
            RibbonHitInfo hit = CalcHitInfo(PointToClient(header.PointToScreen(e.Location)));
            if (hit.HitTest != RibbonHitTest.QuickAccessItem && hit.HitTest != RibbonHitTest.QuickAccessToolbar)
                return;
            var menu = new PopupMenu { Ribbon = this };
            var remove = new BarButtonItem { Caption = "Remove from Quick Access Toolbar" };
            var minimize = new BarButtonItem { Caption = Minimized ? "Expand the Ribbon" : "Minimize the Ribbon" };
            // This entry has no click handler in this stub, so choosing it changes nothing; in
            // DevExpress it moves the quick access toolbar under the ribbon.
            var below = new BarButtonItem { Caption = "Show Quick Access Toolbar Below the Ribbon" };
            menu.ItemLinks.Add(below);
            menu.ItemLinks.Add(remove).Visible = hit.Item != null;
            menu.ItemLinks.Add(minimize, true);
            remove.ItemClick += (s, args) => Toolbar.ItemLinks.Remove(hit.Item);
            minimize.ItemClick += (s, args) => Minimized = !Minimized;
            var showing = new RibbonCustomizationMenuEventArgs(menu, hit);
            ShowCustomizationMenu?.Invoke(this, showing);
            if (showing.ShowCustomizationMenu)
                menu.ShowPopup(header.PointToScreen(e.Location));
        }

        /// <summary>Shows the child ribbon's pages after this ribbon's own pages.</summary>
        public void MergeRibbon(RibbonControl child)
        {
            // The child's pages are appended as they are, with MergeOrder and page text ignored,
            // whereas DevExpress merges a child page into the parent page with the same text and
            // orders the result by MergeOrder.
            if (child == null || child == this || mergedChildren.Contains(child))
                return;
            mergedChildren.Add(child);
            foreach (RibbonPage page in child.Pages)
            {
                mergedPages.Add(page);
                if (page.Ribbon == null)
                    page.Ribbon = child;
            }
            RebuildPages();
            Merge?.Invoke(this, new RibbonMergeEventArgs(this, child));
        }

        public void UnMergeRibbon()
        {
            if (mergedChildren.Count == 0)
                return;
            RibbonControl child = mergedChildren[mergedChildren.Count - 1];
            mergedChildren.Remove(child);
            mergedPages.RemoveAll(p => child.Pages.Contains(p));
            RebuildPages();
            child.RebuildPages();
            UnMerge?.Invoke(this, new RibbonMergeEventArgs(this, child));
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent is Form form && form.IsMdiContainer)
                form.MdiChildActivate += OnMdiChildActivate;
        }

        void OnMdiChildActivate(object sender, EventArgs e)
        {
            var form = (Form)sender;
            while (mergedChildren.Count > 0)
                UnMergeRibbon();
            Form child = form.ActiveMdiChild;
            if (child == null)
                return;
            foreach (Control control in child.Controls)
            {
                if (control is RibbonControl childRibbon)
                {
                    childRibbon.Visible = false;
                    MergeRibbon(childRibbon);
                    break;
                }
            }
        }

        internal void RebuildAll()
        {
            if (IsLoading)
                return;
            RebuildHeader();
            RebuildPages();
            statusBar?.Rebuild();
        }

        internal void RebuildHeader()
        {
            if (IsLoading)
                return;
            header.SuspendLayout();
            LinkPresenter.Fill(header.Items, Toolbar.ItemLinks, false, false);
            var quick = new List<ToolStripItem>();
            foreach (ToolStripItem view in header.Items)
                quick.Add(view);
            foreach (ToolStripItem view in quick)
                if (view is ToolStripButton button && button.Image != null)
                    button.DisplayStyle = ToolStripItemDisplayStyle.Image;
            var pageHeader = new ToolStrip();
            LinkPresenter.Fill(pageHeader.Items, PageHeaderItemLinks, false, false);
            var moved = new ToolStripItem[pageHeader.Items.Count];
            pageHeader.Items.CopyTo(moved, 0);
            Array.Reverse(moved);
            foreach (ToolStripItem view in moved)
            {
                view.Alignment = ToolStripItemAlignment.Right;
                header.Items.Add(view);
            }
            pageHeader.Dispose();
            applicationButton.Image = ApplicationButtonImageOptions.Image;
            applicationButton.Visible = ShowApplicationButton != DevExpress.Utils.DefaultBoolean.False && ApplicationButtonDropDownControl != null;
            header.Items.Insert(0, applicationButton);
            header.Visible = ToolbarLocation != RibbonQuickAccessToolbarLocation.Hidden || applicationButton.Visible || PageHeaderItemLinks.Count > 0;
            header.ResumeLayout(true);
        }

        IEnumerable<RibbonPage> AllPages()
        {
            foreach (RibbonPage page in Pages)
                yield return page;
            foreach (RibbonPageCategory category in PageCategories)
                foreach (RibbonPage page in category.Pages)
                    yield return page;
            foreach (RibbonPage page in mergedPages)
                yield return page;
        }

        /// <summary>Puts one tab per visible page in the tab control, keeping the selected page.</summary>
        internal void RebuildPages()
        {
            if (IsLoading)
                return;
            syncingTabs = true;
            tabs.SuspendLayout();
            RibbonPage keep = selectedPage;
            var wanted = new List<TabPage>();
            foreach (RibbonPage page in AllPages())
            {
                bool categoryVisible = page.Category == null || page.Category.Visible;
                if (page.Visible && categoryVisible)
                    wanted.Add(page.GetTabPage());
            }
            for (int i = tabs.TabPages.Count - 1; i >= 0; i--)
                if (!wanted.Contains(tabs.TabPages[i]))
                    tabs.TabPages.RemoveAt(i);
            for (int i = 0; i < wanted.Count; i++)
            {
                int at = tabs.TabPages.IndexOf(wanted[i]);
                if (at == i)
                    continue;
                if (at >= 0)
                    tabs.TabPages.RemoveAt(at);
                tabs.TabPages.Insert(i, wanted[i]);
            }
            tabs.ResumeLayout(true);
            syncingTabs = false;
            if (keep != null && keep.TabPage != null && tabs.TabPages.Contains(keep.TabPage))
                tabs.SelectedTab = keep.TabPage;
            else
                SelectedPage = (tabs.SelectedTab as RibbonTabPage)?.Page;
            UpdateHeight();
        }

        void OnTabSelected(object sender, EventArgs e)
        {
            if (syncingTabs)
                return;
            SelectedPage = (tabs.SelectedTab as RibbonTabPage)?.Page;
            if (minimized)
                tabs.Height = 120;
        }

        void UpdateHeight()
        {
            int tabHeader = tabs.ItemSize.Height + 6;
            int body = minimized ? tabHeader : 128;
            Height = (header.Visible ? header.PreferredSize.Height : 0) + body;
            // MinimizedChanged is raised on every height update, including each page rebuild and
            // each Minimized assignment that keeps the same value, not only when the state really
            // changes as in DevExpress.
            MinimizedChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public partial class RibbonViewInfo
    {
        readonly RibbonControl ribbon;

        internal RibbonViewInfo(RibbonControl ribbon)
        {
            this.ribbon = ribbon;
        }

        public RibbonHitInfo CalcHitInfo(Point point) => ribbon.CalcHitInfo(point);
    }

    internal sealed class RibbonTabPage : TabPage
    {
        public RibbonTabPage(RibbonPage page)
        {
            Page = page;
            Padding = new Padding(2);
            Groups = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
            Controls.Add(Groups);
        }

        public RibbonPage Page { get; }
        public FlowLayoutPanel Groups { get; }
    }

    [DesignTimeVisible(false), ToolboxItem(false)]
    public partial class RibbonPage : Component
    {
        string text = string.Empty;
        bool visible = true;
        RibbonTabPage tabPage;

        public RibbonPage()
        {
            Groups = new RibbonPageGroupCollection(this);
        }

        public RibbonPage(string text) : this()
        {
            this.text = text ?? string.Empty;
        }

        public RibbonPageGroupCollection Groups { get; }
        public RibbonControl Ribbon { get; internal set; }
        public RibbonPageCategory Category { get; internal set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public Image Image { get => ImageOptions.Image; set => ImageOptions.Image = value; }
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
        public string KeyTip { get; set; }
        public int MergeOrder { get; set; }
        public bool Selected => Ribbon != null && Ribbon.SelectedPage == this;
        internal TabPage TabPage => tabPage;

        public string Text
        {
            get => text;
            set
            {
                text = value ?? string.Empty;
                if (tabPage != null)
                    tabPage.Text = text;
            }
        }

        public bool Visible
        {
            get => visible;
            set
            {
                if (visible == value)
                    return;
                visible = value;
                OwnerRibbon?.RebuildPages();
            }
        }

        RibbonControl OwnerRibbon => Ribbon ?? Category?.Ribbon;

        internal TabPage GetTabPage()
        {
            if (tabPage == null)
            {
                tabPage = new RibbonTabPage(this) { Text = text };
                RebuildGroups();
            }
            return tabPage;
        }

        internal void RebuildGroups()
        {
            if (tabPage == null)
                return;
            FlowLayoutPanel panel = tabPage.Groups;
            panel.SuspendLayout();
            panel.Controls.Clear();
            foreach (RibbonPageGroup group in Groups)
                if (group.Visible)
                    panel.Controls.Add(group.GetView());
            panel.ResumeLayout(true);
        }
    }

    [DesignTimeVisible(false), ToolboxItem(false)]
    public partial class RibbonPageGroup : Component, ILinkHost
    {
        string text = string.Empty;
        bool visible = true;
        bool enabled = true;
        GroupBox view;
        ToolStrip strip;

        public RibbonPageGroup()
        {
            ItemLinks = new BarItemLinkCollection(this);
        }

        public RibbonPageGroup(string text) : this()
        {
            this.text = text ?? string.Empty;
        }

        public BarItemLinkCollection ItemLinks { get; }
        public RibbonPage Page { get; internal set; }
        public RibbonControl Ribbon => Page?.Ribbon;
        public string Name { get; set; }
        public object Tag { get; set; }
        public bool ShowCaptionButton { get; set; } = true;
        public bool AllowTextClipping { get; set; } = true;
        public bool AllowMinimize { get; set; } = true;
        /// <summary>
        /// State, AllowMinimize and AllowTextClipping are only stored. Groups in this stub never
        /// collapse when space runs short, unlike DevExpress, which collapses a group into a single
        /// drop-down button.
        /// </summary>
        public RibbonPageGroupState State { get; set; }
        public string KeyTip { get; set; }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public Image Glyph { get => ImageOptions.Image; set => ImageOptions.Image = value; }
        public int ImageIndex { get; set; } = -1;
        public int MergeOrder { get; set; }

        public event RibbonPageGroupEventHandler CaptionButtonClick;

        public string Text
        {
            get => text;
            set
            {
                text = value ?? string.Empty;
                if (view != null)
                    view.Text = text;
            }
        }

        public bool Visible
        {
            get => visible;
            set
            {
                if (visible == value)
                    return;
                visible = value;
                Page?.RebuildGroups();
            }
        }

        public bool Enabled
        {
            get => enabled;
            set
            {
                enabled = value;
                if (view != null)
                    view.Enabled = value;
            }
        }

        void ILinkHost.LinksChanged()
        {
            if (strip != null)
                Fill();
        }

        internal Control GetView()
        {
            if (view == null)
            {
                view = new GroupBox { Text = text, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Enabled = enabled, Padding = new Padding(2) };
                // Not docked: the group box grows to the strip's width, so every item shows beside its caption.
                strip = new ToolStrip
                {
                    Dock = DockStyle.None,
                    Location = new Point(3, 16),
                    GripStyle = ToolStripGripStyle.Hidden,
                    LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow,
                    AutoSize = true,
                    CanOverflow = false,
                    BackColor = Color.Transparent
                };
                view.Controls.Add(strip);
                // No caption button is drawn. CaptionButtonClick is raised by a double-click on
                // the group box whatever ShowCaptionButton holds, while DevExpress raises it from
                // a button in the group caption that appears only when ShowCaptionButton is true.
                view.DoubleClick += (s, e) => CaptionButtonClick?.Invoke(this, new RibbonPageGroupEventArgs(this));
                Fill();
            }
            return view;
        }

        void Fill()
        {
            strip.SuspendLayout();
            LinkPresenter.DisposeAll(strip.Items);
            bool first = true;
            foreach (BarItemLink link in ItemLinks)
            {
                if (link.Item == null)
                    continue;
                if (link.BeginGroup && !first)
                    strip.Items.Add(new ToolStripSeparator());
                BarItem item = link.Item;
                bool large = item.LargeGlyph != null && (item.RibbonStyle == RibbonItemStyles.All || (item.RibbonStyle & RibbonItemStyles.Large) != 0);
                strip.Items.Add(item.CreateView(link, false, large));
                first = false;
            }
            strip.ResumeLayout(true);
        }
    }

    public delegate void RibbonPageGroupEventHandler(object sender, RibbonPageGroupEventArgs e);

    public partial class RibbonPageGroupEventArgs : EventArgs
    {
        public RibbonPageGroupEventArgs(RibbonPageGroup group)
        {
            PageGroup = group;
        }

        public RibbonPageGroup PageGroup { get; }
    }

    public partial class RibbonPageCollection : CollectionBase, IEnumerable<RibbonPage>
    {
        readonly RibbonControl ribbon;
        readonly RibbonPageCategory category;

        internal RibbonPageCollection(RibbonControl ribbon)
        {
            this.ribbon = ribbon;
        }

        internal RibbonPageCollection(RibbonPageCategory category)
        {
            this.category = category;
        }

        public RibbonPage this[int index] => (RibbonPage)List[index];

        public RibbonPage this[string text]
        {
            get
            {
                foreach (RibbonPage page in this)
                    if (page.Text == text)
                        return page;
                return null;
            }
        }

        public int Add(RibbonPage page) => List.Add(page);

        public RibbonPage Add(string text)
        {
            var page = new RibbonPage(text);
            Add(page);
            return page;
        }

        public void AddRange(RibbonPage[] pages)
        {
            foreach (RibbonPage page in pages)
                Add(page);
        }

        public void Insert(int index, RibbonPage page) => List.Insert(index, page);
        public void Remove(RibbonPage page) => List.Remove(page);
        public bool Contains(RibbonPage page) => List.Contains(page);
        public int IndexOf(RibbonPage page) => List.IndexOf(page);

        RibbonControl Owner => ribbon ?? category?.Ribbon;

        protected override void OnInsertComplete(int index, object value)
        {
            var page = (RibbonPage)value;
            page.Ribbon = Owner;
            page.Category = category;
            Owner?.RebuildPages();
        }

        protected override void OnRemoveComplete(int index, object value) => Owner?.RebuildPages();
        protected override void OnClearComplete() => Owner?.RebuildPages();

        public new IEnumerator<RibbonPage> GetEnumerator()
        {
            foreach (RibbonPage page in InnerList.ToArray())
                yield return page;
        }
    }

    public partial class RibbonPageGroupCollection : CollectionBase, IEnumerable<RibbonPageGroup>
    {
        readonly RibbonPage page;

        internal RibbonPageGroupCollection(RibbonPage page)
        {
            this.page = page;
        }

        public RibbonPageGroup this[int index] => (RibbonPageGroup)List[index];

        public RibbonPageGroup this[string text]
        {
            get
            {
                foreach (RibbonPageGroup group in this)
                    if (group.Text == text)
                        return group;
                return null;
            }
        }

        public int Add(RibbonPageGroup group) => List.Add(group);

        public RibbonPageGroup Add(string text)
        {
            var group = new RibbonPageGroup(text);
            Add(group);
            return group;
        }

        public void AddRange(RibbonPageGroup[] groups)
        {
            foreach (RibbonPageGroup group in groups)
                Add(group);
        }

        public void Insert(int index, RibbonPageGroup group) => List.Insert(index, group);
        public void Remove(RibbonPageGroup group) => List.Remove(group);
        public bool Contains(RibbonPageGroup group) => List.Contains(group);
        public int IndexOf(RibbonPageGroup group) => List.IndexOf(group);

        protected override void OnInsertComplete(int index, object value)
        {
            ((RibbonPageGroup)value).Page = page;
            page.RebuildGroups();
        }

        protected override void OnRemoveComplete(int index, object value) => page.RebuildGroups();
        protected override void OnClearComplete() => page.RebuildGroups();

        public new IEnumerator<RibbonPageGroup> GetEnumerator()
        {
            foreach (RibbonPageGroup group in InnerList.ToArray())
                yield return group;
        }
    }

    [DesignTimeVisible(false), ToolboxItem(false)]
    public partial class RibbonPageCategory : Component
    {
        bool visible = true;

        public RibbonPageCategory()
        {
            Pages = new RibbonPageCollection(this);
        }

        public RibbonPageCategory(string text, Color color) : this()
        {
            Text = text;
            Color = color;
        }

        public RibbonPageCollection Pages { get; }
        public RibbonControl Ribbon { get; internal set; }
        public string Name { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// The category's Color and Text are stored but never drawn: its pages appear as plain
        /// tabs, while DevExpress shows a coloured category header above them.
        /// </summary>
        public Color Color { get; set; }
        public object Tag { get; set; }
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();

        public bool Visible
        {
            get => visible;
            set
            {
                visible = value;
                Ribbon?.RebuildPages();
            }
        }
    }

    public partial class RibbonPageCategoryCollection : CollectionBase, IEnumerable<RibbonPageCategory>
    {
        readonly RibbonControl ribbon;

        internal RibbonPageCategoryCollection(RibbonControl ribbon)
        {
            this.ribbon = ribbon;
        }

        public RibbonPageCategory this[int index] => (RibbonPageCategory)List[index];
        public int Add(RibbonPageCategory category) => List.Add(category);

        public void AddRange(RibbonPageCategory[] categories)
        {
            foreach (RibbonPageCategory category in categories)
                Add(category);
        }

        public void Remove(RibbonPageCategory category) => List.Remove(category);

        protected override void OnInsertComplete(int index, object value)
        {
            var category = (RibbonPageCategory)value;
            category.Ribbon = ribbon;
            foreach (RibbonPage page in category.Pages)
                page.Ribbon = ribbon;
            ribbon.RebuildPages();
        }

        protected override void OnRemoveComplete(int index, object value) => ribbon.RebuildPages();

        public new IEnumerator<RibbonPageCategory> GetEnumerator()
        {
            foreach (RibbonPageCategory category in InnerList.ToArray())
                yield return category;
        }
    }

    /// <summary>The status bar under a ribbon form: its links shown in a StatusStrip.</summary>
    [ToolboxItem(false)]
    public partial class RibbonStatusBar : Control, ILinkHost
    {
        readonly StatusStrip strip;
        RibbonControl ribbon;

        public RibbonStatusBar()
        {
            ItemLinks = new BarItemLinkCollection(this);
            strip = new StatusStrip { Dock = DockStyle.Fill, SizingGrip = false, ShowItemToolTips = true };
            Controls.Add(strip);
            Dock = DockStyle.Bottom;
            Height = strip.PreferredSize.Height;
        }

        public BarItemLinkCollection ItemLinks { get; }
        public bool ShowSizeGrip { get => strip.SizingGrip; set => strip.SizingGrip = value; }

        public RibbonControl Ribbon
        {
            get => ribbon;
            set
            {
                ribbon = value;
                if (value != null && value.StatusBar != this)
                    value.StatusBar = this;
                Rebuild();
            }
        }

        void ILinkHost.LinksChanged() => Rebuild();

        internal void Rebuild()
        {
            if (ribbon != null && ribbon.IsLoading)
                return;
            strip.SuspendLayout();
            LinkPresenter.Fill(strip.Items, ItemLinks, false, false);
            strip.ResumeLayout(true);
        }
    }

    /// <summary>The menu shown by the ribbon's application button.</summary>
    public partial class ApplicationMenu : PopupMenu
    {
        public ApplicationMenu() { }
        public ApplicationMenu(IContainer container) : base(container) { }

        public bool ShowRightPane { get; set; }
        public int RightPaneWidth { get; set; }
        public Control RightPaneControlContainer { get; set; }
        public Control BottomPaneControlContainer { get; set; }
    }

    /// <summary>A small floating toolbar of links shown next to the mouse on demand.</summary>
    public partial class RibbonMiniToolbar : Component, ILinkHost
    {
        ToolStripDropDown shown;

        public RibbonMiniToolbar()
        {
            ItemLinks = new BarItemLinkCollection(this);
        }

        public RibbonMiniToolbar(IContainer container) : this()
        {
            container?.Add(this);
        }

        public BarItemLinkCollection ItemLinks { get; }
        public Control ParentControl { get; set; }
        public ContentAlignment Alignment { get; set; }
        public int MaxRowItemCount { get; set; }
        public object Tag { get; set; }

        void ILinkHost.LinksChanged() { }

        public void Show(Point point)
        {
            Hide();
            shown = new ToolStripDropDown { LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow, AutoClose = true };
            LinkPresenter.Fill(shown.Items, ItemLinks, false, false);
            if (ParentControl != null)
                shown.Show(ParentControl, point);
            else
                shown.Show(point);
        }

        public void Hide()
        {
            if (shown == null)
                return;
            ToolStripDropDown old = shown;
            shown = null;
            old.Close();
            old.Dispose();
        }
    }
}
