/*
 * Lets the user pick one wire or housing option record (WireOptionDbKeyData or HsgOptionDbKeyData)
 * from the list bound to gridControl1, then closes with DialogResult.OK and leaves the pick in
 * m_selectBomId and m_selectBomInfo. The Grid View tab picks straight from gridControl1 by
 * double-click or Enter. The Folder View tab works in stages: SetFolderView fills the project
 * tree, and a click on a node collects the Info strings of the Design nodes under it.
 * SetListViewFolder then shows an icon for each gridControl1 record whose Info is among them, and
 * selecting an icon shows that record in the lower grid. gridControl1.DataSource must be set
 * before the folder view is used, since every folder step filters that list. Escape closes with
 * Cancel and empties both result fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.Gui.Cost_UI
{
    public partial class SelectBomForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Design to focus in the tree when it loads; DesignAutoSelect passes it to
        /// FindHelper.ProjectTreeDesignAutoSelect.
        /// </summary>
        public string m_currentDesignId;
        /// <summary>
        /// Info of the chosen record, read together with m_selectBomId after the dialog closes; set
        /// to empty on Escape.
        /// </summary>
        public string m_selectBomInfo;
        public string m_selectBomId;
        public SelectBomForm(string designId = null)
        {
            InitializeComponent();
#pragma warning disable 612, 618
            CheckForIllegalCrossThreadCalls = false;
#pragma warning restore 612, 618
            m_currentDesignId = designId;
            tabControl1.KeyDown += new KeyEventHandler(tabControl1_KeyDown);
            gridView1.KeyDown += new KeyEventHandler(gridView1_KeyDown);
            gridView1.DoubleClick += new EventHandler(gridView1_DoubleClick);
            tl_Project.KeyDown += new KeyEventHandler(tl_Project_KeyDown);
            tl_Project.MouseClick += new MouseEventHandler(tl_Project_MouseClick);
            tl_Project.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(tl_Project_GetStateImage);
            listViewFolder.MouseDoubleClick += new MouseEventHandler(listViewFolder_MouseDoubleClick);
        }
        /// <summary>
        /// Accepts a ready ProjectTreeItem[] to bind at once; any other value, null included, makes
        /// the form load the tree itself on a background worker.
        /// </summary>
        public void SetFolderView(object projectDataSource)
        {
            ProjectTreeItem[] pii = projectDataSource as ProjectTreeItem[];
            if (pii == null)
            {
                _bw = new System.ComponentModel.BackgroundWorker();
                _bw.WorkerReportsProgress = true;
                _bw.WorkerSupportsCancellation = true;
                _bw.DoWork += new System.ComponentModel.DoWorkEventHandler(_bw_DoWork);
                // The worker's DoWork calls Invoke, which needs a window handle; without one,
                // loading a form that has not been shown yet would fail.
                if (!IsHandleCreated) CreateHandle();
                _bw.RunWorkerAsync();
            }
            else
            {
                tl_Project.DataSource = pii;
                // Focusing the first node gives DesignAutoSelect and the click handler a
                // FocusedNode to read.
                tl_Project.FocusedNode = tl_Project.Nodes.FirstNode;
                tl_Project.BestFitColumns();
                tl_Project.Refresh();
                DesignAutoSelect();
            }
        }
        /// <summary>
        /// Created anew on each SetFolderView call that has to load the tree; only DoWork is
        /// hooked, so no completion or progress is handled.
        /// </summary>
        public System.ComponentModel.BackgroundWorker _bw;
        void _bw_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // All the work is marshalled back to the UI thread, so the worker thread only waits
            // while the tree loads and the UI is busy for that whole time.
            this.Invoke((MethodInvoker)delegate
            {
            Cursor.Current = Cursors.WaitCursor;
            Tool.MainFormTreeInit.InitDataProject(this.tl_Project, "", null);
            this.DesignAutoSelect();
            tl_Project.Refresh();
            Cursor.Current = Cursors.Default;
            });
        }
        /// <summary>
        /// Selects the node for m_currentDesignId and then runs the click handler directly, with
        /// null mouse args, so the list view fills without a real click.
        /// </summary>
        void DesignAutoSelect()
        {
            FindHelper.ProjectTreeDesignAutoSelect(this.tl_Project, this.m_currentDesignId);
            this.tl_Project_MouseClick(tl_Project, null);
        }
        void tabControl1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                m_selectBomInfo = "";
                m_selectBomId = "";
                Close();
            }
        }
        void tl_Project_KeyDown(object sender, KeyEventArgs e)
        {
            FindHelper.ProjectTree_KeyDown(sender, e);
        }
        /// <summary>
        /// The image indexes follow the key order in projectImageCollection: 0 project.png up to 5
        /// drawing.png. An unknown Type leaves the node's image unchanged.
        /// </summary>
        void tl_Project_GetStateImage(object sender, DevExpress.XtraTreeList.GetStateImageEventArgs e)
        {
            ProjectTreeItem pti = (ProjectTreeItem)this.tl_Project.GetDataRecordByNode(e.Node);
            if (pti == null) return;
            switch (pti.Type)
            {
                case "Project": { e.NodeImageIndex = 0; break; }
                case "ModelYear": { e.NodeImageIndex = 1; break; }
                case "Step": { e.NodeImageIndex = 2; break; }
                case "SectionItem": { e.NodeImageIndex = 3; break; }
                case "Revision": { e.NodeImageIndex = 4; break; }
                case "Design": { e.NodeImageIndex = 5; break; }
                default: { break; }
            }
        }
        /// <summary>
        /// Numbering counts only matching records, so each kind is numbered on its own. For
        /// example, if the 2nd and 3rd of three wire records match, they are labelled "WIRE 1" and
        /// "WIRE 2". The item's Name holds the record Id, which the selection handler uses to look
        /// the record up again.
        /// </summary>
        void SetListViewFolder(List<string> designInfo)
        {
            listViewFolder.View = View.LargeIcon;
            var wireItemDataSource = gridControl1.DataSource as List<WireOptionDbKeyData>;
            if (wireItemDataSource != null)
            {
                int count = 0; //table index
                foreach (WireOptionDbKeyData d in wireItemDataSource)
                {
                    if (designInfo.Contains(d.Info))
                    {
                        count++;
                        ListViewItem item = new ListViewItem(d.User + "\r\nWIRE " + count, 0);
                        item.Name = d.Id;
                        listViewFolder.Items.Add(item);
                    }
                }
            }
            var hsgItemDataSource = gridControl1.DataSource as List<HsgOptionDbKeyData>;
            if (hsgItemDataSource != null)
            {
                int count = 0; //table index
                foreach (HsgOptionDbKeyData d in hsgItemDataSource)
                {
                    if (designInfo.Contains(d.Info))
                    {
                        count++;
                        // Image 1 of imageList_ListViewFolder marks housing items; wire items use
                        // image 0.
                        ListViewItem item = new ListViewItem(d.User + "\r\nHSG " + count, 1);
                        item.Name = d.Id;
                        listViewFolder.Items.Add(item);
                    }
                }
            }
            // This runs on every call to SetListViewFolder.
            listViewFolder.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(listViewFolder_ItemSelectionChanged);
        }

        /// <summary>
        /// Reads the focused item, not e.Item. It takes the first record with that Id, stores it as
        /// the current pick and shows it alone in the lower grid. If no record matches, the grid
        /// gets an empty list and the earlier pick stays.
        /// </summary>
        void listViewFolder_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            ListViewItem curSelectItem = listViewFolder.FocusedItem;
            if (curSelectItem == null) return;
            var wireItemDataSource = gridControl1.DataSource as List<WireOptionDbKeyData>;
            if (wireItemDataSource != null)
            {
                List<WireOptionDbKeyData> reItemWire = new List<WireOptionDbKeyData>();
                foreach (WireOptionDbKeyData d in wireItemDataSource)
                {
                    if (d.Id == curSelectItem.Name)
                    {
                        reItemWire.Add(d);
                        m_selectBomId = d.Id;
                        m_selectBomInfo = reItemWire[0].Info;
                        break;
                    }
                }
                gridControlFolder.DataSource = reItemWire;
                // These lookups by name assume the record type has these properties. A missing
                // column would return null here.
                gridViewFolder.Columns["Info"].Visible = false;
                gridViewFolder.Columns["Id"].Visible = false;
                gridViewFolder.Columns["DesignID"].Visible = false;
                gridViewFolder.Columns["ProgramTime"].Visible = false;
                RepositoryItemDateEdit repositoryItemDateEdit = new RepositoryItemDateEdit();
                // One date editor with this display pattern is shared by the two date columns.
                repositoryItemDateEdit.DisplayFormat.FormatString = "yyyy.MM.dd HH:mm:ss";
                gridViewFolder.Columns["SavedDate"].ColumnEdit = repositoryItemDateEdit;
                gridViewFolder.Columns["CreationDate"].ColumnEdit = repositoryItemDateEdit;
                gridViewFolder.RefreshData();
                gridViewFolder.BestFitColumns();
            }
            var hsgItemDataSource = gridControl1.DataSource as List<HsgOptionDbKeyData>;
            if (hsgItemDataSource != null)
            {
                List<HsgOptionDbKeyData> reItem = new List<HsgOptionDbKeyData>();
                foreach (HsgOptionDbKeyData d in hsgItemDataSource)
                {
                    if (d.Id == curSelectItem.Name)
                    {
                        reItem.Add(d);
                        m_selectBomId = d.Id;
                        m_selectBomInfo = reItem[0].Info;
                        break;
                    }
                }
                gridControlFolder.DataSource = reItem;
                gridViewFolder.Columns["Info"].Visible = false;
                gridViewFolder.Columns["Id"].Visible = false;
                gridViewFolder.Columns["DesignID"].Visible = false;
                gridViewFolder.Columns["ProgramTime"].Visible = false;
                RepositoryItemDateEdit repositoryItemDateEdit = new RepositoryItemDateEdit();
                repositoryItemDateEdit.DisplayFormat.FormatString = "yyyy.MM.dd HH:mm:ss";
                gridViewFolder.Columns["SavedDate"].ColumnEdit = repositoryItemDateEdit;
                gridViewFolder.Columns["CreationDate"].ColumnEdit = repositoryItemDateEdit;
                gridViewFolder.RefreshData();
                gridViewFolder.BestFitColumns();
            }
        }

        /// <summary>
        /// Node handled last; clicking it again is ignored, so the list view is not rebuilt for the
        /// same node.
        /// </summary>
        private ProjectTreeItem m_selectedProjectNode;
        void tl_Project_MouseClick(object sender, MouseEventArgs e)
        {
            ProjectTreeItem pti = (ProjectTreeItem)this.tl_Project.GetDataRecordByNode(tl_Project.FocusedNode);
            if (pti == m_selectedProjectNode) return;
            // These levels are matched without regard to case and do nothing. Design nodes below
            // them are only collected once a lower level such as SectionItem, Revision or Design
            // is clicked.
            if (pti.Type.ToUpper() == "PROJECT" ||
                pti.Type.ToUpper() == "MODELYEAR" ||
                pti.Type.ToUpper() == "STEP") return;
            Cursor.Current = Cursors.WaitCursor;
            // Stored before the list is rebuilt, so a repeat click on the same node returns early.
            m_selectedProjectNode = pti;
            listViewFolder.Items.Clear();
            gridControlFolder.DataSource = null;
            var dataSource = this.tl_Project.DataSource as IList<ProjectTreeItem>;
            List<ProjectTreeItem> dstList = new List<ProjectTreeItem>();
            // Collects the items under the clicked node into dstList.
            FindHelper.GetChildProjectTreeItemsById(dataSource, pti.ID, ref dstList);
            List<string> designIDArray = new List<string>();
            foreach (ProjectTreeItem tmpDataItem in dstList)
            {
                // This Type test is exact and case-sensitive, unlike the ToUpper checks above.
                if (tmpDataItem.Type.Equals("Design"))
                    if (!string.IsNullOrEmpty(tmpDataItem.ID))
                        designIDArray.Add(tmpDataItem.ID as string);
            }
            List<string> designInfo = new List<string>();
            foreach (var dsnID in designIDArray)
            {
                // Design IDs are turned into Info strings with "/" as separator. These must equal
                // the records' Info values for SetListViewFolder to match them.
                var info = HarnessProjectHelper.GetDesignInfoByDsnID(dsnID, "/");
                if (!string.IsNullOrEmpty(info))
                    designInfo.Add(info);
            }
            SetListViewFolder(designInfo);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Accepts only after an icon selection has set both fields. A double-click on empty space
        /// still accepts the last pick.
        /// </summary>
        void listViewFolder_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (string.IsNullOrEmpty(m_selectBomId)) return;
            if (string.IsNullOrEmpty(m_selectBomInfo)) return;
            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// A row is accepted only if it is one of the two option record types; anything else leaves
        /// the dialog open.
        /// </summary>
        void gridView1_DoubleClick(object sender, EventArgs e)
        {
            var obj = gridView1.GetFocusedRow();
            if (obj == null) return;
            var row = obj as WireOptionDbKeyData;
            var hsg = obj as HsgOptionDbKeyData;
            if (row == null && hsg == null) return;
            if (row != null)
            {
                this.DialogResult = DialogResult.OK;
                m_selectBomInfo = row.Info;
                m_selectBomId = row.Id;
                Close();
            }
            if (hsg != null)
            {
                this.DialogResult = DialogResult.OK;
                m_selectBomInfo = hsg.Info;
                m_selectBomId = hsg.Id;
                Close();
            }

        }

        /// <summary>
        /// Escape cancels and empties the result. Return accepts the focused row the same way a
        /// double-click does.
        /// </summary>
        void gridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                m_selectBomInfo = "";
                m_selectBomId = "";
                Close();
            }
            else if (e.KeyCode == Keys.Return)
            {
                var obj = gridView1.GetFocusedRow();
                if (obj == null) return;
                var row = obj as WireOptionDbKeyData;
                var hsg = obj as HsgOptionDbKeyData;
                if (row == null && hsg == null) return;
                if (row != null)
                {
                    this.DialogResult = DialogResult.OK;
                    m_selectBomInfo = row.Info;
                    m_selectBomId = row.Id;
                    Close();
                }
                if (hsg != null)
                {
                    this.DialogResult = DialogResult.OK;
                    m_selectBomInfo = hsg.Info;
                    m_selectBomId = hsg.Id;
                    Close();
                }
            }
        }


        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. The Folder View tab holds the tree on the left and, on the right, the
        /// icon list above the detail grid; the Grid View tab holds gridControl1. The key order of
        /// projectImageCollection is what tl_Project_GetStateImage indexes into.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectBomForm));
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageFolder = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tl_Project = new DevExpress.XtraTreeList.TreeList();
            this.ID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ProjectName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.Description = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.projectImageCollection = new DevExpress.Utils.ImageCollection();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.listViewFolder = new System.Windows.Forms.ListView();
            this.imageList_ListViewFolder = new System.Windows.Forms.ImageList();
            this.gridControlFolder = new DevExpress.XtraGrid.GridControl();
            this.gridViewFolder = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageGrid = new System.Windows.Forms.TabPage();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageFolder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tl_Project)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFolder)).BeginInit();
            this.tabPageGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(3, 3);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(829, 310);
            this.gridControl1.TabIndex = 1;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsFind.ShowClearButton = false;
            this.gridView1.OptionsFind.ShowCloseButton = false;
            this.gridView1.OptionsFind.ShowFindButton = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageFolder);
            this.tabControl1.Controls.Add(this.tabPageGrid);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(843, 456);
            this.tabControl1.TabIndex = 2;
            // 
            // tabPageFolder
            // 
            this.tabPageFolder.Controls.Add(this.splitContainer1);
            this.tabPageFolder.Location = new System.Drawing.Point(4, 23);
            this.tabPageFolder.Name = "tabPageFolder";
            this.tabPageFolder.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFolder.Size = new System.Drawing.Size(835, 429);
            this.tabPageFolder.TabIndex = 1;
            this.tabPageFolder.Text = "Folder View";
            this.tabPageFolder.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tl_Project);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(829, 423);
            this.splitContainer1.SplitterDistance = 262;
            this.splitContainer1.TabIndex = 1;
            // 
            // tl_Project
            // 
            this.tl_Project.ActiveFilterEnabled = false;
            this.tl_Project.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.tl_Project.Appearance.Empty.Options.UseBackColor = true;
            this.tl_Project.Appearance.FocusedCell.BackColor = System.Drawing.Color.Silver;
            this.tl_Project.Appearance.FocusedCell.Options.UseBackColor = true;
            this.tl_Project.Appearance.FocusedRow.BackColor = System.Drawing.Color.Silver;
            this.tl_Project.Appearance.FocusedRow.Options.UseBackColor = true;
            this.tl_Project.Appearance.Row.BackColor = System.Drawing.Color.White;
            this.tl_Project.Appearance.Row.Options.UseBackColor = true;
            this.tl_Project.Appearance.SelectedRow.BackColor = System.Drawing.Color.Silver;
            this.tl_Project.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tl_Project.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.ID,
            this.ProjectName,
            this.Description});
            this.tl_Project.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tl_Project.Location = new System.Drawing.Point(0, 0);
            this.tl_Project.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tl_Project.Name = "tl_Project";
            this.tl_Project.OptionsBehavior.AllowExpandOnDblClick = false;
            this.tl_Project.OptionsBehavior.Editable = false;
            this.tl_Project.OptionsView.ShowColumns = false;
            this.tl_Project.OptionsView.ShowHorzLines = false;
            this.tl_Project.OptionsView.ShowIndentAsRowStyle = true;
            this.tl_Project.OptionsView.ShowIndicator = false;
            this.tl_Project.Size = new System.Drawing.Size(260, 421);
            this.tl_Project.StateImageList = this.projectImageCollection;
            this.tl_Project.TabIndex = 7;
            this.tl_Project.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.DotDash;
            // 
            // ID
            // 
            this.ID.Caption = "ID";
            this.ID.FieldName = "ID";
            this.ID.MinWidth = 33;
            this.ID.Name = "ID";
            // 
            // ProjectName
            // 
            this.ProjectName.Caption = "Name";
            this.ProjectName.FieldName = "Name";
            this.ProjectName.MinWidth = 33;
            this.ProjectName.Name = "ProjectName";
            this.ProjectName.Visible = true;
            this.ProjectName.VisibleIndex = 0;
            this.ProjectName.Width = 81;
            // 
            // Description
            // 
            this.Description.Caption = "Description";
            this.Description.FieldName = "Description";
            this.Description.Name = "Description";
            this.Description.Width = 64;
            // 
            // projectImageCollection
            // 
            this.projectImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("projectImageCollection.ImageStream")));
            this.projectImageCollection.Images.SetKeyName(0, "project.png");
            this.projectImageCollection.Images.SetKeyName(1, "modelyear.png");
            this.projectImageCollection.Images.SetKeyName(2, "step.png");
            this.projectImageCollection.Images.SetKeyName(3, "item.png");
            this.projectImageCollection.Images.SetKeyName(4, "revision.png");
            this.projectImageCollection.Images.SetKeyName(5, "drawing.png");
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.listViewFolder);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.gridControlFolder);
            this.splitContainer2.Size = new System.Drawing.Size(563, 423);
            this.splitContainer2.SplitterDistance = 255;
            this.splitContainer2.TabIndex = 0;
            // 
            // listViewFolder
            // 
            this.listViewFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewFolder.LargeImageList = this.imageList_ListViewFolder;
            this.listViewFolder.Location = new System.Drawing.Point(0, 0);
            this.listViewFolder.Name = "listViewFolder";
            this.listViewFolder.Size = new System.Drawing.Size(561, 253);
            this.listViewFolder.TabIndex = 0;
            this.listViewFolder.UseCompatibleStateImageBehavior = false;
            // 
            // imageList_ListViewFolder
            // 
            this.imageList_ListViewFolder.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_ListViewFolder.ImageStream")));
            this.imageList_ListViewFolder.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_ListViewFolder.Images.SetKeyName(0, "GroupHeader_32x32.png");
            this.imageList_ListViewFolder.Images.SetKeyName(1, "InsertHeader_32x32.png");
            // 
            // gridControlFolder
            // 
            this.gridControlFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlFolder.Location = new System.Drawing.Point(0, 0);
            this.gridControlFolder.MainView = this.gridViewFolder;
            this.gridControlFolder.Name = "gridControlFolder";
            this.gridControlFolder.Size = new System.Drawing.Size(561, 162);
            this.gridControlFolder.TabIndex = 0;
            this.gridControlFolder.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewFolder});
            // 
            // gridViewFolder
            // 
            this.gridViewFolder.GridControl = this.gridControlFolder;
            this.gridViewFolder.Name = "gridViewFolder";
            this.gridViewFolder.OptionsBehavior.Editable = false;
            this.gridViewFolder.OptionsPrint.AutoWidth = false;
            this.gridViewFolder.OptionsSelection.MultiSelect = true;
            this.gridViewFolder.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridViewFolder.OptionsView.ColumnAutoWidth = false;
            this.gridViewFolder.OptionsView.ShowGroupPanel = false;
            this.gridViewFolder.OptionsView.ShowIndicator = false;
            // 
            // tabPageGrid
            // 
            this.tabPageGrid.Controls.Add(this.gridControl1);
            this.tabPageGrid.Location = new System.Drawing.Point(4, 23);
            this.tabPageGrid.Name = "tabPageGrid";
            this.tabPageGrid.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGrid.Size = new System.Drawing.Size(835, 316);
            this.tabPageGrid.TabIndex = 0;
            this.tabPageGrid.Text = "Grid View";
            this.tabPageGrid.UseVisualStyleBackColor = true;
            // 
            // SelectBomForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(843, 456);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectBomForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "SelectBomForm";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageFolder.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tl_Project)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectImageCollection)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFolder)).EndInit();
            this.tabPageGrid.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Public, so code outside the form can bind it. Its DataSource must be a List of
        /// WireOptionDbKeyData or HsgOptionDbKeyData, or the folder view and both grid pick paths
        /// find nothing.
        /// </summary>
        public DevExpress.XtraGrid.GridControl gridControl1;
        public DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageGrid;
        private System.Windows.Forms.TabPage tabPageFolder;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Public, like gridControl1. Its DataSource is read back as IList&lt;ProjectTreeItem&gt;
        /// by the click handler.
        /// </summary>
        public DevExpress.XtraTreeList.TreeList tl_Project;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ProjectName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn Description;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ListView listViewFolder;
        private DevExpress.XtraGrid.GridControl gridControlFolder;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewFolder;
        private System.Windows.Forms.ImageList imageList_ListViewFolder;
        private DevExpress.Utils.ImageCollection projectImageCollection;
        /// <summary>
        /// Stays null unless the designer adds components; Dispose checks for that.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
