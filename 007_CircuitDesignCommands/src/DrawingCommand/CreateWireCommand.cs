/*
 * Switches the presentor into wire drawing by installing a new WireDrawTool as its controller. Run
 * returns false only when no design is attached.
 */
using ZenbeNex;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPackage.Document;

namespace CircuitDesignCommands.DrawingCommand
{
    public class CreateWireCommand : CircuitCommand
    {
        public CreateWireCommand(ICircuitDesign design)
            : base(design)
        {
        }

        public override bool Run()
        {
            if (_design == null) return false;
            WireDrawTool tool = new WireDrawTool(_design);
            _design.Presentor.Controller = tool;
            return true;
        }
    }
}
