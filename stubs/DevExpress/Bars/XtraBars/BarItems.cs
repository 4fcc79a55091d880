// Stand-in for DevExpress.XtraBars (not the real library): the kinds of bar items (button, check, sub-menu, editor, static text, containers), written from the calls this project makes.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public partial class BarBaseButtonItem : BarItem
    {
        bool down;

        public BarBaseButtonItem() { }
        public BarBaseButtonItem(BarManager manager, string caption) : base(manager, caption) { }

        public int GroupIndex { get; set; }
        public bool AllowAllUp { get; set; }
        public bool ActAsDropDown { get; set; }
        public PopupControl DropDownControl { get; set; }
        public bool DropDownEnabled { get; set; } = true;
        public DevExpress.XtraEditors.Controls.BorderStyles Border { get; set; }

        protected bool IsCheckButton => this is BarCheckItem || (this is BarButtonItem button && button.ButtonStyle == BarButtonStyle.Check);

        public bool Down
        {
            get => down;
            set
            {
                if (down == value)
                    return;
                down = value;
                if (down && GroupIndex != 0)
                    UncheckGroup();
                UpdateViews();
                OnDownChanged();
            }
        }

        public event ItemClickEventHandler DownChanged;

        protected virtual void OnDownChanged() => DownChanged?.Invoke(this, new ItemClickEventArgs(this, null));

        void UncheckGroup()
        {
            var items = Manager != null ? (System.Collections.IEnumerable)Manager.Items : Ribbon?.Items;
            if (items == null)
                return;
            foreach (object other in items)
                if (other is BarBaseButtonItem button && button != this && button.GroupIndex == GroupIndex)
                    button.Down = false;
        }

        protected override void OnClick(BarItemLink link)
        {
            if (IsCheckButton)
            {
                if (GroupIndex == 0 || !Down || AllowAllUp)
                    Down = !Down;
            }
            base.OnClick(link);
        }

        protected override ToolStripItem CreateViewCore(BarItemLink link, bool inMenu, bool large)
        {
            PopupControl dropDown = DropDownControl;
            if (this is BarButtonItem button && button.ButtonStyle == BarButtonStyle.DropDown && dropDown is PopupMenu menu)
            {
                ToolStripDropDownItem view = inMenu ? new ToolStripMenuItem() : new ToolStripSplitButton();
                if (ActAsDropDown && view is ToolStripSplitButton)
                    view = new ToolStripDropDownButton();
                if (large)
                {
                    view.TextImageRelation = TextImageRelation.ImageAboveText;
                    view.ImageScaling = ToolStripItemImageScaling.None;
                }
                view.DropDown = menu.CreateDropDown();
                if (view is ToolStripSplitButton split)
                    split.ButtonClick += (s, e) => PerformClick(link);
                else if (inMenu)
                    view.Click += (s, e) => PerformClick(link);
                return view;
            }
            if (this is BarButtonItem dropButton && dropButton.ButtonStyle == BarButtonStyle.DropDown && dropDown is ContainerPopupControl holder)
            {
                // The container shows under the button (or at the mouse in a menu) on each click.
                ToolStripItem view = inMenu ? new ToolStripMenuItem() : new ToolStripButton();
                view.Click += (s, e) =>
                {
                    PerformClick(link);
                    ToolStrip owner = view.Owner;
                    holder.Container.ShowPopup(owner == null || inMenu ? Cursor.Position : owner.PointToScreen(new Point(view.Bounds.Left, view.Bounds.Bottom)));
                };
                return view;
            }
            return base.CreateViewCore(link, inMenu, large);
        }

        protected override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            if (view is ToolStripButton button)
                button.Checked = down;
            else if (view is ToolStripMenuItem menuItem && IsCheckButton)
                menuItem.Checked = down;
        }
    }

    public partial class BarButtonItem : BarBaseButtonItem
    {
        BarButtonStyle buttonStyle;

        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) : base(manager, caption) { }
        public BarButtonItem(BarManager manager, string caption, int imageIndex) : base(manager, caption) { ImageIndex = imageIndex; }

        public BarButtonStyle ButtonStyle { get => buttonStyle; set { buttonStyle = value; UpdateViews(); } }
        /// <summary>
        /// Stored only. DevExpress makes a drop-down button take on the last command picked from
        /// its menu when this is true.
        /// </summary>
        public bool RememberLastCommand { get; set; }
        public int MinSize { get; set; }
        public bool AllowDrawArrow { get; set; }
    }

    public partial class BarLargeButtonItem : BarButtonItem
    {
        /// <summary>
        /// An int here, where DevExpress uses a caption-alignment enumeration. It is stored and
        /// never read, so the caption's place doesn't change.
        /// </summary>
        public int CaptionAlignment { get; set; }
    }

    public partial class BarCheckItem : BarBaseButtonItem
    {
        public BarCheckItem() { }
        public BarCheckItem(BarManager manager) : base(manager, string.Empty) { }
        public BarCheckItem(BarManager manager, bool check) : base(manager, string.Empty) { Checked = check; }

        public bool Checked { get => Down; set => Down = value; }
        /// <summary>
        /// Stored only. The check state shows only as a checked button or menu item, while
        /// DevExpress draws a check box beside the caption as this asks.
        /// </summary>
        public CheckBoxVisibility CheckBoxVisibility { get; set; }
        public bool BindableChecked { get => Checked; set => Checked = value; }
        public BarCheckStyles CheckStyle { get; set; }

        public event ItemClickEventHandler CheckedChanged;

        protected override void OnDownChanged()
        {
            base.OnDownChanged();
            CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null));
        }
    }

    public enum BarCheckStyles { Standard, Radio }

    public partial class BarStaticItem : BarItem
    {
        public BarStaticItem() { }

        /// <summary>
        /// This and the two indents below are stored only. The label's text keeps its default
        /// placement, while DevExpress aligns and indents the caption by them.
        /// </summary>
        public StringAlignment TextAlignment { get; set; } = StringAlignment.Near;
        public bool AutoSize { get; set; } = true;
        public int Width { get; set; }
        public int LeftIndent { get; set; }
        public int RightIndent { get; set; }
        /// <summary>
        /// Stored only. The label shows its image whatever this is set to, while DevExpress hides
        /// the image in toolbars when it is false.
        /// </summary>
        public bool ShowImageInToolbar { get; set; } = true;

        protected override ToolStripItem CreateViewCore(BarItemLink link, bool inMenu, bool large)
        {
            if (inMenu)
                return base.CreateViewCore(link, inMenu, large);
            var label = new ToolStripLabel();
            label.Click += (s, e) => PerformClick(link);
            return label;
        }

        protected override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            if (view is ToolStripLabel label && !(view is ToolStripStatusLabel))
            {
                label.DisplayStyle = label.Image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
                if (!AutoSize && Width > 0)
                {
                    label.AutoSize = false;
                    label.Width = Width;
                }
            }
        }
    }

    public partial class BarHeaderItem : BarItem
    {
        public int MultiColumn { get; set; }

        protected override ToolStripItem CreateViewCore(BarItemLink link, bool inMenu, bool large)
        {
            return new ToolStripLabel { Font = new Font(SystemFonts.MenuFont, FontStyle.Bold) };
        }
    }

    /// <summary>Shows a sub-menu built from its own links.</summary>
    public partial class BarLinkContainerItem : BarItem, ILinkHost
    {
        public BarMenuAppearance MenuAppearance { get; } = new BarMenuAppearance();

        public BarLinkContainerItem()
        {
            ItemLinks = new BarItemLinkCollection(this);
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        public BarItemLinkCollection ItemLinks { get; }
        public LinksInfo LinksPersistInfo { get; }
        public bool ShowNavigationHeader { get; set; }

        public void AddItem(BarItem item) => ItemLinks.Add(item);

        public void AddItems(BarItem[] items) => ItemLinks.AddRange(items);

        public void ClearLinks() => ItemLinks.Clear();

        void ILinkHost.LinksChanged() => UpdateViews();

        public event EventHandler Popup;
        public event EventHandler CloseUp;

        protected override ToolStripItem CreateViewCore(BarItemLink link, bool inMenu, bool large)
        {
            ToolStripDropDownItem view = inMenu ? new ToolStripMenuItem() : new ToolStripDropDownButton();
            if (large)
            {
                view.TextImageRelation = TextImageRelation.ImageAboveText;
                view.ImageScaling = ToolStripItemImageScaling.None;
            }
            LinkPresenter.Fill(view.DropDownItems, ItemLinks, true, false);
            view.DropDownOpening += (s, e) =>
            {
                Popup?.Invoke(this, EventArgs.Empty);
                LinkPresenter.Fill(view.DropDownItems, ItemLinks, true, false);
            };
            view.DropDownClosed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            return view;
        }
    }

    public partial class BarSubItem : BarLinkContainerItem
    {
        public BarSubItem() { }

        public BarSubItem(BarManager manager, string caption) : this()
        {
            Caption = caption;
            manager?.Items.Add(this);
        }

        public DevExpress.Utils.DefaultBoolean AllowDrawArrow { get; set; }
        public string MenuCaption { get; set; }
        public bool ShowMenuCaption { get; set; }
    }

    public partial class BarMenuAppearance
    {
        public DevExpress.Utils.AppearanceObject Menu { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.Utils.AppearanceObject MenuBar { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.Utils.AppearanceObject MenuCaption { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.Utils.AppearanceObject HeaderItemAppearance { get; } = new DevExpress.Utils.AppearanceObject();
    }

    public partial class BarButtonGroup : BarLinkContainerItem
    {
    }

    /// <summary>An item that shows an editor in the bar; the value typed or picked is kept in EditValue.</summary>
    public partial class BarEditItem : BarItem
    {
        object editValue;
        int width = 100;

        public BarEditItem() { }

        public BarEditItem(BarManager manager, DevExpress.XtraEditors.Repository.RepositoryItem edit) : this()
        {
            Edit = edit;
            manager?.Items.Add(this);
        }

        public DevExpress.XtraEditors.Repository.RepositoryItem Edit { get; set; }
        public int Width { get => width; set { width = value; UpdateViews(); } }
        public int EditWidth { get => width; set => Width = value; }
        public int EditHeight { get; set; }
        public bool AutoFillWidth { get; set; }
        public StringAlignment CaptionAlignment { get; set; }

        public object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value))
                    return;
                editValue = value;
                UpdateViews();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler EditValueChanged;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event CancelEventHandler ShowingEditor;

        protected override ToolStripItem CreateViewCore(BarItemLink link, bool inMenu, bool large)
        {
            // Always a plain text box here, whatever Edit is set to. DevExpress shows the editor
            // that the Edit repository item describes, such as a combo box or spin editor.
            var box = new ToolStripTextBox { AutoSize = false };
            box.Enter += (s, e) =>
            {
                var cancel = new CancelEventArgs();
                ShowingEditor?.Invoke(this, cancel);
                if (!cancel.Cancel)
                    ShownEditor?.Invoke(this, EventArgs.Empty);
            };
            box.Leave += (s, e) =>
            {
                Commit(box);
                HiddenEditor?.Invoke(this, EventArgs.Empty);
            };
            box.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                    Commit(box);
            };
            return box;
        }

        void Commit(ToolStripTextBox box)
        {
            string text = box.Text;
            if (editValue != null && !(editValue is string))
            {
                try
                {
                    EditValue = Convert.ChangeType(text, editValue.GetType(), System.Globalization.CultureInfo.CurrentCulture);
                    return;
                }
                catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
                {
                    box.Text = Convert.ToString(editValue);
                    return;
                }
            }
            EditValue = text;
        }

        protected override void UpdateView(ToolStripItem view)
        {
            view.Enabled = Enabled;
            view.Visible = IsShown;
            view.ToolTipText = Caption;
            if (view is ToolStripTextBox box)
            {
                box.Width = width;
                string text = Convert.ToString(editValue);
                if (box.Text != text)
                    box.Text = text;
            }
        }
    }

    /// <summary>The ribbon gallery items: shown as a drop-down of their gallery's items.</summary>
    public partial class RibbonGalleryBarItem : BarItem
    {
        public RibbonGalleryBarItem()
        {
            Gallery = new DevExpress.XtraBars.Ribbon.Gallery.InRibbonGallery(this);
        }

        public DevExpress.XtraBars.Ribbon.Gallery.InRibbonGallery Gallery { get; }

        public event DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler GalleryItemClick;

        internal void RaiseGalleryItemClick(DevExpress.XtraBars.Ribbon.GalleryItem item)
            => GalleryItemClick?.Invoke(this, new DevExpress.XtraBars.Ribbon.GalleryItemClickEventArgs(Gallery, item));

        protected override ToolStripItem CreateViewCore(BarItemLink link, bool inMenu, bool large)
        {
            ToolStripDropDownItem view = inMenu ? new ToolStripMenuItem() : new ToolStripDropDownButton();
            view.DropDownOpening += (s, e) => Gallery.Fill(view.DropDownItems);
            Gallery.Fill(view.DropDownItems);
            return view;
        }
    }

    /// <summary>Skin gallery: the stand-in has one look, so it lists no skins.</summary>
    public partial class SkinRibbonGalleryBarItem : RibbonGalleryBarItem
    {
    }
}
