/*
 * Builds and handles the right-click menu of the settings tree. Do reads the key of the selected
 * node, CreateCxtMenu chooses menu items by that key, and each item's handler then opens a dialog,
 * adds rows or deletes a node. The handlers keep no state of their own. They read the TreeList
 * selection again when clicked, so they depend on it still being the node the menu was opened on.
 * Data changes go through the SettingController, which returns the DataTable to extend or reports
 * a duplicate, and tree nodes are added or removed here to match. After a deletion the controller
 * is told which panel to show next.
 */
using CircuitDesignPackage.Setting;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevxWrapper;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ProjectSettingUI
{
    public class LeftTreeCxtMenuFSEController
    {
        /// <summary>
        /// Expected to be the TreeList whose context menu this is; every helper reaches the tree
        /// through GetTreeList, which casts this control.
        /// </summary>
        private readonly Control _owner;
        /// <summary>
        /// Receives every data change made from the menu and supplies the DataTables that new rows
        /// are appended to.
        /// </summary>
        private readonly SettingController _stc;
        public LeftTreeCxtMenuFSEController(Control owner, SettingController stc)
        {
            this._owner = owner;
            this._stc = stc;
        }

        /// <summary>
        /// 마우스 위치 기준으로 컨텍스트 메뉴를 표시함.
        /// </summary>
        /// <param name="location"></param>
        public void Do(Point location)
        {
            TreeList tl = GetTreeList();

            // Without a selection there is no node key to choose items by, and GetSelectionNode
            // would fail on Selection[0].
            int selCount = tl.Selection.Count;
            if (selCount == 0)
                return;

            // Reads the key of the selected node; the right-click handler in the editor apps
            // reselects the node under the cursor before calling Do, so this is the clicked node.
            int nodeKey = UiHelper.GetSelectionNodeKey(tl);

            DXPopupMenu cxtMenu = CreateCxtMenu(nodeKey);
            if (cxtMenu == null)
                return;

            // A key with no matching case gives an empty menu, which is dropped instead of showing
            // an empty popup.
            if (cxtMenu.Items.Count == 0)
                return;

            MenuManagerHelper.ShowMenu(cxtMenu, null, null, this._owner, location);
        }

        /// <summary>
        /// Maps a node key to its menu items, and a key not listed returns an empty menu. Keys 6
        /// and 12 are the nodes Add_Click creates under keys 5 and 11, so the items added there can
        /// later be deleted here. Key 12 offers row adds and Delete together, and its handlers look
        /// up the table by the node's own name.
        /// </summary>
        private DXPopupMenu CreateCxtMenu(int nodeKey)
        {
            DXPopupMenu cxtMenu = new DXPopupMenu();

            switch (nodeKey)
            {
                // Drawing

                // Add.
                case 5:  // color sets
                case 11: // text sizes
                    cxtMenu.Items.Add(new DXMenuItem("Add", new EventHandler(Add_Click)));
                    break;
                // Del
                case 6:
                    cxtMenu.Items.Add(new DXMenuItem("Delete", new EventHandler(Del_Click)));
                    break;
                // Position popup
                case 1:
                    // Keys 1, 3 and 4 have one fixed table each, so their handlers ask for it with
                    // an empty name.
                    cxtMenu.Items.Add(new DXMenuItem("Add item", new EventHandler(AddPositionSetItem_Click)));
                    cxtMenu.Items.Add(new DXMenuItem("Add bunch items", new EventHandler(AddBunchPositionSetItem_Click)));
                    break;
                // StrokeStyle popup
                case 3:
                    cxtMenu.Items.Add(new DXMenuItem("Add item", new EventHandler(AddStokeStylesItem_Click)));
                    cxtMenu.Items.Add(new DXMenuItem("Add bunch items", new EventHandler(AddBunchStokeStylesItem_Click)));
                    break;
                // Color popup
                case 7: // strokeColor
                case 8: // textColor
                case 9: // fillColor
                    // The three color keys share one pair of handlers, which tell the tables apart
                    // by node key and by the name of the parent color set node.
                    cxtMenu.Items.Add(new DXMenuItem("Add item", new EventHandler(AddColorItem_Click)));
                    cxtMenu.Items.Add(new DXMenuItem("Add bunch items", new EventHandler(AddBunchColorItem_Click)));
                    break;

                // Text
                case 12:
                    cxtMenu.Items.Add(new DXMenuItem("Add item", new EventHandler(AddPaperSizeItem_Click)));
                    cxtMenu.Items.Add(new DXMenuItem("Add bunch items", new EventHandler(AddBunchPaperSizeItem_Click)));
                    cxtMenu.Items.Add(new DXMenuItem("Delete", new EventHandler(Del_Click)));
                    break;

                // TextStyle popup
                case 4:
                    cxtMenu.Items.Add(new DXMenuItem("Add item", new EventHandler(AddTextStylesItem_Click)));
                    cxtMenu.Items.Add(new DXMenuItem("Add bunch items", new EventHandler(AddBunchTextStylesItem_Click)));
                    break;
            }

            return cxtMenu;
        }

        /// <summary>
        /// The as-cast yields null when the owner is not a TreeList.
        /// </summary>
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
        /// Takes only the first selected node, even when several are selected; Do has already
        /// returned on an empty selection.
        /// </summary>
        private TreeListNode GetSelectionNode()
        {
            TreeList tl = GetTreeList();
            TreeListNode node = tl.Selection[0];
            return node;
        }

        /// <summary>
        /// Shared by the Add item of keys 5 and 11. Both branches register the new name in the
        /// settings first and add a tree node only when the controller accepts it, so the tree and
        /// the settings hold the same names.
        /// </summary>
        private void Add_Click(object sender, EventArgs e)
        {
            int nodeKey = GetNodeKey();
            TreeList tl = GetTreeList();
            TreeListNode node = GetSelectionNode();
            if (nodeKey == 5)
            {
                AddColorSetItemDlg dlg = new AddColorSetItemDlg();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // An empty name closes the dialog with nothing added and no message.
                    if (string.IsNullOrEmpty(dlg.teName.Text))
                        return;

                    // The dot and ghost colors both start as the inverse of the chosen background,
                    // so the dots stay visible against it.
                    int foreColor = Utility.InvertColor(dlg.cpeBackground.Color).ToArgb();

                    ColorSet cs = new ColorSet
                    {
                        BackgroundColor = dlg.cpeBackground.Color.ToArgb(),
                        DotColor = foreColor,
                        GhostColor = foreColor,
                    };

                    // 설정에 추가
                    bool isAdded = this._stc.AddColorSets(dlg.teName.Text, cs, false);
                    // The controller refuses a name it already has; the user is told, and no tree
                    // node is added.
                    if (!isAdded)
                    {
                        XtraMessageBox.Show("Duplicated item!", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // 트리에 추가
                        TreeListNode childNode = tl.AppendNode(
                            new object[] { dlg.teName.Text, 6 }, node);
                        // These child keys 7, 8 and 9 are the ones CreateCxtMenu gives color items
                        // to, and the color handlers read this set node's name as the parent text.
                        tl.AppendNode(new object[] { "Stroke colors", 7 }, childNode);
                        tl.AppendNode(new object[] { "Text colors", 8 }, childNode);
                        tl.AppendNode(new object[] { "Fill colors", 9 }, childNode);
                        // Expands the parent so that the new set and its three children appear at
                        // once.
                        node.ExpandAll(); // 인위적으로 추가한 노드 표시.
                    }
                }
            }
            else if (nodeKey == 11)
            {
                AddPaperSizeDlg dlg = new AddPaperSizeDlg(true);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Unlike the color set name, this text is not checked for being empty before
                    // it is registered.
                    string item = dlg.ddbPaperSize.Text;

                    // 설정에 추가
                    bool isAdded = this._stc.AddTextSizeSet(item, false);
                    if (!isAdded)
                    {
                        XtraMessageBox.Show("Duplicated item!", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // 트리에 추가
                    TreeListNode childNode = tl.AppendNode(new object[] { item, 12 }, node);
                    // The new key-12 node is given no children, unlike a color set node.
                    node.ExpandAll(); // 인위적으로 추가한 노드 표시.
                }
            }
        }

        /// <summary>
        /// Only keys 6 and 12 are deleted here. Key 6 drops the background color panel by name. Key
        /// 12 removes its panel through the composite key and then the page size data, and a node
        /// named Default is kept. The tree node is removed after the data, and then the displayed
        /// panel is refreshed.
        /// </summary>
        private void Del_Click(object sender, EventArgs e)
        {
            TreeList tl = GetTreeList();

            int nodeKey = UiHelper.GetSelectionNodeKey(tl);

            if (nodeKey == 6 ||
                nodeKey == 12)
            {
                TreeListNode node2Del = UiHelper.GetSelectionNode(tl);

                string nodeName = UiHelper.GetNodeName(tl, node2Del);

                if (nodeKey == 6)
                {
                    this._stc.RemoveBackgroundColorPanel(nodeName);
                }
                else
                {
                    // Default 인경우는 삭제 불가.
                    if (nodeName.Equals("Default"))
                    {
                        return;
                    }

                    // Panel 삭제
                    string compositeKey = this._stc.GetCompositeKey(12, nodeName);
                    // The composite key is built from the node key and name, the same pair the
                    // other handlers pass to GetDataTable.
                    this._stc.RemovePanel(compositeKey);

                    // 내부 데이터 삭제
                    this._stc.RemoveTextPageSize(nodeName);

                }
                // Tree Node 삭제
                tl.DeleteSelectedNodes();

                // The selection has changed after the delete, so the panel shown must be chosen
                // again.
                RefreshPanelAfterDeletion(tl, nodeKey);
            }


        }

        /// <summary>
        /// Appends one named row to the single key-1 table. A null table, meaning the controller
        /// has no such table, ends the handler silently.
        /// </summary>
        private void AddPositionSetItem_Click(object sender, EventArgs e)
        {
            AddNameSetItemDlg dlg = new AddNameSetItemDlg();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                System.Data.DataTable dt = this._stc.GetDataTable(1, "");
                if (dt == null)
                    return;

                PositionSetDataTableCreator creator = new PositionSetDataTableCreator();
                creator.AddNewRow(dt, dlg.ddbObjects.Text);
            }
        }
        /// <summary>
        /// Adds the creator's preset rows without a dialog.
        /// </summary>
        private void AddBunchPositionSetItem_Click(object sender, EventArgs e)
        {
            System.Data.DataTable dt = this._stc.GetDataTable(1, "");
            if (dt == null)
                return;

            PositionSetDataTableCreator creator = new PositionSetDataTableCreator();
            creator.AddBunchRows(dt);
        }

        private void AddStokeStylesItem_Click(object sender, EventArgs e)
        {
            AddNameSetItemDlg dlg = new AddNameSetItemDlg();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                System.Data.DataTable dt = this._stc.GetDataTable(3, "");
                if (dt == null)
                    return;

                StrokeStylesDataTableCreator creator = new StrokeStylesDataTableCreator();
                creator.AddNewRow(dt, dlg.ddbObjects.Text);
            }
        }
        private void AddBunchStokeStylesItem_Click(object sender, EventArgs e)
        {
            System.Data.DataTable dt = this._stc.GetDataTable(3, "");
            if (dt == null)
                return;

            StrokeStylesDataTableCreator creator = new StrokeStylesDataTableCreator();
            creator.AddBunchRows(dt);
        }

        /// <summary>
        /// The selected node is a key 7, 8 or 9 node, and its parent is the color set node. Passing
        /// the parent's name lets the same key reach the table of that particular set.
        /// </summary>
        private void AddColorItem_Click(object sender, EventArgs e)
        {
            AddNameSetItemDlg dlg = new AddNameSetItemDlg();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                TreeList tl = GetTreeList();
                int nodeKey = UiHelper.GetSelectionNodeKey(tl);
                TreeListNode node = UiHelper.GetSelectionNode(tl); // 콘텍스트 팝업이 발생한 그 트리 항목.

                // 부모의 텍스트가 있고, 있으면 이것 기준으로 기본값을 설정할 수 있도록.
                string parentTxt = UiHelper.GetNodeName(tl, node.ParentNode);

                System.Data.DataTable dt = this._stc.GetDataTable(nodeKey, parentTxt);
                if (dt == null)
                    return;

                // The set's drawing color is given to the creator, which uses it for the values of
                // the new rows.
                Color c = this._stc.GetDrawingColor(parentTxt);
                ColorDataTableCreator creator = new ColorDataTableCreator(c);
                creator.AddNewRow(dt, dlg.ddbObjects.Text);
            }
        }
        private void AddBunchColorItem_Click(object sender, EventArgs e)
        {
            TreeList tl = GetTreeList();
            int nodeKey = UiHelper.GetSelectionNodeKey(tl);
            TreeListNode node = UiHelper.GetSelectionNode(tl); // 콘텍스트 팝업이 발생한 그 트리 항목.

            // 부모의 텍스트가 있고, 있으면 이것 기준으로 기본값을 설정할 수 있도록.
            string parentTxt = UiHelper.GetNodeName(tl, node.ParentNode);

            System.Data.DataTable dt = this._stc.GetDataTable(nodeKey, parentTxt);
            if (dt == null)
                return;

            Color c = this._stc.GetDrawingColor(parentTxt);
            ColorDataTableCreator creator = new ColorDataTableCreator(c);
            // Fill colors (key 9) get one row per default fill style name. Keys 7 and 8 use the
            // creator's own preset rows.
            if (nodeKey == 9)
            {
                // 레퍼런스에 들어갈 문자열 목록을 만든다.
                List<string> items = SettingFactory.CreateDefaultFillStyleNames();
                // 데이터 테블이에 추가한다.
                foreach (string item in items)
                {
                    creator.AddNewRow(dt, item);
                }
            }
            else
            {
                creator.AddBunchRows(dt);
            }
        }

        private void AddPaperSizeItem_Click(object sender, EventArgs e)
        {
            AddNameSetItemDlg dlg = new AddNameSetItemDlg();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                TreeList tl = GetTreeList();
                int nodeKey = UiHelper.GetSelectionNodeKey(tl);
                // Checked again because the selection may have moved since the menu was built, and
                // only a key-12 node names a page-size table.
                if (nodeKey != 12)
                    return;

                TreeListNode node = UiHelper.GetSelectionNode(tl); // 콘텍스트 팝업이 발생한 그 트리 항목.

                // The node's own name, not its parent's, picks the table here. For example, a node
                // named A4 under key 11 reaches GetDataTable(12, "A4").
                string nodeName = UiHelper.GetNodeName(tl, node);

                System.Data.DataTable dt = this._stc.GetDataTable(nodeKey, nodeName);
                if (dt == null)
                    return;

                TextSizeDataTableCreator creator = new TextSizeDataTableCreator();
                creator.AddNewRow(dt, dlg.ddbObjects.Text);
            }
        }
        private void AddBunchPaperSizeItem_Click(object sender, EventArgs e)
        {
            TreeList tl = GetTreeList();
            int nodeKey = UiHelper.GetSelectionNodeKey(tl);
            if (nodeKey != 12)
                return;

            TreeListNode node = UiHelper.GetSelectionNode(tl); // 콘텍스트 팝업이 발생한 그 트리 항목.

            string nodeName = UiHelper.GetNodeName(tl, node);

            System.Data.DataTable dt = this._stc.GetDataTable(nodeKey, nodeName);
            if (dt == null)
                return;

            TextSizeDataTableCreator creator = new TextSizeDataTableCreator();
            creator.AddBunchRows(dt);
        }

        /// <summary>
        /// Same pattern as the position set handlers, with the fixed key-4 table.
        /// </summary>
        private void AddTextStylesItem_Click(object sender, EventArgs e)
        {
            AddNameSetItemDlg dlg = new AddNameSetItemDlg();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                System.Data.DataTable dt = this._stc.GetDataTable(4, "");
                if (dt == null)
                    return;

                TextStyleDataTableCreator creator = new TextStyleDataTableCreator();
                creator.AddNewRow(dt, dlg.ddbObjects.Text);

            }
        }
        private void AddBunchTextStylesItem_Click(object sender, EventArgs e)
        {
            System.Data.DataTable dt = this._stc.GetDataTable(4, "");
            if (dt == null)
                return;

            TextStyleDataTableCreator creator = new TextStyleDataTableCreator();
            creator.AddBunchRows(dt);
        }


        /// <summary>
        /// When the new selection has the same key as the deleted node, its panel is shown with its
        /// name. In any other case, including no selection, -1 with an empty name is sent instead.
        /// </summary>
        private void RefreshPanelAfterDeletion(TreeList tl, int delNodeKey)
        {
            TreeListNode node = UiHelper.GetSelectionNode(tl);
            if (node != null)
            {
                int nodeKey = UiHelper.GetNodeKey(tl, node);
                if (nodeKey == delNodeKey)
                {
                    string text = UiHelper.GetNodeName(tl, node);
                    this._stc.Do(delNodeKey, text);
                    return;
                }
            }

            this._stc.Do(-1, "");
        }
    }
}
