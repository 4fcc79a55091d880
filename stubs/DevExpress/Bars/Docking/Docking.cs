// Stand-in for DevExpress.XtraBars.Docking (not the real library): DockManager, DockPanel and ControlContainer, written from the calls this project makes.
// A dock panel is a WinForms panel with a caption bar (text and close button) docked to a side of the manager's form,
// with a splitter to resize it; a floating panel lives in a small tool window.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }
    public enum DockVisibility { Visible, Hidden, AutoHide }

    [Flags]
    public enum ControlButton { None = 0, ButtonClose = 1, ButtonPin = 2, ButtonMaximize = 4 }

    public delegate void DockPanelEventHandler(object sender, DockPanelEventArgs e);
    public delegate void DockPanelCancelEventHandler(object sender, DockPanelCancelEventArgs e);
    public delegate void StartSizingEventHandler(object sender, StartSizingEventArgs e);
    public delegate void VisibilityChangedEventHandler(object sender, VisibilityChangedEventArgs e);
    public delegate void ActivePanelChangedEventHandler(object sender, ActivePanelChangedEventArgs e);

    public partial class DockPanelEventArgs : EventArgs
    {
        public DockPanelEventArgs(DockPanel panel)
        {
            Panel = panel;
        }

        public DockPanel Panel { get; }
    }

    public partial class DockPanelCancelEventArgs : DockPanelEventArgs
    {
        public DockPanelCancelEventArgs(DockPanel panel) : base(panel) { }

        public bool Cancel { get; set; }
    }

    public partial class StartSizingEventArgs : DockPanelCancelEventArgs
    {
        public StartSizingEventArgs(DockPanel panel) : base(panel) { }
    }

    public partial class VisibilityChangedEventArgs : DockPanelEventArgs
    {
        public VisibilityChangedEventArgs(DockPanel panel, DockVisibility visibility, DockVisibility oldVisibility) : base(panel)
        {
            Visibility = visibility;
            OldVisibility = oldVisibility;
        }

        public DockVisibility Visibility { get; }
        public DockVisibility OldVisibility { get; }
    }

    public partial class ActivePanelChangedEventArgs : DockPanelEventArgs
    {
        public ActivePanelChangedEventArgs(DockPanel panel, DockPanel oldPanel) : base(panel)
        {
            OldPanel = oldPanel;
        }

        public DockPanel OldPanel { get; }
    }

    public partial class DockingOptions
    {
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowAutoHideButton { get; set; } = true;
        public bool ShowMaximizeButton { get; set; }
        public bool ShowMinimizeButton { get; set; }
        public bool ShowCaptionImage { get; set; }
        public bool FloatOnDblClick { get; set; } = true;
        public bool HideImmediatelyOnAutoHide { get; set; }
        public DevExpress.Utils.DefaultBoolean EnableFloating { get; set; }
    }

    public partial class DockPanelOptions
    {
        internal DockPanel Owner;
        bool showCloseButton = true;

        public bool ShowCloseButton { get => showCloseButton; set { showCloseButton = value; Owner?.UpdateCaption(); } }
        public bool ShowAutoHideButton { get; set; } = true;
        public bool ShowMaximizeButton { get; set; }
        public bool ShowMinimizeButton { get; set; }
        public bool AllowFloating { get; set; } = true;
        public bool FloatOnDblClick { get; set; } = true;
        /// <summary>
        /// These AllowDock flags and AllowDockAsTabbedDocument are only stored. This stub has no
        /// dragging of a panel by its caption to dock it elsewhere. DevExpress offers that drag and
        /// uses these flags to limit which sides a panel may be dropped on.
        /// </summary>
        public bool AllowDockFill { get; set; } = true;
        public bool AllowDockLeft { get; set; } = true;
        public bool AllowDockRight { get; set; } = true;
        public bool AllowDockTop { get; set; } = true;
        public bool AllowDockBottom { get; set; } = true;
        public bool AllowDockAsTabbedDocument { get; set; }
    }

    public partial class CustomHeaderButtonImageOptions
    {
        public Image Image { get; set; }
        public object SvgImage { get; set; }
    }

    public partial class CustomHeaderButton : DevExpress.XtraBars.Docking2010.IButton, DevExpress.XtraBars.Docking2010.IButtonProperties
    {
        public CustomHeaderButton() { }

        /// <summary>
        /// This stub ignores isChecked, style, groupIndex, superTip, isLeft, appearance and
        /// visibleIndex, and leaves Caption null when useCaption is false. DevExpress keeps these
        /// values and uses them for checked buttons in groups, placement on the left, styling and
        /// button order.
        /// </summary>
        public CustomHeaderButton(string caption, bool isChecked, CustomHeaderButtonImageOptions imageOptions, DevExpress.XtraBars.Docking2010.ButtonStyle style,
            string toolTip, int groupIndex, bool enabled, DevExpress.Utils.SuperToolTip superTip, bool useCaption, bool isLeft, bool visible,
            DevExpress.Utils.AppearanceObject appearance, object tag, int visibleIndex)
        {
            Caption = useCaption ? caption : null;
            ToolTip = toolTip;
            Enabled = enabled;
            Visible = visible;
            Tag = tag;
            if (imageOptions != null)
                ImageOptions = imageOptions;
        }

        public CustomHeaderButton(string caption)
        {
            Caption = caption;
        }

        public string Caption { get; set; }
        public string ToolTip { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }
        public CustomHeaderButtonImageOptions ImageOptions { get; } = new CustomHeaderButtonImageOptions();
        public DevExpress.XtraBars.Docking2010.IButtonProperties Properties => this;
    }

    public partial class CustomHeaderButtonCollection : CollectionBase
    {
        internal DockPanel Owner;

        public CustomHeaderButton this[int index] => (CustomHeaderButton)List[index];
        public int Add(CustomHeaderButton button) => List.Add(button);

        public void AddRange(DevExpress.XtraBars.Docking2010.IButton[] buttons)
        {
            foreach (DevExpress.XtraBars.Docking2010.IButton button in buttons)
            {
                if (button is CustomHeaderButton header)
                    Add(header);
            }
        }

        protected override void OnInsertComplete(int index, object value) => Owner?.UpdateCaption();
        protected override void OnRemoveComplete(int index, object value) => Owner?.UpdateCaption();
    }

    public partial class DockPanelCollection : CollectionBase, IEnumerable<DockPanel>
    {
        readonly DockManager manager;

        public DockPanelCollection() { }

        internal DockPanelCollection(DockManager manager)
        {
            this.manager = manager;
        }

        public DockPanel this[int index] => (DockPanel)List[index];

        public DockPanel this[string name]
        {
            get
            {
                foreach (DockPanel panel in this)
                    if (panel.Name == name || panel.Text == name)
                        return panel;
                return null;
            }
        }

        public int Add(DockPanel panel) => List.Contains(panel) ? List.IndexOf(panel) : List.Add(panel);

        public void AddRange(DockPanel[] panels)
        {
            foreach (DockPanel panel in panels)
                Add(panel);
        }

        public void Remove(DockPanel panel)
        {
            if (List.Contains(panel))
                List.Remove(panel);
        }

        public bool Contains(DockPanel panel) => List.Contains(panel);
        public int IndexOf(DockPanel panel) => List.IndexOf(panel);

        protected override void OnInsertComplete(int index, object value)
        {
            if (manager != null)
                ((DockPanel)value).DockManager = manager;
        }

        public new IEnumerator<DockPanel> GetEnumerator()
        {
            foreach (DockPanel panel in InnerList.ToArray())
                yield return panel;
        }
    }

    public partial class TopZIndexControlCollection : CollectionBase
    {
        public string this[int index] => (string)List[index];
        public int Add(string typeName) => List.Add(typeName);

        public void AddRange(string[] typeNames)
        {
            foreach (string typeName in typeNames)
                Add(typeName);
        }

        public bool Contains(string typeName) => List.Contains(typeName);
    }

    public partial class DockManager : Component, ISupportInitialize
    {
        ContainerControl form;
        int initCount;
        DockPanel activePanel;

        public DockManager()
        {
            RootPanels = new DockPanelCollection(this);
            HiddenPanels = new DockPanelCollection(this);
            Panels = new DockPanelCollection(this);
        }

        public DockManager(IContainer container) : this()
        {
            container?.Add(this);
        }

        public DockPanelCollection RootPanels { get; }
        public DockPanelCollection HiddenPanels { get; }
        public DockPanelCollection Panels { get; }
        public TopZIndexControlCollection TopZIndexControls { get; } = new TopZIndexControlCollection();
        public DockingOptions DockingOptions { get; } = new DockingOptions();
        public DevExpress.Utils.Menu.IDXMenuManager MenuManager { get; set; }
        public BarAndDockingController Controller { get; set; }
        public object Images { get; set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);

        public ContainerControl Form
        {
            get => form;
            set
            {
                form = value;
                if (initCount == 0)
                    AttachPanels();
            }
        }

        public DockPanel ActivePanel
        {
            get => activePanel;
            set
            {
                if (activePanel == value)
                    return;
                DockPanel old = activePanel;
                activePanel = value;
                ActivePanelChanged?.Invoke(this, new ActivePanelChangedEventArgs(value, old));
            }
        }

        public event DockPanelCancelEventHandler ClosingPanel;
        public event DockPanelEventHandler ClosedPanel;
        public event DockPanelCancelEventHandler StartDocking;
        public event StartSizingEventHandler StartSizing;
        public event DockPanelEventHandler EndSizing;
        public event VisibilityChangedEventHandler VisibilityChanged;
        public event ActivePanelChangedEventHandler ActivePanelChanged;

        public void BeginInit() => initCount++;

        public void EndInit()
        {
            if (initCount > 0)
                initCount--;
            if (initCount == 0)
                AttachPanels();
        }

        public void BeginUpdate() => initCount++;
        public void EndUpdate() => EndInit();

        /// <summary>Creates a panel docked to the given side of the form.</summary>
        public DockPanel AddPanel(DockingStyle dock)
        {
            // This stub's AddPanel and Visibility setter put panels only in RootPanels and
            // HiddenPanels, never in Panels, so Panels.Count does not grow here. In DevExpress,
            // Panels lists every panel the manager owns.
            var panel = new DockPanel { Text = "dockPanel" + (Panels.Count + 1) };
            panel.DockManager = this;
            RootPanels.Add(panel);
            panel.Dock = dock;
            if (initCount == 0)
                AttachPanels();
            return panel;
        }

        public void RemovePanel(DockPanel panel)
        {
            panel.Detach();
            RootPanels.Remove(panel);
            HiddenPanels.Remove(panel);
            Panels.Remove(panel);
        }

        internal bool RaiseClosing(DockPanel panel)
        {
            var args = new DockPanelCancelEventArgs(panel);
            ClosingPanel?.Invoke(this, args);
            return !args.Cancel;
        }

        internal void RaiseClosed(DockPanel panel) => ClosedPanel?.Invoke(this, new DockPanelEventArgs(panel));

        internal void RaiseVisibilityChanged(DockPanel panel, DockVisibility visibility, DockVisibility old)
            => VisibilityChanged?.Invoke(this, new VisibilityChangedEventArgs(panel, visibility, old));

        internal bool RaiseStartSizing(DockPanel panel)
        {
            var args = new StartSizingEventArgs(panel);
            StartSizing?.Invoke(this, args);
            return !args.Cancel;
        }

        internal void RaiseEndSizing(DockPanel panel) => EndSizing?.Invoke(this, new DockPanelEventArgs(panel));

        internal bool RaiseStartDocking(DockPanel panel)
        {
            var args = new DockPanelCancelEventArgs(panel);
            StartDocking?.Invoke(this, args);
            return !args.Cancel;
        }

        void AttachPanels()
        {
            if (form == null)
                return;
            foreach (DockPanel panel in RootPanels)
                panel.Attach();
            foreach (DockPanel panel in HiddenPanels)
                panel.Attach();
            BringTopControlsToFront();
        }

        /// <summary>Ribbons, bars and status bars dock before the panels, so they span the whole form.</summary>
        internal void BringTopControlsToFront()
        {
            if (form == null)
                return;
            var top = new List<Control>();
            foreach (Control control in form.Controls)
            {
                for (Type type = control.GetType(); type != null; type = type.BaseType)
                {
                    if (TopZIndexControls.Contains(type.FullName))
                    {
                        top.Add(control);
                        break;
                    }
                }
            }
            foreach (Control control in top)
                form.Controls.SetChildIndex(control, form.Controls.Count - 1);
        }
    }

    /// <summary>The client area of a dock panel: the panel's controls go here.</summary>
    [ToolboxItem(false)]
    public partial class ControlContainer : Panel
    {
        public ControlContainer()
        {
            Dock = DockStyle.Fill;
        }

        public DockPanel Panel => Parent as DockPanel;
    }

    public partial class DockPanelAppearance : DevExpress.Utils.AppearanceObject
    {
        public DevExpress.Utils.AppearanceObject Caption { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.Utils.AppearanceObject ActiveCaption { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.Utils.AppearanceObject Tab { get; } = new DevExpress.Utils.AppearanceObject();
    }

    [ToolboxItem(false)]
    public partial class DockPanel : Panel
    {
        readonly Panel caption;
        readonly Label captionText;
        readonly Button closeButton;
        Splitter splitter;
        Form floatForm;
        DockingStyle dock = DockingStyle.Left;
        DockVisibility visibility = DockVisibility.Visible;
        Size originalSize = new Size(200, 200);

        public DockPanel()
        {
            Options = new DockPanelOptions { Owner = this };
            CustomHeaderButtons = new CustomHeaderButtonCollection { Owner = this };
            // The caption always uses the fixed system caption colours, and the panel's
            // Appearance.Caption and ActiveCaption are never applied. DevExpress paints the
            // caption from these appearance settings.
            caption = new Panel { Dock = DockStyle.Top, Height = 22, BackColor = SystemColors.ActiveCaption };
            captionText = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, ForeColor = SystemColors.ActiveCaptionText, AutoEllipsis = true };
            closeButton = new Button { Dock = DockStyle.Right, Width = 22, Text = "\u00D7", FlatStyle = FlatStyle.Flat, TabStop = false };
            closeButton.FlatAppearance.BorderSize = 0;
            closeButton.Click += (s, e) => Close();
            caption.Controls.Add(captionText);
            caption.Controls.Add(closeButton);
            captionText.DoubleClick += (s, e) =>
            {
                if (Options.FloatOnDblClick && Options.AllowFloating && DockManager?.DockingOptions.EnableFloating != DevExpress.Utils.DefaultBoolean.False)
                    Dock = dock == DockingStyle.Float ? (SavedDock == DockingStyle.Float ? DockingStyle.Left : SavedDock) : DockingStyle.Float;
            };
            Controls.Add(caption);
        }

        public DockManager DockManager { get; internal set; }
        public Guid ID { get; set; } = Guid.NewGuid();
        public DockPanelOptions Options { get; }
        public CustomHeaderButtonCollection CustomHeaderButtons { get; }
        public DockPanelAppearance Appearance { get; } = new DockPanelAppearance();

        /// <summary>Whether the panel can take focus now: it is enabled and not hidden.</summary>
        public bool CanActivate => Enabled && Visibility != DockVisibility.Hidden;

        /// <summary>Layout state written by the Designer for a panel docked as a tabbed document; kept as given.</summary>
        public bool DockedAsTabbedDocument { get; set; }
        public bool SavedMdiDocument { get; set; }
        public int SavedIndex { get; set; }
        public DockingStyle SavedDock { get; set; }
        public DockPanel SavedParent { get; set; }
        public bool SavedTabbed { get; set; }
        public bool FloatVertical { get; set; }
        /// <summary>
        /// Tabbed, ActiveChild, SavedParent and the other Saved values are only stored, because
        /// this stub never nests one panel inside another. In DevExpress, a panel with Tabbed set
        /// shows its child panels as tabs, and ActiveChild selects the tab that is shown.
        /// </summary>
        public bool Tabbed { get; set; }
        public Point FloatLocation { get; set; }
        public Size FloatSize { get; set; } = new Size(250, 300);
        public ControlButton CaptionButtons { get; set; }
        public string Hint { get; set; }
        public string TabText { get; set; }
        public Image Image { get; set; }
        public DockPanel ActiveChild { get; set; }
        public DockPanel ParentPanel => Parent as DockPanel;
        public bool IsActive => DockManager != null && DockManager.ActivePanel == this;

        public event DockPanelCancelEventHandler ClosingPanel;
        public event DockPanelEventHandler ClosedPanel;
        public event DevExpress.XtraBars.Docking2010.ButtonEventHandler CustomButtonClick;
        public event EventHandler VisibilityChanged;

        public ControlContainer ControlContainer
        {
            get
            {
                foreach (Control control in Controls)
                    if (control is ControlContainer container)
                        return container;
                return null;
            }
        }

        public Size OriginalSize
        {
            get => originalSize;
            set
            {
                originalSize = value;
                if (dock == DockingStyle.Left || dock == DockingStyle.Right)
                    Width = value.Width;
                else if (dock == DockingStyle.Top || dock == DockingStyle.Bottom)
                    Height = value.Height;
            }
        }

        public override string Text
        {
            get => base.Text;
            set
            {
                base.Text = value;
                captionText.Text = value;
                if (floatForm != null)
                    floatForm.Text = value;
            }
        }

        public new DockingStyle Dock
        {
            get => dock;
            set
            {
                if (dock != DockingStyle.Float)
                    SavedDock = dock;
                dock = value;
                ApplyDock();
            }
        }

        public DockVisibility Visibility
        {
            get => visibility;
            set
            {
                if (visibility == value)
                    return;
                DockVisibility old = visibility;
                visibility = value;
                if (value == DockVisibility.Hidden)
                {
                    DockManager?.RootPanels.Remove(this);
                    DockManager?.HiddenPanels.Add(this);
                }
                else
                {
                    DockManager?.HiddenPanels.Remove(this);
                    DockManager?.RootPanels.Add(this);
                    Attach();
                }
                ApplyVisible();
                DockManager?.RaiseVisibilityChanged(this, value, old);
                VisibilityChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public new void Show()
        {
            Visibility = DockVisibility.Visible;
            if (floatForm != null)
                floatForm.Activate();
            if (DockManager != null)
                DockManager.ActivePanel = this;
        }

        public new void Hide() => Visibility = DockVisibility.Hidden;

        /// <summary>Closes the panel (hides it) unless a ClosingPanel handler cancels.</summary>
        public void Close()
        {
            var args = new DockPanelCancelEventArgs(this);
            ClosingPanel?.Invoke(this, args);
            if (args.Cancel || (DockManager != null && !DockManager.RaiseClosing(this)))
                return;
            Visibility = DockVisibility.Hidden;
            ClosedPanel?.Invoke(this, new DockPanelEventArgs(this));
            DockManager?.RaiseClosed(this);
        }

        /// <summary>
        /// In this stub, HideImmediately fully hides the panel by setting Visibility to Hidden. In
        /// DevExpress it instead slides an auto-hidden panel back to its edge at once, and the
        /// panel stays auto-hidden.
        /// </summary>
        public void HideImmediately() => Hide();
        public void MakeFloat() => Dock = DockingStyle.Float;
        public void MakeFloat(Point location)
        {
            FloatLocation = location;
            Dock = DockingStyle.Float;
        }

        public void Restore() => Dock = SavedDock == DockingStyle.Float ? DockingStyle.Left : SavedDock;

        public void DockTo(DockingStyle style) => Dock = style;

        public void DockTo(DockManager manager, DockingStyle style)
        {
            DockManager = manager;
            manager.RootPanels.Add(this);
            Dock = style;
        }

        internal void UpdateCaption()
        {
            // The caption gets only the close button and the custom buttons. No pin (auto-hide) or
            // maximize button is drawn, whatever ShowAutoHideButton or ShowMaximizeButton say.
            // DevExpress shows the pin button by default.
            closeButton.Visible = Options.ShowCloseButton && (DockManager == null || DockManager.DockingOptions.ShowCloseButton);
            foreach (Control control in caption.Controls)
                if (control.Tag is CustomHeaderButton)
                    control.Dispose();
            for (int i = CustomHeaderButtons.Count - 1; i >= 0; i--)
            {
                CustomHeaderButton button = CustomHeaderButtons[i];
                if (!button.Visible)
                    continue;
                var view = new Button
                {
                    Dock = DockStyle.Right,
                    Width = 22,
                    FlatStyle = FlatStyle.Flat,
                    Image = button.ImageOptions.Image,
                    Text = button.ImageOptions.Image == null ? button.Caption : null,
                    Enabled = button.Enabled,
                    Tag = button,
                    TabStop = false
                };
                view.FlatAppearance.BorderSize = 0;
                view.Click += (s, e) => CustomButtonClick?.Invoke(this, new DevExpress.XtraBars.Docking2010.ButtonEventArgs(button));
                caption.Controls.Add(view);
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is ControlContainer)
            {
                e.Control.Dock = DockStyle.Fill;
                e.Control.BringToFront();
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (DockManager != null)
                DockManager.ActivePanel = this;
        }

        /// <summary>Puts the panel on the manager's form (or its float window).</summary>
        internal void Attach()
        {
            if (DockManager?.Form == null)
                return;
            ApplyDock();
        }

        internal void Detach()
        {
            splitter?.Dispose();
            splitter = null;
            Parent?.Controls.Remove(this);
            if (floatForm != null)
            {
                Form old = floatForm;
                floatForm = null;
                old.Controls.Remove(this);
                old.Dispose();
            }
        }

        void ApplyDock()
        {
            ContainerControl form = DockManager?.Form;
            if (form == null)
            {
                base.Dock = ToWinForms(dock);
                return;
            }
            UpdateCaption();
            if (dock == DockingStyle.Float)
            {
                if (floatForm == null)
                {
                    splitter?.Dispose();
                    splitter = null;
                    Parent?.Controls.Remove(this);
                    floatForm = new Form
                    {
                        FormBorderStyle = FormBorderStyle.SizableToolWindow,
                        ShowInTaskbar = false,
                        StartPosition = FloatLocation.IsEmpty ? FormStartPosition.CenterParent : FormStartPosition.Manual,
                        Location = FloatLocation,
                        Size = FloatSize,
                        Text = Text,
                        Owner = form.FindForm()
                    };
                    floatForm.FormClosing += (s, e) =>
                    {
                        if (e.CloseReason == CloseReason.UserClosing)
                        {
                            e.Cancel = true;
                            Close();
                        }
                    };
                    base.Dock = DockStyle.Fill;
                    floatForm.Controls.Add(this);
                }
                ApplyVisible();
                return;
            }
            if (floatForm != null)
            {
                Form old = floatForm;
                floatForm = null;
                old.Controls.Remove(this);
                old.Dispose();
            }
            base.Dock = ToWinForms(dock);
            if (dock == DockingStyle.Left || dock == DockingStyle.Right)
                Width = originalSize.Width;
            else if (dock == DockingStyle.Top || dock == DockingStyle.Bottom)
                Height = originalSize.Height;
            if (Parent != form)
            {
                form.Controls.Add(this);
                BringToFront();
            }
            if (dock != DockingStyle.Fill)
            {
                if (splitter == null)
                {
                    splitter = new Splitter { MinSize = 30 };
                    // StartSizing fires here on every SplitterMoving step, and the Cancel result
                    // of RaiseStartSizing is ignored, so the resize goes on regardless. DevExpress
                    // raises StartSizing once, when sizing begins, and a handler that sets Cancel
                    // stops the resize.
                    splitter.SplitterMoving += (s, e) => DockManager?.RaiseStartSizing(this);
                    splitter.SplitterMoved += (s, e) =>
                    {
                        originalSize = Size;
                        DockManager?.RaiseEndSizing(this);
                    };
                }
                splitter.Dock = base.Dock;
                if (splitter.Parent != form)
                    form.Controls.Add(splitter);
                form.Controls.SetChildIndex(splitter, form.Controls.GetChildIndex(this));
            }
            else
            {
                splitter?.Dispose();
                splitter = null;
            }
            DockManager.BringTopControlsToFront();
            ApplyVisible();
        }

        void ApplyVisible()
        {
            // AutoHide counts as shown here: the panel stays docked at full size. DevExpress
            // instead collapses an auto-hidden panel to a tab on the form's edge and slides it out
            // only when that tab is pointed at or clicked.
            bool show = visibility != DockVisibility.Hidden;
            if (floatForm != null)
            {
                if (show && !floatForm.Visible && floatForm.Owner != null && floatForm.Owner.Visible)
                    floatForm.Show();
                else if (!show)
                    floatForm.Hide();
                return;
            }
            Visible = show;
            if (splitter != null)
                splitter.Visible = show;
        }

        static DockStyle ToWinForms(DockingStyle style)
        {
            switch (style)
            {
                case DockingStyle.Top: return DockStyle.Top;
                case DockingStyle.Bottom: return DockStyle.Bottom;
                case DockingStyle.Left: return DockStyle.Left;
                case DockingStyle.Right: return DockStyle.Right;
                case DockingStyle.Fill: return DockStyle.Fill;
                default: return DockStyle.None;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                splitter?.Dispose();
                floatForm?.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public partial class AutoHideContainer : Panel
    {
        public DockPanel[] Panels { get; set; } = new DockPanel[0];
    }
}
