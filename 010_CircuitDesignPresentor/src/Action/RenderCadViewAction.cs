/*
 * Undoable action whose execute and undo both redraw the whole view of a design with
 * RenderAll(true), so a repaint happens on either side of an undo step.
 */
using CircuitDesignPackage.Document;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Action
{
    public class RenderCadViewAction : AbstractAction
    {
        private readonly IProject _project;
        private readonly ICircuitDesign _design;
        private readonly string _designId;

        public RenderCadViewAction(IProject project,ICircuitDesign design)
        {
            _project = project;
            _design = design;
            _designId = _design.Id;
        }

        protected override void ExecuteCore()
        {
            Update();
        }

        protected override void UnExecuteCore()
        {
            Update();
        }

        protected void Update()
        {
            // Checked by the Id captured at construction, so nothing is drawn once the project no
            // longer holds that design as live.
            if (_project.ContainsLiveDesign(_designId))
            {
                _design.Presentor.View.RenderAll(true);  
            }
        }
    }
}
