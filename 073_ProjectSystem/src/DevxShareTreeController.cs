/*
 * Attaches handlers to a DevxObjectTree that shows a project's shared tree. Expanding or
 * collapsing a non-root node is allowed only after a MouseDown on an expand button, through the
 * _canExec flag that MouseDown sets and the Before handlers or a double click clear. A right click
 * opens the shared-node context menu for a single non-folder selection. A left double click runs
 * the create-shared command on the active design. A selection change selects and zooms the
 * matching figures in the active design and syncs its object tree. With a null tree no handlers
 * are attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ProjectSystem.UI;
using ProjectSystem.Util;
using ZenbeNex;
using Lemonade;
using DevExpress.XtraTreeList.Nodes;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;

namespace ProjectSystem
{
    public class DevxShareTreeController
    {
        private IProject _project;
        private DevxObjectTree _treeList;
        private bool _supportSelection;
        /// <summary>
        /// Set by a MouseDown on an expand button and used up by the next BeforeExpand or
        /// BeforeCollapse on a non-root node.
        /// </summary>
        private bool _canExec = false;

        public DevxShareTreeController(IProject project, DevxObjectTree tree, bool supportSelection)
        {
            _project = project;
            _supportSelection = supportSelection;

            if (tree != null)
            {
                //tree不可以是null不能用在treeview裡面控制
                _treeList = tree;
                // The tree starts with no focused node and no selection.
                _treeList.FocusedNode = null;
                _treeList.Selection.Clear();
                _treeList.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(_treeList_BeforeExpand);
                _treeList.BeforeCollapse += new DevExpress.XtraTreeList.BeforeCollapseEventHandler(_treeList_BeforeCollapse);
                _treeList.MouseDown += new MouseEventHandler(_treeList_MouseDown);
                _treeList.MouseDoubleClick += new MouseEventHandler(_treeList_MouseDoubleClick);
                _treeList.SelectionChanged += new EventHandler(_tree_SelectionChanged);
            }
        }

        //解決BeforeExpand、BeforeCollapse、MouseDown會被同時觸發的問題
        private void _treeList_BeforeCollapse(object sender, DevExpress.XtraTreeList.BeforeCollapseEventArgs e)
        {
            // Root nodes can always collapse. Other nodes collapse only while _canExec is set, and
            // doing so resets it: one button click permits exactly one collapse, and a collapse
            // from any other gesture is refused.
            if (e.Node.Level == 0)
            {
                e.CanCollapse = true;
            }
            else if (_canExec)
            {
                e.CanCollapse = _canExec;
                _canExec = false;
            }
            else
            {
                e.CanCollapse = _canExec;
            }
        }

        //解決BeforeExpand、BeforeCollapse、MouseDown會被同時觸發的問題
        private void _treeList_BeforeExpand(object sender, DevExpress.XtraTreeList.BeforeExpandEventArgs e)
        {
            // Same rule as BeforeCollapse: roots always expand, and other nodes expand once per
            // button click.
            if (e.Node.Level == 0)
            {
                e.CanExpand = true;
            }
            else if (_canExec)
            {
                e.CanExpand = _canExec;
                _canExec = false;
            }
            else
            {
                e.CanExpand = _canExec;
            }
        }

        //解決BeforeExpand、BeforeCollapse、MouseDown會被同時觸發的問題
        private void _treeList_MouseDown(object sender, MouseEventArgs e)
        {
            DevExpress.XtraTreeList.TreeListHitInfo hit = _treeList.CalcHitInfo(e.Location);
            // The flag is set for a hit on the button with either mouse button, before the
            // right-click handling below.
            if (hit.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Button) _canExec = true;

            if (e.Button == MouseButtons.Right)
            {
                // The node under the cursor is selected before the menu is shown; the menu appears
                // only when exactly one node is selected.
                DevxGuiUtil.ReSelectionOnCxtMenu(_treeList, e.Location);
                if (!SingleSelection) return;

                Pair<string, EntityType> ep = GetEntityId();
                if (ep == null) return;
                // Folder nodes and root nodes, for which GetEntityId gives null, get no menu.
                if (ep.SecondItem == EntityType.DiagramFolder) return;

                ProjectSystem.ContextMenuController.ShareTreeNodeCxtMenuController ctr =
                    new ContextMenuController.ShareTreeNodeCxtMenuController(_project, ep.FirstItem, ep.SecondItem);
                ctr.Do(e.Location, _treeList);
            }
        }

        //解決BeforeExpand、BeforeCollapse、MouseDown會被同時觸發的問題
        private void _treeList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DevExpress.XtraTreeList.TreeListHitInfo hit = _treeList.CalcHitInfo(e.Location);
            // A double click on the button clears the flag, so no expand or collapse is left
            // pending from it.
            if (hit.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Button) _canExec = false;

            if (e.Button == MouseButtons.Left)
            {
                Pair<string, EntityType> ep = GetEntityId();
                if (ep == null) return;
                // Folders are ignored. The command also needs an active, writable design and the
                // "Edit Drawing" permission.
                if (ep.SecondItem == EntityType.DiagramFolder) return;
                if (ep.SecondItem == EntityType.DevicesFolder) return;

                ICircuitDesign sc = _project.ActiveDesign;
                if (sc == null) return;
                if (!sc.App.EnabledByAuth("Edit Drawing")) return;
                if (sc.ReadOnly) return;

                // The repeat factory records the shared type and entity Id before the command
                // runs.
                _project.App.RepeatFactory.repeatType = RepeatType.SharedCirevt; 
                _project.App.RepeatFactory.entityId = ep.FirstItem;
                CircuitDesignCommands.SharedCommand.CreateSharedCmd cmd =
                    new CircuitDesignCommands.SharedCommand.CreateSharedCmd(sc, ep.FirstItem);
                cmd.Run();
            }
        }

        private void _tree_SelectionChanged(object sender, EventArgs e)
        {
            if (_treeList.FocusedNode != null)
            {
                TreeListNode node = _treeList.FocusedNode;
                if (node == null) return;

                try
                {
                    // Root nodes cannot stay focused or selected. If this throws, the selection is
                    // cleared and the message is logged.
                    if (node.Level == 0)
                    {
                        _treeList.FocusedNode = null;
                        _treeList.Selection.Clear();
                    }
                }
                catch (Exception ex)
                {
                    _treeList.Selection.Clear();
                    _project.App.AppendDbgTxt(ex.Message);
                }
            }

            // Figure selection follows only when the tree supports it, is not holding selection
            // events and has a selection, and a design is active.
            if (!_supportSelection) return;
            if (_treeList.HoldOnSelectionChanged) return;
            if (_treeList.Selection.Count == 0) return;
            if (_project.ActiveDesign == null) return;

            ICircuitDesign sc = _project.ActiveDesign;

            DesignTreeController ctr = new DesignTreeController(sc);
            // Filtering can empty the selection, so the count is checked again.
            ctr.FilterSelection(_treeList);
            if (_treeList.Selection.Count == 0) return;

            Dictionary<string, int> ids = new Dictionary<string, int>();
            List<Pair<IFigure, IFigure>> myFigPairs = new List<Pair<IFigure, IFigure>>();

            // Inactive nodes are skipped, and a repeated Id is handled once; each node's Tag is
            // cast to its EntityType.
            foreach (object node in _treeList.Selection)
            {
                TreeListNode rNode = node as TreeListNode;
                if (_treeList.IsUnActiveNode(rNode)) continue;

                string id = _treeList.GetId(node);
                if (ids.ContainsKey(id))
                {
                    continue;
                }
                ids.Add(id, 0);
                EntityType entype = (EntityType)rNode.Tag;
                myFigPairs.AddRange(ctr.Select(id, entype));//添加符合的節點
            }
            // All collected figure pairs are selected together before the zoom.
            ctr.SelectsThenZoom(myFigPairs);
            sc.App.ActivateProperty();

            // The design's object tree takes the shared tree's selected Ids, so both trees show
            // the same entities.
            if (_project.ShareTree != null) sc.ObjectTree.SelectNodesByEntityIds(_project.ShareTree.SelectedNodeIds());
        }

        bool SingleSelection
        {
            get
            {
                if (_treeList.Selection.Count == 1) return true;
                return false;
            }
        }

        Pair<string, EntityType> GetEntityId()
        {
            // An empty selection gives null. Reads only the first selected node; callers check
            // SingleSelection or accept that the first node is used.
            if (_treeList == null || _treeList.Selection.Count == 0) return null;
            TreeListNode tNode = _treeList.Selection[0];
            if (tNode == null) return null;

            // Root nodes give null; any other node's Tag must hold an EntityType.
            if (tNode.Level == 0) return null;
            EntityType eType = (EntityType)tNode.Tag;
            string eId = _treeList.GetId(tNode);
            return new Pair<string, EntityType>(eId, eType);
        }
    }
}
