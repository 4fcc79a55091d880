// Stand-in for DevExpress.XtraBars (not the real library): BarItem, its links, link collections and click events, written from the calls this project makes.
// Items are components; every place that shows an item (a bar, a ribbon group, a menu) asks the item for a
// System.Windows.Forms.ToolStripItem view, and the item keeps its views up to date when its properties change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public partial class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }

        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }

    public partial class BarShortcut
    {
        public static readonly BarShortcut Empty = new BarShortcut(Keys.None);

        public BarShortcut(Keys key)
        {
            Key = key;
        }

        public BarShortcut(Keys key1, Keys key2) : this(key1)
        {
            SecondKey = key2;
        }

        public Keys Key { get; }
        public Keys SecondKey { get; }
        public bool IsExist => Key != Keys.None;

        public override string ToString() => Key == Keys.None ? string.Empty : new KeysConverter().ConvertToString(Key);
    }

    /// <summary>A bar item's images; as in the real suite an image-collection option set (so designer code may cast it to ImageOptions).</summary>
    public partial class BarItemImageOptions : DevExpress.Utils.ImageCollectionImageOptions
    {
        internal BarItem Owner;
        Image largeImage;

        public BarItemImageOptions()
        {
            Changed += (s, e) => Owner?.UpdateViews();
        }

        public Image LargeImage { get => largeImage; set { largeImage = value; Owner?.UpdateViews(); } }
        public int LargeImageIndex { get; set; } = -1;
        public new DevExpress.Utils.DefaultBoolean AllowGlyphSkinning { get; set; }
    }

    public partial class BarItemAppearance
    {
        public DevExpress.Utils.AppearanceObject Normal { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.Utils.AppearanceObject Hovered { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.Utils.AppearanceObject Pressed { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.Utils.AppearanceObject Disabled { get; } = new DevExpress.Utils.AppearanceObject();
    }

    /// <summary>Anything that shows a link collection and must refresh when it changes.</summary>
    internal interface ILinkHost
    {
        void LinksChanged();
    }

    [DesignTimeVisible(false), ToolboxItem(false)]
    public partial class BarItem : Component
    {
        readonly List<ToolStripItem> views = new List<ToolStripItem>();
        string caption = string.Empty;
        bool enabled = true;
        BarItemVisibility visibility = BarItemVisibility.Always;
        string hint;

        public BarItem()
        {
            ImageOptions = new BarItemImageOptions { Owner = this };
        }

        public BarItem(BarManager manager, string caption) : this()
        {
            this.caption = caption ?? string.Empty;
            manager?.Items.Add(this);
        }

        public BarManager Manager { get; set; }
        public DevExpress.XtraBars.Ribbon.RibbonControl Ribbon { get; internal set; }
        public int Id { get; set; } = -1;
        public string Name { get; set; }
        public object Tag { get; set; }
        public Guid CategoryGuid { get; set; }
        public string Description { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public DevExpress.XtraBars.Ribbon.RibbonItemStyles RibbonStyle { get; set; } = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
        /// <summary>
        /// Stored only. Views show Hint as their tooltip and never this SuperToolTip, while
        /// DevExpress shows the super tooltip when the pointer rests on the item.
        /// </summary>
        public DevExpress.Utils.SuperToolTip SuperTip { get; set; }
        /// <summary>
        /// This set and ItemInMenuAppearance are never read when views are updated, so fonts and
        /// colors set here don't reach the ToolStrip items. DevExpress paints the item with them in
        /// each state (normal, hovered, pressed, disabled).
        /// </summary>
        public BarItemAppearance ItemAppearance { get; } = new BarItemAppearance();
        public DevExpress.Utils.AppearanceObject Appearance => ItemAppearance.Normal;
        public DevExpress.Utils.DefaultBoolean AllowGlyphSkinning { get; set; }
        public string SearchTags { get; set; }
        /// <summary>Where the item's links stand on a bar (Right: at the bar's far end).</summary>
        public BarItemLinkAlignment Alignment { get; set; }
        public BarItemAppearance ItemInMenuAppearance { get; } = new BarItemAppearance();
        public BarItemImageOptions ImageOptions { get; }
        public BarShortcut ItemShortcut { get; set; } = BarShortcut.Empty;
        public bool AllowRightClickInMenu { get; set; } = true;
        /// <summary>
        /// Stored only. Captions appear as plain text with any tags left in, while DevExpress
        /// renders formatting tags in the caption when this is true.
        /// </summary>
        public bool AllowHtmlText { get; set; }
        public int ImageIndex { get => ImageOptions.ImageIndex; set => ImageOptions.ImageIndex = value; }
        public int LargeImageIndex { get => ImageOptions.LargeImageIndex; set => ImageOptions.LargeImageIndex = value; }
        /// <summary>
        /// Stored only, like the two widths below. View sizes come from the ToolStrip layout, while
        /// DevExpress uses these as the item's width in each ribbon style.
        /// </summary>
        public int LargeWidth { get; set; }
        public int SmallWithTextWidth { get; set; }
        public int SmallWithoutTextWidth { get; set; }
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }

        public Image Glyph { get => ImageOptions.Image; set => ImageOptions.Image = value; }
        public Image LargeGlyph { get => ImageOptions.LargeImage; set => ImageOptions.LargeImage = value; }

        public virtual string Caption { get => caption; set { caption = value ?? string.Empty; UpdateViews(); } }
        public string Hint { get => hint; set { hint = value; UpdateViews(); } }
        public bool Enabled { get => enabled; set { enabled = value; UpdateViews(); } }
        public BarItemVisibility Visibility
        {
            get => visibility;
            set { visibility = value; UpdateViews(); }
        }

        /// <summary>The links that show this item.</summary>
        public BarItemLinkCollection Links { get; } = new BarItemLinkCollection(null);

        public event ItemClickEventHandler ItemClick;
        public event ItemClickEventHandler ItemDoubleClick;
        public event ItemClickEventHandler ItemPress;

        public void PerformClick() => PerformClick(null);

        internal void PerformClick(BarItemLink link)
        {
            if (!enabled)
                return;
            OnClick(link);
        }

        protected virtual void OnClick(BarItemLink link)
        {
            var args = new ItemClickEventArgs(this, link);
            ItemPress?.Invoke(this, args);
            ItemClick?.Invoke(this, args);
            Manager?.RaiseItemClick(args);
            Ribbon?.RaiseItemClick(args);
        }

        public void Refresh() => UpdateViews();
        public void ResetSuperTip() => SuperTip = null;

        internal bool IsShown => visibility != BarItemVisibility.Never && visibility != BarItemVisibility.OnlyInCustomizing;

        /// <summary>Creates a ToolStrip view of this item for a link; inMenu is true for drop-down menus.</summary>
        internal ToolStripItem CreateView(BarItemLink link, bool inMenu, bool large)
        {
            ToolStripItem view = CreateViewCore(link, inMenu, large);
            view.Tag = link;
            views.Add(view);
            view.Disposed += (s, e) => views.Remove((ToolStripItem)s);
            UpdateView(view);
            return view;
        }

        protected virtual ToolStripItem CreateViewCore(BarItemLink link, bool inMenu, bool large)
        {
            ToolStripItem view;
            if (inMenu)
            {
                var menuItem = new ToolStripMenuItem();
                if (ItemShortcut != null && ItemShortcut.IsExist && IsValidShortcut(ItemShortcut.Key))
                    menuItem.ShortcutKeys = ItemShortcut.Key;
                view = menuItem;
            }
            else
            {
                view = new ToolStripButton();
                if (large)
                {
                    view.TextImageRelation = TextImageRelation.ImageAboveText;
                    view.ImageScaling = ToolStripItemImageScaling.None;
                }
            }
            view.Click += (s, e) => PerformClick(link);
            return view;
        }

        static bool IsValidShortcut(Keys keys)
        {
            Keys key = keys & Keys.KeyCode;
            return key != Keys.None && ((keys & Keys.Modifiers) != 0 || (key >= Keys.F1 && key <= Keys.F24));
        }

        internal void UpdateViews()
        {
            foreach (ToolStripItem view in views.ToArray())
                UpdateView(view);
        }

        protected virtual void UpdateView(ToolStripItem view)
        {
            var link = view.Tag as BarItemLink;
            bool large = view.TextImageRelation == TextImageRelation.ImageAboveText;
            view.Text = link?.Caption ?? caption;
            view.ToolTipText = string.IsNullOrEmpty(hint) ? null : hint;
            view.Enabled = enabled;
            view.Visible = IsShown && (link == null || link.Visible);
            Image image = large && LargeGlyph != null ? LargeGlyph : Glyph ?? LargeGlyph;
            if (image != null && !(view is ToolStripMenuItem) && image.Height > 20 && !large)
                view.ImageScaling = ToolStripItemImageScaling.SizeToFit;
            view.Image = image;
            BarItemPaintStyle style = link != null && link.UserPaintStyle != BarItemPaintStyle.Standard ? link.UserPaintStyle : PaintStyle;
            if (!(view is ToolStripMenuItem) && !(view is ToolStripControlHost))
            {
                if (image == null || style == BarItemPaintStyle.Caption || style == BarItemPaintStyle.CaptionGlyph || large)
                    view.DisplayStyle = image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
                else if (Ribbon != null && (RibbonStyle & DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText) == 0
                         && (RibbonStyle & DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) != 0)
                    view.DisplayStyle = ToolStripItemDisplayStyle.Image;
                else if (Ribbon == null)
                    view.DisplayStyle = ToolStripItemDisplayStyle.Image;
                else
                    view.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                if (view.DisplayStyle == ToolStripItemDisplayStyle.Image && string.IsNullOrEmpty(view.ToolTipText))
                    view.ToolTipText = view.Text;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (ToolStripItem view in views.ToArray())
                    view.Dispose();
                Manager?.Items.Remove(this);
            }
            base.Dispose(disposing);
        }
    }

    public partial class BarItemLink
    {
        string caption;
        bool visible = true;
        bool beginGroup;

        public BarItemLink(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
        internal BarItemLinkCollection Owner;
        public object Data { get; set; }
        public BarItemPaintStyle UserPaintStyle { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public int Width { get; set; }
        public string Caption { get => caption ?? Item?.Caption; set { caption = value; Item?.UpdateViews(); } }
        public bool BeginGroup { get => beginGroup; set { beginGroup = value; Owner?.NotifyChanged(); } }
        public bool Visible { get => visible; set { visible = value; Item?.UpdateViews(); } }
        public bool Enabled => Item != null && Item.Enabled;
        public int ImageIndex { get => Item?.ImageIndex ?? -1; }
        public DevExpress.XtraBars.Ribbon.RibbonItemStyles RibbonStyle { get; set; }

        /// <summary>
        /// Empty in this stub, so nothing gets focus. DevExpress moves keyboard focus to the link.
        /// </summary>
        public void Focus() { }
        /// <summary>
        /// Empty in this stub, so no popup opens. DevExpress opens the link's drop-down, such as a
        /// sub-menu.
        /// </summary>
        public void ShowPopup() { }
    }

    public partial class BarButtonItemLink : BarItemLink
    {
        public BarButtonItemLink(BarButtonItem item) : base(item) { }
        public new BarButtonItem Item => (BarButtonItem)base.Item;
    }

    public partial class BarItemLinkCollection : CollectionBase, IEnumerable<BarItemLink>
    {
        internal ILinkHost Host;

        public BarItemLinkCollection() { }

        internal BarItemLinkCollection(ILinkHost host)
        {
            Host = host;
        }

        public BarItemLink this[int index] => (BarItemLink)List[index];

        public BarItemLink Add(BarItem item) => Add(item, false);

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            if (item == null)
                return null;
            BarItemLink link = item is BarButtonItem button ? new BarButtonItemLink(button) : new BarItemLink(item);
            link.BeginGroup = beginGroup;
            Add(link);
            return link;
        }

        public BarItemLink Add(BarItem item, string caption)
        {
            BarItemLink link = Add(item);
            link.Caption = caption;
            return link;
        }

        public void Add(BarItemLink link)
        {
            link.Owner = this;
            List.Add(link);
        }

        public BarItemLink Insert(int index, BarItem item)
        {
            var link = new BarItemLink(item) { Owner = this };
            List.Insert(Math.Max(0, Math.Min(index, Count)), link);
            return link;
        }

        public BarItemLink Insert(BarItemLink beforeLink, BarItem item)
        {
            int index = beforeLink == null ? Count : IndexOf(beforeLink);
            return Insert(index < 0 ? Count : index, item);
        }

        public void AddRange(BarItem[] items)
        {
            foreach (BarItem item in items)
                Add(item);
        }

        public int IndexOf(BarItemLink link) => List.IndexOf(link);
        public bool Contains(BarItemLink link) => List.Contains(link);

        public void Remove(BarItemLink link)
        {
            if (List.Contains(link))
                List.Remove(link);
        }

        public void Remove(BarItem item)
        {
            foreach (BarItemLink link in this)
            {
                if (link.Item == item)
                {
                    List.Remove(link);
                    return;
                }
            }
        }

        /// <summary>Raised after a link is added to or removed from the collection.</summary>
        public event CollectionChangeEventHandler CollectionChanged;

        internal void NotifyChanged() => Host?.LinksChanged();

        protected override void OnInsertComplete(int index, object value)
        {
            NotifyChanged();
            CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Add, value));
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            NotifyChanged();
            CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Remove, value));
        }

        protected override void OnClearComplete()
        {
            NotifyChanged();
            CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
        }

        public new IEnumerator<BarItemLink> GetEnumerator()
        {
            foreach (BarItemLink link in InnerList.ToArray())
                yield return link;
        }
    }

    /// <summary>A link as the Designer files describe it in a LinksPersistInfo list.</summary>
    public partial class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, BarItemPaintStyle paintStyle) : this(item, false)
        {
            UserDefine = userDefines;
            PaintStyle = paintStyle;
        }

        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, bool beginGroup, BarItemPaintStyle paintStyle) : this(item, beginGroup)
        {
            UserDefine = userDefines;
            PaintStyle = paintStyle;
        }

        public BarItem Item { get; set; }
        public bool BeginGroup { get; set; }
        public BarLinkUserDefines UserDefine { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
    }

    /// <summary>LinksPersistInfo: adding entries adds the matching links to the owner's ItemLinks.</summary>
    public partial class LinksInfo : CollectionBase
    {
        readonly BarItemLinkCollection target;

        internal LinksInfo(BarItemLinkCollection target)
        {
            this.target = target;
        }

        public LinkPersistInfo this[int index] => (LinkPersistInfo)List[index];

        public int Add(LinkPersistInfo info) => List.Add(info);

        public void AddRange(LinkPersistInfo[] infos)
        {
            foreach (LinkPersistInfo info in infos)
                Add(info);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            var info = (LinkPersistInfo)value;
            if (info.Item == null)
                return;
            BarItemLink link = target.Add(info.Item, info.BeginGroup);
            if ((info.UserDefine & BarLinkUserDefines.PaintStyle) != 0)
                link.UserPaintStyle = info.PaintStyle;
        }
    }

    /// <summary>Shows a link collection as ToolStrip items.</summary>
    internal static class LinkPresenter
    {
        public static void Fill(ToolStripItemCollection target, IEnumerable<BarItemLink> links, bool inMenu, bool large)
        {
            DisposeAll(target);
            bool first = true;
            foreach (BarItemLink link in links)
            {
                if (link.Item == null)
                    continue;
                if (link.BeginGroup && !first)
                    target.Add(new ToolStripSeparator());
                ToolStripItem view = link.Item.CreateView(link, inMenu, large);
                if (!inMenu && link.Alignment == BarItemLinkAlignment.Right)
                    view.Alignment = ToolStripItemAlignment.Right;
                if (!inMenu && link.Item.Alignment == BarItemLinkAlignment.Right)
                    view.Alignment = ToolStripItemAlignment.Right;
                target.Add(view);
                first = false;
            }
        }

        public static void DisposeAll(ToolStripItemCollection target)
        {
            var old = new ToolStripItem[target.Count];
            target.CopyTo(old, 0);
            target.Clear();
            foreach (ToolStripItem item in old)
                item.Dispose();
        }
    }
}
