/*
 * Run returns true without reading or changing the design, so invoking this command only reports
 * success.
 */
using CircuitDesignPackage;
using LocalizationPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Util;
using CircuitDesignPackage.Connectivity;
using ZenbeNex;

namespace CircuitDesignCommands.DrawingCommand.MFG
{
    public class CreateTableCommand : CircuitCommand
    {
        public CreateTableCommand(ICircuitDesign design) : base(design)
        { }

        public override bool Run()
        {
            return true;
        }
    }
}
