/*
 * Handles mouse and focus events on the app's symbol project tree. A right-click opens a context
 * menu chosen by the selected node's level. A double-click on a diagram-level node either
 * activates that diagram or loads it. Moving the focus draws a read-only preview of the selected
 * diagram's symbol figures in the symbol CAD view. Handlers are attached only when the app has a
 * symbol project tree; otherwise _tl stays null.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper.Library;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ZenbeNex;
using ZenbeNex.Helper;
using ZenbeNex.View;
using ProjectSystem.ContextMenuController;
using ProjectSystem.Util;
using CircuitDesignPackage;
using ProjectSystem.Document;

namespace ProjectSystem.Controller
{
  /// <summary>
  /// This class controlls Tree.
  /// </summary>
  public class SymbolProjectTreeController : CmdMgr
  {
    /// <summary>
    /// The app's symbol project tree cast to a TreeList, assigned only in the constructor.
    /// </summary>
    private readonly TreeList _tl;

    /// <summary>
    /// Symbol project tree Controller.
    /// </summary>
    /// <param name="app">AboveApp.</param>
    public SymbolProjectTreeController(AboveApp app) : base(app)
    {
      if (app.SymbolProjectTree != null)
      {
        // Tree List
        _tl = app.SymbolProjectTree as TreeList;
        _tl.MouseDown += _tl_MouseDown;
        //Diagram open
        _tl.MouseDoubleClick += TreeNode_MouseDoubleClick;
        _tl.FocusedNodeChanged += _tl_FocusedNodeChanged;

        _tl.BeforeExpand += _tl_BeforeExpand;
        _tl.BeforeCollapse += _tl_BeforeCollapse;

        _tl.OptionsBehavior.AllowExpandOnDblClick = false; //diagram open하더라도 expand되지 않도록...
      }
    }

    private void _tl_MouseDown(object sender, MouseEventArgs e)
    {
      //Select TreeNode first
      DevxGuiUtil.ReSelectionOnCxtMenu(_tl, e.Location);

      // ReSelectionOnCxtMenu has already run for every mouse button, so SelectedLevel below reads
      // the node it picked under the cursor.
      if (e.Button != MouseButtons.Right)
        return;
      var selLevel = _app.SymbolProjectTree.SelectedLevel;

      // A level with no menu controller gives null, and then no menu is shown.
      var cxt = CxtMenuController(selLevel);
      if (cxt != null)
        cxt.Do(e.Location, _tl);
    }

    private void TreeNode_MouseDoubleClick(object sender, MouseEventArgs e)
    {
      TreeListNode hitNode = _app.SymbolProjectTree.HitNode;
      if (hitNode == null)
        return;
      // Only diagram-level nodes open a diagram; the id itself comes from the current selection,
      // not from hitNode.
      if (_app.SymbolProjectTree.GetLevel(hitNode) != (int)SymbolProjTreeNodeLevel.DiagramLevel)
        return;

      string diagramId = _app.SymbolProjectTree.SelectedId;
      if (string.IsNullOrEmpty(diagramId))
        return;
      // A diagram that is already open is made active rather than loaded a second time.
      if (_app.ContainsDiagram(diagramId))
      {
        _app.SetActiveDesign(diagramId);
      }
      else
      {
        _app.LoadSymbolDiagram(diagramId);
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

    #region Util Functions

    private TreeListNode ExistHitNode(Point location)
    {
      var tl = _tl;
      if (tl != null)
      {
        var node = DevxGuiUtil.HitNode(tl, location);
        if (node != null)
          return node;
      }
      return null;
    }

    #region Hit Node

    /// <summary>
    /// Level 0 gets the project node menu, levels 1 and 2 share the design node menu, and any other
    /// level returns null.
    /// </summary>
    private ICxtMenuController CxtMenuController(int idx)
    {
      ICxtMenuController controller = null;

      switch (idx)
      {
        case 0:
          controller = new SymbolProjectTreeNodeCxtMenuController(_app);
          break;
        case 1:
          controller = new SymbolDesignTreeNodeCxtMenuController(_app);
          break;
        case 2://selected node need context menu
          controller = new SymbolDesignTreeNodeCxtMenuController(_app);
          break;
        default:
          break;
      }

      return controller;
    }
    #endregion

    private void ShowPreview()
    {
      var symbolCad = _app.SymbolMCAD;
      if (symbolCad == null)
        return;

      if (_app.SymbolProjectTree == null)
        return;

      if (_app.SymbolProjectTree.HitNode == null)
        return;

      if (_app.SymbolProjectTree.SelectedLevel != (int)SymbolProjTreeNodeLevel.DiagramLevel)
        return;

      // The old preview is cleared and redrawn before the lookup, so an id with no stored figures
      // leaves the view blank instead of showing the previous diagram.
      symbolCad.FigureContainer.Clear();
      symbolCad.View.RenderAll(true);

      var fc = DBCommand.GetSymbolFcBySymbolId(_app.SymbolProjectTree.SelectedId, null);
      if (fc == null)
        return;

      var newBfc = new BasicFigureContainer(symbolCad);
      // The new list holds the same figure objects as fc.DefaultFigures; only the list itself is
      // new.
      newBfc.SaveFigures = new List<IFigure>(fc.DefaultFigures);
      //add layer축약판
      foreach (var layer in fc.Layers)
      {
        // Layers are matched by name against the category's ToString text; skipped layers never
        // appear in the preview.
        if (layer.Name == CircuitLayerCategory.Circuit.ToString()) // net skip
          continue;
        if (layer.Name == SymbolLayerCategory.ContainsLogicBlock.ToString()) // logic block skip
          continue;
        if (layer.Name == SymbolLayerCategory.ContainsNetworkBlock.ToString()) // network skip
          continue;
        newBfc.Layers.Add(layer);
      }
      symbolCad.FigureContainer = newBfc;
      // Layer setup runs after the swap so that it works on the new container.
      FigureLoaderHelper.InitLayers(symbolCad, symbolCad.FigureContainer as BasicFigureContainer);

      symbolCad.ZoomDocumentArea();
      symbolCad.View.RenderAll(true);

      #region Only view
      // Disabling the CAD control keeps the preview from being edited; nothing here turns it back
      // on.
      symbolCad.Enabled = false;
      #endregion
    }

    #endregion

  }
}
