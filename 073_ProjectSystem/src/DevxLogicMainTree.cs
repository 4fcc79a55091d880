/*
 * A DevExpress tree list that shows open projects as root nodes with folder and design nodes
 * beneath them, keeping each node's identity in a hidden Id column and its kind in a hidden Level
 * column. Lookups go through the Id column value, and the Level value picks the behaviour: 0 is
 * read as a project, 2 as a design. Nodes are built through ProjectTreeBuilder, so App must be set
 * before appending or refreshing. A drop on a design rewrites design sequence numbers on the
 * server and permutes the nodes' display slots. A drop on anything else records the move in the
 * project's folder manager document, then moves the nodes in the tree.
 */
namespace ProjectSystem {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;

    using CircuitDesignPackage;
    using CircuitDesignPackage.Document;
    using CircuitDesignPackage.Misc;
    using CircuitDesignPackage.Util;
    using ProjectSystem.Util;
    using CircuitDesignPackage.Foundation;
    using NetDataPkg;
    using CircuitDesignPackage.Setting;
    using AccessConfigService;
    using CircuitDesignPresentor.Network;
    using ZenbeNex;
    using Localization;
    using CircuitDesignPresentor.Util;
    using LocalizationPackage;

    public class DevxLogicMainTree : TreeList, IProjectTree {
        /// <summary>
        /// Column index constants; each must match the position of its column in the array passed
        /// to Columns.AddRange in AddColumns, since every getter and setter reads Columns[index].
        /// </summary>
        public const int IDX_ID = 0;
        public const int IDX_SEQ = 1;
        public const int IDX_CODE = 2;
        public const int IDX_NAME = 3;
        public const int IDX_REV = 4;
        public const int IDX_LEVEL = 5;

        /// <summary>
        /// Counter that gives each created column a distinct Name such as "col0" to "col5"; it is
        /// never reset, so a second AddColumns call would continue from col6.
        /// </summary>
        private int _id = 0;
        public DevxLogicMainTree() {            
            // Columns are created before any node can be appended, because every value array and
            // every lookup depends on their order.
            AddColumns();

            this.AllowDrop = true;
            OptionsSelection.EnableAppearanceFocusedCell = false;
            OptionsView.ShowIndicator = false;            

            OptionsBehavior.EnableFiltering = true;
            OptionsFilter.FilterMode = FilterMode.Smart;

            OptionsFind.AllowFindPanel = true;
            OptionsFind.ShowCloseButton = true;

            OptionsBehavior.KeepSelectedOnClick = true;
            OptionsSelection.MultiSelect = true;
            // Multi-select is on, and the SelectionChanged handler then narrows what may stay
            // selected.
            SelectionChanged += DevxProjectTree_SelectionChanged;

            OptionsBehavior.DragNodes = true;
            // Node dragging is enabled, but DragDrop does its own moves and reordering instead of
            // relying on the drop result.
            this.DragDrop += DevxProjectTree_DragDrop;
        }

        public void Localize(IApp app) {
            MenuLocalizer locr = app.Localizer;
            // Only the visible columns 1 to 4 are localized; the Id column keeps the field name
            // "Id" that GetNodeById searches on, so lookups still work after localizing.
            SetColName(Columns[1], locr.GetMenu(MenuStrings.Seq));
            SetColName(Columns[2], locr.GetMenu(MenuStrings.Code));
            SetColName(Columns[3], locr.GetMenu(MenuStrings.Name));
            SetColName(Columns[4], locr.GetMenu(MenuStrings.Rev));
        }

        private void SetColName(TreeListColumn tlc, LocMenu lm) {
            // A missing column or a missing menu entry leaves that column unchanged.
            if (tlc == null || lm == null) return;
            tlc.Caption = lm.Caption;
            // FieldName changes too, but values are read and written through the column objects by
            // index, so renaming does not affect stored node values.
            tlc.FieldName = lm.Caption;
        }

        private void AddColumns() {
            // The order of the AddRange array below defines Columns[0..5] and must match the IDX_
            // constants; VisibleIndex only sets the on-screen order of the four visible columns.
            Columns.Clear();
            // Id and Level stay hidden but carry the data that lookups and level checks rely on.
            TreeListColumn colId = CreateTreeListColumn("Id", false, false);
            TreeListColumn colSeq = CreateTreeListColumn("Seq.", true, false);
            colSeq.MinWidth = 85;
            colSeq.VisibleIndex = 0;
            TreeListColumn colBomCode = CreateTreeListColumn("Code", true, false);
            colBomCode.MinWidth = 35;
            colBomCode.VisibleIndex = 1;
            TreeListColumn colName = CreateTreeListColumn("Name", true, false);
            colName.MinWidth = 100;
            colName.VisibleIndex = 2;
            TreeListColumn colRev = CreateTreeListColumn("Rev.", true, false);
            colRev.MinWidth = 30;
            colRev.VisibleIndex = 3;
            TreeListColumn colLevel = CreateTreeListColumn("Level", false, false);
            Columns.AddRange(new TreeListColumn[] { colId, colSeq, colBomCode, colName, colRev, colLevel });
        }

        /// <summary>
        /// Uses the same text for field name and caption; the column Name comes from the running
        /// counter.
        /// </summary>
        private TreeListColumn CreateTreeListColumn(string name, bool visible, bool allowEdit) {
            TreeListColumn tlc = new TreeListColumn();
            tlc.FieldName = name;
            tlc.Caption = name;
            tlc.Name = "col" + _id.ToString();
            tlc.Visible = visible;
            tlc.OptionsColumn.AllowEdit = allowEdit;
            _id++;
            return tlc;
        }

        /// <summary>
        /// The project node is built by ProjectTreeBuilder; the returned node is not used here.
        /// </summary>
        public void AppendNode(ProjectDB project) {
            ProjectTreeBuilder ptb = new ProjectTreeBuilder(App, this);
            TreeListNode projNode = ptb.AppendProjectNode(project);
        }

        /// <summary>
        /// Appends a project node and then its design nodes grouped by folder, passing an empty key
        /// map where RefreshProject passes the keys it captured from the old child nodes.
        /// </summary>
        public void AppendNode(ProjectDB copyPrj, IEnumerable<DesignDB> designs) {
            ProjectTreeBuilder ptb = new ProjectTreeBuilder(App, this);
            TreeListNode projNode = ptb.AppendProjectNode(copyPrj);
            ptb.AppendDesignNodesByFolder(copyPrj, projNode, new Dictionary<string,int>(), new List<DesignDB>(designs));
        }
        public void AppendNode(DesignFolderNode fn) {
            // Does nothing if the parent folder or project node is not in the tree.
            TreeListNode parentNode = GetNodeById(fn.ParentNodeId);
            if (parentNode == null) return;
            // Values follow the column order Id, Seq, Code, Name, Rev, Level; Level is the int 1,
            // which GetLevel later unboxes.
            TreeListNode node = AppendNode(new object[] { fn.Id, "", "", fn.Name, "", 1 }, parentNode);
            node.StateImageIndex = 1;
            // The Tag mirrors the level value rather than holding a document.
            node.Tag = 1;
        }
        /// <summary>
        /// The caller supplies the image index, and the level comes from the node itself, so this
        /// overload can add nodes at any level.
        /// </summary>
        public void AppendNode(CVTreeNode cvtNode, int imageIdx) {            
            TreeListNode parentNode = GetNodeById(cvtNode.ParentId);
            if (parentNode == null) return;
            TreeListNode node = AppendNode(
                new object[] { cvtNode.Id, "", "", cvtNode.Name, "", cvtNode.Level }, parentNode);
            node.StateImageIndex = imageIdx;
            node.Tag = cvtNode.Level;
        }

        public void AppendDesignNode(string parentId, DesignDB design) {
            // Silently skips the design if its parent node cannot be found.
            TreeListNode parentNode = GetNodeById(parentId);
            if (parentNode == null) return;
            string code = design.Code;
            // The start code is appended only when a code exists: Code "AB" with StartCode 3 shows
            // "AB3", while an empty code stays empty.
            if (!string.IsNullOrEmpty(code)) code += design.StartCode.ToString();
            object[] vals = new object[] {
                design.Id, design.SequenceNumber, code, design.Name, "", 2
            };
            // Design nodes are level 2, the level the drag-and-drop reordering looks for.
            TreeListNode node = AppendNode(vals, parentNode);
            node.StateImageIndex = 2;
            node.Tag = 2;
            // The node was just added, so the count is above zero and the parent is expanded with
            // all its descendants.
            if (parentNode.Nodes.Count > 0) parentNode.ExpandAll();
        }

        /// <summary>
        /// Every lookup and fetch below can abort with nothing changed; the tree is modified only
        /// after both documents were fetched.
        /// </summary>
        public void RefreshProject(string projectId) {
            IProject prjNode = FindProject(projectId);
            if (prjNode == null) return;

            TreeListNode projNode = GetNodeById(projectId);
            if (projNode == null) return;

            string module = AccessConfiguration.ActiveModule;            

            ProjectDB updatePrj = NetObjGetter.FindOneDocument<ProjectDB>(Tables.Projects, projectId, module);
            if (updatePrj == null) return;

            Dictionary<string, DesignDB> designs = NetObjGetter.FindRelationDocuments<DesignDB>(Tables.Projects, projectId, "DesignDB", module);
            if (designs == null) return;

            // The expanded-node keys are captured before the children are cleared, because
            // clearing would lose that state; the builder is then given the keys when it rebuilds.
            Dictionary<string, int> expMap = DevxGuiUtil.GetExpandedNodeKeysOnChilds(this, projNode, 0);                       

            // The in-memory project held in the node Tag is updated first, then the visible Name
            // and Rev cells.
            prjNode.UpdateProjectMeta(updatePrj);

            SetColumnValues(projectId,
                new List<KeyValuePair<int, object>> {
                new KeyValuePair<int, object>(IDX_NAME, updatePrj.Name),
                new KeyValuePair<int, object>(IDX_REV, updatePrj.Revision)
            });

            // All children are dropped and rebuilt from the fetched designs, so the subtree
            // matches the server rather than the old tree.
            projNode.Nodes.Clear();                      

            ProjectTreeBuilder ptb = new ProjectTreeBuilder(App, this);
            List<DesignDB> all = new List<DesignDB>(designs.Values);
            ptb.AppendDesignNodesByFolder(updatePrj, projNode, expMap, all);
        }

        /// <summary>
        /// Returns false when no node has the id, and true once the node has been deleted.
        /// </summary>
        public bool RemoveNode(string id) {
            TreeListNode node = GetNodeById(id);
            if (node == null) return false;
            DeleteNode(node);
            return true;
        }

        /// <summary>
        /// Walks only the root nodes and keeps those whose Tag is a Project with a non-null PDB,
        /// mapping project id to name; a project id already in the map is skipped.
        /// </summary>
        public Dictionary<string, string> OpenProjects() {
            Dictionary<string, string> map = new Dictionary<string, string>();
            foreach(object item in Nodes) {
                TreeListNode tln = item as TreeListNode;
                if (tln == null) continue;
                Project project = tln.Tag as Project;
                if (project == null) continue;
                if (map.ContainsKey(project.Id)) continue;
                ProjectDB prjItem = project.PDB;
                if (prjItem == null) continue;
                map.Add(prjItem.Id, prjItem.Name);
            }
            return map;
        }

        /// <summary>
        /// Same walk as OpenProjects, but maps each id to the project document itself.
        /// </summary>
        public Dictionary<string, ProjectDB> OpenProjectMap() {
            Dictionary<string, ProjectDB> projectMap = new Dictionary<string, ProjectDB>();
            foreach (object item in Nodes) {
                TreeListNode tln = item as TreeListNode;
                if (tln == null) continue;
                Project project = tln.Tag as Project;
                if (project == null) continue;
                if (projectMap.ContainsKey(project.Id)) continue;
                ProjectDB prjItem = project.PDB;
                if (prjItem == null) continue;
                projectMap.Add(prjItem.Id, prjItem);
            }
            return projectMap;
        }

        /// <summary>
        /// Returns null both when the id is not in the tree and when the node's Tag is not an
        /// IProject.
        /// </summary>
        public IProject FindProject(string projectId) {
            TreeListNode projNode = GetNodeById(projectId);
            if (projNode == null) return null;
            return projNode.Tag as IProject;
        }

        /// <summary>
        /// Returns an empty string when the id is not found.
        /// </summary>
        public string ProjectName(string projectId) {
            TreeListNode tln = GetNodeById(projectId);
            if (tln == null) return "";
            return GetName(tln);
        }

        /// <summary>
        /// Returns an empty string for an unknown id and for a root node, which has no parent.
        /// </summary>
        public string ParentNodeId(string id) {
            TreeListNode projectNode = GetNodeById(id);
            if (projectNode == null) return "";
            TreeListNode parentNode = projectNode.ParentNode;
            if (parentNode == null) return "";
            return GetId(parentNode);
        }

        /// <summary>
        /// Expects the id to be in the tree; the node found is passed straight to GetRootNode and
        /// GetId.
        /// </summary>
        public string RootNodeId(string id) {
            TreeListNode tln = GetNodeById(id);
            TreeListNode projNode = GetRootNode(tln);
            string pjId = GetId(projNode);
            return pjId;
        }

        /// <summary>
        /// Non-empty only when the hit node has Level 0; selecting a folder or a design gives an
        /// empty string.
        /// </summary>
        public string SelectedProjectId {
            get {
                TreeListNode tln = HitNode;
                if (tln == null) return "";
                if (GetLevel(tln) == 0) {
                    return GetId(tln); // project node
                } else {
                    return "";
                }
            }
        }

        public string SelectedId {
            get {
                TreeListNode tln = HitNode;
                if (tln == null) return "";
                return GetId(tln);
            }
        }

        /// <summary>
        /// Returns -1 when there is neither a single selected node nor a focused node.
        /// </summary>
        public int SelectedLevel {
            get {
                TreeListNode tln = HitNode;
                if (tln == null) return -1;
                return GetLevel(tln);
            }
        }

        /// <summary>
        /// Looks the node up once and writes each pair; indices at or past the column count are
        /// skipped. RefreshProject, for example, passes IDX_NAME and IDX_REV.
        /// </summary>
        public void SetColumnValues(string id, IEnumerable<KeyValuePair<int, object>> colIdxAndValues) {
            TreeListNode tln = GetNodeById(id);
            if (tln == null) return;
            int colCount = Columns.Count;
            foreach (KeyValuePair<int, object> item in colIdxAndValues) {
                if (item.Key >= colCount) continue;
                tln.SetValue(Columns[item.Key], item.Value);
            }
        }

        /// <summary>
        /// Unknown ids and column indices past the end are ignored.
        /// </summary>
        public void SetColumnValue(string id, int columnIdx, object val) {
            TreeListNode tln = GetNodeById(id);
            if (tln == null) return;
            if (columnIdx >= Columns.Count) return;
            tln.SetValue(Columns[columnIdx], val);
        }

        /// <summary>
        /// Unlike SetColumnValue, this writes straight to the Name column with no index check.
        /// </summary>
        public void SetName(string id, string name) {
            TreeListNode tln = GetNodeById(id);
            if (tln == null) return;
            tln.SetValue(Columns[IDX_NAME], name);
        }

        public void SetNodeImage(string id, int imageIdx) {
            TreeListNode tln = GetNodeById(id);
            if (tln == null) return;
            tln.StateImageIndex = imageIdx;
        }

        /// <summary>
        /// Climbs parent links until it reaches a node with no parent; a root node is returned as
        /// it is.
        /// </summary>
        public TreeListNode GetRootNode(TreeListNode tln) {
            if (tln.ParentNode == null) return tln;
            TreeListNode parent = tln.ParentNode;
            while (true) {
                if (parent.ParentNode == null) {
                    break;
                }
                parent = parent.ParentNode;
            }
            return parent;
        }

        public TreeListNode GetNodeById(string id) {
            // Searches by the field name "Id", which matches column 0 because Localize never
            // renames that column.
            TreeListNode tln = FindNodeByFieldValue("Id", id);
            return tln;
        }

        public string GetId(TreeListNode n) {
            // Calls ToString on the stored value, so the node must hold a non-null Id.
            object idObj = n.GetValue(Columns[IDX_ID]);            
            return idObj.ToString();
        }

        public string GetName(TreeListNode n) {
            object nameObj = n.GetValue(Columns[IDX_NAME]);
            return nameObj.ToString();
        }

        public string GetRevision(TreeListNode n) {
            object revObj = n.GetValue(Columns[IDX_REV]);
            return revObj.ToString();
        }

        public int GetLevel(TreeListNode n) {
            object levelObj = n.GetValue(Columns[IDX_LEVEL]);
            // Unboxes the stored value, so Level must be stored as an int; any other type throws
            // InvalidCastException.
            return (int)(levelObj);
        }

        public TreeListNode HitNode {
            get {
                int selNum = Selection.Count;
                // When exactly one node is selected it wins; with zero or several selected, the
                // focused node is used instead.
                if (selNum == 0 || selNum > 1) return FocusedNode; // !! pick up by foucsedNode.
                TreeListNode tln = Selection[0];
                return tln;
            }
        }

        public IApp App { get; set;}

#region Local functions
        /// <summary>
        /// Keeps a multi-selection within a single project. If every selected node shares one root,
        /// the project nodes themselves are dropped from the selection and their descendants stay
        /// selected. If the nodes span several projects, the whole selection is cleared. For
        /// example, selecting project P with its design D leaves only D, while selecting designs
        /// from P and Q leaves nothing.
        /// </summary>
        private void DevxProjectTree_SelectionChanged(object sender, EventArgs e) {
            // no need.
            if (Selection.Count == 1) return;

            // order magic matters
            List<TreeListNode> projectNodeSel = new List<TreeListNode>();
            Dictionary<string, int> projMap = new Dictionary<string,int>();
            foreach (object item in Selection) {
                TreeListNode tln = item as TreeListNode;
                // This uses the node's tree depth, TreeListNode.Level, not the Level column value.
                if (tln.Level == 0) projectNodeSel.Add(tln);
                // The loop stops once three distinct roots are recorded; only "one root or more"
                // matters for the decision below.
                if (projMap.Count > 2) { // if root is more than 2, nothing can go any more.
                    break;
                }
                TreeListNode prjNode = GetRootNode(tln);
                string prjId = GetId(prjNode);
                if (!projMap.ContainsKey(prjId)) projMap.Add(prjId, 0);
            }
            // A single distinct root means the selection is kept, minus any project nodes.
            bool onlyOneProject = projMap.Count == 1;
            if (onlyOneProject) {
                foreach (TreeListNode item in projectNodeSel) {
                    Selection.Remove(item);
                }
            } else {
                Selection.Clear();
            }
        }

        /// <summary>
        /// The effect is reset first. A drop on a design reorders designs by sequence; a drop on
        /// any other node moves the selected subtrees under it.
        /// </summary>
        private void DevxProjectTree_DragDrop(object sender, DragEventArgs e) {
            e.Effect = DragDropEffects.None;

            if (Selection.Count == 0) return; // not allow

            TreeList tlist = sender as TreeList;
            Point p = tlist.PointToClient(new Point(e.X, e.Y));
            // The dragged node comes from the drag data, while the node under the cursor is found
            // by a hit test at the converted client point.
            TreeListNode targetNode = e.Data.GetData(typeof(TreeListNode)) as TreeListNode;
            TreeListNode hitNode = tlist.CalcHitInfo(p).Node;
            if (hitNode == null) return;

            if (GetLevel(hitNode) == 2) {
                InsertThenReorderDiagramNodes(targetNode, hitNode);
            } else {
                // Selection can only until having multiselect.
                TreeListNode hitRootNode = GetRootNode(hitNode);
                TreeListNode selRootNode = GetRootNode(Selection[0]);
                // Compares the control's internal node ids of the two roots, so a drop into
                // another project is refused.
                if (hitRootNode.Id != selRootNode.Id) return; // not allowed by policy.

                // Only the topmost selected nodes are moved, so a child whose parent is also
                // selected travels with that parent instead of being moved separately.
                List<TreeListNode> hgNodes = ExtractHighNodesInSelection();
                // The folder manager document is updated before the tree nodes are moved.
                UpdateFolderNode(hgNodes, hitNode);

                foreach (TreeListNode node in hgNodes) {
                    tlist.MoveNode(node, hitNode);
                }
            }           
        }

        /// <summary>
        /// Collects selected nodes whose direct parent is not selected; root nodes have no parent
        /// and are never returned. Only the direct parent is checked, so a node whose grandparent
        /// is selected but whose parent is not is still included.
        /// </summary>
        private List<TreeListNode> ExtractHighNodesInSelection() {
            List<TreeListNode> hgNodes = new List<TreeListNode>();
            foreach (object item in Selection) {
                TreeListNode node = item as TreeListNode;
                if (node.ParentNode != null) {
                    if (Selection.Contains(node.ParentNode)) {
                        continue; // parent exists...
                    } else {
                        hgNodes.Add(node);
                    }
                }
            }
            return hgNodes;
        }

        /// <summary>
        /// Moves the dragged design to the hit design's position within their project by shifting
        /// sequence numbers. Both nodes must be designs in the same project, other users must not
        /// be working in the project, and the server's design count must equal the count of design
        /// nodes in the tree.
        /// </summary>
        private void InsertThenReorderDiagramNodes(TreeListNode srcNode, TreeListNode dstNode) {

            if (GetLevel(srcNode) != 2 || GetLevel(dstNode) != 2) return;

            TreeListNode srcRootNode = GetRootNode(srcNode);
            TreeListNode hitRootNode = GetRootNode(dstNode);
            if (srcRootNode.Id != hitRootNode.Id) return;

            string prjId = GetId(srcRootNode);
            IProject project = App.ProjectTree.FindProject(prjId);
            string module = AccessConfiguration.ActiveModule;
            if(project != null) {
                List<string> liveDgId = new List<string>(project.LiveDesignIds);
                Dictionary<string, SzLock> remotes = new Dictionary<string, SzLock>();
                // When the project is in use elsewhere, a denial message is written to the output
                // and nothing is changed.
                if (!NetObjBool.OnlyUsedProjectThisUser(prjId, module, liveDgId, out remotes, null)) {
                    App.AppendOutputTxt(MenuStrings.ErrDeniedThisProject);
                    return; // rollback the last droping
                }
            }

            string srcId = GetId(srcNode);
            string dstId = GetId(dstNode);            

            Dictionary<string, DesignDB> designs = NetObjGetter.FindRelationDocuments<DesignDB>(Tables.Projects, prjId, "DesignDB", module);
            if (designs == null) return;
            if (designs.Count == 0) return;

            // DB integrity check...
            Dictionary<string, TreeListNode> designIdNodeMap = new Dictionary<string, TreeListNode>();
            CollectDiagramNodes(srcRootNode.Nodes, designIdNodeMap);
            // Any difference between the server's designs and the tree's design nodes aborts the
            // reorder before any sequence is changed.
            if (designs.Count != designIdNodeMap.Count) return;

            List<DesignDB> orderedDesigns = new List<DesignDB>(designs.Values);

            orderedDesigns.Sort(Compares.ByDiagramSequece); // ascending order

            int sourceIdx = -1;
            int hittedIdx = -1;
            int designCount = orderedDesigns.Count;
            for (int i = 0; i < designCount; i++) {
                DesignDB dgItem = orderedDesigns[i];
                if (dgItem.Id.Equals(srcId)) sourceIdx = i;
                if (dgItem.Id.Equals(dstId)) hittedIdx = i;
            }

            if (sourceIdx < 0 || hittedIdx < 0) return;
            if (sourceIdx == hittedIdx) return;

            // make new seq numbers
            List<int> newSeqs = new List<int>();
            foreach (DesignDB item in orderedDesigns) {
                DesignDB dgItem = item;
                newSeqs.Add(dgItem.SequenceNumber);
            }

            orderedDesigns[sourceIdx].SequenceNumber = newSeqs[hittedIdx];
            
            // Only the dragged design and the designs between the two positions get new numbers,
            // so only they are sent to the server.
            List<DesignDB> reseqDesigns = new List<DesignDB> { orderedDesigns[sourceIdx] };
            if (sourceIdx < hittedIdx) {                
                for (int i = sourceIdx+1; i <= hittedIdx; i++) {
                    orderedDesigns[i].SequenceNumber = newSeqs[i - 1];
                    reseqDesigns.Add(orderedDesigns[i]);
                }
            } else if (sourceIdx > hittedIdx) {
                for (int i = hittedIdx; i < sourceIdx; i++) {
                    orderedDesigns[i].SequenceNumber = newSeqs[i + 1];
                    reseqDesigns.Add(orderedDesigns[i]);
                }
            }
            
            bool ret = NetObjUtil.SendUpdates<DesignDB>(Tables.Projects, reseqDesigns, module);
            // If the server update fails, the tree is left as it was.
            if (!ret) return;
            
            Dictionary<string, DesignDB> designIdDbMap = new Dictionary<string, DesignDB>();
            Dictionary<TreeListNode, List<int>> nodeDisplayIndices = new Dictionary<TreeListNode, List<int>>();
            // Records the display indices currently held by design nodes, grouped by parent, so
            // each folder's set of slots is reused rather than recomputed.
            foreach (TreeListNode node in designIdNodeMap.Values) {
                List<int> indices;
                if (!nodeDisplayIndices.TryGetValue(node.ParentNode, out indices)) {
                    indices = new List<int>();
                    nodeDisplayIndices.Add(node.ParentNode, indices);
                }
                indices.Add(GetNodeIndex(node));
            }
            // Display indices are sorted per parent so they can be handed out in sequence order
            // regardless of how the nodes currently sit.
            foreach (List<int> indices in nodeDisplayIndices.Values) indices.Sort(); // ascending order

            foreach (DesignDB item in orderedDesigns) {
                DesignDB dgItem = item;
                designIdDbMap.Add(dgItem.Id, dgItem);
            }

            // Re-sort after reassignment so each node takes the lowest display index left under its
            // parent; nodes are then placed into the same set of display slots they already held,
            // only permuted.
            orderedDesigns.Sort(Compares.ByDiagramSequece);
            for (int i = 0; i < designCount; i++) {
                DesignDB design = orderedDesigns[i];
                TreeListNode node = designIdNodeMap[design.Id];                
                List<int> slots = nodeDisplayIndices[node.ParentNode];
                // Each slot is consumed once: the design with the lowest sequence under a parent
                // takes that parent's smallest remaining index.
                SetNodeIndex(node, slots[0]);
                slots.RemoveAt(0);
                SetSequence(node, design.SequenceNumber);

                // Update the cad diagram.
                if (App == null) continue;
                // Designs open in an editor get their sequence tag rewritten and their view
                // rendered again, so the diagram matches the new number.
                if (App.LiveDesigns.ContainsKey(design.Id)) {
                    CadControl cadCtrl = App.LiveDesigns[design.Id].Presentor as CadControl;
                    DiagramTemplateCreator dtc = new DiagramTemplateCreator(cadCtrl);
                    dtc.TagUpdate(SystemVariables.KEY_DIAGRAM_SEQ.ToString(), design.SequenceNumber.ToString());                    
                    cadCtrl.View.RenderAll(true);
                }
            }
        }

        /// <summary>
        /// Two cases: if the drop target is a folder known to the folder manager, moved ids are
        /// added to its children and moved items are detached from their old parent folder;
        /// otherwise the target is treated as the project root, moved items are taken off their
        /// old parent folder and moved folders are reparented to it.
        /// </summary>
        private bool UpdateFolderNode(List<TreeListNode> moveNodes, TreeListNode targetNode) {
            TreeListNode projNode = GetRootNode(targetNode);
            string module = AccessConfiguration.ActiveModule;
            // Fails with false, changing nothing, if either the project or its folder manager
            // document cannot be fetched.
            ProjectDB project = NetObjGetter.FindOneDocument<ProjectDB>(Tables.Projects, GetId(projNode), module);
            if (project == null) return false;

            EntityManager dfMgr = NetObjGetter.FindOneDocument<EntityManager>(Tables.Folders, project.FolderMgrId, module);
            if (dfMgr == null) return false;

            string parentNodeId = GetId(targetNode); // folder to be moved into
            // Null when the target is not a folder in this manager, for example the project node;
            // the moved ids are then not added anywhere.
            DesignFolderNode parentFolder = dfMgr.Find<DesignFolderNode>(parentNodeId);
            foreach (TreeListNode tln in moveNodes) {
                string moveNodeId = GetId(tln);
                if (parentFolder != null) parentFolder.ChildNodeIds.Add(moveNodeId);
                // A moved node may be a folder, which is reparented, or a design, which is only
                // detached from the folder that held it in the tree.
                DesignFolderNode moveFolder = dfMgr.Find<DesignFolderNode>(moveNodeId);
                if (moveFolder != null) {
                    DesignFolderNode oldParentFolder = dfMgr.Find<DesignFolderNode>(moveFolder.ParentNodeId);
                    if (oldParentFolder != null) oldParentFolder.ChildNodeIds.Remove(moveNodeId);
                    moveFolder.ParentNodeId = parentNodeId;
                } else if (tln.ParentNode != null) {
                    DesignFolderNode oldFolder = dfMgr.Find<DesignFolderNode>(GetId(tln.ParentNode));
                    if (oldFolder != null) oldFolder.ChildNodeIds.Remove(moveNodeId);
                }
            }

            // All folder changes are persisted with one update, and its result is returned.
            bool ret = NetObjUtil.SendUpdate<EntityManager>(Tables.Folders, dfMgr, module);
            return ret;
        }

        /// <summary>
        /// Exchanges the sequence numbers of two designs in the same project, persists both, then
        /// swaps their display indices and Seq cells. Unlike InsertThenReorderDiagramNodes, it
        /// fetches each design on its own and runs no lock or count check.
        /// </summary>
        private void SwapDesignNode(TreeListNode srcNode, TreeListNode dstNode) {

            if (GetLevel(srcNode) != 2 || GetLevel(dstNode) != 2) return;

            TreeListNode srcRootNode = GetRootNode(srcNode);
            TreeListNode hitRootNode = GetRootNode(dstNode);
            if (srcRootNode.Id != hitRootNode.Id) return;

            string srcId = GetId(srcNode);
            string dstId = GetId(dstNode);

            string module = AccessConfiguration.ActiveModule;
            DesignDB sourceDesign = NetObjGetter.FindOneDocument<DesignDB>(Tables.Projects, srcId, module);
            if (sourceDesign == null) return;

            DesignDB destDesign = NetObjGetter.FindOneDocument<DesignDB>(Tables.Projects, dstId, module);
            if (destDesign == null) return;

            int designSeq = sourceDesign.SequenceNumber;

            sourceDesign.SequenceNumber = destDesign.SequenceNumber;
            destDesign.SequenceNumber = designSeq;

            bool ret = NetObjUtil.SendUpdates<DesignDB>(Tables.Projects, new List<DesignDB> { sourceDesign, destDesign }, module);
            if (!ret) return;

            int dstDisplayIdx = GetNodeIndex(dstNode);
            int srcDisplayIdx = GetNodeIndex(srcNode);
            SetNodeIndex(srcNode, dstDisplayIdx);
            SetNodeIndex(dstNode, srcDisplayIdx);

            SetSequence(srcNode, sourceDesign.SequenceNumber);
            SetSequence(dstNode, destDesign.SequenceNumber);
        }

        /// <summary>
        /// Recursively collects level-2 nodes by Id; the children of design nodes are not searched,
        /// and a repeated id keeps the last node found.
        /// </summary>
        private void CollectDiagramNodes(TreeListNodes nodes, Dictionary<string, TreeListNode> map) {
            foreach (TreeListNode node in nodes) {
                if (GetLevel(node) == 2) map[GetId(node)] = node;
                else CollectDiagramNodes(node.Nodes, map);
            }
        }

        private void SetSequence(TreeListNode n, object sequenceNumber) {
            n.SetValue(Columns[IDX_SEQ], sequenceNumber);
        }

        /// <summary>
        /// Unboxes the Seq value as an int, so it only suits design nodes; folder nodes store an
        /// empty string there.
        /// </summary>
        private int GetSequence(TreeListNode n) {
            object sn = n.GetValue(Columns[IDX_SEQ]);
            return (int)(sn);
        }

#endregion
    }
}
