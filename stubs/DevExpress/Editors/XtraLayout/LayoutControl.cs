// Stand-in for DevExpress.XtraLayout and DevExpress.XtraDataLayout (not the real library): LayoutControl placing its items' controls with captions, the layout items and groups, written from the calls this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }

    /// <summary>Space around a layout item's contents.</summary>
    public partial struct Padding
    {
        public Padding(int all) : this(all, all, all, all) { }

        public Padding(int left, int right, int top, int bottom)
        {
            Left = left; Right = right; Top = top; Bottom = bottom;
        }

        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
        public int All { get { return Left == Right && Left == Top && Left == Bottom ? Left : -1; } set { Left = Right = Top = Bottom = value; } }
        public int Width { get { return Left + Right; } }
        public int Height { get { return Top + Bottom; } }

        public static Padding Empty { get { return new Padding(0); } }
    }
}

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }

    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize }

    public enum TextAlignModeGroup { AlignLocal, AlignWithChildren, AutoSize, CustomSize }

    public enum TextLocation { Default, Top, Left, Bottom, Right }

    /// <summary>Base of the items of a layout: a rectangle in the layout, in its parent group's coordinates.</summary>
    public abstract partial class BaseLayoutItem : Component
    {
        private Point location;
        private Size size = new Size(100, 24);
        private string text;
        private bool textVisible = true;
        private LayoutVisibility visibility = LayoutVisibility.Always;

        protected BaseLayoutItem()
        {
            AppearanceItemCaption.Changed += (s, e) => Invalidate();
        }

        public string Name { get; set; }
        public Point Location { get { return location; } set { location = value; OnLayoutChanged(); } }
        public Size Size { get { return size; } set { size = value; OnLayoutChanged(); } }
        public int Width { get { return size.Width; } set { Size = new Size(value, size.Height); } }
        public int Height { get { return size.Height; } set { Size = new Size(size.Width, value); } }
        public Rectangle Bounds { get { return new Rectangle(location, size); } }
        public string Text { get { return text ?? Name ?? ""; } set { text = value; Invalidate(); } }
        public bool TextVisible { get { return textVisible; } set { textVisible = value; OnLayoutChanged(); } }
        public Size TextSize { get; set; }
        public int TextToControlDistance { get; set; } = 5;
        public TextLocation TextLocation { get; set; }
        public LayoutVisibility Visibility { get { return visibility; } set { visibility = value; OnLayoutChanged(); } }
        public bool Visible { get { return visibility == LayoutVisibility.Always || visibility == LayoutVisibility.OnlyInRuntime; } }
        public Utils.Padding Padding { get; set; } = new Utils.Padding(2);
        public Utils.Padding Spacing { get; set; }
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
        public bool AllowHotTrack { get; set; } = true;
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public object Tag { get; set; }

        /// <summary>The group holding the item, or null for the root.</summary>
        public LayoutControlGroup Parent { get; internal set; }

        /// <summary>The layout control showing the item.</summary>
        public virtual LayoutControl Owner { get { return Parent == null ? null : Parent.Owner; } }

        protected void OnLayoutChanged()
        {
            LayoutControl owner = Owner;
            if (owner != null) owner.PerformItemLayout();
        }

        protected void Invalidate()
        {
            LayoutControl owner = Owner;
            if (owner != null) owner.Invalidate();
        }

        /// <summary>Places the item's contents within the given area of the layout control.</summary>
        internal virtual void Arrange(Rectangle area, bool visible) { }

        /// <summary>Draws the item's caption or frame within the given area.</summary>
        internal virtual void Paint(Graphics g, Rectangle area) { }

        internal void PaintCaption(Graphics g, Rectangle textArea)
        {
            if (textArea.Width <= 0 || textArea.Height <= 0) return;
            Font font = AppearanceItemCaption.GetFont() ?? Owner.Font;
            Color color = AppearanceItemCaption.Options.UseForeColor ? AppearanceItemCaption.ForeColor : Owner.ForeColor;
            TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter;
            if (AppearanceItemCaption.TextOptions.HAlignment == HorzAlignment.Far) flags |= TextFormatFlags.Right;
            else if (AppearanceItemCaption.TextOptions.HAlignment == HorzAlignment.Center) flags |= TextFormatFlags.HorizontalCenter;
            TextRenderer.DrawText(g, Text, font, textArea, color, flags);
        }
    }

    /// <summary>An item that shows a control with a caption at its left (or top).</summary>
    public partial class LayoutControlItem : BaseLayoutItem
    {
        private Control control;
        private Rectangle textArea;

        public LayoutControlItem() { }

        public Control Control
        {
            get { return control; }
            set
            {
                control = value;
                LayoutControl owner = Owner;
                if (owner != null && control != null && control.Parent != owner) owner.Controls.Add(control);
                OnLayoutChanged();
            }
        }

        public TextAlignModeItem TextAlignMode { get; set; }

        internal override bool IsFixedSize(bool horizontal)
        {
            if (base.IsFixedSize(horizontal)) return true;
            if (horizontal || control == null) return false;
            if (control is MemoEdit || control is TextBoxBase && ((TextBoxBase)control).Multiline) return false;
            return control is TextEdit || control is CheckEdit || control is ButtonBase || control is Label || control is ComboBox || control is TextBoxBase;
        }
        public ContentAlignment ControlAlignment { get; set; }

        internal override void Arrange(Rectangle area, bool visible)
        {
            // Only Padding is taken off the area here, and Spacing is stored but never applied;
            // DevExpress keeps Spacing as extra room around the item.
            Rectangle inner = new Rectangle(area.X + Padding.Left, area.Y + Padding.Top, Math.Max(0, area.Width - Padding.Width), Math.Max(0, area.Height - Padding.Height));
            textArea = Rectangle.Empty;
            Rectangle controlArea = inner;
            if (TextVisible)
            {
                // Each caption is measured on its own unless TextSize is set, and both this item's
                // TextAlignMode and the group's OptionsItemText.TextAlignMode are ignored; by
                // default DevExpress gives the items of a group one common caption width so that
                // their controls line up.
                int textWidth = TextSize.Width > 0 ? TextSize.Width : TextRenderer.MeasureText(Text, AppearanceItemCaption.GetFont() ?? Owner.Font).Width;
                // Only Top is handled. Bottom, Right and Default all put the caption at the left
                // in this stub, while DevExpress places Bottom and Right captions below or to the
                // right of the control.
                if (TextLocation == TextLocation.Top)
                {
                    int textHeight = TextSize.Height > 0 ? TextSize.Height : Owner.Font.Height;
                    textArea = new Rectangle(inner.X, inner.Y, inner.Width, textHeight);
                    controlArea = new Rectangle(inner.X, inner.Y + textHeight + TextToControlDistance, inner.Width, Math.Max(0, inner.Height - textHeight - TextToControlDistance));
                }
                else
                {
                    textArea = new Rectangle(inner.X, inner.Y, Math.Min(textWidth, inner.Width), inner.Height);
                    int used = textArea.Width + TextToControlDistance;
                    controlArea = new Rectangle(inner.X + used, inner.Y, Math.Max(0, inner.Width - used), inner.Height);
                }
            }
            if (control == null) return;
            control.Visible = visible && Visible;
            if (control.Visible) control.Bounds = controlArea;
        }

        internal override void Paint(Graphics g, Rectangle area)
        {
            if (TextVisible) PaintCaption(g, textArea);
        }
    }

    /// <summary>A blank item that takes up space.</summary>
    public partial class EmptySpaceItem : BaseLayoutItem
    {
        public EmptySpaceItem() { TextVisible = false; }
    }

    /// <summary>A thin line between items.</summary>
    public partial class SimpleSeparator : BaseLayoutItem
    {
        public SimpleSeparator() { TextVisible = false; }

        internal override void Paint(Graphics g, Rectangle area)
        {
            using (var pen = new Pen(SystemColors.ControlDark))
            {
                if (area.Width >= area.Height) g.DrawLine(pen, area.Left, area.Top + area.Height / 2, area.Right, area.Top + area.Height / 2);
                else g.DrawLine(pen, area.Left + area.Width / 2, area.Top, area.Left + area.Width / 2, area.Bottom);
            }
        }
    }

    public partial class OptionsItemText
    {
        public int TextToControlDistance { get; set; } = 5;
        public TextAlignModeGroup TextAlignMode { get; set; }
    }

    /// <summary>The items of a group.</summary>
    public partial class LayoutGroupItemCollection : CollectionBase, IEnumerable<BaseLayoutItem>
    {
        private readonly LayoutControlGroup owner;

        internal LayoutGroupItemCollection(LayoutControlGroup owner) { this.owner = owner; }

        public BaseLayoutItem this[int index] { get { return (BaseLayoutItem)List[index]; } }

        public int Add(BaseLayoutItem item) { return List.Add(item); }

        public void AddRange(BaseLayoutItem[] items)
        {
            foreach (BaseLayoutItem item in items) List.Add(item);
        }

        public void Remove(BaseLayoutItem item) { List.Remove(item); }
        public bool Contains(BaseLayoutItem item) { return List.Contains(item); }
        public int IndexOf(BaseLayoutItem item) { return List.IndexOf(item); }

        protected override void OnInsertComplete(int index, object value) { owner.OnItemAdded((BaseLayoutItem)value); }
        protected override void OnRemoveComplete(int index, object value) { owner.OnItemRemoved((BaseLayoutItem)value); }

        protected override void OnClearComplete() { owner.OnItemRemoved(null); }

        IEnumerator<BaseLayoutItem> IEnumerable<BaseLayoutItem>.GetEnumerator()
        {
            foreach (BaseLayoutItem item in List) yield return item;
        }
    }

    /// <summary>A group of items, optionally in a captioned frame; its items' locations are relative to its content area.</summary>
    public partial class LayoutControlGroup : BaseLayoutItem
    {
        private const int CaptionHeight = 20;
        private bool groupBordersVisible = true;

        public LayoutControlGroup()
        {
            Items = new LayoutGroupItemCollection(this);
            Padding = new Utils.Padding(0);
        }

        internal LayoutControl OwnerControl { get; set; }

        public override LayoutControl Owner { get { return OwnerControl ?? base.Owner; } }

        public LayoutGroupItemCollection Items { get; private set; }
        public bool GroupBordersVisible { get { return groupBordersVisible; } set { groupBordersVisible = value; OnLayoutChanged(); } }
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public OptionsItemText OptionsItemText { get; } = new OptionsItemText();
        public Utils.Padding CaptionImagePadding { get; set; }

        public LayoutControlItem AddItem(string text, Control control)
        {
            var item = new LayoutControlItem { Text = text };
            Items.Add(item);
            item.Control = control;
            return item;
        }

        public LayoutControlItem AddItem() { var item = new LayoutControlItem(); Items.Add(item); return item; }

        internal void OnItemAdded(BaseLayoutItem item)
        {
            item.Parent = this;
            var controlItem = item as LayoutControlItem;
            LayoutControl owner = Owner;
            if (owner != null && controlItem != null && controlItem.Control != null && controlItem.Control.Parent != owner)
                owner.Controls.Add(controlItem.Control);
            OnLayoutChanged();
        }

        internal void OnItemRemoved(BaseLayoutItem item)
        {
            if (item != null) item.Parent = null;
            OnLayoutChanged();
        }

        /// <summary>The area inside the frame where the items go.</summary>
        internal Rectangle GetContentArea(Rectangle area)
        {
            if (!groupBordersVisible)
            {
                // A borderless group keeps the margins it was designed with around its items (the root's indent).
                int right = 0, bottom = 0;
                foreach (BaseLayoutItem item in ShownItems)
                {
                    if (!item.Visible) continue;
                    right = Math.Max(right, item.Location.X + item.Size.Width);
                    bottom = Math.Max(bottom, item.Location.Y + item.Size.Height);
                }
                int mx = right > 0 ? Math.Max(0, Math.Min((Size.Width - right) / 2, area.Width / 4)) : 0;
                int my = bottom > 0 ? Math.Max(0, Math.Min((Size.Height - bottom) / 2, area.Height / 4)) : 0;
                return new Rectangle(area.X + mx, area.Y + my, Math.Max(0, area.Width - 2 * mx), Math.Max(0, area.Height - 2 * my));
            }
            // The caption strip is a fixed 20 pixels whatever the font, and CaptionImagePadding is
            // ignored; DevExpress sizes the group caption from its font and skin.
            int top = TextVisible ? CaptionHeight : 4;
            return new Rectangle(area.X + 4, area.Y + top, Math.Max(0, area.Width - 8), Math.Max(0, area.Height - top - 4));
        }

        /// <summary>The items shown in the content area (all, for a plain group).</summary>
        internal virtual IEnumerable<BaseLayoutItem> ShownItems { get { return Items; } }

        internal override void Arrange(Rectangle area, bool visible)
        {
            Rectangle content = GetContentArea(area);
            var shownItems = new List<BaseLayoutItem>();
            foreach (BaseLayoutItem item in ShownItems) if (item.Visible) shownItems.Add(item);
            Func<int, int> mapX = BuildAxisMap(shownItems, content.Width, true);
            Func<int, int> mapY = BuildAxisMap(shownItems, content.Height, false);
            bool shown = visible && Visible;
            foreach (BaseLayoutItem item in Items)
            {
                bool itemShown = shown && IsShown(item);
                int left = mapX(item.Location.X), top = mapY(item.Location.Y);
                Rectangle r = new Rectangle(content.X + left, content.Y + top,
                    mapX(item.Location.X + item.Size.Width) - left, mapY(item.Location.Y + item.Size.Height) - top);
                item.ArrangedBounds = r;
                item.Arrange(r, itemShown);
            }
        }

        /// <summary>Maps designed coordinates of one axis to the available length: the strips between item edges that only
        /// stretchable items cover share the extra length in proportion to their designed size; when the designed length
        /// does not fit, everything shrinks in proportion.</summary>
        private static Func<int, int> BuildAxisMap(List<BaseLayoutItem> items, int available, bool horizontal)
        {
            var edges = new SortedSet<int> { 0 };
            foreach (BaseLayoutItem item in items)
            {
                edges.Add(horizontal ? item.Location.X : item.Location.Y);
                edges.Add(horizontal ? item.Location.X + item.Size.Width : item.Location.Y + item.Size.Height);
            }
            var points = new List<int>(edges);
            int designed = points[points.Count - 1];
            if (designed <= 0) return v => v;
            if (available < designed) return v => (int)Math.Round((double)v * available / designed);
            var stretch = new bool[points.Count - 1];
            int stretchTotal = 0;
            for (int i = 0; i < stretch.Length; i++)
            {
                bool fixedStrip = false;
                foreach (BaseLayoutItem item in items)
                {
                    int start = horizontal ? item.Location.X : item.Location.Y;
                    int end = start + (horizontal ? item.Size.Width : item.Size.Height);
                    if (start <= points[i] && end >= points[i + 1] && item.IsFixedSize(horizontal)) { fixedStrip = true; break; }
                }
                stretch[i] = !fixedStrip;
                if (stretch[i]) stretchTotal += points[i + 1] - points[i];
            }
            int extra = available - designed;
            var mapped = new int[points.Count];
            double offset = 0;
            for (int i = 0; i < stretch.Length; i++)
            {
                mapped[i] = points[i] + (int)Math.Round(offset);
                if (stretch[i] && stretchTotal > 0) offset += (double)extra * (points[i + 1] - points[i]) / stretchTotal;
            }
            mapped[points.Count - 1] = points[points.Count - 1] + (int)Math.Round(offset);
            return v =>
            {
                int index = points.BinarySearch(v);
                if (index >= 0) return mapped[index];
                index = ~index;
                if (index <= 0) return v;
                if (index >= points.Count) return v + mapped[points.Count - 1] - points[points.Count - 1];
                double t = (double)(v - points[index - 1]) / (points[index] - points[index - 1]);
                return mapped[index - 1] + (int)Math.Round(t * (mapped[index] - mapped[index - 1]));
            };
        }

        internal override bool IsFixedSize(bool horizontal)
        {
            if (base.IsFixedSize(horizontal)) return true;
            foreach (BaseLayoutItem item in ShownItems)
                if (item.Visible && !item.IsFixedSize(horizontal)) return false;
            return Items.Count > 0;
        }

        private bool IsShown(BaseLayoutItem item)
        {
            foreach (BaseLayoutItem shown in ShownItems)
                if (shown == item) return true;
            return false;
        }

        internal override void Paint(Graphics g, Rectangle area)
        {
            if (!Visible) return;
            if (groupBordersVisible)
            {
                using (var pen = new Pen(SystemColors.ControlDark))
                    g.DrawRectangle(pen, area.X, area.Y, area.Width - 1, area.Height - 1);
                if (TextVisible) PaintCaption(g, new Rectangle(area.X + 6, area.Y + 1, area.Width - 12, CaptionHeight - 2));
            }
            foreach (BaseLayoutItem item in ShownItems)
                if (item.Visible) item.Paint(g, item.ArrangedBounds);
        }
    }

    /// <summary>Designer code brackets an item's settings with BeginInit and EndInit; the layout is redone at the end.</summary>
    public abstract partial class BaseLayoutItem : ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { OnLayoutChanged(); }

        /// <summary>Where the item was last placed in the layout control.</summary>
        internal Rectangle ArrangedBounds { get; set; }

        /// <summary>Whether the item keeps its designed size along an axis when the layout grows (custom constraints with a maximum).</summary>
        internal virtual bool IsFixedSize(bool horizontal)
        {
            // MinSize is never enforced, and MaxSize only marks an axis as fixed; DevExpress keeps
            // custom constraints as real minimum and maximum sizes when the layout is resized.
            if (SizeConstraintsType != SizeConstraintsType.Custom) return false;
            return horizontal ? MaxSize.Width > 0 : MaxSize.Height > 0;
        }
    }

    /// <summary>Groups shown as tab pages: only the selected page's items are shown.</summary>
    public partial class TabbedControlGroup : LayoutControlGroup
    {
        private const int HeaderHeight = 22;
        private int selectedIndex;

        public TabbedControlGroup()
        {
            TabPages = new LayoutGroupItemCollection(this);
            GroupBordersVisible = true;
        }

        public LayoutGroupItemCollection TabPages { get; private set; }

        public event LayoutTabPageChangedEventHandler SelectedPageChanged;

        public int SelectedTabPageIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value < 0 || value >= TabPages.Count || value == selectedIndex) return;
                var previous = SelectedTabPage;
                selectedIndex = value;
                OnLayoutChanged();
                Invalidate();
                SelectedPageChanged?.Invoke(this, new LayoutTabPageChangedEventArgs(previous, SelectedTabPage));
            }
        }

        public LayoutControlGroup SelectedTabPage
        {
            get { return selectedIndex < TabPages.Count ? (LayoutControlGroup)TabPages[selectedIndex] : null; }
            set { int index = TabPages.IndexOf(value); if (index >= 0) SelectedTabPageIndex = index; }
        }

        internal override IEnumerable<BaseLayoutItem> ShownItems
        {
            get { if (SelectedTabPage != null) yield return SelectedTabPage; }
        }

        internal override void Arrange(Rectangle area, bool visible)
        {
            Rectangle content = new Rectangle(area.X + 2, area.Y + HeaderHeight, Math.Max(0, area.Width - 4), Math.Max(0, area.Height - HeaderHeight - 2));
            for (int i = 0; i < TabPages.Count; i++)
            {
                BaseLayoutItem page = TabPages[i];
                page.ArrangedBounds = content;
                page.Arrange(content, visible && Visible && i == selectedIndex);
            }
        }

        internal override void Paint(Graphics g, Rectangle area)
        {
            if (!Visible) return;
            using (var pen = new Pen(SystemColors.ControlDark))
                g.DrawRectangle(pen, area.X, area.Y + HeaderHeight - 1, area.Width - 1, area.Height - HeaderHeight);
            foreach (var header in GetHeaders(area))
            {
                bool selected = header.Key == selectedIndex;
                if (selected) g.FillRectangle(SystemBrushes.Window, header.Value);
                using (var pen = new Pen(SystemColors.ControlDark)) g.DrawRectangle(pen, header.Value);
                TabPages[header.Key].PaintCaption(g, header.Value);
            }
            if (SelectedTabPage != null) SelectedTabPage.Paint(g, SelectedTabPage.ArrangedBounds);
        }

        /// <summary>The header rectangle of each visible page.</summary>
        internal IEnumerable<KeyValuePair<int, Rectangle>> GetHeaders(Rectangle area)
        {
            int x = area.X;
            for (int i = 0; i < TabPages.Count; i++)
            {
                BaseLayoutItem page = TabPages[i];
                if (!page.Visible) continue;
                int width = TextRenderer.MeasureText(page.Text, Owner.Font).Width + 16;
                yield return new KeyValuePair<int, Rectangle>(i, new Rectangle(x, area.Y, width, HeaderHeight - 1));
                x += width;
            }
        }

        internal void HandleClick(Point point)
        {
            foreach (var header in GetHeaders(ArrangedBounds))
                if (header.Value.Contains(point)) { SelectedTabPageIndex = header.Key; return; }
            if (SelectedTabPage != null)
                foreach (BaseLayoutItem item in SelectedTabPage.Items)
                {
                    var nested = item as TabbedControlGroup;
                    if (nested != null) nested.HandleClick(point);
                }
        }
    }

    public partial class LayoutTabPageChangedEventArgs : EventArgs
    {
        public LayoutTabPageChangedEventArgs(LayoutControlGroup prevPage, LayoutControlGroup page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        public LayoutControlGroup PrevPage { get; private set; }
        public LayoutControlGroup Page { get; private set; }
    }

    public delegate void LayoutTabPageChangedEventHandler(object sender, LayoutTabPageChangedEventArgs e);

    public partial class LayoutAppearanceCollection
    {
        public AppearanceObject Control { get; } = new AppearanceObject();
        public AppearanceObject ControlDisabled { get; } = new AppearanceObject();
        public AppearanceObject ControlFocused { get; } = new AppearanceObject();
        public AppearanceObject ControlReadOnly { get; } = new AppearanceObject();
        public AppearanceObject DisabledLayoutItem { get; } = new AppearanceObject();
        public AppearanceObject DisabledLayoutGroupCaption { get; } = new AppearanceObject();
    }

    public partial class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    public partial class OptionsFocus
    {
        /// <summary>
        /// Only stored, since the tab order is never changed in this stub; when this is true,
        /// DevExpress sets its controls' tab order from their positions in the layout.
        /// </summary>
        public bool EnableAutoTabOrder { get; set; } = true;
    }

    /// <summary>Moves the focus among the layout's controls.</summary>
    public partial class LayoutControlFocusHelper
    {
        private readonly LayoutControl owner;

        internal LayoutControlFocusHelper(LayoutControl owner) { this.owner = owner; }

        public void FocusFirst()
        {
            owner.SelectNextControl(null, true, true, true, true);
        }
    }

    /// <summary>A panel that places its items' controls in the rectangles the items were designed with, stretched to its size, and draws their captions.</summary>
    public partial class LayoutControl : ContainerControl, ISupportInitialize, IStyleController
    {
        private LayoutControlGroup root;
        private int updateCount;

        public LayoutControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            // The look and feel is created but never read, and painting uses system colors and
            // plain lines; DevExpress draws groups, tab headers and captions in the skin of its
            // look and feel.
            LookAndFeel = new UserLookAndFeel(this);
            FocusHelper = new LayoutControlFocusHelper(this);
            Root = new LayoutControlGroup { Name = "Root", GroupBordersVisible = false, TextVisible = false };
        }

        public LayoutControlGroup Root
        {
            get { return root; }
            set
            {
                if (root != null) root.OwnerControl = null;
                root = value;
                if (root != null)
                {
                    root.OwnerControl = this;
                    AddItemControls(root);
                }
                PerformItemLayout();
            }
        }

        public new LayoutAppearanceCollection Appearance { get; } = new LayoutAppearanceCollection();
        public UserLookAndFeel LookAndFeel { get; private set; }
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
        public OptionsFocus OptionsFocus { get; } = new OptionsFocus();
        public LayoutControlFocusHelper FocusHelper { get; private set; }
        /// <summary>
        /// Defaults to false and does nothing in this stub; in DevExpress it defaults to true and
        /// lets the user open the customization menu and form at runtime.
        /// </summary>
        public bool AllowCustomization { get; set; }
        public bool ShowTemplates { get; set; }
        public IEnumerable<BaseLayoutItem> Items { get { return EnumerateItems(root); } }

        AppearanceObject IStyleController.Appearance { get { return Appearance.Control; } }

        public void BeginInit() { updateCount++; }

        public void EndInit()
        {
            if (--updateCount <= 0) { updateCount = 0; PerformItemLayout(); }
        }

        public void BeginUpdate() { updateCount++; }
        public void EndUpdate() { EndInit(); }

        /// <summary>Places every item's control for the current size.</summary>
        internal void PerformItemLayout()
        {
            if (updateCount > 0 || root == null || IsDisposed) return;
            Rectangle area = ClientRectangle;
            root.ArrangedBounds = area;
            root.Arrange(area, true);
            Invalidate();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            PerformItemLayout();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            PerformItemLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (root != null) root.Paint(e.Graphics, root.ArrangedBounds);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            foreach (BaseLayoutItem item in Items)
            {
                var tabbed = item as TabbedControlGroup;
                if (tabbed != null && tabbed.Visible && tabbed.ArrangedBounds.Contains(e.Location)) { tabbed.HandleClick(e.Location); break; }
            }
        }

        private void AddItemControls(LayoutControlGroup group)
        {
            foreach (BaseLayoutItem item in EnumerateItems(group))
            {
                var controlItem = item as LayoutControlItem;
                if (controlItem != null && controlItem.Control != null && controlItem.Control.Parent != this) Controls.Add(controlItem.Control);
            }
        }

        private static IEnumerable<BaseLayoutItem> EnumerateItems(LayoutControlGroup group)
        {
            if (group == null) yield break;
            foreach (BaseLayoutItem item in group.Items)
            {
                yield return item;
                var nested = item as LayoutControlGroup;
                if (nested != null)
                    foreach (BaseLayoutItem inner in EnumerateItems(nested)) yield return inner;
            }
            var tabbed = group as TabbedControlGroup;
            if (tabbed != null)
                foreach (BaseLayoutItem page in tabbed.TabPages)
                {
                    yield return page;
                    foreach (BaseLayoutItem inner in EnumerateItems((LayoutControlGroup)page)) yield return inner;
                }
        }
    }
}

namespace DevExpress.XtraDataLayout
{
    /// <summary>A layout control (its items are set up by the Designer code like a LayoutControl's).</summary>
    public partial class DataLayoutControl : DevExpress.XtraLayout.LayoutControl
    {
    }
}
