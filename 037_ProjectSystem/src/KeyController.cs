/*
 * Turns key presses on the active design into editing, view and debugging actions. Do first needs
 * an active design and an AboveApp. In the diagram module it handles Escape, the Add and Subtract
 * keys (rescaling joint figures through undoable delete and create actions) and the D1–D4 keys
 * (switching a table joint's figure type). It then stops unless the CAD control is in selection
 * mode and no table cell is being edited. Next it runs any command bound to the key and modifier
 * combination. Failing that, it falls through an ordered chain: table-aware panning, the debug
 * tooltip (ShowDbg then ShowToolTip), repeat drawing, the property panel, a point-group test and
 * arrow-key panning.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CircuitDesignCommands.DrawingCommand;
// using CircuitDesignCommands.DrawingCommand.PrimitiveObjectDrawingCommand; (no file declares this namespace)
// using CircuitDesignCommands.MiscCommand; (no file declares this namespace)
// using CircuitDesignCommands.MiscCommand.ManageCablesCommand; (no file declares this namespace)
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Controller;
using CircuitDesignPresentor.Etc;
using CircuitDesignPresentor.Gui.PropertyM;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using NLog;

namespace ProjectSystem
{
    /// <summary>
    /// Key handler for one application instance; the app it was built with is used on every key
    /// press through the inherited _app.
    /// </summary>
    public class KeyController : ProjectAction
    {
        #region Fields     
        /// <summary>
        /// Tooltip controls taken from the app once at construction; ShowToolTip fills and shows
        /// them.
        /// </summary>
        private AppGuis _guis;
      
        #endregion      
        /// <summary>
        /// Needs an AboveApp: for any other IApp the as-cast gives null and reading Guis throws a
        /// NullReferenceException.
        /// </summary>
        public KeyController(IApp app)
            : base(app)
        {
            _guis = (app as AboveApp).Guis;
        }

        /// <summary>
        /// Shortcut Keys
        /// </summary>
        /// <param name="e"></param>
        public void Do(KeyEventArgs e)
        {
            #region Validity
            // With no app or no active design there is nothing to act on, so the key is ignored
            // entirely.
            if (_app == null) return;
            if (_app.ActiveDesign == null) return;
            // The later branches read Guis, DiagramCommands and the drawing command sets, which
            // exist only on AboveApp.
            AboveApp app = _app as AboveApp;
            if (app == null) return;
            #endregion

            #region Diagram Cmds
            // The Escape, Add/Subtract and D1–D4 shortcuts here apply only while the diagram
            // module is active; other modules skip straight to the generic handling below.
            if (AccessConfigService.AccessConfiguration.ActiveModule ==
                CommPackage.Apps.xDiagram.ToString())
            {
                if (e.KeyCode == Keys.Escape)
                {
                    // The wait cursor is shown only for the duration of the Stop call and then
                    // restored.
                    Cursor.Current = Cursors.WaitCursor;

                    CircuitDesignPresentor.Helper.MFG.GridUpdateMFG_JointLen.Stop();

                    Cursor.Current = Cursors.Default;
                }
                else if (e.KeyCode == Keys.Add || e.KeyCode == Keys.Subtract)
                {
                    // When this returns null the code below treats the selection as a set and
                    // processes every joint in it; a non-null result takes the single-figure
                    // branch further down.
                    IFigure selectedFigure = _app.ActiveDesign.Presentor.SelectionService.GetSingleSelectedFigure();

                    // Iterates over a copy of the selection values, because the loop's delete and
                    // create actions and its Selects call change the live selection while the loop
                    // runs.
                    List<IFigure> clonedSelectedFigures =
                        new List<IFigure>(_app.ActiveDesign.Presentor.SelectionService.SelectionFigures.Values);

                    if (selectedFigure == null)
                    {
                        foreach (IFigure figure in clonedSelectedFigures)
                        {
                            if (figure == null) continue;

                            // Only Joint and StemJoint figures are rescaled; all other selected
                            // figures are left untouched.
                            if (figure.Category != (int) EntityType.Joint &&
                                figure.Category != (int) EntityType.StemJoint)
                                continue;

                            // The current scale factor is read from a copy of the figure; it feeds
                            // the cumulative ScaleFactor set on the clone below.
                            double scaleFactor = (figure.Copy() as CompoundFigure).ScaleFactor;

                            double factor = 1.0;



                            // Each press scales by 10%: Add multiplies by 1.1 and Subtract by 0.9.
                            // Because this is multiplicative, the two do not cancel: 1.0 becomes
                            // 1.1 after Add and then 0.99 after Subtract.
                            if (e.KeyCode == Keys.Add)
                                factor = 1.1;
                            else if (e.KeyCode == Keys.Subtract)
                                factor = 0.9;

                            // The delete and create actions below are bound to the symbol layer of
                            // the active design.
                            ILayer layer =
                                AppHelper.GetLayer(_app.ActiveDesign, MfgLayerCategory.Symbol);

                            var actions = new List<AbstractAction>();


                            // ScaleAt returns a new figure scaled about the centre of the
                            // original's fit box. Copying UniqueName, Category and Tag lets the
                            // replacement keep the original's identity and type.
                            IFigure clonedContainerFigure = figure.ScaleAt(factor,
                                new Lemonade.Mathmatics.PointD(figure.FitBox.CenterX, figure.FitBox.CenterY));
                            clonedContainerFigure.UniqueName = figure.UniqueName;
                            clonedContainerFigure.Category = figure.Category;

                            clonedContainerFigure.Tag = figure.Tag;


                            (clonedContainerFigure as CompoundFigure).ScaleFactor = (figure as CompoundFigure).ScaleFactor == 0.0 ? factor : scaleFactor * factor;

                            // Only figures whose fit-box area exceeds 0.1 get a delete and create
                            // pair. For smaller ones the action list stays empty and the
                            // transaction below records nothing.
                            if (figure.FitBox.Height*figure.FitBox.Width > 0.1)
                            {
                                // The delete is queued before the create, so the original is
                                // removed from the layer before its scaled clone is added under
                                // the same UniqueName.
                                var deleteAction =
                                    new DeleteFigureOnLayerAction(figure, layer
                                        ,
                                        _app.ActiveDesign.Presentor.SelectionService);
                                actions.Add(deleteAction);

                                var addAction =
                                    new CreateFigureOnLayerAction(clonedContainerFigure, layer
                                        ,
                                        _app.ActiveDesign.Presentor.SelectionService);
                                actions.Add(addAction);
                            }

                            // Wrapping both recordings in one transaction makes the delete and
                            // create a single undo step.
                            using (Transaction.Create(_app.ActiveDesign.ActionManager))
                            {
                                foreach (AbstractAction action in actions)
                                {
                                    _app.ActiveDesign.ActionManager.RecordAction(action);
                                }
                            }

                            // Selection moves to the clone so that the next Add or Subtract press
                            // acts on the scaled figure, not on the removed original.
                            _app.ActiveDesign.Presentor.SelectionService.Selects(new List<IFigure>()
                            {
                                clonedContainerFigure
                            });
                        }

                        // The view is redrawn once, after all joints in the selection have been
                        // processed.
                        _app.ActiveDesign.Presentor.View.RenderAll(true);

                        // The multi-selection path ends key handling here, so no bound command or
                        // panning runs for this key.
                        return;
                    }

                    // Same rescale as the loop above, applied to the single selected joint.
                    if (selectedFigure != null &&
                        (selectedFigure.Category == (int) EntityType.Joint ||
                         selectedFigure.Category == (int) EntityType.StemJoint))
                    {
                        // The factor 1.1 or 0.9 is applied the same way as in the loop. A stored
                        // ScaleFactor of 0.0 is replaced by the factor itself rather than
                        // multiplied.
                        double scaleFactor2 = (selectedFigure.Copy() as CompoundFigure).ScaleFactor;

                        double factor = 1.0;

                        if (e.KeyCode == Keys.Add)
                            factor = 1.1;
                        else if (e.KeyCode == Keys.Subtract)
                            factor = 0.9;

                        ILayer layer =
                            AppHelper.GetLayer(_app.ActiveDesign, MfgLayerCategory.Symbol);

                        var actions = new List<AbstractAction>();


                        IFigure clonedContainerFigure = selectedFigure.ScaleAt(factor,
                            new Lemonade.Mathmatics.PointD(selectedFigure.FitBox.CenterX,
                                selectedFigure.FitBox.CenterY));
                        clonedContainerFigure.UniqueName = selectedFigure.UniqueName;
                        clonedContainerFigure.Category = selectedFigure.Category;

                        clonedContainerFigure.Tag = selectedFigure.Tag;


                        (clonedContainerFigure as CompoundFigure).ScaleFactor =
                            (selectedFigure as CompoundFigure).ScaleFactor == 0.0
                                ? factor
                                : scaleFactor2*factor;

                        // The same area threshold applies: with an area of 0.1 or less no actions
                        // are recorded.
                        if (selectedFigure.FitBox.Height*selectedFigure.FitBox.Width > 0.1)
                        {
                            var deleteAction =
                                new DeleteFigureOnLayerAction(selectedFigure, layer
                                    ,
                                    _app.ActiveDesign.Presentor.SelectionService);
                            actions.Add(deleteAction);

                            var addAction =
                                new CreateFigureOnLayerAction(clonedContainerFigure, layer
                                    ,
                                    _app.ActiveDesign.Presentor.SelectionService);
                            actions.Add(addAction);
                        }

                        // One transaction, so undo restores the original figure in a single step.
                        using (Transaction.Create(_app.ActiveDesign.ActionManager))
                        {
                            foreach (AbstractAction action in actions)
                            {
                                _app.ActiveDesign.ActionManager.RecordAction(action);
                            }
                        }

                        _app.ActiveDesign.Presentor.SelectionService.Selects(new List<IFigure>()
                        {
                            clonedContainerFigure
                        });
                        // Unlike the multi-selection path, this branch does not return, so the key
                        // continues to the command lookup below.
                        _app.ActiveDesign.Presentor.View.RenderAll(true);
                    }
                }
                else if ((e.KeyCode == Keys.D1) || (e.KeyCode == Keys.D2) || (e.KeyCode == Keys.D3) || e.KeyCode == Keys.D4)
                {
                    IFigure selectedFigure2 = _app.ActiveDesign.Presentor.SelectionService.GetSingleSelectedFigure();

                    if (selectedFigure2 != null)
                    {
                        // Only plain Joint figures qualify here; StemJoint is not handled by the
                        // number keys.
                        if (selectedFigure2.Category == (int) EntityType.Joint)
                        {
                            if (selectedFigure2.Tag != null)
                            {
                                // The Tag text encodes the current figure type after the word
                                // "Table".
                                if (selectedFigure2.Tag.ToString().Contains("Table"))
                                {
                                    // A Tag whose remainder is not an integer makes
                                    // Convert.ToInt32 throw; the empty catch swallows it and the
                                    // key has no effect.
                                    try
                                    {
                                        // Removes every "Table" occurrence and parses the rest,
                                        // for example "Table3" gives 3.
                                        int figType =
                                            Convert.ToInt32(selectedFigure2.Tag.ToString().Replace("Table", ""));

                                        // The type is changed only when the pressed number differs
                                        // from the current one: with Tag "Table2", pressing 2 does
                                        // nothing and pressing 4 switches to type 4.
                                        switch (e.KeyCode)
                                        {
                                            case Keys.D1:
                                                if (figType != 1)
                                                    CircuitDesignPresentor.Helper.MFG.MFGHelper.ChangeConnectorFigureType(
                                                        _app, "Table", selectedFigure2.UniqueName,
                                                        1);
                                                break;
                                            case Keys.D2:
                                                if (figType != 2)
                                                    CircuitDesignPresentor.Helper.MFG.MFGHelper.ChangeConnectorFigureType(
                                                        _app, "Table", selectedFigure2.UniqueName,
                                                        2);
                                                break;
                                            case Keys.D3:
                                                if (figType != 3)
                                                    CircuitDesignPresentor.Helper.MFG.MFGHelper.ChangeConnectorFigureType(
                                                        _app, "Table", selectedFigure2.UniqueName,
                                                        3);
                                                break;
                                            case Keys.D4:
                                                if (figType != 4)
                                                    CircuitDesignPresentor.Helper.MFG.MFGHelper.ChangeConnectorFigureType(
                                                        _app, "Table", selectedFigure2.UniqueName,
                                                        4);
                                                break;
                                        }


                                    }
                                    catch { }
                                }
                            }

                        }

                    }
                }
            }
            #endregion

            // The generic handling below runs for every module, including after a diagram shortcut
            // that did not return.
            AppGuis guis = app.Guis;
            CadControl cadControl = _app.ActiveDesign.Presentor as CadControl;
            if (cadControl != null)
            {
                // All remaining shortcuts, bound commands included, apply only in selection mode.
                if (!cadControl.IsSelectionMode) return;
                // While a table cell is being edited, keys are left to the cell editor and not
                // treated as shortcuts.
                if (cadControl.TableCellActivated && cadControl.TableCellEditing) return;
            }
            

            // This combination value is the key used for the command lookup and is tested again by
            // the Space, Return and arrow branches below.
            int combinationKey = app.DiagramCommands.GetCombinationKey(e);
            // Commands bound to the key and combination take priority over every built-in branch
            // below.
            CmdPool.ExcuteCommand keyCmdExcuter = app.DiagramCommands.GetCommandByKey(e.KeyCode, combinationKey);
            if (keyCmdExcuter != null)
            {
                keyCmdExcuter();
            }
            else if (cadControl != null &&
                     cadControl.TableCellActivated &&
                     !cadControl.TableCellEditing &&
                    (e.Modifiers == Keys.None))
            {
                // A value of -1 means no panning is needed. A cell of zero width or height also
                // yields 0, and the gap > 0.0 check skips it.
                double gap = PanningGapWhenTableSelExist(e.KeyCode);
                if(gap > 0.0)
                {
                    // Pans the view by one cell's width or height so that the active cell moves
                    // back toward the visible area.
                    var panCmd = new ViewPanning(_app.ActiveDesign, gap, gap);
                    panCmd.Do(e, true);
                }                
            }
            else if (e.KeyCode == Keys.R)
            {
                // This key opens the debug tooltip only for combination value 2; R with any other
                // combination does nothing.
                if (combinationKey == 2)
                    ShowDbg();
            }
            else if (combinationKey == 0 && e.KeyCode == Keys.Space)
            {
                // Space repeats the last drawing operation recorded in RepeatFactory. With
                // RepeatType.None it does nothing.
                if (_app.RepeatFactory.repeatType != RepeatType.None)
                {
                    if (cadControl.IsSelectionMode)
                    {
                        AddRepeatWork();
                        return;
                    }
                }
            }
            else if (combinationKey == 0 && e.KeyCode == Keys.Return)
            {
                // Return first leaves draw mode. Only when draw mode is already off does it go on
                // to the pin and property-panel handling.
                if (_app.DrawMode)
                {
                    _app.DrawMode = false;
                }                
                else
                {
                    bool isF2 = false;
                    // Clears the _moveFromKeyboard flag on each PinController in the selection;
                    // isF2 ends up holding the flag of the last pin seen.
                    var figController = _app.ActiveDesign.Presentor.SelectionService.FigureControllers;
                    if (figController != null && figController.Count != 0)
                    {
                        foreach (IFigureController c in figController.Values)
                        {
                            if (c is PinController)
                            {
                                isF2 = (c as PinController)._moveFromKeyboard;
                                (c as PinController)._moveFromKeyboard = false;
                            }
                        }
                    }

                    if (_app.IsVisiblePropertyPanel())
                    {
                        PnlPropertyMainTab mainPropertyMtb = guis.MainPropertyFrm;
                        // Without a main property form there is nothing more to do for this key.
                        if (mainPropertyMtb == null) return;
                        foreach (var ctrl in mainPropertyMtb.Controls)
                        {
                        }
                    }
                }
            }
            else if (e.Alt && e.KeyCode == Keys.Return)
            {
                DevExpress.XtraBars.Docking.DockPanel panel = guis.PropertiesDockPanel;
                // The flag is set before ActivateProperty is called, so the activation sees the
                // request.
                _app.CmdShowPropertyPnl = true;
                _app.ActivateProperty(false);
            }
            else if (e.Shift && e.KeyCode == Keys.F1)
            {
                // Shift+F1 draws the candidate point groups for the current selection as overlay
                // segments.
                TestPointGroupCandidateGetter();
            }
            else if (combinationKey == 0)
            {
                // Plain arrow keys pan the view. Here -1 is passed for both gaps, unlike the table
                // path, which passes a cell size.
                if (e.KeyCode == Keys.Left ||
                    e.KeyCode == Keys.Right ||
                    e.KeyCode == Keys.Up ||
                    e.KeyCode == Keys.Down)
                {
                    var panCmd = new ViewPanning(_app.ActiveDesign, -1, -1);
                    panCmd.Do(e, true);
                }
            }
        }

        /// <summary>
        /// Returns -1 unless a table controller, its active cell and the active CAD all exist.
        /// Otherwise it converts the view's pixel corners to document coordinates and returns the
        /// cell's width (Left/Right) or height (Up/Down) when the cell reaches past that edge.
        /// Example: view left at x=100 and cell X=95 with width 20, so Left returns 20. Any other
        /// key returns -1.
        /// </summary>
        private double PanningGapWhenTableSelExist(Keys k)
        {
            double gap = -1.0;
            TableFigureController tc = CADUtil.GetTableController(_app);
            if (tc == null) return gap;
            Cell cell = tc.ActivateCell;
            if (cell == null) return gap;
            var cad = _app.ActiveCAD;
            if (cad == null) return gap;
            int cadWidth = cad.SurfaceWidth;
            int cadHeight = cad.SurfaceHeight;
            // The view's four edges are found in document units so that they can be compared with
            // the cell boundary.
            double cadLeftX = cad.View.ViewHandler.XPixelToPosition(0.0);
            double cadRightX = cad.View.ViewHandler.XPixelToPosition(cadWidth);
            double cadTopY = cad.View.ViewHandler.YPixelToPosition(0.0);
            double cadBottomY = cad.View.ViewHandler.YPixelToPosition(cadHeight);

            switch (k)
            {
                case Keys.Left:
                    {
                        if (cell.Boundary.X <= cadLeftX)
                            gap = cell.Boundary.Width;
                        break;
                    }
                case Keys.Right:
                    {
                        if (cell.Boundary.Right >= cadRightX)
                            gap = cell.Boundary.Width;
                        break;
                    }
                case Keys.Up:
                    {
                        // Up compares the cell's Top against the view's top position with >=, and
                        // Down compares Bottom with <=. The Y comparisons therefore run opposite
                        // to the X ones.
                        if (cell.Boundary.Top >= cadTopY)
                            gap = cell.Boundary.Height;
                        break;
                    }
                case Keys.Down:
                    {
                        if (cell.Boundary.Bottom <= cadBottomY)
                            gap = cell.Boundary.Height;
                        break;
                    }
            }

            return gap;
        }

        /// <summary>
        /// Shows the debug tooltip for the first selected figure only; the break after one
        /// iteration skips the rest.
        /// </summary>
        private void ShowDbg()
        {
            if (_app.ActiveCAD == null) return;

            // An empty selection shows nothing.
            IDictionary<string, IFigure> figs = _app.ActiveCAD.SelectionService.SelectionFigures;
            if (figs.Count == 0) return;
            foreach (IFigure fig in figs.Values)
            {
                string designId = _app.ActiveDesign.Id;
                // ToolTipToggles is keyed by design id. With an existing entry, the tooltip is
                // shown and the toggle set to true only when HideToolTip returns false.
                if (_app.ToolTipToggles.ContainsKey(designId))
                {
                    if (!_app.HideToolTip())
                    {
                        if (fig == null) return;
                        _app.ToolTipToggles[designId] = true;
                        ShowToolTip(fig);
                    }
                }
                else
                {
                    // For a design without an entry yet, the toggle is added as true and the
                    // tooltip shown immediately.
                    if (fig == null) return;
                    _app.ToolTipToggles.Add(designId, true);
                    ShowToolTip(fig);
                }
                // Ends the loop after the first figure, whichever branch ran.
                break;
            }
        }

        /// <summary>
        /// Builds a multi-section text about the figure and shows it in the tooltip at the mouse
        /// position over the CAD view. Sections whose lookup finds nothing are left out.
        /// </summary>
        private void ShowToolTip(IFigure figure)
        {
            // The schematic connection is found by figure id in the design. The symbol module
            // replaces it with the symbol document's own lookup when a symbol document exists.
            SchmConn schm = FindQueries.Schm(_app.ActiveDesign, figure.UniqueName);

            if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.xSymbol.ToString())
            {
                SymbolDocument symbolDoc = _app.ActiveDesign.SymDocument;
                if (symbolDoc != null)
                {
                    schm = symbolDoc.SchematicConnMgr.Find<SchmConn>(figure.UniqueName);
                }
            }

			string txt_schm = string.Empty;
			if (schm != null)
            {
                txt_schm = schm.ToString();
            }

            // Connectivity is first looked up by the figure's id. If none is found it falls back
            // to the schematic's ParentId.
            EntityConn cvty = FindQueries.EntCvtyBySchmId(_app.ActiveDesign, figure.UniqueName);
            if (cvty == null && schm != null)
                cvty = FindQueries.EntCvtyBySchmId(_app.ActiveDesign, schm.ParentId);

            string txt_cvty = string.Empty;
            if (cvty != null)
            {
                txt_cvty = cvty.ToString();
            }
            string txt_wire_schm = string.Empty;
            string txt_wire_cvty = string.Empty;
            string txt_wire_usage = string.Empty;
            // Wires and nets also report their parent schematic, its connectivity and that
            // connectivity's usage.
            if (figure.Category == (int) EntityType.Wire ||
                figure.Category == (int) EntityType.Net)
            {
                var parentSchm = schm as SchmConn;
                txt_wire_schm = FindQueries.Schm(_app.ActiveDesign, parentSchm.ParentId).ToString();
                var parentCvty = FindQueries.Cvty(_app.ActiveDesign, FindQueries.Schm(_app.ActiveDesign, parentSchm.ParentId));
                txt_wire_cvty = (parentCvty).ToString();

                var parentUsage = FindQueries.Usage(_app.ActiveDesign, parentCvty);
                txt_wire_usage = (parentUsage).ToString();
            }


            string txt_tag = string.Empty;
            if (figure.Tag != null) txt_tag = figure.Tag.ToString();

            // The figure section is always present. The category is printed both as an EntityType
            // name and as its raw integer.
            string txt =
                "------------- Fig. Info -------------\n" +
                "Entity : " + (EntityType) figure.Category + "\n" +
                "Category : " + figure.Category + "\n" +
                "Tag : " + txt_tag + "\n" +
                "Figure id : " + figure.UniqueName + "\n" +
                "CenX : " + figure.FitBox.CenterX + "    CenY : " + figure.FitBox.CenterY + "\n" +
                "Rotation angle : " + figure.RotationAngle;

            if (!string.IsNullOrEmpty(txt_schm))
            {
                // Only the schematic section is preceded by a blank line. Later sections start
                // directly after the previous text, so their line breaks depend on the preceding
                // ToString output.
                txt += "\n\n";
                txt += "------------- Schm. Info -------------\n";
                txt += txt_schm;
            }

            if (!string.IsNullOrEmpty(txt_wire_schm))
            {
                txt += "\n";
                txt += "------------- Wire Schm. Info -----------\n";
                txt += txt_wire_schm;
            }

            if (!string.IsNullOrEmpty(txt_cvty))
            {
                txt += "------------- Cvty. Info -------------\n";
                txt += txt_cvty;
            }

            if (!string.IsNullOrEmpty(txt_wire_cvty))
            {
                txt += "------------ Wire Cvty. Info ------------\n";
                txt += txt_wire_cvty;
            }

            if (!string.IsNullOrEmpty(txt_wire_usage))
            {
                txt += "------------ Wire Usage. Info ------------\n";
                txt += txt_wire_usage;
            }

            if (cvty != null)
            {
                // The revision number is added only when the connectivity's EntityId resolves to
                // an EntityPack.
                EntityPack entityPack = FindQueries.EntityById<EntityPack>(_app.ActiveDesign, cvty.EntityId);
                if (entityPack != null)
                {
                    txt += "------------ Entity Info ------------\n";
                    txt = txt + "Rev num:" + entityPack.UsedRevisionNumber.ToString() + "\n";
                }
                // For shared connectivity, usage and non-usage counts for the current design are
                // read from the in-memory share manager. A design without an entry in either map
                // is reported as 0.
                if (cvty.Shared)
                {
                    ShareConn shareConn =
                        _app.ActiveDesign.Project.ShareConnMgrFromMemory.Find<ShareConn>(cvty.EntityId);
                    if (shareConn != null)
                    {
                        string currDesignId = _app.ActiveDesign.Id;
                        int usageCnt = 0;
                        int unusedCnt = 0;
                        txt += "------------ ShareConn Info ------------\n";
                        if (shareConn.UsedSchemCountPerDesignMap.ContainsKey(currDesignId))
                            usageCnt = shareConn.UsedSchemCountPerDesignMap[currDesignId];
                        if (shareConn.UnusedSchemCountPerDesignMap.ContainsKey(currDesignId))
                            unusedCnt = shareConn.UnusedSchemCountPerDesignMap[currDesignId];

                        txt = txt + "Usages: " + usageCnt.ToString() + "\n";
                        txt = txt + "Un-usages: " + unusedCnt.ToString() + "\n";
                    }
                }
            }
            // The entity details below are added only in the diagram and yard design modules, and
            // only when the figure id is a key of the entity manager.
            if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.xDiagram.ToString() || 
			    AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.YardDesign.ToString())
            {
                if (_app.ActiveDesign.CDocument.EntityMgr.Entities.ContainsKey(figure.UniqueName))
                {
                    var figEntityPack = _app.ActiveDesign.CDocument.EntityMgr.Entities[figure.UniqueName] as EntityPack;
                    if(figEntityPack != null)
                    {
                        txt += "------------ EntityPack Info ------------\n";
                        txt = txt + "Name: " + figEntityPack.Name + "\n";
                        txt = txt + "Type: " + figEntityPack.Type.ToString() + "\n";		
                        txt = txt + "Option: " + figEntityPack.OptionExpression + "\n";    
                        txt = txt + "Description: " + figEntityPack.Description + "\n";	
                        txt = txt + "LibraryId: " + figEntityPack.LibraryId + "\n";
                        txt = txt + "Dummy: " + figEntityPack.Dummy + "\n";
                        // Subtype sections are added with independent is-checks, so an entity
                        // matching several of these types gets each matching section.
                        if(figEntityPack is CircuitDesignPackage.Entity.MFG.Whpa)
                        {
                            var whpaEntityPack = figEntityPack as CircuitDesignPackage.Entity.MFG.Whpa;
                            txt += "------------ Whpa Info ------------\n";
                            txt = txt + "PartNumber: " + whpaEntityPack.PartNumber + "\n";
                            txt = txt + "Manufacturer: " + whpaEntityPack.Manufacturer + "\n";
                            txt = txt + "SubType: " + whpaEntityPack.SubType + "\n";   
                            txt = txt + "Qty: " + whpaEntityPack.Qty + "\n";		
                            txt = txt + "Unit: " + whpaEntityPack.Unit + "\n";				
                            txt = txt + "Group: " + whpaEntityPack.Group + "\n";	
                        }

                        if (figEntityPack is CircuitDesignPackage.Entity.MFG.WhpaNodeAttachment)
                        {
                            var whpaNodeAttachmentEntityPack = figEntityPack as CircuitDesignPackage.Entity.MFG.WhpaNodeAttachment;
                            txt += "------------ WhpaNodeAttachment Info ------------\n";
                            txt = txt + "Order: " + whpaNodeAttachmentEntityPack.Order + "\n";
                        }
                        if (figEntityPack is CircuitDesignPackage.Entity.MFG.WhpaBundleAttachment)
                        {
                            var whpaBundleAttachmentEntityPack = figEntityPack as CircuitDesignPackage.Entity.MFG.WhpaBundleAttachment;
                            txt += "------------ WhpaBundleAttachment Info ------------\n";
                            txt = txt + "BeginRatio: " + whpaBundleAttachmentEntityPack.BeginRatio + "\n";
                            txt = txt + "EndRatio: " + whpaBundleAttachmentEntityPack.EndRatio + "\n";
                        }
                        if (figEntityPack is CircuitDesignPackage.Entity.MFG.WhtBundle)
                        {
                            var whtBundleEntityPack = figEntityPack as CircuitDesignPackage.Entity.MFG.WhtBundle;
                            txt += "------------ WhtBundle Info ------------\n";
                            txt = txt + "Length: " + whtBundleEntityPack.Length + "\n";
                            txt = txt + "Diameter: " + whtBundleEntityPack.Diameter + "\n";
                        }


                    }
                }
            }
            // The tooltip is placed at the mouse position converted to the CAD control's client
            // coordinates. Without an active CAD nothing is shown.
            System.Drawing.Point pt = new System.Drawing.Point(0, 0);
            if (_app.ActiveCAD != null)
            {
                System.Drawing.Point mPoint = Control.MousePosition;
                pt = _app.ActiveCAD.PointToClient(mPoint);

                _guis.ToolTipContent.RichTb.Text = txt;
                _guis.ToolTip.Show(_guis.ToolTipContent, _app.ActiveCAD, pt.X, pt.Y);
            }
        }

        /// <summary>
        /// For each indicator regeneration entry of the design's batch pool, it generates actions
        /// and queues them on the selection service's AfterMouseUpActions list instead of recording
        /// them now.
        /// </summary>
        private void FigureRotation()
        {
            ICircuitDesign design = _app.ActiveDesign;
            // One cache manager, built from the project, is shared by all generators in the loop.
            CacheProjectManager cacheProjectManager = CacheProjectManager.FromMemory(design.Project);
            foreach (var indInfo in design.BatchActionPool.IndicatorReGenInfoMap.Values)
            {
                var generator = new IndicatorReGenerator(design, indInfo, cacheProjectManager);
                List<AbstractAction> actions = generator.Do();

                foreach (var action in actions)
                {
                    design.Presentor.SelectionService.AfterMouseUpActions.Add(action);
                }
            }
        }

        /// <summary>
        /// Needs at least two selected figures. It collects the distinct parent schematic ids of
        /// selected wires and takes a selected ConnectorBox as the container; with several boxes
        /// the last one wins. It returns if either is missing.
        /// </summary>
        private void TestPointGroupCandidateGetter()
        {
            if (_app.ActiveDesign == null) return;
            ICircuitDesign design = _app.ActiveDesign;

            var selectedMap = design.Presentor.SelectionService.SelectionFigures;
            if (selectedMap.Count < 2) return;

            IFigure container = null;
            var selections = new List<IFigure>(selectedMap.Values);

            // The dictionary serves as a set of schematic ids; its int values are not used.
            var schmIds = new Dictionary<string, int>();
            foreach (var selection in selections)
            {
                if (selection.Category == (int) EntityType.Wire)
                {
                    string schmId = FindQueries.ParentSchmId(design, selection.UniqueName);
                    if (!schmIds.ContainsKey(schmId))
                    {
                        schmIds.Add(schmId, 0);
                    }
                }
                else if (selection.Category == (int) EntityType.ConnectorBox)
                {
                    container = selection;
                }
            }

            if (container == null || schmIds.Count == 0) return;

            var container_box = container.FitBox;

            // The container's fit box gives four edges in the order left, top, right, bottom, each
            // tagged with its Direction.
            var edges = new List<EdgeInfo>()
            {
                new EdgeInfo(container.UniqueName,
                    new LineSegment(container_box.Left, container_box.Bottom, container_box.Left, container_box.Top),
                    Direction.Left),
                new EdgeInfo(container.UniqueName,
                    new LineSegment(container_box.Left, container_box.Top, container_box.Right, container_box.Top),
                    Direction.Top),
                new EdgeInfo(container.UniqueName,
                    new LineSegment(container_box.Right, container_box.Top, container_box.Right, container_box.Bottom),
                    Direction.Right),
                new EdgeInfo(container.UniqueName,
                    new LineSegment(container_box.Right, container_box.Bottom, container_box.Left, container_box.Bottom),
                    Direction.Bottom)
            };

            // The getter returns point groups keyed by string; each group's consecutive points
            // become one drawn segment.
            var getter = new PointGroupCandidateGetter(design, new List<string>(schmIds.Keys), edges, container_box);
            Dictionary<string, List<PointGroup>> btw_pin_all =
                getter.BetweenPinContainer();

            var figs = new List<IFigure>();
            // Every segment is shifted by (0, -100) before it is added, so the overlay is drawn
            // offset from the computed points.
            var offset = new Lemonade.Mathmatics.Vector2D(0, -100);

            foreach (var pins in btw_pin_all.Values)
            {
                foreach (var p in pins)
                {
                    // A group with n points gives n-1 segments: three points draw two segments,
                    // and a single point draws none.
                    for (int i = 0, count = p.PointProperties.Count; i < count - 1; i++)
                    {
                        Lemonade.Mathmatics.PointD t0 = p.PointProperties[i].Point;
                        Lemonade.Mathmatics.PointD t1 = p.PointProperties[i + 1].Point;

                        var seg = new SegmentFigure(t0, t1)
                        {
                            StrokeColor = System.Drawing.Color.OrangeRed,
                            StrokeThickness = 2.0f
                        };
                        seg.Move(offset);
                        figs.Add(seg);
                    }
                }
            }

            foreach (IFigure f in figs)
            {
                // Segments are added straight to the figure container, not through the
                // ActionManager, so they form no undo step.
                design.Presentor.FigureContainer.AddFigure(f);
            }
            // The view is redrawn only when at least one segment was added.
            if (figs.Count > 0)
            {
                design.Presentor.View.RenderAll(true);
            }
        }

        /// <summary>
        /// Action according to Repeat Type
        /// </summary>
        /// <returns></returns>
        public bool AddRepeatWork()
        {
            bool isRTWork = false;
            AboveApp Ctrler = (_app as AboveApp);
            if (Ctrler == null) return false;

            switch (_app.RepeatFactory.repeatType)
            {
                case RepeatType.LineSegment:
                    // Geometric primitives, text, image and table go through PrimitiveDrawingCmds.
                    isRTWork = Ctrler.PrimitiveDrawingCmds.AddLineSegment();
                    break;
                case RepeatType.Arc:
                    isRTWork = Ctrler.PrimitiveDrawingCmds.AddArc();
                    break;
                case RepeatType.Arc3:
                    isRTWork = Ctrler.PrimitiveDrawingCmds.Add3PointArc();
                    break;

                case RepeatType.Circle:
                    isRTWork = Ctrler.PrimitiveDrawingCmds.AddCircle();
                    break;

                case RepeatType.CircleFill:
                    isRTWork = Ctrler.PrimitiveDrawingCmds.AddFillCircle();
                    break;
                case RepeatType.Ellipse:
                    isRTWork = Ctrler.PrimitiveDrawingCmds.AddEllipse();
                    break;
                case RepeatType.EllipseFill:
                    isRTWork = Ctrler.PrimitiveDrawingCmds.AddFillEllipse();
                    break;
                case RepeatType.Curve:
                    isRTWork = Ctrler.PrimitiveDrawingCmds.AddCurve();
                    break;
                case RepeatType.Polyline:
                    isRTWork = Ctrler.PrimitiveDrawingCmds.AddPolyline();
                    break;
                case RepeatType.Polygon:
                    isRTWork = Ctrler.PrimitiveDrawingCmds.AddPolygon();
                    break;
                case RepeatType.PolygonFill:
                    isRTWork = Ctrler.PrimitiveDrawingCmds.AddFillPolygon();
                    break;
                case RepeatType.Rectangle:
                    isRTWork = Ctrler.PrimitiveDrawingCmds.AddRect();
                    break;
                case RepeatType.RectangleFill:
                    isRTWork = Ctrler.PrimitiveDrawingCmds.AddFillRect();
                    break;
                case RepeatType.Text:
                    isRTWork = Ctrler.PrimitiveDrawingCmds.AddText();
                    break;
                case RepeatType.Image:
                    isRTWork = Ctrler.PrimitiveDrawingCmds.AddImage();
                    break;
                case RepeatType.Table:
                    isRTWork = Ctrler.PrimitiveDrawingCmds.AddTable();
                    break;

                case RepeatType.Device:
                    // Circuit and manufacturing elements go through DrawingCmds.
                    isRTWork = Ctrler.DrawingCmds.AddDevice();
                    break;
                case RepeatType.RemoteId:
                    isRTWork = Ctrler.DrawingCmds.AddConnector();
                    break;
                case RepeatType.InlineId:
                    isRTWork = Ctrler.DrawingCmds.AddInlineConnector();
                    break;
                case RepeatType.Pin:
                    isRTWork = Ctrler.DrawingCmds.AddPin();
                    break;
                case RepeatType.Wire:
                    isRTWork = Ctrler.DrawingCmds.AddWire();
                    break;
                case RepeatType.Net:
                    isRTWork = Ctrler.DrawingCmds.AddNet();
                    break;
                case RepeatType.Splice:
                    isRTWork = Ctrler.DrawingCmds.AddCenterStripSplice();
                    break;
                case RepeatType.SplitSplice:
                    isRTWork = Ctrler.DrawingCmds.AddSplitSplice();
                    break;
                case RepeatType.MCShield:
                    isRTWork = Ctrler.DrawingCmds.AddMulticoreShield();
                    break;
                case RepeatType.MCTwist:
                    isRTWork = Ctrler.DrawingCmds.AddMulticoreTwist();
                    break;
                case RepeatType.MCCoax:
                    isRTWork = Ctrler.DrawingCmds.AddMulticoreCoax();
                    break;
                case RepeatType.PlateGold:
                    isRTWork = Ctrler.DrawingCmds.AddPlateGold();
                    break;
                case RepeatType.PlateSilver:
                    isRTWork = Ctrler.DrawingCmds.AddPlateSilver();
                    break;
                case RepeatType.SharedCvty:
                    // Shared connectivity is the only case that builds a command directly, using
                    // the entity id stored in RepeatFactory, and returns the result of its Run.
                    CircuitDesignCommands.SharedCommand.CreateSharedCmd createSharedCmd2 = new CircuitDesignCommands.SharedCommand.CreateSharedCmd(_app.ActiveDesign, _app.RepeatFactory.entityId);
                    isRTWork = createSharedCmd2.Run();
                    break;
                
                case RepeatType.MFGJoint:
                    isRTWork = Ctrler.DrawingCmds.AddJoint();
                    break;

                case RepeatType.TerminalBlock:
                    isRTWork = Ctrler.DrawingCmds.AddTerminal();
                    break;
                case RepeatType.SymbolPin:
                    isRTWork = Ctrler.DrawingCmds.AddSymbolPin();
                    break;
                case RepeatType.HoleNumber:
                    isRTWork = Ctrler.DrawingCmds.AddHoleNumber();
                    break;
            }

            return isRTWork;
        }
    }
}
