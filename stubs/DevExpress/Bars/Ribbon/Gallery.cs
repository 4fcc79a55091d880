// Stand-in for DevExpress.XtraBars.Ribbon gallery (not the real library): galleries, their groups and items, shown as check menus, written from the calls this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon.Gallery;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>
    /// Keeps galleries as plain groups of items and shows them as menu entries. Fill turns each
    /// visible group into a separator and an optional bold caption, then adds one check entry per
    /// visible item. A click on an entry goes to OnItemClick, which sets Checked according to the
    /// check mode and raises ItemClick. An in-ribbon gallery then passes the click on to the bar
    /// item that owns it.
    /// </summary>
    public delegate void GalleryItemClickEventHandler(object sender, GalleryItemClickEventArgs e);

    public partial class GalleryItemClickEventArgs : EventArgs
    {
        public GalleryItemClickEventArgs(BaseGallery gallery, GalleryItem item)
        {
            Gallery = gallery;
            Item = item;
        }

        public BaseGallery Gallery { get; }
        public GalleryItem Item { get; }
    }

    public partial class GalleryItem
    {
        public GalleryItem() { }

        public GalleryItem(Image image, string caption, string description)
        {
            ImageOptions.Image = image;
            Caption = caption;
            Description = description;
        }

        public string Caption { get; set; }
        public string Description { get; set; }
        public string Hint { get; set; }
        public bool Checked { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int HoverImageIndex { get; set; } = -1;
        public Image Image { get => ImageOptions.Image; set => ImageOptions.Image = value; }
        public Image HoverImage { get; set; }
        public GalleryItemImageOptions ImageOptions { get; } = new GalleryItemImageOptions();
        public GalleryItemGroup GalleryGroup { get; internal set; }
    }

    public partial class GalleryItemImageOptions
    {
        public Image Image { get; set; }
        public object SvgImage { get; set; }
    }

    public partial class GalleryItemCollection : CollectionBase, IEnumerable<GalleryItem>
    {
        readonly GalleryItemGroup group;

        internal GalleryItemCollection(GalleryItemGroup group)
        {
            this.group = group;
        }

        public GalleryItem this[int index] => (GalleryItem)List[index];
        public int Add(GalleryItem item) => List.Add(item);

        public void AddRange(GalleryItem[] items)
        {
            foreach (GalleryItem item in items)
                Add(item);
        }

        public void Remove(GalleryItem item) => List.Remove(item);
        public bool Contains(GalleryItem item) => List.Contains(item);
        public int IndexOf(GalleryItem item) => List.IndexOf(item);

        protected override void OnInsertComplete(int index, object value) => ((GalleryItem)value).GalleryGroup = group;

        public new IEnumerator<GalleryItem> GetEnumerator()
        {
            foreach (GalleryItem item in InnerList.ToArray())
                yield return item;
        }
    }

    public partial class GalleryItemGroup
    {
        public GalleryItemGroup()
        {
            Items = new GalleryItemCollection(this);
        }

        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public GalleryItemCollection Items { get; }
    }

    public partial class GalleryItemGroupCollection : CollectionBase, IEnumerable<GalleryItemGroup>
    {
        public GalleryItemGroup this[int index] => (GalleryItemGroup)List[index];
        public int Add(GalleryItemGroup group) => List.Add(group);

        public void AddRange(GalleryItemGroup[] groups)
        {
            foreach (GalleryItemGroup group in groups)
                Add(group);
        }

        public void Remove(GalleryItemGroup group) => List.Remove(group);

        public new IEnumerator<GalleryItemGroup> GetEnumerator()
        {
            foreach (GalleryItemGroup group in InnerList.ToArray())
                yield return group;
        }
    }
}

namespace DevExpress.XtraBars.Ribbon.Gallery
{
    public partial class BaseGallery
    {
        public GalleryItemGroupCollection Groups { get; } = new GalleryItemGroupCollection();
        public object Images { get; set; }
        public object HoverImages { get; set; }
        public bool AllowHoverImages { get; set; }
        /// <summary>
        /// The layout and hover settings are only stored. Fill lists the items in one menu column
        /// and never uses hover images, unlike the DevExpress gallery, which lays its items out in
        /// columns and rows.
        /// </summary>
        public int ColumnCount { get; set; }
        public int RowCount { get; set; }
        public bool ShowItemText { get; set; }
        public bool ShowGroupCaption { get; set; }
        public Size ImageSize { get; set; }
        public DevExpress.XtraBars.Ribbon.Gallery.ItemCheckMode ItemCheckMode { get; set; }

        public event GalleryItemClickEventHandler ItemClick;

        public List<GalleryItem> GetCheckedItems()
        {
            var result = new List<GalleryItem>();
            foreach (GalleryItemGroup group in Groups)
                foreach (GalleryItem item in group.Items)
                    if (item.Checked)
                        result.Add(item);
            return result;
        }

        internal virtual void OnItemClick(GalleryItem item)
        {
            // SingleCheckInGroup and SingleRadioInGroup change no Checked flags in this stub,
            // whereas DevExpress checks the clicked item and unchecks the others in its group.
            if (ItemCheckMode == ItemCheckMode.SingleCheck || ItemCheckMode == ItemCheckMode.SingleRadio)
            {
                foreach (GalleryItemGroup group in Groups)
                    foreach (GalleryItem other in group.Items)
                        other.Checked = other == item;
            }
            else if (ItemCheckMode == ItemCheckMode.Multiple)
            {
                item.Checked = !item.Checked;
            }
            ItemClick?.Invoke(this, new GalleryItemClickEventArgs(this, item));
        }

        internal Image GetImage(GalleryItem item)
        {
            if (item.Image != null)
                return item.Image;
            if (item.ImageIndex < 0)
                return null;
            if (Images is ImageList list && item.ImageIndex < list.Images.Count)
                return list.Images[item.ImageIndex];
            if (Images is IList images && item.ImageIndex < images.Count)
                return images[item.ImageIndex] as Image;
            return null;
        }

        /// <summary>Lists the gallery's groups and items as menu entries.</summary>
        internal void Fill(ToolStripItemCollection target)
        {
            LinkPresenter.DisposeAll(target);
            foreach (GalleryItemGroup group in Groups)
            {
                if (!group.Visible)
                    continue;
                if (target.Count > 0)
                    target.Add(new ToolStripSeparator());
                if (!string.IsNullOrEmpty(group.Caption))
                    target.Add(new ToolStripLabel(group.Caption) { Font = new Font(SystemFonts.MenuFont, FontStyle.Bold) });
                foreach (GalleryItem item in group.Items)
                {
                    if (!item.Visible)
                        continue;
                    GalleryItem current = item;
                    var entry = new ToolStripMenuItem(item.Caption ?? string.Empty, GetImage(item))
                    {
                        Checked = item.Checked,
                        Enabled = item.Enabled,
                        ToolTipText = item.Hint ?? item.Description
                    };
                    entry.Click += (s, e) => OnItemClick(current);
                    target.Add(entry);
                }
            }
        }
    }

    public enum ItemCheckMode { None, Multiple, SingleCheck, SingleRadio, SingleCheckInGroup, SingleRadioInGroup }

    public partial class InRibbonGallery : BaseGallery
    {
        readonly RibbonGalleryBarItem owner;

        internal InRibbonGallery(RibbonGalleryBarItem owner)
        {
            this.owner = owner;
        }

        internal override void OnItemClick(GalleryItem item)
        {
            base.OnItemClick(item);
            owner.RaiseGalleryItemClick(item);
        }
    }

    public partial class GalleryControlGallery : BaseGallery
    {
    }
}
