// Stand-in for DevExpress XtraGrid (not the real library): GridControl, a WinForms control that hosts a
// DataGridView and shows its MainView's columns and rows, written from the calls this project makes.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public partial class GridControl : Control, ISupportInitialize
    {
        private object dataSource;
        private string dataMember = string.Empty;
        private BaseView mainView;
        private int updateCount;

        public GridControl()
        {
            ViewCollection = new ViewRepositoryCollection(this);
            LevelTree = new GridLevelTree(this);
            EmbeddedNavigator = new GridControlNavigator();
            RepositoryItems = new DevExpress.XtraEditors.Repository.RepositoryItemCollection();
            Table = new GridTable(this);
            Controls.Add(Table);
            // The table fills what the find panel, footer and navigator leave (docking runs from the last child).
            Controls.SetChildIndex(Table, 0);
            Size = new Size(400, 200);
        }

        // The DataGridView that shows the main view.
        internal GridTable Table { get; }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (ReferenceEquals(dataSource, value)) return;
                dataSource = value;
                OnDataSourceChanged();
            }
        }

        public string DataMember
        {
            get { return dataMember; }
            set { dataMember = value ?? string.Empty; OnDataSourceChanged(); }
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                if (mainView == value) return;
                mainView = value;
                if (value != null)
                {
                    if (!ViewCollection.Contains(value)) ViewCollection.Add(value);
                    if (value.GridControl != this) value.GridControl = this;
                }
                RefreshDataSource();
            }
        }

        public BaseView FocusedView
        {
            get { return mainView; }
            // Assigning FocusedView replaces MainView in this stub and reloads the data, unlike
            // XtraGrid, where it only moves focus to one of the grid's views and leaves MainView
            // as it is.
            set { MainView = value; }
        }

        public BaseView DefaultView => mainView;

        public ViewRepositoryCollection ViewCollection { get; }

        // Views the grid shows (the main view); all views here are column views.
        public GridViewCollection Views => new GridViewCollection(ViewCollection);

        public bool IsLoaded { get; private set; }

        public event EventHandler Load;

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (IsLoaded) return;
            IsLoaded = true;
            Load?.Invoke(this, EventArgs.Empty);
        }

        public void ExportToXlsx(string filePath) => mainView?.ExportToXlsx(filePath);

        public void ExportToXlsx(System.IO.Stream stream) => mainView?.ExportToXlsx(stream);

        public void ExportToCsv(string filePath) => mainView?.ExportToCsv(filePath);

        public GridLevelTree LevelTree { get; }

        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; }

        public DevExpress.XtraEditors.Repository.PersistentRepository ExternalRepository { get; set; }

        public DevExpress.Utils.Menu.IDXMenuManager MenuManager { get; set; }

        public DevExpress.Utils.ToolTipController ToolTipController { get; set; }

        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);

        public GridControlNavigator EmbeddedNavigator { get; }

        public bool UseEmbeddedNavigator
        {
            get { return useEmbeddedNavigator; }
            set
            {
                useEmbeddedNavigator = value;
                EmbeddedNavigator.Dock = DockStyle.Bottom;
                if (value && !Controls.Contains(EmbeddedNavigator))
                {
                    Controls.Add(EmbeddedNavigator);
                    Controls.SetChildIndex(EmbeddedNavigator, Controls.Count - 1);
                    Controls.SetChildIndex(Table, 0);
                }
                EmbeddedNavigator.Visible = value;
                EmbeddedNavigator.UpdateState(this);
            }
        }

        private bool useEmbeddedNavigator;

        public bool ShowOnlyPredefinedDetails { get; set; }

        public bool IsUpdateLocked => updateCount > 0;

        public event EventHandler DataSourceChanged;

        public event KeyEventHandler EditorKeyDown;

        public event KeyPressEventHandler EditorKeyPress;

        public event KeyEventHandler EditorKeyUp;

        public void BeginUpdate() { updateCount++; }

        public void EndUpdate()
        {
            if (updateCount > 0) updateCount--;
            if (updateCount == 0) RefreshDataSource();
        }

        public void BeginInit() { updateCount++; }

        public void EndInit() { EndUpdate(); }

        public void ForceInitialize()
        {
            IsLoaded = true;
            RefreshDataSource();
        }

        public void RefreshDataSource()
        {
            if (updateCount > 0) return;
            if (mainView is ColumnView view) view.ReloadData();
            else Table.Rebuild();
        }

        public override void Refresh()
        {
            RefreshDataSource();
            base.Refresh();
        }

        protected virtual void OnDataSourceChanged()
        {
            RefreshDataSource();
            DataSourceChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void RaiseEditorKeyDown(KeyEventArgs e) { EditorKeyDown?.Invoke(this, e); }

        internal void RaiseEditorKeyUp(KeyEventArgs e) { EditorKeyUp?.Invoke(this, e); }

        internal void RaiseEditorKeyPress(KeyPressEventArgs e) { EditorKeyPress?.Invoke(this, e); }

        internal void RaiseMouseClick(MouseEventArgs e) { OnMouseClick(e); }

        internal void RaiseMouseDoubleClick(MouseEventArgs e) { OnMouseDoubleClick(e); }

        internal void RaiseMouseDown(MouseEventArgs e) { OnMouseDown(e); }

        internal void RaiseMouseUp(MouseEventArgs e) { OnMouseUp(e); }

        internal void RaiseMouseMove(MouseEventArgs e) { OnMouseMove(e); }

        internal void RaiseClick(EventArgs e) { OnClick(e); }

        internal void RaiseDoubleClick(EventArgs e) { OnDoubleClick(e); }

        internal void RaiseKeyDown(KeyEventArgs e) { OnKeyDown(e); }

        internal void RaiseKeyUp(KeyEventArgs e) { OnKeyUp(e); }

        internal void RaiseKeyPress(KeyPressEventArgs e) { OnKeyPress(e); }

        internal void RaiseDragEvent(string kind, DragEventArgs e)
        {
            if (kind == "enter") OnDragEnter(e);
            else if (kind == "over") OnDragOver(e);
            else if (kind == "drop") OnDragDrop(e);
        }

        internal void RaiseDragLeave(EventArgs e) { OnDragLeave(e); }
    }

    // The views a grid holds (Designer: ViewCollection.AddRange).
    public partial class ViewRepositoryCollection : Collection<BaseView>
    {
        private readonly GridControl owner;

        public ViewRepositoryCollection(GridControl owner) { this.owner = owner; }

        public void AddRange(BaseView[] views)
        {
            foreach (var view in views) if (!Contains(view)) Add(view);
        }

        protected override void InsertItem(int index, BaseView item)
        {
            base.InsertItem(index, item);
            if (item != null && item.GridControl != owner) item.GridControl = owner;
        }
    }

    public partial class GridViewCollection : ReadOnlyCollection<BaseView>
    {
        public GridViewCollection(IList<BaseView> views) : base(views) { }

        public new ColumnView this[int index] => (ColumnView)base[index];
    }

    // Navigator bar under the grid; it holds the settings the Designer files give it.
    public partial class GridControlNavigator : Control
    {
        private readonly FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
        private readonly Label position = new Label { AutoSize = true, Padding = new Padding(6, 6, 0, 0) };
        private GridControl grid;

        public GridControlNavigator()
        {
            Buttons = new NavigatorButtons();
            Height = 26;
            Controls.Add(panel);
        }

        // Builds the buttons for the grid's main view and shows "Record x of y".
        internal void UpdateState(GridControl owner)
        {
            grid = owner;
            // Only First, Prev, Next, Last, Append, Remove, EndEdit and CancelEdit get a button in
            // this stub, so the PrevPage, NextPage and Edit settings show nothing, unlike
            // XtraGrid's navigator, which draws those buttons too. A button's Enabled and Hint are
            // read once, when the button is first built, so later changes to them are not shown.
            if (panel.Controls.Count == 0)
            {
                AddButton(Buttons.First, "|<", v => v.MoveFirst());
                AddButton(Buttons.Prev, "<", v => v.MovePrev());
                AddButton(Buttons.Next, ">", v => v.MoveNext());
                AddButton(Buttons.Last, ">|", v => v.MoveLast());
                AddButton(Buttons.Append, "+", v => v.AddNewRow());
                AddButton(Buttons.Remove, "-", v => v.DeleteRow(v.FocusedRowHandle));
                AddButton(Buttons.EndEdit, "OK", v => v.CloseEditor());
                AddButton(Buttons.CancelEdit, "X", v => v.HideEditor());
                panel.Controls.Add(position);
            }
            foreach (Control control in panel.Controls)
                if (control.Tag is NavigatorButton button) control.Visible = button.Visible;
            var view = grid?.MainView as ColumnView;
            position.Text = view == null ? string.Empty : string.Format(TextStringFormat, view.FocusedRowHandle + 1, view.RowCount);
        }

        private void AddButton(NavigatorButton button, string text, Action<ColumnView> action)
        {
            var shown = new Button { Text = text, Width = 30, Height = 22, Tag = button, Enabled = button.Enabled };
            var tip = new ToolTip();
            if (!string.IsNullOrEmpty(button.Hint)) tip.SetToolTip(shown, button.Hint);
            shown.Click += (s, e) =>
            {
                if (grid?.MainView is ColumnView view) action(view);
                UpdateState(grid);
            };
            panel.Controls.Add(shown);
        }

        public NavigatorButtons Buttons { get; }

        public DevExpress.XtraEditors.NavigatorButtonsTextLocation TextLocation { get; set; }

        public string ToolTip { get; set; } = string.Empty;

        public string ToolTipTitle { get; set; } = string.Empty;

        public DevExpress.Utils.ToolTipIconType ToolTipIconType { get; set; }

        public DevExpress.Utils.DefaultBoolean AllowHtmlTextInToolTip { get; set; }

        public string TextStringFormat { get; set; } = "Record {0} of {1}";
    }

    public partial class NavigatorButtons
    {
        public NavigatorButton First { get; } = new NavigatorButton();
        public NavigatorButton PrevPage { get; } = new NavigatorButton();
        public NavigatorButton Prev { get; } = new NavigatorButton();
        public NavigatorButton Next { get; } = new NavigatorButton();
        public NavigatorButton NextPage { get; } = new NavigatorButton();
        public NavigatorButton Last { get; } = new NavigatorButton();
        public NavigatorButton Append { get; } = new NavigatorButton();
        public NavigatorButton Remove { get; } = new NavigatorButton();
        public NavigatorButton Edit { get; } = new NavigatorButton();
        public NavigatorButton EndEdit { get; } = new NavigatorButton();
        public NavigatorButton CancelEdit { get; } = new NavigatorButton();
    }

    public partial class NavigatorButton
    {
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public string Hint { get; set; } = string.Empty;
        public int ImageIndex { get; set; } = -1;
    }

    // Master-detail level tree (Designer: LevelTree.Nodes.AddRange).
    public partial class GridLevelNode
    {
        public GridLevelNode() { Nodes = new GridLevelNodeCollection(this); }

        public string RelationName { get; set; } = string.Empty;

        public BaseView LevelTemplate { get; set; }

        public GridLevelNode Parent { get; internal set; }

        public GridLevelNodeCollection Nodes { get; }

        public bool HasChildren => Nodes.Count > 0;
    }

    public partial class GridLevelTree : GridLevelNode
    {
        public GridLevelTree(GridControl grid) { Grid = grid; }

        public GridControl Grid { get; }
    }

    public partial class GridLevelNodeCollection : Collection<GridLevelNode>
    {
        private readonly GridLevelNode owner;

        public GridLevelNodeCollection(GridLevelNode owner) { this.owner = owner; }

        public GridLevelNode this[string relationName]
        {
            get
            {
                foreach (var node in this) if (node.RelationName == relationName) return node;
                return null;
            }
        }

        public GridLevelNode Add(string relationName, BaseView template)
        {
            var node = new GridLevelNode { RelationName = relationName, LevelTemplate = template };
            Add(node);
            return node;
        }

        public void AddRange(GridLevelNode[] nodes)
        {
            foreach (var node in nodes) Add(node);
        }

        protected override void InsertItem(int index, GridLevelNode item)
        {
            item.Parent = owner;
            base.InsertItem(index, item);
        }
    }
}
