/*
 * Swaps the figure held by a figure controller for a new one in a single undoable step. The step
 * updates the controller's ghost and original figure. When CanActivateController is set, it also
 * refreshes the controller and re-registers it with the selection service.
 */
using System;
using CircuitDesignPackage;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Controller;

namespace CircuitDesignPresentor.Action
{
    public class ControllerMaintainAction : AbstractAction
    {
        private readonly ISelectionService _svc;
        private readonly IFigureController _controller;
        private readonly IFigure _oldF;
        private readonly IFigure _newF;
        private readonly string _id;
        private readonly ChangeGhostFigureOnControllerAction _cgfa;
        private readonly ChangeOrgFigureOnControllerAction _cofa;

        public ControllerMaintainAction(ISelectionService svc, IFigureController controller, IFigure oldF, IFigure newF )
        {
            _svc = svc;
            _controller = controller;
            _oldF = oldF;
            _newF = newF;
            // The old figure's UniqueName is the key used in the selection service's maps in both
            // directions.
            _id = _oldF.UniqueName;
            
            // The ghost is a copy of the new figure renamed to the old unique name, so it carries
            // the same key.
            IFigure clone = newF.Copy();
            clone.UniqueName = oldF.UniqueName;
            _cgfa = new ChangeGhostFigureOnControllerAction(controller, clone);
            _cofa = new ChangeOrgFigureOnControllerAction(controller, newF);
        }

        protected override void ExecuteCore()
        {
            _cgfa.Execute();
            _cofa.Execute();

            if(CanActivateController)
            {
                _controller.Update();

                // The controller entry is added only when missing; the figure entry under this id
                // is set to the new figure.
                if (!_svc.FigureControllers.ContainsKey(_id))
                    _svc.FigureControllers.Add(_id, _controller);
                _svc.SelectionFigures[_id] = _newF;
            }
        }

        protected override void UnExecuteCore()
        {
            _cgfa.UnExecute();
            _cofa.UnExecute();

            // Mirrors ExecuteCore, but maps the id back to the old figure.
            if(CanActivateController)
            {
                _controller.Update();

                if (!_svc.FigureControllers.ContainsKey(_id))
                    _svc.FigureControllers.Add(_id, _controller);
                _svc.SelectionFigures[_id] = _oldF;
            }
        }

        /// <summary>
        /// Defaults to false, in which case only the ghost and original figure are swapped.
        /// </summary>
        public bool CanActivateController { get; set; }
    }
}
