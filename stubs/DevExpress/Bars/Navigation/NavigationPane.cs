// Stand-in for DevExpress.XtraBars.Navigation (not the real library): NavigationPane, pages chosen by a row of tab buttons with one page shown at a time, written from the calls this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Navigation
{
    public enum NavigationButtonsPanelControlStyle { Default, Tabs, Buttons }
    public enum ItemShowMode { Default, Image, Text, ImageAndText, ImageOrText }
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowNever, ShowOnHover }
    public enum PaneTextWithImage { Default, True, False }

    public delegate void SelectedPageChangingEventHandler(object sender, SelectedPageChangingEventArgs e);

    public partial class SelectedPageChangingEventArgs : CancelEventArgs
    {
        public SelectedPageChangingEventArgs(NavigationPageBase oldPage, NavigationPageBase page)
        {
            OldPage = oldPage;
            Page = page;
        }

        public NavigationPageBase OldPage { get; }
        public NavigationPageBase Page { get; }
    }

    public partial class NavigationPageProperties
    {
        /// <summary>
        /// ShowMode is stored but never read here, so the buttons always show the page caption as
        /// text, unlike DevExpress, where it chooses between image, text or both on page headers.
        /// </summary>
        public ItemShowMode ShowMode { get; set; }
    }

    /// <summary>A page of a NavigationPane: the controls put in it are shown while it is selected.</summary>
    [ToolboxItem(false)]
    public partial class NavigationPageBase : Panel
    {
        string caption;
        bool pageVisible = true;

        public NavigationPageBase()
        {
            Dock = DockStyle.Fill;
        }

        public string Caption
        {
            get => caption;
            set
            {
                caption = value;
                OwnerPane?.RebuildButtons();
            }
        }

        public bool PageVisible
        {
            get => pageVisible;
            set
            {
                pageVisible = value;
                OwnerPane?.RebuildButtons();
            }
        }

        internal NavigationPane OwnerPane => Parent as NavigationPane;
    }

    [ToolboxItem(false)]
    public partial class NavigationPage : NavigationPageBase
    {
    }

    public partial class NavigationPageCollection : CollectionBase, IEnumerable<NavigationPageBase>
    {
        readonly NavigationPane owner;

        public NavigationPageCollection(NavigationPane owner)
        {
            this.owner = owner;
        }

        public NavigationPageBase this[int index] => (NavigationPageBase)List[index];
        public int Add(NavigationPageBase page) => List.Add(page);

        public void AddRange(NavigationPageBase[] pages)
        {
            foreach (NavigationPageBase page in pages)
            {
                if (!Contains(page))
                    Add(page);
            }
        }

        public bool Contains(NavigationPageBase page) => List.Contains(page);
        public int IndexOf(NavigationPageBase page) => List.IndexOf(page);
        public void Remove(NavigationPageBase page) => List.Remove(page);

        protected override void OnInsertComplete(int index, object value) => owner.OnPageAdded((NavigationPageBase)value);
        protected override void OnRemoveComplete(int index, object value) => owner.OnPageRemoved((NavigationPageBase)value);

        IEnumerator<NavigationPageBase> IEnumerable<NavigationPageBase>.GetEnumerator()
        {
            foreach (NavigationPageBase page in List)
                yield return page;
        }
    }

    /// <summary>Shows a row of buttons, one per visible page, above the selected page; choosing a button raises SelectedPageChanging and shows that page.</summary>
    [ToolboxItem(false)]
    public partial class NavigationPane : Control, ISupportInitialize
    {
        readonly ToolStrip tabs;
        NavigationPageBase selectedPage;

        public NavigationPane()
        {
            Pages = new NavigationPageCollection(this);
            tabs = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, RenderMode = ToolStripRenderMode.System };
            Controls.Add(tabs);
            Appearance.Changed += (s, e) => ApplyColors();
        }

        public NavigationPageCollection Pages { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public NavigationPageProperties PageProperties { get; } = new NavigationPageProperties();
        /// <summary>
        /// ButtonsPanelControlStyle, ShowButtonMode, PaneTextWithImage and RegularSize are only
        /// stored in this stub and never change what is drawn; in DevExpress, RegularSize sets the
        /// pane's size when it is expanded.
        /// </summary>
        public NavigationButtonsPanelControlStyle ButtonsPanelControlStyle { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public PaneTextWithImage PaneTextWithImage { get; set; }
        public Size RegularSize { get; set; }

        public NavigationPageBase SelectedPage
        {
            get => selectedPage;
            set => SelectPage(value);
        }

        public event SelectedPageChangingEventHandler SelectedPageChanging;

        protected override Size DefaultSize => new Size(300, 300);

        public void BeginInit() { }

        public void EndInit()
        {
            RebuildButtons();
            ShowSelectedPage();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is NavigationPageBase page && !Pages.Contains(page))
                Pages.Add(page);
            // The tab row is docked first (last in z-order) so the page fills the rest.
            tabs.SendToBack();
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            if (e.Control is NavigationPageBase page && Pages.Contains(page))
                Pages.Remove(page);
        }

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

        internal void OnPageAdded(NavigationPageBase page)
        {
            if (page.Parent != this)
                Controls.Add(page);
            if (selectedPage == null)
                selectedPage = page;
            RebuildButtons();
            ShowSelectedPage();
        }

        internal void OnPageRemoved(NavigationPageBase page)
        {
            if (page.Parent == this)
                Controls.Remove(page);
            if (selectedPage == page)
                selectedPage = Pages.Count > 0 ? Pages[0] : null;
            RebuildButtons();
            ShowSelectedPage();
        }

        void SelectPage(NavigationPageBase page)
        {
            if (page == selectedPage)
                return;
            var args = new SelectedPageChangingEventArgs(selectedPage, page);
            SelectedPageChanging?.Invoke(this, args);
            if (args.Cancel)
                return;
            selectedPage = page;
            RebuildButtons();
            ShowSelectedPage();
        }

        void ShowSelectedPage()
        {
            foreach (NavigationPageBase page in Pages)
                page.Visible = page == selectedPage && page.PageVisible;
            selectedPage?.BringToFront();
        }

        internal void RebuildButtons()
        {
            tabs.SuspendLayout();
            var old = new List<ToolStripItem>();
            foreach (ToolStripItem view in tabs.Items)
                old.Add(view);
            tabs.Items.Clear();
            foreach (ToolStripItem view in old)
                view.Dispose();
            foreach (NavigationPageBase page in Pages)
            {
                if (!page.PageVisible)
                    continue;
                var view = new ToolStripButton(page.Caption) { Checked = page == selectedPage, CheckOnClick = false };
                NavigationPageBase target = page;
                view.Click += (s, e) => SelectPage(target);
                tabs.Items.Add(view);
            }
            ApplyColors();
            tabs.ResumeLayout(true);
            ShowSelectedPage();
        }

        void ApplyColors()
        {
            tabs.BackColor = Appearance.Options.UseBackColor ? Appearance.BackColor : BackColor;
            tabs.ForeColor = Appearance.Options.UseForeColor ? Appearance.ForeColor : ForeColor;
        }
    }
}
