/*
 * On mouse-up, resets per-drag flags and rebuilds the design and share trees when they are marked
 * dirty. It then chooses the action for a double click (route view or an edit dialog by module)
 * or, after a single click, refreshes the manufacturing data panels. If nothing handled the event,
 * it falls back to the property panel. DoubleClicked, set by the mouse-down handler, and
 * CmdShowPropertyPnl are cleared at the end, followed by a redraw.
 */
using CircuitDesignCommands;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Etc;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using System.Collections.Generic;

namespace ProjectSystem
{
	public class MouseUpController : ProjectAction, IProjectAction
	{
		public MouseUpController(IApp app)
            : base(app)
		{
		}

		public bool Do()
		{
            // These one-shot flags are reset on every mouse-up; the auto-route flag is reset only
            // while auto-routing is on.
            CircuitAppSettings.OnceExecutedWireBodyMove = false;
            if (CircuitAppSettings.OnAutoRoute)
                CircuitAppSettings.OnceExecutedAutoRoute = false; 
            
            ICircuitDesign target = _app.ActiveDesign;

            if (target != null)
            {
                bool isDirty = target.NeedToRegenDesignTreeDirty;
                bool isShareTreeDirty = target.NeedToRegenShareTreeDirty;

                // After the rebuild, both dirty flags and the share-tree refresh flag are cleared;
                // the refresh flag stays set when no rebuild ran.
                if (isDirty || isShareTreeDirty)
                {
                    UpdateTreeAction act = new UpdateTreeAction(target, isDirty, isShareTreeDirty, false);
                    act.Execute();

                    target.NeedToRegenDesignTreeDirty = false;
                    target.NeedToRegenShareTreeDirty = false;

                    target.NeedToRefreshShareTreeDirty = false;
                }

                if (target.NeedToRefreshRequestTreeDirty)
                    target.NeedToRefreshRequestTreeDirty = false;
            }
            
            bool result = false;

            var isContact = IsContact();
            var editableTxt = EnableEditText();
            // True only for a double click with exactly one text-like figure selected.
            var isEnabled = _app.DoubleClicked && (editableTxt != null);
            var appID = AccessConfigService.AccessConfiguration.ActiveModule;

            if (_app.DoubleClicked)
            {
                // A selected Mfg ray line takes priority over text editing and opens the route
                // view.
                if (isContact)
                {
                    result = (_app as AboveApp).UtilCmds.ViewRoute();
                }
                else if (isEnabled)
                {
                    if (_app.ActiveDesign.ReadOnly)
                    {
                        _app.AppendOutputTxt(LocalizationPackage.MenuStrings.DiagramIsReadOnly);
                        return false;
                    }

                    // In the Above module the entity-name dialog is tried first; the text dialog
                    // opens only if it returns false.
                    if (appID == CommPackage.Apps.Above.ToString())
                    {
                        result = (_app as AboveApp).UtilCmds.UpdateEntityNameDialog();
                        
                        if (!result)
                        {
                            result = (_app as AboveApp).UtilCmds.UpdateTextDialog(editableTxt, null);
                        }
                    }
                    else if (appID == CommPackage.Apps.Mfg.ToString())
                    {
                        if (editableTxt.Tag != null)
                        {
                            // In Mfg, text tagged with one of these three names opens the
                            // manufacturing entity dialog; any other tag, or no tag, opens the
                            // plain text dialog.
                            if (editableTxt.Tag.ToString() == "SegmentLength" || editableTxt.Tag.ToString() == "TapeMatMet" || editableTxt.Tag.ToString() == "OptionExpression")
                            {
                                result = (_app as AboveApp).UtilCmds.UpdateEntityNameDialog_MFG();
                            }
                            else
                            {
                                result = (_app as AboveApp).UtilCmds.UpdateTextDialog(editableTxt, null);
                            }
                        }
                        else
                        {
                            result = (_app as AboveApp).UtilCmds.UpdateTextDialog(editableTxt, null);
                        }
                    }
                    else if (appID == CommPackage.Apps.Sym.ToString())
                    {
                        result = (_app as AboveApp).UtilCmds.UpdateSymbolEntityNameDialog();
                    }
                }
            }
            else
            {
                result = (_app as AboveApp).UtilCmds.SetMfgDataPanels();
            }

            // The property panel is the fallback. After a double click it is skipped when the
            // selection was dragged.
            if (!isEnabled && !result)
            {
                bool isControlling = false;

                if (_app.DoubleClicked)
                    isControlling = IsControlling();

                if (!isControlling)
                    result = _app.ActivateProperty(false);
            }

            _app.DoubleClicked = false;
            _app.CmdShowPropertyPnl = false;
            // Without an active design the redraw is skipped.
            _app.ActiveDesign?.Presentor.View.RenderAll(true);

            return result;
		}

        /// <summary>
        /// Returns the single selected figure when it is one of five text categories and implements
        /// IText. Returns null when nothing is selected or two or more figures are selected.
        /// </summary>
        private IFigure EnableEditText()
        {
            ICircuitDesign target = _app.ActiveDesign;

            if (target == null)
                return null;

            var selFigs = target.Presentor.SelectionService.SelectionFigures;

            if (selFigs == null || selFigs.Count == 0 || selFigs.Count >= 2)
                return null;

            var sel = new List<IFigure>(target.Presentor.SelectionService.SelectionFigures.Values)[0];

            if (sel.Category != FigureCategory.Text &&
                sel.Category != CircuitFigureCategory.SubTitle &&
                sel.Category != CircuitFigureCategory.SymbolText &&
                sel.Category != CircuitFigureCategory.InputSymbolText &&
                sel.Category != CircuitFigureCategory.OutputSymbolText
                )
                return null;

            var text = sel as IText;

            if (text == null)
                return null;

            return sel;
        }

        /// <summary>
        /// True only in the Mfg module, with exactly one figure selected, and that figure a ray
        /// line.
        /// </summary>
        private bool IsContact()
        {
            var isMfg = AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.Mfg.ToString();

            if (!isMfg) return false;

            var target = _app.ActiveDesign;
            if (target == null) return false;

            var selFigs = target.Presentor.SelectionService.SelectionFigures;

            if (selFigs == null || selFigs.Count == 0 || selFigs.Count >= 2)
                return false;

            var sel = new List<IFigure>(target.Presentor.SelectionService.SelectionFigures.Values)[0];

            if (sel.Category == CircuitFigureCategory.MfgRayLine)
                return true;

            return false;
        }

        /// <summary>
        /// Treats the selection as dragged when its total logical movement exceeds 0.0001 on X or
        /// Y. For example, (0.00005, 0) counts as not moved and (0.5, 0) counts as moved.
        /// </summary>
        private bool IsControlling()
        {
            var target = _app.ActiveDesign;

            var cad = target.Presentor as CadControl;

            if (cad == null) return false;

            var moveOffset = cad.SelectionService.FigureMoveOffset.TotalLogicalMovement;

            if (GeometryUtil.AreEqual(moveOffset.X, 0, 0.0001) && GeometryUtil.AreEqual(moveOffset.Y, 0, 0.0001))
                return false;

            return true;
        }
	}
}
