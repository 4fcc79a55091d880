// Stand-in for DevExpress.Utils (not the real library): SuperToolTip and ToolTipController on top of the WinForms ToolTip, written from the calls this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public abstract partial class BaseToolTipItem
    {
        /// <summary>
        /// Appearance, Image, ImageOptions, LeftIndent and AllowHtmlText are only stored. This stub
        /// shows items as plain text through the WinForms ToolTip, so images, indents, fonts and
        /// HTML tags never appear, unlike DevExpress.
        /// </summary>
        public string Text { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public Image Image { get; set; }
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public int LeftIndent { get; set; }
        public bool AllowHtmlText { get; set; }
    }

    public partial class ToolTipItem : BaseToolTipItem
    {
    }

    public partial class ToolTipTitleItem : ToolTipItem
    {
    }

    public partial class ToolTipSeparatorItem : BaseToolTipItem
    {
    }

    public partial class ToolTipItemCollection : CollectionBase
    {
        public BaseToolTipItem this[int index] { get { return (BaseToolTipItem)List[index]; } }

        public int Add(BaseToolTipItem item) { return List.Add(item); }

        public ToolTipItem Add(string text)
        {
            var item = new ToolTipItem { Text = text };
            List.Add(item);
            return item;
        }

        public ToolTipTitleItem AddTitle(string text)
        {
            var item = new ToolTipTitleItem { Text = text };
            List.Add(item);
            return item;
        }

        public ToolTipSeparatorItem AddSeparator()
        {
            var item = new ToolTipSeparatorItem();
            List.Add(item);
            return item;
        }

        public void Insert(int index, BaseToolTipItem item) { List.Insert(index, item); }
        public void Remove(BaseToolTipItem item) { List.Remove(item); }
        public bool Contains(BaseToolTipItem item) { return List.Contains(item); }
    }

    /// <summary>A tooltip made of title, text and separator items.</summary>
    public partial class SuperToolTip
    {
        public SuperToolTip() { Items = new ToolTipItemCollection(); }

        public ToolTipItemCollection Items { get; private set; }
        public bool AllowHtmlText { get; set; }
        /// <summary>
        /// MaxWidth, Padding, FixedTooltipWidth and AllowHtmlText are stored but never read,
        /// because the WinForms ToolTip sizes itself; DevExpress honors these settings.
        /// </summary>
        public int MaxWidth { get; set; }
        public Padding Padding { get; set; }
        public bool FixedTooltipWidth { get; set; }

        public bool IsEmpty { get { return Items.Count == 0; } }

        /// <summary>The title text (the first title item), or an empty string.</summary>
        public string GetTitle()
        {
            foreach (BaseToolTipItem item in Items)
                if (item is ToolTipTitleItem) return item.Text ?? "";
            return "";
        }

        /// <summary>The text of the non-title items, one a line.</summary>
        public string GetText()
        {
            var text = new StringBuilder();
            foreach (BaseToolTipItem item in Items)
            {
                if (item is ToolTipTitleItem) continue;
                if (text.Length > 0) text.AppendLine();
                // A separator becomes a line of four dashes in the text, unlike DevExpress, which
                // draws a horizontal line.
                if (item is ToolTipSeparatorItem) text.Append("----");
                else text.Append(item.Text);
            }
            return text.ToString();
        }

        /// <summary>
        /// Only the title, contents and footer texts are copied. Their images and
        /// args.AllowHtmlText are dropped, unlike DevExpress.
        /// </summary>
        public void Setup(SuperToolTipSetupArgs args)
        {
            Items.Clear();
            if (!string.IsNullOrEmpty(args.Title.Text)) Items.AddTitle(args.Title.Text);
            if (!string.IsNullOrEmpty(args.Contents.Text)) Items.Add(args.Contents.Text);
            if (args.ShowFooterSeparator) Items.AddSeparator();
            if (!string.IsNullOrEmpty(args.Footer.Text)) Items.Add(args.Footer.Text);
        }
    }

    public partial class SuperToolTipSetupArgs
    {
        public ToolTipItem Title { get; } = new ToolTipItem();
        public ToolTipItem Contents { get; } = new ToolTipItem();
        public ToolTipItem Footer { get; } = new ToolTipItem();
        public bool ShowFooterSeparator { get; set; }
        public bool AllowHtmlText { get; set; }
    }

    /// <summary>What a control shows as its tooltip for the object under the mouse.</summary>
    public partial class ToolTipControlInfo
    {
        public ToolTipControlInfo() { }

        public ToolTipControlInfo(object obj, string text)
        {
            Object = obj;
            Text = text;
        }

        public ToolTipControlInfo(object obj, string text, string title) : this(obj, text)
        {
            Title = title;
        }

        public ToolTipControlInfo(object obj, string text, ToolTipIconType iconType) : this(obj, text)
        {
            IconType = iconType;
        }

        public object Object { get; set; }
        public string Text { get; set; }
        public string Title { get; set; }
        public ToolTipIconType IconType { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public ToolTipLocation ToolTipLocation { get; set; }
        public Point ToolTipPosition { get; set; } = new Point(-10000, -10000);
        public bool ImmediateToolTip { get; set; }
        public DefaultBoolean AllowHtmlText { get; set; }
    }

    public partial class ToolTipControllerShowEventArgs : EventArgs
    {
        public ToolTipControllerShowEventArgs() { }

        public Control SelectedControl { get; set; }
        public object SelectedObject { get; set; }
        public string ToolTip { get; set; }
        public string Title { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ToolTipIconType IconType { get; set; }
        public ToolTipIconSize IconSize { get; set; }
        public ToolTipLocation ToolTipLocation { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public DefaultBoolean AllowHtmlText { get; set; }
        public bool Rounded { get; set; }
        public int AutoHide { get; set; } = 5000;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceTitle { get; } = new AppearanceObject();
    }

    public partial class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, object selectedObject, ToolTipControlInfo info, Point controlMousePosition)
        {
            SelectedControl = control;
            SelectedObject = selectedObject;
            Info = info;
            ControlMousePosition = controlMousePosition;
        }

        public Control SelectedControl { get; private set; }
        public object SelectedObject { get; set; }
        public ToolTipControlInfo Info { get; set; }
        public Point ControlMousePosition { get; private set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    public delegate void ToolTipControllerBeforeShowEventHandler(object sender, ToolTipControllerShowEventArgs e);

    /// <summary>Shows tooltips for its client controls through a WinForms ToolTip; controls attached with AddClientControl are asked for their tooltip on mouse move.</summary>
    public partial class ToolTipController : Component
    {
        private readonly ToolTip toolTip = new ToolTip();
        private readonly Dictionary<Control, string> texts = new Dictionary<Control, string>();
        private readonly Dictionary<Control, string> titles = new Dictionary<Control, string>();
        private readonly Dictionary<Control, ToolTipIconType> icons = new Dictionary<Control, ToolTipIconType>();
        private readonly Dictionary<Control, SuperToolTip> superTips = new Dictionary<Control, SuperToolTip>();
        private readonly List<Control> clients = new List<Control>();
        private Control shownOn;
        private object shownObject;

        private static ToolTipController defaultController;

        public ToolTipController() { }

        public ToolTipController(IContainer container) : this()
        {
            container?.Add(this);
        }

        public static ToolTipController DefaultController
        {
            get { return defaultController ?? (defaultController = new ToolTipController()); }
        }

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;
        public event ToolTipControllerBeforeShowEventHandler BeforeShow;

        public bool Active { get { return toolTip.Active; } set { toolTip.Active = value; } }
        public int InitialDelay { get { return toolTip.InitialDelay; } set { toolTip.InitialDelay = value; } }
        public int AutoPopDelay { get { return toolTip.AutoPopDelay; } set { toolTip.AutoPopDelay = value; } }
        public int ReshowDelay { get { return toolTip.ReshowDelay; } set { toolTip.ReshowDelay = value; } }
        /// <summary>
        /// Rounded through AppearanceTitle are only stored; CreateShowArgs copies Rounded,
        /// ToolTipType and IconSize, but nothing changes how a hint looks or behaves, unlike
        /// DevExpress.
        /// </summary>
        public bool Rounded { get; set; }
        public int RoundRadius { get; set; }
        public bool ShowBeak { get; set; }
        public bool ShowShadow { get; set; }
        public bool AllowHtmlText { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public ToolTipLocation ToolTipLocation { get; set; }
        public ToolTipIconSize IconSize { get; set; }
        public bool KeepWhileHovered { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceTitle { get; } = new AppearanceObject();

        public void SetToolTip(Control control, string text)
        {
            if (control == null) return;
            texts[control] = text;
            UpdateToolTip(control);
        }

        public string GetToolTip(Control control)
        {
            string text;
            return control != null && texts.TryGetValue(control, out text) ? text : null;
        }

        public void SetTitle(Control control, string title)
        {
            if (control == null) return;
            titles[control] = title;
            UpdateToolTip(control);
        }

        public string GetTitle(Control control)
        {
            string title;
            return control != null && titles.TryGetValue(control, out title) ? title : null;
        }

        /// <summary>
        /// The icon type goes into a map that nothing reads, so no icon is ever shown, unlike
        /// DevExpress.
        /// </summary>
        public void SetToolTipIconType(Control control, ToolTipIconType type)
        {
            if (control == null) return;
            icons[control] = type;
        }

        public void SetSuperTip(Control control, SuperToolTip superTip)
        {
            if (control == null) return;
            superTips[control] = superTip;
            UpdateToolTip(control);
        }

        public SuperToolTip GetSuperTip(Control control)
        {
            SuperToolTip tip;
            return control != null && superTips.TryGetValue(control, out tip) ? tip : null;
        }

        /// <summary>
        /// Empty body: both arguments are ignored, unlike DevExpress, which sets HTML formatting
        /// per control.
        /// </summary>
        public void SetAllowHtmlText(Control control, DefaultBoolean allow) { }

        /// <summary>Makes the controller ask GetActiveObjectInfo for the tooltip of the object under the mouse in the control.</summary>
        public void AddClientControl(Control control)
        {
            if (control == null || clients.Contains(control)) return;
            clients.Add(control);
            control.MouseMove += OnClientMouseMove;
            control.MouseLeave += OnClientMouseLeave;
        }

        public void RemoveClientControl(Control control)
        {
            if (control == null || !clients.Remove(control)) return;
            control.MouseMove -= OnClientMouseMove;
            control.MouseLeave -= OnClientMouseLeave;
        }

        public ToolTipControllerShowEventArgs CreateShowArgs()
        {
            return new ToolTipControllerShowEventArgs { Rounded = Rounded, ToolTipType = ToolTipType, IconSize = IconSize };
        }

        /// <summary>
        /// Of the args only SelectedControl, Title, ToolTip and SuperTip are used. IconType,
        /// ToolTipLocation, Appearance and AllowHtmlText have no effect, unlike DevExpress.
        /// </summary>
        public void ShowHint(ToolTipControllerShowEventArgs args)
        {
            if (args == null) return;
            BeforeShow?.Invoke(this, args);
            Show(args.SelectedControl, args.Title, args.SuperTip != null ? args.SuperTip.GetText() : args.ToolTip, Cursor.Position);
        }

        public void ShowHint(ToolTipControllerShowEventArgs args, Point screenPoint)
        {
            if (args == null) return;
            BeforeShow?.Invoke(this, args);
            Show(args.SelectedControl, args.Title, args.SuperTip != null ? args.SuperTip.GetText() : args.ToolTip, screenPoint);
        }

        public void ShowHint(ToolTipControlInfo info)
        {
            if (info == null) return;
            Show(null, info.Title, info.SuperTip != null ? info.SuperTip.GetText() : info.Text, Cursor.Position);
        }

        public void ShowHint(string text) { Show(null, null, text, Cursor.Position); }
        public void ShowHint(string text, Point screenPoint) { Show(null, null, text, screenPoint); }
        public void ShowHint(string text, string title) { Show(null, title, text, Cursor.Position); }
        public void ShowHint(string text, string title, Control control) { Show(control, title, text, Cursor.Position); }

        /// <summary>Shows the hint beside the control, at the given side of it.</summary>
        public void ShowHint(string text, Control control, ToolTipLocation location)
        {
            if (control == null || control.IsDisposed) { ShowHint(text); return; }
            Rectangle r = control.RectangleToScreen(control.ClientRectangle);
            Point p;
            switch (location)
            {
                // Placement uses fixed offsets (20 pixels above, 100 to the left) rather than the
                // hint's measured size, and Show adds 12 and 18 more. As a result, the start,
                // center and end variants of one side all land on the same point, unlike
                // DevExpress.
                case ToolTipLocation.TopLeft: case ToolTipLocation.TopCenter: case ToolTipLocation.TopRight: p = new Point(r.Left, r.Top - 20); break;
                case ToolTipLocation.LeftTop: case ToolTipLocation.LeftCenter: case ToolTipLocation.LeftBottom: p = new Point(r.Left - 100, r.Top); break;
                case ToolTipLocation.RightTop: case ToolTipLocation.RightCenter: case ToolTipLocation.RightBottom: p = new Point(r.Right, r.Top); break;
                default: p = new Point(r.Left, r.Bottom); break;
            }
            Show(control, null, text, p);
        }

        public void HideHint()
        {
            if (shownOn != null && !shownOn.IsDisposed) toolTip.Hide(shownOn);
            shownOn = null;
            shownObject = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (Control control in clients.ToArray()) RemoveClientControl(control);
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Show(Control control, string title, string text, Point screenPoint)
        {
            if (string.IsNullOrEmpty(text) && string.IsNullOrEmpty(title)) { HideHint(); return; }
            // With no control and no active form nothing is shown, unlike DevExpress, whose hints
            // need no form.
            Control target = control ?? Form.ActiveForm;
            if (target == null || target.IsDisposed) return;
            HideHint();
            toolTip.ToolTipTitle = title ?? "";
            Point local = target.PointToClient(screenPoint);
            toolTip.Show(text ?? "", target, local.X + 12, local.Y + 18, AutoPopDelay > 0 ? AutoPopDelay : 5000);
            shownOn = target;
        }

        private void UpdateToolTip(Control control)
        {
            string text = GetToolTip(control);
            SuperToolTip superTip = GetSuperTip(control);
            if (superTip != null && !superTip.IsEmpty) text = superTip.GetText();
            // SetTitle and a SuperToolTip's title never reach this per-control tip. The WinForms
            // ToolTip has one shared title, which only Show sets, unlike DevExpress, which shows
            // each control's own title.
            toolTip.SetToolTip(control, text ?? "");
        }

        private void OnClientMouseMove(object sender, MouseEventArgs e)
        {
            var control = (Control)sender;
            if (GetActiveObjectInfo == null) return;
            var args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, null, null, e.Location);
            GetActiveObjectInfo(this, args);
            ToolTipControlInfo info = args.Info;
            if (info == null) { if (shownOn == control) HideHint(); return; }
            if (shownOn == control && Equals(shownObject, info.Object)) return;
            string text = info.SuperTip != null ? info.SuperTip.GetText() : info.Text;
            string title = info.SuperTip != null ? info.SuperTip.GetTitle() : info.Title;
            // The hint appears on the first mouse move over a new object, without waiting for
            // InitialDelay, unlike DevExpress.
            Show(control, title, text, control.PointToScreen(e.Location));
            shownObject = info.Object;
        }

        private void OnClientMouseLeave(object sender, EventArgs e)
        {
            if (shownOn == sender) HideHint();
        }
    }
}
