using CircuitDesignPackage;
using CircuitDesignPackage.Setting;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using LocalizationPackage;
using Localization;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ProjectSettingUI
{
    /// <summary>
    /// Builds and shows the right-click menu for the settings tree, and carries out its add and
    /// delete commands against the settings controller. The owner control has to be a TreeList; the
    /// tree lookups rely on that cast.
    /// </summary>
    public class LeftTreeCxtMenuController
    {
        private readonly Control _owner;
        private readonly SettingController _stc;
        private bool _editor;
        private MenuLocalizer _loc;
        private Dictionary<string, int> _defaultColorsetNames;

        // Constructor
        public LeftTreeCxtMenuController(Control owner, SettingController stc, bool editor)
        {
            _owner = owner;
            _stc = stc;
            // When true, the fuller editing menu for the backing data is built, with fixed English
            // captions; otherwise the localized add/delete menu is built.
            _editor = editor;
            _loc = LocalizerUtil.GetMenuLocalizer();
            _defaultColorsetNames = new Dictionary<string, int>();
            // Color set names that cannot be deleted, whatever the settings report for them.
            _defaultColorsetNames.Add("Default", 0);
            _defaultColorsetNames.Add("Red", 0);
            _defaultColorsetNames.Add("WhiteSmoke", 0);
        }

        public void Do(Point location)
        {
            TreeList tl = GetTreeList();

            // With nothing selected there is no node key to build a menu from, so no menu is
            // shown.
            int selectionCount = tl.Selection.Count;
            if (selectionCount == 0)
                return;

            int nodeKey = UiHelper.GetSelectionNodeKey(tl);

            DXPopupMenu popup = _editor ?
                CreateCxtMenuForBackdata(nodeKey) : CreateCxtMenu(nodeKey);

            if (popup == null)
                return;

            // Node keys with no matching case produce an empty menu, which is not shown.
            if (popup.Items.Count == 0)
                return;

            MenuManagerHelper.ShowMenu(popup, null, null, _owner, location);
        }


        private DXPopupMenu CreateCxtMenuForBackdata(int nodeKey)
        {
            DXPopupMenu popup = new DXPopupMenu();

            // The node keys 5 to 12 are the values stored in the tree nodes' second column when
            // they are appended below. Keys 5 and 11 are group nodes that take "Add"; keys 6 and
            // 12 are single entries that can be deleted.
            switch (nodeKey)
            {
                case 5:
                case 11:
                    popup.Items.Add(new DXMenuItem("Add", Add_Click));
                    break;
                case 6:
                    popup.Items.Add(new DXMenuItem("Delete", Del_Click));
                    break;
                case (int)PanelKeys.Position:
                    popup.Items.Add(new DXMenuItem("Add item", AddPositionSetItem_Click));
                    popup.Items.Add(new DXMenuItem("Add bunch items", AddBunchPositionSetItem_Click));
                    break;
                case (int)PanelKeys.StrokeStyle:
                    popup.Items.Add(new DXMenuItem("Add item", AddStokeStylesItem_Click));
                    popup.Items.Add(new DXMenuItem("Add bunch items", AddBunchStokeStylesItem_Click));
                    break;
                case 7:
                case 8:
                case 9:
                    popup.Items.Add(new DXMenuItem("Add item", AddColorItem_Click));
                    popup.Items.Add(new DXMenuItem("Add bunch items", AddBunchColorItem_Click));
                    break;
                case 12:
                    popup.Items.Add(new DXMenuItem("Add item", AddPaperSizeItem_Click));
                    popup.Items.Add(new DXMenuItem("Add bunch items", AddBunchPaperSizeItem_Click));
                    popup.Items.Add(new DXMenuItem("Delete", Del_Click));
                    break;
                case (int)PanelKeys.TxtStyle:
                    popup.Items.Add(new DXMenuItem("Add item", AddTextStylesItem_Click));
                    popup.Items.Add(new DXMenuItem("Add bunch items", AddBunchTextStylesItem_Click));
                    break;
            }

            return popup;
        }


        private DXPopupMenu CreateCxtMenu(int nodeKey)
        {
            string addTxt = _loc.GetCaption(MenuStrings.Add);
            string delTxt = _loc.GetCaption(MenuStrings.Del);

            DXPopupMenu popup = new DXPopupMenu();

            switch (nodeKey)
            {
                case 5:
                case 11:
                    popup.Items.Add(new DXMenuItem(addTxt, Add_Click));
                    break;
                // Outside edit mode, color set and paper-size entries can only be deleted, not
                // filled with items.
                case 6:
                case 12:
                    popup.Items.Add(new DXMenuItem(delTxt, Del_Click));
                    break;
            }

            return popup;
        }




        private TreeList GetTreeList()
        {
            TreeList tl = _owner as TreeList;
            return tl;
        }


        private int GetNodeKey()
        {
            TreeList tl = GetTreeList();

            int nodeKey = UiHelper.GetSelectionNodeKey(tl);

            return nodeKey;
        }


        private TreeListNode GetSelectionNode()
        {
            TreeList tl = GetTreeList();

            // Takes the first selected node; callers only reach here from a menu that was built
            // while a selection existed.
            TreeListNode selNode = tl.Selection[0];

            return selNode;
        }




        private void Add_Click(object sender, EventArgs e)
        {
            string errMsg = _loc.GetCaption(MenuStrings.Duplicated);

            int nodeKey = GetNodeKey();
            TreeList tl = GetTreeList();
            TreeListNode selNode = GetSelectionNode();

            if (nodeKey == 5)
            {
                AddColorSetItemDlg dlg = new AddColorSetItemDlg();
                dlg.StartPosition = FormStartPosition.CenterParent;
                DialogResult dr = dlg.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    // An empty name closes the dialog without adding anything, and no message is
                    // shown.
                    if (string.IsNullOrEmpty(dlg.teName.Text))
                        return;

                    // 背景色を反転してドットとゴーストの色を決める
                    int invertedBgColor = Utility.InvertColor(dlg.cpeBackground.Color).ToArgb();

                    ColorSet cs = new ColorSet
                    {
                        BackgroundColor = dlg.cpeBackground.Color.ToArgb(),
                        DotColor = invertedBgColor,
                        GhostColor = invertedBgColor
                    };
                    // A false return is treated as a duplicate name; the tree is only changed
                    // after the set has been added to the settings, so tree and settings stay in
                    // step.
                    bool ret = _stc.AddColorSets(dlg.teName.Text, cs, false);
                    if (!ret)
                    {
                        XtraMessageBox.Show(errMsg, "",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // The new set node gets key 6, and its three children get keys 7, 8 and 9,
                        // the same keys the menus switch on. Changing these numbers changes which
                        // menu items appear on them.
                        TreeListNode tn = tl.AppendNode(new object[] { dlg.teName.Text, 6 }, selNode);
                        tl.AppendNode(new object[] { _loc.GetCaption(MenuStrings.Background), 7 }, tn);
                        tl.AppendNode(new object[] { _loc.GetCaption(MenuStrings.Dot), 8 }, tn);
                        tl.AppendNode(new object[] { _loc.GetCaption(MenuStrings.Ghost), 9 }, tn);
                        // Expands the parent so the new set and its three children are visible at
                        // once.
                        selNode.ExpandAll();
                    }
                }
            }
            else if (nodeKey == 11)
            {
                AddPaperSizeDlg dlg = new AddPaperSizeDlg(false);
                dlg.StartPosition = FormStartPosition.CenterParent;
                DialogResult dr = dlg.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    string name = dlg.ddbPaperSize.Text;
                    // The paper size is added to the settings before its tree node, so a rejected
                    // name leaves the tree unchanged.
                    bool ret = _stc.AddTextSizeSet(name, false);
                    if (!ret)
                    {
                        XtraMessageBox.Show(errMsg, "",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // Key 12 makes the new node offer the paper-size item and delete menu.
                    tl.AppendNode(new object[] { name, 12 }, selNode);
                    selNode.ExpandAll();
                }
            }
        }


        /// <summary>
        /// Fills the color table of the selected node's parent set. The ghost node (key 9) gets the
        /// default fill-style names, and other nodes get the creator's bunch rows. Nothing is
        /// checked for duplicates here.
        /// </summary>
        private void AddColors(int snk)
        {
            TreeList tl = GetTreeList();
            TreeListNode selNode = UiHelper.GetSelectionNode(tl);
            // Color tables are stored per color set, so the parent node's name selects which set's
            // table is used.
            string backdataName = UiHelper.GetNodeName(tl, selNode.ParentNode);
            DataTable dt = _stc.GetDataTable(snk, backdataName);
            if (dt == null)
                return;

            Color color = _stc.GetDrawingColor(backdataName);
            ColorDataTableCreator tdc = new ColorDataTableCreator(color);

            if (snk == 9)
            {
                List<string> names = SettingFactory.CreateDefaultFillStyleNames();
                foreach (string name in names)
                {
                    tdc.AddNewRow(dt, name);
                }
            }
            else
            {
                tdc.AddBunchRows(dt);
            }
        }


        private void Del_Click(object sender, EventArgs e)
        {
            TreeList tl = GetTreeList();
            int nodeKey = UiHelper.GetSelectionNodeKey(tl);

            if (nodeKey == 6 || nodeKey == 12)
            {
                TreeListNode selNode = UiHelper.GetSelectionNode(tl);
                string name = UiHelper.GetNodeName(tl, selNode);

                if (nodeKey == 6)
                {
                    // Two separate guards: a name the settings report as a basic background color,
                    // and a name in the local default list. Either one blocks deletion, and the
                    // basic-color check runs first, so its message wins when both apply.
                    if (_stc.IsBasicBackgroundColor(name))
                    {
                        string errMsg = _loc.GetCaption(MenuStrings.NotDeleteBasicColor);
                        string caption = _loc.GetCaption(MenuStrings.Error);
                        XtraMessageBox.Show(errMsg, caption,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // Only the keys of this dictionary are used; the values are always 0.
                    if (_defaultColorsetNames.ContainsKey(name) == true)
                    {
                        string errMsg = _loc.GetCaption(MenuStrings.NotDeleteDefaultName);
                        string caption = _loc.GetCaption(MenuStrings.Error);
                        XtraMessageBox.Show(errMsg, caption,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    _stc.RemoveBackgroundColorPanel(name);
                }
                else if (nodeKey == 12)
                {
                    // The paper-size node named "Default" is protected here by an exact,
                    // case-sensitive match.
                    if (name.Equals("Default") == true)
                    {
                        string errMsg = _loc.GetCaption(MenuStrings.NotDeleteDefaultName);
                        string caption = _loc.GetCaption(MenuStrings.Error);
                        XtraMessageBox.Show(errMsg, caption,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // The panel for this paper size is removed through its composite key before
                    // the size itself is removed from the settings.
                    string compositeKey = _stc.GetCompositeKey(12, name);
                    _stc.RemovePanel(compositeKey);

                    _stc.RemoveTextPageSize(name);
                }

                // The tree node is deleted only after the settings entry is removed. A blocked
                // deletion returns before this point and leaves both untouched.
                tl.DeleteSelectedNodes();
                // The tree's selection changes after the deletion, so the panel shown has to be
                // chosen again.
                RefreshPanelAfterDeletion(tl, nodeKey);
            }
        }

        /// <summary>
        /// 1個新規ロケーションを追加する
        /// </summary>
        private void AddPositionSetItem_Click(object sender, EventArgs e)
        {
            AddNameSetItemDlg dlg = new AddNameSetItemDlg();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                DataTable dtbl = _stc.GetDataTable((int)PanelKeys.Position, "");
                if (dtbl == null)
                    return;
                PositionSetDataTableCreator tdc = new PositionSetDataTableCreator();
                // No duplicate check is made here, unlike the color and paper-size items.
                tdc.AddNewRow(dtbl, dlg.ddbObjects.Text);
            }
        }

        /// <summary>
        /// ロケーションを一括追加する
        /// </summary>
        private void AddBunchPositionSetItem_Click(object sender, EventArgs e)
        {
            DataTable dtbl = _stc.GetDataTable((int)PanelKeys.Position, "");
            if (dtbl == null)
                return;
            PositionSetDataTableCreator tdc = new PositionSetDataTableCreator();
            // Rows are added without checking for duplicates.
            tdc.AddBunchRows(dtbl);
        }


        private void AddStokeStylesItem_Click(object sender, EventArgs e)
        {
            AddNameSetItemDlg dlg = new AddNameSetItemDlg();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                DataTable dtbl = _stc.GetDataTable((int)PanelKeys.StrokeStyle, "");
                if (dtbl == null)
                    return;
                StrokeStylesDataTableCreator tdc = new StrokeStylesDataTableCreator();
                tdc.AddNewRow(dtbl, dlg.ddbObjects.Text);
            }
        }

        private void AddBunchStokeStylesItem_Click(object sender, EventArgs e)
        {
            DataTable dtbl = _stc.GetDataTable((int)PanelKeys.StrokeStyle, "");
            if (dtbl == null)
                return;
            StrokeStylesDataTableCreator tdc = new StrokeStylesDataTableCreator();
            tdc.AddBunchRows(dtbl);
        }

        /// <summary>
        /// 背景、ドット、ゴーストの色テーブルに1行アイテムを追加
        /// </summary>
        private void AddColorItem_Click(object sender, EventArgs e)
        {
            AddNameSetItemDlg dlg = new AddNameSetItemDlg();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                TreeList tl = GetTreeList();
                int nodeKey = UiHelper.GetSelectionNodeKey(tl);
                TreeListNode selNode = UiHelper.GetSelectionNode(tl);
                // The table and the drawing color both belong to the parent color set of the
                // selected background, dot or ghost node.
                string backdataName = UiHelper.GetNodeName(tl, selNode.ParentNode);
                DataTable dtbl = _stc.GetDataTable(nodeKey, backdataName);
                if (dtbl == null)
                    return;

                Color color = _stc.GetDrawingColor(backdataName);
                ColorDataTableCreator tdc = new ColorDataTableCreator(color);

                // A name counts as a duplicate only on an exact, case-sensitive match in the
                // "Name" column. The row is added only when no row has that name.
                var result = from r in dtbl.AsEnumerable()
                             where r.Field<string>("Name") == dlg.ddbObjects.Text
                             select r;
                int count = result.Count();
                if (count == 0)
                {
                    tdc.AddNewRow(dtbl, dlg.ddbObjects.Text);
                }
                else
                {
                    string errMsg = _loc.GetCaption(MenuStrings.Duplicated);
                    string caption = _loc.GetCaption(MenuStrings.Error);
                    XtraMessageBox.Show(dlg.ddbObjects.Text + errMsg, caption,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// 背景、ドット、ゴーストの色テーブルをデフォルトで埋める
        /// </summary>
        private void AddBunchColorItem_Click(object sender, EventArgs e)
        {
            string duplicatedItems = string.Empty;
            string errMsg = _loc.GetCaption(MenuStrings.Duplicated);
            string caption = _loc.GetCaption(MenuStrings.Error);

            TreeList tl = GetTreeList();
            int nodeKey = UiHelper.GetSelectionNodeKey(tl);
            TreeListNode selNode = UiHelper.GetSelectionNode(tl);
            string backdataName = UiHelper.GetNodeName(tl, selNode.ParentNode);
            DataTable dtbl = _stc.GetDataTable(nodeKey, backdataName);
            if (dtbl == null)
                return;

            Color color = _stc.GetDrawingColor(backdataName);
            ColorDataTableCreator tdc = new ColorDataTableCreator(color);

            // Node key 9 is the ghost color node. It is filled from the default fill-style names,
            // checked one at a time. The background and dot nodes use the creator's own bunch add
            // instead.
            if (nodeKey == 9)
            {
                List<string> names = SettingFactory.CreateDefaultFillStyleNames();
                foreach (string dn in names)
                {
                    var result = from r in dtbl.AsEnumerable()
                                 where r.Field<string>("Name") == dn
                                 select r;
                    int count = result.Count();
                    if (count == 0)
                        tdc.AddNewRow(dtbl, dn);
                    else
                        duplicatedItems = duplicatedItems + dn + " ";
                }
            }
            else
            {
                duplicatedItems = tdc.AddBunchRowsExceptDuplicated(dtbl, "Name");
            }

            // No message is shown when every name was new.
            if (!string.IsNullOrEmpty(duplicatedItems))
                XtraMessageBox.Show(duplicatedItems + errMsg, caption,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
        }


        /// <summary>
        /// 用紙と文字テーブルに1行アイテムを追加
        /// </summary>
        private void AddPaperSizeItem_Click(object sender, EventArgs e)
        {
            AddNameSetItemDlg dlg = new AddNameSetItemDlg();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                TreeList tl = GetTreeList();
                int nodeKey = UiHelper.GetSelectionNodeKey(tl);
                // The selection is read after the dialog closes, so it is checked again to make
                // sure it is still a paper-size node.
                if (nodeKey != 12)
                    return;

                TreeListNode selNode = UiHelper.GetSelectionNode(tl);
                string name = UiHelper.GetNodeName(tl, selNode);
                // Paper-size tables are looked up by the selected node's own name. Color tables
                // are looked up by the parent set's name.
                DataTable dtbl = _stc.GetDataTable(nodeKey, name);
                if (dtbl == null)
                    return;
                TextSizeDataTableCreator tdc = new TextSizeDataTableCreator();

                var result = from r in dtbl.AsEnumerable()
                             where r.Field<string>("Name") == dlg.ddbObjects.Text
                             select r;
                int count = result.Count();
                if (count == 0)
                {
                    tdc.AddNewRow(dtbl, dlg.ddbObjects.Text);
                }
                else
                {
                    string errMsg = _loc.GetCaption(MenuStrings.Duplicated);
                    string caption = _loc.GetCaption(MenuStrings.Error);
                    XtraMessageBox.Show(dlg.ddbObjects.Text + errMsg, caption,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// 用紙、文字テーブルをデフォルトで埋める
        /// </summary>
        private void AddBunchPaperSizeItem_Click(object sender, EventArgs e)
        {
            TreeList tl = GetTreeList();
            int nodeKey = UiHelper.GetSelectionNodeKey(tl);
            // This item is only offered on key 12, but the key is still checked before the
            // selected node's name is used as a table name.
            if (nodeKey != 12)
                return;
            TreeListNode selNode = UiHelper.GetSelectionNode(tl);
            string name = UiHelper.GetNodeName(tl, selNode);
            DataTable dtbl = _stc.GetDataTable(nodeKey, name);
            if (dtbl == null)
                return;
            TextSizeDataTableCreator tdc = new TextSizeDataTableCreator();

            // The creator returns the names it skipped as duplicates; an empty or null result
            // means none were skipped.
            string duplicatedItems = tdc.AddBunchRowsExceptDuplicated(dtbl, "Name");

            string errMsg = _loc.GetCaption(MenuStrings.Duplicated);
            string caption = _loc.GetCaption(MenuStrings.Error);

            if (!string.IsNullOrEmpty(duplicatedItems))
                XtraMessageBox.Show(duplicatedItems + errMsg, caption,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// 1つの新規文字スタイルを追加する
        /// </summary>
        private void AddTextStylesItem_Click(object sender, EventArgs e)
        {
            AddNameSetItemDlg dlg = new AddNameSetItemDlg();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                DataTable dtbl = _stc.GetDataTable((int)PanelKeys.TxtStyle, "");
                if (dtbl == null)
                    return;
                TextStyleDataTableCreator tdc = new TextStyleDataTableCreator();
                // No duplicate check is made here, unlike the color and paper-size items.
                tdc.AddNewRow(dtbl, dlg.ddbObjects.Text);
            }
        }

        /// <summary>
		/// 文字を一括追加する
		/// </summary>
        private void AddBunchTextStylesItem_Click(object sender, EventArgs e)
        {
            DataTable dtbl = _stc.GetDataTable((int)PanelKeys.TxtStyle, "");
            if (dtbl == null)
                return;
            TextStyleDataTableCreator tdc = new TextStyleDataTableCreator();
            tdc.AddBunchRows(dtbl);
        }


        /// <summary>
        /// If the node now selected is of the same kind as the deleted one, its panel is shown.
        /// Otherwise, or when nothing is selected, -1 with an empty name is passed to the settings
        /// controller.
        /// </summary>
        private void RefreshPanelAfterDeletion(TreeList tl, int delNodeKey)
        {
            TreeListNode selNode = UiHelper.GetSelectionNode(tl);
            if (selNode != null)
            {
                int curNodeKey = UiHelper.GetNodeKey(tl, selNode);
                if (curNodeKey == delNodeKey)
                {
                    string name = UiHelper.GetNodeName(tl, selNode);
                    // Shows the panel for the node that is now selected, using its own name.
                    _stc.Do(delNodeKey, name);
                    return;
                }
            }

            _stc.Do(-1, "");
        }
    }

    // 各テーブル作成インターフェイス
    public interface IDataTableCreator
    {
        DataTable Create();
        void AddNewRow(DataTable dt, string objName);
        void AddBunchRows(DataTable dt);
        void SetGridColumns(Control c, GridView gv);
    }

    // コントロールのキー
#if DUPLICATE_COPY // PanelKeys builds from 041_ProjectSettingUI/src/PanelKeys.cs
    public enum PanelKeys
    {
        Position = 1,
        Color = 2,
        StrokeStyle = 3,
        TxtStyle = 4,
        TxtSize = 5,
    }
#endif
}
