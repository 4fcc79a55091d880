/*
 * Handles the symbol project tree: right-click menus by symbol-tree level, double-click opening of
 * part-level symbols, and a read-only preview of the focused part in the app's SymbolMCAD control.
 * The constructor wires the tree events only when the app has a symbol tree. A focus change
 * triggers ShowPreview, which clears the preview, looks up the part's figure container, copies its
 * default figures and every layer except three categories, then zooms, renders and disables the
 * control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Network;
using DevExpress.XtraTreeList;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Helper;
using ZenbeNex.View;
// using Lemonade.Geometry.Figures; (no file declares this namespace)
using CommPackage;
using ProjectSystem.ContextMenuController;
using ICxtMenuController = ProjectSystem.ContextMenuController.ICxtMenuController; // CircuitDesignPackage.Document has a copy; the controllers here implement this one
using ProjectSystem.Util;
using AccessConfigService;
using DevExpress.XtraTreeList.Nodes;

namespace ProjectSystem.Controller
{
    public class SymbolProjectTreeController : CmdMgr
    {
        private readonly TreeList _tl;
        public SymbolProjectTreeController(AboveApp app) : base(app)
        {
            if (app.SymbolProjectTree != null)
            {
                _tl = app.SymbolProjectTree as TreeList;
                // The handlers are attached to the tree viewed as a TreeList.
                _tl.MouseDown += _tl_MouseDown;
                _tl.MouseDoubleClick += TreeNode_MouseDoubleClick;
                _tl.FocusedNodeChanged += _tl_FocusedNodeChanged;
                _tl.BeforeExpand += _tl_BeforeExpand;
                _tl.BeforeCollapse += _tl_BeforeCollapse;
                // project name 버튼을 더블클릭했을 때 확장되는 현상을 막기 위해서
                _tl.OptionsBehavior.AllowExpandOnDblClick = false;
            }
        }

        #region EventHandler
        private void _tl_MouseDown(object sender, MouseEventArgs e)
        {
            DevxGuiUtil.ReSelectionOnCxtMenu(_tl, e.Location);
            // Reselection happens for every button; only a right click goes on to the menu.
            if (e.Button != MouseButtons.Right) return;

            int level = _app.SymbolProjectTree.SelectedLevel;
            ICxtMenuController cxt = CxtMenuController(level);
            if (cxt != null)
                cxt.Do(e.Location, _tl);
        }

        private void TreeNode_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The node comes from the tree's HitNode, not from the event location, and it must sit
            // at part level.
            TreeListNode node = _app.SymbolProjectTree.HitNode;
            if (node == null) return;

            if (_app.SymbolProjectTree.GetLevel(node) != (int)SymbolTreeIndex.PartIndex) return;

            string id = _app.SymbolProjectTree.SelectedId;
            if (String.IsNullOrEmpty(id)) return;
            // An open symbol diagram is activated; otherwise it is loaded as a symbol diagram.
            if (_app.ContainsDiagram(id))
            {
                _app.SetActiveDesign(id);
            }
            else
            {
                _app.LoadSymbolDiagram(id);
            }
        }

        private void _tl_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            ShowPreview();
        }

        private void _tl_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
        }

        private void _tl_BeforeCollapse(object sender, BeforeCollapseEventArgs e)
        {
        }

        #endregion

        #region Help Util

        private TreeListNode ExistHitNode(Point location)
        {
            TreeList tree = _tl as TreeList;
            if (tree != null)
            {
                TreeListNode node = DevxGuiUtil.HitNode(tree, location);
                if (node != null) return node;
            }

            return null;
        }

        /// <summary>
        /// Returns Cxt Menu for tree View at the instance of idx
        /// </summary>
        private ICxtMenuController CxtMenuController(int idx)
        {
            ICxtMenuController cxt = null;
            // Levels other than project, design and part leave cxt null, so the null check in the
            // mouse-down handler shows no menu for them.
            switch (idx)
            {
                case (int)SymbolTreeIndex.ProjectIndex:
                    cxt = new SymbolProjectTreeNodeCxtMenuController(_app);
                    break;
                case (int)SymbolTreeIndex.DesignIndex:
                case (int)SymbolTreeIndex.PartIndex:
                    cxt = new SymbolDesignTreeNodeCxtMenuController(_app);
                    break;
            }
            return cxt;
        }

        #endregion

        private void ShowPreview()
        {
            CadControl preview = _app.SymbolMCAD;
            if (preview == null)
                return;

            if (_app.SymbolProjectTree == null) return;
            TreeListNode touchedNode = _app.SymbolProjectTree.HitNode;
            if (touchedNode == null) return;
            // A preview appears only when a part-level node is hit and selected.
            if (_app.SymbolProjectTree.SelectedLevel != (int)SymbolTreeIndex.PartIndex) return;

            // The old preview is cleared and re-rendered first, so it disappears even if the
            // lookup below returns nothing.
            preview.FigureContainer.Clear();
            preview.View.RenderAll(true);

            BasicFigureContainer fc = NetObjGetter.GetSymbolFcBySymbolId(_app.SymbolProjectTree.SelectedId, null);
            if (fc == null) return;
            BasicFigureContainer previewFc = new BasicFigureContainer(preview);
            // The list is new, so later changes to it do not alter the source container's default
            // figures; the figure objects themselves are shared.
            previewFc.SaveFigures = new List<IFigure>(fc.DefaultFigures);
            // Layers are filtered by name against three category names (symbol macro, dummy and
            // attribute text), and the remaining layer objects are added as they are, not copied.
            foreach (ILayer layer in fc.Layers)
            {
                if (layer.Name == CircuitLayerCategory.SymbolMacro.ToString())
                    continue;
                if (layer.Name == SymbolLayerCategory.Dummy.ToString())
                    continue;
                if (layer.Name == SymbolLayerCategory.AttributeText.ToString())
                    continue;
                previewFc.Layers.Add(layer);
            }
            preview.FigureContainer = previewFc;
            // Layer setup runs after the new container is assigned; zoom and render follow.
            FigureLoaderHelper.InitLayers(preview, preview.FigureContainer as BasicFigureContainer);
            preview.ZoomDocumentArea();
            preview.View.RenderAll(true);
            // Disabling the control blocks mouse and keyboard input, so the preview cannot be
            // edited.
            preview.Enabled = false;
        }
    }
}
