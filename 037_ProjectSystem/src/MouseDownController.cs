/*
 * Handles mouse-down on the canvas, and every press first rebuilds the auto-ray helpers of the
 * active design. A left single click hides the tooltip and records the selection. A left
 * double-click in selection mode, when the off-page jumper tool does not consume it, sets the
 * app's DoubleClicked flag and may request the property panel for an unchanged selection. A right
 * press selects the figure under the cursor and then offers a context menu. MouseUpController
 * later reads and resets DoubleClicked and CmdShowPropertyPnl.
 */
using CircuitDesignCommands;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Etc;
using ZenbeNex;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ProjectSystem
{
    class MouseDownController : ProjectAction
    {
        public MouseDownController(IApp app) : base(app) { }
        /// <summary>
        /// These fields are static and shared by every instance: _isSelectedFig means the selection
        /// is non-empty and still holds every id in _oldFigIds, the ids recorded at the previous
        /// press.
        /// </summary>
        private static bool _isSelectedFig = false;
        private static List<string> _oldFigIds = new List<string>();
        /// <summary>
        /// Returns true only when the context menu handled a right press; every left-button path
        /// returns false.
        /// </summary>
        public bool Do(MouseEventArgs e)
        {
            SetAutoRay();

            if (e.Button == MouseButtons.Left)
            {
                if (e.Clicks == 2)
                {
                    if (NotSelectMode())
                        return false;

                    // When the jumper tool handles the double-click, the press ends here without
                    // setting DoubleClicked.
                    if (OffPageFinder()) return false;
                    _app.DoubleClicked = true;

                    if (!_app.IsVisiblePropertyPanel()) //편집창이 열리지 않을때
                    {
                        IsChagnedSelectedFigures();
                        var selectedFigs = _app.ActiveCAD.SelectionService.SelectionFigures;
                        //그림이 선택이 되었을때.
                        if (_isSelectedFig)
                        {
                            // Example: the first click selects A and records [A], and the second
                            // click finds A still selected, so the panel is requested. If the
                            // double-click changed the selection from A to B, the flag stays
                            // false.
                            if (selectedFigs.Count != 0)
                                _app.CmdShowPropertyPnl = true;    
                        }


                        // A grid figure anywhere in the selection cancels the request, even when
                        // it was set just above.
                        foreach (IFigure fig in selectedFigs.Values)
                        {
                            if (fig.Category == (int)EntityType.Grid)
                                _app.CmdShowPropertyPnl = false;
                        }

                        // Cleared after use, so the next double-click must re-establish it with a
                        // fresh check.
                        _isSelectedFig = false;
                    }
                }
                else if (e.Clicks == 1)
                {
					
					_app.HideToolTip();
                    IsChagnedSelectedFigures();


                }
            }
            if (e.Button == MouseButtons.Right)
            {
                // Runs before the menu is built, so the menu acts on the figure under the cursor.
                SelectByRightButton();

                CxtMenuShower cxtMgr = new CxtMenuShower(_app, _app.ActiveCAD, _app.ActiveCAD);
                if (cxtMgr.Do(e.Location))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// selects a figure on right mouse button down
        /// (when the figure isn't selected)
        /// </summary>
        private void SelectByRightButton()
        {
            CadControl cad = _app.ActiveCAD;
            if (cad == null) return;

            var collisionFig = cad.SelectionService.CollisionFigure;
            if (collisionFig == null) return;

            string colFigId = collisionFig.UniqueName;

            // If the figure under the cursor is already selected, an existing multi-selection is
            // kept as it is.
            var selFigs = new List<IFigure>(cad.SelectionService.SelectionFigures.Values);
            foreach (IFigure fig in selFigs)
            {
                if (colFigId.Equals(fig.UniqueName))
                {
                    //the figure is already selected
                    return;
                }
            }

            // Replaces the whole selection with just that figure; SelectController then brings the
            // trees in line.
            cad.SelectionService.ClearAllSelections();
            ClearSelController cle_ctrl = new ClearSelController(_app as AboveApp);
            cle_ctrl.Do();

            _app.HideToolTip();
            cad.SelectionService.Selects(new List<IFigure> { collisionFig });
            cad.RenderAll(true);

            //update figures' tree
            SelectController sel_ctrl = new SelectController(_app as AboveApp,collisionFig);
            sel_ctrl.Do();
        }

        /// <summary>
        /// True when there is no active design or when its presentor's controller does not
        /// implement ISelectionService.
        /// </summary>
        private bool NotSelectMode()
        {
            ICircuitDesign design = _app.ActiveDesign;
            if (design == null) return true;
            var selectSrv = design.Presentor.Controller as  ZenbeNex.Controller.ISelectionService;
            if (selectSrv != null) return false;
            else
                return true;
        }


        private bool OffPageFinder()
        {
            ICircuitDesign design = _app.ActiveDesign;
            if (design == null) return false;

            CircuitDesignPresentor.Tool.OffPageJumperTool tool = new CircuitDesignPresentor.Tool.OffPageJumperTool(design, null);
            if (tool.Do() == true)
                return true;

            return false;
        }


        private void SetAutoRay()
        {
            ICircuitDesign design = _app.ActiveDesign;
            if (design == null) return;
            AutoRayActor.Build(design);

            AutoRayActor_MFG.Build(design);
        }

        /// <summary>
        /// Sets _isSelectedFig, then records the current ids for the next call. A superset counts
        /// as unchanged: with old [A] and current {A, B} the flag is true.
        /// </summary>
        private void IsChagnedSelectedFigures()
        {
            var selectedFigs = _app.ActiveCAD.SelectionService.SelectionFigures;
            if (selectedFigs.Count != 0)
                _isSelectedFig = true;
            else
                _isSelectedFig = false;
            foreach (string oldFigId in _oldFigIds)
            {
                if (!selectedFigs.Keys.Contains(oldFigId))
                    _isSelectedFig = false;
            }

            if (selectedFigs.Count == 0)
                _oldFigIds.Clear();
            else
                _oldFigIds = new List<string>(selectedFigs.Keys);
        }

    }
}
