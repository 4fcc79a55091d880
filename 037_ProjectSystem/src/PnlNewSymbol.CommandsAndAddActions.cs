/*
 * Wires the symbol editor's tile buttons and keyboard shortcuts to command handlers, and shows a
 * diagnostic tooltip for a figure under the cursor. InitCommands registers each handler in
 * _commandPool under a tile item's Name or a fixed key such as "undo", then hooks ButtonItemClick,
 * which looks the command up by that name, runs it and redraws the view. Most handlers check
 * _activeDesign and sometimes the "Edit Symbol Library" permission, then either run an edit
 * directly or install a drawing or editing tool as the presentor's Controller. A few helpers
 * bracket tree-list loading and clear the design's tree-dirty flags once the trees are rebuilt.
 * EnableAction and EnableUndoRedo test whether other live designs still have undo history.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using DevExpress.XtraNavBar.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.ViewInfo;
using CircuitDesignCommands;
using CircuitDesignCommands.DrawingCommand.Symbol;
// using CircuitDesignPackage.Common; (no file declares this namespace)
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using ZenbeNex;
// using ZenbeNex.CadKernel; (no file declares this namespace)
using ZenbeNex.Controller;
// using ZenbeNex.Engine; (no file declares this namespace)
using ZenbeNex.Kernel;
using ZenbeNex.Util;
// using Lemonade.Mathmatics.Geometry; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
using DialogUI;
// using ExportUI; (no file declares this namespace)
// using FindUI; (no file declares this namespace)
using PanelUI;
using ProjectSystem.UI;
using ProjectSystem.Util;
// using ReplaceUI; (no file declares this namespace)
// using SelectByConditionUI; (no file declares this namespace)
// using Simulation.Service; (no file declares this namespace)
// using Simulation.Service.Properties; (no file declares this namespace)
// using Simulation.Service.TemporaryDiagram; (no file declares this namespace)
// using StopwatchUtility; (no file declares this namespace)

using System.Collections.Generic;
using System.Drawing;
using System.IO.Compression;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using Lemonade.Mathmatics;
using System.Drawing;
using GuiLabs.Undo;
using CircuitDesignPackage.Connectivity;
using System.Linq;
// using ZenbeNex.Express; (no file declares this namespace)
// using Lemonade.Mathmatics.Affine; (no file declares this namespace)
using Digitalis.GUI.Controls;
// using ExportContext; (no file declares this namespace)
using CircuitDesignPresentor.Util;
// using PrintUI; (no file declares this namespace)
using AccessConfigService;
// using CacheService; (no file declares this namespace)
using CircuitDesignPackage.Entity;
using CircuitDesignPackage;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Edit;
using CommPackage;
using LocalizationPackage;
using MongoDB.Driver;
using MongoDB.Bson;
// using CurveEditUI; (no file declares this namespace)
// using DesignViewDocKeeper; (no file declares this namespace)
using CircuitDesignPresentor.Helper;
// using DesignViewDockKeeper; (no file declares this namespace)

namespace ProjectSystem
{
    public partial class PnlNewSymbol : XtraUserControl
    {
        /// <summary>
        /// Builds a multi-section text from the figure's own data, its schematic connection, its
        /// entity connection and share counts, then shows it in an InteractiveToolTip at the mouse
        /// position. Each section is appended only when its lookup succeeded, so a bare figure
        /// shows only the "Fig. Info" block.
        /// </summary>
        private void ShowToolTip(IFigure figure)
        {
            SchmConn schmConn = null;
            // The schematic connection is looked up only in a symbol document; in any other design
            // schmConn stays null and the Schm section is skipped.
            SymbolDocument symDoc = _activeDesign.SymDocument;
            if (symDoc != null)
                schmConn = symDoc.SchematicConnMgr.Find<SchmConn>(figure.UniqueName);
            string schmConnText = string.Empty;
            if (schmConn != null)
                schmConnText = schmConn.ToString();

            // Falls back to the schematic connection's ParentId when the figure's own id has no
            // entity connection, so a figure can still show entity data through its parent.
            EntityConn ec = FindQueries.EntCvtyBySchmId(_activeDesign, figure.UniqueName);
            if (ec == null && schmConn != null)
                ec = FindQueries.EntCvtyBySchmId(_activeDesign, schmConn.ParentId);
            string entCvtyText = string.Empty;
            if (ec != null)
                entCvtyText = ec.ToString();

            string circuitSchConnText = "";
            string circuitEntCvtyText = "";
            string circuitUsageText = "";
            // Only cable lines and cable locations take this branch, and only when a schematic
            // connection was found; it walks parent schematic, then connectivity, then usage.
            if (schmConn != null && (figure.Category == (int)EntityType.CBLine || figure.Category == (int)EntityType.CBLoc))
            {
                // Devide building connector와 cable은 propagation의 주체이므로 differential circuit의 정보를 참조한다.
                SchmConn circuitSC = FindQueries.Schm(_activeDesign, schmConn.ParentId);
                circuitSchConnText = circuitSC.ToString();

                EntityConn circuitEC = FindQueries.Cvty(_activeDesign, circuitSC);
                circuitEntCvtyText = circuitEC.ToString();

                CircuitDesignPackage.Manager.Usage u = FindQueries.Usage(_activeDesign, circuitEC);
                circuitUsageText = u.ToString();
            }

            string tag = string.Empty;
            if (figure.Tag != null)
                tag = figure.Tag.ToString();

            // Casting Category to EntityType prints the enum name, and the raw integer follows on
            // the next line, so both forms appear even for values with no enum member.
            string figText = "------------- Fig. Info -------------\n"
                + "Entity : " + (EntityType)figure.Category + "\n"
                + "Category : " + figure.Category + "\n"
                + "Tag : " + tag + "\n"
                + "Figure id : " + figure.UniqueName + "\n"
                + "CenX : " + figure.FitBox.CenterX + "    "
                + "CenY : " + figure.FitBox.CenterY + "\n"
                + "Rotation angle : " + figure.RotationAngle;
            // A blank line is placed before the header so the schematic block stands apart from
            // the rotation line above it.
            if (!string.IsNullOrEmpty(schmConnText))
            {
                figText += "\n\n";
                figText += "------------- Schm. Info -------------\n";
                figText += schmConnText;
            }

            if (ec != null)
            {
                EntityPack ep = FindQueries.EntityById<EntityPack>(_activeDesign, ec.EntityId);
                if (ep != null)
                {
                    figText += "------------ Entity Info ------------\n";
                    figText += "Rev num:" + ep.UsedRevisionNumber.ToString() + "\n";
                }

                // Share counts are read only for shared entity connections, from the project's
                // in-memory share manager, keyed by the entity id.
                if (ec.Shared)
                {
                    ShareConn shareConn = _activeDesign.Project.ShareConnMgrFromMemory.Find<ShareConn>(ec.EntityId);
                    if (shareConn != null)
                    {
                        string designId = _activeDesign.Id;
                        int usageCnt = 0;
                        int unusageCnt = 0;

                        figText += "------------ ShareConn Info ------------\n";
                        // Both counts default to 0 when the map has no entry for this design. For
                        // example, if only the used map holds this design id with 3, the output
                        // reads "Usages: 3" and "Un-usages: 0".
                        if (shareConn.UsedSchemCountPerDesignMap.ContainsKey(designId))
                            usageCnt = shareConn.UsedSchemCountPerDesignMap[designId];
                        if (shareConn.UnusedSchemCountPerDesignMap.ContainsKey(designId))
                            unusageCnt = shareConn.UnusedSchemCountPerDesignMap[designId];
                        figText += "Usages: " + usageCnt + "\n";
                        figText += "Un-usages: " + unusageCnt + "\n";
                    }
                }
            }

            Point toolTipPoint = new Point(0, 0);
            // With no CadControl presentor the text is built and then dropped, because no tooltip
            // is shown.
            CadControl cad = _activeDesign.Presentor as CadControl;
            if (cad != null)
            {
                // MousePosition is in screen coordinates, so it is converted to the CadControl's
                // client coordinates before being passed to Show.
                Point pt = MousePosition;
                toolTipPoint = cad.PointToClient(pt);

                var content = new ToolTipContent();
                content.RichTb.Text = figText;
                // A new tooltip replaces the toolTip field on every call, so the field always
                // holds the most recently shown one.
                toolTip = new InteractiveToolTip();
                toolTip.Show(content, cad, toolTipPoint.X, toolTipPoint.Y);
            }
        }

        /// <summary>
        /// Ends the unbound load that BeginTreeListUnboundLoad started. Calls must pair on the same
        /// tree, and a null tree or a TreeGui that isn't a TreeList is ignored.
        /// </summary>
        private void EndTreeListUnboundLoad(IObjectTree ot)
        {
            if (ot == null) return;
            TreeList tl = ot.TreeGui as TreeList;
            if (tl != null)
                tl.EndUnboundLoad();
        }

        /// <summary>
        /// Rebuilds the design and share trees in a single UpdateTreeAction when any of the three
        /// dirty flags is set, and does nothing when none is set.
        /// </summary>
        private void UpdateTreeExecutor(ICircuitDesign ad)
        {
            // The flags are read into locals first so the action gets the values as they were
            // before they are reset below.
            bool needToRegenDesignTree = ad.NeedToRegenDesignTreeDirty;
            bool needToRegenShareTree = ad.NeedToRegenShareTreeDirty;
            bool needToRefreshShareTree = ad.NeedToRefreshShareTreeDirty;

            if (needToRegenDesignTree ||
                needToRegenShareTree ||
                needToRefreshShareTree)
            {
                var action = new UpdateTreeAction(ad,
                    needToRegenDesignTree, needToRegenShareTree, needToRefreshShareTree);
                action.Execute();

                // All three flags are cleared only after Execute returns. If Execute throws, they
                // stay set and the next call tries again.
                ad.NeedToRegenDesignTreeDirty = false;
                ad.NeedToRegenShareTreeDirty = false;
                ad.NeedToRefreshShareTreeDirty = false;
            }
        }

        /// <summary>
        /// Refreshes the request view through the application's ActivateRequest when the
        /// request-tree flag is set, then clears that flag.
        /// </summary>
        private void UpdateRequestTreeExecutor(ICircuitDesign ad)
        {
            var needToRefreshRequestTree = ad.NeedToRefreshRequestTreeDirty;
            if (needToRefreshRequestTree == true)
            {
                ad.App.ActivateRequest(ad);
                ad.NeedToRefreshRequestTreeDirty = false;
            }
        }
      
        /// <summary>
        /// Starts an unbound load on the tree's TreeList so node changes can be batched. It must be
        /// matched by EndTreeListUnboundLoad on the same tree.
        /// </summary>
        private void BeginTreeListUnboundLoad(IObjectTree ot)
        {
            if (ot == null) return;
            TreeList tl = ot.TreeGui as TreeList;
            if (tl != null)
                tl.BeginUnboundLoad();
        }

        /// <summary>
        /// Returns false when any undoable step in this design touches another live design that
        /// still has undo or redo history, and true otherwise. Only MultiAction entries are
        /// inspected, and only their EditNameAction and EnforceUpdateDiagramsAction children count.
        /// </summary>
        private bool EnableAction(ICircuitDesign design)
        {
            // The enumeration is copied into a list before looping, so the loop walks a fixed
            // snapshot of the undoable actions.
            var anyActions = new List<IAction>(design.ActionManager.EnumUndoableActions());
            var project = design.Project;
            foreach (var anyAction in anyActions)
            {
                // A top-level action that isn't a MultiAction is skipped entirely, even if it is
                // itself an EditNameAction.
                var multiAction = anyAction as MultiAction;
                if (multiAction != null)
                {
                    foreach (var action in multiAction)
                    {
                        var editNameAction = action as EditNameAction;
                        if (editNameAction != null)
                        {
                            if (EnableUndoRedo(project, editNameAction.EnforceUpdateDesignIds))
                                return false;
                        }
                        var enforceUpdateDiagramsAction = action as EnforceUpdateDiagramsAction;
                        if (enforceUpdateDiagramsAction != null)
                        {
                            if (EnableUndoRedo(project, enforceUpdateDiagramsAction.UpdateDesignIds))
                                return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true as soon as one listed design is live in the project and can undo or redo.
        /// Ids of designs that aren't loaded are skipped, and an empty list gives false.
        /// </summary>
        private bool EnableUndoRedo(CircuitDesignPackage.Document.IProject project, IEnumerable<string> designIds)
        {
            foreach (var designId in designIds)
            {
                // ContainsLiveDesign is checked before FindLiveDesign, so only designs known to be
                // live are looked up.
                if (project.ContainsLiveDesign(designId))
                {
                    var design = project.FindLiveDesign(designId);
                    if (design.ActionManager.CanUndo || design.ActionManager.CanRedo)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Registers every command under a name, with an optional shortcut key and modifier flags.
        /// Tile commands use the tile item's Name so ButtonItemClick can find them, and editing
        /// commands use fixed string keys.
        /// </summary>
        private void InitCommands()
        {
            int CTRLAND = 1;
            int SHIFT = 4;
            // ORing 1 and 4 gives 5, so CS carries both the CTRLAND and SHIFT flags; the image
            // command below uses it.
            int CS = CTRLAND | SHIFT;
            _commandPool.AddCommand(tile_btn_pin_add.Name, new CmdPool.ExcuteCommand(AddSymbolPin), Keys.P);
            // The C key with no modifier goes to hole numbering, while C with CTRLAND goes to copy
            // further down; the modifier tells the two apart.
            _commandPool.AddCommand(tile_btn_pin_num.Name, new CmdPool.ExcuteCommand(AddHoleNumber), Keys.C);
            _commandPool.AddCommand(tile_btn_region_view.Name, new CmdPool.ExcuteCommand(ShoworHideHoleBoundary));
            _commandPool.AddCommand(tile_btn_num_check.Name, new CmdPool.ExcuteCommand(CheckHoleNumber));
            _commandPool.AddCommand(tile_btn_temp.Name, new CmdPool.ExcuteCommand(AddSymbolTemplate));
            _commandPool.AddCommand(tile_btn_leader_line.Name, new CmdPool.ExcuteCommand(AddLeaderLine));
            _commandPool.AddCommand(tile_btn_text.Name, new CmdPool.ExcuteCommand(AddText), Keys.T);
            _commandPool.AddCommand(tile_btn_dimen_line.Name, new CmdPool.ExcuteCommand(AddDimensionLine));
            // The T key is registered twice: alone for AddText and with CTRLAND for AddTable.
            _commandPool.AddCommand(tile_btn_table.Name, new CmdPool.ExcuteCommand(AddTable), Keys.T, CTRLAND);
            _commandPool.AddCommand(tile_btn_image.Name, new CmdPool.ExcuteCommand(AddImage), Keys.I, CS);
            _commandPool.AddCommand(tile_btn_origin_position.Name, new CmdPool.ExcuteCommand(ArrangeFollowText));
            _commandPool.AddCommand(tile_btn_move.Name, new CmdPool.ExcuteCommand(FigureMove));
            _commandPool.AddCommand(tile_btn_scale.Name, new CmdPool.ExcuteCommand(Scale));
            _commandPool.AddCommand(tile_btn_rotate.Name, new CmdPool.ExcuteCommand(Rotate));
            _commandPool.AddCommand(tile_btn_find.Name, new CmdPool.ExcuteCommand(Find));
            _commandPool.AddCommand(tile_btn_print.Name, new CmdPool.ExcuteCommand(Print));
            _commandPool.AddCommand(tile_btn_mirror.Name, new CmdPool.ExcuteCommand(Mirror));
            _commandPool.AddCommand(tile_btn_group.Name, new CmdPool.ExcuteCommand(Group));
            _commandPool.AddCommand(tile_btn_ungroup.Name, new CmdPool.ExcuteCommand(Ungroup));
            _commandPool.AddCommand(tile_btn_line.Name, new CmdPool.ExcuteCommand(AddLineSegment));
            _commandPool.AddCommand(tile_btn_polyline.Name, new CmdPool.ExcuteCommand(AddPolyline));
            _commandPool.AddCommand(tile_btn_arc.Name, new CmdPool.ExcuteCommand(AddArc));
            _commandPool.AddCommand(tile_btn_3point_arc.Name, new CmdPool.ExcuteCommand(Add3PointArc));
            _commandPool.AddCommand(tile_btn_circle.Name, new CmdPool.ExcuteCommand(AddCircle));
            _commandPool.AddCommand(tile_btn_ellipse.Name, new CmdPool.ExcuteCommand(AddElipse));
            _commandPool.AddCommand(tile_btn_rect.Name, new CmdPool.ExcuteCommand(AddRect), Keys.None, 0, false);
            _commandPool.AddCommand(tile_btn_polygon.Name, new CmdPool.ExcuteCommand(AddPolygon));
            _commandPool.AddCommand(tile_btn_curve.Name, new CmdPool.ExcuteCommand(AddCurve));
            _commandPool.AddCommand(tile_btn_text_drawing.Name, new CmdPool.ExcuteCommand(AddFollowText));
            _commandPool.AddCommand(tile_btn_dwg_import.Name, new CmdPool.ExcuteCommand(ImportDxf));

            _commandPool.AddCommand("undo", new CmdPool.ExcuteCommand(Undo), Keys.Z, CTRLAND);
            _commandPool.AddCommand("redo", new CmdPool.ExcuteCommand(Redo), Keys.Y, CTRLAND);
            _commandPool.AddCommand("save", new CmdPool.ExcuteCommand(SaveDiagram), Keys.S, CTRLAND);
            _commandPool.AddCommand("delete", new CmdPool.ExcuteCommand(DeleteFigure), Keys.Delete);

            _commandPool.AddCommand("selectAll", new CmdPool.ExcuteCommand(SelectAllFigure), Keys.A, CTRLAND);
            _commandPool.AddCommand("copy", new CmdPool.ExcuteCommand(CopyFigure), Keys.C, CTRLAND);
            _commandPool.AddCommand("paste", new CmdPool.ExcuteCommand(PasteFigure), Keys.V, CTRLAND);

            // Collects the items from all four tile groups so one loop can attach the click
            // handler.
            var tileItems = new List<TileItem>();
            foreach (TileItem item in tileGroup1.Items) tileItems.Add(item);
            foreach (TileItem item in tileGroup2.Items) tileItems.Add(item);
            foreach (TileItem item in tileGroup3.Items) tileItems.Add(item);
            foreach (TileItem item in tileGroup4.Items) tileItems.Add(item);
            foreach (var item in tileItems)
            {
                // Items with no registered command get no handler, so clicking them does nothing.
                if (!_commandPool.Commands.ContainsKey(item.Name)) continue;

                // Removing the handler before adding it keeps one subscription per item, even if
                // InitCommands runs more than once.
                item.ItemClick -= ButtonItemClick;
                item.ItemClick += ButtonItemClick;
            }
        }
        /// <summary>
        /// Dispatches a tile click to the command registered under the item's Name. It returns
        /// early with no active design, no item or no command.
        /// </summary>
        private void ButtonItemClick(object sender, TileItemEventArgs e)
        {
            if (_activeDesign == null) return;

            TileItem item = e.Item;
            if (item == null) return;

            CmdPool.ExcuteCommand cmd = _commandPool.GetCommand(item.Name);
            if (cmd == null) return;

            // The command's bool result is ignored here, and the view is fully re-rendered whether
            // or not the command succeeded.
            cmd.Invoke();
            _activeDesign.Presentor.View.RenderAll(true);
        }

        /// <summary>
        /// Runs the pin creation command on a symbol document. It returns false without a symbol
        /// document.
        /// </summary>
        private bool AddSymbolPin()
        {
            if (_activeDesign == null || _activeDesign.SymDocument == null)
                return false;

            var command = new CreateSymbolPinCommand(_activeDesign);
            bool result = command.Run();
            // Sets the repeat type only when the command succeeds, so a failed or cancelled pin
            // command leaves the previous repeat type in place.
            if (result == true)
                _app.RepeatFactory.repeatType = RepeatType.SymbolPin;

            TabViewActivator(_activeDesign);
            return result;
        }

        /// <summary>
        /// After the permission and symbol-document checks, installs SymbolHoleFirstDrawTool as the
        /// active controller; the numbering check itself runs inside that tool.
        /// </summary>
        private bool CheckHoleNumber()
        {
            if (_app.AuthMgr.AuthPermissions.ContainsKey("Edit Symbol Library") == false)
            {
                string log = _app.Localizer.GetCaption(MenuStrings.NotAuthorization);
                _app.AppendOutputTxt(log);
                return false;
            }

            if (_activeDesign == null || _activeDesign.SymDocument == null)
                return false;

            var tool = new CircuitDesignPresentor.CreationTool.SymbolHoleFirstDrawTool(_activeDesign);
            _activeDesign.Presentor.Controller = tool;

            TabViewActivator(_activeDesign);
            return true;
        }

        /// <summary>
        /// Opens the hole-number dialog and, once it is confirmed, installs SymbolHoleDrawTool with
        /// the dialog's settings and sets the repeat type to SymbolHole.
        /// </summary>
        private bool AddHoleNumber()
        {
            if (_app.AuthMgr.AuthPermissions.ContainsKey("Edit Symbol Library") == false)
            {
                string log = _app.Localizer.GetCaption(MenuStrings.NotAuthorization);
                _app.AppendOutputTxt(log);
                return false;
            }

            if (_activeDesign == null || _activeDesign.SymDocument == null)
                return false;

            // interval and cavityCount both start at 0 and are passed unchanged to the dialog and
            // the tool.
            int interval = 0, cavityCount = 0;
            string firstItemName = "Number";
            var dlg = new CircuitDesignPresentor.Gui.Symbol.FrmHoleNumber(firstItemName, "1") { CavityCount = cavityCount };
            // A negative hole number from the dialog stops the command with a message before the
            // dialog is shown.
            if (dlg.GetHoleNumber() < 0)
            {
                _app.AppendOutputTxt(MenuStrings.HoleNumberIsNotSet);
                return false;
            }
            // If the dialog is cancelled, no tool is installed, but the method still activates the
            // tab and returns true.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                var tool = new CircuitDesignPresentor.CreationTool.SymbolHoleDrawTool(_activeDesign, dlg, interval, null);
                _activeDesign.Presentor.Controller = tool;
                _app.RepeatFactory.repeatType = RepeatType.SymbolHole;
            }

            TabViewActivator(_activeDesign);
            return true;
        }

        /// <summary>
        /// Toggles the visibility of the symbol-hole layer, found by the enum value's name, and
        /// redraws. It returns false when the layer is absent.
        /// </summary>
        private bool ShoworHideHoleBoundary()
        {
            if (_app.AuthMgr.AuthPermissions.ContainsKey("Edit Symbol Library") == false)
            {
                string log = _app.Localizer.GetCaption(MenuStrings.NotAuthorization);
                _app.AppendOutputTxt(log);
                return false;
            }

            if (_activeDesign == null || _activeDesign.SymDocument == null)
                return false;

            string displayName = SymbolLayerCategory.SymbolHole.ToString();
            ILayer layer = _activeDesign.Presentor.FigureContainer.GetLayer(displayName);
            if (layer == null)
                return false;

            // CanVisible is flipped, so two calls in a row restore the original visibility.
            bool b = layer.CanVisible;
            b = !b;
            layer.CanVisible = b;

            _activeDesign.Presentor.View.RenderAll(true);

            TabViewActivator(_activeDesign);
            return true;
        }

        /// <summary>
        /// Collects template options from a dialog and applies the creator's actions to the active
        /// design through UpdateActionInfo. It returns false on a missing permission or a cancelled
        /// dialog.
        /// </summary>
        private bool AddSymbolTemplate()
        {
            if (_app.AuthMgr.AuthPermissions.ContainsKey("Edit Symbol Library") == false)
            {
                string log = _app.Localizer.GetCaption(MenuStrings.NotAuthorization);
                _app.AppendOutputTxt(log);
                return false;
            }

            var frmTemplateTyle = new CircuitDesignPresentor.Gui.Symbol.FrmCSTemplateEditor();
            if (frmTemplateTyle.ShowDialog() != DialogResult.OK)
                return false;

            var op = new CircuitDesignPresentor.Create.Symbol.CSTemplateOptions();
            op.AutoSize = frmTemplateTyle.IsAutoSize;
            // Minimum width and height are copied only when auto-size is off. With auto-size on,
            // the options keep their default minimums.
            if (op.AutoSize == false)
            {
                op.MinWidth = frmTemplateTyle.TemplateWidth;
                op.MinHeight = frmTemplateTyle.TemplateHeight;
            }

            var cre = new CircuitDesignPresentor.Create.Symbol.CSTemplateCreator(_activeDesign.Presentor as CadControl, op);
            // The creator produces actions instead of changing figures directly, and ExcuteActions
            // then applies them.
            var actions = cre.UpdateActions();

            var updateInfo = new CircuitDesignPresentor.Helper.UpdateActionInfo(_activeDesign, actions);
            updateInfo.ExcuteActions();

            _activeDesign.Presentor.View.RenderAll(true);
            TabViewActivator(_activeDesign);
            return true;
        }

        /// <summary>
        /// Installs the leader-line tool; the line itself is drawn by that tool.
        /// </summary>
        private bool AddLeaderLine()
        {
            _activeDesign.Presentor.Controller = new CircuitDesignPresentor.CreationTool.LeaderLineTool(_activeDesign);

            TabViewActivator(_activeDesign);
            return true;
        }

        private bool AddDimensionLine()
        {
            _activeDesign.Presentor.Controller = new CircuitDesignPresentor.CreationTool.LinearAlignDimensionTool(_activeDesign);

            TabViewActivator(_activeDesign);
            return true;
        }

        /// <summary>
        /// Builds one text figure from the single-line text dialog and hands it to PasteDrawTool,
        /// which places it. The figure is created at the origin, and its final position comes from
        /// the paste tool.
        /// </summary>
        private bool AddText()
        {
            var cad = _activeDesign.Presentor as CadControl;
            if (cad == null)
                return false;

            // The repeat type is set before the dialog opens, so it changes to Text even when the
            // dialog is cancelled.
            _app.RepeatFactory.repeatType = RepeatType.Text;
            var form = new DialogUI.DlgSinglelineText("", true, cad.View.SurfaceColor, null);
            if (form.ShowDialog() == DialogResult.OK)
            {
                TextProperties textProperty = CircuitDesignPresentor.Util.GUIUtil.GetTextProperties(form);

                IFigure txtFigure;
                // With the align-box option checked, an AlignBoxTextFigure with the chosen
                // AlignCategory is made; otherwise a plain TextFigure.
                if (form.ceUseAlignBox.Checked)
                {
                    txtFigure = new AlignBoxTextFigure(textProperty.Content, textProperty.FontFamily,
                        textProperty.Style, new PointD(0, 0), textProperty.Height)
                    {
                        FillColor = textProperty.Color,
                        Tag = textProperty.Tag,
                        AlignCategory = textProperty.AlignCatg
                    };
                }
                else
                {
                    txtFigure = new TextFigure(textProperty.Content, textProperty.FontFamily,
                        textProperty.Style, new PointD(0, 0), textProperty.Height)
                    {
                        FillColor = textProperty.Color,
                        Tag = textProperty.Tag
                    };
                }

                var tool = new PasteDrawTool(cad, new List<IFigure>() { txtFigure }, false);
                cad.Controller = tool;
            }

            TabViewActivator(_activeDesign);
            return true;
        }

        /// <summary>
        /// Starts SymbolTextDrawTool, unless a figure tagged "SymbolDiagramAttributes" already
        /// exists. In that case it selects the first such figure, shows a message and returns
        /// false.
        /// </summary>
        private bool AddFollowText()
        {
            var cad = _activeDesign.Presentor as CadControl;
            if (cad == null)
                return false;

            _app.RepeatFactory.repeatType = RepeatType.Text;

            // The first matching figure ends the loop, so only one is selected even if several
            // carry the tag.
            foreach (var fig in _activeDesign.Presentor.FigureContainer.AllFigures)
            {
                if (fig.Tag == null) continue;
                if (fig.Tag.ToString() != "SymbolDiagramAttributes") continue;

                _activeDesign.Presentor.SelectionService.Selects(new List<IFigure>() { fig });
                string msg = _app.Localizer.GetCaption(MenuStrings.CannotAddFollowText);
                MessageBox.Show(msg);
                return false;
            }

            var tool = new CircuitDesignPresentor.CreationTool.SymbolTextDrawTool(_activeDesign);
            cad.Controller = tool;

            TabViewActivator(_activeDesign);
            return true;
        }

        /// <summary>
        /// Creates the back-filled attribute text and centres it horizontally on the
        /// symbol-geometry layer's bounding box. It tags the text "SymbolDiagramAttributes", the
        /// tag that AddFollowText checks for. It returns null for an empty name or when the creator
        /// returns no text.
        /// </summary>
        private ZenbeNex.IFigure NewTextFigure(string name, CircuitDesignPackage.Manager.FontInfo fi)
        {
            if (string.IsNullOrEmpty(name)) return null;

            var cad = _activeDesign.Presentor as CadControl;
            Rectangle2D boundary = new Rectangle2D(0, 0, 0, 0);

            // With an empty geometry layer the boundary stays the zero rectangle at the origin, so
            // the text is centred on x = 0.
            var layer = cad.FigureContainer.GetLayer(SymbolLayerCategory.SymbolGeometry.ToString());
            var items = new List<IFigure>(layer.Figures);
            if (items.Count != 0)
                boundary = FigureItemUtil.GetBoundBox(items.ToArray());

            var creator = new CircuitDesignPresentor.Create.Text.GeneralTextCreator(cad);
            var txtFigure = creator.NewBackFillText(name, fi);
            if (txtFigure == null) return null;

            var figureContainer = cad.FigureContainer;
            var selectionService = cad.SelectionService;
            // For example, a boundary with X = 10 and width 40 (HalfWidth 20) and a text with
            // HalfWidth 5 gives x = 10 + 20 − 5 = 25. The text's left edge then sits at 25 and its
            // centre at 30, the centre of the boundary.
            double x = boundary.X + boundary.HalfWidth - txtFigure.FitBox.HalfWidth;
            double y = boundary.Top;
            // The move vector is the target point minus the text's current FitBox corner, so the
            // text's FitBox X and Y land on (x, boundary.Top).
            var v = new Vector2D(x - txtFigure.FitBox.X, y - txtFigure.FitBox.Y);
            txtFigure.Move(v);
            txtFigure.Category = (int)CircuitDesignPackage.EntityType.SymbolDiagramText;
            txtFigure.Tag = "SymbolDiagramAttributes";
            return txtFigure;
        }

        /// <summary>
        /// Asks for row and column counts and installs TableTool with them. A cancelled dialog
        /// returns false and leaves the controller and repeat type unchanged.
        /// </summary>
        private bool AddTable()
        {
            DialogUI.InsertTableDialog dlg = new DialogUI.InsertTableDialog();
            if (DialogResult.OK == dlg.ShowDialog())
            {
                _app.RepeatFactory.repeatType = RepeatType.Table;
                int rows = dlg.Rows;
                int cols = dlg.Cols;

                var t = new TableTool(_activeDesign.Presentor, new TableCreationInfo(rows, cols));
                _activeDesign.Presentor.Controller = t;

                TabViewActivator(_activeDesign);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Lets the user pick an image file, loads it and installs RectDrawTool carrying the image
        /// and its path, so the image is placed by drawing a rectangle.
        /// </summary>
        private bool AddImage()
        {
            if (_activeDesign == null)
                return false;

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = _activeDesign.App.Localizer.GetCaption(MenuStrings.OpenFile);
            dlg.Filter = @"Image files (*.jpg, *.png, *.bmp)|*.jpg;*.png;*.bmp";
            dlg.FilterIndex = 1;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _app.RepeatFactory.repeatType = RepeatType.Image;
                string fileName = dlg.FileName;
                // An empty file name falls through to the false return, and the dialog is disposed
                // on that path and on the success path.
                if (fileName.Length > 0)
                {
                    Image img = Image.FromFile(fileName);
                    var presentor = _activeDesign.Presentor;
                    RectDrawTool t = new RectDrawTool(presentor) { ImgSrc = img, ImageFilePath = fileName };
                    presentor.Controller = t;

                    dlg.Dispose();
                    TabViewActivator(_activeDesign);
                    return true;
                }
            }
            dlg.Dispose();

            return false;
        }

        /// <summary>
        /// Runs FollowTextArranger and records every action it returns into the action manager. It
        /// returns false when there is no symbol document or nothing to arrange.
        /// </summary>
        private bool ArrangeFollowText()
        {
            if (_activeDesign == null || _activeDesign.SymDocument == null)
                return false;
            if (_activeDesign == null)
                return false;

            var tool = new CircuitDesignPresentor.Edit.FollowTextArranger(_activeDesign);
            List<IAction> actions = tool.Do();
            if (actions.Count == 0)
                return false;

            var actMgr = _activeDesign.ActionManager;
            // Recording inside one Transaction makes the whole arrangement a single undoable step
            // instead of one step per action.
            using (var trans = Transaction.Create(actMgr))
            {
                foreach (var action in actions)
                {
                    actMgr.RecordAction(action);
                }
            }

            _activeDesign.Presentor.View.RenderAll(true);
            TabViewActivator(_activeDesign);
            return true;
        }

        /// <summary>
        /// Checks that something is selected and that moving is allowed, then installs
        /// CircuitMoveTool using the sheet's horizontal grid step.
        /// </summary>
        private bool FigureMove()
        {
            string noMoveMsg = _app.Localizer.GetCaption(MenuStrings.NoMove);
            if (_activeDesign == null || _activeDesign.Presentor.SelectionService.SelectionFigures.Count == 0)
            {
                MessageBox.Show(noMoveMsg);
                return false;
            }

            var items = _activeDesign.Presentor.SelectionService.SelectionFigures.Values;
            bool canMove = true;
            // In the Mfg module the selected figures themselves are checked; in every other module
            // the check runs on the whole design.
            if (AccessConfiguration.ActiveModule == Apps.Mfg.ToString())
            {
                if (EditHelper.CanMfgMove(items) == false)
                    canMove = false;
            }
            else
            {
                if (EditHelper.CanMove(_activeDesign) == false)
                    canMove = false;
            }

            if (canMove == false)
            {
                _app.AppendOutputTxt(noMoveMsg);
                return false;
            }

            // The grid step starts at 1 and is replaced by the sheet's GridStepX. When both
            // documents exist, the symbol document's value wins because it is assigned last.
            double gridStep = 1;
            if (_activeDesign.CDocument != null)
                gridStep = _activeDesign.CDocument.Sheet.GridStepX;
            if (_activeDesign.SymDocument != null)
                gridStep = _activeDesign.SymDocument.Sheet.GridStepX;

            var tool = new CircuitDesignPresentor.Edit.CircuitMoveTool(_activeDesign, gridStep);
            _activeDesign.Presentor.Controller = tool;

            TabViewActivator(_activeDesign);
            return true;
        }

        /// <summary>
        /// Requires a selection and installs CircuitScaleTool. Unlike FigureMove, no
        /// module-specific permission check runs before the tool is installed.
        /// </summary>
        private bool Scale()
        {
            string noScaleMsg = _app.Localizer.GetCaption(MenuStrings.NoScale);
            if (_activeDesign == null || _activeDesign.Presentor.SelectionService.SelectionFigures.Count == 0)
            {
                MessageBox.Show(noScaleMsg);
                return false;
            }

            var tool = new CircuitDesignPresentor.Edit.CircuitScaleTool(_activeDesign, false);
            _activeDesign.Presentor.Controller = tool;

            TabViewActivator(_activeDesign);
            return true;
        }
    }
}
