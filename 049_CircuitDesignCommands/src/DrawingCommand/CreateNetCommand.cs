/*
 * Creates nothing by itself. Run only installs a new NetDrawTool as the presentor's controller, so
 * the net is built later by that tool, and true means the tool is active.
 */
using ZenbeNex;
using ZenbeNex.Controller;
using CircuitDesignPackage.Document;
using CircuitDesignPackage;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.CreationTool;

namespace CircuitDesignCommands.DrawingCommand
{
    public class CreateNetCommand : CircuitCommand
    {
        public CreateNetCommand(ICircuitDesign design)
            : base(design)
        {
        }

        public override bool Run()
        {
           
            if (_design == null) return false;
            NetDrawTool netDrawTool = new NetDrawTool(_design);
            // Replaces whatever controller was active before.
            _design.Presentor.Controller = netDrawTool;
            return true;
        }
    }
}
