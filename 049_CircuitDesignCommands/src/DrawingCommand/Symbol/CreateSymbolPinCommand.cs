/*
 * Starts symbol pin placement by making a SymbolPinDrawTool, built from the design alone, the
 * active controller; only a missing design makes Run return false.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.CreationTool;

namespace CircuitDesignCommands.DrawingCommand.Symbol
{
    public class CreateSymbolPinCommand : CircuitCommand
    {
        public CreateSymbolPinCommand(ICircuitDesign design) : base(design) { }

        public override bool Run()
        {
            if (_design == null) return false;

            var tool = new SymbolPinDrawTool(_design);
            _design.Presentor.Controller = tool;
            return true;
        }
    }
}
