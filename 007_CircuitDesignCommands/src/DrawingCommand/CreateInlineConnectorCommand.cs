/*
 * Switches the presentor into inline connector drawing by installing a new InlineConnectorDrawTool
 * as its controller. Run fails only when no design is set.
 */
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Gui;

namespace CircuitDesignCommands.DrawingCommand
{
    public class CreateInlineConnectorCommand : CircuitCommand
    {
        public CreateInlineConnectorCommand(ICircuitDesign design)
            : base(design)
        {
        }

        public override bool Run()
        {            
            if (this._design == null) return false;

            // Create Connector 
            InlineConnectorDrawTool dct = new InlineConnectorDrawTool(this._design);
            _design.Presentor.Controller = dct;

            return true;
        }
    }
}
