/*
 * Builds and shows the right-click menu for the settings tree and carries out each menu action
 * against the shared SettingController. Do reads the selected node's key and picks one of two menu
 * builders, chosen by the editor flag given to the constructor. Each menu item is wired to a
 * handler that reads the current tree selection again, looks up the matching DataTable or setting
 * set through the controller, and adds or removes rows, nodes or panels. Deletions update the
 * controller before the tree node is removed, then redraw the panel for whatever node the tree
 * selects next.
 */
using Clifton.Sym;
using CircuitDesignPackage;
using CircuitDesignPackage.Setting;

using DevExpress.LookAndFeel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using LocalizationPackage;

using Localization;
using ProjectSettingUI;

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ProjectSettingUI
{
	public class LeftTreeCxtMenuController
	{
		/// <summary>
		/// Expected to be the TreeList itself: every handler reaches the tree by casting this
		/// control.
		/// </summary>
		private readonly Control _owner;
		private readonly SettingController _stc;
		/// <summary>
		/// True selects the fuller item/bunch menu built by CreateCxtMenuForBackdata; false selects
		/// the smaller localized menu built by CreateCxtMenu.
		/// </summary>
		private bool _editor = false;

		private MenuLocalizer _loc;

		/// <summary>
		/// Used only as a set of names through ContainsKey; the stored values are never read. Color
		/// sets with these names are refused by Del_Click.
		/// </summary>
		private Dictionary<string, int> _defaultColorsetNames;

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="stc"></param>
		/// <param name="editor">engineering or editor</param>
		public LeftTreeCxtMenuController(Control owner, SettingController stc, bool editor)
		{
			_owner = owner;
			_stc = stc;
			_editor = editor;
			_loc = LocalizerUtil.GetMenuLocalizer();

			// Dictionary.Add throws on a repeated key, so each name may appear here only once.
			_defaultColorsetNames = new Dictionary<string, int>();
			_defaultColorsetNames.Add("Default", 0);
			_defaultColorsetNames.Add("Red", 0);
			_defaultColorsetNames.Add("WhiteSmoke", 0);
		}

		/// <summary>
		/// location is passed straight to MenuManagerHelper.ShowMenu as the point where the menu
		/// opens on the owner control.
		/// </summary>
		public void Do(Point location)
		{
			TreeList tl = GetTreeList();
			int numSelectedItems = tl.Selection.Count;
			// Nothing is selected, so there is no node key to build a menu from.
			if (numSelectedItems == 0) return;

			int snk = UiHelper.GetSelectionNodeKey(tl);

			// The menu depends only on the key of the selected node; handlers read the selection
			// again when they run, not this key.
			DXPopupMenu cxtMenu = _editor ? CreateCxtMenuForBackdata(snk) : CreateCxtMenu(snk);
			if (cxtMenu == null) return;

			// Node keys with no matching case give an empty menu, so right-clicking them shows
			// nothing.
			if (cxtMenu.Items.Count == 0) return;

			MenuManagerHelper.ShowMenu(cxtMenu, null, null, _owner, location);
		}

		/// <summary>
		/// Item captions here are fixed English text, unlike CreateCxtMenu, which uses localized
		/// captions.
		/// </summary>
		private DXPopupMenu CreateCxtMenuForBackdata(int nodeKey)
		{
            string add = _loc.GetCaption(MenuStrings.Add);

            DXPopupMenu cxtMenu = new DXPopupMenu();

            switch (nodeKey)
            {
                case 5: //Color
                case 11:    // paper size
                    cxtMenu.Items.Add(new DXMenuItem("Add", Add_Click));
                    break;

                // Only a delete action is offered for background color nodes; Del_Click checks
                // again whether the selected color set may be removed.
                case 6: //Background Color
					cxtMenu.Items.Add(new DXMenuItem("Delete", Del_Click));
					break;

                // The sets handled by the next three cases come from one shared table each, looked
                // up with an empty name, so the selected node only chooses which creator fills it.
                case 1: //PostionSet
                    cxtMenu.Items.Add(new DXMenuItem("Add item", AddPositionSetItem_Click));

                    cxtMenu.Items.Add(new DXMenuItem("Add bunch items", AddBunchPositionSetItem_Click));
                    break;

                case 3: //StokeStyles
                    cxtMenu.Items.Add(new DXMenuItem("Add item", AddStokeStylesItem_Click));

                    cxtMenu.Items.Add(new DXMenuItem("Add bunch items", AddBunchStokeStylesItem_Click));
                    break;

                // These three keys share one handler pair, which finds the owning color set
                // through the selected node's parent.
                case 7: //FontColor
                case 8: //BorderColor
                case 9: //FIllStyle
                    cxtMenu.Items.Add(new DXMenuItem("Add item", AddColorItem_Click));

                    cxtMenu.Items.Add(new DXMenuItem("Add bunch items", AddBunchColorItem_Click));
                    break;

                // Paper size nodes have both add and delete here, while CreateCxtMenu gives them
                // only delete.
                case 12:	// PaperSize
                    cxtMenu.Items.Add(new DXMenuItem("Add item", AddPaperSizeItem_Click));

                    cxtMenu.Items.Add(new DXMenuItem("Add bunch items", AddBunchPaperSizeItem_Click));
                    cxtMenu.Items.Add(new DXMenuItem("Delete", Del_Click));
                    break;

				case 4: //TextStyles
					cxtMenu.Items.Add(new DXMenuItem("Add item", AddTextStylesItem_Click));

					cxtMenu.Items.Add(new DXMenuItem("Add bunch items", AddBunchTextStylesItem_Click));
					break;
			}

			return cxtMenu;
		}

		/// <summary>
		/// create ContextMenu
		/// </summary>
		/// <param name="nodeKey">selection node key</param>
		/// <returns>ContextMenu</returns>
		private DXPopupMenu CreateCxtMenu(int nodeKey)
		{
			// The open and save captions are fetched but not added to any item.
			string add = _loc.GetCaption(MenuStrings.Add);
			string delete = _loc.GetCaption(MenuStrings.Delete);
			string open = _loc.GetCaption(MenuStrings.Open);
			string save = _loc.GetCaption(MenuStrings.Save);

			DXPopupMenu cxtMenu = new DXPopupMenu();

			switch (nodeKey)
			{
				case 5: //Color
				case 11:    // paper size
					cxtMenu.Items.Add(new DXMenuItem(add, Add_Click));
					break;

				case 6: //Background Color
				case 12:	// paper size
					cxtMenu.Items.Add(new DXMenuItem(delete, Del_Click));
					break;

			}

			return cxtMenu;
		}

		/// <summary>
		/// The as cast returns null when the owner is not a TreeList.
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
		/// Takes the first selected node. Callers run only after Do has confirmed that the
		/// selection is not empty.
		/// </summary>
		private TreeListNode GetSelectionNode()
		{
			TreeList tl = GetTreeList();
			TreeListNode node = tl.Selection[0];
			return node;
		}

		#region ProjectDesignSetting
		/// <summary>
		/// Key 5 adds a new background color set and key 11 adds a new paper size. Any other key
		/// does nothing.
		/// </summary>
		private void Add_Click(object sender, EventArgs e)
		{
			string name_duplicted = _loc.GetCaption(MenuStrings.The_same_name_exists);

			int nodeKey = GetNodeKey();

			TreeList tl = GetTreeList();
			TreeListNode node = GetSelectionNode();

			// bacckground colorset ADD
			if (nodeKey == 5)
			{
				// The dialog has no explicit owner, so CenterParent centers it on the active
				// window.
				AddColorSetItemDlg dlg = new AddColorSetItemDlg();
				dlg.StartPosition = FormStartPosition.CenterParent;
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					// An empty name cancels the add silently, with no message.
					if (string.IsNullOrEmpty(dlg.teName.Text)) return;

					// Dot and ghost colors both take Utility.InvertColor of the chosen background,
					// so the marks contrast with it. Colors are stored as ARGB ints.
					int textColor = Utility.InvertColor(dlg.cpeBackground.Color).ToArgb();
					ColorSet cs = new ColorSet ()
					{
                        BackgroundColor = dlg.cpeBackground.Color.ToArgb(),
                        DotColor = textColor,
						GhostColor = textColor
					};

					// append
					bool appned = _stc.AddColorSets (dlg.teName.Text, cs, false);
					// AddColorSets returns false when the name is already taken. The tree is left
					// unchanged in that case, so tree and store stay in step.
					if (!appned)
					{
						XtraMessageBox.Show (name_duplicted, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}

					// The new set node carries the BackgroundColors key, and its three children
					// carry the sub-color keys. This lets later handlers find the set name as the
					// parent of a sub-color node.
					TreeListNode subNode = tl.AppendNode(new object[] { dlg.teName.Text, ColorSetSubColors.BackgroundColors }, node);
					tl.AppendNode(new object[] { _loc.GetCaption(MenuStrings.Text_color), ColorSetSubColors.FontColors }, subNode);
					tl.AppendNode(new object[] { _loc.GetCaption(MenuStrings.Border_color), ColorSetSubColors.BorderColors }, subNode);
					tl.AppendNode(new object[] { _loc.GetCaption(MenuStrings.Fill_style), ColorSetSubColors.FillStyles }, subNode);

					// Expands the parent node so the new set and its children are visible straight
					// away.
					node.ExpandAll();
				}
			}
			// paper size add
			else if (nodeKey == 11)
			{
				// The paper size is stored through AddTextSizeSet under the name chosen in the
				// dialog's drop-down.
				AddPaperSizeDlg dlg = new AddPaperSizeDlg(false);

				dlg.StartPosition = FormStartPosition.CenterParent;
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					string add_paper_size = dlg.ddbPaperSize.Text;
					bool appned = _stc.AddTextSizeSet(add_paper_size, false);
					if (!appned)
					{
						XtraMessageBox.Show(name_duplicted, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}

					// The node carries the PaperSize key, which Del_Click and the paper size item
					// handlers check for.
					TreeListNode paper_size_node = tl.AppendNode(new object[] { add_paper_size, 
						PaperSizeSubHeader.PaperSize }, node);

					node.ExpandAll();
				}
			}
		}

		/// <summary>
		/// Same fill logic as AddBunchColorItem_Click but without the duplicate check: fill styles
		/// get one row per default fill style name, and the other sub-colors get the creator's
		/// bunch rows.
		/// </summary>
		private void AddColors(int snk)
		{
			TreeList tl = GetTreeList();

			// The selected node is a sub-color child, so its parent's name is the color set name
			// the table belongs to.
			TreeListNode selectionNode = UiHelper.GetSelectionNode(tl);
			var nodeName = UiHelper.GetNodeName(tl, selectionNode.ParentNode);
			DataTable dt = _stc.GetDataTable(snk, nodeName);
			if (dt == null) return;

			// Each color set's drawing color is passed to the row creator so that new rows are
			// built against that set's color.
			Color boundaryColor = _stc.GetDrawingColor(nodeName);
			ColorDataTableCreator dc = new ColorDataTableCreator(boundaryColor);

			if (snk == ColorSetSubColors.FillStyles)
			{
				List<string> fillStylesNames = SettingFactory.CreateDefaultFillStyleNames();
				foreach (var fillStyle in fillStylesNames)
				{
					dc.AddNewRow(dt, fillStyle);
				}
			}
			else
			{
				dc.AddBunchRows(dt);
			}
		}

		/// <summary>
		/// Acts only on background color set nodes and paper size nodes; any other selection does
		/// nothing.
		/// </summary>
		private void Del_Click(object sender, EventArgs e)
		{
			TreeList tl = GetTreeList();

			int snk = UiHelper.GetSelectionNodeKey(tl);
			if (snk == ColorSetSubColors.BackgroundColors || snk == PaperSizeSubHeader.PaperSize)
			{
				TreeListNode node = UiHelper.GetSelectionNode(tl);
				var nodeName = UiHelper.GetNodeName(tl, node);

                if (snk == ColorSetSubColors.BackgroundColors)
                {
					// check if basic color
					if (_stc.IsBasicBackgroundColor(nodeName))
					{
						// Basic background colors, as reported by the controller, are refused
						// before the local default-name check.
						string cant_delete = _loc.GetCaption(MenuStrings.Cannot_be_deleted);
						string warning = _loc.GetCaption(MenuStrings.Warning);
						XtraMessageBox.Show(cant_delete, warning, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}

					// check if defalut
					if (_defaultColorsetNames.ContainsKey(nodeName))
					{
						// Also refuses the names in _defaultColorsetNames: "Default", "Red" and
						// "WhiteSmoke".
						string cant_delete = _loc.GetCaption(MenuStrings.This_cannot_be_deleted);
						string warning = _loc.GetCaption(MenuStrings.Warning);
						XtraMessageBox.Show(cant_delete, warning, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}

                    // remove PanelDrawer
                    _stc.RemoveBackgroundColorPanel(nodeName);
                }

				else if (snk == PaperSizeSubHeader.PaperSize)
				{
                    // check if base size
                    if (nodeName.Equals("Default"))
                    {
                        // The paper size named "Default" is the base size and cannot be removed.
                        string cant_delete = _loc.GetCaption(MenuStrings.This_cannot_be_deleted);
                        string warning = _loc.GetCaption(MenuStrings.Warning);
                        XtraMessageBox.Show(cant_delete, warning, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }

                    // remove PanelDrawer
                    string key = _stc.GetCompositeKey(PaperSizeSubHeader.PaperSize, nodeName);
					// The panel is found by a composite key of the PaperSize key and the size
					// name. The panel is removed before the size data.
					_stc.RemovePanel(key);
                    _stc.RemoveTextPageSize(nodeName);
                }

				// delete 
				tl.DeleteSelectedNodes();

				// Store entries are removed before the node because nodeName is read from the
				// selection. After DeleteSelectedNodes the tree selects another node, which this
				// call redraws.
				RefreshPanelAfterDeletion(tl, snk);
			}
		}

		/// <summary>
		/// Adds one position set row named by the dialog's drop-down; no duplicate name check is
		/// made here.
		/// </summary>
		private void AddPositionSetItem_Click(object sender, EventArgs e)
		{
			AddNameSetItemDlg dlg = new AddNameSetItemDlg();
			// 추가를 요청할 수 있을때는
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				DataTable dt = _stc.GetDataTable(ColorSetSubColors.PositionSet, "");
				if (dt == null) return;

				PositionSetDataTableCreator pssDT = new PositionSetDataTableCreator();
				pssDT.AddNewRow(dt, dlg.ddbObjects.Text);
			}
		}

		/// <summary>
		/// Adds the creator's full bunch of rows to the shared position set table.
		/// </summary>
		private void AddBunchPositionSetItem_Click(object sender, EventArgs e)
		{
			DataTable dt = _stc.GetDataTable(ColorSetSubColors.PositionSet, "");
			if (dt == null) return;

			PositionSetDataTableCreator pssDT = new PositionSetDataTableCreator();
			pssDT.AddBunchRows(dt);
		}

		/// <summary>
		/// Same pattern as the position set handlers, using the stroke styles table and its
		/// creator.
		/// </summary>
		private void AddStokeStylesItem_Click(object sender, EventArgs e)
		{
			AddNameSetItemDlg dlg = new AddNameSetItemDlg();
			// 추가를 요청할 수 있을때는
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				DataTable dt = _stc.GetDataTable(ColorSetSubColors.StrokeStyles, "");
				if (dt == null) return;

				StrokeStylesDataTableCreator ssDT = new StrokeStylesDataTableCreator();
				ssDT.AddNewRow(dt, dlg.ddbObjects.Text);
			}
		}

		private void AddBunchStokeStylesItem_Click(object sender, EventArgs e)
		{
			DataTable dt = _stc.GetDataTable(ColorSetSubColors.StrokeStyles, "");
			if (dt == null) return;

			StrokeStylesDataTableCreator ssDT = new StrokeStylesDataTableCreator();
			ssDT.AddBunchRows(dt);
		}

		/// <summary>
		/// Adds one row to the selected sub-color table of a color set, refused if a row with the
		/// same Name already exists.
		/// </summary>
		private void AddColorItem_Click(object sender, EventArgs e)
		{
			AddNameSetItemDlg apsd = new AddNameSetItemDlg();
			if (apsd.ShowDialog() == DialogResult.OK)
			{
				// 한라인만 추가
				TreeList tl = GetTreeList();

				int snk = UiHelper.GetSelectionNodeKey(tl);
				TreeListNode node = UiHelper.GetSelectionNode(tl);
				// Same parent lookup as AddColors: the parent node's name is the color set name.
				var nodeName = UiHelper.GetNodeName(tl, node.ParentNode);
				DataTable dt = _stc.GetDataTable(snk, nodeName);
				if (dt == null) return;

				Color boundaryColor = _stc.GetDrawingColor(nodeName);
				ColorDataTableCreator dc = new ColorDataTableCreator(boundaryColor);

				// Counts rows whose Name column equals the chosen text exactly, so the match is
				// case-sensitive.
				EnumerableRowCollection<DataRow> rows = from r in dt.AsEnumerable()
														where r.Field<string>("Name") == apsd.ddbObjects.Text
														select r;

				int num = rows.Count();

				string sameNameExist = _loc.GetCaption(MenuStrings.The_same_name_exists);
				string alert = _loc.GetCaption(MenuStrings.Warning);

				if (num == 0)
				{
					dc.AddNewRow(dt, apsd.ddbObjects.Text);
				}
				else
				{
					// The name and caption are joined with no separator.
					XtraMessageBox.Show(string.Concat(apsd.ddbObjects.Text, sameNameExist), alert, MessageBoxButtons.OK,
						MessageBoxIcon.Hand);
				}
			}
		}

		/// <summary>
		/// Adds every default row to the selected sub-color table, skips names already present and
		/// reports the skipped names in one message.
		/// </summary>
		private void AddBunchColorItem_Click(object sender, EventArgs e)
		{
			string duplicated = string.Empty;

			string added = _loc.GetCaption(MenuStrings.The_same_name_exists);
			string alert = _loc.GetCaption(MenuStrings.Warning);

			TreeList tl = GetTreeList();

			int snk = UiHelper.GetSelectionNodeKey(tl);
			TreeListNode selectionNode = UiHelper.GetSelectionNode(tl);

			var nodeName = UiHelper.GetNodeName(tl, selectionNode.ParentNode);
			DataTable dt = _stc.GetDataTable(snk, nodeName);
			if (dt == null) return;

			Color boundaryColor = _stc.GetDrawingColor(nodeName);
			ColorDataTableCreator dc = new ColorDataTableCreator(boundaryColor);

			if (snk == ColorSetSubColors.FillStyles)
			{
				List<string> fillStylesNames = SettingFactory.CreateDefaultFillStyleNames();
				foreach (var name in fillStylesNames)
				{
					// For fill styles the duplicate check runs once per default name. For example,
					// if defaults A and B exist and A is already in the table, only B is added and
					// the message starts with "A ".
					EnumerableRowCollection<DataRow> rows = from r in dt.AsEnumerable()
															where r.Field<string>("Name") == name
															select r;

					int num = rows.Count();

					if (num == 0) dc.AddNewRow(dt, name);
					else duplicated += name + " ";
				}
			}
			else
			{
				// For the other sub-colors the creator skips duplicates itself and returns the
				// skipped names.
				duplicated = dc.AddBunchRowsExceptDuplicated(dt,"Name");				
			}

			// No message is shown when nothing was skipped.
			if (!string.IsNullOrEmpty(duplicated))
				XtraMessageBox.Show(duplicated + added, alert, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		/// <summary>
		/// Unlike the color handlers, the paper size table is looked up by the selected node's own
		/// name, since that node is the size itself.
		/// </summary>
		private void AddPaperSizeItem_Click(object sender, EventArgs e)
		{
			string duplicated = string.Empty;

			AddNameSetItemDlg apsd = new AddNameSetItemDlg();
			if (apsd.ShowDialog() == DialogResult.OK)
			{
				// 한라인만 추가
				TreeList tl = GetTreeList();

				int snk = UiHelper.GetSelectionNodeKey(tl);
				// The selection is checked again because the dialog was modal and the menu may
				// have been built for another key.
				if (snk != PaperSizeSubHeader.PaperSize) return;

				TreeListNode node = UiHelper.GetSelectionNode(tl);
				var nodeName = UiHelper.GetNodeName(tl, node);
				DataTable dt = _stc.GetDataTable(snk, nodeName);
				if (dt == null) return;

				TextSizeDataTableCreator dc = new TextSizeDataTableCreator();

				EnumerableRowCollection<DataRow> rows = from r in dt.AsEnumerable()
														where r.Field<string>("Name") == apsd.ddbObjects.Text
														select r;

				int num = rows.Count();

				string sameNameExist = _loc.GetCaption(MenuStrings.The_same_name_exists);
				string alert = _loc.GetCaption(MenuStrings.Warning);

				if (num == 0)
				{
					dc.AddNewRow(dt, apsd.ddbObjects.Text);
				}
				else
				{
					XtraMessageBox.Show(string.Concat(apsd.ddbObjects.Text, sameNameExist), alert, MessageBoxButtons.OK,
								MessageBoxIcon.Hand);
				}
			}
		}

		/// <summary>
		/// Bulk version of AddPaperSizeItem_Click: adds the text size creator's rows, skipping
		/// names already present in the Name column.
		/// </summary>
		private void AddBunchPaperSizeItem_Click(object sender, EventArgs e)
		{
			TreeList tl = GetTreeList();

			int snk = UiHelper.GetSelectionNodeKey(tl);
			if (snk != PaperSizeSubHeader.PaperSize) return;

			TreeListNode node = UiHelper.GetSelectionNode(tl);
			var nodeName = UiHelper.GetNodeName(tl, node);
			DataTable dt = _stc.GetDataTable(snk, nodeName);
			if (dt == null) return;

			TextSizeDataTableCreator dc = new TextSizeDataTableCreator();

			string duplicated = dc.AddBunchRowsExceptDuplicated(dt, "Name");

			string added = _loc.GetCaption(MenuStrings.The_same_name_exists);
			string alert = _loc.GetCaption(MenuStrings.Warning);

			if (!string.IsNullOrEmpty(duplicated))
				XtraMessageBox.Show(duplicated + added, alert, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		/// <summary>
		/// Text styles live in the table looked up by the FontStyles key with an empty name, shared
		/// by all color sets.
		/// </summary>
		private void AddTextStylesItem_Click(object sender, EventArgs e)
		{
			AddNameSetItemDlg apsd = new AddNameSetItemDlg();
			// 추가를 요청할 수 있을때는
			if (apsd.ShowDialog() == DialogResult.OK)
			{
				DataTable dt = _stc.GetDataTable(ColorSetSubColors.FontStyles, "");
				if (dt == null) return;

				TextStyleDataTableCreator tsDT = new TextStyleDataTableCreator();
				tsDT.AddNewRow(dt, apsd.ddbObjects.Text);
			}
		}

		/// <summary>
		/// Adds the creator's bunch rows to the same shared text style table, without a duplicate
		/// check.
		/// </summary>
		private void AddBunchTextStylesItem_Click(object sender, EventArgs e)
		{
			DataTable dt = _stc.GetDataTable(ColorSetSubColors.FontStyles, "");
			if (dt == null) return;

			TextStyleDataTableCreator pssDT = new TextStyleDataTableCreator();
			pssDT.AddBunchRows(dt);
		}

		/// <summary>
		/// Panel에 있는 Draw항목에 대한 삭제를 실시한다.
		/// </summary>
		/// <param name="tl">Tree List</param>
		/// <param name="delNodeKey">삭제한 노드의 번호</param>
		private void RefreshPanelAfterDeletion(TreeList tl, int delNodeKey)
		{
			// This is the node the tree selected after the deletion, not the deleted one.
			TreeListNode selectedNode = UiHelper.GetSelectionNode(tl);
			if (selectedNode != null)
			{
				// Reuses the panel only when the new selection has the same kind as the deleted
				// node. For example, deleting one paper size while a sibling size becomes selected
				// redraws that sibling.
				int snk = UiHelper.GetNodeKey(tl, selectedNode);
				// 삭제된 노드의 경우만 SetData를 수행한다.
				if (snk == delNodeKey)
				{
					string parentName = UiHelper.GetNodeName(tl, selectedNode);
					_stc.Do(delNodeKey, parentName);
					return;
				}
			}
			// Any other outcome, including no selection, calls Do with -1 and an empty name.
			_stc.Do(-1, "");
		}
		#endregion
    }
}
