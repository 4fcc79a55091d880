/*
 * Two undoable actions that show or hide a figure by its id through the figure container's list of
 * hidden figures. Showing records whether the id was hidden when the action was built, and does
 * nothing in either direction if it was not, so undo never hides a figure that was already
 * visible. Hiding adds the id to the list and also drops it from the selection service, so a
 * hidden figure does not stay selected. Its undo only unhides the figure and does not restore the
 * selection.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.ExtendFigure;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Controller;
using System;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Action
{
    public class ShowFigureAction : AbstractAction
    {
        private ICircuitDesign _design;
        private string _schmId;
        private bool _unvisibleFirst;
        public ShowFigureAction(ICircuitDesign design, IFigure f)
            : this(design, f.UniqueName)
        { }
        public ShowFigureAction(ICircuitDesign design, string schmId)
        {
            _design = design;
            _schmId = schmId;
            // Checked at construction, before execute changes the hidden list.
            _unvisibleFirst = _design.Presentor.FigureContainer.UnvisibleFigureIds.ContainsKey(schmId);
        }

        protected override void ExecuteCore()
        {
            if (_unvisibleFirst)
                _design.Presentor.FigureContainer.DeleteUnvisibleFigure(_schmId);
        }

        protected override void UnExecuteCore()
        {
            if (_unvisibleFirst)
                _design.Presentor.FigureContainer.AddUnvisibleFigure(_schmId);
        }
    }
    public class HideFigureAction : AbstractAction
    {
        private ICircuitDesign _design;
        private string _schmId;
        public HideFigureAction(ICircuitDesign design, IFigure f)
            : this(design, f.UniqueName)
        { }
        public HideFigureAction(ICircuitDesign design, string schmId)
        {
            _design = design;
            _schmId = schmId;
        }

        protected override void ExecuteCore()
        {
            _design.Presentor.FigureContainer.AddUnvisibleFigure(_schmId);
            ISelectionService selService = _design.Presentor.SelectionService;
            // Both lookups are guarded, so hiding a figure that was not selected does nothing
            // here.
            if (selService.SelectionFigures.ContainsKey(_schmId))
                selService.SelectionFigures.Remove(_schmId);
            if (selService.FigureControllers.ContainsKey(_schmId))
                selService.FigureControllers.Remove(_schmId);
        }

        protected override void UnExecuteCore()
        {
            _design.Presentor.FigureContainer.DeleteUnvisibleFigure(_schmId);
        }
    }
}
