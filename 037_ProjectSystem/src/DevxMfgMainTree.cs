/*
 * Shows manufacturing projects as a multi-select DevExpress tree whose rows are seven-value arrays
 * indexed by the IDX_ constants, with level 0 for projects, 1 for folders and 2 for designs in the
 * appenders written here. Nodes are found by the "Id" column value, so the lookup, setter and
 * navigation methods start with GetNodeById and do nothing, or return an empty or negative value,
 * when the id is not in the tree. Whole subtrees come from a stored "MfgTree" tree-structure
 * document read through NetObjGetter and handed to CVTreeBuilder with this tree and a
 * MfgTreeCompositor. Dragging selected nodes rewrites their parent ids in that same document and
 * saves it, and the visible nodes move only when the save reports success. The SelectionChanged
 * handler keeps multi-selections inside a single project root.
 */
namespace ProjectSystem
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using CircuitDesignPackage.Document;
    using CircuitDesignPackage.Foundation;
    // using CircuitDesignPackage.Network; (no file declares this namespace)
    using LocalizationPackage;
    using Localization;

    using DevExpress.XtraEditors;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraGrid;

    using ProjectSystem.Action;
    using CircuitDesignPackage.Misc;
    using CircuitDesignPresentor.Action;
    using CircuitDesignPresentor.Network;
    // using Lemonade.Utility.ExtensionMethods; (no file declares this namespace)
    using System.Linq;
    using System.Windows.Forms.VisualStyles;
    using MongoDB.Driver.Builders;
    using MongoDB.Driver;
    using NetDataPkg;
    using CommPackage;
    // using Lemonade.Utility.Data; (no file declares this namespace)
    // using Lemonade.Utility; (no file declares this namespace)
    /// <summary>
    /// Tree of manufacturing projects, folders and designs. Every node row holds seven values in
    /// column order Id, Seq, Code, Name, ItemCode, Rev, Level, and nodes are looked up by the Id
    /// column value.
    /// </summary>
    public class DevxMfgMainTree : DevExpress.XtraTreeList.TreeList, IProjectTree
    {
        /// <summary>
        /// Column positions; they must match the order in which AddColumns adds the columns and the
        /// order of every row array passed to AppendNode.
        /// </summary>
        public const int IDX_ID = 0;
        public const int IDX_SEQ = 1;
        public const int IDX_CODE = 2;
        public const int IDX_NAME = 3;
        public const int IDX_ITEMCODE = 4;
        public const int IDX_REV = 5;
        public const int IDX_LEVEL = 6;
        /// <summary>
        /// Builds row arrays for CVTreeNode entries; it is created in the constructor after
        /// AddColumns, so the columns already exist.
        /// </summary>
        MfgTreeCompositor _compos = null;
        /// <summary>
        /// Running counter used only to give each created column a distinct name: col0, col1, and
        /// so on.
        /// </summary>
        int _id = 0;

        public DevxMfgMainTree()
            : base()
        {
            // Columns must exist before any node is appended, because each row array is mapped
            // onto the columns by position.
            AddColumns();
            _compos = new MfgTreeCompositor(this);


            this.AllowDrop = true;
            this.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.OptionsView.ShowIndicator = false;
            this.OptionsBehavior.EnableFiltering = true; // 필터 사용
            this.OptionsFilter.FilterMode = FilterMode.Smart;
            this.OptionsFind.AllowFindPanel = true;
            this.OptionsFind.ShowCloseButton = true;

            this.OptionsBehavior.KeepSelectedOnClick = true;
            this.OptionsSelection.MultiSelect = true;

            // SelectionChanged prunes multi-selections so they stay inside one project, and
            // DragDrop saves and then performs moves.
            this.SelectionChanged += DevxMfgProjectTree_SelectionChanged;

            this.OptionsBehavior.DragNodes = true;
            this.DragDrop += DevxMfgProjectTree_DragDrop;
        }

        public void Localize(IApp app)
        {
            MenuLocalizer locFactory = app.Localizer;
            // The Id and Level columns are not touched, so GetNodeById keeps finding nodes by the
            // "Id" field name after localization.
            SetColName(this.Columns[IDX_SEQ], locFactory.GetMenu( MenuStrings.Seq_));
            SetColName(this.Columns[IDX_CODE], locFactory.GetMenu(MenuStrings.Code));
            SetColName(this.Columns[IDX_NAME], locFactory.GetMenu(MenuStrings.Name));
            SetColName(this.Columns[IDX_ITEMCODE], locFactory.GetMenu(MenuStrings.Item_Code));
            SetColName(this.Columns[IDX_REV], locFactory.GetMenu(MenuStrings.Revision));
        }

        /// <summary>
        /// Sets both the caption and the field name to the localized text; a null column or a
        /// missing menu entry leaves the column unchanged.
        /// </summary>
        void SetColName(TreeListColumn tlc, LocMenu lm)
        {
            if (tlc == null || lm == null)
                return;
            tlc.Caption = lm.Caption;
            tlc.FieldName = lm.Caption;
        }
        void AddColumns()
        {
            this.Columns.Clear();
            // Only Seq., Name, ItemCode and Rev. are visible; Id, Code and Level stay hidden but
            // still hold the values used for lookup and level checks.
            TreeListColumn idCol = CreateTreeListColumn("Id", false, false);
            TreeListColumn seqCol = CreateTreeListColumn("Seq.", true, false);
            TreeListColumn codeCol = CreateTreeListColumn("Code", false, false);
            TreeListColumn NameCol = CreateTreeListColumn("Name", true, false);
            NameCol.MinWidth = 230;
            // Name, ItemCode and Rev. are displayed first, second and third, whatever their
            // position in the column collection.
            NameCol.VisibleIndex = 0;
            TreeListColumn itemCode = CreateTreeListColumn("ItemCode", true, false);
            itemCode.MinWidth = 30;
            itemCode.VisibleIndex = 1;
            TreeListColumn rev = CreateTreeListColumn("Rev.", true, false);
            rev.MinWidth = 30;
            rev.VisibleIndex = 2;
            TreeListColumn levelCol = CreateTreeListColumn("Level", false, false);

            this.Columns.AddRange(new TreeListColumn[] { 
                        idCol, 
                        seqCol,
                        codeCol,
                        NameCol,
                        itemCode,
                        rev,
                        levelCol});
        }
        TreeListColumn CreateTreeListColumn(string name, bool visible, bool allowEdit)
        {
            TreeListColumn tlc = new TreeListColumn();
            tlc.FieldName = name;
            tlc.Caption = name;
            // Names come from _id, so the seven columns made by the first AddColumns call are
            // named col0 through col6.
            tlc.Name = "col" + _id.ToString();
            tlc.Visible = visible;
            tlc.OptionsColumn.AllowEdit = allowEdit;
            _id++;
            return tlc;
        }


        public void AppendNode(ProjectDB project)
        {
            // Project row: the id goes in the Id column, and level 0 marks it as a root; Seq, Code
            // and ItemCode stay empty.
            object[] objects = new object[] { project.Id, "", "", project.Name, "", project.Revision, 0 };
            TreeListNode node = this.AppendNode(objects, null);

            node.StateImageIndex = 0;
            // The Tag holds a Project wrapper, which OpenProjects, OpenProjectMap and FindProject
            // read back.
            node.Tag = new Project(App, project);
        }

        /// <summary>
        /// Rebuilds a project subtree from the stored "MfgTree" structure document, using maps that
        /// tie the project id to a new Project wrapper and to its revision.
        /// </summary>
        public void AppendNode(ProjectDB copyPrj, IEnumerable<DesignDB> designs)
        {
            bool bRet = false;
            // The database name is derived from the configured domain and the Configuration app
            // name in the same way as in UpdateHierarchy, so both read and write the same
            // document.
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Configuration.ToString());
            CVTreeStructure cvts = NetObjGetter.FindDocument<CVTreeStructure>(dbName, NetDataPkg.CollectionNames.CVTreeStructure, "MfgTree", out bRet, null);

            // A set bRet flag or a missing document ends the call without adding any node.
            if (bRet || cvts == null)
                return;

            Dictionary<int, int> levelToImgIdxMap = CVTreeBuilder.GetProjectTreeNodeLevelToImgIdxMap();
            Dictionary<string, object> projectIdToProjectObjMap = new Dictionary<string, object>();
            projectIdToProjectObjMap.Add(copyPrj.Id, new Project(App, copyPrj));

            Dictionary<string, string> projectIdToProjectRevMap = new Dictionary<string, string>();
            projectIdToProjectRevMap.Add(copyPrj.Id, copyPrj.Revision);

            // The builder receives this tree and a new compositor for it, plus single-entry maps
            // for the copied project.
            CVTreeBuilder cvtBuilder = new CVTreeBuilder(cvts, this, levelToImgIdxMap, projectIdToProjectObjMap, projectIdToProjectRevMap, new MfgTreeCompositor(this));
            cvtBuilder.Build();
        }


        public void AppendNode(DesignFolderNode fn)
        {
            // Folders attach only under an existing node; an unknown ParentNodeId adds nothing.
            TreeListNode pNode = GetNodeById(fn.ParentNodeId);
            if (pNode == null)
                return;

            // Folder row at level 1 with image 1; unlike the project row, its Tag holds the int 1
            // rather than a Project.
            TreeListNode addedNode = this.AppendNode(new object[] { fn.Id, "", "", fn.Name, "", "", 1 }, pNode);
            addedNode.StateImageIndex = 1;
            addedNode.Tag = 1;
        }
        /// <summary>
        /// A null or unknown ParentId yields a null parent, so the node is appended at root level.
        /// </summary>
        public void AppendNode(CVTreeNode cvtNode, int imageIdx)
        {
            if (cvtNode == null)
                return;

            TreeListNode parent = GetNodeById(cvtNode.ParentId);
            var nodeObj = _compos.GetNodeObj(cvtNode);
            TreeListNode addedNode = this.AppendNode(nodeObj, parent);
            addedNode.StateImageIndex = imageIdx;
            // The Tag takes the node's level, while the row's cells come from the compositor's
            // array.
            addedNode.Tag = cvtNode.Level;
            // Each newly appended node is selected, and its parent is expanded so the node is
            // visible.
            addedNode.Selected = true;

            if (parent != null && parent.Nodes.Count > 0)
                parent.ExpandAll();
        }

        public void AppendDesignNode(string parentId, DesignDB design)
        {
            TreeListNode pNode = GetNodeById(parentId);

            if (pNode == null)
                return;

            string code = design.Code;

            if (!string.IsNullOrEmpty(code))
                code += design.StartCode.ToString();

            // Design row at level 2; a design with a non-empty ItemCode gets image 3, and any
            // other design gets image 2.
            object[] objects = new object[] { design.Id, "", "", design.Name, design.ItemCode, design.Revision, 2 };
            TreeListNode addedNode = this.AppendNode(objects, pNode);
            addedNode.Tag = 2;
            addedNode.StateImageIndex = 2;
            if (!string.IsNullOrEmpty(design.ItemCode))
                addedNode.StateImageIndex = 3;

            // Expanding after each append keeps the new design visible under its parent.
            if (pNode.Nodes.Count > 0)
                pNode.ExpandAll();
        }

        public void RefreshProject(string projectId)
        {
            XtraMessageBox.Show("Not implemented yet!");
        }

        /// <summary>
        /// Returns false when the id is not found, and true once the node is deleted.
        /// </summary>
        public bool RemoveNode(string id)
        {
            TreeListNode tln = GetNodeById(id);
            if (tln == null)
                return false;
            this.DeleteNode(tln);
            return true;
        }

        /// <summary>
        /// Scans only top-level nodes whose Tag is a Project with a loaded ProjectDB and returns
        /// id-to-name pairs; folder and design rows are never visited.
        /// </summary>
        public Dictionary<string, string> OpenProjects()
        {
            Dictionary<string, string> openProjects = new Dictionary<string, string>();
            foreach (var node in Nodes)
            {
                TreeListNode prjNode = node as TreeListNode;
                if (prjNode == null)
                    continue;
                
                Project project = prjNode.Tag as Project;
                if (project == null)
                    continue;


                // Skips a project whose id was already added, so duplicate project rows yield one
                // entry.
                if (openProjects.ContainsKey(project.Id))
                    continue;

                ProjectDB prj = project.PDB;
                if (prj == null)
                    continue;
                openProjects.Add(prj.Id, prj.Name);

            }
            return openProjects;
        }
        /// <summary>
        /// Runs the same scan as OpenProjects, but maps each id to its ProjectDB instead of its
        /// name.
        /// </summary>
        public Dictionary<string, ProjectDB> OpenProjectMap()
        {
            Dictionary<string, ProjectDB> openProjects = new Dictionary<string, ProjectDB>();
            foreach (var node in Nodes)
            {
                TreeListNode prjNode = node as TreeListNode;
                if (prjNode == null)
                    continue;

                Project project = prjNode.Tag as Project;
                if (project == null)
                    continue;


                if (openProjects.ContainsKey(project.Id))
                    continue;

                ProjectDB prj = project.PDB;
                if (prj == null)
                    continue;
                openProjects.Add(prj.Id, prj);
            }
            return openProjects;
        }

        public IProject FindProject(string projectId)
        {
            // Returns null both for an unknown id and for a node whose Tag is not an IProject,
            // such as the folder and design rows added here.
            TreeListNode node = GetNodeById(projectId);
            if (node == null)
                return null;

            return node.Tag as IProject;
        }

        public string ProjectName(string projectId)
        {
            TreeListNode node = GetNodeById(projectId);
            if (node == null)
                return "";
            return GetName(node);
        }
        /// <summary>
        /// Returns an empty string for an unknown id and for a root node, which has no parent.
        /// </summary>
        public string ParentNodeId(string id)
        {
            TreeListNode node = GetNodeById(id);
            if (node == null)
                return "";

            TreeListNode PNode = node.ParentNode;

            if (PNode == null)
                return "";

            return GetId(PNode);
        }
        public string RootNodeId(string id)
        {
            // An unknown id gives a null node, GetRootNode passes null through, and GetId catches
            // the failure, so the result is an empty string.
            TreeListNode node = GetNodeById(id);
            TreeListNode rootNode = GetRootNode(node);

            string rootId = GetId(rootNode);
            return rootId;
        }

        /// <summary>
        /// Returns the acting node's id only when its Level column holds 0; any other level, or no
        /// node, gives an empty string.
        /// </summary>
        public string SelectedProjectId
        {
            get
            {
                TreeListNode node = this.HitNode;
                if (node == null)
                    return "";

                if (GetLevel(node) == 0)
                {
                    return GetId(node);
                }
                else
                {
                    return "";
                }
            }
        }
        public string SelectedId
        {
            get
            {
                TreeListNode node = this.HitNode;
                if (node == null)
                    return "";
                return GetId(node);
            }
        }

        /// <summary>
        /// Returns -1 when no node is available or when the Level value is not an int.
        /// </summary>
        public int SelectedLevel
        {
            get
            {
                TreeListNode node = this.HitNode;
                if (node == null)
                    return -1;
                return GetLevel(node);
            }
        }
        /// <summary>
        /// Values are written by column position, and keys at or beyond the column count are
        /// skipped, so {(3, "A"), (9, "B")} sets only Name to "A".
        /// </summary>
        public void SetColumnValues(string id, IEnumerable<KeyValuePair<int, object>> colIdxAndValues)
        {
            TreeListNode node = GetNodeById(id);

            if (node == null)
                return;

            int cc = this.Columns.Count;
            foreach (var pair in colIdxAndValues)
            {
                if (pair.Key >= cc)
                    continue;
                node.SetValue(this.Columns[pair.Key], pair.Value);
            }
        }

        public void SetColumnValue(string id, int columnIdx, object val)
        {
            TreeListNode node = GetNodeById(id);

            if (node == null)
                return;
            if (columnIdx >= this.Columns.Count)
                return;


            node.SetValue(this.Columns[columnIdx], val);
        }
        public void SetName(string id, string name)
        {
            TreeListNode node = GetNodeById(id);
            if (node == null)
                return;

            // Unknown ids are ignored.
            node.SetValue(this.Columns[IDX_NAME], name);
        }
        public void SetNodeImage(string id, int imageIdx)
        {
            TreeListNode node = GetNodeById(id);
            if (node == null)
                return;

            node.StateImageIndex = imageIdx;
        }


        /// <summary>
        /// Walks ParentNode links upward until it reaches a node with no parent; a root passed in
        /// is returned as is.
        /// </summary>
        public TreeListNode GetRootNode(TreeListNode tln)
        {
            if (tln == null)
                return null;

            if (tln.ParentNode == null)
                return tln;

            TreeListNode ptln = tln.ParentNode;
            while (true)
            {
                if (ptln.ParentNode == null)
                    break;
                ptln = ptln.ParentNode;
            }
            return ptln;
        }
        public TreeListNode GetNodeById(string id)
        {
            // Searches by the Id column's field name, so it depends on that column keeping the
            // field name "Id".
            TreeListNode node = FindNodeByFieldValue("Id", id);
            return node;
        }

        public string GetId(TreeListNode n)
        {
            try
            {
                // Any failure, such as a null node or a null cell value, is turned into an empty
                // string.
                object o = n.GetValue(this.Columns[IDX_ID]);
                return o.ToString();
            }
            catch (Exception e)
            { return String.Empty; }
        }

        public string GetName(TreeListNode n)
        {
            // Unlike GetId, these readers throw when the node or its cell value is null.
            object o = n.GetValue(this.Columns[IDX_NAME]);
            return o.ToString();
        }

        public string GetItemCode(TreeListNode n)
        {
            object o = n.GetValue(this.Columns[IDX_ITEMCODE]);
            return o.ToString();
        }

        public string GetRevision(TreeListNode n)
        {
            object o = n.GetValue(this.Columns[IDX_REV]);
            return o.ToString();
        }

        public int GetLevel(TreeListNode n)
        {
            try
            {
                // The unboxing cast needs the cell to hold an int, as the row arrays built in this
                // class do; anything else returns -1.
                object o = n.GetValue(this.Columns[IDX_LEVEL]);
                return (int)o;
            }
            catch (Exception e)
            { return -1; }
        }

        /// <summary>
        /// With exactly one selected node, that node is used; with none or several, the focused
        /// node is used instead.
        /// </summary>
        public TreeListNode HitNode
        {
            get
            {
                int cnt = this.Selection.Count;
                if (cnt == 0 || cnt > 1)
                    return this.FocusedNode;
                else
                {
                    TreeListNode node = Selection[0];
                    return node;
                }
            }
        }
        /// <summary>
        /// Passed into each Project wrapper that the AppendNode overloads create.
        /// </summary>
        public IApp App
        {
            get;
            set;
        }

        void DevxMfgProjectTree_SelectionChanged(object sender, EventArgs e)
        {
            // A single selection is accepted as is.
            if (this.Selection.Count == 1)
                return;

            // Collects the selected root rows and the distinct root ids of all selected nodes; the
            // scan stops early once three distinct roots are recorded.
            List<TreeListNode> levelZeroNodeList = new List<TreeListNode>();
            Dictionary<string, int> rootIdDic = new Dictionary<string, int>();

            foreach (var item in this.Selection)
            {
                TreeListNode node = item;
                if (node.Level == 0)
                    levelZeroNodeList.Add(node);

                if (rootIdDic.Count > 2)
                    break;

                TreeListNode root = GetRootNode(node);
                string rootId = GetId(root);

                if (!rootIdDic.ContainsKey(rootId))
                    rootIdDic.Add(rootId, 0);
            }
            // If all selected nodes share one root, the root rows are deselected so only
            // descendants remain: selecting project P and two of its folders leaves the two
            // folders. Selections that span several projects, and empty ones, are cleared.
            bool sameSelection = rootIdDic.Count == 1;
            if (sameSelection)
            {
                foreach (TreeListNode lvn in levelZeroNodeList)
                {
                    this.Selection.Remove(lvn);
                }
            }
            else
            {
                this.Selection.Clear();
            }
        }
        void DevxMfgProjectTree_DragDrop(object sender, DragEventArgs e)
        {

            // The drop effect is reset, and the move is made directly through MoveNode below.
            e.Effect = DragDropEffects.None;

            if (this.Selection.Count == 0)
                return;

            TreeList sourceControl = sender as TreeList;
            Point p = sourceControl.PointToClient(new Point(e.X, e.Y));

            TreeListNode dragNode = e.Data.GetData(typeof(TreeListNode)) as TreeListNode;
            TreeListNode targetNode = sourceControl.CalcHitInfo(p).Node;
            if (targetNode == null)
                return;

            // Level-2 rows cannot receive children, so a drop onto a design is ignored.
            if (GetLevel(targetNode) == 2)
                return;

            // The drop target and the first selected node must belong to the same project root,
            // compared by node Id.
            TreeListNode sourceRoot = GetRootNode(targetNode);
            TreeListNode targetRoot = GetRootNode(this.Selection[0]);
            if (!sourceRoot.Id.Equals(targetRoot.Id))
                return;

            // Only the topmost selected nodes are moved, since their selected descendants move
            // along with them.
            List<TreeListNode> moveNodeList = ExtractHighNodesInSelection();
            // A node cannot be moved under itself or under one of its own descendants.
            foreach (TreeListNode moveItem in moveNodeList)
            {
                if (targetNode == moveItem || targetNode.HasAsParent(moveItem)) return;
            }

            // The stored structure is updated first, and the visible tree changes only when the
            // save succeeds, so the two stay in step.
            bool updated = UpdateHierarchy(moveNodeList, targetNode);
            if (!updated)
            {
                System.Diagnostics.Debug.WriteLine("Fail to update hierarchy!");
            }
            else
            {
                foreach (TreeListNode moveItem in moveNodeList)
                {
                    sourceControl.MoveNode(moveItem, targetNode);
                }
            }

        }

        /// <summary>
        /// Keeps each selected node whose parent is not also selected; root nodes have no parent
        /// and are never added. For example, selecting folder F and its design D gives just F.
        /// </summary>
        List<TreeListNode> ExtractHighNodesInSelection()
        {
            List<TreeListNode> highNodeList = new List<TreeListNode>();

            foreach (var item in this.Selection)
            {
                TreeListNode node = item;

                if (node.ParentNode != null)
                {
                    if (this.Selection.Contains(node.ParentNode))
                        continue;
                    highNodeList.Add(node);
                }
            }
            return highNodeList;
        }
        /// <summary>
        /// Sets the stored parent id of each moved node to the target's id, saves the whole
        /// "MfgTree" document, and returns whether the send succeeded.
        /// </summary>
        bool UpdateHierarchy(List<TreeListNode> moveNodes, TreeListNode targetNode)
        {
            TreeListNode tRoot = GetRootNode(targetNode);
            string rootId = GetId(tRoot);

            if (string.IsNullOrEmpty(rootId))
                return false;

            string targetNodeId = GetId(targetNode);

            if (string.IsNullOrEmpty(targetNodeId))
                return false;

            bool bRet = false;

            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Configuration.ToString());
            CVTreeStructure cvts = NetObjGetter.FindDocument<CVTreeStructure>(dbName, NetDataPkg.CollectionNames.CVTreeStructure, "MfgTree", out bRet, null);
            CVTreeNode addTargetTreeNode;
            // Returns false without saving when the read flag is set, the document is missing, or
            // the target node has no entry in it.
            if (bRet || cvts == null || !cvts.Nodes.ContainsKey(targetNodeId))
                return false;

            addTargetTreeNode = cvts.Nodes[targetNodeId];


            foreach (var item in moveNodes)
            {
                TreeListNode tln = GetRootNode(item);
                string rootNodeId = GetId(tln);

                // A moved node from a different project root aborts the update before anything is
                // saved.
                if (!rootNodeId.Equals(rootId))
                    return false;

                string movedNodeId = GetId(item);
                // Nodes with no entry in the stored structure are skipped here, but the caller
                // still moves them in the tree.
                if (!cvts.Nodes.ContainsKey(movedNodeId))
                    continue;


                CVTreeNode movedTreeNode = cvts.Nodes[movedNodeId];
                movedTreeNode.ParentId = targetNodeId;
            }
            // One message carries a single save query for the full structure, and bSend becomes
            // the return value.
            bool bSend; NetObjUtil.Send(new NetDataAccess.NetMessage(AccessConfigService.AccessConfiguration.User) { Queries = { NetQueryCreator.Save(dbName, NetDataPkg.CollectionNames.CVTreeStructure, cvts, false) } }, true, out bSend);
            return bSend;
        }

        void SetSequence(TreeListNode n, object sequenceNumber)
        {
            n.SetValue(this.Columns[IDX_NAME], sequenceNumber);
        }
    }
}
