/*
 * A DevExpress tree list that shows manufacturing projects as top-level rows, with folders and
 * designs beneath them, and lets users rearrange the sub-nodes by drag and drop. Each row holds
 * seven values in fixed column order (Id, Seq, Code, Name, ItemCode, Rev, Level), and all lookups
 * go through the Id column. Rows are added directly, or from the stored "MfgTree" CVTreeStructure
 * document through CVTreeBuilder. A drop first rewrites ParentId in that stored document and saves
 * it, and only on success moves the rows on screen. The selection handler keeps multi-selections
 * inside a single top-level node.
 */
namespace ProjectSystem
{
    using System;
    using System.Collections.Generic;

    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;

    using Localization;
    using CircuitDesignPackage.Document;

    using ProjectSystem.Action;
    using System.Collections.Concurrent;
    using System.Windows.Forms;
    using System.Diagnostics;
    using NetDataAccess;
    using System.Drawing;
using DevExpress.XtraEditors;
using System.Linq;
using CircuitDesignPresentor.Network;
using CircuitDesignPackage.Misc;

    /// <summary>
    /// A tree UI for project root node.
    /// </summary>
    public class DevxSubMainTree : TreeList, IProjectTree
    {
        #region Formal tree columns.
        /// <summary>
        /// These indexes match the order in which AddColumns adds the columns, and every row array
        /// built here follows the same order.
        /// </summary>
        public const int IDX_ID = 0;
        public const int IDX_SEQ = 1;
        public const int IDX_CODE = 2;
        public const int IDX_NAME = 3;
        // optional fields.
        public const int IDX_ITEMCODE = 4;
        public const int IDX_REV = 5;

        /// <summary>
        /// Level column values: 0 marks a project row, 1 a folder row and 2 a design row;
        /// SelectedProjectId and the drop handler branch on these.
        /// </summary>
        public const int IDX_LEVEL = 6;
        #endregion

        /// <summary>
        /// Builds the row value arrays for AppendNode(CVTreeNode, int).
        /// </summary>
        private SubTreeCompositor _compos;
        /// <summary>
        /// Counter that gives each created column a distinct Name, col0 to col6 after the
        /// constructor.
        /// </summary>
        private int _id = 0;
        public DevxSubMainTree()
        {
            // Columns are created before anything else, so the IDX_ constants are valid before the
            // compositor or any caller touches the tree.
            AddColumns();
            _compos = new SubTreeCompositor(this);

            this.AllowDrop = true;
            this.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.OptionsView.ShowIndicator = false;
            this.OptionsBehavior.EnableFiltering = true;
            this.OptionsFilter.FilterMode = FilterMode.Extended;
            this.OptionsFind.AllowFindPanel = true;
            this.OptionsFind.ShowCloseButton = true;
            this.OptionsBehavior.KeepSelectedOnClick = true;
            // Multi-select is on, so the SelectionChanged handler below is what limits a selection
            // to one top-level node.
            this.OptionsSelection.MultiSelect = true;

            this.SelectionChanged += DevxMfgProjectTree_SelectionChanged;
            
            OptionsBehavior.DragNodes = true;
            // Drops are handled in DevxMfgProjectTree_DragDrop, which saves the new parent to the
            // database before moving any row.
            DragDrop += DevxMfgProjectTree_DragDrop;
        }

        public void Localize(IApp app)
        {
            Localization.MenuLocalizer locMenu = app.Localizer;
            // The Id and Level columns are not renamed, so their FieldName stays "Id", which
            // GetNodeById looks up by name.
            SetColName(base.Columns[IDX_SEQ],  locMenu.GetMenu(LocalizationPackage.MenuStrings.Sequence));
            SetColName(base.Columns[IDX_CODE], locMenu.GetMenu(LocalizationPackage.MenuStrings.Code));
            SetColName(base.Columns[IDX_NAME], locMenu.GetMenu(LocalizationPackage.MenuStrings.Name));
            SetColName(base.Columns[IDX_ITEMCODE], locMenu.GetMenu(LocalizationPackage.MenuStrings.ItemCode));
            SetColName(base.Columns[IDX_REV], locMenu.GetMenu(LocalizationPackage.MenuStrings.Rev));
        }
       
        /// <summary>
        /// Does nothing when the column or the localized entry is null, which leaves the English
        /// defaults in place.
        /// </summary>
        private void SetColName(TreeListColumn tlc, LocMenu lm)
        {
            if(tlc == null) return;

            if (lm == null)
            {
                return;
            }
            tlc.Caption = lm.Caption;
            // FieldName is replaced along with Caption, so lookups by field name must use the
            // localized caption for these columns.
            tlc.FieldName = lm.Caption;
        }
        private void AddColumns()
        {
            // Any existing columns are dropped first so that the seven added below land at indexes
            // 0 to 6.
            this.Columns.Clear();
            TreeListColumn tlc_id = CreateTreeListColumn("Id", false, false);
            TreeListColumn tlc_seq = CreateTreeListColumn("Seq.", true, false);
            TreeListColumn tlc_code = CreateTreeListColumn("Code", false, false);

            TreeListColumn tlc_name = CreateTreeListColumn("Name", true, false);
            tlc_name.MinWidth = 230;
            tlc_name.VisibleIndex = 0;

            TreeListColumn tlc_itemcode = CreateTreeListColumn("ItemCode", true, false); 
            tlc_itemcode.MinWidth = 30;
            tlc_itemcode.VisibleIndex = 1;

            TreeListColumn tlc_rev = CreateTreeListColumn("Rev.", true, false);
            tlc_rev.MinWidth = 30;
            tlc_rev.VisibleIndex = 2;

            TreeListColumn tlc_level = CreateTreeListColumn("Level", false, false);

            // The order of this array defines the IDX_ constants; Name, ItemCode and Rev get
            // display positions 0, 1 and 2 through VisibleIndex.
            this.Columns.AddRange(new TreeListColumn[] { 
                tlc_id,
                tlc_seq,
                tlc_code,
                tlc_name,
                tlc_itemcode,
                tlc_rev,
                tlc_level });
        }

        private TreeListColumn CreateTreeListColumn(string name, bool visible, bool allowEdit)
        {
            TreeListColumn tlc = new TreeListColumn();
            tlc.FieldName = name;
            tlc.Caption = name;
            // Uses the running counter and then increments it, so repeated calls never reuse a
            // name.
            tlc.Name = "col" + _id.ToString();
            tlc.Visible = visible;
            tlc.OptionsColumn.AllowEdit = allowEdit;
            _id++;
            return tlc;
        }

        public void AppendNode(ProjectDB project)
        {
            // Level 0 marks a project row; the Tag holds a Project, which OpenProjects,
            // OpenProjectMap and FindProject read back.
            object nodeData = new object[] { project.Id, "", "", project.Name, "", "", 0 };
            TreeListNode ndFreeProject = this.AppendNode(nodeData, null);
            ndFreeProject.StateImageIndex = 0;
            ndFreeProject.Tag = new Project(App, project);
        }

        public void AppendNode(ProjectDB copyPrj, IEnumerable<DesignDB> designs)
        {
            bool hasError = false;
            string connectionName = NetDataPkg.DatabaseNames.GetName(
                AccessConfigService.AccessConfiguration.Domain,
                CommPackage.Apps.Mfg.ToString());
            // Reads the whole "MfgTree" document from the Mfg database of the current domain;
            // UpdateHierarchy saves the same document.
            var obj = NetObjGetter.FindDocument<CVTreeStructure>(connectionName, NetDataPkg.CollectionNames.CVTreeStructure, "MfgTree", out hasError, null);
            // On a read error or a missing document nothing is added to the tree.
            if (hasError || obj == null) return;

            // we create project node manually, because it will set the tag to ProjectDB, not Project.
            Dictionary<int, int> idImgXMap = CircuitDesignPresentor.Action.CVTreeBuilder.GetProjectTreeNodeLevelToImgIdxMap();
            // Maps the project id to its Project object and to its revision, so the builder can
            // tag and label the project row it creates.
            Dictionary<string, object> tags = new Dictionary<string, object> { { copyPrj.Id, new Project(App, copyPrj) } };
            Dictionary<string, string> projRevs = new Dictionary<string, string>() { { copyPrj.Id, copyPrj.Revision } };
            CircuitDesignPresentor.Action.CVTreeBuilder builder = new CircuitDesignPresentor.Action.CVTreeBuilder(
                obj, this, idImgXMap, tags, projRevs, new SubTreeCompositor(this));
            builder.Build();
        }

        public void AppendNode(CircuitDesignPackage.Foundation.DesignFolderNode fn)
        {
            TreeListNode parentNode = GetNodeById(fn.ParentNodeId);
            if (parentNode == null) 
                return;
            // Folder rows get level 1 and an int Tag of 1, so FindProject returns null for them.
            TreeListNode childNd = this.AppendNode(new object[] { fn.Id, "", "", fn.Name, "", "", 1 }, parentNode);
            childNd.StateImageIndex = 1;
            childNd.Tag = 1;
        }
        public void AppendNode(CVTreeNode cvtNode,int imageIdx)
        {
            if (cvtNode==null)return;
            // If the parent id is not found, parent is null and the row is added at the top level.
            var parent = GetNodeById(cvtNode.ParentId);
            var nodeData = _compos.GetNodeObj(cvtNode);
            TreeListNode childNd = this.AppendNode(nodeData, parent);
            childNd.StateImageIndex = imageIdx;
            // The Tag holds the node's own level; the Level column value comes from the
            // compositor's row array.
            childNd.Tag = cvtNode.Level;
            childNd.Selected = true;//focus
            // Expands the parent so the new row, which has just been selected, is visible.
            if(parent!=null&&parent.Nodes.Count>0)
                parent.ExpandAll();
        }
        public void AppendDesignNode(string parentId, DesignDB design)
        {
            TreeListNode parentNode = GetNodeById(parentId);
            if (parentNode == null) 
                return;
            string partRevision = design.Code;
            if (!string.IsNullOrEmpty(partRevision)) partRevision += design.StartCode.ToString();
            // Design rows get level 2, which the drop handler refuses as a target.
            object[] nodeData = new object[] { design.Id, "", "", design.Name, design.ItemCode, design.Revision, 2 };
            TreeListNode ndDesign = this.AppendNode(nodeData, parentNode);
            ndDesign.Tag = 2;
            ndDesign.StateImageIndex = 2;
            // Designs that have an item code get image 3 instead of 2.
            if (!string.IsNullOrEmpty(design.ItemCode)) ndDesign.StateImageIndex = 3;
            if(parentNode.Nodes.Count>0)
                parentNode.ExpandAll();
        }
        public void RefreshProject(string projectId)
        {
            XtraMessageBox.Show("Not implemented yet!");
        }
        /// <summary>
        /// Returns false when no row has this id; otherwise the row and its children are deleted.
        /// </summary>
        public bool RemoveNode(string id)
        {
            TreeListNode target = GetNodeById(id);
            if (target == null) return false;
            DeleteNode(target);
            return true;
        }

        public Dictionary<string, string> OpenProjects()
        {
            Dictionary<string, string> projMap = new Dictionary<string, string>();
            // Only top-level rows are visited, and rows whose Tag is not a Project with a PDB are
            // skipped.
            foreach (var node in this.Nodes)
            {
                TreeListNode tln = node as TreeListNode;
                if (tln == null) continue;

                Project proj = tln.Tag as Project;
                if (proj == null) continue; 

                // Skips a project already collected, so two rows of the same project give one
                // entry.
                if (projMap.ContainsKey(proj.Id)) 
                    continue;

                ProjectDB pdb = proj.PDB;
                if (pdb == null) continue;

                projMap.Add(pdb.Id, pdb.Name);
            }
            return projMap;
        }

        public Dictionary<string, ProjectDB> OpenProjectMap()
        {
            Dictionary<string, ProjectDB> projMap = new Dictionary<string, ProjectDB>();
            // Same walk as OpenProjects, but each entry keeps the whole ProjectDB instead of only
            // its name.
            foreach (var node in this.Nodes)
            {
                TreeListNode tln = node as TreeListNode;
                if (tln == null) continue;

                Project proj = tln.Tag as Project;
                if (proj == null) continue;

                if (projMap.ContainsKey(proj.Id))
                    continue;

                ProjectDB pdb = proj.PDB;
                if (pdb == null) continue;

                projMap.Add(pdb.Id, pdb);
            }
            return projMap;
        }

        public IProject FindProject(string projectId)
        {
            TreeListNode tln = GetNodeById(projectId);
            if (tln == null) return null;
            // Only project rows carry an IProject tag; folder and design rows hold ints, so the
            // result is null for them.
            return tln.Tag as IProject;
        }
        public string ProjectName(string projectId)
        {
            TreeListNode tln = GetNodeById(projectId);
            if (tln == null) return "";
            return GetName(tln);
        }
        /// <summary>
        /// Returns "" both for an unknown id and for a top-level row, which has no parent.
        /// </summary>
        public string ParentNodeId(string id)
        {
            TreeListNode node = GetNodeById(id);
            if (node == null) return "";
            TreeListNode root = node.ParentNode;
            if (root == null) return "";
            return GetId(root);
        }
        /// <summary>
        /// A top-level row returns its own id, since GetRootNode returns the node itself when it
        /// has no parent.
        /// </summary>
        public string RootNodeId(string id)
        {
            TreeListNode node = GetNodeById(id);
            TreeListNode root = GetRootNode(node);
            string rootId = GetId(root);
            return rootId;
        }

        public string SelectedProjectId
        {
            get 
            {
                TreeListNode node = this.HitNode;
                if (node == null) return "";
                // Only a level 0 row counts as a project; a folder or design yields "", even
                // though it belongs to a project.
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
                if (node == null) return "";
                return GetId(node);
            }
        }
        public int SelectedLevel
        {
            get
            {
                TreeListNode node = this.HitNode;
                // -1 means there is no hit node; GetLevel also returns -1 when the Level value is
                // not an int.
                if (node == null) return -1;
                return GetLevel(node);
            }
        }

        public void SetColumnValues(string id, IEnumerable<KeyValuePair<int, object>> colIdxAndValues)
        {
            TreeListNode node = GetNodeById(id);
            if (node == null) return;
            int colCnt = this.Columns.Count;
            foreach (KeyValuePair<int, object> kv in colIdxAndValues)
            {
                // Indexes past the last column are skipped instead of failing, so callers may pass
                // extra entries.
                if (kv.Key >= colCnt) continue;
                node.SetValue(this.Columns[kv.Key], kv.Value);
            }
        }
        public void SetColumnValue(string id, int columnIdx, object val)
        {
            TreeListNode node = GetNodeById(id);
            if (node == null) return;
            // Same bound check as SetColumnValues, for a single value.
            if (columnIdx >= this.Columns.Count) return;
            node.SetValue(this.Columns[columnIdx], val);
        }
        public void SetName(string id, string name)
        {
            TreeListNode node = GetNodeById(id);
            if(node == null)return;
            node.SetValue(this.Columns[IDX_NAME], name);
        }
        public void SetNodeImage(string id, int imageIdx)
        {
            TreeListNode node = GetNodeById(id);
            if (node == null) return;
            node.StateImageIndex = imageIdx;
        }

        #region Inlines
        public TreeListNode GetRootNode(TreeListNode tln)
        {
            // A null node and a top-level node are both returned unchanged; otherwise the loop
            // climbs ParentNode until it reaches a row with no parent.
            if (tln == null || tln.ParentNode == null) return tln;
            TreeListNode parent = tln.ParentNode;
            while (true)
            {
                if (parent.ParentNode == null)
                {
                    break;
                }
                parent = parent.ParentNode;
            }
            return parent;
        }
        public TreeListNode GetNodeById(string id)
        {
            // Finds the row whose "Id" field equals id, or null when there is none.
            TreeListNode tln = FindNodeByFieldValue("Id", id);
            return tln;
        }
        public string GetId(TreeListNode n)
        {
            // Returns the Id cell through ToString, so an Id stored as a non-string still comes
            // back as text.
            object id = n.GetValue(this.Columns[IDX_ID]);
            return id.ToString();
        }
        public string GetName(TreeListNode n)
        {
            object name = n.GetValue(this.Columns[IDX_NAME]);
            return name.ToString();
        }
        public string GetItemCode(TreeListNode n)
        {
            object val = n.GetValue(this.Columns[IDX_ITEMCODE]);
            return val.ToString();
        }
        public string GetRevision(TreeListNode n)
        {
            object val = n.GetValue(this.Columns[IDX_REV]);
            return val.ToString();
        }
        public int GetLevel(TreeListNode n)
        {
            try
            {
                // The unboxing cast fails for a null or non-int value, and that case returns -1.
                object objLevel = n.GetValue(this.Columns[IDX_LEVEL]);
                return (int)objLevel;
            }
            catch (Exception)
            {
                return -1;
            }
        }
        public TreeListNode HitNode
        {
            get
            {
                int selCnt = this.Selection.Count;
                // With none or several rows selected, the focused row is used; only a single
                // selection overrides focus.
                if (selCnt == 0 || selCnt > 1)
                    return this.FocusedNode;

                TreeListNode tln = this.Selection[0];
                return tln;
            }
        }
        #endregion

        public IApp App { get; set; }

        /// <summary>
        /// Keeps a multi-selection inside one top-level node: if all selected rows share a root,
        /// the top-level rows are dropped from the selection, and otherwise the selection is
        /// cleared.
        /// </summary>
        private void DevxMfgProjectTree_SelectionChanged(object sender, EventArgs e)
        {
            // if only 1, no need to check other selections.
            if (this.Selection.Count == 1)
                return;

            // Top-level rows found in the selection, which are removed if the rest belong to one
            // root.
            List<TreeListNode> forgivableNodes = new List<TreeListNode>();
            Dictionary<string, int> subNodes = new Dictionary<string, int>();

            foreach (TreeListNode tln in this.Selection)
            {
                TreeListNode node = tln as TreeListNode;
                if (node.Level == 0)
                    forgivableNodes.Add(node);

                // Once three different roots are found the result is already decided, so the scan
                // stops early.
                if (subNodes.Count > 2) 
                    break;

                TreeListNode rootNode = GetRootNode(node);
                string id = GetId(rootNode);
                if (!subNodes.ContainsKey(id))
                    subNodes.Add(id, 0);
            }

            // Example: selecting project P and its folder A gives the single root P, so P is
            // removed and A stays selected; selecting folders under P and Q gives two roots, so
            // everything is deselected.
            bool sameProjNodes = subNodes.Count == 1;
            if (sameProjNodes)// only 1 same sub root node, remove project nodes from selection.
            {
                foreach (TreeListNode rn in forgivableNodes)
                {
                    this.Selection.Remove(rn);
                }
            }
            else
            {
                // Also reached when the selection becomes empty, in which case clearing changes
                // nothing.
                this.Selection.Clear();
            }
        }
        private void DevxMfgProjectTree_DragDrop(object sender, DragEventArgs e)
        {
            // The drop starts as None, and every rejected case below returns with that effect.
            e.Effect = DragDropEffects.None;
            if (this.Selection.Count == 0) return;
            
            TreeList tl = sender as TreeList;

            // Drag coordinates arrive in screen space and are turned into tree coordinates before
            // hit testing.
            Point p = tl.PointToClient(new Point(e.X, e.Y));
            TreeListNode moveNode = e.Data.GetData(typeof(TreeListNode)) as TreeListNode;
            TreeListNode targetNode = tl.CalcHitInfo(p).Node;

            // No child of Design node.
            if (targetNode == null) return;
            // Level 2 rows are designs and cannot receive children.
            if (GetLevel(targetNode) == 2) return;

            // move inside sub root node.
            TreeListNode targetRootNode = GetRootNode(targetNode);
            TreeListNode moveRootNode = GetRootNode(this.Selection[0]);
            // Compares the internal node ids of the two roots, so rows can only move within the
            // top-level node of the first selected row.
            if (targetRootNode.Id != moveRootNode.Id) return;

            // Only selected rows whose direct parent is not selected are moved, since the children
            // of a moved row go with it.
            List<TreeListNode> highNodes = ExtractHighNodesInSelection();
            // A node cannot be moved under itself or under one of its own descendants.
            foreach (TreeListNode hn in highNodes)
            {
                // A node cannot be dropped on itself or on one of its own descendants.
                if (targetNode == hn || targetNode.HasAsParent(hn)) return;
            }
            // The stored document is saved first; on failure the tree on screen is left as it was.
            bool isOk = UpdateHierarchy(highNodes, targetNode);
            if (!isOk)
            {
                System.Diagnostics.Debug.WriteLine("Fail to update hierarchy!");
                return;
            }

            foreach (TreeListNode node in highNodes)
            {
                // Each moved row becomes the last child of the target, with its subtree moved
                // along.
                tl.MoveNode(node, targetNode);
            }
        }

        private List<TreeListNode> ExtractHighNodesInSelection()
        {
            List<TreeListNode> highNodes = new List<TreeListNode>();
            // check if the selected items are in the same group.
            foreach (TreeListNode node in this.Selection)
            {
                TreeListNode tln = node;
                // Top-level rows have no parent and are never listed, so project rows themselves
                // cannot be moved.
                if (tln.ParentNode != null)
                {
                    // Only the direct parent is checked: with rows A and its grandchild C selected
                    // but not C's parent B, C is still listed on its own.
                    if (this.Selection.Contains(tln.ParentNode))
                        continue;

                    highNodes.Add(tln);
                }
            }
            return highNodes;
        }

        private bool UpdateHierarchy(List<TreeListNode> moveNodes, TreeListNode targetNode)
        {
            TreeListNode rootNode = GetRootNode(targetNode);
            string rootId = GetId(rootNode);
            // Both the root and the target must have non-empty ids, because the stored tree is
            // keyed by id.
            if (string.IsNullOrEmpty(rootId)) return false;

            string targetId = GetId(targetNode);
            if (string.IsNullOrEmpty(targetId)) return false;

           bool hasEr = false;
            string connectionName = NetDataPkg.DatabaseNames.GetName(
                AccessConfigService.AccessConfiguration.Domain,
                CommPackage.Apps.Mfg.ToString());
            // Loads a fresh copy of the "MfgTree" document; changes below touch only this copy
            // until it is sent.
            var tree = NetObjGetter.FindDocument<CVTreeStructure>(connectionName, NetDataPkg.CollectionNames.CVTreeStructure , "MfgTree", out hasEr, null);
            // The target must exist in the stored tree, or the move is rejected.
            if (hasEr || tree == null || !tree.Nodes.ContainsKey(targetId))
                return false;

            CVTreeNode target = tree.Nodes[targetId];
            // update memory.
            foreach (TreeListNode tln in moveNodes)
            {
                TreeListNode root = GetRootNode(tln);
                string id = GetId(root);
                // If any moving row belongs to another root, false is returned without saving, so
                // earlier ParentId changes to the copy are dropped.
                if (!id.Equals(rootId)) return false;
                string moveId = GetId(tln);
                 // A moving row not found in the stored tree is skipped here, but the caller still
                 // moves it on screen.
                 if (!tree.Nodes.ContainsKey(moveId))
                    continue;
                CVTreeNode cvtNode = tree.Nodes[moveId];
                // Re-parents the stored node under the drop target; its own children keep pointing
                // at it and so move along.
                cvtNode.ParentId = targetId;
            }
            // Saves the whole document in one message, and isOk reports whether the save
            // succeeded.
            bool isOk; NetObjUtil.Send(new NetDataAccess.NetMessage(AccessConfigService.AccessConfiguration.User) { Queries = { NetQueryCreator.Save(connectionName, NetDataPkg.CollectionNames.CVTreeStructure, tree, false) } }, true, out isOk);
            return isOk;
        }
    }
}
