/*
 * Drives the app's symbol tree when it is a DevExpress TreeList. Up and Down move focus between
 * sibling nodes, and Left and Right fold or expand the focused node. Each focus change redraws a
 * disabled preview of a level-2 symbol in the symbol CAD control. Double-clicking a level-2 node
 * inserts that symbol into the active design through CreateSymbolCommand. That happens only when
 * editing is authorized and the design is not read-only.
 */
using CircuitDesignCommands.DrawingCommand;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Network;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ZenbeNex;
using LocalizationPackage;
using ProjectSystem.Util;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ProjectSystem
{
    public class SymbolTreeController:CmdMgr
    {
        private readonly TreeList _tl;
        public SymbolTreeController(IApp app)
            :base(app)
        {
            // If the symbol tree is not a TreeList, no handlers are attached.
            _tl = app.SymbolTree as TreeList;
            if (_tl != null)
            {
                _tl.KeyDown += _tl_KeyDown;
                _tl.MouseDoubleClick += _tl_MouseDoubleClick;
                _tl.FocusedNodeChanged += _tl_FocusedNodeChanged;
                // Double-clicking therefore does not toggle expansion, and the double-click
                // handler only deals with symbol creation.
                _tl.OptionsBehavior.AllowExpandOnDblClick = false;
            }
        }

        private void _tl_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            ShowPreview();
        }

        private void _tl_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                    NavigateUpOrDown(_tl.FocusedNode, e.KeyCode);
                    // Marking the key as handled stops the TreeList's own Up and Down behavior
                    // from also moving focus.
                    e.Handled = true;
                    break;
                case Keys.Left:
                case Keys.Right:
                    ExpandOrFoldNode(_tl.FocusedNode, e.KeyCode);
                    break;
            }
        }

        /// <summary>
        /// PrevNode and NextNode stay among siblings, so at the first or last sibling focus does
        /// not move. When a move happens, the selection is reset to just the new node.
        /// </summary>
        private void NavigateUpOrDown(TreeListNode fn, Keys key)
        {
            if (fn == null) return;
            TreeListNode node = null;
            if (key == Keys.Up)
            {
                node = fn.PrevNode;
            }
            if (key == Keys.Down)
            {
                node = fn.NextNode;
            }

            if (node != null)
            {
                _tl.Selection.Clear();
                _tl.Selection.Add(node);
                _tl.FocusedNode = node;
            }
        }

        private void ExpandOrFoldNode(TreeListNode fn, Keys key)
        {
            // Leaf nodes are ignored. Left only folds an expanded node, and Right only expands a
            // folded one.
            if (fn == null || fn.HasChildren == false) return;
            if (key == Keys.Left && fn.Expanded) fn.Expanded = false;
            if (key == Keys.Right && fn.Expanded == false) fn.Expanded = true;
        }

        private void _tl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Checks run in order: an active design, the "Edit Drawing" authorization, then that
            // the design is writable. Only the authorization failure prints an alert.
            if (_app.ActiveDesign == null) return;
            if (!_app.AuthMgr.EnabledByAuth("Edit Drawing"))
            {
                _app.AppendOutputTxt(MenuStrings.VisualModeDesign_Alert);
                return;
            }
            if (_app.ActiveDesign.ReadOnly) return;

            TreeListNode node = _app.SymbolTree.HitNode;
            if (node == null) return;
            // Only nodes at SelectedLevel 2 create a symbol, using the tree's SelectedId.
            if (_app.SymbolTree.SelectedLevel.Equals(2))
            {
                CreateSymbolCommand cmd = new CreateSymbolCommand(_app, _app.SymbolTree.SelectedId);
                cmd.Run();
            }
        }

        private void ShowPreview()
        {
            CadControl scad = _app.SymbolCAD;
            if (scad == null) return;
            TreeListNode node = _app.SymbolTree.HitNode;
            if (node == null) return;
            if (_app.SymbolTree.SelectedLevel.Equals(2))
            {
                // The preview is cleared and redrawn before the fetch, so a failed fetch leaves it
                // empty.
                scad.FigureContainer.Clear();
                scad.View.RenderAll(true);

                BasicFigureContainer symbolFc = NetObjGetter.GetSymbolFcBySymbolId(_app.SymbolTree.SelectedId, null);
                if (symbolFc == null) return;
                // The new container takes a copy of the default-figure list and the fetched layer
                // objects themselves. The grid, symbol guide line and insert point layers are left
                // out.
                BasicFigureContainer fc = new BasicFigureContainer(scad);
                fc.SaveFigures = new List<IFigure>(symbolFc.DefaultFigures);
                foreach (ILayer oldLayer in symbolFc.Layers)
                {
                    if (oldLayer.Name == CircuitDesignPackage.CircuitLayerCategory.CircuitGridLayer.ToString()) continue;
                    if (oldLayer.Name == CircuitDesignPackage.SymbolLayerCategory.SymbolGuideLineLayer.ToString()) continue;
                    if (oldLayer.Name == CircuitDesignPackage.SymbolLayerCategory.SymbolInsertPointLayer.ToString()) continue;
                    fc.Layers.Add(oldLayer);
                }
                scad.FigureContainer = fc;
                ZenbeNex.Helper.FigureLoaderHelper.InitLayers(scad, scad.FigureContainer as BasicFigureContainer);
                CircuitDesignPresentor.IO.IOHelper.SetImagesForSymbol(scad);
                // The view is zoomed to the document area and redrawn, and the control is disabled
                // so the preview takes no input.
                scad.ZoomDocumentArea();
                scad.View.RenderAll(true);
                scad.Enabled = false;
            }
        }

        /// <summary>
        /// Returns the tree node at location, or null when there is none or the tree is not a
        /// TreeList.
        /// </summary>
        private TreeListNode ExistHitNode(Point location)
        {
            if (_tl is TreeList tl)
            {
                TreeListNode hhitnode = DevxGuiUtil.HitNode(tl, location);
                if (hhitnode != null) return hhitnode;
            }

            return null;
        }
    }
}
