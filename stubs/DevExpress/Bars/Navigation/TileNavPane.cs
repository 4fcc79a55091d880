// Stand-in for DevExpress.XtraBars.Navigation (not the real library): TileNavPane, a bar of navigation buttons shown as a ToolStrip, with its buttons, categories and click events, written from the calls this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Navigation
{
    public enum NavButtonAlignment { Default, Left, Right }

    public delegate void NavElementClickEventHandler(object sender, NavElementEventArgs e);

    public partial class NavElementEventArgs : EventArgs
    {
        public NavElementEventArgs(NavElement element)
        {
            Element = element;
        }

        public NavElement Element { get; }
    }

    public partial class NavElementImageOptions
    {
        readonly NavElement owner;
        Image image;

        internal NavElementImageOptions(NavElement owner)
        {
            this.owner = owner;
        }

        public Image Image
        {
            get => image;
            set
            {
                image = value;
                owner.OnElementChanged();
            }
        }
    }

    /// <summary>Anything a TileNavPane shows: a caption with an optional glyph that can be clicked.</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public partial class NavElement : Component
    {
        string caption;
        Image glyph;
        bool visible = true;
        bool enabled = true;

        public NavElement()
        {
            ImageOptions = new NavElementImageOptions(this);
        }

        public string Name { get; set; }
        public NavElementImageOptions ImageOptions { get; }

        public string Caption
        {
            get => caption;
            set
            {
                caption = value;
                OnElementChanged();
            }
        }

        public Image Glyph
        {
            get => glyph;
            set
            {
                glyph = value;
                OnElementChanged();
            }
        }

        public bool Visible
        {
            get => visible;
            set
            {
                visible = value;
                OnElementChanged();
            }
        }

        public bool Enabled
        {
            get => enabled;
            set
            {
                enabled = value;
                OnElementChanged();
            }
        }

        public event NavElementClickEventHandler ElementClick;

        internal event EventHandler ElementChanged;

        internal void OnElementChanged() => ElementChanged?.Invoke(this, EventArgs.Empty);

        internal void RaiseElementClick(NavElementEventArgs e) => ElementClick?.Invoke(this, e);
    }

    [ToolboxItem(false), DesignTimeVisible(false)]
    public partial class NavButton : NavElement
    {
        NavButtonAlignment alignment;

        public NavButtonAlignment Alignment
        {
            get => alignment;
            set
            {
                alignment = value;
                OnElementChanged();
            }
        }
    }

    public partial class TileNavPaneDropDownOptions
    {
        public Color BackColor { get; set; }
    }

    [ToolboxItem(false), DesignTimeVisible(false)]
    public partial class TileNavCategory : NavElement
    {
        public TileBarItem Tile { get; } = new TileBarItem();
        public TileNavPaneDropDownOptions OptionsDropDown { get; } = new TileNavPaneDropDownOptions();
        public TileNavCategoryCollection OwnerCollection { get; set; }
    }

    public partial class TileNavCategoryCollection : CollectionBase, IEnumerable<TileNavCategory>
    {
        public TileNavCategory this[int index] => (TileNavCategory)List[index];

        public int Add(TileNavCategory category)
        {
            category.OwnerCollection = this;
            return List.Add(category);
        }

        IEnumerator<TileNavCategory> IEnumerable<TileNavCategory>.GetEnumerator()
        {
            foreach (TileNavCategory category in List)
                yield return category;
        }
    }

    public partial class NavElementCollection : CollectionBase, IEnumerable<NavElement>
    {
        readonly TileNavPane owner;

        public NavElementCollection(TileNavPane owner)
        {
            this.owner = owner;
        }

        public NavElement this[int index] => (NavElement)List[index];
        public int Add(NavElement element) => List.Add(element);

        public void AddRange(NavElement[] elements)
        {
            foreach (NavElement element in elements)
                Add(element);
        }

        public bool Contains(NavElement element) => List.Contains(element);
        public void Remove(NavElement element) => List.Remove(element);

        protected override void OnInsertComplete(int index, object value)
        {
            ((NavElement)value).ElementChanged += owner.OnElementChanged;
            owner.RebuildButtons();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((NavElement)value).ElementChanged -= owner.OnElementChanged;
            owner.RebuildButtons();
        }

        protected override void OnClear()
        {
            foreach (NavElement element in List)
                element.ElementChanged -= owner.OnElementChanged;
        }

        protected override void OnClearComplete() => owner.RebuildButtons();

        IEnumerator<NavElement> IEnumerable<NavElement>.GetEnumerator()
        {
            foreach (NavElement element in List)
                yield return element;
        }
    }

    /// <summary>A navigation bar: its buttons are shown in a ToolStrip (left or right as aligned); a click raises the button's ElementClick, then the pane's.</summary>
    [ToolboxItem(false)]
    public partial class TileNavPane : Control, ISupportInitialize
    {
        readonly ToolStrip strip;
        Padding buttonPadding = new Padding(8);

        public TileNavPane()
        {
            Buttons = new NavElementCollection(this);
            DefaultCategory = new TileNavCategory();
            strip = new ToolStrip
            {
                Dock = DockStyle.Fill,
                GripStyle = ToolStripGripStyle.Hidden,
                RenderMode = ToolStripRenderMode.System,
                AutoSize = false,
                CanOverflow = true
            };
            Controls.Add(strip);
            Appearance.Changed += (s, e) => ApplyColors();
        }

        public NavElementCollection Buttons { get; }
        /// <summary>
        /// DefaultCategory, its Tile and OptionsDropDown, and both drop-down option sets are stored
        /// but never shown: in this stub, clicking a category only raises ElementClick, unlike
        /// DevExpress, where a category opens a drop-down tile bar of its items.
        /// </summary>
        public TileNavCategory DefaultCategory { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public TileNavPaneDropDownOptions OptionsPrimaryDropDown { get; } = new TileNavPaneDropDownOptions();
        public TileNavPaneDropDownOptions OptionsSecondaryDropDown { get; } = new TileNavPaneDropDownOptions();

        public Padding ButtonPadding
        {
            get => buttonPadding;
            set
            {
                buttonPadding = value;
                RebuildButtons();
            }
        }

        public event NavElementClickEventHandler ElementClick;

        protected override Size DefaultSize => new Size(400, 40);

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            ApplyColors();
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            ApplyColors();
        }

        internal void OnElementChanged(object sender, EventArgs e) => RebuildButtons();

        internal void RebuildButtons()
        {
            strip.SuspendLayout();
            var old = new List<ToolStripItem>();
            foreach (ToolStripItem view in strip.Items)
                old.Add(view);
            strip.Items.Clear();
            foreach (ToolStripItem view in old)
                view.Dispose();
            foreach (NavElement element in Buttons)
            {
                if (!element.Visible)
                    continue;
                Image image = element.Glyph ?? element.ImageOptions.Image;
                var view = new ToolStripButton(element.Caption, image)
                {
                    Enabled = element.Enabled,
                    Padding = ButtonPadding,
                    DisplayStyle = image != null && string.IsNullOrEmpty(element.Caption) ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText,
                    Alignment = element is NavButton button && button.Alignment == NavButtonAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left
                };
                NavElement clicked = element;
                view.Click += (s, e) => OnElementClick(clicked);
                strip.Items.Add(view);
            }
            ApplyColors();
            strip.ResumeLayout(true);
        }

        void OnElementClick(NavElement element)
        {
            if (!element.Enabled)
                return;
            var args = new NavElementEventArgs(element);
            element.RaiseElementClick(args);
            ElementClick?.Invoke(this, args);
        }

        void ApplyColors()
        {
            strip.BackColor = Appearance.Options.UseBackColor ? Appearance.BackColor : BackColor;
            strip.ForeColor = Appearance.Options.UseForeColor ? Appearance.ForeColor : ForeColor;
        }

        public void BeginInit() { }

        public void EndInit() { }
    }
}
