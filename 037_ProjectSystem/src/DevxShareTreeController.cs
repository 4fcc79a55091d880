/*
 * Drives a DevExpress tree that lists the project's shared entities. Root nodes expand and
 * collapse freely. Deeper nodes do so only right after a mouse press on their expand button,
 * through the one-shot _canExec flag that MouseDown arms and BeforeExpand or BeforeCollapse
 * consume. A right click on a single non-root, non-frame node opens a context menu, and a left
 * double click on an entity other than a pin or frame runs CreateSharedCmd for it in the active
 * design. When selection support is on, selected nodes become figure selections in the active
 * design, and the design's object tree is kept in step.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

using CommPackage;
using Lemonade;
using ZenbeNex;
using LocalizationPackage;
using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Document;

using CircuitDesignCommands;
using CircuitDesignCommands.SharedCommand;

using DevExpress.XtraTreeList;

using CircuitDesignPresentor.Network;
using ProjectSystem.Util;
using ProjectSystem.ContextMenuController;

namespace ProjectSystem
{
    public class DevxShareTreeController
    {
        private IProject _project;
        private DevxObjectTree _treeList;
        /// <summary>
        /// When false, a selection change only handles root-node focus and never touches a design.
        /// </summary>
        private bool _supportSelection;
        /// <summary>
        /// Gives one-shot permission for the next expand or collapse of a non-root node. It is set
        /// by a mouse press on an expand button, and cleared when used or by a double click on a
        /// cell.
        /// </summary>
        private bool _canExec = false;

        public DevxShareTreeController(IProject project, DevxObjectTree tree, bool supportSelection)
        {
            _project = project;

            _supportSelection = supportSelection;
            if (tree != null)
            {
                _treeList = tree;
                _treeList.FocusedNode = null;
                _treeList.Selection.Clear();
                _treeList.BeforeExpand += _treeList_BeforeExpand;
                _treeList.BeforeCollapse += _treeList_BeforeCollapse;

                _treeList.MouseDown += _treeList_MouseDown;
                _treeList.MouseDoubleClick += _treeList_MouseDoubleClick;
                _treeList.SelectionChanged += _tree_SelectionChanged;
            }
        }
      
        private void _treeList_BeforeCollapse(object sender, BeforeCollapseEventArgs e)
        {
            if (e.Node.Level == 0)
            {
                e.CanCollapse = true;
                return;
            }
            // The flag is consumed here, so a second collapse without a new button press is
            // refused.
            if (_canExec)
            {
                e.CanCollapse = _canExec;
                _canExec = false;
            }
            else
            {
                e.CanCollapse = _canExec;
            }            
        }
        private void _treeList_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            if (e.Node.Level == 0)
            {
                e.CanExpand = true;
                return;
            }

            // Expanding follows the same one-shot rule as collapsing: a non-root node expands only
            // when the flag is armed, and expanding uses up the flag.
            if (_canExec)
            {
                e.CanExpand = _canExec;
                _canExec = false;
            }
            else 
            {
                e.CanExpand = _canExec;
            }
            
        }

        private void _treeList_MouseDown(object sender, MouseEventArgs e)
        {
            // Hit testing runs before the button check, so a press of any mouse button on an
            // expand button arms the flag.
            var hi = _treeList.CalcHitInfo(e.Location);
            if (hi.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Button)
                _canExec = true;

            if (e.Button != MouseButtons.Right) return;
            DevxGuiUtil.ReSelectionOnCxtMenu(_treeList, e.Location);
            
            // The menu needs exactly one selected node that resolves to a non-root node, and
            // frames get no menu.
            if (!SingleSelection) return;
            Pair<string, EntityType> en = GetEntityId();
            if (en == null) return;
            if (en.SecondItem == EntityType.Frame) return;

            ShareTreeNodeCxtMenuController menu = new ShareTreeNodeCxtMenuController(_project, en.FirstItem, (EntityType)en.SecondItem);
            menu.Do(e.Location, _treeList);
        }

        private void _treeList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            var hi = _treeList.CalcHitInfo(e.Location);
            // A double click on a cell disarms the flag, so an expand or collapse that follows is
            // refused.
            if (hi.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Cell)
                _canExec = false;

            if (e.Button != MouseButtons.Left) return;
            var en = GetEntityId();
            if (en == null) return;
            if (en.SecondItem == EntityType.Pin || en.SecondItem == EntityType.Frame)
                return;

            var design = _project.ActiveDesign;
            if (design == null) return;
            // Placement needs the "Edit Drawing" permission and a writable active design; the
            // repeat factory is primed with the entity id before the command runs.
            if (!design.App.EnabledByAuth("Edit Drawing", true)) return;
            if (design.ReadOnly) return;

            _project.App.RepeatFactory.repeatType = CircuitDesignPackage.RepeatType.shareConnector;
            _project.App.RepeatFactory.entityId = en.FirstItem;

            var cmd = new CreateSharedCmd(design, en.FirstItem);
            cmd.Run();
        }

        private void _tree_SelectionChanged(object sender, EventArgs e)
        {
            if (_treeList.FocusedNode != null)
            {
                // Forum Reference : devexpress support team - 110021444
                // if distinct mouse clicking type (left, right, double), event occurs more than one time.
                // _treeList.Selection.Clear() -> caused invoking this event.
                var n = _treeList.FocusedNode;
                if (n == null) return;
                try
                {
                    // A focused root node is never kept: focus and selection are cleared. If that
                    // throws, the selection is cleared and the message is logged.
                    if (n.Level == 0)
                    {
                        _treeList.FocusedNode = null;
                        _treeList.Selection.Clear();
                    }
                }
                catch (Exception exc)
                {
                    _treeList.Selection.Clear();                    
                    _project.App.AppendDbgTxt(exc.Message);
                }
            }

            if (!_supportSelection) return;
            if (_treeList.HoldOnSelectionChanged) return;
            if (_treeList.Selection.Count == 0) return;
            if (_project.ActiveDesign == null) return;
            var design = _project.ActiveDesign;

            // A new DesignTreeController for the active design filters the selection and maps
            // nodes to figures. The count is checked again because filtering may empty the
            // selection.
            var designTreeCtrler = new DesignTreeController(design);
            designTreeCtrler.FilterSelection(_treeList);

            if (_treeList.Selection.Count == 0) return;

            var pr = new Dictionary<string, int>();
            var appended = new List<Pair<IFigure, IFigure>>();

            foreach (var node in _treeList.Selection)
            {                             
                var n = node;
                // Unactive nodes are skipped, and a repeated id is handled only once.
                if (_treeList.IsUnActiveNode(n)) continue;
                var id = _treeList.GetId(node);
                if (pr.ContainsKey(id)) continue;
                pr.Add(id, 0);
                var type = (EntityType)n.Tag;
                appended.AddRange(designTreeCtrler.Select(id, type));
            }

            designTreeCtrler.SelectsThenZoom(appended);

            // After selecting, properties are refreshed, and the design's object tree selects the
            // same entity ids as the share tree.
            design.App.ActivateProperty(true);

            //문서 트리 선택 상태.
            if(_project.ShareTree != null) design.ObjectTree.SelectNodesByEntityIds(_project.ShareTree.SelectedNodeIds());
        }
       
        //Util
        private bool SingleSelection
        {
            get
            {
                if (_treeList.Selection.Count == 1) return true;
                return false;
            }
        }
        /// <summary>
        /// Reads Selection[0]; an empty selection and root nodes return null.
        /// </summary>
        private Pair<string, EntityType> GetEntityId()
        {
            if (_treeList == null || _treeList.Selection.Count == 0) return null;
            var n = _treeList.Selection[0];
            if (n == null) return null;
            if (n.Level == 0) return null;

            var type = (EntityType)n.Tag;
            var id = _treeList.GetId(n);
            return new Pair<string, EntityType>(id, type);
        }
    }
}
