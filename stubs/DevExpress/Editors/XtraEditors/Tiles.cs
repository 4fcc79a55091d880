// Stand-in for DevExpress.XtraEditors (not the real library): TileControl drawing groups of clickable tiles, TileGroup, and the TileItem/TileItemElement members the tile control uses (the XtraBars part wrote the rest of TileItem), written from the calls this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Draws tile groups in a scrollable WinForms control: each group becomes columns of visible
    /// tiles that wrap when the next tile would pass the bottom edge or RowCount, groups are spaced
    /// by IndentBetweenGroups, and the total width sets AutoScrollMinSize. The item and group
    /// collections link each member to its owner and invalidate the control on insert, remove,
    /// clear and item changes, so any edit repaints. Layout is recomputed for every paint, mouse
    /// move and click, which then finds the hovered tile for borders and tooltips or raises the
    /// clicked enabled tile's ItemClick.
    /// </summary>
    public enum TileItemSize { Default, Small, Medium, Wide, Large }

    public partial class TileItem
    {
        private bool isChecked;

        public TileItemSize ItemSize { get; set; }
        public System.Windows.Forms.Padding Padding { get; set; }
        public object Tag { get; set; }
        public SuperToolTip SuperTip { get; set; }

        /// <summary>The group holding the item.</summary>
        internal TileGroup Group { get; set; }

        public bool Checked
        {
            get { return isChecked; }
            set { isChecked = value; OnItemChanged(); }
        }

        /// <summary>The text of the first element.</summary>
        public string Text
        {
            get { return Elements.Count > 0 ? Elements[0].Text : ""; }
            set
            {
                if (Elements.Count == 0) Elements.Add(new TileItemElement());
                Elements[0].Text = value;
                OnItemChanged();
            }
        }
    }

    public partial class TileItemElement
    {
        public int ImageIndex { get { return ImageOptions.ImageIndex; } set { ImageOptions.ImageIndex = value; } }
        public TileItemImageScaleMode ImageScaleMode { get { return ImageOptions.ImageScaleMode; } set { ImageOptions.ImageScaleMode = value; } }
        public Image Image { get { return ImageOptions.Image; } set { ImageOptions.Image = value; } }
    }

    public partial class TileItemElementImageOptions
    {
        public int ImageIndex { get; set; } = -1;
    }

    /// <summary>The items of a tile group.</summary>
    public partial class TileItemCollection : CollectionBase, IEnumerable<TileItem>
    {
        private readonly TileGroup owner;

        internal TileItemCollection(TileGroup owner) { this.owner = owner; }

        public TileItem this[int index] { get { return (TileItem)List[index]; } }

        public int Add(TileItem item) { return List.Add(item); }
        public void AddRange(TileItem[] items) { foreach (TileItem item in items) List.Add(item); }
        public void Remove(TileItem item) { List.Remove(item); }
        public bool Contains(TileItem item) { return List.Contains(item); }
        public int IndexOf(TileItem item) { return List.IndexOf(item); }

        protected override void OnInsertComplete(int index, object value)
        {
            var item = (TileItem)value;
            item.Group = owner;
            item.ItemChanged += owner.OnItemChanged;
            owner.OnItemChanged(this, EventArgs.Empty);
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            var item = (TileItem)value;
            item.Group = null;
            item.ItemChanged -= owner.OnItemChanged;
            owner.OnItemChanged(this, EventArgs.Empty);
        }

        protected override void OnClearComplete() { owner.OnItemChanged(this, EventArgs.Empty); }

        IEnumerator<TileItem> IEnumerable<TileItem>.GetEnumerator()
        {
            foreach (TileItem item in List) yield return item;
        }
    }

    /// <summary>A captioned column of tiles.</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public partial class TileGroup : Component
    {
        private string text;

        public TileGroup() { Items = new TileItemCollection(this); }

        public string Name { get; set; }
        public string Text { get { return text; } set { text = value; OnItemChanged(this, EventArgs.Empty); } }
        public TileItemCollection Items { get; private set; }
        internal TileControl Control { get; set; }

        internal void OnItemChanged(object sender, EventArgs e)
        {
            if (Control != null) Control.Invalidate();
        }
    }

    public partial class TileGroupCollection : CollectionBase, IEnumerable<TileGroup>
    {
        private readonly TileControl owner;

        internal TileGroupCollection(TileControl owner) { this.owner = owner; }

        public TileGroup this[int index] { get { return (TileGroup)List[index]; } }

        public int Add(TileGroup group) { return List.Add(group); }
        public void Remove(TileGroup group) { List.Remove(group); }
        public bool Contains(TileGroup group) { return List.Contains(group); }

        protected override void OnInsertComplete(int index, object value) { ((TileGroup)value).Control = owner; owner.Invalidate(); }
        protected override void OnRemoveComplete(int index, object value) { ((TileGroup)value).Control = null; owner.Invalidate(); }
        protected override void OnClearComplete() { owner.Invalidate(); }

        IEnumerator<TileGroup> IEnumerable<TileGroup>.GetEnumerator()
        {
            foreach (TileGroup group in List) yield return group;
        }
    }

    /// <summary>Draws its groups' tiles in columns (top to bottom, then left to right) and raises the clicked tile's ItemClick.</summary>
    public partial class TileControl : ScrollableControl
    {
        private TileItem hotItem;
        private readonly ToolTip toolTip = new ToolTip();

        public TileControl()
        {
            Groups = new TileGroupCollection(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            AutoScroll = true;
        }

        public TileGroupCollection Groups { get; private set; }
        public int MaxId { get; set; }
        public int ItemSize { get; set; } = 120;
        public int IndentBetweenItems { get; set; } = 8;
        public int IndentBetweenGroups { get; set; } = 32;
        public int RowCount { get; set; }
        public object Images { get; set; }
        /// <summary>
        /// AllowDrag and DragSize are only stored in this stub and no tile can be dragged, whereas
        /// in the library AllowDrag lets users drag tiles to reorder them.
        /// </summary>
        public bool AllowDrag { get; set; } = true;
        public Size DragSize { get; set; }
        /// <summary>
        /// Both content alignments are stored but never read, so groups always start at the
        /// top-left padding corner, whereas the library uses them to position the groups inside the
        /// control.
        /// </summary>
        public HorzAlignment HorizontalContentAlignment { get; set; }
        public VertAlignment VerticalContentAlignment { get; set; }

        private Size GetTileSize(TileItem item)
        {
            int small = (ItemSize - IndentBetweenItems) / 2;
            switch (item.ItemSize)
            {
                case TileItemSize.Small: return new Size(small, small);
                case TileItemSize.Wide: return new Size(ItemSize * 2 + IndentBetweenItems, ItemSize);
                case TileItemSize.Large: return new Size(ItemSize * 2 + IndentBetweenItems, ItemSize * 2 + IndentBetweenItems);
                default: return new Size(ItemSize, ItemSize);
            }
        }

        /// <summary>The rectangle of every visible tile, in client coordinates.</summary>
        private List<KeyValuePair<TileItem, Rectangle>> LayoutTiles()
        {
            var result = new List<KeyValuePair<TileItem, Rectangle>>();
            int top = Padding.Top;
            int x = Padding.Left + AutoScrollPosition.X;
            int y0 = top + AutoScrollPosition.Y;
            int bottom = Math.Max(top + ItemSize, ClientSize.Height - Padding.Bottom);
            int maxRows = RowCount > 0 ? RowCount : int.MaxValue;
            foreach (TileGroup group in Groups)
            {
                int y = y0, columnWidth = 0, rows = 0;
                foreach (TileItem item in group.Items)
                {
                    if (!item.Visible) continue;
                    Size size = GetTileSize(item);
                    if (rows > 0 && (y + size.Height > bottom + AutoScrollPosition.Y || rows >= maxRows))
                    {
                        x += columnWidth + IndentBetweenItems;
                        y = y0; columnWidth = 0; rows = 0;
                    }
                    result.Add(new KeyValuePair<TileItem, Rectangle>(item, new Rectangle(new Point(x, y), size)));
                    y += size.Height + IndentBetweenItems;
                    columnWidth = Math.Max(columnWidth, size.Width);
                    rows++;
                }
                x += columnWidth + IndentBetweenGroups;
            }
            AutoScrollMinSize = new Size(Math.Max(0, x - AutoScrollPosition.X), 0);
            return result;
        }

        private TileItem HitTest(Point point)
        {
            foreach (var tile in LayoutTiles())
                if (tile.Value.Contains(point)) return tile.Key;
            return null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.Clear(BackColor);
            foreach (var tile in LayoutTiles()) PaintTile(e.Graphics, tile.Key, tile.Value);
        }

        private void PaintTile(Graphics g, TileItem item, Rectangle bounds)
        {
            AppearanceObject look = item.Checked && item.AppearanceItem.Selected.Options.UseBorderColor ? item.AppearanceItem.Selected
                : item == hotItem && item.AppearanceItem.Hovered.Options.UseBorderColor ? item.AppearanceItem.Hovered : item.AppearanceItem.Normal;
            Color back = item.AppearanceItem.Normal.Options.UseBackColor ? item.AppearanceItem.Normal.BackColor : Color.SteelBlue;
            if (!item.Enabled) back = ControlPaint.Light(back);
            using (var brush = new SolidBrush(back)) g.FillRectangle(brush, bounds);
            Color border = look.Options.UseBorderColor ? look.BorderColor : (item.Checked ? Color.White : back);
            using (var pen = new Pen(border, item.Checked || item == hotItem ? 3 : 1))
                g.DrawRectangle(pen, bounds.X + 1, bounds.Y + 1, bounds.Width - 3, bounds.Height - 3);
            Rectangle inner = new Rectangle(bounds.X + item.Padding.Left + 4, bounds.Y + item.Padding.Top + 4,
                Math.Max(0, bounds.Width - item.Padding.Horizontal - 8), Math.Max(0, bounds.Height - item.Padding.Vertical - 8));
            foreach (TileItemElement element in item.Elements)
            {
                Image image = element.ImageOptions.Image ?? GetImage(element.ImageOptions.ImageIndex);
                if (image != null) g.DrawImage(image, PlaceImage(element, image, inner));
                if (!string.IsNullOrEmpty(element.Text))
                {
                    Font font = element.Appearance.Normal.GetFont() ?? item.AppearanceItem.Normal.GetFont() ?? Font;
                    Color fore = item.AppearanceItem.Normal.Options.UseForeColor ? item.AppearanceItem.Normal.ForeColor : Color.White;
                    TextRenderer.DrawText(g, element.Text, font, inner, fore, GetTextFlags(element.TextAlignment, item.AppearanceItem.Normal));
                }
            }
        }

        private Image GetImage(int index)
        {
            var collection = Images as ImageCollection;
            if (collection != null && index >= 0 && index < collection.Images.Count) return collection.Images[index];
            var list = Images as ImageList;
            if (list != null && index >= 0 && index < list.Images.Count) return list.Images[index];
            return null;
        }

        private static Rectangle PlaceImage(TileItemElement element, Image image, Rectangle area)
        {
            TileItemElementImageOptions options = element.ImageOptions;
            Size size = options.ImageSize.IsEmpty ? image.Size : options.ImageSize;
            switch (options.ImageScaleMode)
            {
                case TileItemImageScaleMode.Stretch: size = area.Size; break;
                case TileItemImageScaleMode.ZoomInside:
                case TileItemImageScaleMode.ZoomOutside:
                case TileItemImageScaleMode.ZoomIn:
                case TileItemImageScaleMode.Squeeze:
                    double scale = Math.Min((double)Math.Max(1, options.ImageSize.IsEmpty ? area.Width : options.ImageSize.Width) / image.Width,
                        (double)Math.Max(1, options.ImageSize.IsEmpty ? area.Height : options.ImageSize.Height) / image.Height);
                    size = new Size(Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale)));
                    break;
            }
            if (options.ImageAlignment == TileItemContentAlignment.Manual)
                return new Rectangle(new Point(area.X + options.ImageLocation.X, area.Y + options.ImageLocation.Y), size);
            Point p = Align(options.ImageAlignment == TileItemContentAlignment.Default ? TileItemContentAlignment.MiddleCenter : options.ImageAlignment, area, size);
            return new Rectangle(new Point(p.X + options.ImageLocation.X, p.Y + options.ImageLocation.Y), size);
        }

        private static Point Align(TileItemContentAlignment alignment, Rectangle area, Size size)
        {
            string name = alignment.ToString();
            int x = name.EndsWith("Left") ? area.X : name.EndsWith("Right") ? area.Right - size.Width : area.X + (area.Width - size.Width) / 2;
            int y = name.StartsWith("Top") ? area.Y : name.StartsWith("Bottom") ? area.Bottom - size.Height : area.Y + (area.Height - size.Height) / 2;
            return new Point(x, y);
        }

        private static TextFormatFlags GetTextFlags(TileItemContentAlignment alignment, AppearanceObject appearance)
        {
            TextFormatFlags flags = TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis;
            string name = alignment == TileItemContentAlignment.Default ? "BottomLeft" : alignment.ToString();
            if (alignment == TileItemContentAlignment.Default && appearance.Options.UseTextOptions)
            {
                name = (appearance.TextOptions.VAlignment == VertAlignment.Top ? "Top" : appearance.TextOptions.VAlignment == VertAlignment.Center ? "Middle" : "Bottom")
                    + (appearance.TextOptions.HAlignment == HorzAlignment.Center ? "Center" : appearance.TextOptions.HAlignment == HorzAlignment.Far ? "Right" : "Left");
            }
            flags |= name.EndsWith("Left") ? TextFormatFlags.Left : name.EndsWith("Right") ? TextFormatFlags.Right : TextFormatFlags.HorizontalCenter;
            flags |= name.StartsWith("Top") ? TextFormatFlags.Top : name.StartsWith("Bottom") ? TextFormatFlags.Bottom : TextFormatFlags.VerticalCenter;
            return flags;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            TileItem hit = HitTest(e.Location);
            if (hit == hotItem) return;
            hotItem = hit;
            // The library renders SuperTip as a formatted super tooltip; this stub passes
            // SuperTip.ToString() to a plain WinForms ToolTip, so only that string appears.
            string tip = hit != null && hit.SuperTip != null ? hit.SuperTip.ToString() : null;
            toolTip.SetToolTip(this, tip);
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hotItem = null;
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left) return;
            TileItem hit = HitTest(e.Location);
            if (hit == null || !hit.Enabled) return;
            hit.RaiseItemClick();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
