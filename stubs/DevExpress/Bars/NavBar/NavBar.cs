// Stand-in for DevExpress.XtraNavBar (not the real library): NavBarControl with groups, items and group control containers, written from the calls this project makes.
// Groups are stacked header buttons; the active group's control container (or its item links) fills the rest.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraNavBar
{
    public enum NavBarGroupStyle { Default, LargeIconsText, SmallIconsText, LargeIconsList, SmallIconsList, ControlContainer }
    public enum NavBarViewKind { Default, ExplorerBar, SideBar, NavigationPane }
    public enum NavPaneState { Expanded, Collapsed }

    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    public partial class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link)
        {
            Link = link;
        }

        public NavBarItemLink Link { get; }
    }

    public partial class NavBarItem : Component
    {
        public NavBarItem() { }

        public NavBarItem(string caption)
        {
            Caption = caption;
        }

        public string Caption { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool CanDrag { get; set; } = true;
        public Image SmallImage { get; set; }
        public Image LargeImage { get; set; }
        public Size SmallImageSize { get; set; }
        public Size LargeImageSize { get; set; }

        public event NavBarLinkEventHandler LinkClicked;

        internal void RaiseLinkClicked(NavBarItemLink link) => LinkClicked?.Invoke(this, new NavBarLinkEventArgs(link));
    }

    public partial class NavBarSeparatorItem : NavBarItem
    {
    }

    public partial class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem item)
        {
            Item = item;
        }

        public NavBarItem Item { get; }
        public NavBarGroup Group { get; internal set; }
        public string Caption => Item?.Caption;
    }

    public partial class NavLinkCollection : CollectionBase
    {
        internal NavBarGroup Group;

        public NavBarItemLink this[int index] => (NavBarItemLink)List[index];
        public int Add(NavBarItemLink link) => List.Add(link);

        public NavBarItemLink Add(NavBarItem item)
        {
            var link = new NavBarItemLink(item);
            Add(link);
            return link;
        }

        public void AddRange(NavBarItemLink[] links)
        {
            foreach (NavBarItemLink link in links)
                Add(link);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((NavBarItemLink)value).Group = Group;
            Group?.NavBar?.Rebuild();
        }
    }

    [ToolboxItem(false)]
    public partial class NavBarGroupControlContainer : Panel
    {
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
    }

    public partial class NavBarGroupControlContainerWrapper : Panel
    {
    }

    /// <summary>The images of a group: the small one shows on its header button.</summary>
    public partial class NavBarImageOptions
    {
        public Image SmallImage { get; set; }
        public Image LargeImage { get; set; }
    }

    public partial class NavBarGroup : Component
    {
        string caption;
        bool visible = true;
        bool expanded;

        public NavBarGroup()
        {
            ItemLinks = new NavLinkCollection { Group = this };
        }

        public NavBarGroup(string caption) : this()
        {
            this.caption = caption;
        }

        public NavBarControl NavBar { get; internal set; }
        public NavLinkCollection ItemLinks { get; }
        public NavBarGroupControlContainer ControlContainer { get; set; }
        public NavBarGroupStyle GroupStyle { get; set; }
        /// <summary>
        /// Stored only, because the active group's content always fills the space above the
        /// headers, unlike DevExpress, which sizes a control-container group's client area from
        /// this value.
        /// </summary>
        public int GroupClientHeight { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        /// <summary>
        /// Not shown as a tooltip on the group's header button in this stub, unlike DevExpress.
        /// </summary>
        public string Hint { get; set; }
        public Image SmallImage { get => ImageOptions.SmallImage; set => ImageOptions.SmallImage = value; }
        public Image LargeImage { get => ImageOptions.LargeImage; set => ImageOptions.LargeImage = value; }
        public NavBarImageOptions ImageOptions { get; } = new NavBarImageOptions();
        public string Caption { get => caption; set { caption = value; NavBar?.Rebuild(); } }
        public bool Visible { get => visible; set { visible = value; NavBar?.Rebuild(); } }

        public bool Expanded
        {
            get => expanded;
            set
            {
                // Setting false only stores the flag and collapses nothing, unlike DevExpress's
                // explorer-bar view, where Expanded opens or closes the group.
                expanded = value;
                if (value && NavBar != null)
                    NavBar.ActiveGroup = this;
            }
        }
    }

    public partial class NavGroupCollection : CollectionBase, IEnumerable<NavBarGroup>
    {
        readonly NavBarControl owner;

        internal NavGroupCollection(NavBarControl owner)
        {
            this.owner = owner;
        }

        public NavBarGroup this[int index] => (NavBarGroup)List[index];
        public int Add(NavBarGroup group) => List.Add(group);

        public NavBarGroup Add()
        {
            var group = new NavBarGroup();
            Add(group);
            return group;
        }

        public void AddRange(NavBarGroup[] groups)
        {
            foreach (NavBarGroup group in groups)
                Add(group);
        }

        public void Remove(NavBarGroup group) => List.Remove(group);

        protected override void OnInsertComplete(int index, object value)
        {
            ((NavBarGroup)value).NavBar = owner;
            owner.Rebuild();
        }

        protected override void OnRemoveComplete(int index, object value) => owner.Rebuild();

        public new IEnumerator<NavBarGroup> GetEnumerator()
        {
            foreach (NavBarGroup group in InnerList.ToArray())
                yield return group;
        }
    }

    public partial class NavItemCollection : CollectionBase
    {
        public NavBarItem this[int index] => (NavBarItem)List[index];
        public int Add(NavBarItem item) => List.Add(item);

        public void AddRange(NavBarItem[] items)
        {
            foreach (NavBarItem item in items)
                Add(item);
        }
    }

    public partial class NavPaneOptions
    {
        public int ExpandedWidth { get; set; }
        public NavPaneState NavPaneState { get; set; }
        public bool ShowExpandButton { get; set; } = true;
        public bool ShowOverflowPanel { get; set; } = true;
        public bool ShowOverflowButton { get; set; } = true;
        public bool ShowGroupImageInHeader { get; set; }
        public bool AllowOptionsMenuItem { get; set; }
    }

    [ToolboxItem(false)]
    public partial class NavBarControl : Panel, ISupportInitialize
    {
        readonly Panel headers;
        NavBarGroup activeGroup;
        ListBox linkList;
        int initCount;

        public NavBarControl()
        {
            Groups = new NavGroupCollection(this);
            headers = new Panel { Dock = DockStyle.Bottom, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
            Controls.Add(headers);
        }

        public NavGroupCollection Groups { get; }
        public NavItemCollection Items { get; } = new NavItemCollection();
        /// <summary>
        /// Neither OptionsNavPane nor PaintStyleKind is read, so the control always shows stacked
        /// header buttons under the active group's content, and a Collapsed NavPaneState does not
        /// narrow it, unlike DevExpress.
        /// </summary>
        public NavPaneOptions OptionsNavPane { get; } = new NavPaneOptions();
        public NavBarViewKind PaintStyleKind { get; set; }
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();

        public NavBarGroup ActiveGroup
        {
            get => activeGroup;
            set
            {
                if (activeGroup == value)
                    return;
                activeGroup = value;
                ShowActiveGroup();
                ActiveGroupChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler ActiveGroupChanged;
        public event NavBarLinkEventHandler LinkClicked;

        public void BeginInit() => initCount++;

        public void EndInit()
        {
            if (initCount > 0)
                initCount--;
            Rebuild();
        }

        internal void Rebuild()
        {
            if (initCount > 0)
                return;
            headers.SuspendLayout();
            var old = new List<Control>();
            foreach (Control control in headers.Controls)
                old.Add(control);
            headers.Controls.Clear();
            foreach (Control control in old)
                control.Dispose();
            var ordered = new List<NavBarGroup>(Groups);
            ordered.Reverse();
            foreach (NavBarGroup group in ordered)
            {
                if (!group.Visible)
                    continue;
                var button = new Button { Text = group.Caption, Image = group.SmallImage, Dock = DockStyle.Top, Height = 30, FlatStyle = FlatStyle.Flat, TextAlign = ContentAlignment.MiddleLeft, ImageAlign = ContentAlignment.MiddleLeft, TextImageRelation = TextImageRelation.ImageBeforeText };
                button.Click += (s, e) => ActiveGroup = group;
                headers.Controls.Add(button);
            }
            headers.ResumeLayout(true);
            if (activeGroup == null || !activeGroup.Visible)
                activeGroup = Groups.Count > 0 ? Groups[0] : null;
            ShowActiveGroup();
        }

        void ShowActiveGroup()
        {
            if (initCount > 0)
                return;
            foreach (Control control in Controls)
                if (control is NavBarGroupControlContainer container)
                    container.Visible = activeGroup != null && activeGroup.ControlContainer == container;
            linkList?.Dispose();
            linkList = null;
            if (activeGroup == null)
                return;
            if (activeGroup.ControlContainer != null && activeGroup.GroupStyle == NavBarGroupStyle.ControlContainer)
            {
                activeGroup.ControlContainer.Dock = DockStyle.Fill;
                if (activeGroup.ControlContainer.Parent != this)
                    Controls.Add(activeGroup.ControlContainer);
                activeGroup.ControlContainer.BringToFront();
                return;
            }
            // Links show as plain captions in a ListBox, with no item images and no separator
            // lines, whatever the group's GroupStyle is, unlike DevExpress, which draws icons by
            // style.
            linkList = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, BorderStyle = BorderStyle.None };
            foreach (NavBarItemLink link in activeGroup.ItemLinks)
                if (!(link.Item is NavBarSeparatorItem) && link.Item.Visible)
                    linkList.Items.Add(new LinkEntry(link));
            linkList.Click += (s, e) =>
            {
                if (linkList.SelectedItem is LinkEntry entry && entry.Link.Item.Enabled)
                {
                    entry.Link.Item.RaiseLinkClicked(entry.Link);
                    LinkClicked?.Invoke(this, new NavBarLinkEventArgs(entry.Link));
                }
            };
            Controls.Add(linkList);
            linkList.BringToFront();
        }

        sealed class LinkEntry
        {
            public LinkEntry(NavBarItemLink link)
            {
                Link = link;
            }

            public NavBarItemLink Link { get; }
            public override string ToString() => Link.Caption;
        }
    }
}

namespace DevExpress.XtraNavBar.ViewInfo
{
    /// <summary>Marks the namespace imported by the project; no type of it is used.</summary>
    public static partial class ImportedNamespace { }
}
