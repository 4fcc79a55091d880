// Stand-in for DevExpress.XtraBars.Ribbon backstage view (not the real library): BackstageViewControl, its tab/button items and client controls, written from the calls this project makes.
// The backstage covers the form: a column of item buttons on the left (with a back button), the selected tab's client control on the right.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>
    /// Imitates the backstage view with plain WinForms controls. The item collection gives each
    /// added item its owning control. Every change to an item's caption, image, visibility or
    /// enablement, and every change of tab, makes that control dispose its left-hand buttons and
    /// build them again. Choosing a tab shows only the client control that tab names and hides the
    /// rest; a click, Selected, SelectedTab and SelectedTabIndex all lead there. BeginInit holds
    /// off both rebuilds until EndInit brings the count back down. Close leaves the hiding to the
    /// ribbon when one is set.
    /// </summary>
    public delegate void BackstageViewItemEventHandler(object sender, BackstageViewItemEventArgs e);

    public partial class BackstageViewItemEventArgs : EventArgs
    {
        public BackstageViewItemEventArgs(BackstageViewItemBase item)
        {
            Item = item;
        }

        public BackstageViewItemBase Item { get; }
    }

    [DesignTimeVisible(false), ToolboxItem(false)]
    public partial class BackstageViewItemBase : Component
    {
        bool visible = true;

        public BackstageViewControl Control { get; internal set; }
        public string Name { get; set; }
        public object Tag { get; set; }

        public bool Visible
        {
            get => visible;
            set
            {
                visible = value;
                Control?.RebuildItems();
            }
        }
    }

    public partial class BackstageViewItemSeparator : BackstageViewItemBase
    {
    }

    public partial class BackstageViewItemImageOptions
    {
        internal BackstageViewItem Owner;
        Image image;

        public Image Image { get => image; set { image = value; Owner?.Control?.RebuildItems(); } }
        DevExpress.Utils.ImageOptions itemNormal;

        /// <summary>The image of the item in its normal state; setting its image sets the item's image.</summary>
        public DevExpress.Utils.ImageOptions ItemNormal
        {
            get
            {
                if (itemNormal == null)
                {
                    itemNormal = new DevExpress.Utils.ImageOptions();
                    itemNormal.Changed += (s, e) => Image = itemNormal.Image;
                }
                return itemNormal;
            }
        }
        /// <summary>
        /// Stored but never drawn: the stub shows only the bitmap in Image, while DevExpress
        /// renders SVG images.
        /// </summary>
        public object SvgImage { get; set; }
    }

    public partial class BackstageViewItem : BackstageViewItemBase
    {
        string caption = string.Empty;
        bool enabled = true;

        public BackstageViewItem()
        {
            ImageOptions = new BackstageViewItemImageOptions { Owner = this };
        }

        public BackstageViewItemImageOptions ImageOptions { get; }
        public Image Glyph { get => ImageOptions.Image; set => ImageOptions.Image = value; }
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();

        public string Caption
        {
            get => caption;
            set
            {
                caption = value ?? string.Empty;
                Control?.RebuildItems();
            }
        }

        public bool Enabled
        {
            get => enabled;
            set
            {
                enabled = value;
                Control?.RebuildItems();
            }
        }

        public event BackstageViewItemEventHandler ItemClick;

        internal virtual void OnClick()
        {
            ItemClick?.Invoke(this, new BackstageViewItemEventArgs(this));
            Control?.RaiseItemClick(this);
        }
    }

    public partial class BackstageViewButtonItem : BackstageViewItem
    {
    }

    public partial class BackstageViewTabItem : BackstageViewItem
    {
        BackstageViewClientControl contentControl;

        public BackstageViewClientControl ContentControl
        {
            get => contentControl;
            set
            {
                contentControl = value;
                Control?.ShowSelectedContent();
            }
        }

        public bool Selected
        {
            get => Control != null && Control.SelectedTab == this;
            set
            {
                if (value && Control != null)
                    Control.SelectedTab = this;
            }
        }

        internal override void OnClick()
        {
            if (Control != null)
                Control.SelectedTab = this;
            base.OnClick();
        }
    }

    [ToolboxItem(false)]
    public partial class BackstageViewClientControl : Panel
    {
        public BackstageViewClientControl()
        {
            Dock = DockStyle.Fill;
            Visible = false;
        }
    }

    public partial class BackstageViewItemCollection : CollectionBase, IEnumerable<BackstageViewItemBase>
    {
        readonly BackstageViewControl owner;

        internal BackstageViewItemCollection(BackstageViewControl owner)
        {
            this.owner = owner;
        }

        public BackstageViewItemBase this[int index] => (BackstageViewItemBase)List[index];
        public int Add(BackstageViewItemBase item) => List.Add(item);

        public void AddRange(BackstageViewItemBase[] items)
        {
            foreach (BackstageViewItemBase item in items)
                Add(item);
        }

        public void Insert(int index, BackstageViewItemBase item) => List.Insert(index, item);
        public void Remove(BackstageViewItemBase item) => List.Remove(item);
        public bool Contains(BackstageViewItemBase item) => List.Contains(item);
        public int IndexOf(BackstageViewItemBase item) => List.IndexOf(item);

        protected override void OnInsertComplete(int index, object value)
        {
            ((BackstageViewItemBase)value).Control = owner;
            owner.RebuildItems();
        }

        protected override void OnRemoveComplete(int index, object value) => owner.RebuildItems();
        protected override void OnClearComplete() => owner.RebuildItems();

        public new IEnumerator<BackstageViewItemBase> GetEnumerator()
        {
            foreach (BackstageViewItemBase item in InnerList.ToArray())
                yield return item;
        }
    }

    [ToolboxItem(false)]
    public partial class BackstageViewControl : Control, ISupportInitialize
    {
        readonly FlowLayoutPanel itemPanel;
        BackstageViewTabItem selectedTab;
        int initCount;

        public BackstageViewControl()
        {
            Items = new BackstageViewItemCollection(this);
            itemPanel = new FlowLayoutPanel
            {
                Dock = DockStyle.Left,
                Width = 180,
                FlowDirection = FlowDirection.TopDown,
                WrapContents = false,
                AutoScroll = true,
                BackColor = SystemColors.ControlDark,
                Padding = new Padding(0, 4, 0, 4)
            };
            Controls.Add(itemPanel);
            Visible = false;
        }

        public BackstageViewItemCollection Items { get; }
        public RibbonControl Ribbon { get; set; }
        public Control OwnerControl { get; set; }
        /// <summary>
        /// ColorScheme, Style, ShowImage and ImageOptions are only stored, and nothing in this stub
        /// reads them, while DevExpress uses them when it paints the view.
        /// </summary>
        public RibbonControlColorScheme ColorScheme { get; set; }
        public RibbonControlStyle Style { get; set; }
        public bool ShowImage { get; set; } = true;
        public BackstageViewImageOptions ImageOptions { get; } = new BackstageViewImageOptions();

        public BackstageViewTabItem SelectedTab
        {
            get => selectedTab;
            set
            {
                if (selectedTab == value)
                    return;
                selectedTab = value;
                RebuildItems();
                ShowSelectedContent();
                SelectedTabChanged?.Invoke(this, new BackstageViewItemEventArgs(value));
            }
        }

        public int SelectedTabIndex
        {
            get => selectedTab == null ? -1 : Items.IndexOf(selectedTab);
            set
            {
                if (value >= 0 && value < Items.Count && Items[value] is BackstageViewTabItem tab)
                    SelectedTab = tab;
            }
        }

        public event BackstageViewItemEventHandler SelectedTabChanged;
        public event BackstageViewItemEventHandler ItemClick;
        public event EventHandler BackButtonClick;
        public event EventHandler Shown;
        public event EventHandler Hidden;

        internal void RaiseItemClick(BackstageViewItem item) => ItemClick?.Invoke(this, new BackstageViewItemEventArgs(item));

        public void BeginInit() => initCount++;

        public void EndInit()
        {
            if (initCount > 0)
                initCount--;
            RebuildItems();
            ShowSelectedContent();
        }

        /// <summary>Closes the backstage and goes back to the ribbon.</summary>
        public void Close()
        {
            if (Ribbon != null)
                Ribbon.HideApplicationButtonContentControl();
            else
                Visible = false;
        }

        internal void OnShown()
        {
            RebuildItems();
            ShowSelectedContent();
            Shown?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible)
                Hidden?.Invoke(this, EventArgs.Empty);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape && Visible)
            {
                BackButtonClick?.Invoke(this, EventArgs.Empty);
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        internal void ShowSelectedContent()
        {
            if (initCount > 0)
                return;
            foreach (Control child in Controls)
            {
                if (child is BackstageViewClientControl client)
                {
                    bool show = selectedTab != null && selectedTab.ContentControl == client;
                    client.Dock = DockStyle.Fill;
                    client.Visible = show;
                    if (show)
                        client.BringToFront();
                }
            }
        }

        internal void RebuildItems()
        {
            if (initCount > 0)
                return;
            itemPanel.SuspendLayout();
            var old = new List<Control>();
            foreach (Control child in itemPanel.Controls)
                old.Add(child);
            itemPanel.Controls.Clear();
            foreach (Control child in old)
                child.Dispose();

            var back = CreateButton("\u2190", null);
            back.Click += (s, e) =>
            {
                BackButtonClick?.Invoke(this, EventArgs.Empty);
                Close();
            };
            itemPanel.Controls.Add(back);

            foreach (BackstageViewItemBase item in Items)
            {
                if (!item.Visible)
                    continue;
                if (item is BackstageViewItemSeparator)
                {
                    itemPanel.Controls.Add(new Label { Height = 2, Width = itemPanel.Width - 8, BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D, Margin = new Padding(4, 6, 4, 6) });
                    continue;
                }
                if (!(item is BackstageViewItem viewItem))
                    continue;
                Button button = CreateButton(viewItem.Caption, viewItem.Glyph);
                button.Enabled = viewItem.Enabled;
                if (viewItem == selectedTab)
                    button.BackColor = SystemColors.Highlight;
                button.Click += (s, e) => viewItem.OnClick();
                itemPanel.Controls.Add(button);
            }
            itemPanel.ResumeLayout(true);
        }

        Button CreateButton(string text, Image image)
        {
            return new Button
            {
                Text = text,
                Image = image,
                ImageAlign = ContentAlignment.MiddleLeft,
                TextAlign = ContentAlignment.MiddleLeft,
                TextImageRelation = TextImageRelation.ImageBeforeText,
                FlatStyle = FlatStyle.Flat,
                Width = itemPanel.Width - 8,
                Height = 36,
                Margin = new Padding(4, 1, 4, 1)
            };
        }
    }

    public partial class BackstageViewImageOptions
    {
        public Image Image { get; set; }
        public object SvgImage { get; set; }
    }
}
