/*
 * Turns mouse events on a design's drawing into property-panel actions: a double-click on a
 * selected figure shows the docked property panel, and a right-click selects the figure under the
 * cursor. DownEvent records click state in static fields that UpEvent then reads, so each up must
 * follow its down for the same design. The dock panel and the property tab found inside it are
 * also held statically, so every instance shares them and the last constructed instance sets them.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Gui.PropertyM;
using DevExpress.XtraEditors;
using ZenbeNex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;

namespace ReportResult.Gui
{
    internal class SymbolReportMouseController
    {
        static DockPanel _pnlDockProperty;
        static PnlPropertyMainTab _pnlProperty;
        /// <summary>
        /// Set by a single left click when something is already selected and cleared by the next
        /// double-click, so a double-click only counts when the first click of the pair found a
        /// selection.
        /// </summary>
        static bool IsSelectedFigureOnFirstClick = false;

        /// <summary>
        /// Reset on every DownEvent and set only by a qualifying double-click, so UpEvent shows the
        /// dock panel just for that double-click.
        /// </summary>
        static bool DoubleClickedShowProperty = false;


        static ICircuitDesign _activeDesign;

        public SymbolReportMouseController(DockPanel dockPnlProperty)
        {
            _pnlDockProperty = dockPnlProperty;
            // Null when no property tab named "PnlProperty" sits under the dock panel, which makes
            // Executable false and turns UpEvent into a no-op.
            _pnlProperty = FindMainPropertyToChild(_pnlDockProperty);
        }

        public void DownEvent(MouseEventArgs e, ICircuitDesign design)
        {
            _activeDesign = design;
            if (_activeDesign == null)
                return;

            CadControl cad = _activeDesign.Presentor as CadControl;
            if (cad == null)
                return;
            DoubleClickedShowProperty = false;
            if (e.Button == MouseButtons.Left)
            {
                if (e.Clicks == 2)
                {
                    // The double-click flag is considered only while CanActivate is false;
                    // otherwise the pending first-click state is left as it is.
                    if (_pnlDockProperty.CanActivate == false)
                    {
                        if (IsSelectedFigureOnFirstClick)
                        {
                            if (cad.SelectionService.SelectionFigures.Count != 0)
                                DoubleClickedShowProperty = true;
                        }
                        IsSelectedFigureOnFirstClick = false;
                    }
                }
                if (e.Clicks == 1)
                {
                    if (cad.SelectionService.SelectionFigures.Count != 0)
                        IsSelectedFigureOnFirstClick = true;
                    else
                        IsSelectedFigureOnFirstClick = false;
                }
            }


            if (e.Button != MouseButtons.Right)
                return;
            SelectByRightButton();
            return;
        }
        public void UpEvent(MouseEventArgs e, ICircuitDesign design)
        {

            _activeDesign = design;
            if (_activeDesign == null || Executable == false)
                return;
            List<IFigure> figures = _activeDesign.Presentor.SelectionService.SelectionFigures.Select(d => d.Value).ToList();
            if (figures.Count == 0)
                return;
            if (e.Button != MouseButtons.Left)
                return;

            if (DoubleClickedShowProperty)
            {

                if (_pnlDockProperty.CanActivate == false)
                    _pnlDockProperty.Show();
            }

            // When CanActivate is still false after any Show call, the property tab is left as it
            // is.
            if (_pnlDockProperty.CanActivate == false)
                return;
            _pnlProperty.Visible = true;
            return;
        }

        private void PropertyContext_Click(object sender, EventArgs e)
        {

            if (Executable == false)
                return;
            List<IFigure> figures = _activeDesign.Presentor.SelectionService.SelectionFigures.Select(d => d.Value).ToList();
            if (figures.Count == 0)
                return;
            if (_pnlDockProperty.CanActivate == false)
                _pnlDockProperty.Show();
            _pnlProperty.Visible = true;
        }
        void SelectByRightButton()
        {
            if (_activeDesign == null)
                return;
            CadControl cad = _activeDesign.Presentor as CadControl;
            if (cad == null)
                return;
            IFigure collisionFigure = cad.SelectionService.CollisionFigure;
            if (collisionFigure == null)
                return;
            string uName = collisionFigure.UniqueName;
            // The loop runs over a copy of the selected figures. If the figure under the cursor is
            // already selected, the current selection is kept, including a multi-selection.
            List<IFigure> prevSelFigs = new List<IFigure>(cad.SelectionService.SelectionFigures.Values);
            foreach (IFigure selFig in prevSelFigs)
            {
                if (uName.Equals(selFig.UniqueName))
                    return;
            }
            cad.SelectionService.ClearAllSelections();
            cad.SelectionService.Selects(new List<IFigure> { collisionFigure });
            cad.RenderAll(true);
        }

        /// <summary>
        /// Depth-first search of the control tree in which the first PnlPropertyMainTab named
        /// "PnlProperty" wins; a tab with another name is still searched into.
        /// </summary>
        PnlPropertyMainTab FindMainPropertyToChild(Control parentCtrl)
        {
            if (parentCtrl == null)
                return null;

            PnlPropertyMainTab pnlTabCurControl = parentCtrl as PnlPropertyMainTab;
            if (pnlTabCurControl != null)
            {
                if (pnlTabCurControl.Name.Equals("PnlProperty"))
                    return pnlTabCurControl;
            }

            foreach (Control ctrl in parentCtrl.Controls)
            {
                Control childCtrl = ctrl as Control;
                PnlPropertyMainTab subControl = FindMainPropertyToChild(childCtrl);
                if (subControl != null)
                    return subControl;
            }
            return null;
        }

        /// <summary>
        /// True only once the constructor has resolved both panels.
        /// </summary>
        bool Executable
        {
            get
            {
                if (_pnlDockProperty == null || _pnlProperty == null)
                    return false;
                return true;
            }
        }
    }
}
