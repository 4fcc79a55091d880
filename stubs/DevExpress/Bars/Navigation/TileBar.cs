// Stand-in for DevExpress.XtraBars.Navigation (not the real library): TileBar, its groups and items shown as rows of flat buttons under group captions, written from the calls this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars.Navigation
{
    public enum TileBarItemSize { Default, Medium, Wide, Large }

    public partial class TileBarDropDownOptions
    {
        public Color BeakColor { get; set; }
    }

    [ToolboxItem(false), DesignTimeVisible(false)]
    public partial class TileBarItem : TileItem
    {
        TileBarItemSize itemSize;

        public TileBarItem() { }

        public new TileBarItemSize ItemSize
        {
            get => itemSize;
            set
            {
                itemSize = value;
                OnItemChanged();
            }
        }

        public TileBarDropDownOptions DropDownOptions { get; } = new TileBarDropDownOptions();
    }

    public partial class TileBarItemCollection : CollectionBase, IEnumerable<TileBarItem>
    {
        readonly TileBarGroup owner;

        public TileBarItemCollection(TileBarGroup owner)
        {
            this.owner = owner;
        }

        public TileBarItem this[int index] => (TileBarItem)List[index];
        public int Add(TileBarItem item) => List.Add(item);
        public bool Contains(TileBarItem item) => List.Contains(item);
        public void Remove(TileBarItem item) => List.Remove(item);

        protected override void OnInsertComplete(int index, object value)
        {
            ((TileBarItem)value).ItemChanged += owner.OnItemChanged;
            owner.OnGroupChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((TileBarItem)value).ItemChanged -= owner.OnItemChanged;
            owner.OnGroupChanged();
        }

        protected override void OnClear()
        {
            foreach (TileBarItem item in List)
                item.ItemChanged -= owner.OnItemChanged;
        }

        protected override void OnClearComplete() => owner.OnGroupChanged();

        IEnumerator<TileBarItem> IEnumerable<TileBarItem>.GetEnumerator()
        {
            foreach (TileBarItem item in List)
                yield return item;
        }
    }

    [ToolboxItem(false), DesignTimeVisible(false)]
    public partial class TileBarGroup : Component
    {
        string text;
        bool visible = true;

        public TileBarGroup()
        {
            Items = new TileBarItemCollection(this);
        }

        public string Name { get; set; }
        public TileBarItemCollection Items { get; }

        public string Text
        {
            get => text;
            set
            {
                text = value;
                OnGroupChanged();
            }
        }

        public bool Visible
        {
            get => visible;
            set
            {
                visible = value;
                OnGroupChanged();
            }
        }

        internal TileBar Owner { get; set; }

        internal void OnItemChanged(object sender, EventArgs e) => OnGroupChanged();

        internal void OnGroupChanged() => Owner?.RebuildTiles();
    }

    public partial class TileBarGroupCollection : CollectionBase, IEnumerable<TileBarGroup>
    {
        readonly TileBar owner;

        public TileBarGroupCollection(TileBar owner)
        {
            this.owner = owner;
        }

        public TileBarGroup this[int index] => (TileBarGroup)List[index];
        public int Add(TileBarGroup group) => List.Add(group);
        public bool Contains(TileBarGroup group) => List.Contains(group);
        public void Remove(TileBarGroup group) => List.Remove(group);

        protected override void OnInsertComplete(int index, object value)
        {
            ((TileBarGroup)value).Owner = owner;
            owner.RebuildTiles();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((TileBarGroup)value).Owner = null;
            owner.RebuildTiles();
        }

        protected override void OnClear()
        {
            foreach (TileBarGroup group in List)
                group.Owner = null;
        }

        protected override void OnClearComplete() => owner.RebuildTiles();

        IEnumerator<TileBarGroup> IEnumerable<TileBarGroup>.GetEnumerator()
        {
            foreach (TileBarGroup group in List)
                yield return group;
        }
    }

    /// <summary>A horizontal strip of tiles: each visible group shows its caption over a row of its visible items; clicking a tile raises the item's ItemClick.</summary>
    [ToolboxItem(false)]
    public partial class TileBar : Control
    {
        readonly FlowLayoutPanel strip;
        int itemSize = 45;
        int wideTileWidth = 150;

        public TileBar()
        {
            Groups = new TileBarGroupCollection(this);
            strip = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                FlowDirection = FlowDirection.LeftToRight,
                WrapContents = false,
                AutoScroll = true,
                BackColor = Color.Transparent
            };
            Controls.Add(strip);
            AppearanceItem.Normal.Changed += (s, e) => RebuildTiles();
            AppearanceGroupText.Changed += (s, e) => RebuildTiles();
        }

        public TileBarGroupCollection Groups { get; }
        public TileItemAppearances AppearanceItem { get; } = new TileItemAppearances();
        public AppearanceObject AppearanceGroupText { get; } = new AppearanceObject();
        public TileBarDropDownOptions DropDownOptions { get; } = new TileBarDropDownOptions();
        /// <summary>
        /// AllowGlyphSkinning and ScrollMode are only stored in this stub: glyphs keep their own
        /// colors and the strip always scrolls with a standard scroll bar, unlike DevExpress, where
        /// AllowGlyphSkinning tints glyphs with the item's foreground color.
        /// </summary>
        public bool AllowGlyphSkinning { get; set; }
        public int MaxId { get; set; }
        public TileControlScrollMode ScrollMode { get; set; }

        /// <summary>Height of the tiles (and width of the small ones), in pixels.</summary>
        public int ItemSize
        {
            get => itemSize;
            set
            {
                itemSize = value;
                RebuildTiles();
            }
        }

        /// <summary>Width of the wide and large tiles, in pixels.</summary>
        public int WideTileWidth
        {
            get => wideTileWidth;
            set
            {
                wideTileWidth = value;
                RebuildTiles();
            }
        }

        protected override Size DefaultSize => new Size(400, 100);

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            RebuildTiles();
        }

        internal void RebuildTiles()
        {
            if (!IsHandleCreated)
                return;
            strip.SuspendLayout();
            var old = new List<Control>();
            foreach (Control control in strip.Controls)
                old.Add(control);
            strip.Controls.Clear();
            foreach (Control control in old)
                control.Dispose();
            foreach (TileBarGroup group in Groups)
            {
                if (group.Visible)
                    strip.Controls.Add(CreateGroupView(group));
            }
            strip.ResumeLayout(true);
        }

        Control CreateGroupView(TileBarGroup group)
        {
            var view = new TableLayoutPanel { AutoSize = true, ColumnCount = 1, RowCount = 2, Margin = new Padding(0, 0, 12, 0), BackColor = Color.Transparent };
            var caption = new Label { AutoSize = true, Text = group.Text ?? string.Empty, Margin = new Padding(3, 0, 3, 2) };
            AppearanceGroupText.ApplyTo(caption);
            var row = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.LeftToRight, WrapContents = false, Margin = Padding.Empty, BackColor = Color.Transparent };
            foreach (TileBarItem item in group.Items)
            {
                if (item.Visible)
                    row.Controls.Add(CreateTile(item));
            }
            view.Controls.Add(caption, 0, 0);
            view.Controls.Add(row, 0, 1);
            return view;
        }

        Control CreateTile(TileBarItem item)
        {
            bool wide = item.ItemSize == TileBarItemSize.Wide || item.ItemSize == TileBarItemSize.Large;
            var tile = new Button
            {
                FlatStyle = FlatStyle.Flat,
                Size = new Size(wide ? WideTileWidth : ItemSize, ItemSize),
                Enabled = item.Enabled,
                Margin = new Padding(3),
                TextImageRelation = TextImageRelation.ImageBeforeText,
                UseVisualStyleBackColor = false
            };
            tile.FlatAppearance.BorderSize = 0;
            var text = new StringBuilder();
            // Unlike DevExpress, which places each TileItemElement by its own alignment, this stub
            // stacks the texts of all elements on separate lines of one button, uses only the
            // first image it finds, and lets a later element's font override an earlier one's.
            foreach (TileItemElement element in item.Elements)
            {
                if (!string.IsNullOrEmpty(element.Text))
                {
                    if (text.Length > 0)
                        text.Append(Environment.NewLine);
                    text.Append(element.Text);
                }
                if (tile.Image == null && element.ImageOptions.Image != null)
                    tile.Image = element.ImageOptions.Image;
                if (element.Appearance.Normal.Options.UseFont && element.Appearance.Normal.Font != null)
                    tile.Font = element.Appearance.Normal.Font;
            }
            tile.Text = text.ToString();
            AppearanceObject look = item.AppearanceItem.Normal;
            tile.BackColor = look.Options.UseBackColor ? look.BackColor : AppearanceItem.Normal.Options.UseBackColor ? AppearanceItem.Normal.BackColor : SystemColors.ControlDark;
            tile.ForeColor = look.Options.UseForeColor ? look.ForeColor : AppearanceItem.Normal.Options.UseForeColor ? AppearanceItem.Normal.ForeColor : Color.White;
            if (look.Options.UseFont && look.Font != null)
                tile.Font = look.Font;
            tile.Click += (s, e) => item.RaiseItemClick();
            return tile;
        }
    }

    /// <summary>A panel of controls that a tile bar drops down under an item; it stays hidden until shown.</summary>
    [ToolboxItem(false)]
    public partial class TileBarDropDownContainer : Panel, ISupportInitialize
    {
        public TileBarDropDownContainer()
        {
            Visible = false;
            Appearance.Changed += (s, e) => ApplyAppearance();
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public void BeginInit() { }

        public void EndInit() => ApplyAppearance();

        void ApplyAppearance()
        {
            if (Appearance.Options.UseBackColor)
                BackColor = Appearance.BackColor;
        }
    }
}
