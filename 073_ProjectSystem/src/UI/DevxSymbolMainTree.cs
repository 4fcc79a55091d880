/*
 * A DevExpress TreeList for the symbol tree, exposed through ISymbolTree. Nodes are found by the
 * value in the hidden Id column, and level, name, view type and category are read and written at
 * fixed column positions given by the IDX_ constants. A SymbolTreeCompositor builds each new
 * node's data and rewrites names with child counts. AppendCountNode and RemoveCountNode wrap the
 * plain append and remove so that adding or deleting a level-0 or level-2 node refreshes those
 * counts. The selection-based properties all go through HitNode, so with several nodes selected
 * they act on the focused node.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using Localization;
using LocalizationPackage;
// using ProjectSystem.Utility; (no file declares this namespace)
using ProjectSystem.Action;
using System.Linq;
// using CircuitDesignPresentor.Presentor.CircuitElement; (no file declares this namespace)

namespace ProjectSystem.UI
{
    /// <summary>
    /// 自訂的國片樹狀結果
    /// </summary>
    public class DevxSymbolMainTree : DevExpress.XtraTreeList.TreeList, ISymbolTree
    {
        /// <summary>
        /// Column positions, matching the order in which AddColumns adds them; IDX_ID also serves
        /// as level value 0 in SelectedProjectId, and IDX_LEVEL as level 2 in the count methods.
        /// </summary>
        public const int IDX_ID = 0;
        public const int IDX_NAME = 1;
        public const int IDX_LEVEL = 2;
        public const int IDX_VIEWTYPE = 3;
        public const int IDX_CATG = 4;
        private SymbolTreeCompositor _compos;
        private IApp _app;

        /// <summary>
        /// 初始化類別的新執行個體。
        /// </summary>
        public DevxSymbolMainTree()
        {
            AddColumns();

            // The compositor is created after the columns exist. Its count suffixes belong to the
            // older ProjectSystem.DevxSymbolMainTree, so this tree passes false.
            this._compos = new SymbolTreeCompositor((TreeList)this, false);
            this.AllowDrop = true;
            this.OptionsSelection.EnableAppearanceFocusedCell = false; //focused 狀態時的cell不改變backcolor
            this.OptionsView.ShowIndicator = false; //不顯示node indicator
            this.OptionsBehavior.EnableFiltering = true;
            this.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Smart;
            this.OptionsFind.AllowFindPanel = true;
            this.OptionsFind.ShowCloseButton = true;
            this.OptionsFind.AlwaysVisible = true;

            this.OptionsBehavior.DragNodes = true;
            this.DragDrop += DevxSymbolMainTree_DragDrop;
        }

        void DevxSymbolMainTree_DragDrop(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            if (this.Selection.Count == 0) return;

            TreeList tree = sender as TreeList;
            Point pt = tree.PointToClient(new Point(e.X, e.Y));
            TreeListNode srcNode = e.Data.GetData(typeof(TreeListNode)) as TreeListNode;
            ArrayList source = tree.GetDataRecordByNode(srcNode) as ArrayList;
            TreeListNode dstNode = tree.CalcHitInfo(pt).Node;
            ArrayList dest = tree.GetDataRecordByNode(dstNode) as ArrayList;
        }

        #region ISymbolTree Members

        public bool AppendCountNode(CVTreeNode cvtNode, int imageIdx)
        {
            if (!this.AppendNode(cvtNode, imageIdx)) return false;

            TreeListNode newNode = this.GetNodeById(cvtNode.Id);
            // A new level-0 node updates its own count name, while a new level-2 node updates its
            // root ancestor's; other levels need no count change. For example, a level-2 node
            // under folder F under project P refreshes P.
            if (cvtNode.Level == 0)
            {
                return _compos.SetChildCountName(newNode, 2, false);
            }
            else if (cvtNode.Level == IDX_LEVEL)
            {
                TreeListNode projNode = this.GetRootNode(newNode);
                return _compos.SetChildCountName(projNode, 2, true);
            }
            else return true;
        }

        public bool AppendNode(CVTreeNode cvtNode, int imageIdx)
        {
            if (cvtNode == null) return false;
            
            // If ParentId matches no node, parentNode is null and the TreeList adds the new node
            // at root level.
            TreeListNode parentNode = this.GetNodeById(cvtNode.ParentId);
            object nodeobject = _compos.GetNodeObj(cvtNode);
            TreeListNode newNode = this.AppendNode(nodeobject, parentNode);
            newNode.StateImageIndex = imageIdx;
            // The level is also stored in Tag, but GetLevel reads the Level column instead.
            newNode.Tag = cvtNode.Level;
            newNode.Selected = true; //讓新增的node被選中
            return true;
        }

        public bool RemoveCountNode(string id)
        {
            TreeListNode removedNode = this.GetNodeById(id);
            if (removedNode == null) return false;

            // Root and level are read before DeleteNode because both come from the node being
            // deleted; only removing a level-2 node refreshes the root's count name.
            TreeListNode projNode = this.GetRootNode(removedNode);

            var level = this.GetLevel(removedNode);
            this.DeleteNode(removedNode);

            if (level == IDX_LEVEL)
            {
                return _compos.SetChildCountName(projNode, 2, true);
            }
            else return true;
        }

        public bool RemoveNode(string id)
        {
            TreeListNode removedNode = this.GetNodeById(id);
            if (removedNode == null) return false;

            // Unlike RemoveCountNode, no count name is refreshed here.
            this.DeleteNode(removedNode);
            return true;
        }

        public string SelectedProjectId
        {
            get
            {
                TreeListNode n = this.HitNode;
                if (n == null) return "";
                // Returns an id only when the hit node's Level column holds 0; any other level, or
                // no hit node, gives an empty string.
                if (this.GetLevel(n) == IDX_ID) { return this.GetId(n); } //專案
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
                TreeListNode n = this.HitNode;
                if (n == null) return "";
                return this.GetId(n);
            }
        }

        public int SelectedLevel
        {
            get
            {
                TreeListNode n = this.HitNode;
                // -1 means no node is selected or focused.
                if (n == null) return -1;
                return this.GetLevel(n);
            }
        }

        

        public void SetColumnValues(string id, IEnumerable<KeyValuePair<int, object>> colIdxAndValues)
        {
            TreeListNode node = this.GetNodeById(id);
            if (node == null) return;
            int colCount = this.Columns.Count;
            foreach (var colIdxAndVal in colIdxAndValues)
            {
                // Entries whose column index is at or past the column count are skipped, and the
                // remaining entries are still applied.
                if (colIdxAndVal.Key >= colCount) { continue; }
                node.SetValue(this.Columns[colIdxAndVal.Key], colIdxAndVal.Value);
            }
        }

        public  void SetColumnValue(string id, int columnIdx, object val)
        {
            TreeListNode node = this.GetNodeById(id);
            if (node == null) return;
            if (columnIdx >= this.Columns.Count) return;
            node.SetValue(this.Columns[columnIdx], val);
        }

        public void SetChildCountName(string id, string name)
        {
            // SetName already ignores an unknown id; after the name is written, only a level-0
            // node has its child count name refreshed by the compositor.
            this.SetName(id, name);
            TreeListNode node = this.GetNodeById(id);
            if (node == null) return ;
            int level = this.GetLevel(node);
            if (level == 0)
            {
                _compos.SetChildCountName(node, 2, false);
            }
        }

        public void SetCountName(string id, string name, int count)
        {
            this.SetName(id, name);

            TreeListNode node = this.GetNodeById(id);
            // The given name is always written first; a count below 1 skips the compositor, so
            // with count 0 the name stays exactly as given.
            if (node == null || count < 1) return;

            _compos.SetCountName(node, count);
        }

        public void SetName(string id, string name)
        {
            TreeListNode node = this.GetNodeById(id);
            if (node == null) return ;
            node.SetValue(this.Columns[IDX_NAME], name);
        }

        // EditNodeName and RootNodeId are declared by ISymbolTree and were in no copy of this class:
        // written like SetName above and like DevxLogicMainTree.RootNodeId.
        public bool EditNodeName(string id, string name)
        {
            TreeListNode node = this.GetNodeById(id);
            if (node == null) return false;
            node.SetValue(this.Columns[IDX_NAME], name);
            return true;
        }

        public string RootNodeId(string id)
        {
            TreeListNode node = this.GetNodeById(id);
            // An unknown id gives a null node, which GetRootNode returns unchanged and GetId turns
            // into an empty string.
            return this.GetId(this.GetRootNode(node));
        }

        public void SetViewType(string id, string viewType)
        {
            TreeListNode node = this.GetNodeById(id);
            if (node == null) return;
            node.SetValue(this.Columns[IDX_VIEWTYPE], viewType);
        }

        public TreeListNode GetRootNode(TreeListNode tln)
        {
            // A null node, or a node without a parent, is its own root. Otherwise the loop climbs
            // ParentNode until it reaches a node with no parent, e.g. leaf, then folder, then
            // project returns the project.
            if (tln == null || tln.ParentNode == null) return tln;

            TreeListNode searchNode = tln.ParentNode;
            while (true)
            {
                if (searchNode.ParentNode == null) break;

                searchNode = searchNode.ParentNode; //next parent
            }

            return searchNode;
        }

        public TreeListNode GetNodeById(string id)
        {
            // Searches by the fixed "Id" field name set on column 0, and returns null when no node
            // holds that value.
            TreeListNode node = this.FindNodeByFieldValue("Id", id);
            return node;
        }

        public string GetId(TreeListNode n)
        {
            if (n == null) return "";
            object id = n.GetValue(this.Columns[IDX_ID]);
            return id.ToString();

        }

        public string GetSplitCountName(TreeListNode n)
        {
            string origin = this.GetName(n);
            return _compos.GetSplitCountName(origin);
        }

        public string GetName(TreeListNode n)
        {
            if (n == null) return "";
            object name = n.GetValue(this.Columns[IDX_NAME]);
            return name.ToString();

        }

        public int GetLevel(TreeListNode n)
        {
            if (n == null) return -1;
            object stype = n.GetValue(this.Columns[IDX_LEVEL]);
            // The Level column must hold a boxed int; unboxing any other type throws.
            return (int)stype;
        }

        public int GetCategory(TreeListNode n)
        {
            if (n == null) return -1;
            object cat = n.GetValue(this.Columns[IDX_CATG]);
            // A null or empty category value gives -1; otherwise the value must be a boxed int.
            if (cat == null) return -1; //Folder不需要
            if (string.IsNullOrEmpty(cat.ToString())) return -1;
            return (int)cat;
        }

        public TreeListNode HitNode
        {
            get
            {
                int count = this.Selection.Count;
                // With exactly one selected node, that node is returned; with none or several, the
                // focused node is used, which may be null.
                if (count == 0 || count > 1) return this.FocusedNode;

                TreeListNode node = Selection[0];
                return node;
            }
        }

        public IApp App
        {
            get { return this._app; }
            set { this._app = value; }
        }
        #endregion

        #region Private Methods

        private void AddColumns()
        {
            // Columns are added in the order Id, name, Level, view type, image so that their
            // indices match the IDX_ constants; reordering them would break every getter and
            // setter in this class.
            MenuLocalizer menuLocalizer = LocalizerUtil.GetMenuLocalizer();

            TreeListColumn col0 = new TreeListColumn();
            col0.Caption = "Id";
            col0.FieldName = "Id";
            col0.Name = "col0";
            col0.Visible = false;

            TreeListColumn col1 = new TreeListColumn();
            // The name, view type and image columns take their localized caption as FieldName
            // through SetColName, whereas Id and Level keep fixed field names, and GetNodeById
            // searches by "Id".
            this.SetColName(col1, menuLocalizer.GetMenu(MenuStrings.ProductType));
            col1.MinWidth = 230;
            col1.Name = "col1";
            col1.Visible = true;
            // VisibleIndex orders only the shown columns: the name column first, then view type.
            col1.VisibleIndex = 0;
            col1.OptionsColumn.AllowEdit = false;

            TreeListColumn col2 = new TreeListColumn();
            col2.FieldName = "Level";
            col2.Caption = "Level";
            col2.Name = "col2";
            col2.Visible = false;

            TreeListColumn col3 = new TreeListColumn();
            this.SetColName(col3, menuLocalizer.GetMenu(MenuStrings.ViewType));
            col3.Name = "col3";
            col3.Visible = true;
            col3.VisibleIndex = 1;
            col3.OptionsColumn.AllowEdit = false;

            TreeListColumn col4 = new TreeListColumn();
            this.SetColName(col4, menuLocalizer.GetMenu(MenuStrings.Image));
            col4.Name = "col4";
            col4.Visible = false;


            this.Columns.AddRange(new TreeListColumn[] { col0, col1, col2, col3, col4 });
        }

        private void SetColName(TreeListColumn tlc, LocMenu lm)
        {
            // With a null column or menu entry, the column keeps its default caption and field
            // name.
            if (tlc == null || lm == null) return;

            tlc.Caption = lm.Caption;
            tlc.FieldName = lm.Caption;
        }
        #endregion
    }
}
