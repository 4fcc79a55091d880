/*
 * Turns key presses on the active design into edits, view panning, repeated drawing and debug
 * tooltips. Do is the entry point. In the WHGP module it first handles Escape, numpad Add/Subtract
 * and digit keys 1 to 4 on a single selected table figure. If the CAD control is in selection mode
 * and no table cell is being edited, it then looks the key up in the app's DiagramCommands and
 * runs any bound command, falling back to built-in keys otherwise. The fallbacks call
 * PanningGapWhenTableSelExist, ShowDbg (which calls ShowToolTip), AddRepeatWork and
 * TestPointGroupCandidateGetter, all reading shared state through _app and the tooltip controls
 * held in _guis.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using Lemonade.Mathmatics;
// using Lemonade.Uies; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
// using Lemonade.Utility.Extensions; (no file declares this namespace)
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Controller;
using CircuitDesignPresentor.Etc;
using CircuitDesignPresentor.Gui;
using CircuitDesignPresentor.Gui.Property;
using CircuitDesignPresentor.Gui.PropertyM;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Util;
using CircuitDesignPresentor.View;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Helper;
using CircuitDesignPackage.Event;
using CircuitDesignPackage.Layer;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Gui.LeftTree;
using CircuitDesignPresentor.Gui.Note;
using CircuitDesignPresentor.View.Manager;
using CircuitDesignPresentor.Gui.Chs;
using CircuitDesignPackage.Log;
using GuiLabs.Undo;
using CommPackage;
using ZenbeNex.UndoCommand;
using CircuitDesignPresentor.Undo.Command;
using CircuitDesignPresentor.UndoCommand;
using CircuitDesignCommands;
using CircuitDesignCommands.SharedCommand;
using DevExpress.XtraBars.Docking;
using System.Windows.Forms;
using System.Xml.Linq;
using System.IO;
using CircuitDesignPackage.Manager.Implementation;
using CircuitDesignPackage.Rule;
using CircuitDesignPresentor.Check.Design.Connector;
using CircuitDesignPresentor.Check.Design.Interface;
using CircuitDesignPresentor.Check.Design.Label;
using CircuitDesignPresentor.Check.Design.MFG;
using LocalizationPackage;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using CircuitDesignPackage.Entity.MFG;
using DevExpress.XtraEditors;
using ZenbeNex.Command.Query;
using CircuitDesignPresentor.Gui.Setting;
using CircuitDesignPresentor.Check.Design.Hole;
using CircuitDesignPackage.Rule.CustomizedRule;
using CircuitDesignPackage.Implementation;
using MongoRepository;
using MongoRepository.Net40.Lorlevel;
namespace ProjectSystem
{
    /// <summary>
    /// Key handler built on ProjectAction. It reaches the app through the inherited _app and
    /// expects it to be an AboveApp for the GUI, command and drawing members it uses.
    /// </summary>
    public class KeyController : ProjectAction
    {
        /// <summary>
        /// GUI holder taken once in the constructor; ShowToolTip uses its ToolTip and
        /// ToolTipContent to show figure details.
        /// </summary>
        AppGuis _guis;
        public KeyController(IApp app)
            : base(app)
        {
            // The constructor needs an AboveApp; any other IApp makes the as-cast null, and
            // reading Guis then throws NullReferenceException.
            _guis = (app as AboveApp).Guis;
        }

        /// <summary>
        /// Handles one key event: WHGP-specific keys first, then the command table, then built-in
        /// keys in a fixed else-if order, so at most one of the later branches runs per key.
        /// </summary>
        public void Do(KeyEventArgs e)
        {
            // With no app or no active design there is nothing to act on, so every key is ignored.
            if (_app == null) return;
            if (_app.ActiveDesign == null) return;

            AboveApp app = _app as AboveApp;
            // The rest of the method needs AboveApp members such as Guis and DiagramCommands.
            if (app == null) return;

            // This block does not return, so after a WHGP key is handled the same key still goes
            // on to the command lookup below.
            if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.WHGP.ToString())
            {
                if (e.KeyCode == Keys.Escape)
                {
                    // The wait cursor covers the map and grid rebuild and is reset right after it.
                    Cursor.Current = Cursors.WaitCursor;
                    // GridUpdateMFG_JointLen is stopped before the full MFG map and grid update
                    // runs.
                    GridUpdateMFG_JointLen.Stop();
                    MFGHelper.UpdateMfgMapAndGrid(_app.ActiveDesign, 1, true, false);
                    Cursor.Current = Cursors.Default;
                }
                else if (e.KeyCode == Keys.Add || e.KeyCode == Keys.Subtract)
                {
                    // Scaling applies only when exactly one figure is selected and it is a table.
                    IFigure f = _app.ActiveDesign.Presentor.SelectionService.GetSingleSelectedFigure();
                    if (f != null && f.Category == EntityType.ENT_TABLE)
                    {
                        // The ratio is applied about the table's centre, so a table 100 wide
                        // becomes 110 wide on Add and 90 wide on Subtract, with the centre
                        // unchanged.
                        double ratio = 1.0;
                        if (e.KeyCode == Keys.Add)
                            ratio = 1.1;
                        else if(e.KeyCode == Keys.Subtract)
                            ratio = 0.9;

                        // Both the delete and the create act on the MFG GuidePoint layer, so the
                        // table is expected to live there.
                        ILayer mfgLayer = AppHelper.GetLayer(_app.ActiveDesign, MfgLayerCategory.GuidePoint);
                        List<AbstractAction> Actions = new List<AbstractAction>();
                        // ScaleAt returns a new figure rather than changing f, so the original is
                        // swapped out by a delete and a create.
                        IFigure newFig = f.ScaleAt(ratio, new PointD(f.FitBox.CenterX,f.FitBox.CenterY));

                        // Copying UniqueName, Category and Tag lets the scaled figure take the
                        // original's identity, so lookups by name and the Tag checks on digit keys
                        // keep working.
                        newFig.UniqueName = f.UniqueName;
                        newFig.Category = f.Category;
                        newFig.Tag = f.Tag;
                        // The delete is added before the create so the old figure leaves the layer
                        // before its same-named replacement is added.
                        DeleteFigureOnLayerAction delAction = new DeleteFigureOnLayerAction(f,mfgLayer,_app.ActiveDesign.Presentor.SelectionService);
                        Actions.Add(delAction);

                        CreateFigureOnLayerAction act = new CreateFigureOnLayerAction(newFig, mfgLayer,_app.ActiveDesign.Presentor.SelectionService);
                        Actions.Add(act);

                        // Recording both actions inside one Transaction groups them into a single
                        // step in the ActionManager.
                        using (Transaction trans = Transaction.Create(_app.ActiveDesign.ActionManager))
                        {
                            foreach (AbstractAction action in Actions)
                            {
                                _app.ActiveDesign.ActionManager.RecordAction(action);
                            }
                        }

                        // The new figure is selected so that the next + or − press scales it
                        // again.
                        _app.ActiveDesign.Presentor.SelectionService.Selects(new List<IFigure>() { newFig });
                        _app.ActiveDesign.Presentor.View.RenderAll(true);
                    }

                }
                else if (e.KeyCode == Keys.D1 || e.KeyCode == Keys.D2 || e.KeyCode == Keys.D3 || e.KeyCode == Keys.D4)
                {
                    IFigure f = _app.ActiveDesign.Presentor.SelectionService.GetSingleSelectedFigure();
                    // Digit keys apply only to a single selected table whose Tag text contains
                    // "Table".
                    if (f != null && f.Category == EntityType.ENT_TABLE && f.Tag != null && f.Tag.ToString().Contains("Table"))
                    {
                        try
                        {
                            // A Tag of "Table3" becomes "3" and then 3. A remainder that is not an
                            // integer throws, and the empty catch below drops the key.
                            int curConnecterType = Convert.ToInt32(f.Tag.ToString().Replace("Table", ""));

                            // Each digit key asks MFGHelper to switch the table to that type, and
                            // skips the call when the table is already that type.
                            switch (e.KeyCode)
                            {
                                case Keys.D1:
                                    if (curConnecterType != 1)
                                        MFGHelper.ChangeConnectorFigureType(_app, "Table", f.UniqueName, 1);
                                    break;
                                case Keys.D2:
                                    if (curConnecterType != 2)
                                        MFGHelper.ChangeConnectorFigureType(_app, "Table", f.UniqueName, 2);
                                    break;
                                case Keys.D3:
                                    if (curConnecterType != 3)
                                        MFGHelper.ChangeConnectorFigureType(_app, "Table", f.UniqueName, 3);
                                    break;
                                case Keys.D4:
                                    if (curConnecterType != 4)
                                        MFGHelper.ChangeConnectorFigureType(_app, "Table", f.UniqueName, 4);
                                    break;
                            }
                        }
                        catch { }
                    }
                }
            }
            AppGuis guis = app.Guis;

            // When the presentor is not a CadControl, cad is null and the selection-mode and
            // cell-editing checks are skipped.
            CadControl cad = _app.ActiveDesign.Presentor as CadControl;
            if (cad != null)
            {
                // This return comes before the command lookup, so no shortcut or panning key acts
                // outside selection mode.
                if (!cad.IsSelectionMode) return; // 선택모드가 아니면 함수 종료
                // While a table cell is being edited, its keys are left to the editor and not
                // treated as shortcuts.
                if (cad.TableCellActivated && cad.TableCellEditing) return;
            }

            KeyInputCommands diagramCommands = app.DiagramCommands;
            // The combination key is an integer derived from the event's modifiers. The branches
            // below test it against 0, 2 and ≤ 0.
            int combinationKey = diagramCommands.GetCombinationKey(e);
            // The command is looked up by both the key code and the combination value, so the same
            // key can be bound to different commands per modifier set.
            CmdPool.ExcuteCommand cmd = diagramCommands.GetCommandByKey(e.KeyCode, combinationKey);

            // A bound command takes precedence over every built-in key handled in the branches
            // below.
            if (cmd != null)
            {
                cmd();
            }
            else if (cad != null && cad.TableCellActivated && !cad.TableCellEditing && e.Modifiers == Keys.None)
            {
                // With a table cell active but not being edited and no modifiers, arrow keys pan
                // by the cell's size, but only when PanningGapWhenTableSelExist reports the cell
                // at the visible edge; otherwise it returns -1 and nothing pans.
                double gap = this.PanningGapWhenTableSelExist(e.KeyCode);
                if (gap > 0)
                {
                    // The same gap is passed for both axes; the key in e is left to ViewPanning.
                    ViewPanning pan = new ViewPanning(_app.ActiveDesign, gap, gap);
                    pan.Do(e, true);
                }
            }
            else if (e.KeyCode == Keys.R)
            {
                // Tooltip Toggle - Figure Info

                if (combinationKey == 2)
                {
                    // R shows figure debug info only when the combination value is 2; any other
                    // value does nothing.
                    this.ShowDbg();
                }
            }
            // Key Assign에 존재하면 처리안함.
            else if (combinationKey == 0 && e.KeyCode == Keys.Space)  // Repeat - Space
            {
                // Space with no combination repeats the last drawing kind stored in RepeatFactory,
                // if any, and only in selection mode.
                if (_app.RepeatFactory.repeatType != RepeatType.NONE && cad.IsSelectionMode == true)
                {
                    this.AddRepeatWork();
                    return; // Key Exit;
                }
            }
            else if (combinationKey == 0 && e.KeyCode == Keys.Return)
            {
                // Enter first leaves DrawMode; otherwise it clears _moveFromKeyboard on every
                // selected pin controller.
                if (_app.DrawMode)
                {
                    _app.DrawMode = false;
                }
                else
                {
                    IDictionary<string, IFigureController> controllers = _app.ActiveDesign.Presentor.SelectionService.FigureControllers;
                    if (controllers != null && controllers.Count != 0)
                    {
                        foreach (IFigureController fc in controllers.Values)
                        {
                            PinController pc = fc as PinController;
                            if (pc != null)
                                pc._moveFromKeyboard = false;
                        }
                    }
                }
            }
            else if (e.Alt && e.KeyCode == Keys.Return) // Alt+Enter - Property Panel 표시
            {
                var dock = guis.PropertiesDockPanel;
                // CmdShowPropertyPnl is set before ActivateProperty(false) so the property panel
                // is shown.
                _app.CmdShowPropertyPnl = true;
                _app.ActivateProperty(false);
            }
            // Test Point Group Candidate Getter
            else if (e.Shift && e.KeyCode == Keys.F1)
            {
                // Shift+F1 draws point-group candidates for the current selection.
                this.TestPointGroupCandidateGetter();
            }
            // Move by direction Key
            else if (combinationKey <= 0)
            {
                // Arrow keys that reached this branch pan the view with -1 for both gaps, unlike
                // the table-cell branch, which passes a cell size.
                if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                {
                    ViewPanning pan = new ViewPanning(_app.ActiveDesign, -1, -1);
                    pan.Do(e, true);
                }
            }
        }

        /// <summary>
        /// Returns how far to pan for an arrow key while a table cell is active, or -1 when there
        /// is no table controller, active cell or CAD control, or the key is not an arrow. The
        /// visible area is converted from screen pixels to drawing positions, and the cell boundary
        /// is compared with it. For example, a cell at X = 10 with width 25, with minX = 12, makes
        /// Left return 25.
        /// </summary>
        double PanningGapWhenTableSelExist(Keys k)
        {
            double ret = -1;
            TableFigureController tfc = CADUtil.GetTableController(_app);

            if (tfc == null) return ret;
            Cell cell = tfc.ActivateCell;

            if (cell == null) return ret;
            CadControl cc = _app.ActiveCAD;
            if (cc == null) return ret;

            // 보이는 최대 X,Y Value를 계산해 둔다
            int w = cc.SurfaceWidth;
            int h = cc.SurfaceHeight;

            // Pixel 0 and the surface width mark the left and right edges of the visible area in
            // drawing coordinates.
            double minX = cc.View.ViewHandler.XPixelToPosition(0);
            double maxX = cc.View.ViewHandler.XPixelToPosition(w);

            // Pixel rows 0 and h give the Y positions used for the Up and Down tests below.
            double minY = cc.View.ViewHandler.YPixelToPosition(0);
            double maxY = cc.View.ViewHandler.YPixelToPosition(h);

            switch (k)
            {
                case Keys.Left:
                    // Left and Right return the cell width when the cell reaches or passes the
                    // left or right visible edge.
                    if (cell.Boundary.X <= minX) ret = cell.Boundary.Width;
                    break;
                case Keys.Right:
                    if (cell.Boundary.Right >= maxX) ret = cell.Boundary.Width;
                    break;
                case Keys.Up:
                    // Up tests Top >= minY and Down tests Bottom <= maxY; either returns the cell
                    // height.
                    if (cell.Boundary.Top >= minY) ret = cell.Boundary.Height;
                    break;
                case Keys.Down:
                    if (cell.Boundary.Bottom <= maxY) ret = cell.Boundary.Height;
                    break;
                default:
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Toggles the figure info tooltip for the active design. Entries in ToolTipToggles are
        /// keyed by the design Id, and only the first selected figure is used.
        /// </summary>
        void ShowDbg()
        {
            if (_app.ActiveCAD == null) return;

            IDictionary<string, IFigure> figures = _app.ActiveCAD.SelectionService.SelectionFigures;

            // An empty selection shows nothing and leaves the toggle map unchanged.
            if (figures.Count == 0) return;

            foreach (IFigure f in figures.Values)
            {
                string key = _app.ActiveDesign.Id;
                // When the design already has an entry, the tooltip is shown again only when
                // HideToolTip returns false; otherwise this press ends there.
                if (_app.ToolTipToggles.ContainsKey(key))
                {
                    if (!_app.HideToolTip())
                    {
                        if (f == null) return;
                        _app.ToolTipToggles[key] = true;
                        ShowToolTip(f);
                    }
                }
                else
                {
                    if (f == null) return;
                    // The first press for a design adds its entry and shows the tooltip right
                    // away.
                    _app.ToolTipToggles.Add(key, true);
                    ShowToolTip(f);
                }

                // The break limits the loop to the first figure the dictionary yields.
                break;
            }
        }

        /// <summary>
        /// Tooltip 보여줌
        /// </summary>
        /// <param name="figure"></param>
        void ShowToolTip(IFigure figure)
        {
            // Builds a multi-section text from the figure, its schematic connection, its
            // connectivity, its wire data, its share counts and, in WHGP, its entity pack. The
            // text is then shown at the mouse position over the CAD control.
            SchmConn schmConn = FindQueries.Schm(_app.ActiveDesign, figure.UniqueName);

            // off page connector 인 경우에는 symbol document 에서 schematicconn 을 다시 찾아야함
            if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.SymbolDesigner.ToString())
            {
                SymbolDocument s_doc = _app.ActiveDesign.SymDocument;
                if (s_doc != null)
                {
                    schmConn = s_doc.SchematicConnMgr.Find<SchmConn>(figure.UniqueName);
                }
            }

            string schmInfoTxt = string.Empty;
            if (schmConn != null)
            {
                schmInfoTxt = schmConn.ToString();
            }

            // If no connectivity matches the figure's own name, the parent id of its schematic
            // connection is tried next.
            EntityConn entityConn = FindQueries.EntCvtyBySchmId(_app.ActiveDesign, figure.UniqueName);
            if (entityConn == null && schmConn != null)
                entityConn = FindQueries.EntCvtyBySchmId(_app.ActiveDesign, schmConn.ParentId);

            string entCvtyInfoTxt = string.Empty;
            if (entityConn != null)
            {
                entCvtyInfoTxt = entityConn.ToString();
            }

            string wireSchmInfoTxt = string.Empty;
            string wireEntCvtyInfoTxt = string.Empty;
            string wireUsageInfoTxt = string.Empty;

            //wire 인 경우 wire 정보 보여줌
            if (figure.Category == EntityType.ENT_NET || figure.Category == EntityType.ENT_WIRE)
            {
                SchmConn wcsc = FindQueries.Schm(_app.ActiveDesign, schmConn.ParentId);
                wireSchmInfoTxt = wcsc.ToString();

                EntityConn wcec = FindQueries.Cvty(_app.ActiveDesign, wcsc);
                wireEntCvtyInfoTxt = wcec.ToString();

                Usage cu = FindQueries.Usage(_app.ActiveDesign, wcec);
                wireUsageInfoTxt = cu.ToString();
            }

            //----------------------------------------------------------

            //figure 이름, 카테고리, 개체좌표 표현
            string figInfoTxt = "------------- Fig. Info -------------"
                                    + "\nEntity : " + ((EntityType)figure.Category).ToString()
                                    + "\nCategory : " + figure.Category
                                    + "\nTag : " + (figure.Tag == null ? "" : figure.Tag.ToString())
                                    + "\nFigure id : " + figure.UniqueName
                                    + "\nCenX : " + figure.FitBox.CenterX
                                    + "    CenY : " + figure.FitBox.CenterY
                                    + "\nRotation angle : " + figure.RotationAngle;

            if (!string.IsNullOrEmpty(schmInfoTxt)) //schm info가 있으면 보여줌
            {
                figInfoTxt += "\n\n"
                                + "------------- Schm. Info -------------\n" + schmInfoTxt;
            }

            if (!string.IsNullOrEmpty(wireSchmInfoTxt)) // wire schm info 가 있으면 보여줌
            {
                figInfoTxt += "\n"
                                + "------------- Wire Schm. Info -----------\n" + wireSchmInfoTxt;
            }

            // The Cvty., Wire Cvty. and Wire Usage headers are appended with no leading newline,
            // unlike the Schm. sections.
            if (!string.IsNullOrEmpty(entCvtyInfoTxt)) //entity info가 있으면 보여줌
            {
                figInfoTxt += "------------- Cvty. Info -------------\n" + entCvtyInfoTxt;
            }

            if (!string.IsNullOrEmpty(wireEntCvtyInfoTxt)) // wire entity info가 있으면 보여줌
            {
                figInfoTxt += "------------ Wire Cvty. Info ------------\n" + wireEntCvtyInfoTxt;
            }

            if (!string.IsNullOrEmpty(wireUsageInfoTxt)) // wire usage info가 있으면 보여줌
            {
                figInfoTxt += "------------ Wire Usage. Info ------------\n" + wireUsageInfoTxt;
            }


            // Revision and share sections appear only when a connectivity record was found above.
            if (entityConn != null)
            {
                //entityPack 버젼관련 정보 보여줌-----------------------
                EntityPack e = FindQueries.EntityById<EntityPack>(_app.ActiveDesign, entityConn.EntityId);
                if (e != null)
                {
                    figInfoTxt += "------------ Entity Info ------------\n";
                    figInfoTxt += "Rev num:" + e.UsedRevisionNumber.ToString() + "\n";
                }

                if (entityConn.Shared) // shared 정보 보여줌
                {
                    ShareConn s = _app.ActiveDesign.Project.ShareConnMgrFromMemory.Find<ShareConn>(entityConn.EntityId);

                    if (s != null)
                    {
                        string key = _app.ActiveDesign.Id;

                        int usage = 0;
                        int unusage = 0;

                        figInfoTxt += "------------ ShareConn Info ------------\n";

                        // A design Id missing from either map leaves that count at 0.
                        if (s.UsedSchemCountPerDesignMap.ContainsKey(key))
                            usage = s.UsedSchemCountPerDesignMap[key];

                        if (s.UnusedSchemCountPerDesignMap.ContainsKey(key))
                            unusage = s.UnusedSchemCountPerDesignMap[key];

                        figInfoTxt += "Usages: " + usage.ToString() + "\n";
                        figInfoTxt += "Un-usages: " + unusage.ToString() + "\n";
                    }
                }
            }

            // In WHGP the entity pack is looked up by the figure's UniqueName. Each subtype check
            // below is separate, so a pack matching several types adds each matching section.
            if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.WHGP.ToString())
            {
                // Entity Pack 정보
                if (_app.ActiveDesign.CDocument.EntityMgr.Entities.ContainsKey(figure.UniqueName))
                {
                    EntityPack ep = _app.ActiveDesign.CDocument.EntityMgr.Entities[figure.UniqueName] as EntityPack;
                    if (ep != null)
                    {
                        figInfoTxt += "------------ EntityPack Info ------------\n";
                        figInfoTxt += "Name: " + ep.Name + "\n";
                        figInfoTxt += "Type: " + ep.Type.ToString() + "\n";
                        figInfoTxt += "Option: " + ep.OptionExpression + "\n";
                        figInfoTxt += "Description: " + ep.Description + "\n";
                        figInfoTxt += "LibraryId: " + ep.LibraryId + "\n";
                        figInfoTxt += "Dummy: " + ep.Dummy + "\n";

                        if (ep is Whpa)
                        {
                            Whpa whpa = ep as Whpa;
                            figInfoTxt += "------------ Whpa Info ------------\n";
                            figInfoTxt += "PartNumber: " + whpa.PartNumber + "\n";
                            figInfoTxt += "Manufacturer: " + whpa.Manufacturer + "\n";
                            figInfoTxt += "SubType: " + whpa.SubType + "\n";
                            figInfoTxt += "Qty: " + whpa.Qty + "\n";
                            figInfoTxt += "Unit: " + whpa.Unit + "\n";
                        }

                        if (ep is WhpaNodeAttachment)
                        {
                            WhpaNodeAttachment wna = ep as WhpaNodeAttachment;
                            figInfoTxt += "------------ WhpaNodeAttachment Info ------------\n";
                            figInfoTxt += "Order: " + wna.Order + "\n";
                        }

                        if (ep is WhpaBundleAttachment)
                        {
                            WhpaBundleAttachment wba = ep as WhpaBundleAttachment;
                            figInfoTxt += "------------ WhpaBundleAttachment Info ------------\n";
                            figInfoTxt += "BeginRatio: " + wba.BeginRatio + "\n";
                            figInfoTxt += "EndRatio: " + wba.EndRatio + "\n";
                        }

                        if (ep is WhtBundle)
                        {
                            WhtBundle wb = ep as WhtBundle;
                            figInfoTxt += "------------ WhtBundle Info ------------\n";
                            figInfoTxt += "Length: " + wb.Length + "\n";
                            figInfoTxt += "Diameter: " + wb.Diameter + "\n";
                        }

                    }
                }
            }
            //-----------------------------------------------------------
            System.Drawing.Point formPt = new System.Drawing.Point(0, 0);
            // The tooltip opens at the mouse position converted to the CAD control's client
            // coordinates; without an active CAD nothing is shown.
            if (_app.ActiveCAD != null)
            {
                System.Drawing.Point mousePt = Control.MousePosition;
                formPt = _app.ActiveCAD.PointToClient(mousePt);
                _guis.ToolTipContent.RichTb.Text = figInfoTxt;
                _guis.ToolTip.Show(_guis.ToolTipContent, _app.ActiveCAD, formPt.X, formPt.Y);
            }
        }
        /// <summary>
        /// Runs an IndicatorReGenerator for each IndicatorReGenInfo in the design's batch pool. The
        /// resulting actions are queued in AfterMouseUpActions instead of being recorded now.
        /// </summary>
        void FigureRotation()
        {
            ICircuitDesign doc = _app.ActiveDesign;
            CacheProjectManager cpm = CacheProjectManager.FromMemory(doc.Project);

            foreach (IndicatorReGenInfo irgi in doc.BatchActionPool.IndicatorReGenInfoMap.Values)
            {
                IndicatorReGenerator irg = new IndicatorReGenerator(doc, irgi, cpm);

                List<AbstractAction> actions = irg.Do();

                foreach (AbstractAction a in actions)
                {
                    doc.Presentor.SelectionService.AfterMouseUpActions.Add(a);
                }
            }
        }
        /// <summary>
        /// Needs at least two selected figures, including a frame and at least one pin. The frame's
        /// box edges and the distinct parent schematic ids of the pins go to
        /// PointGroupCandidateGetter, and each returned point group is drawn as orange-red segments
        /// shifted 100 units by the vector (0, -100).
        /// </summary>
        void TestPointGroupCandidateGetter()
        {
            if (_app.ActiveDesign == null) return;
            ICircuitDesign design = _app.ActiveDesign;
            IDictionary<string, IFigure> figs = design.Presentor.SelectionService.SelectionFigures;

            if (figs.Count < 2) return;

            IFigure frame = null;
            List<IFigure> optionTargets = new List<IFigure>(figs.Values);
            Dictionary<string, int> schemIdlist = new Dictionary<string, int>();

            foreach (IFigure f in optionTargets)
            {
                if (f.Category == EntityType.ENT_PIN)
                {
                    string SchemId = FindQueries.ParentSchmId(design, f.UniqueName);
                    // The dictionary serves as a set, so several pins under the same schematic id
                    // give that id once.
                    if (!schemIdlist.ContainsKey(SchemId))
                    {
                        schemIdlist.Add(SchemId, 0);
                    }
                }
                // With more than one frame selected, the last one enumerated is used.
                if (f.Category == EntityType.ENT_FRAME)
                    frame = f;
            }

            if (frame == null || schemIdlist.Count == 0) return;

            IRectangle2D fFitBox = frame.FitBox;

            // The four edges run Left from bottom to top, Top from left to right, Right from top
            // to bottom and Bottom from right to left, each tagged with its Direction.
            List<EdgeInfo> frameEdges = new List<EdgeInfo>() { 
                new EdgeInfo(frame.UniqueName, 
                    new LineSegment(fFitBox.Left, fFitBox.Bottom, fFitBox.Left, fFitBox.Top), Direction.Left),

                new EdgeInfo(frame.UniqueName, 
                    new LineSegment(fFitBox.Left, fFitBox.Top, fFitBox.Right, fFitBox.Top), Direction.Top),

                new EdgeInfo(frame.UniqueName, 
                    new LineSegment(fFitBox.Right, fFitBox.Top, fFitBox.Right, fFitBox.Bottom), Direction.Right),

                new EdgeInfo(frame.UniqueName, 
                    new LineSegment(fFitBox.Right, fFitBox.Bottom, fFitBox.Left, fFitBox.Bottom), Direction.Bottom)
            };

            PointGroupCandidateGetter pgcg = new PointGroupCandidateGetter(design, new List<string>(schemIdlist.Keys), frameEdges, fFitBox);

            Dictionary<string, List<PointGroup>> res = pgcg.BetweenPinContainer();

            List<IFigure> tempFigs = new List<IFigure>();
            Vector2D v = new Vector2D(0, -100);

            foreach (List<PointGroup> groups in res.Values)
            {
                foreach (PointGroup pgroup in groups)
                {
                    int Count = pgroup.PointProperties.Count;

                    // A group of 3 points gives 2 segments, from point 0 to 1 and from 1 to 2; a
                    // group with one point gives none.
                    for (int i = 0; i < Count - 1; i++)
                    {
                        PointD p1 = pgroup.PointProperties[i].Point;
                        PointD p2 = pgroup.PointProperties[i + 1].Point;

                        SegmentFigure s = new SegmentFigure(p1, p2);
                        s.StrokeColor = System.Drawing.Color.OrangeRed;
                        s.StrokeThickness = 2;
                        s.Move(v);

                        tempFigs.Add(s);
                    }
                }
            }

            foreach (IFigure f in tempFigs)
            {
                // The segments are added straight to the FigureContainer, not through the
                // ActionManager, so no action is recorded for them.
                design.Presentor.FigureContainer.AddFigure(f);
            }

            // The view is redrawn only when at least one segment was added.
            if (tempFigs.Count > 0)
            {
                design.Presentor.View.RenderAll(true);
            }
        }

        /// <summary>
        /// Runs the add command that matches RepeatFactory.repeatType and returns its result. It
        /// returns false when the app is not an AboveApp or when the type has no case here, such as
        /// NONE.
        /// </summary>
        public bool AddRepeatWork()
        {
            bool isWork = false;
            AboveApp app = _app as AboveApp;
            if (app == null) return false;

            switch (_app.RepeatFactory.repeatType)
            {
                case RepeatType.LINE_SEGMENT:
                    isWork = app.PrimitiveDrawingCmds.AddLineSegment();
                    break;
                case RepeatType.ARC:
                    isWork = app.PrimitiveDrawingCmds.AddArc();
                    break;
                case RepeatType.THREE_POINT_ARC:
                    isWork = app.PrimitiveDrawingCmds.Add3PointArc();
                    break;
                case RepeatType.CIRCLE:
                    isWork = app.PrimitiveDrawingCmds.AddCircle();
                    break;
                case RepeatType.FILL_CIRCLE:
                    isWork = app.PrimitiveDrawingCmds.AddFillCircle();
                    break;
                case RepeatType.ELLIPSE:
                    isWork = app.PrimitiveDrawingCmds.AddEllipse();
                    break;
                case RepeatType.FILL_ELLIPSE:
                    isWork = app.PrimitiveDrawingCmds.AddFillEllipse();
                    break;
                case RepeatType.CURVE:
                    isWork = app.PrimitiveDrawingCmds.AddCurve();
                    break;
                case RepeatType.POLYLINE:
                    isWork = app.PrimitiveDrawingCmds.AddPolyline();
                    break;
                case RepeatType.POLYGON:
                    isWork = app.PrimitiveDrawingCmds.AddPolygon();
                    break;
                case RepeatType.FILL_POLYGON:
                    isWork = app.PrimitiveDrawingCmds.AddFillPolygon();
                    break;
                case RepeatType.RECTANGLE:
                    isWork = app.PrimitiveDrawingCmds.AddRect();
                    break;
                case RepeatType.FILL_RECTANGLE:
                    isWork = app.PrimitiveDrawingCmds.AddFillRect();
                    break;
                case RepeatType.TEXT:
                    isWork = app.PrimitiveDrawingCmds.AddText();
                    break;
                case RepeatType.IMAGE:
                    isWork = app.PrimitiveDrawingCmds.AddImage();
                    break;
                case RepeatType.TABLE:
                    isWork = app.PrimitiveDrawingCmds.AddTable();
                    break;

                #region 커넥터 그리기 관련 Command
                case RepeatType.DEVICE:
                    isWork = app.DrawingCmds.AddDevice();
                    break;
                case RepeatType.CONNECTOR:
                    isWork = app.DrawingCmds.AddConnector();
                    break;
                case RepeatType.INLINE_CONNECTOR:
                    isWork = app.DrawingCmds.AddInlineConnector();
                    break;
                case RepeatType.PIN:
                    isWork = app.DrawingCmds.AddPin();
                    break;
                case RepeatType.WIRE:
                    isWork = app.DrawingCmds.AddWire();
                    break;
                case RepeatType.NET:
                    isWork = app.DrawingCmds.AddNet();
                    break;
                #endregion

                #region splice, multicore, plate 추가 관련
                case RepeatType.CENTER_STRIP_SPLICE:
                    isWork = app.DrawingCmds.AddCenterStripSplice();
                    break;
                case RepeatType.SPLIT_SPLICE:
                    isWork = app.DrawingCmds.AddSplitSplice();
                    break;
                case RepeatType.MULTICORE_SHIELD:
                    isWork = app.DrawingCmds.AddMulticoreShield();
                    break;
                case RepeatType.MULTICORE_TWIST:
                    isWork = app.DrawingCmds.AddMulticoreTwist();
                    break;
                case RepeatType.MULTICORE_COAX:
                    isWork = app.DrawingCmds.AddMulticoreCoax();
                    break;
                case RepeatType.PLATE_GOLD:
                    isWork = app.DrawingCmds.AddPlateGold();
                    break;
                case RepeatType.PLATE_SILVER:
                    isWork = app.DrawingCmds.AddPlateSilver();
                    break;
                   
                #endregion


                case RepeatType.SHARED_ENTITY:
                    // A shared entity is re-created from the entityId stored in RepeatFactory
                    // instead of through DrawingCmds.
                    CreateSharedCmd sc = new CreateSharedCmd(_app.ActiveDesign, _app.RepeatFactory.entityId);
                    isWork = sc.Run();
                    break;
                case RepeatType.JOINT:
                    isWork = app.DrawingCmds.AddJoint();
                    break;
                case RepeatType.TERMINAL:
                    isWork = app.DrawingCmds.AddTerminal();
                    break;
                case RepeatType.SYMBOL_PIN:
                    isWork = app.DrawingCmds.AddSymbolPin();
                    break;
                case RepeatType.HOLE_NUM:
                    isWork = app.DrawingCmds.AddHoleNumber();
                    break;
            }

            return isWork;
        }
    }
}
