/*
 * A command built on an ICircuitDesign whose Run changes nothing and reports success.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Create;
// using CircuitDesignPresentor.Gui.MFG.SymbolProperty; (no file declares this namespace)
using CircuitDesignPresentor.Helper.MFG;
using ZenbeNex;
using ZenbeNex.Controller;
using Lemonade.Mathmatics;
using System.Windows.Forms;

namespace CircuitDesignCommands.DrawingCommand.MFG
{
    public class CreateTableCommand : CircuitCommand
    {
        public CreateTableCommand(ICircuitDesign design)
            : base(design)
        {
        }

        public override bool Run()
        {
            // Returns true unconditionally, so a caller sees the command as having run.
            return true;
        }
    }
}
