// Written from their callers because no file of the tree held them: the windows LoadOptionBom (053
// OptionBom_CostTeam/LoadOptionBom.cs) opens on the option BOMs and cost reports saved in the
// option BOM database. Layout in code; captions plain English.
//   LoadWireOptionBomForm, LoadHsgOptionBomForm, LoadCostReportForm
//       list the saved entries of one kind: the "Grid" page (tabPageGrid) binds every entry to
//       gridView1, the "Folder" page (tabPageFolder) sorts them into a tree by their project path
//       (Info, "project/step/item/...") and sets m_selectedFolderItem to the picked one. The caller
//       reads the page that is selected when the dialog closes with OK. A user can delete the
//       entries they saved.
//   OptionWireListPannel, OptionHsgListPannel
//       the saved wire and housing option BOM shown as a document: name, user, description and
//       dates above the BOM rows, the circuits the drawing misses below; a row takes the colour of
//       its cost code in m_codeColorMap (Refresh repaints after the map changes), and a double
//       click shows the row's wires or part in the drawing when that drawing is open.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using MongoRepository;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.CreationTool;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.OptionBom;

namespace WiringSystem.Presentor.Gui.Cost_UI
{
    /// <summary>The saved entries of one kind, as a grid and as a folder tree.</summary>
    public class LoadDbKeyDataForm<T> : XtraForm where T : class, IEntity
    {
        /// <summary>
        /// The user compared with each entry's saved user in DeleteSelected; only an exact string
        /// match lets the entry be deleted.
        /// </summary>
        private readonly string m_userName;
        /// <summary>
        /// Gives an entry's slash-separated path; Reload splits it into folder nodes, and a null
        /// path counts as empty, so that entry sits at the tree's root.
        /// </summary>
        private readonly Func<T, string> m_info;
        private readonly Func<T, string> m_name;
        private readonly Func<T, string> m_user;
        /// <summary>
        /// Replaced by a fresh read of every entry on each Reload, so the grid and the tree always
        /// show the same list.
        /// </summary>
        private List<T> m_items;
        public TabControl tabControl1;
        public TabPage tabPageGrid;
        public TabPage tabPageFolder;
        public GridControl gridControl1;
        public GridView gridView1;
        public TreeView treeViewFolder;
        /// <summary>
        /// Set by AfterSelect in the folder tree; it becomes null when a folder node is picked,
        /// because folder nodes carry no Tag.
        /// </summary>
        public T m_selectedFolderItem;

        /// <summary>
        /// The selectors are stored before Reload runs, because Reload and the tree text call them
        /// for every entry.
        /// </summary>
        protected LoadDbKeyDataForm(TreeList projectTree, string userName, string title,
            Func<T, string> info, Func<T, string> name, Func<T, string> user)
        {
            m_userName = userName;
            m_info = info;
            m_name = name;
            m_user = user;
            InitializeComponent();
            Text = title;
            Reload();
        }

        /// <summary>
        /// Rebuilds both pages from the database. Entries are sorted by path, and folders are
        /// shared. For example, "P1/S2/I3" and then "P1/S2" give P1 &gt; S2 &gt; I3 with one entry
        /// node under I3 and one under S2.
        /// </summary>
        private void Reload()
        {
            m_items = HarnessAppSettings.OptionBomDB.Items<T>().ToList();
            gridControl1.DataSource = m_items;
            gridView1.BestFitColumns();
            // Suspends tree redraw while the nodes are cleared and re-added; EndUpdate below
            // paints once.
            treeViewFolder.BeginUpdate();
            treeViewFolder.Nodes.Clear();
            foreach (var item in m_items.OrderBy(i => m_info(i) ?? ""))
            {
                TreeNodeCollection level = treeViewFolder.Nodes;
                // RemoveEmptyEntries drops empty pieces, so "P1//S2/" gives just P1 and S2.
                foreach (var part in (m_info(item) ?? "").Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // Only untagged nodes are folders. An entry node whose text equals a path
                    // piece is never reused as a folder; a new folder node is added beside it
                    // instead.
                    TreeNode node = level.Cast<TreeNode>().FirstOrDefault(n => n.Tag == null && n.Text == part) ?? level.Add(part);
                    level = node.Nodes;
                }
                // The leaf shows name and user in blue and keeps the entry itself in Tag.
                // AfterSelect and the double-click handler read it back from there.
                level.Add(new TreeNode(m_name(item) + "  (" + m_user(item) + ")") { Tag = item, ForeColor = Color.Blue });
            }
            treeViewFolder.EndUpdate();
        }

        /// <summary>
        /// Works on the focused grid row or the tree selection, whichever page is showing. It
        /// refuses entries saved by other users and asks before deleting by Id.
        /// </summary>
        private void DeleteSelected()
        {
            T item = tabControl1.SelectedTab == tabPageGrid ? gridView1.GetFocusedRow() as T : m_selectedFolderItem;
            if (item == null) return;
            if (m_user(item) != m_userName)
            {
                XtraMessageBox.Show("Only the user who saved an entry can delete it.");
                return;
            }
            if (XtraMessageBox.Show("Delete " + m_name(item) + "?", "Delete", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            HarnessAppSettings.OptionBomDB.Delete<T>(item.Id);
            // The deleted entry no longer exists in the rebuilt tree, so the selection is cleared
            // before Reload.
            m_selectedFolderItem = null;
            Reload();
        }

        /// <summary>
        /// Double-clicking a grid row, or a tree node that holds an entry, closes the form with OK.
        /// Double-clicking a folder node leaves the form open. Delete has no DialogResult, so the
        /// form stays open after it.
        /// </summary>
        private void InitializeComponent()
        {
            tabControl1 = new TabControl { Dock = DockStyle.Fill };
            tabPageGrid = new TabPage("Grid");
            tabPageFolder = new TabPage("Folder");
            gridControl1 = new GridControl { Dock = DockStyle.Fill };
            gridView1 = new GridView();
            gridControl1.MainView = gridView1;
            gridControl1.ViewCollection.Add(gridView1);
            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;
            gridView1.DoubleClick += (s, e) => { if (gridView1.GetFocusedRow() != null) { DialogResult = DialogResult.OK; Close(); } };
            tabPageGrid.Controls.Add(gridControl1);
            treeViewFolder = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
            treeViewFolder.AfterSelect += (s, e) => m_selectedFolderItem = e.Node.Tag as T;
            treeViewFolder.NodeMouseDoubleClick += (s, e) => { if (e.Node.Tag is T) { DialogResult = DialogResult.OK; Close(); } };
            tabPageFolder.Controls.Add(treeViewFolder);
            tabControl1.TabPages.Add(tabPageGrid);
            tabControl1.TabPages.Add(tabPageFolder);
            var ok = new SimpleButton { Text = "Open", Width = 80, DialogResult = DialogResult.OK };
            var cancel = new SimpleButton { Text = "Cancel", Width = 80, DialogResult = DialogResult.Cancel };
            var delete = new SimpleButton { Text = "Delete", Width = 80 };
            delete.Click += (s, e) => DeleteSelected();
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            buttons.Controls.AddRange(new Control[] { cancel, ok, delete });
            Controls.Add(tabControl1);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(900, 560);
            StartPosition = FormStartPosition.CenterParent;
        }
    }

    /// <summary>
    /// Each of these forms only names its entry type and reads Info, Name and User from it; all
    /// behaviour comes from the base form.
    /// </summary>
    public class LoadWireOptionBomForm : LoadDbKeyDataForm<WireOptionDbKeyData>
    {
        public LoadWireOptionBomForm(TreeList projectTree, string userName)
            : base(projectTree, userName, "Wire Option BOMs", k => k.Info, k => k.Name, k => k.User) { }
    }

    public class LoadHsgOptionBomForm : LoadDbKeyDataForm<HsgOptionDbKeyData>
    {
        public LoadHsgOptionBomForm(TreeList projectTree, string userName)
            : base(projectTree, userName, "Housing Option BOMs", k => k.Info, k => k.Name, k => k.User) { }
    }

    public class LoadCostReportForm : LoadDbKeyDataForm<CostReportDbKeyData>
    {
        public LoadCostReportForm(TreeList projectTree, string userName)
            : base(projectTree, userName, "Cost Reports", k => k.Info, k => k.Name, k => k.User) { }
    }

    /// <summary>A saved option BOM shown as a document, its rows coloured by cost code.</summary>
    public abstract class OptionBomListPanelBase<TItem> : XtraUserControl where TItem : class
    {
        /// <summary>
        /// Maps a cost code to an ARGB colour value, for example -65536 for opaque red. Callers may
        /// change it and then call Refresh.
        /// </summary>
        public Dictionary<string, int> m_codeColorMap;
        protected readonly List<IHarnessDesign> m_designs;
        protected readonly TabbedView m_tabbedView;
        protected readonly string m_designId;
        protected GridControl gridControlBom;
        protected GridView gridViewBom;
        protected GridControl gridControlMissing;
        protected GridView gridViewMissing;
        protected LabelControl labelControlInfo;

        protected OptionBomListPanelBase(Dictionary<string, int> codeColorMap, string name, string user, string description,
            List<IHarnessDesign> designs, TabbedView tabbedView, string designId, DateTime savedDate, DateTime creationDate,
            string programTime, List<TItem> items, List<WireList> missingWireList)
        {
            // A null map becomes empty, so the RowStyle handler can look codes up without a null
            // check.
            m_codeColorMap = codeColorMap ?? new Dictionary<string, int>();
            m_designs = designs;
            m_tabbedView = tabbedView;
            m_designId = designId;
            InitializeComponent();
            // Dates are formatted as yyyy.MM.dd HH:mm. The bracketed program time is added only
            // when it is non-empty.
            labelControlInfo.Text = name + "   " + user + "   " + description + "   saved " + savedDate.ToString("yyyy.MM.dd HH:mm")
                + "   drawing of " + creationDate.ToString("yyyy.MM.dd HH:mm") + (string.IsNullOrEmpty(programTime) ? "" : "   (" + programTime + ")");
            // Null lists bind as empty lists, so both grids start with no rows instead of no
            // source.
            gridControlBom.DataSource = items ?? new List<TItem>();
            gridControlMissing.DataSource = missingWireList ?? new List<WireList>();
            gridViewBom.BestFitColumns();
        }

        /// <summary>The cost code the row is coloured by.</summary>
        protected abstract string CostCodeOf(TItem item);

        /// <summary>The drawing figures that show the row.</summary>
        protected abstract List<string> FigureIdsOf(TItem item);

        /// <summary>
        /// The fill grid is added first, so it takes only the space the later edge-docked controls
        /// leave. The row colour is recomputed for each row when it is drawn.
        /// </summary>
        private void InitializeComponent()
        {
            labelControlInfo = new LabelControl { Dock = DockStyle.Top, Height = 24 };
            gridControlBom = new GridControl { Dock = DockStyle.Fill };
            gridViewBom = new GridView();
            gridControlBom.MainView = gridViewBom;
            gridControlBom.ViewCollection.Add(gridViewBom);
            gridViewBom.GridControl = gridControlBom;
            gridViewBom.OptionsBehavior.Editable = false;
            gridViewBom.RowStyle += (s, e) =>
            {
                var item = gridViewBom.GetRow(e.RowHandle) as TItem;
                string code = item == null ? null : CostCodeOf(item);
                if (!string.IsNullOrEmpty(code) && m_codeColorMap.ContainsKey(code))
                    e.Appearance.BackColor = Color.FromArgb(m_codeColorMap[code]);
            };
            gridViewBom.DoubleClick += (s, e) => ShowInDrawing(gridViewBom.GetFocusedRow() as TItem);
            gridControlMissing = new GridControl { Dock = DockStyle.Bottom, Height = 140 };
            gridViewMissing = new GridView();
            gridControlMissing.MainView = gridViewMissing;
            gridControlMissing.ViewCollection.Add(gridViewMissing);
            gridViewMissing.GridControl = gridControlMissing;
            gridViewMissing.OptionsBehavior.Editable = false;
            Controls.Add(gridControlBom);
            Controls.Add(gridControlMissing);
            Controls.Add(new LabelControl { Dock = DockStyle.Bottom, Height = 20, Text = "Circuits the drawing does not hold" });
            Controls.Add(labelControlInfo);
        }

        /// <summary>
        /// Returns quietly when no designs or tab view were given. It warns only when the drawing
        /// is not among the open tabs.
        /// </summary>
        private void ShowInDrawing(TItem item)
        {
            if (item == null || m_designs == null || m_tabbedView == null) return;
            IHarnessDesign design = FindHelper.GetHarnessDesignInTabbedViewById(m_designs, m_tabbedView, m_designId);
            if (design == null)
            {
                XtraMessageBox.Show("Open the drawing of this BOM to find the row in it.");
                return;
            }
            // Empty ids are dropped and repeats removed, so ["a","","a","b"] gives ["a","b"]. If
            // nothing is left, no find tool is set.
            var ids = FigureIdsOf(item).Where(i => !string.IsNullOrEmpty(i)).Distinct().ToList();
            if (ids.Count == 0) return;
            design.Presentor.Controller = new FindCostItemsTool(design, CostCodeOf(item), ids, 1.5, true, null, null, true);
        }

        /// <summary>
        /// RefreshData makes the grid redraw its rows, which runs RowStyle again so changes to
        /// m_codeColorMap show.
        /// </summary>
        public override void Refresh()
        {
            gridViewBom.RefreshData();
            base.Refresh();
        }
    }

    public class OptionWireListPannel : OptionBomListPanelBase<WireOptionBomItem>
    {
        public OptionWireListPannel(Dictionary<string, int> codeColorMap, string name, string user, string description,
            List<IHarnessDesign> designs, TabbedView tabbedView, string designId, DateTime savedDate, DateTime creationDate,
            string programTime, List<WireOptionBomItem> wireItemList, List<List<HsgItem>> hsgItemListOfWire, List<WireList> missingWireList)
            : base(codeColorMap, name, user, description, designs, tabbedView, designId, savedDate, creationDate, programTime, wireItemList, missingWireList)
        {
            // A null list becomes empty, so callers can index the property without a null check.
            HsgItemListOfWire = hsgItemListOfWire ?? new List<List<HsgItem>>();
        }

        /// <summary>The housings at the ends of each wire row, by row.</summary>
        public List<List<HsgItem>> HsgItemListOfWire { get; private set; }

        protected override string CostCodeOf(WireOptionBomItem item) => item.CostCode;
        /// <summary>
        /// A row with no segment list gives no ids, so double-clicking it does nothing.
        /// </summary>
        protected override List<string> FigureIdsOf(WireOptionBomItem item) => item.segmentIdList ?? new List<string>();
    }

    public class OptionHsgListPannel : OptionBomListPanelBase<HsgOptionBomItem>
    {
        public OptionHsgListPannel(Dictionary<string, int> codeColorMap, string name, string user, string description,
            List<IHarnessDesign> designs, TabbedView tabbedView, string designId, DateTime savedDate, DateTime creationDate,
            string programTime, List<HsgOptionBomItem> hsgItemList, Dictionary<int, List<WireOptionBomItem>> wireListOnHsg,
            Dictionary<int, List<SegmentItem>> segListOnHsg, List<WireList> missingWireList, Dictionary<string, HsgBomErrorItem> errorMap)
            : base(codeColorMap, name, user, description, designs, tabbedView, designId, savedDate, creationDate, programTime, hsgItemList, missingWireList)
        {
            // Missing maps become empty, so lookups by row number or key never meet null.
            WireListOnHsg = wireListOnHsg ?? new Dictionary<int, List<WireOptionBomItem>>();
            SegListOnHsg = segListOnHsg ?? new Dictionary<int, List<SegmentItem>>();
            ErrorMap = errorMap ?? new Dictionary<string, HsgBomErrorItem>();
        }

        /// <summary>The wires of each housing row, by row number.</summary>
        public Dictionary<int, List<WireOptionBomItem>> WireListOnHsg { get; private set; }
        public Dictionary<int, List<SegmentItem>> SegListOnHsg { get; private set; }
        public Dictionary<string, HsgBomErrorItem> ErrorMap { get; private set; }

        protected override string CostCodeOf(HsgOptionBomItem item) => item.CostCode;
        /// <summary>
        /// A housing row is shown by its one figure; an empty FigureID is filtered out in
        /// ShowInDrawing.
        /// </summary>
        protected override List<string> FigureIdsOf(HsgOptionBomItem item) => new List<string> { item.FigureID };
    }
}
