/*
 * Provides a three-column editable tree (Id, Name, Description) with a find panel, multi-select
 * and a custom natural-order sort on the Name column. The GetId, SetId, GetText and SetText
 * helpers read and write node identity and text by field name; they accept either a TreeListNode
 * or any object and treat null or non-node input as empty. A set of inactive ids, maintained by
 * AddUnActiveNode and RemoveUnActiveNode, is checked while painting so those names appear bold and
 * slate gray. Each node's Tag is expected to hold an EntityType, which decides whether the
 * in-place editor may open.
 */
namespace ProjectSystem
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraTreeList.Columns;

    using Localization;
    using LocalizationPackage;
    using CircuitDesignPackage.Document;
    using AccessConfigService;
    using CommPackage;
    using CircuitDesignPackage;
    using CircuitDesignPackage.Data;

    public class DevxObjectTree : DevExpress.XtraTreeList.TreeList
    {
        protected const string NAME = "Name";
        protected const string Description = "Description";
        protected const string ID = "Id";

        /// <summary>
        /// Positions in the column collection: InitFields adds Id, Name and Description in that
        /// order, so Name is 1 and Description is 2.
        /// </summary>
        protected const int NAME_IDX = 1;
        protected const int Description_IDX = 2;

        /// <summary>
        /// Used as a set of ids; only the keys are ever checked.
        /// </summary>
        protected Dictionary<string, int> _unActiveIds = new Dictionary<string, int>();
        Color _unActiveColor = Color.SlateGray;

        public DevxObjectTree() : base()
        {
            // Columns are added before the handlers are attached, so the handlers always find the
            // Id, Name and Description fields.
            InitFields();
            
            this.OptionsSelection.EnableAppearanceFocusedCell = false;

            this.OptionsFilter.FilterMode = FilterMode.Extended;
            this.OptionsBehavior.ImmediateEditor = false;

            this.OptionsBehavior.Editable = true;

            this.OptionsBehavior.EnableFiltering = true; // 필터 사용
            this.OptionsFind.AllowFindPanel = true;
            this.OptionsFind.AlwaysVisible = true;
            this.OptionsFind.ShowCloseButton = true;
            this.OptionsView.ShowIndicator = false; // 라인 번호 표시 안함

            this.OptionsBehavior.KeepSelectedOnClick = true;
            this.OptionsSelection.MultiSelect = true;


            // Focused cell text is drawn white and bold.
            this.Appearance.FocusedCell.ForeColor = Color.White;
            this.Appearance.FocusedCell.Font = new Font(Appearance.FocusedCell.Font, FontStyle.Bold);

            this.NodeCellStyle += DevxObjectTree_NodeCellStyle;
            this.ShowingEditor += DevxObjectTree_ShowingEditor;
            this.KeyDown += DevxObjectTree_KeyDown;
            this.CompareNodeValues += DevxObjectTree_CompareNodeValues;

            this.HoldOnSelectionChanged = false;
        }
        /// <summary>
        /// Only the caption changes; the field name stays "Name", so GetText, SetText and the
        /// cell-style check keep working.
        /// </summary>
        public void LocalizeColumnNames(IApp app)
        {
            MenuLocalizer locFactory = app.Localizer;
            LocMenu lmNodeProject = locFactory.GetMenu(MenuStrings.Name);
            TreeListColumn tlc = this.Columns[NAME_IDX];
            tlc.Caption = lmNodeProject.Caption;
        }
        public void LocalizeColumnDescription(IApp app)
        {
            MenuLocalizer locFactory = app.Localizer;
            LocMenu lmNodeProject = locFactory.GetMenu(MenuStrings.Description);
            TreeListColumn tlc = this.Columns[Description_IDX];
            tlc.Caption = lmNodeProject.Caption;
        }

        /// <summary>
        /// Root-level pairs compare as equal; nodes on the same deeper level are ordered by
        /// LogicalComparer on their Name text; pairs on different levels leave the result
        /// untouched.
        /// </summary>
        void DevxObjectTree_CompareNodeValues(object sender, CompareNodeValuesEventArgs e)
        {
            if (e.Node1.Level == 0 || e.Node2.Level == 0)
            {
                e.Result = 0;
            }
            else if (e.Node1.Level == e.Node2.Level)
            {
                
                string text1 = GetText(e.Node1);
                string text2 = GetText(e.Node2);
                int ret = LogicalComparer.StringCompare(text1, text2);
                e.Result = ret;
            }

        }
        /// <summary>
        /// The Right arrow expands the focused node and the Left arrow collapses it.
        /// </summary>
        void DevxObjectTree_KeyDown(object sender, KeyEventArgs e)
        {
            TreeListNode node = this.FocusedNode;
            if (node == null)
                return;

            if (e.KeyCode == Keys.Right)
            {
                if (!node.Expanded)
                    node.Expanded = true;
            }
            else if (e.KeyCode == Keys.Left)
            {
                if (node.Expanded)
                    node.Expanded = false;
            }
        }
        /// <summary>
        /// Editing is refused on nodes tagged EntityType.Empty and on any child of a node tagged
        /// EntityType.FileGroup. The unboxing casts require the node's Tag, and its parent's Tag,
        /// to hold an EntityType.
        /// </summary>
        void DevxObjectTree_ShowingEditor(object sender, CancelEventArgs e)
        {
            TreeList t = sender as TreeList;
            var node = t.FocusedNode;
            if (node != null)
            {
                EntityType folderType = (EntityType)node.Tag;

                if ((int)folderType == (int)EntityType.Empty)
                {
                    e.Cancel = true;
                }
                else
                {
                    TreeListNode pnode = node.ParentNode;
                    if (pnode != null)
                    {
                        folderType = (EntityType)pnode.Tag;
                        if ((int)folderType == (int)EntityType.FileGroup)
                            e.Cancel = true;
                    }
                }
            }
        }
        void DevxObjectTree_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            // Only Name cells are restyled; Id and Description cells keep the default look.
            if (!e.Column.FieldName.Equals(NAME))
                return;

            string nId = GetId(e.Node);
            if (_unActiveIds.ContainsKey(nId))
            {
                e.Appearance.ForeColor = _unActiveColor;
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
            }
        }

        void InitFields()
        {
            this.Columns.AddRange(new TreeListColumn[] {
                CreateIdColumn(),
                CreateNameColumn(),
                CreateDescriptionColumn() });
                        
        }
        TreeListColumn CreateIdColumn()
        {
            TreeListColumn tlc = new TreeListColumn();
            tlc.Caption = ID;
            tlc.FieldName = ID;
            tlc.Name = "Col_ID";
            return tlc;
        }
        TreeListColumn CreateNameColumn()
        {
            TreeListColumn tlc = new TreeListColumn();
            tlc.Caption = "이름";
            tlc.FieldName = NAME;
            tlc.MinWidth = 33;
            tlc.Name = "COL_NAME";
            tlc.OptionsColumn.AllowEdit = true;
            tlc.Visible = true;
            tlc.VisibleIndex = 0;
            tlc.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            return tlc;
        }
        TreeListColumn CreateDescriptionColumn()
        {
            TreeListColumn tlc = new TreeListColumn();
            tlc.Caption = "설명";
            tlc.FieldName = Description;
            tlc.MinWidth = 33;
            tlc.Name = "COL_Description";
            tlc.OptionsColumn.AllowEdit = true;
            // The Description column is shown only when the active module is the Comm app;
            // otherwise it stays hidden but still holds values.
            if (AccessConfiguration.ActiveModule == Apps.Comm.ToString())
            {
                tlc.Visible = true;
                tlc.VisibleIndex = 1;
            }
            return tlc;
        }

        public string GetId(object node)
        {
            if (node == null)
                return "";
            TreeListNode n = node as TreeListNode;
            return GetId(n);
        }
        public string GetId(TreeListNode node)
        {
            if (node == null)
                return "";
            // Returns null when the Id cell is empty or not a string, and an empty string only for
            // a null node.
            string id = node.GetValue(ID) as string;
            return id;
        }
        /// <summary>
        /// The object overloads cast with as, so an object that is not a TreeListNode is ignored
        /// just like null.
        /// </summary>
        public void SetId(object node, string id)
        {
            if (node == null)
                return;
            TreeListNode n = node as TreeListNode;
            SetId(n, id);
        }
        public void SetId(TreeListNode node, string id)
        {
            if (node == null)
                return;
            node.SetValue(ID, id);
        }
        public string GetText(object node)
        {
            if (node == null)
                return "";
            TreeListNode n = node as TreeListNode;
            return GetText(n);
        }
        public string GetText(TreeListNode node)
        {
            if (node == null)
                return "";
            string txt = node.GetValue(NAME) as string;
            return txt;
        }
        public void SetText(object node, string txt, string description)
        {
            if (node == null)
                return;
            TreeListNode n = node as TreeListNode;
            SetText(n, txt, description);
        }
        public void SetText(TreeListNode node, string txt, string description)
        {
            if (node == null)
                return;
            // Name and Description are written together on every call.
            node.SetValue(NAME, txt);
            node.SetValue(Description, description);
        }

        public void AddUnActiveNode(TreeListNode node)
        {
            if (node == null)
                return;
            // Adding an id that is already present, or removing one that is absent, changes
            // nothing.
            string id = GetId(node);
            if (!_unActiveIds.ContainsKey(id))
                _unActiveIds.Add(id, 0);
        }
        public void RemoveUnActiveNode(TreeListNode node)
        {
            if (node == null)
                return;
            string id = GetId(node);
            if (_unActiveIds.ContainsKey(id))
                _unActiveIds.Remove(id);
        }
        public bool IsUnActiveNode(TreeListNode node)
        {
            string id = GetId(node);
            return _unActiveIds.ContainsKey(id);
        }        

        /// <summary>
        /// Reports whether another child of the same parent has exactly this Name text, comparing
        /// ids to skip the node itself; root nodes and only children return false. For example,
        /// node "A" with siblings "A" and "B" and text "B" returns true. The text must be non-null,
        /// because Equals is called on it.
        /// </summary>
        public bool HasSameTextInSibling(TreeListNode node, string text)
        {
            if (node.ParentNode == null)
                return false;

            TreeListNode pNode = node.ParentNode;
            if (pNode.Nodes.Count == 1)
                return false;

            string id = GetId(node);

            foreach (var item in pNode.Nodes)
            {
                var siblingNode = item as TreeListNode;

                string siblingText = GetText(siblingNode);

                if (text.Equals(siblingText))
                {
                    string siblingId = GetId(siblingNode);
                    if (!id.Equals(siblingId))
                        return true;
                }
            }
            return false;
        }

        public bool HoldOnSelectionChanged { get; set; }
    }
}
