/*
 * Symbol tree control: a DevExpress TreeList with five fixed columns (id, name, level, view type,
 * category), whose positions are the IDX_ constants, that implements ISymbolTree. Nodes are found
 * through the hidden Id column and are built from CVTreeNode objects by a SymbolTreeCompositor.
 * The same compositor rewrites parent captions with child counts when project- or design-level
 * nodes are added, removed or renamed. The read helpers return "" or -1 for a null node, and the
 * selection-based properties resolve their node through HitNode. Filtering, an always-visible find
 * panel and node dragging are switched on in the constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using DevExpress.XtraTreeList;
using CircuitDesignPackage;
using DevExpress.XtraTreeList.Columns;
using Localization;

namespace ProjectSystem
{
    public class DevxSymbolMainTree : TreeList,
        ISymbolTree
    {
        #region Indexs of Column
        /// <summary>
        /// These values must match the order of the AddRange call in AddColumns, since every read
        /// and write indexes Columns by position.
        /// </summary>
        public const int IDX_ID     = 0;
        public const int IDX_NAME   = 1;
        public const int IDX_LEVEL  = 2;
        public const int IDX_VIEWTYPE = 3;
        public const int IDX_CATG   = 4;
        #endregion

        /// <summary>
        /// Builds node data objects from CVTreeNode values and recomputes child-count captions for
        /// this tree.
        /// </summary>
        private Action.SymbolTreeCompositor _compos;

        /// <summary>
        /// The columns are added before the compositor is created, and the compositor receives this
        /// tree.
        /// </summary>
        public DevxSymbolMainTree()
        {
            AddColumns();

            _compos = new Action.SymbolTreeCompositor(this, true);

            AllowDrop = true;

            OptionsSelection.EnableAppearanceFocusedCell = false;
            OptionsView.ShowIndicator = false;
            OptionsBehavior.EnableFiltering = true;
            OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Extended;

            OptionsFind.AllowFindPanel = true;
            OptionsFind.ShowCloseButton = true;
            OptionsFind.AlwaysVisible = true;

            OptionsBehavior.DragNodes = true;

            DragDrop += DevxSymbolMainTree_DragDrop;
        }

        void DevxSymbolMainTree_DragDrop(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            if (Selection.Count == 0) return;

            TreeList dsmt = sender as TreeList;

            Point pt = dsmt.PointToClient(new Point(e.X, e.Y));
            TreeListNode src = e.Data.GetData(typeof(TreeListNode)) as TreeListNode;
            System.Collections.ArrayList srcAL = dsmt.GetDataRecordByNode(src) as System.Collections.ArrayList;

            TreeListNode dest = dsmt.CalcHitInfo(pt).Node;
            System.Collections.ArrayList destAL = dsmt.GetDataRecordByNode(dest) as System.Collections.ArrayList;

            if (GetLevel(src) == 2)
            {
            }
        }

        /// <summary>
        /// Appends the node, then refreshes count captions. A project-level node recomputes its own
        /// caption with the flag false, and a design-level node recomputes its root (project)
        /// node's caption with the flag true.
        /// </summary>
        public bool AppendCountNode(CVTreeNode cvtNode, int imageIdx)
        {
            if (!AppendNode(cvtNode, imageIdx)) return false;

            // The new node is looked up again by id, because AppendNode returns only a success
            // flag.
            var node = GetNodeById(cvtNode.Id);

            if (cvtNode.Level == (int)Action.SymbolTreeCompositor.Level.Project)
            {
                return _compos.SetChildCountName(node, 2, false);
            }
            else if (cvtNode.Level == (int)Action.SymbolTreeCompositor.Level.Design)
            {
                TreeListNode pn = GetRootNode(node);
                return _compos.SetChildCountName(pn, 2, true);
            }

            return true;
        }

        /// <summary>
        /// Returns false only for a null cvtNode. Otherwise the new node is appended, marked
        /// selected, and tagged with its level.
        /// </summary>
        public bool AppendNode(CVTreeNode cvtNode, int imageIdx)
        {
            if (cvtNode == null) return false;

            // When no node has the parent id, pn is null and the node is appended at root level.
            TreeListNode pn = GetNodeById(cvtNode.ParentId);

            object obj = _compos.GetNodeObj(cvtNode);

            TreeListNode tln = AppendNode(obj, pn);
            tln.StateImageIndex = imageIdx;
            // The level is copied into Tag as well as into the level column that GetLevel reads.
            tln.Tag = cvtNode.Level;

            tln.Selected = true;

            return true;
        }

        /// <summary>
        /// Deletes the node and, when it was design-level, recomputes its project root's count
        /// caption. It returns false when the id is unknown.
        /// </summary>
        public bool RemoveCountNode(string id)
        {
            TreeListNode node = GetNodeById(id);

            if (node == null) return false;

            // The root and the level are read before DeleteNode, while the node is still in its
            // place in the tree.
            TreeListNode pn = GetRootNode(node);
            int level = GetLevel(node);
            DeleteNode(node);
            if (level == (int)Action.SymbolTreeCompositor.Level.Design)
            {
                return _compos.SetChildCountName(pn, 2, true);
            }

            return true;
        }

        public bool RemoveNode(string id)
        {
            TreeListNode node = GetNodeById(id);

            if (node == null) return false;

            DeleteNode(node);

            return true;
        }

        /// <summary>
        /// Non-empty only when the hit node is project-level; for any other level, or with no node,
        /// it returns "".
        /// </summary>
        public string SelectedProjectId
        {
            get
            {
                var node = HitNode;
                if (node == null) return "";
                else if (GetLevel(node) == (int)Action.SymbolTreeCompositor.Level.Project)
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
                var node = HitNode;
                if (node == null) return "";
                else return GetId(node);
            }
        }

        public int SelectedLevel
        {
            get
            {
                var node = HitNode;
                if (node == null) return -1;
                else return GetLevel(node);
            }
        }

        /// <summary>
        /// Pairs whose column index is at or past the column count are skipped, so the remaining
        /// pairs are still applied.
        /// </summary>
        public void SetColumnValues (string id, IEnumerable<KeyValuePair<int, object>> colIdxAndValues)
        {
            var node = GetNodeById(id);
            if (node == null) return;

            var count = Columns.Count;
            foreach (var keyVal in colIdxAndValues)
            {
                if (keyVal.Key >= count) continue;

                node.SetValue(Columns[keyVal.Key], keyVal.Value); 
            }
        }

        public void SetColumnValue (string id, int columnIdx, object val)
        {
            var node = GetNodeById(id);
            if (node == null) return;
            if (columnIdx >= Columns.Count) return;

            node.SetValue(Columns[columnIdx], val);
        }

        /// <summary>
        /// Sets the caption first, then recomputes the child-count caption, but only when the node
        /// is project-level.
        /// </summary>
        public void SetChildCountName(string id, string name)
        {
            SetName(id, name);

            TreeListNode node = GetNodeById(id);
            if (node == null) return;
            int level = GetLevel(node);
            if (level == (int)Action.SymbolTreeCompositor.Level.Project)
            {
                _compos.SetChildCountName(node, 2, false);
            }
        }

        /// <summary>
        /// The plain name is written first, and the compositor adds the count only when count is at
        /// least 1. For example, a count of 0 leaves just the name.
        /// </summary>
        public void SetCountName(string id, string name, int count)
        {
            SetName(id, name);

            TreeListNode node = GetNodeById(id);
            if (node == null || count < 1) return;
            _compos.SetCountName(node, count);
        }

        public void SetName(string id, string name)
        {
            TreeListNode node = GetNodeById(id);
            if (node == null) return;
            node.SetValue(Columns[IDX_NAME], name);
        }

        // EditNodeName and RootNodeId are declared by ISymbolTree and were in no copy of this class:
        // written like SetName above and like DevxLogicMainTree.RootNodeId.
        public bool EditNodeName(string id, string name)
        {
            TreeListNode node = GetNodeById(id);
            if (node == null) return false;
            node.SetValue(Columns[IDX_NAME], name);
            return true;
        }

        /// <summary>
        /// An unknown id gives a null node, GetRootNode returns null, and GetId turns that into "".
        /// </summary>
        public string RootNodeId(string id)
        {
            TreeListNode node = GetNodeById(id);
            return GetId(GetRootNode(node));
        }

        public void SetViewType(string id, string viewType)
        {
            TreeListNode node = GetNodeById(id);
            if (node == null) return;
            node.SetValue(Columns[IDX_VIEWTYPE], viewType);
        }

        /// <summary>
        /// Walks ParentNode links upward until a node with no parent is reached. A null node or a
        /// node that is already at the top is returned as it is.
        /// </summary>
        public TreeListNode GetRootNode(TreeListNode tln)
        {
            if (tln == null || tln.ParentNode == null) return tln;

            TreeListNode p = tln.ParentNode;
            while (true)
            {
                if (p.ParentNode == null)
                {
                    break;
                }
                p = p.ParentNode;
            }

            return p;
        }

        public TreeListNode GetNodeById(string id)
        {
            // Depends on the id column's FieldName being "Id", which AddColumns sets.
            TreeListNode node = FindNodeByFieldValue("Id", id);
            return node;
        }

        // Decorated member
        public string GetId(TreeListNode n)
        {
            if (n == null) return "";
            return n.GetValue(Columns[IDX_ID]).ToString();
        }

        public string GetSplitCountName(TreeListNode n)
        {
            string name = GetName(n);
            return _compos.GetSplitCountName(name);
        }

        public string GetName(TreeListNode n)
        {
            if (n == null) return "";
            return n.GetValue(Columns[IDX_NAME]).ToString();
        }

        public int GetLevel(TreeListNode n)
        {
            if (n == null) return -1;
            // The stored level value is cast directly to int; -1 is returned only for a null node.
            return (int)n.GetValue(Columns[IDX_LEVEL]);
        }

        /// <summary>
        /// Returns -1 when there is no node, when the category is null, or when it prints as an
        /// empty string; any other value is cast to int.
        /// </summary>
        public int GetCategory(TreeListNode n)
        {
            if (n == null) return -1;
            var val = n.GetValue(Columns[IDX_CATG]);
            if (val == null) return -1;
            else if (string.IsNullOrEmpty(val.ToString())) return -1;
            else return (int)val;
        }

        /// <summary>
        /// Returns the single selected node; when nothing or more than one node is selected, the
        /// focused node is used instead.
        /// </summary>
        public TreeListNode HitNode
        {
            get
            {
                int count = Selection.Count;
                if (count == 0 || count > 1) return FocusedNode;

                TreeListNode tln = Selection[0];

                return tln;
            }
        }

        public IApp App { get; set; }

        /// <summary>
        /// Creates the five columns in the order that the IDX_ constants expect. Only the name and
        /// view-type columns are visible, and neither can be edited.
        /// </summary>
        private void AddColumns()
        {
            var menuLoc = LocalizerUtil.GetMenuLocalizer();

            TreeListColumn idCol = new TreeListColumn();
            idCol.Caption = "Id";
            idCol.FieldName = "Id";
            idCol.Name = "col0";
            idCol.Visible = false;

            TreeListColumn nameCol = new TreeListColumn();
            // SetColName uses the localized caption as the field name too, so the name, view-type
            // and category columns are reached by index rather than by field name.
            SetColName(nameCol, menuLoc.GetMenu(LocalizationPackage.MenuStrings.NOMENCLATURE));
            nameCol.Name = "col1";
            nameCol.Visible = true;
            nameCol.VisibleIndex = 0;
            nameCol.OptionsColumn.AllowEdit = false;

            TreeListColumn levelCol = new TreeListColumn();
            levelCol.FieldName = "Level";
            levelCol.Caption = "Level";
            levelCol.Name = "col2";
            levelCol.Visible = false;

            TreeListColumn viewTypeCol = new TreeListColumn();
            SetColName(viewTypeCol, menuLoc.GetMenu(LocalizationPackage.MenuStrings.VIEWPORT_DISPLAY_METHOD));
            // The view-type column is capped at 70 pixels wide.
            viewTypeCol.MaxWidth = 70;
            viewTypeCol.Name = "col3";
            viewTypeCol.Visible = true;
            viewTypeCol.VisibleIndex = 1;
            viewTypeCol.OptionsColumn.AllowEdit = false;

            TreeListColumn categoryCol = new TreeListColumn();
            SetColName(categoryCol, menuLoc.GetMenu(LocalizationPackage.MenuStrings.KIND));
            categoryCol.Name = "col4";
            categoryCol.Visible = false;

            Columns.AddRange(new TreeListColumn[] {
                idCol,
                nameCol,
                levelCol,
                viewTypeCol,
                categoryCol
            });
        }

        /// <summary>
        /// Leaves the column unchanged when either argument is null; otherwise both Caption and
        /// FieldName take the localized caption.
        /// </summary>
        private void SetColName(TreeListColumn tlc, Localization.LocMenu lm)
        {
            if (tlc == null || lm == null) return;
            tlc.Caption = lm.Caption;
            tlc.FieldName = lm.Caption;
        }
    }
}
