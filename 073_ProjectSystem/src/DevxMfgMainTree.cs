/*
 * Shows manufacturing projects as a DevExpress tree with up to three levels: project roots (level
 * 0), folders (level 1) and designs (level 2). Every row holds seven cell values in the order of
 * the IDX constants, with the node id in column 0 and the level number in column 6. Most public
 * methods find a row with GetNodeById, which searches the "Id" column, and then read or write
 * cells through the IDX indexes. Multi-selection is limited to nodes under one root. A drag-drop
 * first rewrites parent ids in the stored MfgTree document and moves the visible nodes only if
 * that update succeeds.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NetDataPkg;
using CommPackage;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using CircuitDesignPackage.Document;
using ProjectSystem.Action;
using CircuitDesignPresentor.Action;
// using CircuitDesignPresentor.AccessConfig; (no file declares this namespace)
using CircuitDesignPresentor.Network;
// using CircuitDesignPackage.Database; (no file declares this namespace)
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage;
// using Lemonade.Utility; (no file declares this namespace)
using Localization;
using LocalizationPackage;

namespace ProjectSystem
{
    public class DevxMfgMainTree : TreeList, IProjectTree
    {
        /// <summary>
        /// Each index must match the position of its column in the AddRange call in AddColumns
        /// (col0 to col6), because every cell read and write goes through these indexes.
        /// </summary>
        public const int IDX_ID = 0;
        public const int IDX_SEQ = 1;
        public const int IDX_CODE = 2;
        public const int IDX_NAME = 3;
        public const int IDX_ITEMCODE = 4;
        public const int IDX_REV = 5;
        public const int IDX_LEVEL = 6;

        /// <summary>
        /// Created in the constructor and used only by AppendNode(CVTreeNode, int) to turn a stored
        /// tree node into row data.
        /// </summary>
        MfgTreeCompositor _compos = null;
        /// <summary>
        /// Backs the App property. AppendNode(ProjectDB) and AppendNode(ProjectDB, IEnumerable)
        /// pass it into new Project objects, so it should be set before either is called.
        /// </summary>
        IApp ft = null;

        /// <summary>
        /// Columns are built first, then options turn on smart filtering, a closable find panel,
        /// multi-select that keeps the selection on click, and node dragging. The two handlers
        /// enforce the selection and drop rules.
        /// </summary>
        public DevxMfgMainTree()
        {
            AddColumns();
            _compos = new MfgTreeCompositor(this);

            this.AllowDrop = true;
            this.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.OptionsView.ShowIndicator = false;
            this.OptionsBehavior.EnableFiltering = true;
            this.OptionsFilter.FilterMode = FilterMode.Smart;
            this.OptionsFind.AllowFindPanel = true;
            this.OptionsFind.ShowCloseButton = true;
            this.OptionsBehavior.KeepSelectedOnClick = true;
            this.OptionsSelection.MultiSelect = true;
            this.SelectionChanged += DevxMfgProjectTree_SelectionChanged;

            this.OptionsBehavior.DragNodes = true;
            this.DragDrop += DevxMfgProjectTree_DragDrop;
        }

        /// <summary>
        /// Only five columns get localized captions; Id and Level keep their fixed field names.
        /// </summary>
        public void Localize( IApp app )
        {
            Localization.MenuLocalizer loc = app.Localizer;
            SetColName(this.Columns[IDX_SEQ], loc.GetMenu(MenuStrings.Column_Seq));
            SetColName(this.Columns[IDX_CODE], loc.GetMenu(MenuStrings.Column_Code));
            SetColName(this.Columns[IDX_NAME], loc.GetMenu(MenuStrings.Column_ProjectName));
            SetColName(this.Columns[IDX_ITEMCODE], loc.GetMenu(MenuStrings.Column_ItemCode));
            SetColName(this.Columns[IDX_REV], loc.GetMenu(MenuStrings.Column_Rev));
        }

        /// <summary>
        /// Both the caption and the field name take the localized text. This is why the Id column
        /// is never passed here: GetNodeById depends on its field name staying "Id".
        /// </summary>
        void SetColName(TreeListColumn tlc, LocMenu lm)
        {
            if (tlc == null || lm == null)
                return;

            tlc.Caption = lm.Caption;
            tlc.FieldName = lm.Caption;
        }
        /// <summary>
        /// Counter that gives each created column a unique Name (col0, col1, ...). AddColumns
        /// clears the columns but not this counter, so a second call would continue from col7.
        /// </summary>
        int _id = 0;
        private void AddColumns()
        {
            Columns.Clear();

            TreeListColumn col0 = CreateTreeListColumn("Id", false, false);
            TreeListColumn col1 = CreateTreeListColumn("Seq.", true, false);
            TreeListColumn col2 = CreateTreeListColumn("Code", false, false);
            // Name, ItemCode and Rev are placed first, second and third on screen. Id, Code and
            // Level stay hidden and only carry data.
            TreeListColumn col3 = CreateTreeListColumn("Name", true, false); col3.MinWidth = 230; col3.VisibleIndex = 0;
            TreeListColumn col4 = CreateTreeListColumn("ItemCode", true, false); col4.MinWidth = 30; col4.VisibleIndex = 1;
            TreeListColumn col5 = CreateTreeListColumn("Rev.", true, false); col5.MinWidth = 30; col5.VisibleIndex = 2;
            TreeListColumn col6 = CreateTreeListColumn("Level", false, false);

            this.Columns.AddRange(new TreeListColumn[] { col0, col1, col2, col3, col4, col5, col6 });
        }

        TreeListColumn CreateTreeListColumn(string name, bool visible, bool allowEdit)
        {
            TreeListColumn col = new TreeListColumn();
            col.FieldName = name;
            col.Caption = name;
            col.Name = "col" + _id.ToString();
            col.Visible = visible;
            col.OptionsColumn.AllowEdit = allowEdit;
            _id++;
            return col;
        }

        /// <summary>
        /// 빈트리에 새 창조를 등록할 때 사용한다. 단 하나의 root node만 추가한다.
        /// 추가되는 node는 0 level이다.
        /// </summary>
        /// <param name="project"></param>
        public void AppendNode(ProjectDB project)
        {
            // Cells in IDX order: id, empty Seq and Code, name, empty ItemCode and Rev, and level
            // 0.
            object[] row = { project.Id, "", "", project.Name, "", "", 0 };
            TreeListNode node = this.AppendNode(row, null);
            node.StateImageIndex = 0;
            // A Project tag marks a project root. OpenProjects, OpenProjectMap and FindProject
            // recognize roots by this tag.
            node.Tag = new Project(App, project);
        }

        /// <summary>
        /// Loads the shared MfgTree document and has CVTreeBuilder append its nodes. The builder is
        /// seeded with the project object and image index 0 under the copied project's id. It gets
        /// its own new compositor rather than _compos.
        /// </summary>
        public void AppendNode(ProjectDB copyPrj, IEnumerable<DesignDB> designs)
        {
            bool isNotExist = false;
            CVTreeStructure cvTree = NetObjGetter.FindOneDocumentWithError<CVTreeStructure>(Tables.MfgTree, "MfgTree", Apps.ESS_CAD.ToString(), out isNotExist);
            // A missing or unreadable document leaves the tree unchanged, with no message.
            if (isNotExist || cvTree == null)
                return;

            Dictionary<int, int> levelToImgIdxMap = CVTreeBuilder.GetProjectTreeNodeLevelToImgIdxMap();
            Dictionary<string, object> nodeObjs = new Dictionary<string, object>();
            nodeObjs.Add(copyPrj.Id, new Project(App, copyPrj));

            Dictionary<string, int> nodeImageIdxs = new Dictionary<string, int>();
            nodeImageIdxs.Add(copyPrj.Id, 0);

            CVTreeBuilder builder = new CVTreeBuilder(cvTree, this, levelToImgIdxMap, nodeObjs, nodeImageIdxs, new MfgTreeCompositor(this));
            builder.Build();
        }

        /// <summary>
        /// Adds a folder row at level 1 with image 1 and an int tag of 1. Nothing happens when the
        /// parent id is not in the tree.
        /// </summary>
        public void AppendNode(DesignFolderNode fn)
        {
            TreeListNode parentNode = GetNodeById(fn.ParentNodeId);
            if (parentNode == null)
                return;
            TreeListNode tln = this.AppendNode(new object[] { fn.Id, "", "", fn.Name, "", "", 1 }, parentNode);
            tln.StateImageIndex = 1;
            tln.Tag = 1;
        }
        /// <summary>
        /// When ParentId matches no row, parentNode is null and the node is added as a new root.
        /// The tag holds the stored level as an int, not a Project.
        /// </summary>
        public void AppendNode(CVTreeNode cvtNode, int imageIdx)
        {
            if (cvtNode == null)
                return;
            TreeListNode parentNode = GetNodeById(cvtNode.ParentId);

            object nodeObj = _compos.GetNodeObj(cvtNode);
            TreeListNode tln = this.AppendNode(nodeObj, parentNode);
            tln.StateImageIndex = imageIdx;
            tln.Tag = cvtNode.Level;
            // Marking the new node selected changes the selection, which can run the
            // SelectionChanged handler.
            tln.Selected = true;

            // After an append the parent always has at least one child, so this expands the whole
            // parent branch whenever a parent exists.
            if (parentNode != null && parentNode.Nodes.Count > 0)
                parentNode.ExpandAll();
        }
        public void AppendDesignNode(string parentId, DesignDB design)
        {
            TreeListNode parentNode = GetNodeById(parentId);
            if (parentNode == null)
                return;

            string designCode = design.Code;
            if (!string.IsNullOrEmpty(designCode))
                designCode += design.StartCode.ToString();

            // Design rows leave Seq and Code empty, fill ItemCode and Revision, and store level 2.
            object[] row = { design.Id, "", "", design.Name, design.ItemCode, design.Revision, 2 };
            TreeListNode desNode = this.AppendNode(row, parentNode);
            desNode.Tag = 2;
            desNode.StateImageIndex = 2;
            // Image 3 marks a design that has an item code; without one it keeps image 2.
            if (!string.IsNullOrEmpty(design.ItemCode))
                desNode.StateImageIndex = 3;
            if (parentNode.Nodes.Count > 0)
                parentNode.ExpandAll();
        }

        public void RefreshProject(string projectId)
        {
            XtraMessageBox.Show("Not implemented yet!");
        }

        /// <summary>
        /// id에 대응되는 Node를 찾아 삭제한다.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool RemoveNode(string id)
        {
            // Deleting a node also removes its child rows. Returns false only when the id is not
            // found.
            TreeListNode node = GetNodeById(id);
            if (node == null)
                return false;

            this.DeleteNode(node);
            return true;
        }

        /// <summary>
        /// open된 프로젝트의 id와 이름을 tree 순서에 따라 
        /// 반환한다.
        /// </summary>
        /// <returns>pair (id, name) </returns>
        public Dictionary<string, string> OpenProjects()
        {
            // Only top-level rows are scanned, so the result follows root order. Rows without a
            // Project tag or a ProjectDB are skipped, and a repeated project id is added once.
            Dictionary<string, string> names = new Dictionary<string, string>();
            foreach (var dd in this.Nodes)
            {
                TreeListNode tln = dd as TreeListNode;
                if (tln == null)
                    continue;

                Project prj = tln.Tag as Project;
                if (prj == null)
                    continue;

                if (names.ContainsKey(prj.Id))
                    continue;

                ProjectDB db = prj.PDB;
                if (db == null)
                    continue;
                names.Add(db.Id, db.Name);
            }
            return names;
        }

        public Dictionary<string, ProjectDB> OpenProjectMap()
        {
            // Same scan as OpenProjects, but returns the whole ProjectDB for each root instead of
            // its name.
            Dictionary<string, ProjectDB> projMap = new Dictionary<string, ProjectDB>();
            foreach (var dd in this.Nodes)
            {
                TreeListNode tln = dd as TreeListNode;
                if (tln == null)
                    continue;

                Project prj = tln.Tag as Project;
                if (prj == null)
                    continue;

                if (projMap.ContainsKey(prj.Id))
                    continue;

                ProjectDB db = prj.PDB;
                if (db == null)
                    continue;
                projMap.Add(db.Id, db);
            }
            return projMap;
        }

        public IProject FindProject(string projectId)
        {
            TreeListNode node = GetNodeById(projectId);
            if (node == null)
                return null;

            // Folder and design rows carry int tags, so their ids return null here just like
            // unknown ids.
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
        /// Returns "" both for an unknown id and for a root, which has no parent.
        /// </summary>
        public string ParentNodeId(string id)
        {
            TreeListNode node = GetNodeById(id);
            if (node == null)
                return "";

            TreeListNode parentTln = node.ParentNode;
            if (parentTln == null)
                return "";

            return GetId(parentTln);
        }

        /// <summary>
        /// Returns an empty string when the id is not found.
        /// </summary>
        public string RootNodeId(string id)
        {
            TreeListNode node = GetNodeById(id);
            if (node == null)
                return "";
            // For a root node, GetRootNode returns the node itself, so a project id maps to
            // itself.
            TreeListNode rootTln = GetRootNode(node);

            string rootId = GetId(rootTln);
            return rootId;
        }

        public string SelectedProjectId
        {
            get
            {
                TreeListNode tln = HitNode;
                if (tln == null)
                    return "";

                // Uses the Level cell value, not the node's depth, so only rows stored with level
                // 0 count as projects.
                if (GetLevel(tln) == 0)
                {
                    return GetId(tln);
                }
                return "";
            }
        }

        public string SelectedId
        {
            get
            {
                TreeListNode tln = HitNode;
                if (tln == null)
                    return "";

                return GetId(tln);
            }
        }

        public int SelectedLevel
        {
            get
            {
                TreeListNode tln = HitNode;
                // -1 means nothing is focused or selected, since valid levels start at 0.
                if (tln == null)
                    return -1;

                return GetLevel(tln);
            }
        }

        public void SetColumnValues(string id, IEnumerable<KeyValuePair<int, object>> colIdxAndValues)
        {
            TreeListNode tln = GetNodeById(id);
            if (tln == null)
                return;

            int colCnt = this.Columns.Count;
            foreach (var dd in colIdxAndValues)
            {
                // Indexes at or past the column count are skipped one by one, so the remaining
                // pairs are still applied.
                if (dd.Key >= colCnt)
                    continue;
                tln.SetValue(this.Columns[dd.Key], dd.Value);
            }
        }

        public void SetColumnValue(string id, int columnIdx, object val)
        {
            TreeListNode tln = GetNodeById(id);
            if (tln == null)
                return;

            if (columnIdx >= this.Columns.Count)
                return;

            tln.SetValue(this.Columns[columnIdx], val);
        }

        public void SetName(string id, string name)
        {
            TreeListNode tln = GetNodeById(id);
            if (tln == null)
                return;

            tln.SetValue(this.Columns[IDX_NAME], name);
        }

        public void SetNodeImage(string id, int imageIdx)
        {
            TreeListNode node = GetNodeById(id);
            if (node == null)
                return;

            node.StateImageIndex = imageIdx;
        }

        /// <summary>
        /// Climbs ParentNode links until a node has no parent. A null input, or a node that is
        /// already a root, is returned as is.
        /// </summary>
        public TreeListNode GetRootNode(TreeListNode tln)
        {
            if (tln == null || tln.ParentNode == null)
                return tln;

            TreeListNode topTln = tln.ParentNode;
            while (true)
            {
                if (topTln.ParentNode == null)
                    break;
                topTln = topTln.ParentNode;
            }
            return topTln;
        }

        public TreeListNode GetNodeById(string id)
        {
            // Matches on the column whose FieldName is "Id" and gives null when no row has that
            // id.
            TreeListNode node = this.FindNodeByFieldValue("Id", id);
            return node;
        }

        public string GetId(TreeListNode n)
        {
            // Returns the ToString of whatever object the Id cell holds.
            object projId = n.GetValue(this.Columns[IDX_ID]);
            return projId.ToString();
        }

        public string GetName(TreeListNode n)
        {
            object nObj = n.GetValue(this.Columns[IDX_NAME]);
            return nObj.ToString();
        }

        public string GetItemCode(TreeListNode n)
        {
            object icObj = n.GetValue(this.Columns[IDX_ITEMCODE]);
            return icObj.ToString();
        }

        public string GetRevision(TreeListNode n)
        {
            object revObj = n.GetValue(this.Columns[IDX_REV]);
            return revObj.ToString();
        }

        public int GetLevel(TreeListNode n)
        {
            object lvlObj = n.GetValue(this.Columns[IDX_LEVEL]);
            // Direct unboxing, so the Level cell must hold an int. The AppendNode overloads shown
            // store the literals 0, 1 and 2.
            return (int)lvlObj;
        }

        public TreeListNode HitNode
        {
            get
            {
                // Returns the single selected node when exactly one is selected; with none or
                // several it falls back to the focused node.
                int selectedCnt = this.Selection.Count;
                if (selectedCnt == 0 || selectedCnt > 1)
                    return this.FocusedNode;

                TreeListNode tln = this.Selection[0];
                return tln;
            }
        }

        #region Event Handlers

        public IApp App { get => ft; set => ft = value; }

        /// <summary>
        /// With exactly one node selected nothing is checked. Otherwise the distinct roots of the
        /// selected nodes are counted. Example: a folder and a design under project A give one
        /// root, so the selection stays. Root A plus a design under A also give one root, but root
        /// A is removed. Nodes under A and B give two roots, and the selection is cleared. An empty
        /// selection also ends in Clear.
        /// </summary>
        private void DevxMfgProjectTree_SelectionChanged(object sender, EventArgs e)
        {
            if (this.Selection.Count == 1)
                return;

            Dictionary<string, int> checkPoints = new Dictionary<string, int>();
            List<TreeListNode> sameProjNodes = new List<TreeListNode>();

            foreach (object obj in this.Selection)
            {
                TreeListNode tln = obj as TreeListNode;
                if (tln.Level == 0)
                    sameProjNodes.Add(tln);

                // Stops scanning once three distinct roots are found; the result is already "more
                // than one project".
                if (checkPoints.Count > 2)
                {
                    break;
                }
                TreeListNode rootNode = GetRootNode(tln);
                string rootId = GetId(rootNode);
                if (!checkPoints.ContainsKey(rootId))
                    checkPoints.Add(rootId, 0);
            }
            bool isAllSelectedSameProj = (checkPoints.Count == 1);
            if (isAllSelectedSameProj)
            {
                foreach (TreeListNode oneNode in sameProjNodes)
                {
                    this.Selection.Remove(oneNode);
                }
            }
            else
            {
                this.Selection.Clear();
            }
        }

        private void DevxMfgProjectTree_DragDrop(object sender, DragEventArgs e)
        {
            // Drops rejected by the checks below return with no effect and leave the tree as it
            // was.
            e.Effect = DragDropEffects.None;

            if (this.Selection.Count == 0)
                return;

            TreeList tl = sender as TreeList;
            Point p = tl.PointToClient(new Point(e.X, e.Y));
            TreeListNode tlnSelectedNode = e.Data.GetData(typeof(TreeListNode)) as TreeListNode;
            TreeListNode dropBelow = tl.CalcHitInfo(p).Node;
            if (dropBelow == null)
                return;
            // A design (level 2) cannot become a parent; drops only land on project or folder
            // rows.
            if (GetLevel(dropBelow) == 2)
                return;
            TreeListNode rootTlnOfDropPoint = GetRootNode(dropBelow);
            TreeListNode rootTlnOfSrcNode = GetRootNode(this.Selection[0]);
            // Compares the drop target's root with the root of the first selected node, so moves
            // never cross projects.
            if (rootTlnOfDropPoint.Id != rootTlnOfSrcNode.Id)
                return;

            List<TreeListNode> movingHighestNodes = ExtractHighNodesInSelection();

            // The stored document is updated first, and the visible nodes move only on success, so
            // the screen does not show a hierarchy that was not saved.
            bool updated = UpdateHierarchy(movingHighestNodes, dropBelow);
            if( !updated )
            {
                System.Diagnostics.Debug.WriteLine( "Fail to update hierarchy!" );
            }
            else
            {
                foreach (TreeListNode oneNode in movingHighestNodes)
                {
                    tl.MoveNode(oneNode, dropBelow);
                }
            }
        }

        /// <summary>
        /// Keeps each selected node whose parent is not also selected, so a child moves along with
        /// its selected ancestor. Example: selecting folder F and its design D returns [F] only.
        /// Root nodes have no parent and are never returned.
        /// </summary>
        private List<TreeListNode> ExtractHighNodesInSelection()
        {
            List<TreeListNode> highNodes = new List<TreeListNode>();
            foreach (object obj in this.Selection)
            {
                TreeListNode otln = obj as TreeListNode;
                if (otln.ParentNode != null)
                {
                    if (this.Selection.Contains(otln.ParentNode))
                        continue;
                    highNodes.Add(otln);
                }
            }
            return highNodes;
        }

        /// <summary>
        /// Reloads the whole MfgTree document, sets each moving node's ParentId to the target id,
        /// and sends the document back. It fails when the target project id or target id is empty,
        /// the document cannot be read, or the target is not in it. Moving nodes that are not in
        /// the document are skipped.
        /// </summary>
        private bool UpdateHierarchy(List<TreeListNode> moveNodes, TreeListNode targetNode)
        {
            TreeListNode project = GetRootNode(targetNode);
            string projId = GetId(project);
            if (string.IsNullOrEmpty(projId))
                return false;

            string targetNodeId = GetId(targetNode);
            if (string.IsNullOrEmpty(targetNodeId))
                return false;

            bool isNotExist = false;
            CVTreeStructure cvTree = NetObjGetter.FindOneDocumentWithError<CVTreeStructure>(Tables.MfgTree, "MfgTree", Apps.ESS_CAD.ToString(), out isNotExist);
            if (isNotExist || cvTree == null)
                return false;

            if (!cvTree.Nodes.ContainsKey(targetNodeId))
                return false;

            CVTreeNode tptn = cvTree.Nodes[targetNodeId];
            foreach (TreeListNode oneNode in moveNodes)
            {
                TreeListNode topTln = GetRootNode(oneNode);
                string topId = GetId(topTln);
                // A moving node from another root stops the whole update before anything is sent,
                // so the stored document stays as it was.
                if (!topId.Equals(projId))
                    return false;
                string sclipId = GetId(oneNode);
                if (!cvTree.Nodes.ContainsKey( sclipId ) )
                    continue;

                CVTreeNode ptpn = cvTree.Nodes[sclipId];
                ptpn.ParentId = targetNodeId;
            }
            bool success = NetObjUtil.SendUpdate(Tables.MfgTree, cvTree, Apps.ESS_CAD.ToString());
            return success;
        }

        private void SetSequence(TreeListNode n, object sequenceNumber)
        {
            n.SetValue(this.Columns[IDX_NAME], sequenceNumber);
        }
        #endregion
    }
}
