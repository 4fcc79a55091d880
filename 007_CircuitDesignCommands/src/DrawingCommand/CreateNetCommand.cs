/*
 * Puts the presentor into net drawing by installing a NetDrawTool as its controller; returns false
 * only when there is no design.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.CreationTool;

namespace CircuitDesignCommands.DrawingCommand
{
    public class CreateNetCommand : CircuitCommand
    {
        public CreateNetCommand(ICircuitDesign design) : base(design) { }

        public override bool Run()
        {
            if (this._design == null) return false;

            NetDrawTool dct = new NetDrawTool(_design);
            _design.Presentor.Controller = dct;

            return true;
        }
    }
}
