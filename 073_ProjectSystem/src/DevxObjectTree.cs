/*
 * Extends the tree list control into an object tree with a hidden Id column and a visible,
 * editable Name column, reading and writing both cells by field name through the
 * GetId/SetId/GetText/SetText helpers. Every node is expected to carry an EntityType in its Tag,
 * which decides whether the name may be edited. A set of ids marks nodes that are drawn bold in
 * slate gray by the cell-style handler. Name sorting is custom and compares only nodes on the same
 * level below the root, using the name text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Menu;
using DevExpress.Utils.Menu;

using CommPackage;
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using Localization;

namespace ProjectSystem
{
    public class DevxObjectTree : TreeList
    {
        protected const string NAME = "Name";
        protected const string ID = "Id";

        /// <summary>
        /// Position of the Name column in Columns, which holds because InitFields adds the Id
        /// column first and the Name column second.
        /// </summary>
        protected const int NAME_IDX = 1;

        /// <summary>
        /// Used as a set of ids: only the keys are consulted and each is added with the value 0.
        /// Nodes sharing one id share the state.
        /// </summary>
        protected Dictionary<string, int> _unActiveIds = new Dictionary<string, int>();
        private Color _unActiveColor = Color.SlateGray;

        private bool _holdOnSelectionChanged;

        public DevxObjectTree()
            : base()
        {
            // Columns are added before the options and handlers are set, so LocalizeColumnNames
            // and the style handler can rely on them.
            InitFields();
            this.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Smart;

            this.OptionsBehavior.ImmediateEditor = false;
            this.OptionsBehavior.Editable = true;
            this.OptionsBehavior.EnableFiltering = true;

            this.OptionsFind.AllowFindPanel = true;
            this.OptionsFind.AlwaysVisible = true;
            this.OptionsFind.ShowCloseButton = true;

            this.OptionsView.ShowIndicator = false;

            this.OptionsBehavior.KeepSelectedOnClick = true;
            this.OptionsSelection.MultiSelect = true;

            this.Appearance.FocusedCell.ForeColor = Color.White;
            this.Appearance.FocusedCell.Font = new Font(this.Appearance.FocusedCell.Font, FontStyle.Bold);

            this.NodeCellStyle += new GetCustomNodeCellStyleEventHandler(DevxObjectTree_NodeCellStyle);
            this.ShowingEditor += new System.ComponentModel.CancelEventHandler(DevxObjectTree_ShowingEditor);
            this.KeyDown += new KeyEventHandler(DevxObjectTree_KeyDown);
            this.CompareNodeValues += new CompareNodeValuesEventHandler(DevxObjectTree_CompareNodeValues);

            this.HoldOnSelectionChanged = false;
        }

        public void LocalizeColumnNames(IApp app)
        {
            MenuLocalizer localizer = app.Localizer;
            LocMenu lm = localizer.GetMenu(LocalizationPackage.MenuStrings.NameSpace);

            // Depends on the column order from InitFields: index 1 is the Name column, not the Id
            // column.
            TreeListColumn col = this.Columns[NAME_IDX];
            col.Caption = lm.Caption;
        }

        #region Event Handlers

        /// <summary>
        /// Supplies the custom sort for the Name column. A result of 0 makes any pair involving a
        /// top-level node compare as equal. Nodes on different levels leave Result untouched, and
        /// nodes on the same level are ordered by their name text.
        /// </summary>
        void DevxObjectTree_CompareNodeValues(object sender, CompareNodeValuesEventArgs e)
        {
            if (e.Node1.Level == 0 || e.Node2.Level == 0)
            {
                e.Result = 0;
            }
            else
            {
                if (e.Node1.Level != e.Node2.Level) return;

                string label1 = GetText(e.Node1);
                string label2 = GetText(e.Node2);

                int result = LogicalComparer.StringCompare(label1, label2);
                e.Result = result;
            }
        }

        void DevxObjectTree_KeyDown(object sender, KeyEventArgs e)
        {
            TreeListNode fnode = this.FocusedNode;
            if (fnode == null) return;

            if (e.KeyCode == Keys.Right)
            {
                if (!fnode.Expanded) fnode.Expanded = true;
            }
            else if (e.KeyCode == Keys.Left)
            {
                if (fnode.Expanded) fnode.Expanded = false;
            }
        }

        void DevxObjectTree_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TreeList list = sender as TreeList;
            TreeListNode node = list.FocusedNode;
            
            if (node != null)
            {
                // Unboxing cast: every node's Tag must hold an EntityType, or this throws.
                EntityType type = (EntityType)node.Tag;

                if (type == EntityType.Not_Defined)
                {
                    e.Cancel = true;
                }
                else
                {
                    // Children of a Connector node may not be renamed, whatever their own type is.
                    TreeListNode pnode = node.ParentNode;
                    if (pnode != null)
                    {
                        type = (EntityType)pnode.Tag;
                        if (type == EntityType.Connector) e.Cancel = true;
                    }
                }
            }
        }

        void DevxObjectTree_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            
            // Only the Name column is restyled, so the Id column keeps its default look.
            if (!e.Column.FieldName.Equals(NAME)) return;

            // ContainsKey throws on a null key, so this relies on each node holding a string Id.
            string id = GetId(e.Node);
            if (_unActiveIds.ContainsKey(id))
            {
                e.Appearance.ForeColor = _unActiveColor;
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
            }
        }

        #endregion

        #region TreeListNode Handling Interfaces

        void InitFields()
        {
            Columns.AddRange(new TreeListColumn[]
            { 
                CreateIdColumn(),
                CreateNameColumn()
            });
        }

        TreeListColumn CreateIdColumn()
        {
            return new TreeListColumn()
            {
                Caption = ID,
                FieldName = ID,
                Name = "Col_ID"
            };
        }

        TreeListColumn CreateNameColumn()
        {
            TreeListColumn col = new TreeListColumn()
            {
                Caption = "이름",
                FieldName = NAME,
                MinWidth = 33,
                Name = "COL_NAME",
                OptionsColumn = { AllowEdit = true },
                Visible = true,
                VisibleIndex = 0,
                SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom
            };

            return col;
        }

        public string GetId(object node)
        {
            if (node == null) return "";

            // Any object that is not a TreeListNode becomes null here, so the overload below
            // returns "" instead of throwing.
            TreeListNode n = node as TreeListNode;
            return GetId(n);
        }

        public string GetId(TreeListNode node)
        {
            if (node == null) return "";

            // Returns null, not "", when the Id cell holds no string value.
            string id = node.GetValue(ID) as string;
            return id;
        }

        public void SetId(object node, string id)
        {
            if (node == null) return;

            TreeListNode n = node as TreeListNode;
            SetId(n, id);
        }

        public void SetId(TreeListNode node, string id)
        {
            if (node == null) return;

            node.SetValue(ID, id);
        }

        public string GetText(object node)
        {
            if (node == null) return "";

            TreeListNode n = node as TreeListNode;
            return GetText(n);
        }

        public string GetText(TreeListNode node)
        {
            if (node == null) return "";

            string txt = node.GetValue(NAME) as string;
            return txt;
        }

        public void SetText(object node, string txt)
        {
            if (node == null) return;

            TreeListNode n = node as TreeListNode;
            SetText(n, txt);
        }

        public void SetText(TreeListNode node, string txt)
        {
            if (node == null) return;

            node.SetValue(NAME, txt);
        }


        public void AddUnActiveNode(TreeListNode node)
        {
            if (node == null) return;

            string id = GetId(node);
            // A duplicate id is ignored rather than throwing from Add.
            if (!_unActiveIds.ContainsKey(id))
                _unActiveIds.Add(id, 0);
        }

        public void RemoveUnActiveNode(TreeListNode node)
        {
            if (node == null) return;

            string id = GetId(node);
            if (_unActiveIds.ContainsKey(id))
                _unActiveIds.Remove(id);
        }

        public bool IsUnActiveNode(TreeListNode node)
        {
            // No null check is needed: a null node yields "", which is looked up like any other
            // id.
            string id = GetId(node);
            return _unActiveIds.ContainsKey(id);
        }

        /// <summary>
        /// Reports whether a sibling other than the node already shows the given text. Root-level
        /// nodes and only children always give false. The text must not be null, since Equals is
        /// called on it.
        /// </summary>
        public bool HasSameTextInSibling(TreeListNode node, string text)
        {
            if (node.ParentNode == null) return false;

            TreeListNode pn = node.ParentNode;
            if (pn.Nodes.Count == 1) return false;

            string id = GetId(node);
            string childId, childText;

            foreach (object o in pn.Nodes)
            {
                TreeListNode childNode = o as TreeListNode;
                childText = GetText(childNode);
                
                if (text.Equals(childText))
                {
                    childId = GetId(childNode);
                    // The node itself is skipped by comparing ids. For example, with siblings "A"
                    // (id 1) and "B" (id 2), checking node 2 against "A" finds id 1 ≠ 2 and
                    // returns true.
                    if (!id.Equals(childId)) return true;
                }
            }
            return false;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// A plain flag. Nothing in this class reads it except the getter.
        /// </summary>
        public bool HoldOnSelectionChanged
        {
            get { return _holdOnSelectionChanged; }
            set
            {
                _holdOnSelectionChanged = value;
            }
        }

        #endregion

    }
}
