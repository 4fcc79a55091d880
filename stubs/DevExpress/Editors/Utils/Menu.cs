// Stand-in for DevExpress.Utils.Menu (not the real library): DXPopupMenu and its items, shown as a WinForms ContextMenuStrip, written from the calls this project makes.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.Utils.Menu
{
    public interface IDXMenuManager
    {
        void ShowPopupMenu(DXPopupMenu menu, Control control, Point pos);
    }

    public interface IDXDropDownControl
    {
        void Show(IDXMenuManager manager, Control control, Point pos);
        void Hide();
        bool Visible { get; }
    }

    public enum DXMenuItemPriority { Normal, Low, High }

    /// <summary>A menu command: caption, image, shortcut and a Click handler.</summary>
    public partial class DXMenuItem
    {
        public DXMenuItem() : this("") { }
        public DXMenuItem(string caption) : this(caption, null, null) { }
        public DXMenuItem(string caption, EventHandler click) : this(caption, click, null) { }

        public DXMenuItem(string caption, EventHandler click, Image image)
        {
            Caption = caption ?? "";
            Image = image;
            Enabled = true;
            Visible = true;
            Shortcut = Shortcut.None;
            ImageOptions = new ImageOptions();
            Appearance = new AppearanceObject();
            if (click != null) Click += click;
        }

        public DXMenuItem(string caption, EventHandler click, Image image, Image largeImage) : this(caption, click, image) { LargeImage = largeImage; }

        public event EventHandler Click;

        public string Caption { get; set; }
        public Image Image { get; set; }
        public Image LargeImage { get; set; }
        public ImageOptions ImageOptions { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public bool BeginGroup { get; set; }
        public Shortcut Shortcut { get; set; }
        public object Tag { get; set; }
        public DXMenuItemPriority MenuItemPriority { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public DXSubMenuItem Collection { get; internal set; }

        public void GenerateClickEvent() { OnClick(); }

        protected virtual void OnClick() { Click?.Invoke(this, EventArgs.Empty); }

        /// <summary>The WinForms item that shows this command.</summary>
        internal virtual ToolStripItem CreateToolStripItem()
        {
            // In this stub only the caption, image, enabled state, visibility and shortcut reach
            // the WinForms item; LargeImage, Appearance and SuperTip are stored but never shown.
            // DevExpress menus do paint the item's appearance and show its super tooltip on hover.
            var item = new ToolStripMenuItem(Caption, Image ?? ImageOptions.GetImage()) { Enabled = Enabled, Visible = Visible, Tag = this };
            if (Shortcut != Shortcut.None) item.ShortcutKeys = (Keys)Shortcut;
            item.Click += (s, e) => OnClick();
            return item;
        }
    }

    public partial class DXMenuCheckItem : DXMenuItem
    {
        public DXMenuCheckItem() { }
        public DXMenuCheckItem(string caption) : base(caption) { }
        public DXMenuCheckItem(string caption, bool check) : base(caption) { Checked = check; }
        public DXMenuCheckItem(string caption, bool check, Image image, EventHandler checkedChanged) : base(caption, null, image)
        {
            Checked = check;
            if (checkedChanged != null) CheckedChanged += checkedChanged;
        }

        public event EventHandler CheckedChanged;

        private bool isChecked;
        public bool Checked
        {
            get { return isChecked; }
            set { if (isChecked == value) return; isChecked = value; CheckedChanged?.Invoke(this, EventArgs.Empty); }
        }

        protected override void OnClick()
        {
            Checked = !Checked;
            base.OnClick();
        }

        internal override ToolStripItem CreateToolStripItem()
        {
            var item = (ToolStripMenuItem)base.CreateToolStripItem();
            item.Checked = Checked;
            return item;
        }
    }

    /// <summary>A menu item that hosts an editor; shown as its caption.</summary>
    public partial class DXEditMenuItem : DXMenuItem
    {
        public DXEditMenuItem() { }
        public DXEditMenuItem(string caption) : base(caption) { }
        public DXEditMenuItem(string caption, DevExpress.XtraEditors.Repository.RepositoryItem edit) : base(caption) { Edit = edit; }
        public DXEditMenuItem(string caption, DevExpress.XtraEditors.Repository.RepositoryItem edit, EventHandler click, Image image, Image largeImage, int width, int height) : base(caption, click, image)
        {
            Edit = edit; Width = width; Height = height;
        }

        public DevExpress.XtraEditors.Repository.RepositoryItem Edit { get; set; }
        public object EditValue { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }

    public partial class DXMenuItemCollection : CollectionBase
    {
        internal DXMenuItemCollection(DXSubMenuItem owner) { Owner = owner; }

        public DXSubMenuItem Owner { get; private set; }

        public DXMenuItem this[int index] { get { return (DXMenuItem)List[index]; } }

        public int Add(DXMenuItem item) { return List.Add(item); }
        public void AddRange(DXMenuItem[] items) { foreach (DXMenuItem item in items) List.Add(item); }
        public void Insert(int index, DXMenuItem item) { List.Insert(index, item); }
        public void Remove(DXMenuItem item) { List.Remove(item); }
        public bool Contains(DXMenuItem item) { return List.Contains(item); }
        public int IndexOf(DXMenuItem item) { return List.IndexOf(item); }

        protected override void OnInsertComplete(int index, object value) { ((DXMenuItem)value).Collection = Owner; }
        protected override void OnRemoveComplete(int index, object value) { ((DXMenuItem)value).Collection = null; }
    }

    /// <summary>A menu item with child items.</summary>
    public partial class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem() : this("") { }
        public DXSubMenuItem(string caption) : this(caption, null) { }
        public DXSubMenuItem(string caption, EventHandler beforePopup) : base(caption)
        {
            Items = new DXMenuItemCollection(this);
            if (beforePopup != null) BeforePopup += beforePopup;
        }

        public event EventHandler BeforePopup;
        public event EventHandler CloseUp;

        public DXMenuItemCollection Items { get; private set; }

        protected void RaiseBeforePopup() { BeforePopup?.Invoke(this, EventArgs.Empty); }
        protected void RaiseCloseUp() { CloseUp?.Invoke(this, EventArgs.Empty); }

        internal void FillItems(ToolStripItemCollection target)
        {
            foreach (DXMenuItem child in Items)
            {
                if (!child.Visible) continue;
                if (child.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                var group = child as DXButtonGroupItem;
                if (group != null) { group.FillItems(target); continue; }
                target.Add(child.CreateToolStripItem());
            }
        }

        internal override ToolStripItem CreateToolStripItem()
        {
            var item = new ToolStripMenuItem(Caption, Image ?? ImageOptions.GetImage()) { Enabled = Enabled, Visible = Visible, Tag = this };
            item.DropDownItems.Add(new ToolStripMenuItem(""));
            item.DropDownOpening += (s, e) =>
            {
                RaiseBeforePopup();
                item.DropDownItems.Clear();
                FillItems(item.DropDownItems);
            };
            item.DropDownClosed += (s, e) => RaiseCloseUp();
            return item;
        }
    }

    /// <summary>A group of items shown in line within the menu that holds it.</summary>
    public partial class DXButtonGroupItem : DXSubMenuItem
    {
    }

    public enum MenuViewType { Menu, Toolbar, RibbonMiniToolbar }

    /// <summary>A context menu; ShowPopup shows it as a ContextMenuStrip at a point of a control.</summary>
    public partial class DXPopupMenu : DXSubMenuItem, IDXDropDownControl
    {
        private ContextMenuStrip openStrip;

        public DXPopupMenu() { }
        public DXPopupMenu(EventHandler beforePopup) : base("", beforePopup) { }

        public MenuViewType MenuViewType { get; set; }
        public bool IsRightToLeft { get; set; }

        public void ShowPopup(Control control, Point pos)
        {
            MenuManagerHelper.ShowMenu(this, null, null, control, pos);
        }

        internal void ShowStandard(Control control, Point pos)
        {
            RaiseBeforePopup();
            var strip = new ContextMenuStrip();
            FillItems(strip.Items);
            strip.Closed += (s, e) =>
            {
                if (openStrip == strip) openStrip = null;
                RaiseCloseUp();
                strip.BeginInvoke(new MethodInvoker(strip.Dispose));
            };
            openStrip = strip;
            strip.Show(control, pos);
        }

        // As the drop-down of a DropDownButton.
        void IDXDropDownControl.Show(IDXMenuManager manager, Control control, Point pos) { MenuManagerHelper.ShowMenu(this, null, manager, control, pos); }

        void IDXDropDownControl.Hide() { if (openStrip != null) openStrip.Close(); }

        bool IDXDropDownControl.Visible { get { return openStrip != null; } }
    }

    /// <summary>Shows a DXPopupMenu through the given menu manager or, without one, as a ContextMenuStrip.</summary>
    public static partial class MenuManagerHelper
    {
        /// <summary>
        /// This stub ignores the lookAndFeel argument, and with no manager it shows a plain
        /// WinForms ContextMenuStrip. DevExpress instead draws its own skinned popup using that
        /// look and feel.
        /// </summary>
        public static void ShowMenu(this DXPopupMenu menu, UserLookAndFeel lookAndFeel, IDXMenuManager manager, Control control, Point pos)
        {
            if (menu == null || control == null) return;
            if (manager != null) { manager.ShowPopupMenu(menu, control, pos); return; }
            menu.ShowStandard(control, pos);
        }

        public static IDXMenuManager GetMenuManager(UserLookAndFeel lookAndFeel) { return null; }
        public static IDXMenuManager GetMenuManager(UserLookAndFeel lookAndFeel, Control control) { return null; }
    }
}
