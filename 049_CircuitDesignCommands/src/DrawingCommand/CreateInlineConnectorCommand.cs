/*
 * Starts inline connector placement by making a new InlineConnectorDrawTool, built from the design
 * alone, the active controller; it fails only when there is no design.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.CreationTool;

namespace CircuitDesignCommands.DrawingCommand
{
    public class CreateInlineConnectorCommand : CircuitCommand
    {
        public CreateInlineConnectorCommand(ICircuitDesign design) : base(design) { }

        public override bool Run()
        {
            if (_design == null) return false;

            var tool = new InlineConnectorDrawTool(_design);
            _design.Presentor.Controller = tool;
            return true;
        }
    }
}
