/*
 * Builds the right-click menu for the project settings tree and carries out the chosen action. Do
 * reads the key of the selected node, and CreateCxtMenu maps that key to menu items wired to the
 * click handlers below. The menu is shown only when it has items. When clicked, each handler reads
 * the tree selection again instead of keeping it from Do. Handlers either add or remove named sets
 * through the SettingController and mirror the change as tree nodes, or append rows to the
 * DataTable the controller returns for a node key and name. After a deletion the controller is
 * told which panel to show next.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;

using LocalizationPackage;
using CircuitDesignPackage.Setting;
using Localization;

namespace ProjectSettingUI
{
    public class LeftTreeCxtMenuFSEController
    {
        /// <summary>
        /// Used both as the menu's host control and, through GetTreeList, as the tree itself. If it
        /// is not a TreeList, GetTreeList returns null and Do fails on tl.Selection.
        /// </summary>
        private readonly Control _owner;
        /// <summary>
        /// Receives every add and remove of color sets, paper size sets and panels, and supplies
        /// the DataTable for a node key and set name.
        /// </summary>
        private readonly SettingController _stc;

        public LeftTreeCxtMenuFSEController(Control owner, SettingController stc)
        {
            _owner = owner;
            _stc = stc;
        }

        /// <summary>
        /// Shows nothing when no node is selected or when the selected node's key has no entries in
        /// CreateCxtMenu.
        /// </summary>
        public void Do(Point location)
        {
            TreeList tl = GetTreeList();
            int count = tl.Selection.Count;
            if(count == 0) return;

            int key = UiHelper.GetSelectionNodeKey(tl);

            DXPopupMenu cxtMenu = CreateCxtMenu(key);
            if(cxtMenu == null) return;

            // Keys that fall to the default case produce an empty menu, and this return keeps an
            // empty popup from appearing.
            if (cxtMenu.Items.Count == 0) return;

            MenuManagerHelper.ShowMenu(cxtMenu, null, null, _owner, location);
        }

        /// <summary>
        /// Maps a node key to its menu items. Both root keys share Add_Click, which branches on the
        /// key again. TEXT_PAGE_SIZE_SET is the only key with three items, because it can also be
        /// deleted.
        /// </summary>
        private DXPopupMenu CreateCxtMenu(int nodeKey)
        {
            DXPopupMenu cxtMenu = new DXPopupMenu();
            switch(nodeKey)
            {
                // Color Set
                case PSUtility.ROOT_COLOR_SET:
                case PSUtility.ROOT_TEXT_PAGE_SIZE_SET:
                    cxtMenu.Items.Add(new DXMenuItem("Add", Add_Click));
                    break;

                // A named color set only offers Delete. Del_Click also handles TEXT_PAGE_SIZE_SET
                // and ignores every other key.
                case PSUtility.N_COLOR_SET:
                    cxtMenu.Items.Add(new DXMenuItem("Delete", Del_Click));
                    break;

                // 위치
                case PSUtility.POSITION_SET:
                    cxtMenu.Items.Add(new DXMenuItem("Add item", AddPositionSetItem_Click));
                    cxtMenu.Items.Add(new DXMenuItem("Add bunch items", AddBunchPositionSetItem_Click));
                    break;
                // Steok Styles
                case PSUtility.STROKE_STYLE_SET:
                    cxtMenu.Items.Add(new DXMenuItem("Add item", AddStokeStylesItem_Click));
                    cxtMenu.Items.Add(new DXMenuItem("Add bunch items", AddBunchStokeStylesItem_Click));
                    break;
                // colors
                case PSUtility.STROKE_COLOR_SET:
                case PSUtility.TEXT_COLOR_SET:
                case PSUtility.FILL_COLOR_SET:
                    cxtMenu.Items.Add(new DXMenuItem("Add item", AddColorItem_Click));
                    cxtMenu.Items.Add(new DXMenuItem("Add bunch items", AddBunchColorItem_Click));
                    break;
                // Paper Size
                case PSUtility.TEXT_PAGE_SIZE_SET:
                    cxtMenu.Items.Add(new DXMenuItem("Add item", AddPaperSizeItem_Click));
                    cxtMenu.Items.Add(new DXMenuItem("Add bunch items", AddBunchPaperSizeItem_Click));
                    cxtMenu.Items.Add(new DXMenuItem("Delete", Del_Click));
                    break;
                // Text Styles
                case PSUtility.TEXT_STYLE_SET:
                    cxtMenu.Items.Add(new DXMenuItem("Add item", AddTextStylesItem_Click));
                    cxtMenu.Items.Add(new DXMenuItem("Add bunch items", AddBunchTextStylesItem_Click));
                    break;
                default:
                    break;
            }
            return cxtMenu;
        }

        private TreeList GetTreeList()
        {
            TreeList tl = _owner as TreeList;
            return tl;
        }

        private int GetNodeKey()
        {
            TreeList tl = GetTreeList();
            return UiHelper.GetSelectionNodeKey(tl);
        }

        /// <summary>
        /// Takes the first selected node. This relies on the selection still being non-empty, as Do
        /// checked when the menu opened.
        /// </summary>
        private TreeListNode GetSelectionNode()
        {
            TreeList tl = GetTreeList();
            TreeListNode node = tl.Selection[0];
            return node;
        }

        #region cxt menu methods
        // color sets, paper sizes
        private void Add_Click(object sender, EventArgs e)
        {
            // The key decides which dialog opens, and the selected root node becomes the parent of
            // the new nodes.
            int key = GetNodeKey();
            TreeList tl = GetTreeList();
            TreeListNode pnode = GetSelectionNode();

            if(key == PSUtility.ROOT_COLOR_SET)
            {
                AddColorSetItemDlg dlg = new AddColorSetItemDlg();
                if(dlg.ShowDialog() == DialogResult.OK)
                {
                    // An empty name ends here even after OK, so nothing is added to the controller
                    // or the tree.
                    if(String.IsNullOrEmpty(dlg.teName.Text)) return;

                    // Dot and ghost colors are both set to the inverse of the chosen background
                    // color.
                    Color invColor = Utility.InvertColor(dlg.cpeBackground.Color);
                    ColorSet cs = new ColorSet
                    {
                        BackgroundColor = dlg.cpeBackground.Color.ToArgb(),
                        DotColor = invColor.ToArgb(),
                        GhostColor = invColor.ToArgb()
                    };
                    bool added = _stc.AddColorSets(dlg.teName.Text, cs, false);
                    // A false result is reported as a duplicate, and then no tree nodes are
                    // created.
                    if (added == false)
                    {
                        XtraMessageBox.Show("Duplicated item!", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // The new set node carries its name and N_COLOR_SET. Its three children
                        // carry the color category keys, so their menus open the color handlers,
                        // which read this node's name as the set name. For example, adding "Dark"
                        // gives "Dark" with Stroke, Text and Fill color children.
                        TreeListNode bnode = tl.AppendNode(new object[] { dlg.teName.Text, PSUtility.N_COLOR_SET }, pnode);
                        tl.AppendNode(new object[] { "Stroke colors", PSUtility.STROKE_COLOR_SET }, bnode);
                        tl.AppendNode(new object[] { "Text colors", PSUtility.TEXT_COLOR_SET }, bnode);
                        tl.AppendNode(new object[] { "Fill colors", PSUtility.FILL_COLOR_SET }, bnode);
                        pnode.ExpandAll();
                    }
                }
            }
            else if (key == PSUtility.ROOT_TEXT_PAGE_SIZE_SET)
            {
                AddPaperSizeDlg dlg = new AddPaperSizeDlg(true);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The set name is the paper size dropdown text.
                    string name = dlg.ddbPaperSize.Text;

                    bool added = _stc.AddTextSizeSet(name, false);
                    if (added == false)
                    {
                        XtraMessageBox.Show("Duplicated item!", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // The node gets TEXT_PAGE_SIZE_SET so that its menu offers Add item, Add bunch
                    // items and Delete.
                    TreeListNode bnode = tl.AppendNode(new object[] { name, PSUtility.TEXT_PAGE_SIZE_SET }, pnode);

                    pnode.ExpandAll();
                }
            }
        }

        private void Del_Click(object sender, EventArgs e)
        {
            TreeList tl = GetTreeList();
            int key = UiHelper.GetSelectionNodeKey(tl);
            // Only named color sets and paper size sets can be deleted. Root and category nodes
            // pass through without change.
            if (key == PSUtility.N_COLOR_SET || key == PSUtility.TEXT_PAGE_SIZE_SET)
            {
                TreeListNode node = UiHelper.GetSelectionNode(tl);
                string name = UiHelper.GetNodeName(tl, node);

                if (key == PSUtility.N_COLOR_SET)
                {
                    // The color set is removed from the controller by name. The tree node is
                    // removed after the branch.
                    _stc.RemoveBackgroundColorPanel(name);
                }
                else
                {
                    // The paper size set named "Default" is kept. Returning here leaves both the
                    // settings and the tree node untouched.
                    if(name.Equals("Default"))
                    {
                        return;
                    }

                    // The paper size set's panel is stored under a composite key built from the
                    // node key and the name. It is removed before the size set itself.
                    string compKey = _stc.GetCompositeKey(PSUtility.TEXT_PAGE_SIZE_SET, name);
                    _stc.RemovePanel(compKey);

                    _stc.RemoveTextPageSize(name);
                }
                // The tree node goes last, after the controller state. RefreshPanelAfterDeletion
                // then works from whatever selection the tree has afterwards.
                tl.DeleteSelectedNodes();
                RefreshPanelAfterDeletion(tl, key);
            }
        }

        // 위치
        private void AddPositionSetItem_Click(object sender, EventArgs e)
        {
            AddNameSetItemDlg dlg = new AddNameSetItemDlg();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Position, stroke style and text style sets have one table per key, so they are
                // fetched with an empty name. Color and paper size tables need a set name.
                DataTable dt = _stc.GetDataTable(PSUtility.POSITION_SET, "");
                if(dt == null) return;

                PositionSetDataTableCreator crt = new PositionSetDataTableCreator();
                crt.AddNewRow(dt, dlg.ddbObjects.Text);
            }
        }

        /// <summary>
        /// Appends every default name without a dialog. Names already present in the table are
        /// appended again.
        /// </summary>
        private void AddBunchPositionSetItem_Click(object sender, EventArgs e)
        {
            DataTable dt = _stc.GetDataTable(PSUtility.POSITION_SET, "");
            if (dt == null) return;

            PositionSetDataTableCreator crt = new PositionSetDataTableCreator();
            crt.AddBunchRows(dt);
        }
        
        // StrokeStyles
        private void AddStokeStylesItem_Click(object sender, EventArgs e)
        {
            AddNameSetItemDlg dlg = new AddNameSetItemDlg();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                DataTable dt = _stc.GetDataTable(PSUtility.STROKE_STYLE_SET, "");
                if (dt == null) return;

                StrokeStylesDataTableCreator crt = new StrokeStylesDataTableCreator();
                crt.AddNewRow(dt, dlg.ddbObjects.Text);
            }
        }

        private void AddBunchStokeStylesItem_Click(object sender, EventArgs e)
        {
            DataTable dt = _stc.GetDataTable(PSUtility.STROKE_STYLE_SET, "");
            if (dt == null) return;

            StrokeStylesDataTableCreator crt = new StrokeStylesDataTableCreator();
            crt.AddBunchRows(dt);
        }

        private void AddColorItem_Click(object sender, EventArgs e)
        {
            AddNameSetItemDlg dlg = new AddNameSetItemDlg();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                TreeList tree = GetTreeList();
                int key = UiHelper.GetSelectionNodeKey(tree);
                TreeListNode node = UiHelper.GetSelectionNode(tree);
                // The selected node is a color category child, and its parent is the named color
                // set created in Add_Click. That parent's name selects the table and the
                // background color.
                string name = UiHelper.GetNodeName(tree, node.ParentNode);

                DataTable dt = _stc.GetDataTable(key, name);
                if (dt == null) return;

                // The set's background color is handed to the row creator.
                Color bgColor = _stc.GetDrawingColor(name);
                ColorDataTableCreator crt = new ColorDataTableCreator(bgColor);

                crt.AddNewRow(dt, dlg.ddbObjects.Text);
            }
        }

        private void AddBunchColorItem_Click(object sender, EventArgs e)
        {
            TreeList tree = GetTreeList();
            int key = UiHelper.GetSelectionNodeKey(tree);
            TreeListNode node = UiHelper.GetSelectionNode(tree);
            string name = UiHelper.GetNodeName(tree, node.ParentNode);

            DataTable dt = _stc.GetDataTable(key, name);
            if (dt == null) return;

            Color bgColor = _stc.GetDrawingColor(name);
            ColorDataTableCreator crt = new ColorDataTableCreator(bgColor);

            // Fill colors are seeded from the default fill style names, one AddNewRow each. The
            // other color categories use the creator's own bunch rows.
            if (key == PSUtility.FILL_COLOR_SET)
            {
                List<string> names = SettingFactory.CreateDefaultFillStyleNames();
                foreach (string n in names)
                {
                    crt.AddNewRow(dt, n);
                }
            }
            else
            {
                crt.AddBunchRows(dt);
            }
        }

        private void AddPaperSizeItem_Click(object sender, EventArgs e)
        {
            AddNameSetItemDlg dlg = new AddNameSetItemDlg();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                TreeList tl = GetTreeList();
                int key = UiHelper.GetSelectionNodeKey(tl);
                // Continues only if the selected node is still a paper size set. Unlike the color
                // handlers, the table name here is the selected node's own name.
                if (key != PSUtility.TEXT_PAGE_SIZE_SET) return;
                TreeListNode node = UiHelper.GetSelectionNode(tl);
                string name = UiHelper.GetNodeName(tl, node);
                DataTable dt = _stc.GetDataTable(key, name);
                if (dt == null) return;
                TextSizeDataTableCreator crt = new TextSizeDataTableCreator();
                crt.AddNewRow(dt, dlg.ddbObjects.Text);
            }
        }

        private void AddBunchPaperSizeItem_Click(object sender, EventArgs e)
        {
            TreeList tl = GetTreeList();
            int key = UiHelper.GetSelectionNodeKey(tl);
            if (key != PSUtility.TEXT_PAGE_SIZE_SET) return;
            TreeListNode node = UiHelper.GetSelectionNode(tl);
            string name = UiHelper.GetNodeName(tl, node);
            DataTable dt = _stc.GetDataTable(key, name);
            if (dt == null) return;
            TextSizeDataTableCreator crt = new TextSizeDataTableCreator();
            crt.AddBunchRows(dt);
        }

        private void AddTextStylesItem_Click(object sender, EventArgs e)
        {
            AddNameSetItemDlg dlg = new AddNameSetItemDlg();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                DataTable dt = _stc.GetDataTable(PSUtility.TEXT_STYLE_SET, "");
                if (dt == null) return;

                TextStyleDataTableCreator crt = new TextStyleDataTableCreator();
                crt.AddNewRow(dt, dlg.ddbObjects.Text);
            }
        }

        private void AddBunchTextStylesItem_Click(object sender, EventArgs e)
        {
            DataTable dt = _stc.GetDataTable(PSUtility.TEXT_STYLE_SET, "");
            if (dt == null) return;

            TextStyleDataTableCreator crt = new TextStyleDataTableCreator();
            crt.AddBunchRows(dt);
        }
        #endregion
        
        /// <summary>
        /// Decides which panel the controller shows after a delete. If the selection that remains
        /// is another node with the deleted key, that node is shown. For example, deleting color
        /// set "A" while set "B" ends up selected calls Do(N_COLOR_SET, "B").
        /// </summary>
        private void RefreshPanelAfterDeletion(TreeList tl, int delNodeKey)
        {
            TreeListNode node = UiHelper.GetSelectionNode(tl);
            if (node != null)
            {
                int key = UiHelper.GetNodeKey(tl, node);
                if (key == delNodeKey)
                {
                    string name = UiHelper.GetNodeName(tl, node);
                    _stc.Do(delNodeKey, name);
                    return;
                }
            }
            // With no selection, or a selection of a different kind, the controller gets -1 and an
            // empty name.
            _stc.Do(-1, "");
        }
    }
}
