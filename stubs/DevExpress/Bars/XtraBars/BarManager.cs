// Stand-in for DevExpress.XtraBars (not the real library): BarManager, Bar, BarDockControl, PopupMenu and PopupControlContainer, written from the calls this project makes.
// Each Bar is shown as a ToolStrip (the main menu as a MenuStrip, the status bar as a StatusStrip) inside the
// BarDockControl on the side it is docked to.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public partial class BarManager : Component, ISupportInitialize, DevExpress.Utils.Menu.IDXMenuManager
    {
        Control form;
        int initCount;

        public BarManager()
        {
            Items = new BarItems(this);
            Bars = new Bars(this);
            DockControls = new BarDockControls(this);
        }

        public BarManager(IContainer container) : this()
        {
            container?.Add(this);
        }

        public BarItems Items { get; }
        public Bars Bars { get; }
        public BarDockControls DockControls { get; }
        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; } = new DevExpress.XtraEditors.Repository.RepositoryItemCollection();
        public int MaxItemId { get; set; }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        /// <summary>
        /// AllowCustomization, AllowQuickCustomization and AllowShowToolbarsPopup are only stored
        /// in this stub and change nothing. In DevExpress they control whether users can customize
        /// bars and whether the list of toolbars pops up on a right-click.
        /// </summary>
        public bool AllowCustomization { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public bool AllowShowToolbarsPopup { get; set; } = true;
        public bool ShowCloseButton { get; set; }
        public bool ShowFullMenus { get; set; }
        public bool TransparentEditors { get; set; }
        public BarAndDockingController Controller { get; set; }
        public DevExpress.Utils.ToolTipController ToolTipController { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public Bar ToolBar { get; set; }

        public Control Form
        {
            get => form;
            set
            {
                form = value;
                LayoutBars();
            }
        }

        public event ItemClickEventHandler ItemClick;
        public event ItemClickEventHandler ItemPress;

        internal void RaiseItemClick(ItemClickEventArgs e)
        {
            // ItemPress is raised here together with ItemClick, just before it, on every click. In
            // DevExpress, ItemPress fires when the item is pressed, ahead of the click that raises
            // ItemClick.
            ItemPress?.Invoke(this, e);
            ItemClick?.Invoke(this, e);
        }

        /// <summary>Menus shown through this manager appear as context menus at the given point.</summary>
        void DevExpress.Utils.Menu.IDXMenuManager.ShowPopupMenu(DevExpress.Utils.Menu.DXPopupMenu menu, Control control, Point pos) => menu?.ShowStandard(control, pos);

        public void BeginInit() => initCount++;

        public void EndInit()
        {
            if (initCount > 0)
                initCount--;
            LayoutBars();
        }

        public void BeginUpdate() => initCount++;
        public void EndUpdate() => EndInit();
        public void ForceInitialize() => LayoutBars();

        internal bool IsLoading => initCount > 0;

        /// <summary>Puts each bar's ToolStrip into the dock control on its side.</summary>
        internal void LayoutBars()
        {
            if (IsLoading || form == null)
                return;
            foreach (BarDockControl dock in DockControls)
            {
                if (dock.Parent == null)
                    form.Controls.Add(dock);
            }
            foreach (Bar bar in Bars)
                bar.Attach();
        }

        internal BarDockControl FindDockControl(BarDockStyle style)
        {
            DockStyle wanted = style == BarDockStyle.Left ? DockStyle.Left
                : style == BarDockStyle.Right ? DockStyle.Right
                : style == BarDockStyle.Bottom ? DockStyle.Bottom
                : DockStyle.Top;
            foreach (BarDockControl dock in DockControls)
                if (dock.Dock == wanted)
                    return dock;
            if (form == null)
                return null;
            var created = new BarDockControl { Dock = wanted, Manager = this };
            DockControls.Add(created);
            form.Controls.Add(created);
            return created;
        }

        public PopupMenu GetPopupContextMenu(Control control) => popupMenus.TryGetValue(control, out PopupMenu menu) ? menu : null;

        readonly Dictionary<Control, PopupMenu> popupMenus = new Dictionary<Control, PopupMenu>();

        public void SetPopupContextMenu(Control control, PopupMenu menu)
        {
            if (control == null)
                return;
            popupMenus[control] = menu;
            control.MouseUp -= OnPopupOwnerMouseUp;
            if (menu != null)
                control.MouseUp += OnPopupOwnerMouseUp;
        }

        void OnPopupOwnerMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && sender is Control control && popupMenus.TryGetValue(control, out PopupMenu menu) && menu != null)
                menu.ShowPopup(control.PointToScreen(e.Location));
        }
    }

    public partial class BarItems : CollectionBase, IEnumerable<BarItem>
    {
        readonly BarManager manager;

        internal BarItems(BarManager manager)
        {
            this.manager = manager;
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
            item.Manager = manager;
        }

        public new IEnumerator<BarItem> GetEnumerator()
        {
            foreach (BarItem item in InnerList.ToArray())
                yield return item;
        }
    }

    public partial class Bars : CollectionBase, IEnumerable<Bar>
    {
        readonly BarManager manager;

        internal Bars(BarManager manager)
        {
            this.manager = manager;
        }

        public Bar this[int index] => (Bar)List[index];

        public Bar this[string barName]
        {
            get
            {
                foreach (Bar bar in this)
                    if (bar.BarName == barName)
                        return bar;
                return null;
            }
        }

        public int Add(Bar bar) => List.Add(bar);

        public Bar Add(string barName)
        {
            return new Bar(manager, barName);
        }

        public void AddRange(Bar[] bars)
        {
            foreach (Bar bar in bars)
                Add(bar);
        }

        public void Remove(Bar bar) => List.Remove(bar);

        protected override void OnInsertComplete(int index, object value)
        {
            var bar = (Bar)value;
            bar.Manager = manager;
            if (!manager.IsLoading)
                bar.Attach();
        }

        protected override void OnRemoveComplete(int index, object value) => ((Bar)value).Detach();

        public new IEnumerator<Bar> GetEnumerator()
        {
            foreach (Bar bar in InnerList.ToArray())
                yield return bar;
        }
    }

    public partial class BarDockControls : CollectionBase, IEnumerable<BarDockControl>
    {
        readonly BarManager manager;

        internal BarDockControls(BarManager manager)
        {
            this.manager = manager;
        }

        public BarDockControl this[int index] => (BarDockControl)List[index];

        public BarDockControl this[BarDockStyle dock]
        {
            get
            {
                foreach (BarDockControl control in this)
                    if (control.DockStyle == dock)
                        return control;
                return null;
            }
        }

        public int Add(BarDockControl control)
        {
            control.Manager = manager;
            return List.Add(control);
        }

        public new IEnumerator<BarDockControl> GetEnumerator()
        {
            foreach (BarDockControl control in InnerList.ToArray())
                yield return control;
        }
    }

    /// <summary>The strip along one side of the form that holds the bars docked there.</summary>
    [ToolboxItem(false)]
    public partial class BarDockControl : Panel
    {
        public BarDockControl()
        {
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }

        public BarManager Manager { get; set; }
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();

        public BarDockStyle DockStyle
        {
            get
            {
                switch (Dock)
                {
                    case System.Windows.Forms.DockStyle.Left: return BarDockStyle.Left;
                    case System.Windows.Forms.DockStyle.Right: return BarDockStyle.Right;
                    case System.Windows.Forms.DockStyle.Bottom: return BarDockStyle.Bottom;
                    case System.Windows.Forms.DockStyle.Top: return BarDockStyle.Top;
                    default: return BarDockStyle.None;
                }
            }
        }
    }

    public partial class BarOptions
    {
        public bool UseWholeRow { get; set; }
        public bool MultiLine { get; set; }
        public bool DrawDragBorder { get; set; } = true;
        public bool DrawBorder { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool AllowRename { get; set; }
        public bool AllowDelete { get; set; }
        public bool AllowCollapse { get; set; }
        public bool Hidden { get; set; }
        public bool RotateWhenVertical { get; set; } = true;
        public bool DrawSizeGrip { get; set; }
        public BarAutoPopupMode AutoPopupMode { get; set; }
    }

    /// <summary>A toolbar, main menu or status bar shown as a ToolStrip.</summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public partial class Bar : Component, ILinkHost
    {
        ToolStrip strip;
        bool visible = true;
        string text;
        BarDockStyle dockStyle = BarDockStyle.Top;

        public Bar()
        {
            ItemLinks = new BarItemLinkCollection(this);
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        public Bar(BarManager manager) : this(manager, string.Empty) { }

        public Bar(BarManager manager, string barName) : this()
        {
            BarName = barName;
            manager?.Bars.Add(this);
        }

        public BarManager Manager { get; internal set; }
        public string BarName { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public Point FloatLocation { get; set; }
        public Size FloatSize { get; set; }
        public object Tag { get; set; }
        public BarOptions OptionsBar { get; } = new BarOptions();
        public BarItemLinkCollection ItemLinks { get; }
        public LinksInfo LinksPersistInfo { get; }
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
        public bool IsMainMenu => Manager != null && Manager.MainMenu == this;
        public bool IsStatusBar => Manager != null && Manager.StatusBar == this;

        public string Text
        {
            get => text ?? BarName;
            set
            {
                text = value;
                if (strip != null)
                    strip.Text = Text;
            }
        }

        public BarDockStyle DockStyle
        {
            get => dockStyle;
            set
            {
                dockStyle = value;
                if (strip != null)
                {
                    Detach();
                    Attach();
                }
            }
        }

        public bool Visible
        {
            get => visible;
            set
            {
                visible = value;
                if (strip != null)
                    strip.Visible = value;
            }
        }

        public BarDockControl DockControl => strip?.Parent as BarDockControl;

        public void AddItem(BarItem item) => ItemLinks.Add(item);

        public void AddItems(BarItem[] items) => ItemLinks.AddRange(items);

        public void ClearLinks() => ItemLinks.Clear();

        public void DockInfo() { }

        void ILinkHost.LinksChanged()
        {
            if (strip != null)
                Fill();
        }

        internal void Attach()
        {
            if (Manager == null || Manager.Form == null || Manager.IsLoading)
                return;
            // In this stub, a bar docked None or Standalone is placed at the top of the form. In
            // DevExpress, a None bar floats in its own window and a Standalone bar sits in a
            // StandaloneBarDockControl.
            BarDockControl dock = Manager.FindDockControl(dockStyle == BarDockStyle.None || dockStyle == BarDockStyle.Standalone ? BarDockStyle.Top : dockStyle);
            if (dock == null)
                return;
            if (strip == null)
            {
                strip = IsStatusBar ? new StatusStrip() : IsMainMenu ? new MenuStrip() : new ToolStrip();
                strip.Text = Text;
                if (OptionsBar.MultiLine)
                    strip.LayoutStyle = ToolStripLayoutStyle.Flow;
                if (!OptionsBar.DrawDragBorder)
                    strip.GripStyle = ToolStripGripStyle.Hidden;
            }
            if (dockStyle == BarDockStyle.Left || dockStyle == BarDockStyle.Right)
            {
                strip.Dock = System.Windows.Forms.DockStyle.Fill;
                strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            }
            else
            {
                strip.Dock = dockStyle == BarDockStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom : System.Windows.Forms.DockStyle.Top;
            }
            strip.Visible = visible;
            Fill();
            if (strip.Parent != dock)
            {
                dock.Controls.Add(strip);
                strip.BringToFront();
            }
        }

        internal void Detach()
        {
            strip?.Parent?.Controls.Remove(strip);
        }

        void Fill()
        {
            strip.SuspendLayout();
            LinkPresenter.Fill(strip.Items, ItemLinks, strip is MenuStrip, false);
            strip.ResumeLayout(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && strip != null)
            {
                Detach();
                strip.Dispose();
                strip = null;
            }
            base.Dispose(disposing);
        }
    }

    public partial class BarAndDockingController : Component, ISupportInitialize
    {
        public BarAndDockingController() { }

        // The Designer brackets its settings with these; nothing waits on them here.
        public void BeginInit() { }
        public void EndInit() { }

        public BarAndDockingController(IContainer container) : this()
        {
            container?.Add(this);
        }

        public string PaintStyleName { get; set; }
        public BarManagerProperties PropertiesBar { get; } = new BarManagerProperties();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);
    }

    public partial class BarManagerProperties
    {
        public bool AllowLinkLighting { get; set; } = true;
        /// <summary>
        /// DefaultGlyphSize, DefaultLargeGlyphSize and LargeIcons are only stored in this stub and
        /// have no effect. In DevExpress they set the size of the images that bar items show.
        /// </summary>
        public Size DefaultGlyphSize { get; set; } = new Size(16, 16);
        public Size DefaultLargeGlyphSize { get; set; } = new Size(32, 32);
        public bool LargeIcons { get; set; }
    }

    /// <summary>Base of the pop-up components that buttons and editors can drop down.</summary>
    public partial class PopupControl : Component
    {
        public BarManager Manager { get; set; }
        public DevExpress.XtraBars.Ribbon.RibbonControl Ribbon { get; set; }
    }

    /// <summary>The PopupControl that stands for a PopupControlContainer set as a DropDownControl.</summary>
    internal sealed class ContainerPopupControl : PopupControl
    {
        internal ContainerPopupControl(PopupControlContainer container)
        {
            Container = container;
        }

        internal new PopupControlContainer Container { get; }
    }

    /// <summary>A context menu built from its links, shown as a ContextMenuStrip.</summary>
    public partial class PopupMenu : PopupControl, ILinkHost, DevExpress.Utils.Menu.IDXDropDownControl
    {
        ContextMenuStrip shown;

        public PopupMenu()
        {
            ItemLinks = new BarItemLinkCollection(this);
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        public PopupMenu(IContainer container) : this()
        {
            container?.Add(this);
        }

        public PopupMenu(BarManager manager) : this()
        {
            Manager = manager;
        }

        public string Name { get; set; }
        public BarItemLinkCollection ItemLinks { get; }
        public LinksInfo LinksPersistInfo { get; }
        public bool ShowCaption { get; set; }
        public string MenuCaption { get; set; }
        public DevExpress.Utils.DefaultBoolean ShowNavigationHeader { get; set; }
        public PopupMenuAppearance MenuAppearance { get; } = new PopupMenuAppearance();
        public bool Visible => shown != null && shown.Visible;

        public event EventHandler Popup;
        public event CancelEventHandler BeforePopup;
        public event EventHandler CloseUp;

        public void AddItem(BarItem item) => ItemLinks.Add(item);

        public void AddItems(BarItem[] items) => ItemLinks.AddRange(items);

        public void ClearLinks() => ItemLinks.Clear();

        void ILinkHost.LinksChanged() { }

        internal ContextMenuStrip CreateDropDown()
        {
            var menu = new ContextMenuStrip();
            Fill(menu);
            menu.Opening += (s, e) =>
            {
                var cancel = new CancelEventArgs();
                BeforePopup?.Invoke(this, cancel);
                e.Cancel = cancel.Cancel;
                if (!e.Cancel)
                {
                    Fill(menu);
                    Popup?.Invoke(this, EventArgs.Empty);
                }
            };
            menu.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            return menu;
        }

        void Fill(ContextMenuStrip menu)
        {
            LinkPresenter.Fill(menu.Items, ItemLinks, true, false);
            if (ShowCaption && !string.IsNullOrEmpty(MenuCaption))
            {
                menu.Items.Insert(0, new ToolStripSeparator());
                menu.Items.Insert(0, new ToolStripLabel(MenuCaption) { Font = new Font(SystemFonts.MenuFont, FontStyle.Bold) });
            }
        }

        /// <summary>Shows the menu at a screen position.</summary>
        public void ShowPopup(Point position)
        {
            HidePopup();
            shown = CreateDropDown();
            shown.Closed += (s, e) =>
            {
                var menu = (ContextMenuStrip)s;
                menu.BeginInvoke(new Action(menu.Dispose));
            };
            shown.Show(position);
        }

        public void ShowPopup(BarManager manager, Point position)
        {
            Manager = manager ?? Manager;
            ShowPopup(position);
        }

        public void HidePopup()
        {
            shown?.Close();
            shown = null;
        }

        /// <summary>Shows the menu at a point of a control, as editors' drop-down buttons do.</summary>
        void DevExpress.Utils.Menu.IDXDropDownControl.Show(DevExpress.Utils.Menu.IDXMenuManager manager, Control control, Point pos)
            => ShowPopup(control == null ? pos : control.PointToScreen(pos));

        void DevExpress.Utils.Menu.IDXDropDownControl.Hide() => HidePopup();

        bool DevExpress.Utils.Menu.IDXDropDownControl.Visible => shown != null && shown.Visible;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                HidePopup();
            base.Dispose(disposing);
        }
    }

    public partial class PopupMenuAppearance
    {
        public DevExpress.Utils.AppearanceObject Menu { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.Utils.AppearanceObject MenuCaption { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.Utils.AppearanceObject HeaderItemAppearance { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.Utils.AppearanceObject SideStrip { get; } = new DevExpress.Utils.AppearanceObject();
    }

    /// <summary>A panel of any controls, shown in a drop-down window on demand.</summary>
    [ToolboxItem(false)]
    public partial class PopupControlContainer : Panel, DevExpress.Utils.Menu.IDXDropDownControl
    {
        ToolStripDropDown dropDown;
        ContainerPopupControl popupControl;

        /// <summary>Lets a container be set as a bar button's DropDownControl: it is carried by a PopupControl that shows it.</summary>
        public static implicit operator PopupControl(PopupControlContainer container)
        {
            if (container == null)
                return null;
            return container.popupControl ?? (container.popupControl = new ContainerPopupControl(container));
        }

        void DevExpress.Utils.Menu.IDXDropDownControl.Hide() => HidePopup();

        bool DevExpress.Utils.Menu.IDXDropDownControl.Visible => dropDown != null && dropDown.Visible;

        public PopupControlContainer() { }

        public PopupControlContainer(IContainer container) : this()
        {
            container?.Add(this);
        }

        public BarManager Manager { get; set; }
        public DevExpress.XtraBars.Ribbon.RibbonControl Ribbon { get; set; }
        /// <summary>
        /// ShowCloseButton, ShowSizeGrip and BorderStyle are only stored in this stub. In
        /// DevExpress, the pop-up draws the close button, size grip and border they ask for.
        /// </summary>
        public bool ShowCloseButton { get; set; }
        public bool ShowSizeGrip { get; set; }
        public bool CloseOnOuterMouseClick { get; set; } = true;
        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }

        public event EventHandler Popup;
        public event EventHandler CloseUp;

        public void ShowPopup(Point position) => ShowPopup(null, position);

        public void ShowPopup(BarManager manager, Point position)
        {
            HidePopup();
            var host = new ToolStripControlHost(this) { AutoSize = false, Size = Size, Margin = Padding.Empty, Padding = Padding.Empty };
            dropDown = new ToolStripDropDown { Padding = Padding.Empty, AutoClose = CloseOnOuterMouseClick };
            dropDown.Items.Add(host);
            dropDown.Closed += (s, e) =>
            {
                var closed = (ToolStripDropDown)s;
                closed.Items.Clear();
                CloseUp?.Invoke(this, EventArgs.Empty);
            };
            Visible = true;
            Popup?.Invoke(this, EventArgs.Empty);
            dropDown.Show(position);
        }

        public void Show(DevExpress.Utils.Menu.IDXMenuManager manager, Control control, Point position)
            => ShowPopup(control == null ? position : control.PointToScreen(position));

        public void HidePopup()
        {
            if (dropDown != null)
            {
                dropDown.Close();
                dropDown = null;
            }
        }
    }
}
