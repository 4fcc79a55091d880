/*
 * Shows opened projects, their folders and their designs (diagrams) as rows of a DevExpress
 * TreeList with six columns: a hidden Id, Seq., Code, Name, Rev. and a hidden Level. Rows are
 * found by the Id column, and the Level value tells the kinds apart: 0 for project, 1 for folder,
 * 2 for design. Project and design rows are built through ProjectTreeBuilder, while folder and
 * design rows can also be added one at a time. Multi-selection is pruned on every change so it
 * stays inside one project. Dropping onto a design renumbers design sequence numbers in the
 * database and reorders rows; dropping elsewhere rewrites folder links in the project's entity
 * manager and then moves the rows.
 */
using CircuitDesignCommands;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Setting;
// using CircuitDesignPackage.Util; (no file declares this namespace)
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Util;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using ZenbeNex;
using Localization;
using LocalizationPackage;
using NetDataAccess;
using NetDataPkg;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ProjectSystem
{
    using ProjectSystem.Util;

    //       Id Seq. Code           Name         Rev.
    //0. Project
    //1.    - Folder||Design
    //2.         - Folder||Design
    //3.             - Folder||Design
    public class DevxLogicMainTree : TreeList, IProjectTree
    {
        #region Field
        /// <summary>
        /// Each index is a position in Columns and must match the order AddColumns adds them (tlc0
        /// to tlc5). Every Columns[IDX_*] lookup and every row array passed to AppendNode depends
        /// on that order.
        /// </summary>
        public const int IDX_ID = 0;
        public const int IDX_SEQ = 1;
        public const int IDX_CODE = 2;
        public const int IDX_NAME = 3;
        public const int IDX_REV = 4;
        public const int IDX_LEVEL = 5;

        /// <summary>
        /// Counter that gives each created column a distinct Name ("col0", "col1", ...); it grows
        /// by one per CreateTreeListColumn call.
        /// </summary>
        private int _id = 0;
        #endregion

        #region Constructor
        public DevxLogicMainTree()
        {
            // Columns must exist before any Columns[IDX_*] access, so they are built first.
            this.AddColumns();
            
            this.AllowDrop = true;
            this.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.OptionsView.ShowIndicator = false;

            this.OptionsBehavior.EnableFiltering = true;
            this.OptionsFilter.FilterMode = FilterMode.Smart;
            this.OptionsFind.AllowFindPanel = true;

            this.OptionsFind.ShowCloseButton = true;
            this.OptionsBehavior.KeepSelectedOnClick = true;
            // Multi-selection is allowed, but DevxProjectTree_SelectionChanged trims it back to
            // nodes of a single project.
            this.OptionsSelection.MultiSelect = true;

            this.SelectionChanged += DevxProjectTree_SelectionChanged;
            // Node dragging is on; DevxProjectTree_DragDrop writes the resulting order or folder
            // change to the database before the rows are moved.
            this.OptionsBehavior.DragNodes = true;
            this.DragDrop += DevxProjectTree_DragDrop;           
        }
        #endregion

        #region Public Method
        /// <summary>
        /// Only the four visible columns are relabelled. SetColName also replaces their FieldName
        /// with the caption, but Id and Level are left as is, so GetNodeById's search on the "Id"
        /// field keeps working after localization.
        /// </summary>
        public void Localize(IApp app)
        {
            var lclzer = app.Localizer;
            this.SetColName(Columns[IDX_SEQ], lclzer.GetMenu(MenuStrings.menu_system_command_seq_no));   // Seq
            this.SetColName(Columns[IDX_CODE], lclzer.GetMenu(MenuStrings.menu_system_command_code));     // Code
            this.SetColName(Columns[IDX_NAME], lclzer.GetMenu(MenuStrings.menu_system_command_name));     // Name => Project Name
            this.SetColName(Columns[IDX_REV], lclzer.GetMenu(MenuStrings.menu_file_project_revision));   // Rev => Project Revision                              
        }
       
        /// <summary>
        /// Row creation is handed to ProjectTreeBuilder with this tree and App; the returned node
        /// is not used here.
        /// </summary>
        public void AppendNode(ProjectDB project)
        {
            var builder = new ProjectTreeBuilder(this.App, this);
            var node = builder.AppendProjectNode(project);
        }

        /// <summary>
        /// An empty dictionary stands where RefreshProject passes the keys of expanded nodes, so no
        /// earlier expansion state is applied. The designs are copied into a new list before they
        /// go to the builder.
        /// </summary>
        public void AppendNode(ProjectDB copyPrj, IEnumerable<DesignDB> designs)
        {
            var builder = new ProjectTreeBuilder(App, this);
            var node = builder.AppendProjectNode(copyPrj);

            builder.AppendDesignNodesByFolder(copyPrj, node, new Dictionary<string, int>(), new List<DesignDB>(designs));
        }
                      
        /// <summary>
        /// Values follow column order Id, Seq, Code, Name, Rev, Level; Level, Tag and image index 1
        /// mark a folder. If the parent id is not in the tree, nothing is added.
        /// </summary>
        public void AppendNode(DesignFolderNode fn)
        {
            var parentNode = this.GetNodeById(fn.ParentNodeId);
            if (parentNode == null) return;

            var node = this.AppendNode(new object[] { fn.Id, "", "", fn.Name, "", 1 }, parentNode);
            node.StateImageIndex = 1;
            node.Tag = 1;
        }

        /// <summary>
        /// Level and Tag come from the node's own Level, and the image is chosen by the caller. A
        /// missing parent means nothing is added.
        /// </summary>
        public void AppendNode(CVTreeNode cvtNode, int imageIdx)
        {
            var parentNode = this.GetNodeById(cvtNode.ParentId);
            if (parentNode == null) return;

            var node = this.AppendNode(new object[] { cvtNode.Id, "", "", cvtNode.Name, "", cvtNode.Level }, parentNode);
            node.StateImageIndex = imageIdx;
            node.Tag = cvtNode.Level;
        }

        /// <summary>
        /// Adds a design row (Level, Tag and image 2) and records the design id in the parent
        /// project's PDB.DesignIds. The parent must therefore be a project node whose Tag is a
        /// Project.
        /// </summary>
        public void AppendDesignNode(string parentId, DesignDB design)
        {
            var parentNode = this.GetNodeById(parentId);
            if (parentNode == null) return;

            // Code is the design code with StartCode appended, e.g. Code "DG" and StartCode 3 give
            // "DG3"; an empty or null code is left unchanged.
            var code = design.Code;
            if (!string.IsNullOrEmpty(code))
                code += design.StartCode.ToString();

            var args = new object[] { design.Id, design.SequenceNumber, code, design.Name, "", 2 };
            var node = AppendNode(args, parentNode);
            node.StateImageIndex = 2;
            node.Tag = 2;

            // The add is guarded so a second call for the same design id leaves the map unchanged.
            if (!(parentNode.Tag as Project).PDB.DesignIds.ContainsKey(design.Id))
                (parentNode.Tag as Project).PDB.DesignIds.Add(design.Id, design.Id);

            if (parentNode.Nodes.Count > 0)
                parentNode.ExpandAll();
        }

        /// <summary>
        /// Reloads one project and its designs from the database and rebuilds its child rows.
        /// Expanded child keys are read before Nodes.Clear, because clearing drops them; the
        /// builder then gets them back. Nothing changes if the project, its row or its database
        /// document is missing.
        /// </summary>
        public void RefreshProject(string projectId)
        {
            var project = this.FindProject(projectId);
            if (project == null) return;

            var node = this.GetNodeById(projectId);
            if (node == null) return;

            // The database name is built from the configured domain and active module, the same
            // way every database call in this class builds it.
            var activeModule = AccessConfigService.AccessConfiguration.ActiveModule;
            var dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, activeModule);
            var updated = NetObjGetter.FindDocument<ProjectDB>(dbName, CollectionNames.Project, projectId);
            if (updated == null) return;

            var designs = NetObjGetter.FindDocuments<DesignDB>(dbName, CollectionNames.Project, projectId, "DesignDB");
            var expandedKeys = DevxGuiUtil.GetExpandedNodeKeysOnChilds(this, node, 0);

            project.UpdateProjectMeta(updated);
            // Only the Name and Rev cells of the project row are refreshed; the other cells keep
            // their values.
            this.SetColumnValues(projectId, new List<KeyValuePair<int, object>>() { new KeyValuePair<int, object>(IDX_NAME, updated.Name), new KeyValuePair<int, object>(IDX_REV, updated.Revision) });
            node.Nodes.Clear();

            var builder = new ProjectTreeBuilder(this.App, this);
            var designsInProject = new List<DesignDB>(designs.Values);
            builder.AppendDesignNodesByFolder(updated, node, expandedKeys, designsInProject);
        }

        /// <summary>
        /// Returns false when no row has this id. When the row sits directly under a project node,
        /// its id is also removed from that project's DesignIds, the map AppendDesignNode fills,
        /// before the row is deleted.
        /// </summary>
        public bool RemoveNode(string id)
        {
            var deletedNode = GetNodeById(id);
            if (deletedNode == null) return false;

            if (deletedNode.ParentNode != null)
            {                
                if(deletedNode.ParentNode.Tag is Project)
                {
                    if ((deletedNode.ParentNode.Tag as Project).PDB.DesignIds.ContainsKey(id))
                    {                        
                        (deletedNode.ParentNode.Tag as Project).PDB.DesignIds.Remove(id);
                    }
                }     
            }

            this.DeleteNode(deletedNode);
            return true;
        }

        /// <summary>
        /// Only top-level rows are examined. Rows whose Tag is not a Project, or whose PDB is null,
        /// are skipped, and a project id already present is skipped, so each id appears once,
        /// mapped to its name.
        /// </summary>
        public Dictionary<string, string> OpenProjects()
        {
            var openedPrjMap = new Dictionary<string, string>();
            foreach (var node in this.Nodes)
            {
                var tln = node as TreeListNode;
                if (tln == null) continue;

                var prj = tln.Tag as Project;
                if (prj == null) continue;

                if (openedPrjMap.ContainsKey(prj.Id)) continue;

                var pdb = prj.PDB;
                if (pdb == null) continue;

                openedPrjMap.Add(pdb.Id, pdb.Name);
            }
            return openedPrjMap;
        }

        /// <summary>
        /// Same walk as OpenProjects, but each id maps to the ProjectDB itself.
        /// </summary>
        public Dictionary<string, ProjectDB> OpenProjectMap()
        {
            var openedPrjMap = new Dictionary<string, ProjectDB>();
            foreach (var node in this.Nodes)
            {
                var tln = node as TreeListNode;
                if (tln == null) continue;

                var prj = tln.Tag as Project;
                if (prj == null) continue;

                if (openedPrjMap.ContainsKey(prj.Id)) continue;

                var pdb = prj.PDB;
                if (pdb == null) continue;

                openedPrjMap.Add(pdb.Id, pdb);
            }
            return openedPrjMap;
        }

        /// <summary>
        /// Any row with the id is looked up; folder and design rows carry int tags, so for them the
        /// as-cast yields null.
        /// </summary>
        public IProject FindProject(string projectId)
        {
            var node = this.GetNodeById(projectId);
            if (node == null)
                return null;

            return node.Tag as IProject;
        }

        /// <summary>
        /// Returns the Name cell of whatever row has this id, project or not, or "" when the id is
        /// unknown.
        /// </summary>
        public string ProjectName(string projectId)
        {
            var node = GetNodeById(projectId);
            if (node == null) return "";

            return GetName(node);
        }

        /// <summary>
        /// Returns "" both when the id is unknown and when the row is top-level.
        /// </summary>
        public string ParentNodeId(string id)
        {
            var node = GetNodeById(id);
            if (node == null) return "";

            var pNode = node.ParentNode;
            if (pNode == null) return "";

            return GetId(pNode);
        }

        /// <summary>
        /// GetRootNode(null) returns null and GetId(null) returns "", so an unknown id gives "".
        /// </summary>
        public string RootNodeId(string id)
        {
            var node = GetNodeById(id);
            var root = GetRootNode(node);
             
            var projectId = GetId(root);
            return projectId;
        }
        #endregion

        #region Property             
        /// <summary>
        /// Returns the id only when the hit node's Level cell is 0 (a project row); for folders,
        /// designs or no node it returns "".
        /// </summary>
        public string SelectedProjectId
        {
            get
            {
                var node = this.HitNode; 
                if (node == null) return "";
                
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
                var node = this.HitNode;
                if (node == null) return "";
                return GetId(node);
            }
        }

        /// <summary>
        /// Returns -1 when there is no hit node, otherwise the Level cell (0 project, 1 folder, 2
        /// design).
        /// </summary>
        public int SelectedLevel
        {
            get
            {
                var node = this.HitNode;
                if (node == null) return -1;

                return GetLevel(node);
            }
        }

        /// <summary>
        /// Pairs whose column index is at or beyond the column count are ignored; the rest are
        /// written in the given order. An unknown id changes nothing.
        /// </summary>
        public void SetColumnValues(string id, IEnumerable<KeyValuePair<int, object>> colIdxAndValues)
        {
            var node = GetNodeById(id);
            if (node == null) return;

            var colSize = Columns.Count;
            foreach (var pair in colIdxAndValues)
            {
                if (pair.Key >= colSize) continue;

                node.SetValue(Columns[pair.Key], pair.Value);
            }
        }

        /// <summary>
        /// Same checks as SetColumnValues, for a single cell.
        /// </summary>
        public void SetColumnValue(string id, int columnIdx, object val)
        {
            var node = GetNodeById(id);
            if (node == null) return;

            if (columnIdx >= Columns.Count) return;

            node.SetValue(Columns[columnIdx], val);
        }

        public void SetName(string id, string name)
        {
            var node = GetNodeById(id);
            if (node == null) return;
            node.SetValue(Columns[IDX_NAME], name);
        }

        public void SetNodeImage(string id, int imageIdx)
        {
            var node = GetNodeById(id);
            if (node == null) return;
            node.StateImageIndex = imageIdx;
        }

        /// <summary>
        /// Climbs ParentNode links to the top-level ancestor. A null node returns null, and a
        /// top-level node returns itself.
        /// </summary>
        public TreeListNode GetRootNode(TreeListNode tln)
        {
            if (tln == null) return tln;
            if (tln.ParentNode == null) return tln;
             
            var parent = tln.ParentNode;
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

        /// <summary>
        /// Searches on the field name "Id", the FieldName CreateTreeListColumn gave the first
        /// column. Returns null when no row matches.
        /// </summary>
        public TreeListNode GetNodeById(string id)
        {
            var node = this.FindNodeByFieldValue("Id", id);
            return node;
        }

        /// <summary>
        /// A null node yields "" instead of throwing, which RootNodeId and ParentNodeId rely on.
        /// </summary>
        public string GetId(TreeListNode n)
        {
            if (n == null) return "";

            var o = n.GetValue(this.Columns[IDX_ID]);
            return o.ToString();
        }

        public string GetName(TreeListNode n)
        {
            var o = n.GetValue(this.Columns[IDX_NAME]);
            return o.ToString();
        }

        public string GetRevision(TreeListNode n)
        {
            var o = n.GetValue(this.Columns[IDX_REV]);
            return o.ToString();
        }

        /// <summary>
        /// Reads the hidden Level cell and unboxes it to int, so that cell must hold a boxed int. A
        /// node no longer attached to a tree (TreeList null) gives -1.
        /// </summary>
        public int GetLevel(TreeListNode n)
        {
            if (n.TreeList != null)
            {
                var o = n.GetValue(this.Columns[IDX_LEVEL]);
                return (int)o;
            }
            return -1;
        }

        /// <summary>
        /// With exactly one selected node that node is returned; with none or several, the focused
        /// node is used instead.
        /// </summary>
        public TreeListNode HitNode
        {
            get
            {
                int selectedCnt = this.Selection.Count;
                if (selectedCnt == 0 || selectedCnt > 1) return this.FocusedNode;

                var node = this.Selection[0];
                return node;
            }
        }

        /// <summary>
        /// Application services used for building rows, lock checks, output messages and refreshing
        /// open drawings.
        /// </summary>
        public IApp App { get; set; }
        #endregion
                                
        #region Helper
        /// <summary>
        /// Sets both caption and field name to the localized text; a missing column or menu entry
        /// leaves the column unchanged.
        /// </summary>
        private void SetColName(TreeListColumn tlc, Localization.LocMenu lm)
        {
            if (tlc == null || lm == null) return;
            tlc.Caption = lm.Caption;
            tlc.FieldName = lm.Caption;
        }

        /// <summary>
        /// Adds the six columns in IDX_* order; Id and Level are hidden, and Seq., Code, Name and
        /// Rev. take visible positions 0 to 3.
        /// </summary>
        private void AddColumns()
        {
            this.Columns.Clear();
            
            TreeListColumn tlc0 = this.CreateTreeListColumn("Id", false, false);
            TreeListColumn tlc1 = this.CreateTreeListColumn("Seq.", true, false);
            tlc1.MinWidth = 85;
            tlc1.VisibleIndex = 0;
            TreeListColumn tlc2 = this.CreateTreeListColumn("Code", true, false);
            tlc2.MinWidth = 35;
            tlc2.VisibleIndex = 1;
            TreeListColumn tlc3 = this.CreateTreeListColumn("Name", true, false);
            tlc3.MinWidth = 100;
            tlc3.VisibleIndex = 2;
            TreeListColumn tlc4 = this.CreateTreeListColumn("Rev.", true, false);
            tlc4.MinWidth = 30;
            tlc4.VisibleIndex = 3;
            TreeListColumn tlc5 = this.CreateTreeListColumn("Level", false, false);

            this.Columns.AddRange(new TreeListColumn[] { tlc0, tlc1, tlc2, tlc3, tlc4, tlc5 });
        }

        /// <summary>
        /// The field name and caption are set to the given name, and Name becomes "col" plus the
        /// counter, so one AddColumns call yields col0 to col5.
        /// </summary>
        private TreeListColumn CreateTreeListColumn(string name, bool visible, bool allowEdit)
        {
            TreeListColumn tlc= new TreeListColumn();
            tlc.FieldName = name;
            tlc.Caption = name;
            tlc.Name = "col" + _id;
            tlc.Visible = visible;
            tlc.OptionsColumn.AllowEdit = allowEdit;

            _id++;

            return tlc;
        }

        /// <summary>
        /// A single selection is left alone. Otherwise the root project of each selected node is
        /// collected. If they share one root, the top-level rows are deselected. If they span
        /// several roots, or nothing is selected, the selection is cleared.
        /// </summary>
        private void DevxProjectTree_SelectionChanged(object sender, EventArgs e)
        {
            if (this.Selection.Count == 1) return;

            var prjTypeNodes = new List<TreeListNode>();
            var rootProjectDic = new Dictionary<string, int>();
            
            foreach (TreeListNode node in this.Selection)
            {
                var tlNode = node;

                // This uses the control's own tree depth, not the Level column, to find top-level
                // rows.
                if (tlNode.Level == 0) prjTypeNodes.Add(tlNode);

                // Once more than two distinct roots are recorded, the loop stops; any count above
                // one already leads to clearing.
                if (rootProjectDic.Count > 2) break; // For Performance
                var root = GetRootNode(tlNode);
                var treeKey = GetId(root);
                
                if (!rootProjectDic.ContainsKey(treeKey)) rootProjectDic.Add(treeKey, 0);
            }
                        
            var isSameProject = (rootProjectDic.Count == 1);
            if (isSameProject)
            {                
                foreach (var tln in prjTypeNodes) this.Selection.Remove(tln);
            }
            else
            {
                this.Selection.Clear();
            }
                        
        }

        /// <summary>
        /// Drag & Drop 으로 인한 Node 이동시에 변경된 노드 정보를 DB에 반영
        /// </summary>
        private void DevxProjectTree_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // The drop effect is reset first, and an empty selection ends the handler.
            e.Effect = System.Windows.Forms.DragDropEffects.None;
            if (this.Selection.Count == 0) return;

            var treeList = sender as TreeList;
            var target = treeList.PointToClient(new Point(e.X, e.Y));
            var srcNode = e.Data.GetData(typeof(TreeListNode)) as TreeListNode;
            var targetNode = treeList.CalcHitInfo(target).Node;
            if (targetNode == null) return;

            // Dropping onto a design row means "reorder designs"; InsertThenReorderDiagramNodes
            // checks that the dragged node is also a design in the same project.
            if (this.GetLevel(targetNode) == 2)
            {
                this.InsertThenReorderDiagramNodes(srcNode, targetNode);
            }
            else
            {
                // Otherwise this is a move into a folder or the project itself, allowed only when
                // the first selected node and the target share a root project.
                var root = this.GetRootNode(targetNode);
                var selRoot = this.GetRootNode(this.Selection[0]);
                if (root.Id != selRoot.Id) return;

                // Only the topmost selected nodes are moved, so a selected child travels with its
                // selected parent instead of being moved twice.
                var highNodesInSelection = this.ExtractHighNodesInSelection();
                // A node cannot be moved under itself or under one of its own descendants.
                foreach (var hn in highNodesInSelection)
                {
                    if (targetNode == hn || targetNode.HasAsParent(hn)) return;
                }
                // The entity manager is updated first; the rows are then moved under the target.
                this.UpdateFolderNode(highNodesInSelection, targetNode);

                foreach (var node in highNodesInSelection)
                {
                    treeList.MoveNode(node, targetNode);
                }
            }
        }

        /// <summary>
        /// Keeps selected nodes whose direct parent is not also selected; top-level nodes are never
        /// kept. Example: with folder F and its design D both selected, only F is returned.
        /// </summary>
        private List<TreeListNode> ExtractHighNodesInSelection()
        {
            var prepared = new List<TreeListNode>();

            foreach (TreeListNode node in this.Selection)
            {
                var tlcNode = node;
                if (tlcNode.ParentNode != null)
                {
                    if (this.Selection.Contains(tlcNode.ParentNode)) continue;
                    prepared.Add(tlcNode);
                }
            }

            return prepared;
        }

        /// <summary>
        /// Moves the source design to the target's place in sequence order and shifts the designs
        /// in between by one, first in the database and then in the tree. Both nodes must be
        /// designs of the same project.
        /// </summary>
        private void InsertThenReorderDiagramNodes(TreeListNode srcNode, TreeListNode dstNode)
        {
            var srcLevel = this.GetLevel(srcNode);
            var dstLevel = this.GetLevel(dstNode);
            if (!(srcLevel == 2 && dstLevel == 2)) return;

            var srcRoot = this.GetRootNode(srcNode);
            var dstRoot = this.GetRootNode(dstNode);
            if (srcRoot.Id != dstRoot.Id) return;

            var projectId = GetId(srcRoot);

            var openedProject = this.App.ProjectTree.FindProject(projectId);

            var activeModule = AccessConfigService.AccessConfiguration.ActiveModule;
            // For an open project, the reorder goes ahead only if the project and its live designs
            // are not in use by another user; otherwise a message is written and nothing changes.
            if (openedProject != null)
            {
                var useAllDesigns = new List<string>(openedProject.LiveDesignIds);
                var otherUsers = new Dictionary<string, SzLock>();
                var ok = NetObjBool.OnlyUsedProjectThisUser(projectId, activeModule, useAllDesigns, out otherUsers);                                
                if (!ok)
                {
                    App.AppendOutputTxt(LocalizationPackage.MenuStrings.messageProjectExpectedToNotUsed);
                    return;
                }
            }

            var srcId = GetId(srcNode);
            var dstId = GetId(dstNode);

            var dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, activeModule);
            var designMap = NetObjGetter.FindDocuments<DesignDB>(dbName, CollectionNames.Project, projectId, "DesignDB");
            // No designs in the database means nothing to reorder.
            if (designMap.Count == 0) return;            
            // Diagram nodes are gathered from the root and its folders; if the database count
            // differs from their count, nothing is changed.
            var nodeDict = new Dictionary<string, TreeListNode>();
            CollectDiagramNodes(srcRoot.Nodes, nodeDict);
            if (designMap.Count != nodeDict.Count) return;

            var designs = new List<DesignDB>(designMap.Values);
            // Positions below are indices into this sorted order, and sequences keeps each
            // position's old number.
            designs.Sort(Compares.ByDiagramSequece);

            int srcPos = -1;
            int dstPos = -1;
            var len = designs.Count;
            for (var i = 0; i < len; ++i)
            {
                var dg = designs[i];
                if (dg.Id.Equals(srcId)) srcPos = i;
                if (dg.Id.Equals(dstId)) dstPos = i;
            }

            if (srcPos < 0 || dstPos < 0) return;
            if (srcPos == dstPos) return;

            var sequences = new List<int>();
            foreach(var ds in designs)
            {                
                sequences.Add(ds.SequenceNumber);
            }
             
            // Example with sequences 10, 20, 30, 40 at positions 0 to 3, src 0 and dst 2: src gets
            // 30 and positions 1 and 2 get 10 and 20, so the old order 0 1 2 3 becomes 1 2 0 3.
            // Only designs whose number changed go into updates.
            designs[srcPos].SequenceNumber = sequences[dstPos];
            var updates = new List<DesignDB>() { designs[srcPos] };

            if (srcPos < dstPos)
            {
                for (var i = srcPos + 1; i <= dstPos; ++i)
                {
                    designs[i].SequenceNumber = sequences[i - 1];
                    updates.Add(designs[i]);
                }
            }
            else
            {
                // Moving up, e.g. src 3 and dst 1: src gets 20 and positions 1 and 2 get 30 and
                // 40, giving the order 0 3 1 2.
                for (var i = dstPos; i < srcPos; ++i)
                {
                    designs[i].SequenceNumber = sequences[i + 1];
                    updates.Add(designs[i]);
                }
            }            

            // If the database update fails, the tree is left unchanged.
            var updated = NetObjUtil.SendUpdateContent(dbName, CollectionNames.Project, updates);
            if (!updated) return;

            var designDict = new Dictionary<string, DesignDB>();
            var indices = new Dictionary<TreeListNode, List<int>>();

            // Records each diagram's current row index among its siblings, grouped by parent node.
            foreach (var node in nodeDict.Values)
            {
                List<int> slots;
                if (!indices.TryGetValue(node.ParentNode, out slots))
                {
                    slots = new List<int>();
                    indices.Add(node.ParentNode, slots);
                }
                slots.Add(this.GetNodeIndex(node));
            }

            // The existing row slots of the diagrams under each parent, sorted, are reused so
            // diagrams only swap places among their siblings and folders keep their slots.
            foreach (var slots in indices.Values)
            {
                slots.Sort();
            }

            foreach (var dg in designs)
            {
                // Filled with every design by id, but not read later in this method.
                designDict.Add(dg.Id, dg);
            }

            // Re-sorting by the new sequence numbers gives each diagram, in turn, the lowest slot
            // left under its parent.
            designs.Sort(Compares.ByDiagramSequece);

            for (var i = 0; i < len; ++i)
            {
                var d = designs[i];
                // Throws if a design in the database has no matching diagram node in the tree.
                var n = nodeDict[d.Id];
                var slots = indices[n.ParentNode];
                // Each diagram takes the lowest remaining slot under its parent, so slots are used
                // in ascending order.
                this.SetNodeIndex(n, slots[0]);
                slots.RemoveAt(0);
                // The Seq cell is updated to match the new database value.
                this.SetSequence(n, d.SequenceNumber);

                if (App == null) continue;

                // For a design open in the application, the sequence tag in its drawing frame is
                // rewritten and the view is redrawn so the open drawing shows the new number.
                if (this.App.LiveDesigns.ContainsKey(d.Id))
                {
                    var cad = this.App.LiveDesigns[d.Id].Presentor as CadControl;
                    var updater = new DiagramTemplateCreator(cad);
                    updater.TagUpdate(SystemVariables.DIAGRAM_FRAME_SEQUENCE.ToString(), d.SequenceNumber.ToString());
                    cad.View.RenderAll(true);
                }
            }
        }
        
        /// <summary>
        /// Rewrites folder parent and child links in the project's entity manager and saves it.
        /// Moved items are taken out of their old folder's child list; when the target is not a
        /// folder (the project itself), moved folders are reparented to it.
        /// </summary>
        private bool UpdateFolderNode(List<TreeListNode> moveNodes, TreeListNode targetNode)
        {
            var root = this.GetRootNode(targetNode);

            var activeModule = AccessConfigService.AccessConfiguration.ActiveModule;
            var dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, activeModule);
            var project = NetObjGetter.FindDocument<ProjectDB>(dbName, CollectionNames.Project, this.GetId(root));
            if (project == null) return false;

            var manager = NetObjGetter.FindDocument<EntityManager>(dbName, CollectionNames.EntityManager, project.FolderMgrId);
            if (manager == null) return false;
                 
            var targetId = GetId(targetNode);
            // Null when the target is not a folder in the manager, e.g. the project row; then no
            // child list gains the moved ids.
            var parent = manager.Find<DesignFolderNode>(targetId);
            
            foreach (var n in moveNodes)
            {
                var id = GetId(n);
                // Every moved id, folder or design, is added to the target folder's children.
                if (parent != null)
                    parent.ChildNodeIds.Add(id);

                // A moved folder is removed from its old parent folder's children and given the
                // target as its new parent.
                var node = manager.Find<DesignFolderNode>(id);
                if (node != null)
                {
                    var pNode = manager.Find<DesignFolderNode>(node.ParentNodeId);
                    if (pNode != null)
                        pNode.ChildNodeIds.Remove(id);
                    node.ParentNodeId = targetId;
                }
                else if (n.ParentNode != null)
                {
                    // A moved item that is not a folder in the manager is removed from the child
                    // list of its current tree parent, if that parent is a folder.
                    var pFolder = manager.Find<DesignFolderNode>(GetId(n.ParentNode));
                    if (pFolder != null)
                        pFolder.ChildNodeIds.Remove(id);
                }
            }

            // The whole manager document is sent in one update; the result says whether it was
            // stored.
            var updated = NetObjUtil.SendUpdateContent(dbName, CollectionNames.EntityManager, manager);
            return updated;
        }

        /// <summary>
        /// Swaps the sequence numbers of two designs of the same project in the database, then
        /// swaps their row positions and Seq cells. Nothing changes in the tree if either design is
        /// missing or the update fails.
        /// </summary>
        private void SwapDesignNode(TreeListNode srcNode, TreeListNode dstNode)
        {
            var srcLevel = this.GetLevel(srcNode);
            var dstLevel = this.GetLevel(dstNode);
            if (!(srcLevel == 2 && dstLevel == 2)) return;

            var srcRoot = this.GetRootNode(srcNode);
            var dstRoot = this.GetRootNode(dstNode);
            if (srcRoot.Id != dstRoot.Id) return;

            var srcId = GetId(srcNode);
            var dstId = GetId(dstNode);
            var activeModule = AccessConfigService.AccessConfiguration.ActiveModule;
            var dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, activeModule);
            var srcDesign = NetObjGetter.FindDocument<DesignDB>(dbName, CollectionNames.Project, srcId);
            if (srcDesign == null) return;

            var dstDesign = NetObjGetter.FindDocument<DesignDB>(dbName, CollectionNames.Project, dstId);
            if (dstDesign == null) return;

            var srcSeq = srcDesign.SequenceNumber;
            srcDesign.SequenceNumber = dstDesign.SequenceNumber;
            dstDesign.SequenceNumber = srcSeq;

            var updated = NetObjUtil.SendUpdateContent(dbName, CollectionNames.Project, new List<DesignDB>() { srcDesign, dstDesign });
            if (!updated) return;

            var dstPos = this.GetNodeIndex(dstNode);
            var srcPos = this.GetNodeIndex(srcNode);
            this.SetNodeIndex(srcNode, dstPos);
            this.SetNodeIndex(dstNode, srcPos);
            
            this.SetSequence(srcNode, srcDesign.SequenceNumber);
            this.SetSequence(dstNode, dstDesign.SequenceNumber);
        }

        /// <summary>
        /// Walks the rows recursively. Design rows (Level 2) are recorded by id and not descended
        /// into, while project and folder rows are searched further; a repeated id keeps the last
        /// node.
        /// </summary>
        private void CollectDiagramNodes(TreeListNodes nodes, Dictionary<string, TreeListNode> map)
        {
            foreach (TreeListNode node in nodes)
            {
                if (this.GetLevel(node) == 2) map[GetId(node)] = node;
                else CollectDiagramNodes(node.Nodes, map);
            }
        }

        /// <summary>
        /// Writes the given value into the Seq cell.
        /// </summary>
        private void SetSequence(TreeListNode n, object sequenceNumber)
        {
            n.SetValue(Columns[IDX_SEQ], sequenceNumber);
        }

        /// <summary>
        /// The Seq cell is unboxed to int, so it must hold an int.
        /// </summary>
        private int GetSequence(TreeListNode n)
        {
            var val = n.GetValue(this.Columns[IDX_SEQ]);
            return (int)val;
        }
        #endregion
    }
}
