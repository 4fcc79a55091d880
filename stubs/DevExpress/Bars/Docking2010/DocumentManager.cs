// Stand-in for DevExpress.XtraBars.Docking2010 (not the real library): DocumentManager, TabbedView and documents shown as the tabs of a TabControl, written from the calls this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;

namespace DevExpress.XtraBars.Docking2010
{
    public partial class DocumentManager : Component, ISupportInitialize
    {
        Control containerControl;
        BaseView view;

        public DocumentManager() { }

        public DocumentManager(IContainer container) : this()
        {
            container?.Add(this);
        }

        public BaseViewCollection ViewCollection { get; } = new BaseViewCollection();
        public DevExpress.Utils.Menu.IDXMenuManager MenuManager { get; set; }
        public Form MdiParent { get; set; }
        public bool ShowThumbnailsInTaskBar { get; set; }

        public Control ContainerControl
        {
            get => containerControl;
            set
            {
                containerControl = value;
                view?.AttachTo(this);
            }
        }

        public BaseView View
        {
            get => view;
            set
            {
                view?.Detach();
                view = value;
                if (value != null && !ViewCollection.Contains(value))
                    ViewCollection.Add(value);
                view?.AttachTo(this);
            }
        }

        public void BeginInit() { }

        public void EndInit() => view?.AttachTo(this);
    }

    public partial class BaseViewCollection : CollectionBase
    {
        public BaseView this[int index] => (BaseView)List[index];
        public int Add(BaseView view) => List.Add(view);

        public void AddRange(BaseView[] views)
        {
            foreach (BaseView view in views)
                Add(view);
        }

        public bool Contains(BaseView view) => List.Contains(view);
        public void Remove(BaseView view) => List.Remove(view);
    }

    public enum DocumentManagerStringId
    {
        CommandClose, CommandCloseAll, CommandCloseAllButThis, CloseTabs, Float, TileVertical, TileHorizontal,
        MdiClientMenuCloseAllButThis, MdiClientMenuFloat, MdiClientMenuTileHorizontal, MdiClientMenuTileVertical
    }

    public partial class DocumentManagerResXLocalizer : DevExpress.XtraBars.Docking2010.Customization.DocumentManagerLocalizer
    {
    }
}

namespace DevExpress.XtraBars.Docking2010.Customization
{
    /// <summary>Texts of the document tabs' menu; Active can be replaced by a translated localizer.</summary>
    public partial class DocumentManagerLocalizer
    {
        public static DocumentManagerLocalizer Active { get; set; } = new DocumentManagerLocalizer();

        public virtual string Language => "English";

        public virtual string GetLocalizedString(DocumentManagerStringId id)
        {
            switch (id)
            {
                case DocumentManagerStringId.CommandClose: return "Close";
                case DocumentManagerStringId.CommandCloseAll: return "Close All";
                case DocumentManagerStringId.CommandCloseAllButThis:
                case DocumentManagerStringId.MdiClientMenuCloseAllButThis:
                case DocumentManagerStringId.CloseTabs: return "Close All But This";
                case DocumentManagerStringId.Float:
                case DocumentManagerStringId.MdiClientMenuFloat: return "Float";
                case DocumentManagerStringId.TileVertical:
                case DocumentManagerStringId.MdiClientMenuTileVertical: return "Tile Vertical";
                case DocumentManagerStringId.TileHorizontal:
                case DocumentManagerStringId.MdiClientMenuTileHorizontal: return "Tile Horizontal";
                default: return id.ToString();
            }
        }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views
{
    public delegate void DocumentEventHandler(object sender, DocumentEventArgs e);
    public delegate void DocumentCancelEventHandler(object sender, DocumentCancelEventArgs e);
    public delegate void ControlReleasingEventHandler(object sender, ControlReleasingEventArgs e);
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
    public delegate void QueryPeekFormContentEventHandler(object sender, QueryPeekFormContentEventArgs e);

    public partial class DocumentEventArgs : EventArgs
    {
        public DocumentEventArgs(BaseDocument document)
        {
            Document = document;
        }

        public BaseDocument Document { get; }
    }

    public partial class DocumentCancelEventArgs : CancelEventArgs
    {
        public DocumentCancelEventArgs(BaseDocument document)
        {
            Document = document;
        }

        public BaseDocument Document { get; }
    }

    public partial class ControlReleasingEventArgs : DocumentEventArgs
    {
        public ControlReleasingEventArgs(BaseDocument document) : base(document) { }

        public bool KeepControl { get; set; }
        public bool DisposeControl { get; set; } = true;
        public bool Cancel { get; set; }
    }

    public enum MenuType { None, Document, DocumentGroup, DocumentSelector, ContainerMenu }

    public partial class PopupMenuShowingEventArgs : CancelEventArgs
    {
        public PopupMenuShowingEventArgs(DevExpress.Utils.Menu.DXPopupMenu menu, MenuType menuType, object hitInfo)
        {
            Menu = menu;
            MenuType = menuType;
            HitInfo = hitInfo;
        }

        public DevExpress.Utils.Menu.DXPopupMenu Menu { get; }
        public MenuType MenuType { get; }
        public object HitInfo { get; }
    }

    public partial class QueryPeekFormContentEventArgs : EventArgs
    {
        public QueryPeekFormContentEventArgs(object button)
        {
            Button = button;
        }

        public object Button { get; }
        public Control Control { get; set; }
    }

    public partial class DocumentProperties
    {
        public DevExpress.Utils.DefaultBoolean AllowClose { get; set; }
        public DevExpress.Utils.DefaultBoolean AllowFloat { get; set; }
        public DevExpress.Utils.DefaultBoolean AllowActivate { get; set; }
        public DevExpress.Utils.DefaultBoolean AllowPin { get; set; }
        public DevExpress.Utils.DefaultBoolean AllowFloatOnDoubleClick { get; set; }
    }

    [DesignTimeVisible(false), ToolboxItem(false)]
    public partial class BaseDocument : Component
    {
        string caption;

        public BaseDocument() { }

        public BaseDocument(IContainer container) : this()
        {
            container?.Add(this);
        }

        public Control Control { get; internal set; }
        public string ControlName { get; set; }
        public string ControlTypeName { get; set; }
        public object Tag { get; set; }
        public string Tooltip { get; set; }
        public Image Image { get; set; }
        public bool IsFloating { get; internal set; }
        public BaseView Manager { get; internal set; }
        public DocumentProperties Properties { get; } = new DocumentProperties();
        public bool IsActive => Manager is TabbedView view && view.ActiveDocument == this;

        public string Caption
        {
            get => caption ?? Control?.Text;
            set
            {
                caption = value;
                if (Manager is TabbedView view)
                    view.UpdateTab(this);
            }
        }

        internal TabPage Page;
    }

    public partial class BaseDocumentCollection : CollectionBase, IEnumerable<BaseDocument>
    {
        public BaseDocument this[int index] => (BaseDocument)List[index];
        internal int Add(BaseDocument document) => List.Add(document);

        public void AddRange(BaseDocument[] documents)
        {
            foreach (BaseDocument document in documents)
                Add(document);
        }

        internal void Remove(BaseDocument document) => List.Remove(document);
        public bool Contains(BaseDocument document) => List.Contains(document);
        public int IndexOf(BaseDocument document) => List.IndexOf(document);

        public BaseDocument FindFirst(Predicate<BaseDocument> match)
        {
            foreach (BaseDocument document in this)
                if (match(document))
                    return document;
            return null;
        }

        public BaseDocument[] ToArray()
        {
            var result = new BaseDocument[Count];
            InnerList.CopyTo(result);
            return result;
        }

        public new IEnumerator<BaseDocument> GetEnumerator()
        {
            foreach (BaseDocument document in InnerList.ToArray())
                yield return document;
        }
    }

    public partial class BaseViewController
    {
        readonly BaseView view;

        internal BaseViewController(BaseView view)
        {
            this.view = view;
        }

        public bool Close(BaseDocument document) => view.CloseDocument(document);

        public void CloseAll()
        {
            foreach (BaseDocument document in view.Documents)
                view.CloseDocument(document);
        }

        public void CloseAllButThis(BaseDocument keep)
        {
            foreach (BaseDocument document in view.Documents)
                if (document != keep)
                    view.CloseDocument(document);
        }

        public bool Activate(BaseDocument document) => view.ActivateDocument(document);

        public bool Float(BaseDocument document) => false;

        /// <summary>Documents are never floated here, so docking one into a group just activates it.</summary>
        public bool Dock(BaseDocument document, DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentGroup group) => view.ActivateDocument(document);
    }

    [DesignTimeVisible(false), ToolboxItem(false)]
    public partial class BaseView : Component, ISupportInitialize
    {
        public BaseView()
        {
            Controller = new BaseViewController(this);
        }

        public BaseView(IContainer container) : this()
        {
            container?.Add(this);
        }

        public BaseDocumentCollection Documents { get; } = new BaseDocumentCollection();
        public BaseDocumentCollection FloatDocuments { get; } = new BaseDocumentCollection();
        public BaseViewController Controller { get; }
        public DocumentManager Manager { get; internal set; }
        public BaseDocument ActiveFloatDocument => null;
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();

        public event DocumentEventHandler DocumentActivated;
        public event DocumentEventHandler DocumentDeactivated;
        public event DocumentEventHandler DocumentAdded;
        public event DocumentEventHandler DocumentRemoved;
        public event DocumentEventHandler DocumentClosed;
        public event DocumentCancelEventHandler DocumentClosing;
        public event ControlReleasingEventHandler ControlReleasing;
        public event PopupMenuShowingEventHandler PopupMenuShowing;

        public virtual void BeginInit() { }
        public virtual void EndInit() { }
        public virtual void BeginUpdate() { }
        public virtual void EndUpdate() { }

        internal virtual void AttachTo(DocumentManager manager) => Manager = manager;
        internal virtual void Detach() { }
        internal virtual bool CloseDocument(BaseDocument document) => false;
        public virtual bool ActivateDocument(BaseDocument document) => false;

        protected void RaiseActivated(BaseDocument document) => DocumentActivated?.Invoke(this, new DocumentEventArgs(document));
        protected void RaiseDeactivated(BaseDocument document) => DocumentDeactivated?.Invoke(this, new DocumentEventArgs(document));
        protected void RaiseAdded(BaseDocument document) => DocumentAdded?.Invoke(this, new DocumentEventArgs(document));
        protected void RaiseRemoved(BaseDocument document) => DocumentRemoved?.Invoke(this, new DocumentEventArgs(document));
        protected void RaiseClosed(BaseDocument document) => DocumentClosed?.Invoke(this, new DocumentEventArgs(document));

        protected bool RaiseClosing(BaseDocument document)
        {
            var args = new DocumentCancelEventArgs(document);
            DocumentClosing?.Invoke(this, args);
            return !args.Cancel;
        }

        protected ControlReleasingEventArgs RaiseControlReleasing(BaseDocument document)
        {
            var args = new ControlReleasingEventArgs(document);
            ControlReleasing?.Invoke(this, args);
            return args;
        }

        protected bool RaisePopupMenuShowing(PopupMenuShowingEventArgs args)
        {
            PopupMenuShowing?.Invoke(this, args);
            return !args.Cancel;
        }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    public partial class Document : BaseDocument
    {
        public Document() { }
        public Document(IContainer container) : base(container) { }

        public Point FloatLocation { get; set; }
        public Size FloatSize { get; set; }
        public new DocumentProperties Properties => base.Properties;
        public bool Pinned { get; set; }
    }

    public partial class DocumentGroup : Component
    {
        public DocumentGroup() { }

        public DocumentGroup(IContainer container) : this()
        {
            container?.Add(this);
        }

        public DocumentGroupItemCollection Items { get; } = new DocumentGroupItemCollection();
        public Document SelectedDocument { get; set; }
    }

    public partial class DocumentGroupItemCollection : CollectionBase
    {
        public Document this[int index] => (Document)List[index];
        public int Add(Document document) => List.Add(document);

        public void AddRange(Document[] documents)
        {
            foreach (Document document in documents)
                Add(document);
        }
    }

    public partial class DocumentGroupCollection : CollectionBase
    {
        public DocumentGroup this[int index] => (DocumentGroup)List[index];
        public int Add(DocumentGroup group) => List.Add(group);

        public void AddRange(DocumentGroup[] groups)
        {
            foreach (DocumentGroup group in groups)
                Add(group);
        }

        public void Remove(DocumentGroup group) => List.Remove(group);
    }

    public partial class DocumentGroupProperties
    {
        public DevExpress.XtraTab.ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
        public DevExpress.Utils.DefaultBoolean ShowTabHeader { get; set; }
        public DevExpress.Utils.DefaultBoolean AllowClose { get; set; }
        public int MaxDocuments { get; set; }
        public DevExpress.XtraTab.TabHeaderLocation HeaderLocation { get; set; }
    }

    /// <summary>Shows each document's control as a tab page of a TabControl filling the container.</summary>
    public partial class TabbedView : BaseView
    {
        readonly TabControl tabs;
        BaseDocument activeDocument;
        int updateCount;

        public TabbedView()
        {
            tabs = new TabControl { Dock = DockStyle.Fill };
            tabs.SelectedIndexChanged += (s, e) => SetActive(FindByPage(tabs.SelectedTab));
            tabs.MouseUp += OnTabsMouseUp;
            tabs.GotFocus += (s, e) => GotFocus?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>How document groups would be laid side by side; this view shows a single group, so the value is only kept.</summary>
        public Orientation Orientation { get; set; }

        public event EventHandler GotFocus;

        public TabbedView(IContainer container) : this()
        {
            container?.Add(this);
        }

        public DocumentGroupCollection DocumentGroups { get; } = new DocumentGroupCollection();
        public DocumentGroupProperties DocumentGroupProperties { get; } = new DocumentGroupProperties();
        public DocumentProperties DocumentProperties { get; } = new DocumentProperties();
        public BaseDocument ActiveDocument => activeDocument;

        public override void BeginUpdate() => updateCount++;

        public override void EndUpdate()
        {
            if (updateCount > 0)
                updateCount--;
        }

        internal override void AttachTo(DocumentManager manager)
        {
            base.AttachTo(manager);
            Control container = manager.ContainerControl ?? manager.MdiParent;
            if (container != null && tabs.Parent != container)
            {
                container.Controls.Add(tabs);
                tabs.BringToFront();
            }
            foreach (BaseDocument document in Documents)
                if (document.Page == null)
                    CreatePage(document);
        }

        internal override void Detach() => tabs.Parent?.Controls.Remove(tabs);

        /// <summary>Adds the control as a new document tab and returns the document.</summary>
        public BaseDocument AddDocument(Control control)
        {
            if (control == null)
                return null;
            BaseDocument existing = FindByControl(control);
            if (existing != null)
                return existing;
            var document = new Document { Control = control, ControlName = control.Name, Manager = this };
            Documents.Add(document);
            CreatePage(document);
            RaiseAdded(document);
            if (activeDocument == null)
                SetActive(document);
            return document;
        }

        public BaseDocument AddDocument(Control control, string caption)
        {
            BaseDocument document = AddDocument(control);
            document.Caption = caption;
            return document;
        }

        public void RemoveDocument(Control control)
        {
            BaseDocument document = FindByControl(control);
            if (document != null)
                RemoveCore(document, false);
        }

        public bool ActivateDocument(Control control)
        {
            BaseDocument document = FindByControl(control);
            return document != null && ActivateDocument(document);
        }

        public override bool ActivateDocument(BaseDocument document)
        {
            if (document?.Page == null || !tabs.TabPages.Contains(document.Page))
                return false;
            tabs.SelectedTab = document.Page;
            SetActive(document);
            return true;
        }

        internal override bool CloseDocument(BaseDocument document)
        {
            if (document == null || !Documents.Contains(document) || !RaiseClosing(document))
                return false;
            ControlReleasingEventArgs releasing = RemoveCore(document, true);
            RaiseClosed(document);
            // The control goes after DocumentClosed, whose handlers still use it (or dispose it themselves).
            if (releasing != null && !releasing.Cancel && !releasing.KeepControl && releasing.DisposeControl && document.Control != null && !document.Control.IsDisposed)
                document.Control.Dispose();
            return true;
        }

        internal void UpdateTab(BaseDocument document)
        {
            if (document.Page != null)
            {
                document.Page.Text = document.Caption;
                document.Page.ToolTipText = document.Tooltip;
            }
        }

        void CreatePage(BaseDocument document)
        {
            var page = new TabPage { Text = document.Caption, ToolTipText = document.Tooltip };
            document.Page = page;
            if (document.Control != null)
            {
                if (document.Control is Form form)
                {
                    form.TopLevel = false;
                    form.FormBorderStyle = FormBorderStyle.None;
                    form.Visible = true;
                }
                document.Control.Dock = DockStyle.Fill;
                page.Controls.Add(document.Control);
                document.Control.TextChanged += (s, e) => UpdateTab(document);
            }
            tabs.TabPages.Add(page);
        }

        ControlReleasingEventArgs RemoveCore(BaseDocument document, bool release)
        {
            ControlReleasingEventArgs releasing = release ? RaiseControlReleasing(document) : null;
            if (releasing != null && releasing.Cancel)
                return releasing;
            Documents.Remove(document);
            if (document.Page != null)
            {
                // Taken out of the page, which is disposed here, so that the control is disposed once, after DocumentClosed.
                if (document.Control != null)
                    document.Page.Controls.Remove(document.Control);
                tabs.TabPages.Remove(document.Page);
                document.Page.Dispose();
                document.Page = null;
            }
            RaiseRemoved(document);
            if (activeDocument == document)
                SetActive(FindByPage(tabs.SelectedTab));
            return releasing;
        }

        void SetActive(BaseDocument document)
        {
            if (activeDocument == document)
                return;
            BaseDocument old = activeDocument;
            activeDocument = document;
            if (old != null)
                RaiseDeactivated(old);
            if (document != null)
                RaiseActivated(document);
        }

        void OnTabsMouseUp(object sender, MouseEventArgs e)
        {
            BaseDocument document = null;
            for (int i = 0; i < tabs.TabCount; i++)
                if (tabs.GetTabRect(i).Contains(e.Location))
                    document = FindByPage(tabs.TabPages[i]);
            if (document == null)
                return;
            if (e.Button == MouseButtons.Middle && document.Properties.AllowClose != DevExpress.Utils.DefaultBoolean.False)
            {
                CloseDocument(document);
                return;
            }
            if (e.Button != MouseButtons.Right)
                return;
            var menu = new DevExpress.Utils.Menu.DXPopupMenu();
            var args = new PopupMenuShowingEventArgs(menu, MenuType.Document, document);
            if (!RaisePopupMenuShowing(args))
                return;
            var strip = new ContextMenuStrip();
            if (document.Properties.AllowClose != DevExpress.Utils.DefaultBoolean.False)
                strip.Items.Add(DocumentManagerLocalizerText(DocumentManagerStringId.CommandClose), null, (s, a) => CloseDocument(document));
            strip.Items.Add(DocumentManagerLocalizerText(DocumentManagerStringId.MdiClientMenuCloseAllButThis), null, (s, a) => Controller.CloseAllButThis(document));
            strip.Closed += (s, a) => strip.BeginInvoke(new Action(strip.Dispose));
            strip.Show(tabs, e.Location);
        }

        static string DocumentManagerLocalizerText(DocumentManagerStringId id)
        {
            var localizer = DevExpress.XtraBars.Docking2010.Customization.DocumentManagerLocalizer.Active;
            return localizer?.GetLocalizedString(id) ?? id.ToString();
        }

        BaseDocument FindByPage(TabPage page)
        {
            if (page == null)
                return null;
            foreach (BaseDocument document in Documents)
                if (document.Page == page)
                    return document;
            return null;
        }

        BaseDocument FindByControl(Control control)
        {
            foreach (BaseDocument document in Documents)
                if (document.Control == control)
                    return document;
            return null;
        }
    }
}
